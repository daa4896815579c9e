/*
 * A NumericUpDown whose up and down buttons are swapped: each override calls the opposite base
 * method, so up lowers the value and down raises it.
 */
using System.Windows.Forms;

namespace QuaveZa
{
    #region  logSTICKコンパネの数値入力コントロール

    /// <summary>
    /// 数値コントロールビュークラスの逆タイプ
    /// </summary>
    internal class Control_NumericUpDownReverse : NumericUpDown
    {
        /// <summary>ビューアップボタン</summary>
        public override void UpButton()
        {
            base.DownButton();
        }
        /// <summary>ビューダウンボタン</summary>
        public override void DownButton()
        {
            base.UpButton();
        }
    }

    #endregion
}
