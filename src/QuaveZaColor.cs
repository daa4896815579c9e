using System;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;

namespace QuaveZa
{
    /// <summary>
    /// 色クラス
    /// </summary>
    /// <remarks></remarks>
    public static class QuaveZaColor
    {
        //色はオブジェクトにしていないので、色を変更する場合はこの値を変える。
        public static OneQuaveZaColor Currently = new OneQuaveZaColor();
    }

    /// <summary>
    /// ライブラリの色情報
    /// </summary>
    /// <remarks></remarks>
    public class OneQuaveZaColor
    {
        /// <summary>
        /// データの色情報
        /// </summary>
        /// <remarks></remarks>
        public Class_DataColor DataColor = new Class_DataColor();
        /// <summary>
        /// グラフの背景色の情報
        /// </summary>
        /// <remarks></remarks>
        public Class_GraphColor GraphColor = new Class_GraphColor();
    }

    /// <summary>
    /// グラフの背景色の情報
    /// </summary>
    /// <remarks></remarks>
    public class Class_GraphColor
    {
        /// <summary>
        /// 値軸の目盛線
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public OneColor ValueScaleLine { get; private set; }
        /// <summary>
        /// 時間軸の目盛線
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public OneColor DateTimeScaleLine { get; private set; }
        /// <summary>
        /// 枠線
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public OneColor PicBack { get; private set; }
        /// <summary>
        /// 基線
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public OneColor Back { get; private set; }
        /// <summary>
        /// 値軸の目盛文字
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public OneColor ValueScaleString { get; private set; }
        /// <summary>
        /// 時間軸の目盛文字
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public OneColor DateTimeScaleString { get; private set; }


        /// <summary>
        /// 警報域（上限）の背景
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public OneColor FillArarmUpper { get; private set; }
        /// <summary>
        /// 警報域（下限）の背景
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public OneColor FillArarmLower { get; private set; }

        /// <summary>
        /// 警報域（上限）の境界線
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public OneColor LineArarmUpper { get; private set; }
        /// <summary>
        /// 警報域（下限）の境界線
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public OneColor LineArarmLower { get; private set; }


        /// <summary>
        /// 基本クラス
        /// </summary>
        public Class_GraphColor()
        {
            // The assignments rely on a conversion from Color to OneColor.
            this.ValueScaleLine = Color.LightGray;
            this.DateTimeScaleLine = Color.LightGray;
            this.PicBack = Color.White;
            this.Back = Color.White;
            this.ValueScaleString = Color.Black;
            this.DateTimeScaleString = Color.Black;

            this.FillArarmUpper = Color.MistyRose;
            this.FillArarmLower = Color.LightCyan;
            this.LineArarmUpper = Color.LightPink;
            this.LineArarmLower = Color.LightSkyBlue;
        }
    }

    /// <summary>
    /// データの色情報
    /// </summary>
    /// <remarks></remarks>
    public class Class_DataColor
    {
        private List<OneColor> color_list;
        public OneColor this[int Index]
        {
            get
            {
                // The index wraps around the ten colours, so series 10 reuses the first colour; a
                // negative index makes the remainder negative and the lookup throws.
                int p = Index % color_list.Count;
                return color_list[p];
            }
        }
        /// <summary>
        /// 基本クラス
        /// </summary>
        public Class_DataColor()
        {
            color_list = new List<OneColor>();
            color_list.Add(Color.Green);
            color_list.Add(Color.Blue);
            color_list.Add(Color.Red);
            color_list.Add(Color.Purple);
            color_list.Add(Color.Orange);
            color_list.Add(Color.SkyBlue);
            color_list.Add(Color.DeepPink);
            color_list.Add(Color.LightGreen);
            color_list.Add(Color.Brown);
            color_list.Add(Color.Gold);
        }
    }
}
