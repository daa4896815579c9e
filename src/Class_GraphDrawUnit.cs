/*
 * Renders a time-series chart into a System.Drawing bitmap, and converts between chart pixels and
 * data coordinates: time ticks on the horizontal axis and decimal values on the vertical axis. One
 * shared display range, __BaseGraphRange, holds a center point and a range size, and every pixel
 * conversion reads it. The public range methods (latest, fit-all, zoom, shift, offset reset,
 * explicit range) rewrite that range or the current series' offsets. GetGraphBitmap then paints
 * layers in a fixed order onto a new bitmap, choosing axis scale steps so labels fit the measured
 * text size. Draw mode and display-change mode are guarded properties that raise events only on
 * real changes, and selection changes in the data collection are re-raised as the display-change
 * event.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace QuaveZa
{
    public class Class_GraphDrawUnit
    {
        /// <summary>
        /// グラフの上下左右の空白ピクセル数。
        /// </summary>
        public const int BLANK_PIX_TOP = 25;
        /// <summary>
        /// The four margins fix the plot area inside any bitmap. For a 400×300 bitmap the plot runs
        /// from x 81 to 390 (309 px wide) and from y 25 to 270 (245 px tall). The top margin holds
        /// the alarm and statistics text, the bottom margin holds the date/time labels, and the
        /// left margin holds the value labels and the rotated unit title.
        /// </summary>
        public const int BLANK_PIX_BOTTOM = 30;
        public const int BLANK_PIX_LEFT = 81;
        public const int BLANK_PIX_RIGHT = 10;

        /// <summary>
        /// グラフの 左右移動時 のグラフ基準からのシフト倍率。
        /// </summary>
        private const double GRAPH_SHIFT_RATE = 0.01;

        /// <summary>
        /// グラフの 拡大縮小時 のグラフ基準からの拡大倍率。
        /// </summary>
        private const double GRAPH_ZOOM_RATE = 0.01;

        /* 変数 */
        public Class_AllGraphData AllGraphData { get; set; }

        /// <summary>
        /// Shared display range. The constructor passes it to Class_AllGraphData, and Conv_X,
        /// Conv_Y, the Re_Conv methods and both scale builders read its CenterPoint and RangeSize.
        /// The Latest/Max routines and SetDispRangeDateTime write it.
        /// </summary>
        private Class_DataDispRange __BaseGraphRange;

        /// <summary>
        /// Backing field for DispChangeMode. It starts at the enum's default value because the
        /// constructor never assigns it.
        /// </summary>
        private Enum_DispChangeMode __DispChangeMode__;

        /// <summary>
        /// Created on first read of GraphFont and reused after that, so measuring and drawing
        /// always use the same font object.
        /// </summary>
        private System.Drawing.Font __GraphFont;

        /* Event */
        public event GraphDrawDispChangeModeChangeEventHandler GraphDrawDispChangeModeChange;
        /// <summary>
        /// Raised from the GraphDrawMode setter only, and only when the stored mode actually
        /// changes.
        /// </summary>
        public event GraphDrawModeChangedEventHandler GraphDrawModeChanged;

        /// <summary>
        /// グラフの描画モード。
        /// </summary>
        public ENUM_GRAPH_DRAW_MODE GraphDrawMode
        {
            get
            {
                return this.__GraphDrawMode;
            }
            set
            {
                // Assigning the current mode again returns here without raising
                // GraphDrawModeChanged, so repeated RangeLatestSet or zoom calls do not flood
                // listeners.
                if (this.__GraphDrawMode == value) return; // 値が変わらなければ実行しない。

                /* 値を格納 */
                this.__GraphDrawMode = value;

                /* 値が変わったらイベント処理。 */
                if (this.GraphDrawModeChanged != null)
                {
                    // The event arguments carry the new mode. Listeners get this instance as
                    // sender, unlike the display-change event below.
                    this.GraphDrawModeChanged(this, new GraphDrawModeChangedEventArgs(this.__GraphDrawMode));
                }
            }
        }

        /// <summary>
        /// Public backing field for GraphDrawMode. It starts at Latest, and the constructor then
        /// switches it to Nomal through the property. Writing this field directly skips the change
        /// event.
        /// </summary>
        public ENUM_GRAPH_DRAW_MODE __GraphDrawMode = ENUM_GRAPH_DRAW_MODE.Latest;


        /// <summary>
        /// DispChangeMode が 'AllCH' の時、AllGraphData.SelectedIndex のデータを1本線で表示し、
        /// DispChangeMode が 'OneCH' の時、AllGraphData.SelectedIndex のデータのみを表示します。
        /// </summary>
        public Enum_DispChangeMode DispChangeMode
        {
            get
            {
                return this.__DispChangeMode__;
            }
            set
            {
                if (this.__DispChangeMode__ == value) return; // 値が変わらなければ実行しない。

                /* 値を格納 */
                this.__DispChangeMode__ = value;

                /* 値が変わったらイベント処理。 */
                if (this.GraphDrawDispChangeModeChange != null)
                {
                    // The arguments are built only when a handler is attached. They carry the new
                    // mode and AllGraphData.SelectedIndex, and the sender is a fresh object rather
                    // than this instance, so handlers cannot use the sender to find the draw unit.
                    GraphDrawDispChangeModeChangeEventArgs e_ = new GraphDrawDispChangeModeChangeEventArgs();

                    /* 表示切替え状態を格納 */
                    e_.DispChangeMode = this.__DispChangeMode__;

                    /* 現在編集中のグラフ番号の格納 */
                    e_.Index = AllGraphData.SelectedIndex;

                    /* 表示切替え状態がかわったイベントを飛ばす */
                    this.GraphDrawDispChangeModeChange(new object(), e_);
                }
            }
        }


        public Class_GraphDrawUnit(Class_AllData DataCollection_)
        {
            // The range is created before AllGraphData because the Class_AllGraphData constructor
            // receives it.
            this.__BaseGraphRange = new Class_DataDispRange();

            this.AllGraphData = new Class_AllGraphData(DataCollection_, this.__BaseGraphRange);

            /* VBアプリケーションの挙動を真似て基準となる表示範囲を作る。 */
            this.__BaseGraphRange.CenterPoint.Value_Min = this.AllGraphData.Currently.DataInfomation.MinValue;
            // The center point's value limits and the range size's value limit come from the
            // currently selected series' information. Draw_ValueScaleString later uses these
            // limits to decide which value labels to print.
            this.__BaseGraphRange.CenterPoint.Value_Max = this.AllGraphData.Currently.DataInfomation.MaxValue;
            this.__BaseGraphRange.RangeSize.Value_Max = this.AllGraphData.Currently.DataInfomation.ValueWidth;

            // Subscribing here makes every change of selected series reach listeners as a
            // display-change event, handled by AllGraphData_SelectedIndexChange.
            this.AllGraphData.SelectedIndexChange += new SelectedIndexChangeEventHandler(AllGraphData_SelectedIndexChange);

            // Moves the initial Latest mode to Nomal. No handler can be attached yet inside the
            // constructor, so no GraphDrawModeChanged event is seen by anyone.
            this.GraphDrawMode = ENUM_GRAPH_DRAW_MODE.Nomal;
        }

        public Class_DataDispRange BaseGraphRange
        {
            get
            {
                return this.__BaseGraphRange;
            }
        }

        /// <summary>
        /// Re-raises GraphDrawDispChangeModeChange with the unchanged mode and the new selected
        /// index. Listeners therefore receive one event type both when the mode flips and when the
        /// user picks another channel. Nothing happens when no handler is attached.
        /// </summary>
        private void AllGraphData_SelectedIndexChange(object sender, SelectedIndexChangeEventArgs e)
        {
            if (this.GraphDrawDispChangeModeChange == null) return;
            GraphDrawDispChangeModeChangeEventArgs e_ = new GraphDrawDispChangeModeChangeEventArgs();
            e_.DispChangeMode = this.__DispChangeMode__;
            e_.Index = AllGraphData.SelectedIndex;

            this.GraphDrawDispChangeModeChange(new object(), e_);
        }

        /// <summary>
        /// グラフ表示操作を行うためのフォント。
        /// </summary>
        public System.Drawing.Font GraphFont
        {
            get
            {
                if (this.__GraphFont == null)
                {
                    // Arial at size 9. Get_TextHeight derives its fixed line height of 10 px from
                    // this size (9 + 1).
                    this.__GraphFont = new System.Drawing.Font("Arial", 9);
                }

                return this.__GraphFont;
            }
        }


        public System.Drawing.Bitmap GetNewBitMap(System.Drawing.Size GraphSize)
        {
            // A zero width or height returns null instead of constructing a bitmap. Callers such
            // as Get_TextWidth then fail inside their try block and return their fallback value.
            if (GraphSize.Width == 0 || GraphSize.Height == 0) return null;

            return new System.Drawing.Bitmap(GraphSize.Width, GraphSize.Height);
        }

        /// <summary>
        /// First layer of GetGraphBitmap: paints the whole bitmap with the background brush. Colors
        /// come from QuaveZaColor.Currently and are read at each draw, so a color change takes
        /// effect on the next bitmap.
        /// </summary>
        private void Draw_Clear(System.Drawing.Bitmap GraphBitMap)
        {
            /* ビットマップ グラフィックスの生成 */
            System.Drawing.Graphics drawingGraphics = null;

            try
            {
                System.Drawing.Size GraphSize = GraphBitMap.Size;

                drawingGraphics = System.Drawing.Graphics.FromImage(GraphBitMap);

                drawingGraphics.ResetTransform();

                drawingGraphics.FillRectangle(QuaveZaColor.Currently.GraphColor.Back,
                    0, 0, GraphSize.Width, GraphSize.Height);

                /* ビットマップ グラフィックスの破棄 */
                drawingGraphics.Dispose();
            }
            catch (System.Exception)
            {
            }
            finally
            {
                if (drawingGraphics != null) drawingGraphics.Dispose();
            }
        }

        /// <summary>
        /// Scans the series in index order and returns the data of the first one that has an alarm
        /// setting. Only that one alarm is drawn even if several series define one. Returns null
        /// when none does, and every alarm drawing step then does nothing.
        /// </summary>
        private Class_Data GetAlarmData()
        {
            for (int DataNo = 0; DataNo < this.AllGraphData.Count; DataNo++)
            {
                if (this.AllGraphData[DataNo].DataInfomation.Alarm != null)
                {
                    return this.AllGraphData[DataNo].Data;
                }
            }
            return null;
        }

        /// <summary>
        /// Shades the band from the top of the plot area down to the pixel row of the upper alarm
        /// value. This marks the region above the alarm, and it is painted before the grid and the
        /// data so they stay visible on top.
        /// </summary>
        private void Draw_FillArarmUpper(System.Drawing.Bitmap GraphBitMap)
        {
            /* ビットマップ グラフィックスの生成 */
            System.Drawing.Graphics drawingGraphics = null;

            try
            {
                Class_Data AlarmData = this.GetAlarmData();

                if (AlarmData == null) return;

                Class_Parameter_Alarm Alarm = AlarmData.DataInfomation.Alarm;

                if (Alarm.Upper.OnOff == Enum_OnOff.OFF) return;

                System.Drawing.Size GraphSize = GraphBitMap.Size;

                System.Drawing.Image GraphBitMap_ = GraphBitMap;

                int StartY = this.PosiY_Top;
                int EndY = this.Conv_Y(GraphSize, Alarm.Upper.Value);

                // Pixel y grows downward, so an alarm value above the visible range maps to a row
                // smaller than PosiY_Top. With top 25 and the alarm at row 10, the band would have
                // negative height, so nothing is filled.
                if (EndY < StartY) return; // この環境では該当範囲内を描画できないと判定した為、描画終了。

                int StartX = this.PosiX_Left;
                int EndX = this.PosiX_Right(GraphSize);

                /* ビットマップ グラフィックスの生成 */
                drawingGraphics = System.Drawing.Graphics.FromImage(GraphBitMap_);

                drawingGraphics.ResetTransform();

                /* 塗りつぶし */
                drawingGraphics.FillRectangle(QuaveZaColor.Currently.GraphColor.FillArarmUpper,
                    StartX, StartY, EndX - StartX, EndY - StartY);

                /* ビットマップ グラフィックスの破棄 */
                drawingGraphics.Dispose();
            }
            catch (System.Exception)
            {
            }
            finally
            {
                if (drawingGraphics != null) drawingGraphics.Dispose();
            }
        }

        /// <summary>
        /// Mirror of the upper fill: shades from the bottom edge of the plot up to the lower alarm
        /// value's pixel row.
        /// </summary>
        private void Draw_FillArarmLower(System.Drawing.Bitmap GraphBitMap)
        {
            /* ビットマップ グラフィックスの生成 */
            System.Drawing.Graphics drawingGraphics = null;

            try
            {
                Class_Data AlarmData = this.GetAlarmData();

                if (AlarmData == null) return;

                Class_Parameter_Alarm Alarm = AlarmData.DataInfomation.Alarm;

                if (Alarm.Lower.OnOff == Enum_OnOff.OFF) return;

                System.Drawing.Size GraphSize = GraphBitMap.Size;

                System.Drawing.Image GraphBitMap_ = GraphBitMap;

                int StartY = this.PosiY_Bottom(GraphSize);
                int EndY = this.Conv_Y(GraphSize, Alarm.Lower.Value);

                // A lower alarm value below the visible range maps to a row greater than
                // PosiY_Bottom. For example, with bottom 270 and the alarm at row 290, the band
                // would be inverted, so the method stops.
                if (EndY > StartY) return; // この環境では該当範囲内を描画できないと判定した為、描画終了。

                int StartX = this.PosiX_Left;
                int EndX = this.PosiX_Right(GraphSize);

                /* ビットマップ グラフィックスの生成 */
                drawingGraphics = System.Drawing.Graphics.FromImage(GraphBitMap_);

                drawingGraphics.ResetTransform();

                /* 塗りつぶし */
                drawingGraphics.FillRectangle(QuaveZaColor.Currently.GraphColor.FillArarmLower,
                    StartX, EndY, EndX - StartX, StartY - EndY);

                /* ビットマップ グラフィックスの破棄 */
                drawingGraphics.Dispose();
            }
            catch (System.Exception)
            {
            }
            finally
            {
                if (drawingGraphics != null) drawingGraphics.Dispose();
            }
        }

        /// <summary>
        /// Draws a dashed horizontal line across the plot width at the upper alarm value. It runs
        /// after the grid so the line is not hidden by scale lines.
        /// </summary>
        private void Draw_LineArarmUpper(System.Drawing.Bitmap GraphBitMap)
        {
            /* ビットマップ グラフィックスの生成 */
            System.Drawing.Graphics drawingGraphics = null;

            try
            {
                Class_Data AlarmData = this.GetAlarmData();

                if (AlarmData == null) return;

                Class_Parameter_Alarm Alarm = AlarmData.DataInfomation.Alarm;

                if (Alarm.Upper.OnOff == Enum_OnOff.OFF) return;

                System.Drawing.Size GraphSize = GraphBitMap.Size;

                System.Drawing.Image GraphBitMap_ = GraphBitMap;

                System.Drawing.Pen pen_ = (System.Drawing.Pen)QuaveZaColor.Currently.GraphColor.LineArarmUpper;
                // A custom dash pattern of 4 units on and 4 units off, repeated, gives an evenly
                // dashed line.
                pen_.DashStyle = System.Drawing.Drawing2D.DashStyle.Custom; // 破線を指定する
                pen_.DashPattern = new float[] { 4.0f, 4.0f, 4.0f, 4.0f };
                int StartY = this.PosiY_Top;
                int EndY = this.Conv_Y(GraphSize, Alarm.Upper.Value);

                // The same visibility test as the fill: the line is drawn only when the alarm row
                // is not above the top of the plot area.
                if (EndY < StartY) return; // この環境では該当範囲内を描画できないと判定した為、描画終了。

                int StartX = this.PosiX_Left;
                int EndX = this.PosiX_Right(GraphSize);

                /* ビットマップ グラフィックスの生成 */
                drawingGraphics = System.Drawing.Graphics.FromImage(GraphBitMap_);

                drawingGraphics.ResetTransform();

                /* 線の描画 */
                drawingGraphics.DrawLine(pen_, StartX, EndY, EndX, EndY);

                /* ビットマップ グラフィックスの破棄 */
                drawingGraphics.Dispose();
            }
            catch (System.Exception)
            {
            }
            finally
            {
                if (drawingGraphics != null) drawingGraphics.Dispose();
            }
        }

        /// <summary>
        /// Dashed line at the lower alarm value. It is skipped when that value's row falls below
        /// the plot's bottom edge.
        /// </summary>
        private void Draw_LineArarmLower(System.Drawing.Bitmap GraphBitMap)
        {
            /* ビットマップ グラフィックスの生成 */
            System.Drawing.Graphics drawingGraphics = null;

            try
            {
                Class_Data AlarmData = this.GetAlarmData();

                if (AlarmData == null) return;

                Class_Parameter_Alarm Alarm = AlarmData.DataInfomation.Alarm;

                if (Alarm.Lower.OnOff == Enum_OnOff.OFF) return;

                System.Drawing.Size GraphSize = GraphBitMap.Size;

                System.Drawing.Image GraphBitMap_ = GraphBitMap;

                System.Drawing.Pen pen_ = (System.Drawing.Pen)QuaveZaColor.Currently.GraphColor.LineArarmLower;
                pen_.DashStyle = System.Drawing.Drawing2D.DashStyle.Custom; // 破線を指定する
                pen_.DashPattern = new float[] { 4.0f, 4.0f, 4.0f, 4.0f };
                int StartY = this.PosiY_Bottom(GraphSize);
                int EndY = this.Conv_Y(GraphSize, Alarm.Lower.Value);

                if (EndY > StartY) return; // この環境では該当範囲内を描画できないと判定した為、描画終了。

                int StartX = this.PosiX_Left;
                int EndX = this.PosiX_Right(GraphSize);

                /* ビットマップ グラフィックスの生成 */
                drawingGraphics = System.Drawing.Graphics.FromImage(GraphBitMap_);

                drawingGraphics.ResetTransform();

                /* 線の描画 */
                drawingGraphics.DrawLine(pen_, StartX, EndY, EndX, EndY);

                /* ビットマップ グラフィックスの破棄 */
                drawingGraphics.Dispose();
            }
            catch (System.Exception)
            {
            }
            finally
            {
                if (drawingGraphics != null) drawingGraphics.Dispose();
            }
        }


        /// <summary>
        /// Writes the alarm text from Class_DataInfoTools in black at the plot's left edge (x 81),
        /// one pixel below the top of the bitmap, inside the top margin. An empty alarm text draws
        /// nothing.
        /// </summary>
        private void Draw_AlarmString(System.Drawing.Bitmap GraphBitMap)
        {
            /* ビットマップ グラフィックスの生成 */
            System.Drawing.Graphics drawingGraphics = null;

            try
            {
                Class_Data AlarmData = this.GetAlarmData();

                if (AlarmData == null) return;

                string alarm_string = Class_DataInfoTools.GetAlarmString(AlarmData);

                if (alarm_string == "") return;

                System.Drawing.Bitmap GraphBitMap_ = GraphBitMap;

                System.Drawing.Size GraphSize = GraphBitMap.Size;

                /* ビットマップ グラフィックスの生成 */
                drawingGraphics = System.Drawing.Graphics.FromImage(GraphBitMap_);

                drawingGraphics.ResetTransform();

                System.Drawing.Font string_font_ = this.GraphFont;

                // Anchoring at x = PosiX_Left keeps the text clear of the value labels that
                // Draw_ValueScaleString puts to the left of the plot.
                System.Drawing.PointF draw_point = new PointF(this.PosiX_Left, 1);

                /* アラーム文字列を描画 */
                drawingGraphics.DrawString(alarm_string, string_font_, System.Drawing.Brushes.Black, draw_point);

                /* ビットマップ グラフィックスの破棄 */
                drawingGraphics.Dispose();
            }
            catch (System.Exception)
            {
            }
            finally
            {
                if (drawingGraphics != null) drawingGraphics.Dispose();
            }
        }

        /// <summary>
        /// Draws one string so that its right end sits point_from_right pixels left of the plot's
        /// right edge. Draw_DataInfoString uses it to lay out columns from right to left. An empty
        /// string is skipped.
        /// </summary>
        private void Draw_PrintDataInfoRight(System.Drawing.Bitmap GraphBitMap, string string_, int point_from_right)
        {
            /* ビットマップ グラフィックスの生成 */
            System.Drawing.Graphics drawingGraphics = null;

            try
            {
                if (string_ == "") return;

                System.Drawing.Bitmap GraphBitMap_ = GraphBitMap;

                System.Drawing.Size GraphSize = GraphBitMap.Size;

                /* ビットマップ グラフィックスの生成 */
                drawingGraphics = System.Drawing.Graphics.FromImage(GraphBitMap_);

                drawingGraphics.ResetTransform();

                System.Drawing.Font string_font_ = this.GraphFont;

                // For example, on a 400 px wide bitmap with a 60 px wide text and an offset of
                // 110, x = 390 − 60 − 110 = 220. The y position of 1 places the text in the top
                // margin.
                System.Drawing.PointF draw_point = new PointF(PosiX_Right(GraphSize) - Get_TextWidth(GraphSize, string_font_, string_) - point_from_right, 1);

                /* 文字列を描画 */
                drawingGraphics.DrawString(string_, string_font_, System.Drawing.Brushes.Black, draw_point);

                /* ビットマップ グラフィックスの破棄 */
                drawingGraphics.Dispose();
            }
            catch (System.Exception)
            {
            }
            finally
            {
                if (drawingGraphics != null) drawingGraphics.Dispose();
            }
        }

        /// <summary>
        /// Prints average, maximum, minimum and, with several series, the channel label for the
        /// current series within the shown time range. The strings go in right-aligned columns
        /// along the top margin.
        /// </summary>
        private void Draw_DataInfoString(System.Drawing.Bitmap GraphBitMap)
        {
            Class_OneGraphData OneGraphData = this.AllGraphData.Currently;

            string DigitFormat = OneGraphData.DataInfomation.DigitFormat;

            decimal each_value_ = new decimal();

            each_value_ = OneGraphData.GetValueMin_in_GraphRangeDateTime();
            // decimal.MinValue from the minimum lookup means there is no value to report, so no
            // statistics text is drawn at all.
            if (each_value_ == decimal.MinValue) return;

            string[] value_strings_ = new string[4];

            // The channel label is 1-based (selected index 0 prints as CH1) and is only set when
            // more than one series exists. Otherwise this slot stays null.
            if(this.AllGraphData.Count > 1) value_strings_[3] = "CH" + (this.AllGraphData.SelectedIndex + 1);
            value_strings_[2] = @"最小 " + each_value_.ToString(DigitFormat);
            each_value_ = OneGraphData.GetValueMax_in_GraphRangeDateTime();
            value_strings_[1] = @"最大 " + each_value_.ToString(DigitFormat);
            each_value_ = OneGraphData.GetValueAverage_in_GraphRangeDateTime();
            value_strings_[0] = @"平均 " + each_value_.ToString(DigitFormat);

            // Column pitch starts at 85 px and widens to the widest of the three value strings
            // plus 10 px. For example, a widest string of 100 px gives a pitch of 110. The loop
            // stops before the last slot, so the channel label does not affect the pitch.
            int post_px = 85;
            for (int i = 0; i < value_strings_.Length - 1; i++)
            {
                int each_width_ = Get_TextWidth(GraphBitMap.Size, this.GraphFont, value_strings_[i]);
                if (post_px < each_width_ + BLANK_PIX_RIGHT)
                {
                    post_px = each_width_ + BLANK_PIX_RIGHT;
                    /* これはいかなる時も文字列を正しく表記するための処理 */
                }
            }
            // Slot i is drawn at offset pitch × i from the right edge. The average sits rightmost,
            // then the maximum and minimum, and the channel label sits furthest left.
            for (int i = 0; i < value_strings_.Length; i++)
            {
                Draw_PrintDataInfoRight(GraphBitMap, value_strings_[i], post_px * i);
                /* 上記処理で決定された幅を用いて文字列を表記 */
            }
        }

        /// <summary>
        /// Builds the time-axis marks for the current range. It picks a step large enough for a
        /// date label, generates marks from the left edge to the right edge, then thins marks that
        /// still fall too close together. Returns null if anything throws, and the draw methods
        /// treat null as "no marks".
        /// </summary>
        public Class_DateTimeScale Get_ScaleDateTimes(System.Drawing.Size GraphSize)
        {
            try
            {
                // Fallback step, used when no table row is wider than a label, so even a very wide
                // range gets some step.
                Class_DateTimeScaleTableRow DateTimeScaleTableRow = new Class_DateTimeScaleTableRow(5000, Class_DateTimeUnit.Year);

                System.DateTime DispStartTime = this.__BaseGraphRange.DateTime_Left;
                System.DateTime DispEndTime = this.__BaseGraphRange.DateTime_Right;

                // Converts the pixel width of a sample label into ticks. This is the least time
                // that must separate two marks so their labels do not overlap.
                long TextWidthRefTick = Re_Conv_Size_X(GraphSize, Get_TextWidth(GraphSize, this.GraphFont, "000/000/000"));

                // The first row in table order whose Ticks exceed the label width becomes the
                // step.
                foreach (Class_DateTimeScaleTableRow row_ in Class_DateTimeScaleTable.DateTimeScaleTable)
                {
                    if (TextWidthRefTick < row_.Ticks)
                    {
                        DateTimeScaleTableRow = row_;
                        break;
                    }
                }

                // The first mark is the first step boundary strictly after the left edge's time,
                // so no mark lands on the plot's left border.
                System.DateTime now_time_ = GetNextScaleDateTime(DispStartTime, DateTimeScaleTableRow);

                Class_DateTimeScale DispDateTimeScale = new Class_DateTimeScale();

                while (now_time_.Ticks <= DispEndTime.Ticks)
                {
                    // Each row keeps both the time and its pixel x, so the draw methods never
                    // convert again.
                    Class_DateTimeScaleRow TimeScaleRow__ = new Class_DateTimeScaleRow(now_time_, this.Conv_X(GraphSize, now_time_));
                    DispDateTimeScale.Add(TimeScaleRow__);

                    // Stops once a mark has reached DateTimeLimitMax, so the next step is never
                    // computed beyond that limit.
                    if (now_time_.Ticks >= Class_DataDispRange.DateTimeLimitMax.Ticks) break;

                    now_time_ = GetNextScaleDateTime(now_time_, DateTimeScaleTableRow);
                }

                /* 以下の処理は 見た目の幅制限 を乗り越えた かつ 目盛り間隔が近すぎるものを削除。 */
                for (int i = 0; i < DispDateTimeScale.Count - 1; i++)
                {
                    // Calendar steps are uneven (month and year lengths vary, and steps realign at
                    // each boundary). A pair can therefore be closer than one label width, and the
                    // earlier mark of such a pair is dropped.
                    if (((DispDateTimeScale[i + 1].DateTime_.Ticks - DispDateTimeScale[i].DateTime_.Ticks) < (TextWidthRefTick)))
                    {
                        DispDateTimeScale.Remove(DispDateTimeScale[i]);
                    }
                }

                return DispDateTimeScale;
            }
            catch
            {
            }

            return null;
        }

        /// <summary>
        /// Draws the polyline runs of one series. Each array is one unbroken run of pixel points.
        /// The first point of every run is also set as a single pixel, so a run of one point still
        /// shows, and runs of two or more points are drawn with DrawLines at the given pen width.
        /// </summary>
        private void Draw_DataLine(System.Drawing.Bitmap GraphBitMap, Class_DrawDataLinePoints DrawDataLinePoints, float width_)
        {
            if (DrawDataLinePoints == null) return;
            if (DrawDataLinePoints.Count == 0) return;

            /* ビットマップ グラフィックスの生成 */
            System.Drawing.Graphics DrawingGraphics = null;

            try
            {
                /* ビットマップ グラフィックスの生成 */
                DrawingGraphics = System.Drawing.Graphics.FromImage(GraphBitMap);

                DrawingGraphics.ResetTransform();

                for (int i = 0; i < DrawDataLinePoints.Count; i++)
                {
                    if (DrawDataLinePoints[i].Length > 0)
                    {
                        try
                        {
                            // SetPixel is only called for coordinates above zero and below the
                            // bitmap's width and height. Points off the bitmap are left to
                            // DrawLines, whose drawing is clipped to the bitmap.
                            if (DrawDataLinePoints[i][0].X > 0 &&
                                DrawDataLinePoints[i][0].Y > 0 &&
                                DrawDataLinePoints[i][0].X < GraphBitMap.Width &&
                                DrawDataLinePoints[i][0].Y < GraphBitMap.Height)
                            {
                                GraphBitMap.SetPixel(
                                    DrawDataLinePoints[i][0].X,
                                    DrawDataLinePoints[i][0].Y,
                                    QuaveZaColor.Currently.DataColor[DrawDataLinePoints.ColorNumber]);
                            }
                        }
                        catch (System.Exception)
                        {
                        }
                            
                        // A separate try lets a failed pixel write still be followed by the line,
                        // and one failing run does not stop the later runs.
                        try
                        {
                            if (DrawDataLinePoints[i].Length > 1)
                            {
                                System.Drawing.Pen pen = QuaveZaColor.Currently.DataColor[DrawDataLinePoints.ColorNumber];
                                // The width is applied to the series' color pen right before each
                                // DrawLines call, so every run uses width_.
                                pen.Width = width_;

                                DrawingGraphics.DrawLines(pen, DrawDataLinePoints[i]);
                            }
                        }
                        catch (System.Exception)
                        {
                        }
                        
                    }
                }

                /* ビットマップ グラフィックスの破棄 */
                DrawingGraphics.Dispose();
            }
            catch (System.Exception)
            {
            }
            finally
            {
                if (DrawingGraphics != null) DrawingGraphics.Dispose();
            }
        }

        /// <summary>
        /// Draws a horizontal grid line across the full plot width at each value row. The pixel row
        /// (Point_) was computed when the scale was built, so this method does no conversion
        /// itself.
        /// </summary>
        private void Draw_ValueScaleLine(System.Drawing.Bitmap GraphBitMap, Class_ValueScale ValueScale)
        {
            if (ValueScale == null) return;

            /* ビットマップ グラフィックスの生成 */
            System.Drawing.Graphics DrawingGraphics = null;

            try
            {
                System.Drawing.Size GraphSize = GraphBitMap.Size;

                /* ビットマップ グラフィックスの生成 */
                DrawingGraphics = System.Drawing.Graphics.FromImage(GraphBitMap);

                DrawingGraphics.ResetTransform();

                System.Drawing.Point line_point_start = new System.Drawing.Point();
                System.Drawing.Point line_point_end = new System.Drawing.Point();

                line_point_start.X = this.PosiX_Left;
                line_point_end.X = this.PosiX_Right(GraphSize);

                foreach (Class_ValueScaleRow ValueRow in ValueScale)
                {
                    line_point_start.Y = line_point_end.Y = ValueRow.Point_;
                    DrawingGraphics.DrawLine(QuaveZaColor.Currently.GraphColor.ValueScaleLine,
                        line_point_start, line_point_end);
                }

                /* ビットマップ グラフィックスの破棄 */
                DrawingGraphics.Dispose();
            }
            catch (System.Exception)
            {
            }
            finally
            {
                if (DrawingGraphics != null) DrawingGraphics.Dispose();
            }
        }

        /// <summary>
        /// Writes each value label right-aligned against the plot's left edge and vertically
        /// centered on its grid line.
        /// </summary>
        private void Draw_ValueScaleString(System.Drawing.Bitmap GraphBitMap, Class_ValueScale ValueScale)
        {
            if (ValueScale == null) return;

            /* ビットマップ グラフィックスの生成 */
            System.Drawing.Graphics DrawingGraphics = null;

            try
            {
                /* ビットマップ グラフィックスの生成 */
                DrawingGraphics = System.Drawing.Graphics.FromImage(GraphBitMap);

                DrawingGraphics.ResetTransform();

                string string_to_draw = "";
                System.Drawing.SizeF string_size = new System.Drawing.SizeF();
                System.Drawing.PointF string_point = new PointF();
                string ValueScaleDispString = ValueScale.GetValueFormat();
                System.Drawing.Font string_font_ = this.GraphFont;

                foreach (Class_ValueScaleRow ValueRow in ValueScale)
                {
                    // Labels are limited to the CenterPoint value limits set in the constructor.
                    // Grid lines are not filtered this way, so a line can appear without a label.
                    if(ValueRow.Value_ < this.__BaseGraphRange.CenterPoint.Value_Min) continue;
                    if(ValueRow.Value_ > this.__BaseGraphRange.CenterPoint.Value_Max) continue;

                    string_to_draw = ValueRow.ToString(ValueScaleDispString);
                    string_size = DrawingGraphics.MeasureString(string_to_draw, string_font_);

                    // For example, a 40×14 px label for a row at y 100 gives x = 81 − 40 = 41 and
                    // y = 100 − 7 = 93.
                    string_point.X = (float)(this.PosiX_Left - string_size.Width);
                    string_point.Y = (float)(ValueRow.Point_ - string_size.Height / 2.0);

                    DrawingGraphics.DrawString(string_to_draw, string_font_,
                        QuaveZaColor.Currently.GraphColor.ValueScaleString, string_point);
                }

                /* ビットマップ グラフィックスの破棄 */
                DrawingGraphics.Dispose();
            }
            catch (System.Exception)
            {
            }
            finally
            {
                if (DrawingGraphics != null) DrawingGraphics.Dispose();
            }
        }


        /// <summary>
        /// Draws a vertical grid line from the plot's top edge to its bottom edge at each time
        /// mark's precomputed x.
        /// </summary>
        private void Draw_DateTimeScaleLine(System.Drawing.Bitmap GraphBitMap, Class_DateTimeScale DateTimeScale)
        {
            if (DateTimeScale == null) return;

            /* ビットマップ グラフィックスの生成 */
            System.Drawing.Graphics DrawingGraphics = null;

            try
            {
                System.Drawing.Size GraphSize = GraphBitMap.Size;

                /* ビットマップ グラフィックスの生成 */
                DrawingGraphics = System.Drawing.Graphics.FromImage(GraphBitMap);

                DrawingGraphics.ResetTransform();

                System.Drawing.Point line_point_start = new System.Drawing.Point();
                System.Drawing.Point line_point_end = new System.Drawing.Point();

                line_point_start.Y = this.PosiY_Top;
                line_point_end.Y = this.PosiY_Bottom(GraphSize);

                foreach (Class_DateTimeScaleRow DateTimeRow in DateTimeScale)
                {
                    line_point_start.X = line_point_end.X = DateTimeRow.Point_;
                    DrawingGraphics.DrawLine(QuaveZaColor.Currently.GraphColor.DateTimeScaleLine,
                        line_point_start, line_point_end);
                }

                /* ビットマップ グラフィックスの破棄 */
                DrawingGraphics.Dispose();
            }
            catch (System.Exception)
            {
            }
            finally
            {
                if (DrawingGraphics != null) DrawingGraphics.Dispose();
            }
        }

        /// <summary>
        /// Writes two lines of text under each time mark in the bottom margin: the date at the
        /// plot's bottom edge and the time below it. Each line is centered on the mark's x.
        /// </summary>
        private void Draw_DateTimeScaleString(System.Drawing.Bitmap GraphBitMap, Class_DateTimeScale DateTimeScale)
        {
            if (DateTimeScale == null) return;

            /* ビットマップ グラフィックスの生成 */
            System.Drawing.Graphics DrawingGraphics = null;

            try
            {
                System.Drawing.Size GraphSize = GraphBitMap.Size;

                /* ビットマップ グラフィックスの生成 */
                DrawingGraphics = System.Drawing.Graphics.FromImage(GraphBitMap);

                System.Drawing.Font string_font_ = this.GraphFont;

                foreach (Class_DateTimeScaleRow DateTimeRow in DateTimeScale)
                {
                    // The transform is reset for every mark so each label is placed in plain
                    // bitmap coordinates.
                    DrawingGraphics.ResetTransform();
                    
                    string string_to_draw = "";
                    System.Drawing.SizeF string_size = new System.Drawing.SizeF();
                    System.Drawing.PointF string_point = new PointF();
                    
                    string_to_draw = DateTimeRow.DateString();
                    string_size = DrawingGraphics.MeasureString(string_to_draw, string_font_);

                    // For example, a mark at x 200 with a 60 px wide date string starts the text
                    // at x 170.
                    string_point.X = (float)(DateTimeRow.Point_ - string_size.Width / 2.0);
                    string_point.Y = this.PosiY_Bottom(GraphSize);

                    DrawingGraphics.DrawString(string_to_draw, string_font_,
                        QuaveZaColor.Currently.GraphColor.DateTimeScaleString, string_point);

                    string_to_draw = DateTimeRow.TimeString();
                    System.Drawing.SizeF time_string_size = DrawingGraphics.MeasureString(string_to_draw, string_font_);

                    string_point.X = (float)(DateTimeRow.Point_ - time_string_size.Width / 2.0);
                    // The time line is offset by 0.8 of the date line's measured height. Measured
                    // text heights include padding, so this keeps the two lines close together.
                    string_point.Y = this.PosiY_Bottom(GraphSize) + string_size.Height * 0.8f;

                    DrawingGraphics.DrawString(string_to_draw, string_font_,
                        QuaveZaColor.Currently.GraphColor.DateTimeScaleString, string_point);
                }

                /* ビットマップ グラフィックスの破棄 */
                DrawingGraphics.Dispose();
            }
            catch (System.Exception)
            {
            }
            finally
            {
                if (DrawingGraphics != null) DrawingGraphics.Dispose();
            }
        }

        /// <summary>
        /// Repaints the four margins with the background color. This erases data lines and grid
        /// lines that ran outside the plot area, and it must run after the plot and before any
        /// margin text. Rectangles that reach past the bitmap are clipped.
        /// </summary>
        private void Draw_BlankClear(System.Drawing.Bitmap GraphBitMap)
        {
            /* ビットマップ グラフィックスの生成 */
            System.Drawing.Graphics drawingGraphics = null;

            try
            {
                System.Drawing.Size GraphSize = GraphBitMap.Size;

                drawingGraphics = System.Drawing.Graphics.FromImage(GraphBitMap);

                drawingGraphics.ResetTransform();

                drawingGraphics.FillRectangle(QuaveZaColor.Currently.GraphColor.Back,
                    0, 0, GraphSize.Width, PosiY_Top);

                drawingGraphics.FillRectangle(QuaveZaColor.Currently.GraphColor.Back,
                    0, 0, PosiX_Left, GraphSize.Height);

                drawingGraphics.FillRectangle(QuaveZaColor.Currently.GraphColor.Back,
                    0, PosiY_Bottom(GraphSize), GraphSize.Width, GraphSize.Height);

                drawingGraphics.FillRectangle(QuaveZaColor.Currently.GraphColor.Back,
                    PosiX_Right(GraphBitMap.Size), 0, GraphSize.Width, GraphSize.Height);

                /* ビットマップ グラフィックスの破棄 */
                drawingGraphics.Dispose();
            }
            catch (System.Exception)
            {
            }
            finally
            {
                if (drawingGraphics != null) drawingGraphics.Dispose();
            }
        }

        /// <summary>
        /// Draws the value unit title vertically in the left margin, reading bottom to top and
        /// centered on the plot's middle row.
        /// </summary>
        private void Draw_GraphUnit(System.Drawing.Bitmap GraphBitMap)
        {
            /* ビットマップ グラフィックスの生成 */
            System.Drawing.Graphics drawingGraphics = null;

            try
            {
                System.Drawing.Size GraphSize = GraphBitMap.Size;

                drawingGraphics = System.Drawing.Graphics.FromImage(GraphBitMap);

                System.Drawing.Font string_font_ = this.GraphFont;

                // The title comes from the collection-level DataInfomation, not from the selected
                // series.
                string string_to_draw = this.AllGraphData.DataInfomation.ValueUnitTitle;

                drawingGraphics.ResetTransform();

                // Moving the origin down by half the text width from the plot's center row means
                // that, after rotation, the text ends half its width above that row, which centers
                // it.
                drawingGraphics.TranslateTransform(0, this.PosiY_Center(GraphSize) + this.Get_TextWidth(GraphSize, string_font_, string_to_draw) / 2.0f);

                // After rotating by −90°, the local x axis points up the screen and the local y
                // axis points right. The point (0, 3) therefore places the text 3 px in from the
                // left edge of the bitmap.
                drawingGraphics.RotateTransform(-90.0f);

                System.Drawing.PointF string_point = new PointF(0, 3);

                drawingGraphics.DrawString(string_to_draw, string_font_,
                    System.Drawing.Brushes.Black, string_point);

                drawingGraphics.ResetTransform();

                /* ビットマップ グラフィックスの破棄 */
                drawingGraphics.Dispose();
            }
            catch (System.Exception)
            {
            }
            finally
            {
                if (drawingGraphics != null) drawingGraphics.Dispose();
            }
        }


        /// <summary>
        /// Maps a data point to pixels using Conv_X and Conv_Y. If either step throws, the point
        /// keeps whatever was set before the failure, starting from (0, 0).
        /// </summary>
        public System.Drawing.Point Conv_(System.Drawing.Size GraphSize, Class_DataDispRangePoint ddrp_)
        {
            System.Drawing.Point returnValue = new System.Drawing.Point(0, 0);
            try
            {
                returnValue.X = this.Conv_X(GraphSize, ddrp_.DateTime_);
                returnValue.Y = this.Conv_Y(GraphSize, ddrp_.Value_);
            }
            catch (System.Exception)
            {
            }

            return returnValue;
        }

        /// <summary>
        /// Horizontal mapping: x = (ticks − center ticks) × X_Conv_Rate + PosiX_Center. For a 400
        /// px bitmap, the center x is 235. With a one-hour range, a time 30 minutes after the
        /// center gives 235 + 154.5, which is truncated to 389.
        /// </summary>
        public int Conv_X(System.Drawing.Size GraphSize, System.DateTime date_time_)
        {
            int returnValue = 0;

            try
            {
                long raw_value_ = (date_time_.Ticks - this.__BaseGraphRange.CenterPoint.DateTime_.Ticks);

                returnValue = (int)((raw_value_ * this.X_Conv_Rate(GraphSize)) + this.PosiX_Center(GraphSize));
            }
            catch (System.Exception)
            {
            }
            return returnValue;
        }

        /// <summary>
        /// Vertical mapping with the sign flipped, so larger values sit higher on screen. For a 300
        /// px bitmap the center row is 147. With a 100-unit range the rate is 2.45 px per unit, so
        /// a value 10 above the center maps to 147 − 24.5, truncated to 122.
        /// </summary>
        public int Conv_Y(System.Drawing.Size GraphSize, decimal value_)
        {
            int returnValue = 0;

            try
            {
                returnValue = (int)(((double)(-(value_ - this.__BaseGraphRange.CenterPoint.Value_)) * this.Y_Conv_Rate(GraphSize)) + this.PosiY_Center(GraphSize));
            }
            catch (System.Exception)
            {
            }
            return returnValue;
        }


        /// <summary>
        /// Maps a pixel back to a time and a value using Re_Conv_X and Re_Conv_Y. It returns the
        /// point even when one half failed and kept its default.
        /// </summary>
        public Class_DataDispRangePoint Re_Conv_(System.Drawing.Size GraphSize, System.Drawing.Point point_)
        {
            Class_DataDispRangePoint returnValue = new Class_DataDispRangePoint();
            try
            {
                returnValue.DateTime_ = this.Re_Conv_X(GraphSize, point_.X);
                returnValue.Value_ = this.Re_Conv_Y(GraphSize, point_.Y);
                
                return returnValue;
            }
            catch (System.Exception)
            {
            }

            return returnValue;
        }

        public System.DateTime Re_Conv_X(System.Drawing.Size GraphSize, int point_x)
        {
            System.DateTime returnValue = new System.DateTime();
            try
            {
                // Inverse of Conv_X. On a 400 px bitmap with a one-hour range, pixel 389 gives
                // (389 − 235) / rate, about 29.9 minutes after the center.
                double raw_value_ = ((point_x - this.PosiX_Center(GraphSize)) / this.X_Conv_Rate(GraphSize));

                long ticks_ = (long)(raw_value_ + this.__BaseGraphRange.CenterPoint.DateTime_.Ticks);
                // Clamps the tick count to DateTime's valid range. A click far outside a zoomed
                // range then yields MinValue or MaxValue instead of failing in the DateTime
                // constructor.
                if (ticks_ > DateTime.MaxValue.Ticks) ticks_ = DateTime.MaxValue.Ticks;
                if (ticks_ < DateTime.MinValue.Ticks) ticks_ = DateTime.MinValue.Ticks;

                returnValue = new System.DateTime(ticks_);

                return returnValue;
            }
            catch (System.Exception)
            {
            }

            return returnValue;
        }

        public decimal Re_Conv_Y(System.Drawing.Size GraphSize, int point_y)
        {
            decimal returnValue = new decimal();
            try
            {
                // Inverse of Conv_Y, computed in double and then cast to decimal. A result that
                // does not fit decimal throws during the cast, and the method then returns 0.
                double raw_value_ = (-(point_y - this.PosiY_Center(GraphSize)) / this.Y_Conv_Rate(GraphSize)) + (double)this.__BaseGraphRange.CenterPoint.Value_;

                returnValue = (decimal)raw_value_;

                return returnValue;
            }
            catch (System.Exception)
            {
            }

            return returnValue;
        }

        /// <summary>
        /// Pixels per tick: the plot width divided by the range's width in ticks. For 309 px over
        /// one hour (36,000,000,000 ticks) this gives about 8.58e-9.
        /// </summary>
        public double X_Conv_Rate(System.Drawing.Size GraphSize)
        {
            try
            {
                return ((double)this.GraphX_Width(GraphSize) / (double)this.__BaseGraphRange.RangeSize.DateTimeTicks_);
            }
            catch (System.Exception)
            {
            }
            return 0;
        }

        /// <summary>
        /// Pixels per value unit: the plot height divided by the range's value height. For example,
        /// 245 px over a 100-unit range gives 2.45.
        /// </summary>
        public double Y_Conv_Rate(System.Drawing.Size GraphSize)
        {
            try
            {
                return ((double)this.GraphY_Width(GraphSize) / (double)this.__BaseGraphRange.RangeSize.Value_);
            }
            catch (System.Exception)
            {
            }

            return 0;
        }


        /// <summary>
        /// Converts a pixel size into a time span and a value span, with no center offset. This
        /// differs from Re_Conv_, which converts positions.
        /// </summary>
        public Class_DataDispRangeSize Re_Conv_Size_(System.Drawing.Size GraphSize, System.Drawing.Size size_)
        {
            Class_DataDispRangeSize returnValue = new Class_DataDispRangeSize();
            try
            {
                returnValue.DateTimeTicks_ = this.Re_Conv_Size_X(GraphSize, size_.Width);
                returnValue.Value_ = this.Re_Conv_Size_Y(GraphSize, size_.Height);

                return returnValue;
            }
            catch (System.Exception)
            {
            }

            return returnValue;
        }

        public decimal Re_Conv_Size_Y(System.Drawing.Size GraphSize, int size_)
        {
            try
            {
                // For example, a 10 px text height at 2.45 px per unit spans about 4.08 value
                // units. Get_ScaleValues uses this as its minimum label spacing.
                return (decimal)((double)size_ / this.Y_Conv_Rate(GraphSize));
            }
            catch (System.Exception)
            {
            }

            return (decimal)0;
        }

        public long Re_Conv_Size_X(System.Drawing.Size GraphSize, int size_)
        {
            try
            {
                // One pixel at 309 px per hour equals 116,504,854 ticks, about 11.65 seconds.
                // Get_DrawDataLinePoints uses this span as its bucket width.
                return (long)((double)size_ / this.X_Conv_Rate(GraphSize));
            }
            catch (System.Exception)
            {
            }

            return 0;
        }

        /// <summary>
        /// Builds the value-axis marks. It finds the smallest power of ten greater than one label
        /// height in value units, refines it to one fifth or one half when that still leaves room,
        /// then lists the multiples inside [Value_Bottom, Value_Top] with their pixel rows.
        /// </summary>
        public Class_ValueScale Get_ScaleValues(System.Drawing.Size GraphSize)
        {
            try
            {
                // Fallback step when the label height exceeds every power of ten the loop tries.
                decimal ScaleLevel = new decimal(10000000000);

                decimal DispValueMin = this.__BaseGraphRange.Value_Bottom;
                decimal DispValueMax = this.__BaseGraphRange.Value_Top;

                // The spacing floor is one text line height (10 px for the default font) converted
                // into value units.
                decimal Interval = this.Re_Conv_Size_Y(GraphSize, this.Get_TextHeight(GraphSize, this.GraphFont));

                decimal now_value_ = 0;

                // Steps through 0.00001, 0.0001, … up to 1e10 and keeps the first power greater
                // than the label spacing. With a spacing of 4.08 this picks 10.
                for (decimal i = 0.00001m; i <= 10000000000; i *= 10)
                {
                    if (i > Interval)
                    {
                        ScaleLevel = i;
                        break;
                    }
                }

                // The start is computed with the unrefined power of ten: the minimum is truncated
                // to a multiple of it, then one step is subtracted. Truncation goes toward zero,
                // so for a negative minimum of −23.7 the cut gives −20, and subtracting 10 gives
                // −30, which lies below the minimum.
                now_value_ = Get_ScaleValuesLevelCut(DispValueMin, ScaleLevel) - ScaleLevel;

                // Refines the step while labels still fit. With a spacing of 4.08 and a power of
                // 10, 10/5 = 2 is too small but 10/2 = 5 fits, so the step becomes 5. The start
                // (for example 10 for a minimum of 23.7) is a multiple of 5, so the rows land on
                // 25, 30, and so on.
                if ((ScaleLevel / 5) > Interval)
                {
                    ScaleLevel /= 5;
                }
                else if ((ScaleLevel / 2) > Interval)
                {
                    ScaleLevel /= 2;
                }

                Class_ValueScale DispValueScale = new Class_ValueScale();

                // Only values inside [Value_Bottom, Value_Top] become rows. The loop ends once the
                // value passes the top, and a zero plot height produces no rows.
                while (this.GraphY_Width(GraphSize) > 0)
                {
                    if (now_value_ >= DispValueMin && now_value_ <= DispValueMax)
                    {
                        // Each row stores the value and its pixel row, so the line and label
                        // drawers place it without converting again.
                        Class_ValueScaleRow ValueScaleRow_ = new Class_ValueScaleRow(now_value_, this.Conv_Y(GraphSize, now_value_));
                        DispValueScale.Add(ValueScaleRow_);
                    }

                    now_value_ += ScaleLevel;

                    if (now_value_ > DispValueMax) break;
                }

                return DispValueScale;
            }
            catch (System.Exception)
            {
            }

            return null;
        }


        /* Graph描画領域＋余白×2 */
        public int GraphX_Width(System.Drawing.Size GraphSize)
        {
            // For example, a 400 px wide bitmap leaves 400 − 81 − 10 = 309 px for the plot.
            return (GraphSize.Width - BLANK_PIX_LEFT - BLANK_PIX_RIGHT);
        }

        public int PosiX_Center(System.Drawing.Size GraphSize)
        {
            // Integer midpoint of the plot's left and right edges. For a 400 px bitmap, (81 + 390)
            // / 2 = 235, with the remainder dropped.
            return ((this.PosiX_Left + this.PosiX_Right(GraphSize)) / 2);
        }

        public int PosiX_Left
        {
            get
            {
                return BLANK_PIX_LEFT;
            }
        }

        public int PosiX_Right(System.Drawing.Size GraphSize)
        {
            return (GraphSize.Width - BLANK_PIX_RIGHT);
        }


        /* Graph描画領域＋余白×2 */
        public int GraphY_Width(System.Drawing.Size GraphSize)
        {
            // For example, a 300 px tall bitmap leaves 300 − 25 − 30 = 245 px for the plot.
            return (GraphSize.Height - BLANK_PIX_TOP - BLANK_PIX_BOTTOM);
        }

        public int PosiY_Center(System.Drawing.Size GraphSize)
        {
            // For a 300 px tall bitmap, (25 + 270) / 2 = 147, with the remainder dropped.
            return ((this.PosiY_Top + this.PosiY_Bottom(GraphSize)) / 2);
        }

        public int PosiY_Top
        {
            get
            {
                return BLANK_PIX_TOP;
            }
        }

        public int PosiY_Bottom(System.Drawing.Size GraphSize)
        {
            return (GraphSize.Height - BLANK_PIX_BOTTOM);
        }

        /// <summary>
        /// Drawing is considered worthwhile only when both plot dimensions are at least 20 px. For
        /// example, a 110 px wide bitmap leaves 19 px and returns false.
        /// </summary>
        public bool GraphDrawEnabled(System.Drawing.Size GraphSize)
        {
            if (this.GraphX_Width(GraphSize) < 20) return false;
            if (this.GraphY_Width(GraphSize) < 20) return false;

            return true;
        }

        /// <summary>
        /// Returns the font size plus one, truncated (10 for Arial 9), rather than a measured
        /// height. The temporary bitmap and graphics are created and released without being used
        /// for the result. If creating them fails, for example with a zero size, it returns 10.
        /// </summary>
        public int Get_TextHeight(System.Drawing.Size GraphSize, System.Drawing.Font font_)
        {
            System.Drawing.Graphics DrawingGraphics = null;
            System.Drawing.Bitmap TempBitMap = null;

            try
            {
                TempBitMap = GetNewBitMap(GraphSize);
                DrawingGraphics = System.Drawing.Graphics.FromImage(TempBitMap);

                DrawingGraphics.ResetTransform();

                System.Drawing.SizeF string_size = new SizeF(0, font_.Size + 1);

                DrawingGraphics.Dispose();

                return (int)(string_size.Height);
            }
            catch (System.Exception)
            {
            }
            finally
            {
                if (DrawingGraphics != null) DrawingGraphics.Dispose();
                if (TempBitMap != null) TempBitMap.Dispose();
            }

            return BLANK_PIX_RIGHT;
        }

        /// <summary>
        /// Measures the string's width with a temporary bitmap of the full graph size, which is
        /// released before returning. It returns 80 when measuring fails, for example when
        /// GraphSize has a zero side and no bitmap is created.
        /// </summary>
        public int Get_TextWidth(System.Drawing.Size GraphSize, System.Drawing.Font font_, string text_)
        {
            System.Drawing.Graphics DrawingGraphics = null;
            System.Drawing.Bitmap TempBitMap = null;

            try
            {
                TempBitMap = GetNewBitMap(GraphSize);
                DrawingGraphics = System.Drawing.Graphics.FromImage(TempBitMap);

                DrawingGraphics.ResetTransform();

                System.Drawing.SizeF string_size = DrawingGraphics.MeasureString(text_, font_);

                DrawingGraphics.Dispose();

                return (int)(string_size.Width);
            }
            catch (System.Exception)
            {
            }
            finally
            {
                if (DrawingGraphics != null) DrawingGraphics.Dispose();
                if (TempBitMap != null) TempBitMap.Dispose();
            }

            return 80;
        }



        /* DateTime線形補間。 */
        private void DateTimeLatestShift(Class_DataDispRangePoint check_data)
        {
            // Sets the center 40% of a range width after the given time. Since Conv_X puts the
            // center at the plot's middle, the given time lands 10% of the plot width from the
            // left edge. For a 309 px plot that is about 111 − 81 = 30 px in, leaving room to the
            // right for new samples.
            this.__BaseGraphRange.CenterPoint.DateTime_ = check_data.DateTime_.AddTicks(
                (long)(this.__BaseGraphRange.RangeSize.DateTimeTicks_ * 0.4));
        }

        private void Set_GraphRangeDateTime_Latest(long WidthTicks)
        {
            // The latest point is read before the width changes, and the width is applied even
            // when there is no data. The center only moves when a latest point exists.
            Class_DataDispRangePoint not_this_correction_DateTimeMax = this.DateTimeMax;
            this.__BaseGraphRange.RangeSize.DateTimeTicks_ = WidthTicks;

            if (not_this_correction_DateTimeMax == null) return;

            try
            {
                this.DateTimeLatestShift(not_this_correction_DateTimeMax);
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// 最新の値をグラフ表示内に収めます。
        /// </summary>
        private void Set_GraphRangeDateTime_Latest()
        {
            // Unlike the overload with a width, this shifts only when the latest time is at or
            // past the right edge, or at or before the left edge. While new data stays inside the
            // window, the view does not move.
            Class_DataDispRangePoint not_this_correction_DateTimeMax = this.DateTimeMax;

            if (not_this_correction_DateTimeMax == null) return;

            try
            {
                if ((this.__BaseGraphRange.DateTime_Right.Ticks <= not_this_correction_DateTimeMax.DateTime_.Ticks) ||
                    (this.__BaseGraphRange.DateTime_Left.Ticks >= not_this_correction_DateTimeMax.DateTime_.Ticks))
                {
                    this.DateTimeLatestShift(not_this_correction_DateTimeMax);
                }
            }
            catch (System.Exception)
            {
            }
        }

        /* DateTime線形補正。 */
        private void Set_GraphRangeDataTime_Max()
        {
            // Fits the time axis to span the earliest and latest points of all enabled series. The
            // range is left untouched if either end is missing.
            Class_DataDispRangePoint not_this_correction_DateTimeMax = this.DateTimeMax;
            if (not_this_correction_DateTimeMax == null) return;

            Class_DataDispRangePoint not_this_correction_DateTimeMin = this.DateTimeMin;
            if (not_this_correction_DateTimeMin == null) return;

            this.__BaseGraphRange.Set_DateTime_FromMaxMin(not_this_correction_DateTimeMax.DateTime_, not_this_correction_DateTimeMin.DateTime_);
        }


        /* Value線形補正。（Value値をグラフ表示内に収める） */
        private void Set_GraphRangeValue_Max()
        {
            // Fits the value axis to the extremes of the enabled series within the shown time
            // window. The range is left as it is when no series supplies a value.
            Class_DataDispRangePoint correction_ValueMax_in_GraphRangeDateTime_ = this.Correction_ValueMax_in_GraphRangeDateTime;
            if (correction_ValueMax_in_GraphRangeDateTime_ == null)
            {
                return;
            }

            Class_DataDispRangePoint correction_ValueMin_in_GraphRangeDateTime_ = this.Correction_ValueMin_in_GraphRangeDateTime;
            if (correction_ValueMin_in_GraphRangeDateTime_ == null)
            {
                return;
            }

            this.__BaseGraphRange.Set_Value_FromMaxMin_AddBlankValue(correction_ValueMax_in_GraphRangeDateTime_.Value_, correction_ValueMin_in_GraphRangeDateTime_.Value_);
        }


        /// <summary>
        /// The earliest corrected time among series with DispEnabled set. Disabled series are
        /// queried but ignored, and the result is null when no enabled series yields a point.
        /// </summary>
        private Class_DataDispRangePoint DateTimeMin
        {
            get
            {
                Class_DataDispRangePoint returnValue_ = null;
                foreach (Class_OneGraphData OneGraphData in this.AllGraphData)
                {
                    Class_DataDispRangePoint correction_DateTimeMin_ = OneGraphData.GetCorrection_DateTimeMin();

                    if (OneGraphData.DispEnabled && correction_DateTimeMin_ != null)
                    {
                        if (returnValue_ == null)
                        {
                            returnValue_ = correction_DateTimeMin_;
                        }
                        else if (returnValue_.DateTime_.Ticks > correction_DateTimeMin_.DateTime_.Ticks)
                        {
                            returnValue_ = correction_DateTimeMin_;
                        }
                    }
                }
                return returnValue_;
            }
        }


        /// <summary>
        /// The latest corrected time among enabled series, or null. Both Latest routines anchor the
        /// window on this point.
        /// </summary>
        private Class_DataDispRangePoint DateTimeMax
        {
            get
            {
                Class_DataDispRangePoint returnValue_ = null;
                foreach (Class_OneGraphData OneGraphData in this.AllGraphData)
                {
                    Class_DataDispRangePoint correction_DateTimeMax_ = OneGraphData.GetCorrection_DateTimeMax();
                    if (OneGraphData.DispEnabled && correction_DateTimeMax_ != null)
                    {
                        if (returnValue_ == null)
                        {
                            returnValue_ = correction_DateTimeMax_;
                        }
                        else if (returnValue_.DateTime_.Ticks < correction_DateTimeMax_.DateTime_.Ticks)
                        {
                            returnValue_ = correction_DateTimeMax_;
                        }
                    }
                }
                return returnValue_;
            }
        }

        /* グラフ描画範囲内の中での Value最小値。 */
        private Class_DataDispRangePoint Correction_ValueMin_in_GraphRangeDateTime
        {
            // The smallest value among enabled series' in-window minima, or null when none reports
            // one.
            get
            {
                Class_DataDispRangePoint returnValue_ = null;
                foreach (Class_OneGraphData OneGraphData in this.AllGraphData)
                {
                    Class_DataDispRangePoint correction_ValueMin_in_DateRange_ = OneGraphData.GetCorrection_ValueMin_in_GraphRangeDateTime();
                    if (OneGraphData.DispEnabled && correction_ValueMin_in_DateRange_ != null)
                    {
                        if (returnValue_ == null)
                        {
                            returnValue_ = correction_ValueMin_in_DateRange_;
                        }
                        else if (returnValue_.Value_ > correction_ValueMin_in_DateRange_.Value_)
                        {
                            returnValue_ = correction_ValueMin_in_DateRange_;
                        }
                    }
                }
                return returnValue_;
            }
        }

        /* グラフ描画範囲内の中での Value最大値。 */
        private Class_DataDispRangePoint Correction_ValueMax_in_GraphRangeDateTime
        {
            // The largest value among enabled series' in-window maxima, or null when none reports
            // one.
            get
            {
                Class_DataDispRangePoint returnValue_ = null;
                foreach (Class_OneGraphData OneGraphData in this.AllGraphData)
                {
                    Class_DataDispRangePoint correction_ValueMax_in_DateRange_ = OneGraphData.GetCorrection_ValueMax_in_GraphRangeDateTime();
                    if (OneGraphData.DispEnabled && correction_ValueMax_in_DateRange_ != null)
                    {
                        if (returnValue_ == null)
                        {
                            returnValue_ = correction_ValueMax_in_DateRange_;
                        }
                        else if (returnValue_.Value_ < correction_ValueMax_in_DateRange_.Value_)
                        {
                            returnValue_ = correction_ValueMax_in_DateRange_;
                        }
                    }
                }
                return returnValue_;
            }
        }


        /* 区切りを決定するための補助関数群 */
        private decimal Get_ScaleValuesLevelCut(decimal value_, decimal scale_level_)
        {
            try
            {
                // Truncates toward zero to a multiple of the step. For example, 23.7 with a step
                // of 10 gives 20, and −23.7 gives −20. A quotient too large for long throws and
                // yields 0.
                return (((long)(value_ / scale_level_)) * scale_level_);
            }
            catch (System.Exception)
            {
            }

            return (decimal)0;
        }


        /* 重要な関数★★★ 複雑すぎて解説がややこしすぎるので割愛。 */
        private System.DateTime GetNextScaleDateTime(System.DateTime check_date_time_, Class_DateTimeScaleTableRow scale_level_)
        {
            // Returns the first mark strictly after the given time. It walks from the start of the
            // enclosing larger unit, for example the top of the hour for minute steps, in step
            // increments. For a 15-minute row whose Ticks equal 15 minutes and a time of 10:37:20,
            // the walk goes 10:15, 10:30, 10:45, and 10:45 is returned. The walk is bounded by the
            // next boundary minus one step, and when nothing fits it returns that boundary. So
            // marks realign on every boundary: with a 7-minute step, 10:56 is followed by 11:00.
            System.DateTime LastDelimitationDateTime =
                this.GetLastDelimitationDateTime(check_date_time_, scale_level_); // 基準時間以前に存在する最後の区切り

            System.DateTime NextDelimitationDateTime =
                GetNextDelimitationDateTime(check_date_time_, scale_level_).AddTicks(-scale_level_.Ticks);

            System.DateTime now_time_ = LastDelimitationDateTime;

            do
            {
                now_time_ = AddScaleLevelValue(now_time_, scale_level_);

                if (check_date_time_.Ticks < now_time_.Ticks)
                    return now_time_;
            }
            while (NextDelimitationDateTime.Ticks >= now_time_.Ticks);

            return GetNextDelimitationDateTime(check_date_time_, scale_level_);
        }

        private System.DateTime AddScaleLevelValue(System.DateTime check_date_time_, Class_DateTimeScaleTableRow scale_level_)
        {
            System.DateTime returnValue = new System.DateTime();

            // Each unit advances with its calendar-aware DateTime method. Month and Year counts
            // are cast to int, so fractional values are dropped. Any unit not listed returns
            // default(DateTime).
            switch (scale_level_.DateTimeUnit)
            {
                case Class_DateTimeUnit.Second:
                    returnValue = check_date_time_.AddSeconds((double)scale_level_.Value_);
                    break;

                case Class_DateTimeUnit.Minute:
                    returnValue = check_date_time_.AddMinutes((double)scale_level_.Value_);
                    break;

                case Class_DateTimeUnit.Hour:
                    returnValue = check_date_time_.AddHours((double)scale_level_.Value_);
                    break;

                case Class_DateTimeUnit.Day:
                    returnValue = check_date_time_.AddDays((double)scale_level_.Value_);
                    break;

                case Class_DateTimeUnit.Month:
                    returnValue = check_date_time_.AddMonths((int)scale_level_.Value_);

                    break;

                case Class_DateTimeUnit.Year:
                    returnValue = check_date_time_.AddYears((int)scale_level_.Value_);

                    break;
            }

            return returnValue;
        }

        /// <summary>
        /// Truncates the time to the start of the next larger unit: seconds to the minute, minutes
        /// to the hour, hours to the day, days to the month's first day, months to the year's first
        /// day. For 10:37:20 with a Minute row this gives 10:00:00. Year steps start from
        /// DateTimeLimitMin.
        /// </summary>
        private System.DateTime GetLastDelimitationDateTime(System.DateTime check_date_time_, Class_DateTimeScaleTableRow scale_level_)
        {
            int alive_year_ = check_date_time_.Year;
            int alive_month_ = check_date_time_.Month;
            int alive_date_ = check_date_time_.Day;
            int alive_hour_ = check_date_time_.Hour;
            int alive_minute_ = check_date_time_.Minute;
            int alive_second_ = check_date_time_.Second;

            System.DateTime returnValue = new System.DateTime();

            switch (scale_level_.DateTimeUnit)
            {
                case Class_DateTimeUnit.Second:
                    returnValue = new System.DateTime(alive_year_, alive_month_, alive_date_, alive_hour_, alive_minute_, 0);

                    break;

                case Class_DateTimeUnit.Minute:
                    returnValue = new System.DateTime(alive_year_, alive_month_, alive_date_, alive_hour_, 0, 0);

                    break;

                case Class_DateTimeUnit.Hour:
                    returnValue = new System.DateTime(alive_year_, alive_month_, alive_date_, 0, 0, 0);

                    break;

                case Class_DateTimeUnit.Day:
                    returnValue = new System.DateTime(alive_year_, alive_month_, 1, 0, 0, 0);

                    break;

                case Class_DateTimeUnit.Month:
                    returnValue = new System.DateTime(alive_year_, 1, 1, 0, 0, 0);

                    break;

                case Class_DateTimeUnit.Year:
                    returnValue = Class_DataDispRange.DateTimeLimitMin;
                    break;
            }

            return returnValue;
        }

        private System.DateTime GetNextDelimitationDateTime(System.DateTime check_date_time_, Class_DateTimeScaleTableRow scale_level_)
        {
            // The next boundary is the last boundary plus one larger unit. For example, the
            // 10:00:00 hour start becomes 11:00:00, and Year rows use DateTimeLimitMax.
            System.DateTime returnValue = this.GetLastDelimitationDateTime(check_date_time_, scale_level_);
            switch (scale_level_.DateTimeUnit)
            {
                case Class_DateTimeUnit.Second:
                    returnValue = returnValue.AddMinutes(1.0);
                    break;
                case Class_DateTimeUnit.Minute:
                    returnValue = returnValue.AddHours(1.0);
                    break;
                case Class_DateTimeUnit.Hour:
                    returnValue = returnValue.AddDays(1.0);
                    break;
                case Class_DateTimeUnit.Day:
                    returnValue = returnValue.AddMonths(1);
                    break;
                case Class_DateTimeUnit.Month:
                    returnValue = returnValue.AddYears(1);
                    break;
                case Class_DateTimeUnit.Year:
                    returnValue = Class_DataDispRange.DateTimeLimitMax;
                    break;
            }

            return returnValue;
        }


        /* 初期化 ここから */
        private void RangeLatest(long WidthTicks)
        {
            // Sets the time window before the value fit. The value extremes used by
            // Set_GraphRangeValue_Max are therefore looked up after the window has moved.
            this.Set_GraphRangeDateTime_Latest(WidthTicks);
            this.Set_GraphRangeValue_Max();
        }

        private void RangeLatest()
        {
            this.Set_GraphRangeDateTime_Latest();
            this.Set_GraphRangeValue_Max();
        }

        private void RangeMax()
        {
            this.Set_GraphRangeDataTime_Max();
            this.Set_GraphRangeValue_Max();
        }
        /* 初期化 ここまで */

        public Class_DrawDataLinePoints Get_DrawDataLinePoints(System.Drawing.Size GraphSize,  Class_OneGraphData OneGraphData)
        {
            // Turns one series into pixel polylines. Samples are grouped into buckets one pixel
            // wide, and each bucket's points from Class_OnePixelData are emitted. A new run starts
            // wherever a row is not a measured value. Returns null when the series is hidden, has
            // no drawable index range, or fails.
            if (OneGraphData.DispEnabled == false) return null;

            try
            {
                int StartNo = OneGraphData.DrawDataLine_StartIndex();
                if (StartNo < 0) return null;

                int EndNo = OneGraphData.DrawDataLine_EndIndex();
                if (EndNo < 0) return null;

                Class_DrawDataLinePoints returnValue_ = new Class_DrawDataLinePoints(OneGraphData.GraphNumber);

                Class_DataRow now_value_ = null;
                Class_DataRow next_value_ = null;

                /* まるめ処理の Class */
                Class_OnePixelData OnePixelData = new Class_OnePixelData();

                // Ticks covered by one pixel at the current zoom. This sets the bucket width, so
                // wider ranges fold more samples into each bucket.
                long OneGraphPixel = this.Re_Conv_Size_X(GraphSize, 1);

                /* 突き詰めたデータの描画線をひとまとめにした Class */
                Class_OneLinePoints OneLinePoints_ = new Class_OneLinePoints();

                // The first bucket closes when the next sample reaches one pixel's span past the
                // first sample. With 10 s per pixel and a sample every 2 s, the samples from t0 to
                // t0+8 s share a bucket. That bucket is emitted when the next sample is t0+10 s,
                // and the threshold then moves to t0+20 s.
                long StartTicks_ = OneGraphData.Data[StartNo].DateTime_.Ticks + OneGraphPixel;

                /* 開始区間は一個前のデータで調整し、終了区間は表示データ一つ分をプラスして描画処理。 */
                for (int i = StartNo; i <= EndNo; ++i)
                {
                    now_value_ = OneGraphData.Data[i];

                    // The last sample uses itself as the "next" sample, and the i >= EndNo checks
                    // force the final bucket and run to be emitted.
                    if (i < EndNo)
                        next_value_ = OneGraphData.Data[i + 1];
                    else
                        next_value_ = OneGraphData.Data[EndNo];

                    OnePixelData.CheckMaxMin(now_value_);

                    /* Effectiveが true ならそれは 1pix当たりのデータの集合（まるめた要素）であることの証明。 */
                    if (OnePixelData.Effective == true)
                    {
                        /* 次のデータ が 1pix 先だったら、リストに格納 */
                        if (next_value_.DateTime_.Ticks >= StartTicks_ ||
                            next_value_.DataType != ENUM_DataListRowType.Value ||
                            i >= EndNo)
                        {
                            System.Collections.Generic.List<Class_DataDispRangePoint> add_data_dispRangePoint_ = OnePixelData.GetDataDispRangePoints();
                            if (add_data_dispRangePoint_ != null)
                            {
                                foreach (Class_DataDispRangePoint dp in add_data_dispRangePoint_)
                                {
                                    OneLinePoints_.AddPoint(this.Conv_(GraphSize, dp));
                                }
                            }

                            // The threshold restarts one pixel after the sample that opened the
                            // new bucket. A long gap between samples therefore does not leave a
                            // run of empty buckets.
                            StartTicks_ = next_value_.DateTime_.Ticks + OneGraphPixel;
                        }

                        /* 次のデータ が測定中データでなければ、それまでの線をリストに格納 */
                        if (i >= EndNo || next_value_.DataType != ENUM_DataListRowType.Value)
                        {
                            if (OneLinePoints_.Count > 0)
                            {
                                returnValue_.Add(OneLinePoints_.GetOneLinePointsArray());
                            }
                        }
                    }
                }

                return returnValue_;
            }
            catch (System.Exception)
            {
            }

            return null;
        }

        #region パブリック

        /// <summary>
        /// DrawMode が Latest の時、グラフ表示範囲の再設置を行います。
        /// </summary>
        public void GraphDrawExe()
        {

            // Called on each refresh. Only in Latest mode does it re-anchor the window on the
            // newest data and refit the values, and in Nomal mode the user's range is kept.
            if (this.GraphDrawMode == ENUM_GRAPH_DRAW_MODE.Latest)
            {
                this.RangeLatestSet();
                return;
            }
            /* ENUM_GRAPH_DRAW.Nomal である時は何もしない。 */
        }

        /// <summary>
        /// ENUM_GRAPH_DRAW_MODE.Latest かつ、横軸範囲を WidthTicks に設定に設置し、 グラフ表示範囲の再設置を行います。
        /// </summary>
        public void RangeLatestSet(long WidthTicks)
        {
            // The mode is set before the range changes, so GraphDrawModeChanged fires (when
            // switching from Nomal) before the new range is applied.
            this.GraphDrawMode = ENUM_GRAPH_DRAW_MODE.Latest;
            this.RangeLatest(WidthTicks);

        }

        /// <summary>
        /// ENUM_GRAPH_DRAW_MODE.Latest にし、 グラフ表示範囲の再設置を行います。
        /// </summary>
        public void RangeLatestSet()
        {
            this.GraphDrawMode = ENUM_GRAPH_DRAW_MODE.Latest;
            this.RangeLatest();
        }

        /// <summary>
        /// ENUM_GRAPH_DRAW_MODE.Latest の場合は RangeLatestSet、 それ以外の場合は RangeMaxSet の挙動を行います。
        /// </summary>
        public void RangeLatestOrMaxSet()
        {
            // Uses the current mode to choose between following the newest data and fitting all
            // data. The mode stays unchanged when it is Latest, and becomes Nomal otherwise.
            if (this.GraphDrawMode == ENUM_GRAPH_DRAW_MODE.Latest)
            {
                this.RangeLatestSet();
                return;
            }
            this.RangeMaxSet();
        }

        /// <summary>
        /// ENUM_GRAPH_DRAW_MODE.Nomal にし、 グラフ表示範囲の再設置を行います。
        /// </summary>
        public void RangeMaxSet()
        {
            // In AllCH mode the shared base range is refit to all enabled series. In OneCH mode
            // only the current series' own offset is adjusted, and the base range stays as it is.
            this.GraphDrawMode = ENUM_GRAPH_DRAW_MODE.Nomal;
            switch (this.DispChangeMode)
            {
                case Enum_DispChangeMode.AllCH:
                    this.RangeMax();
                    break;
                case Enum_DispChangeMode.OneCH:
                    this.AllGraphData.Currently.Offset_Value_Max();
                    break;
            }
        }

        /// <summary>
        /// ENUM_GRAPH_DRAW_MODE.Nomal にし、縦軸方向に 0.99倍 に縮小し、グラフ表示範囲の再設置を行います。
        /// </summary>
        public void Value_ZoomInSet()
        {
            // Every interactive view change sets Nomal mode first, so the next GraphDrawExe does
            // not pull the window back to the newest data. The zoom factor is applied once per
            // call.
            this.GraphDrawMode = ENUM_GRAPH_DRAW_MODE.Nomal;
            switch (this.DispChangeMode)
            {
                case Enum_DispChangeMode.AllCH:
                    this.__BaseGraphRange.Value_Zoom(0.99);
                    break;
                case Enum_DispChangeMode.OneCH:
                    this.AllGraphData.Currently.Offset_Value_Zoom(0.99);
                    break;
            }
        }

        /// <summary>
        /// ENUM_GRAPH_DRAW_MODE.Nomal にし、縦軸方向に 1.01倍 に拡大し、グラフ表示範囲の再設置を行います。
        /// </summary>
        public void Value_ZoomOutSet()
        {
            this.GraphDrawMode = ENUM_GRAPH_DRAW_MODE.Nomal;
            switch (this.DispChangeMode)
            {
                case Enum_DispChangeMode.AllCH:
                    this.__BaseGraphRange.Value_Zoom(1.01);
                    break;
                case Enum_DispChangeMode.OneCH:
                    this.AllGraphData.Currently.Offset_Value_Zoom(1.01);
                    break;
            }
        }

        /// <summary>
        /// ENUM_GRAPH_DRAW_MODE.Nomal にし、縦軸方向に -GRAPH_SHIFT_RATE 分シフトし、グラフ表示範囲の再設置を行います。
        /// </summary>
        public void Value_ShiftTopSet()
        {
            this.GraphDrawMode = ENUM_GRAPH_DRAW_MODE.Nomal;
            switch (this.DispChangeMode)
            {
                case Enum_DispChangeMode.AllCH:
                    // The same rate, GRAPH_SHIFT_RATE (0.01), is used for both directions, and
                    // only its sign differs. It goes to the shared range in AllCH mode, or to the
                    // current series' offset in OneCH mode.
                    this.__BaseGraphRange.Value_Shift(-GRAPH_SHIFT_RATE);
                    break;
                case Enum_DispChangeMode.OneCH:
                    this.AllGraphData.Currently.Offset_Value_Shift(-GRAPH_SHIFT_RATE);
                    break;
            }
        }

        /// <summary>
        /// ENUM_GRAPH_DRAW_MODE.Nomal にし、縦軸方向に GRAPH_SHIFT_RATE 分シフトし、グラフ表示範囲の再設置を行います。
        /// </summary>
        public void Value_ShiftBottomSet()
        {
            this.GraphDrawMode = ENUM_GRAPH_DRAW_MODE.Nomal;
            switch (this.DispChangeMode)
            {
                case Enum_DispChangeMode.AllCH:
                    this.__BaseGraphRange.Value_Shift(GRAPH_SHIFT_RATE);
                    break;
                case Enum_DispChangeMode.OneCH:
                    this.AllGraphData.Currently.Offset_Value_Shift(GRAPH_SHIFT_RATE);
                    break;
            }
        }

        /// <summary>
        /// ENUM_GRAPH_DRAW_MODE.Nomal にし、横軸方向に 0.99倍 に縮小し、グラフ表示範囲の再設置を行います。
        /// </summary>
        public void DateTime_ZoomInSet()
        {
            this.GraphDrawMode = ENUM_GRAPH_DRAW_MODE.Nomal;
            switch (this.DispChangeMode)
            {
                case Enum_DispChangeMode.AllCH:
                    this.__BaseGraphRange.DateTime_Zoom(0.99);
                    break;
                case Enum_DispChangeMode.OneCH:
                    this.AllGraphData.Currently.Offset_DateTime_Zoom(0.99);
                    break;
            }
        }

        /// <summary>
        /// ENUM_GRAPH_DRAW_MODE.Nomal にし、横軸方向に 1.01倍 に拡大し、グラフ表示範囲の再設置を行います。
        /// </summary>
        public void DateTime_ZoomOutSet()
        {
            this.GraphDrawMode = ENUM_GRAPH_DRAW_MODE.Nomal;
            switch (this.DispChangeMode)
            {
                case Enum_DispChangeMode.AllCH:
                    this.__BaseGraphRange.DateTime_Zoom(1.01);
                    break;
                case Enum_DispChangeMode.OneCH:
                    this.AllGraphData.Currently.Offset_DateTime_Zoom(1.01);
                    break;
            }
        }

        /// <summary>
        /// ENUM_GRAPH_DRAW_MODE.Nomal にし、横軸方向に左へシフトし、グラフ表示範囲の再設置を行います。
        /// </summary>
        public void DateTime_ShiftLeftSet()
        {
            this.GraphDrawMode = ENUM_GRAPH_DRAW_MODE.Nomal;
            switch (this.DispChangeMode)
            {
                case Enum_DispChangeMode.AllCH:
                    // A negative rate shifts the time axis left, and DateTime_ShiftRightSet passes
                    // the positive rate.
                    this.__BaseGraphRange.DateTime_Shift(-GRAPH_SHIFT_RATE);
                    break;
                case Enum_DispChangeMode.OneCH:
                    this.AllGraphData.Currently.Offset_DateTime_Shift(-GRAPH_SHIFT_RATE);
                    break;
            }
        }

        /// <summary>
        /// ENUM_GRAPH_DRAW_MODE.Nomal にし、横軸方向に右へシフトし、グラフ表示範囲の再設置を行います。
        /// </summary>
        public void DateTime_ShiftRightSet()
        {
            this.GraphDrawMode = ENUM_GRAPH_DRAW_MODE.Nomal;
            switch (this.DispChangeMode)
            {
                case Enum_DispChangeMode.AllCH:
                    this.__BaseGraphRange.DateTime_Shift(GRAPH_SHIFT_RATE);
                    break;
                case Enum_DispChangeMode.OneCH:
                    this.AllGraphData.Currently.Offset_DateTime_Shift(GRAPH_SHIFT_RATE);
                    break;
            }
        }

        /// <summary>
        /// ENUM_GRAPH_DRAW_MODE.Nomal にし、オフセットをリセットし、グラフ表示範囲の再設置を行います。
        /// </summary>
        public void Offset_Reset()
        {
            // After clearing offsets (all series in AllCH mode, the current series in OneCH mode),
            // the base range is refit to all data whatever the display mode.
            this.GraphDrawMode = ENUM_GRAPH_DRAW_MODE.Nomal;
            switch (this.DispChangeMode)
            {
                case Enum_DispChangeMode.AllCH:
                    this.AllGraphData.Offset_Reset();
                    break;
                case Enum_DispChangeMode.OneCH:
                    this.AllGraphData.Currently.Offset_Reset();
                    break;
            }
            this.RangeMax();
        }

        /// <summary>
        /// グラフ表示領域を 引数の中心座標（DateTime）、横幅（DateTime） で再設定し、再設定を行います。
        /// </summary>
        public void SetDispRangeDateTime(System.DateTime Center_datetime, long width_datetime)
        {
            // Writes the center and width directly into the shared range and then sets Nomal mode.
            // A later GraphDrawExe therefore keeps this window instead of following new data.
            this.BaseGraphRange.CenterPoint.DateTime_ = Center_datetime;
            this.BaseGraphRange.RangeSize.DateTimeTicks_ = width_datetime;

            this.GraphDrawMode = ENUM_GRAPH_DRAW_MODE.Nomal;
        }

        /// <summary>
        /// 横 size_x、縦 size_y の サイズで グラフィックを作成します。
        /// </summary>
        public System.Drawing.Bitmap GetGraphBitmap(int size_x, int size_y)
        {
            return this.GetGraphBitmap(new System.Drawing.Size(size_x, size_y));
        }

        /// <summary>
        /// GraphSize のグラフィックを作成します。
        /// </summary>
        public System.Drawing.Bitmap GetGraphBitmap(System.Drawing.Size GraphSize)
        {
            // A bitmap smaller than the margins in either direction returns null without drawing.
            if (this.GraphX_Width(GraphSize) < 0 || this.GraphY_Width(GraphSize) < 0) return null;

            System.Drawing.Bitmap returnValue_ = this.GetNewBitMap(GraphSize);

            try
            {
                // The layer order matters: background, alarm bands, grid, alarm lines, data,
                // margin clear, then text. Each step catches its own errors, so a failing layer
                // leaves the layers beneath it in place.
                this.Draw_Clear(returnValue_);

                /* アラームON時の色塗り。 */
                this.Draw_FillArarmUpper(returnValue_);
                this.Draw_FillArarmLower(returnValue_);

                /* 横軸／縦軸の目盛りを判定。 */
                Class_DateTimeScale DateTimeScale = this.Get_ScaleDateTimes(GraphSize);
                // Both scales are built once and shared by the line and label passes, so grid
                // lines and labels line up.
                Class_ValueScale ValueScale = this.Get_ScaleValues(GraphSize);

                /* 横線描画（縦軸目盛り位置）。 */
                this.Draw_ValueScaleLine(returnValue_, ValueScale);

                /* 縦線描画（横軸目盛り位置）。 */
                this.Draw_DateTimeScaleLine(returnValue_, DateTimeScale);

                /* アラーム線描画。 */
                this.Draw_LineArarmUpper(returnValue_);
                this.Draw_LineArarmLower(returnValue_);


                /* プロット描画。 */
                for (int i = this.AllGraphData.Count - 1; i >= 0; i--)
                {
                    if (this.AllGraphData[i].GraphNumber != this.AllGraphData.SelectedIndex)
                    {
                        this.Draw_DataLine(returnValue_, this.Get_DrawDataLinePoints(GraphSize, this.AllGraphData[i]), 1);
                    }
                }
                if (this.AllGraphData.Count > 1)
                {
                    this.Draw_DataLine(returnValue_, this.Get_DrawDataLinePoints(GraphSize, this.AllGraphData.Currently), 1);
                }
                else
                {
                    this.Draw_DataLine(returnValue_, this.Get_DrawDataLinePoints(GraphSize, this.AllGraphData.Currently), 1);
                }



                /* 上下 目盛ブランク。 */
                this.Draw_BlankClear(returnValue_);


                /* アラーム文字列。 */
                this.Draw_AlarmString(returnValue_);

                /* データ情報ストリング。 */
                this.Draw_DataInfoString(returnValue_);

                this.Draw_ValueScaleString(returnValue_, ValueScale);
                this.Draw_DateTimeScaleString(returnValue_, DateTimeScale);

                /* Value_Unit_Title 描画 */
                this.Draw_GraphUnit(returnValue_);
            }
            catch (System.Exception)
            {
            }

            // The bitmap is returned even if a later step threw, so callers may receive a partly
            // drawn chart.
            return returnValue_;
        }

        /// <summary>
        /// 横座標 point_x に一番近いデータのインデックスを返します。
        /// </summary>
        public int GetNearDataIndex(System.Drawing.Size GraphSize, int point_x)
        {
            // Returns −1 when the current series has no rows. The search relies on the rows being
            // in ascending time order.
            if (this.AllGraphData.Currently.Data.DataCount <= 0) return -1;

            System.DateTime date_ = this.Re_Conv_X(GraphSize, point_x);

            // Times before the first row or after the last row are clamped to index 0 or the last
            // index.
            if (date_.Ticks <= this.AllGraphData.Currently.Data[0].DateTime_.Ticks)
            {
                return 0;
            }
            else if (date_.Ticks >= this.AllGraphData.Currently.Data[this.AllGraphData.Currently.Data.DataCount - 1].DateTime_.Ticks)
            {
                return this.AllGraphData.Currently.Data.DataCount - 1;
            }
            else
            {
                // Block search: it jumps √n rows at a time to find the block that holds the time,
                // then scans that block row by row. For 100 rows it checks rows 10, 20, 30 and so
                // on. If the time falls between rows 30 and 40, the scan starts at 30. The
                // starting block index is at least 1, so row i − 1 always exists.
                int slice_num_ = Convert.ToInt32(Math.Sqrt(this.AllGraphData.Currently.Data.DataCount));

                int before_index_ = 1;
                for (int i = slice_num_; i < this.AllGraphData.Currently.Data.DataCount; i += slice_num_)
                {
                    if (date_.Ticks <= this.AllGraphData.Currently.Data[i].DateTime_.Ticks)
                    {
                        break;
                    }
                    before_index_ = i;
                }
                for (int i = before_index_; i < this.AllGraphData.Currently.Data.DataCount; i++)
                {
                    if (date_.Ticks <= this.AllGraphData.Currently.Data[i].DateTime_.Ticks)
                    {
                        double new_time_ = Math.Abs(date_.Ticks - this.AllGraphData.Currently.Data[i].DateTime_.Ticks);
                        double old_time_ = Math.Abs(date_.Ticks - this.AllGraphData.Currently.Data[i - 1].DateTime_.Ticks);

                        // Picks whichever neighbour is closer in time. On a tie the earlier row, i
                        // − 1, wins.
                        if (new_time_ < old_time_)
                        {
                            return i;
                        }
                        else
                        {
                            return i - 1;
                        }
                    }
                }
            }
            return -1;
        }

        /// <summary>
        /// data_index のデータのグラフィック上の座標を返します。
        /// </summary>
        public System.Drawing.Point GetDataPoint(System.Drawing.Size GraphSize, int data_index)
        {
            // Returns the pixel position of a measured-value row. An out-of-range index or a row
            // of another type returns (0, 0).
            if (data_index >= 0 && data_index < this.AllGraphData.Currently.DataCount)
            {
                Class_DataRow DataRow_ = this.AllGraphData.Currently.Data[data_index];

                if (DataRow_.DataType == ENUM_DataListRowType.Value)
                {
                    return new System.Drawing.Point(this.Conv_X(GraphSize, DataRow_.DateTime_), this.Conv_Y(GraphSize, DataRow_.DataValue));
                }
            }

            return new Point();
        }

        #endregion
    }
}
