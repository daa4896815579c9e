/*
 * Shows a graph of a Class_AllData collection in a PictureBox and lets a mouse drag pick a
 * rectangle to zoom into. Class_GraphDrawUnit holds the display range and renders the graph
 * bitmap, which becomes the PictureBox image. Markers such as the selection rectangle, its centre
 * cross, the data dot and the value/time banner are painted straight onto the control with
 * CreateGraphics, so a Refresh repaints the image and wipes them. A drag runs MouseDown, MouseMove
 * and MouseUp; on release the rectangle becomes a data centre and size in the unit's base range
 * and is reported through GraphDrawDateTimeChange. The public redraw methods share the Enebled_
 * guard and record the data count and control size, which DataCheck later compares to decide
 * whether to redraw.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace QuaveZa
{
    /// <summary>
    /// グラフクラス（Picturebox描画）
    /// 2014/04/01
    /// </summary>
    public class Class_GraphPictureDraw
    {
        /// <summary>
        /// Holds the display range and does the rendering and the pixel/data conversions; created
        /// in the constructor and exposed read-only through GraphDrawUnit.
        /// </summary>
        private Class_GraphDrawUnit __GraphDrawUnit;
        private System.Windows.Forms.PictureBox GraphPicture;
        /// <summary>
        /// Data count recorded in GraphDrawAdmitCheck; DataCheck compares it with the current total
        /// to detect new data. It starts at 0, so the first data seen takes the full-range path in
        /// DataCheck.
        /// </summary>
        private long last_total_data_count;

        public DateTime LastCheckDateTime;      //最新データ表示の時のチェックタイム
        public bool ZoomEnabled { get; set; }   //マウスでのズーム機能 有効･無効（グラフカメラモードのとき用に）
        /// <summary>
        /// Control size (Size, not ClientSize) recorded at the last admitted draw; it starts at
        /// 0x0, so a DataCheck before any draw sees a size change unless the control itself is 0x0.
        /// </summary>
        private Size last_size = new Size(0, 0);
        /// <summary>
        /// Draw guard: cleared by GraphDrawAdmitCheck and set again by GraphDrawAdmit, so a draw
        /// request that arrives while another draw holds it is dropped, not queued.
        /// </summary>
        private bool Enebled_ = true;
        /// <summary>
        /// Index last marked by Draw_NearDataDotAndInfo; -1 at start so the first call draws.
        /// </summary>
        private int LastNIndex = -1;

        /// <summary>
        /// True between an accepted MouseDown and the next MouseUp; decides whether MouseMove
        /// extends the selection or goes to MouseFreeMove.
        /// </summary>
        private bool DownFlag;
        /// <summary>
        /// Drag corners in client pixels, stored only after RangeRevision has clamped them to the
        /// plot area.
        /// </summary>
        private Point start_point;
        private Point end_point;

        //フリーマウスが動いた時に発生するイベント
        public event System.Windows.Forms.MouseEventHandler MouseFreeMove;

        //グラフ表示領域変更完了の時に発生するイベント
        public event GraphDrawDateTimeChangeEventHandler GraphDrawDateTimeChange;


        public Class_GraphPictureDraw(System.Windows.Forms.PictureBox PicBox_, Class_AllData DataCollection_)
        {

            __GraphDrawUnit = new Class_GraphDrawUnit(DataCollection_);
            this.GraphPicture = PicBox_;
            if (GraphPicture.Image == null)
            {
                // A blank bitmap the size of the client area gives the control an image before the
                // first graph is drawn; an image already set is kept.
                GraphPicture.Image = new Bitmap(GraphPicture.ClientSize.Width, GraphPicture.ClientSize.Height);
            }

            //グラフイベント追加
            GraphPicture.MouseMove += GraphPicture_MouseMove;
            GraphPicture.MouseDown += GraphPicture_MouseDown;
            GraphPicture.MouseUp += GraphPicture_MouseUp;

            //デフォルト
            ZoomEnabled = true;

        }

        public QuaveZa.Class_GraphDrawUnit GraphDrawUnit
        {
            get { return __GraphDrawUnit; }
        }


        /// <summary>
        /// Passes straight through to the data collection's SelectedIndex; changing it redraws
        /// nothing here.
        /// </summary>
        public int SelectedIndex
        {
            get
            {
                return this.__GraphDrawUnit.AllGraphData.SelectedIndex;
            }

            set
            {
                this.__GraphDrawUnit.AllGraphData.SelectedIndex = value;
            }

        }
        
        /// <summary>
        /// Marks the data point nearest to the horizontal pixel point_x, taking the index from the
        /// draw unit for the current client size. If it equals the last index marked nothing
        /// happens, so small mouse moves do not repaint. Otherwise Refresh erases the old markers
        /// before the new dot and banner are drawn. A negative index is still recorded, so the old
        /// marker is erased and nothing new appears.
        /// </summary>
        public void Draw_NearDataDotAndInfo(int point_x)
        {
            Size pb_ClientSize = GraphPicture.ClientSize;

            int nIndex = GraphDrawUnit.GetNearDataIndex(pb_ClientSize, point_x);
            if (LastNIndex == nIndex)
            {
                return;
            }
            else
            {
                LastNIndex = nIndex;
            }

            GraphPicture.Refresh();
            Draw_DataDotAndInfo(nIndex);

        }
        /// <summary>
        /// Draws the red dot at the data point and a two-item banner above the top right of the
        /// plot: the value in the collection's DigitFormat and the time stamp. Negative indexes are
        /// ignored.
        /// </summary>
        private void Draw_DataDotAndInfo( int data_index)
        {
            if (data_index < 0)
            {
                return;
            }
            
            Size pb_ClientSize = GraphPicture.ClientSize;
            Point data_point = GraphDrawUnit.GetDataPoint(pb_ClientSize, data_index);
            
            Draw_Dot(data_point);
            
            //Picture内のバナー表示
            Class_DataRow target_Data = GraphDrawUnit.AllGraphData.Currently.Data[data_index];
            // Index 0 holds the value and index 1 the time; the layout loops below rely on this
            // order.
            string[] sArray = new string[2];
            sArray[1] = target_Data.DateTime_.ToString("yyyy/MM/dd HH:mm:ss");
            
            string digits = GraphDrawUnit.AllGraphData.Currently.Data.DataInfomation.DigitFormat;
            sArray[0] = target_Data.DataValue.ToString(digits) ;

            
            // Only the value text (index 0) is measured: point_right becomes the larger of 55 and
            // its width plus 15. Example: a value 70 pixels wide gives 85, so the value sits
            // right-aligned at the plot's right edge and the time stamp ends 85 pixels left of it.
            int point_right = 55;
            for(int i = 0; i < sArray.Length-1; i++)
            {
                int stringWidth = GraphDrawUnit.Get_TextWidth(GraphPicture.ClientSize, GraphDrawUnit.GraphFont, sArray[i]);
                if (point_right < stringWidth + 15)
                {
                    point_right = stringWidth + 15;
                }

            }

            // Item i is right-aligned point_right * i pixels left of the plot edge, so the value
            // is drawn at offset 0 and the time beside it to the left.
            for (int i = 0; i < sArray.Length; i++)
            {
                this.Draw_PrintDataInfoRight(sArray[i], point_right * i);
            }

            System.GC.Collect();
        }


        /// <summary>
        /// Draws one string with its right edge point_from_right pixels left of PosiX_Right and its
        /// top 1.3 text heights above PosiY_Top. It paints on the control, so the next Refresh
        /// removes it; a drawing error is swallowed and the text is not shown.
        /// </summary>
        private void Draw_PrintDataInfoRight(string string_, int point_from_right)
        {
            Graphics g = null;
            try
            {
                g = GraphPicture.CreateGraphics();
                g.ResetTransform();

                Font font = GraphDrawUnit.GraphFont;

                PointF point = new PointF(GraphDrawUnit.PosiX_Right(GraphPicture.ClientSize) - GraphDrawUnit.Get_TextWidth(GraphPicture.ClientSize, font, string_) - point_from_right, GraphDrawUnit.PosiY_Top - (GraphDrawUnit.Get_TextHeight(GraphPicture.ClientSize, font) * 1.3f));
                g.DrawString(string_, font, Brushes.Black, point);
                g.Dispose();
            }
            catch (Exception)
            {
                return;
            }
            finally
            {
                if (g != null)
                {
                    g.Dispose();
                }
            }

        }

        #region 数値変換関数

        /// <summary>
        /// Setting either corner clamps it into the plot area first, so every derived range
        /// property below works with clamped pixels.
        /// </summary>
        public Point StartPoint
        {
            get { return start_point; }
            set
            {
                RangeRevision(ref value);
                start_point = value;
            }
        }

        public Point EndPoint
        {
            get { return end_point; }
            set
            {
                RangeRevision(ref value);
                end_point = value;
            }
        }


        /// <summary>
        /// Snaps a pixel point outside the plot margins onto the nearest plot edge, with the edges
        /// taken from the draw unit; each axis is checked on its own. Example with a 400x300 client
        /// area: (50, 290) has X below 81 and Y above 270, so it becomes (PosiX_Left,
        /// PosiY_Bottom). A point already inside is left unchanged.
        /// </summary>
        private void RangeRevision(ref Point value)
        {
            Size picbox_size = GraphPicture.ClientSize;

            if (value.X < 81)
            {
                value.X = GraphDrawUnit.PosiX_Left;
            }
            if (value.X > picbox_size.Width - 10)
            {
                value.X = GraphDrawUnit.PosiX_Right(picbox_size);
            }

            if (value.Y > picbox_size.Height - 30)
            {
                value.Y = GraphDrawUnit.PosiY_Bottom(picbox_size);
            }
            if (value.Y < 25)
            {
                value.Y = GraphDrawUnit.PosiY_Top;
            }
        }

        /// <summary>
        /// Tells whether a point lies within the plot margins, one pixel more generous on each side
        /// than RangeRevision. Example with a client width of 400: X 391 passes and 392 fails; X 80
        /// passes and 79 fails. Draw_Dot uses it to skip points outside.
        /// </summary>
        private bool RangeCheck(Point value)
        {
            Size picbox_size = GraphPicture.ClientSize;

            if (value.X < 80)
            {
                return false;
            }

            if (value.X > picbox_size.Width - 10 + 1)
            {
                return false;
            }

            if (value.Y > picbox_size.Height - 30 + 1)
            {
                return false;
            }

            if (value.Y < 24)
            {
                return false;
            }

            return true;

        }

        #endregion

        #region 画面のマウスイベント

        /// <summary>
        /// With no drag active the event is only forwarded to MouseFreeMove subscribers. During a
        /// drag, Refresh wipes the previous rectangle and cross, the clamped end corner is updated,
        /// and both are painted again, so one selection is visible at a time.
        /// </summary>
        private void GraphPicture_MouseMove(object sender, MouseEventArgs e)
        {
            switch (DownFlag)
            {
                case true:
                    break;
                case false:
                    {
                        if (MouseFreeMove != null)
                        {
                            MouseFreeMove(sender, e);
                        }
                        return;
                    }
            }

            GraphPicture.Refresh();
            this.EndPoint = e.Location;

            Draw_RangeSelect();
            Draw_RangeSelectCenter(this.RangeCenterPoint);
        }

        /// <summary>
        /// Mouseで設定しようとしているズーム幅が小さすぎないかのチェック
        /// </summary>
        /// <returns></returns>
        private bool MouseZoomSizeCheck()
        {
            Size size = GraphPicture.ClientSize;

            // The rectangle's pixel width and height are converted to a tick span and a value
            // span; the selection is refused if either is below the base range's minimum, so a
            // tiny or flat drag cannot zoom past those limits.
            long time_s = GraphDrawUnit.Re_Conv_Size_X(size, RangeSize.Width);
            decimal value_s = GraphDrawUnit.Re_Conv_Size_Y(size, RangeSize.Height);

            if (value_s < GraphDrawUnit.BaseGraphRange.RangeSize.Value_Min)
            {
                return false;
            }

            if (time_s < GraphDrawUnit.BaseGraphRange.RangeSize.DateTimeTicks_Min)
            {
                return false;
            }



            return true;
        }

        private void GraphPicture_MouseUp(object sender, MouseEventArgs e)
        {

            // A release with no accepted MouseDown, such as when zoom is disabled, is ignored.
            if (!DownFlag)
            {
                return;
            }
            try
            {
                // The flag is cleared before anything can fail, so later moves go back to
                // MouseFreeMove even if the rest throws.
                this.DownFlag = false;
                this.EndPoint = e.Location;

                // A selection below the minimum size changes nothing; the finally block still
                // refreshes, which erases the rectangle.
                if (MouseZoomSizeCheck() == false)
                {
                    return;
                }

                Draw_RangeSelect();

                Draw_RangeSelectCenter(this.RangeCenterPoint);

                Size size = GraphPicture.ClientSize;
                // The rectangle centre in pixels becomes a data point (time and value) and its
                // pixel size a tick span and value span; both parts are written into the base
                // range. The graph bitmap is not rebuilt in this method.
                Class_DataDispRangePoint GraphCenter = GraphDrawUnit.Re_Conv_(size, RangeCenterPoint);
                GraphDrawUnit.BaseGraphRange.CenterPoint.Value_ = GraphCenter.Value_;
                GraphDrawUnit.BaseGraphRange.CenterPoint.DateTime_ = GraphCenter.DateTime_;

                Class_DataDispRangeSize Graphdistance = GraphDrawUnit.Re_Conv_Size_(size, RangeSize);
                GraphDrawUnit.BaseGraphRange.RangeSize.Value_ = Graphdistance.Value_;
                GraphDrawUnit.BaseGraphRange.RangeSize.DateTimeTicks_ = Graphdistance.DateTimeTicks_;

                //マウスイベント発生の場合
                if (GraphDrawDateTimeChange != null)
                {
                    // Subscribers receive the new centre time and the width in ticks.
                    GraphDrawDateTimeChangeEventArgs newe = new GraphDrawDateTimeChangeEventArgs(
                          GraphDrawUnit.BaseGraphRange.CenterPoint.DateTime_,
                          GraphDrawUnit.BaseGraphRange.RangeSize.DateTimeTicks_);
                    GraphDrawDateTimeChange(sender, newe);
                }
            }
            catch (Exception)
            {
                // Errors in conversion or in a handler are swallowed; fields of the base range
                // written before the error stay changed.
                return;
            }
            finally
            {
                // Repaints the current image in every case, removing the selection overlay.
                GraphPicture.Refresh();
            }

        }



        /// <summary>
        /// Starts a drag only when ZoomEnabled; otherwise DownFlag stays false and moves are passed
        /// to MouseFreeMove. The start corner is clamped into the plot area.
        /// </summary>
        private void GraphPicture_MouseDown(object sender, MouseEventArgs e)
        {
            if (!ZoomEnabled)
            {
                return;
            }
            this.StartPoint = e.Location;
            this.DownFlag = true;

        }

        /// <summary>
        /// Draws a red cross with arms reaching 5 pixels on each side of the point, only when the
        /// current selection passes the minimum size check.
        /// </summary>
        private void Draw_RangeSelectCenter(Point point_)
        {
            //選択サイズ大きさチェック
            if (MouseZoomSizeCheck() == false)
            {
                return;
            }

            Graphics g = null;
            Pen pn_ = null;
            try
            {
                g = GraphPicture.CreateGraphics();
                g.ResetTransform();


                pn_ = new Pen(Color.Red, 1);
                Point from_point;
                Point to_point;
                from_point = new Point();
                to_point = new Point();


                from_point.X = point_.X - 5;
                from_point.Y = point_.Y;
                to_point.X = point_.X + 5;
                to_point.Y = point_.Y;
                g.DrawLine(pn_, from_point, to_point);

                from_point.X = point_.X;
                from_point.Y = point_.Y - 5;
                to_point.X = point_.X;
                to_point.Y = point_.Y + 5;
                g.DrawLine(pn_, from_point, to_point);

                pn_.Dispose();
                g.Dispose();
            }
            catch (Exception)
            {
                return;
            }
            finally
            {
                if (g != null)
                {
                    g.Dispose();
                }
                if (pn_ != null)
                {
                    pn_.Dispose();
                }
            }
        }

        /// <summary>
        /// Fills a 4x4 red circle centred on the point; for example (120, 60) gives a box from
        /// (118, 58) to (122, 62). Points failing RangeCheck are not drawn.
        /// </summary>
        private void Draw_Dot(Point point_)
        {
            if (RangeCheck(point_) == false)
            {
                return;
            }

            Graphics g = null;
            Brush br = null;
            try
            {
                g = GraphPicture.CreateGraphics();
                g.ResetTransform();

                br = new SolidBrush(Color.Red);
                g.FillEllipse(br, point_.X - 2, point_.Y - 2, 4, 4);

                br.Dispose();
                g.Dispose();

            }
            catch (Exception)
            {
                return;
            }
            finally
            {
                if (g != null)
                {
                    g.Dispose();
                }
                if (br != null)
                {
                    br.Dispose();
                }
            }
        }

        /// <summary>
        /// Outlines the current selection with a dashed pen: blue when its size is acceptable, red
        /// with both diagonals crossed when it is below the minimum, so the user sees before
        /// release that the zoom will be refused.
        /// </summary>
        private void Draw_RangeSelect()
        {
            Graphics g = null;
            try
            {
                g = GraphPicture.CreateGraphics();
                g.ResetTransform();

                Pen pen = new Pen(Color.Blue, 1);
                pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;

                //埋まらない四角
                //範囲の大きさ指定に問題があればXの四角
                if (MouseZoomSizeCheck() == false)
                {
                    pen.Color = Color.Red;

                    g.DrawLine(pen, RangeTopLeftPoint, RangeBottomRightPoint);
                    g.DrawLine(pen, RangeTopRightPoint, RangeBottomLeftPoint);
                }

                g.DrawRectangle(pen, RangeTopLeftPoint.X,
                                     RangeTopLeftPoint.Y,
                                     RangeSize.Width,
                                     RangeSize.Height);

                g.Dispose();
            }
            catch (Exception)
            {
                return;
            }
            finally
            {
                if (g != null)
                {
                    g.Dispose();
                }
            }
        }

        /// <summary>
        /// Width and height are absolute differences of the corners, so a drag in any direction
        /// gives a positive size. Example: start (100, 50) and end (60, 120) give 40 x 70.
        /// </summary>
        public Size RangeSize
        {
            get
            {
                Size size = new Size();

                if (StartPoint.X > EndPoint.X)
                {
                    size.Width = StartPoint.X - EndPoint.X;
                }
                else
                {
                    size.Width = EndPoint.X - StartPoint.X;
                }

                if (StartPoint.Y > EndPoint.Y)
                {
                    size.Height = StartPoint.Y - EndPoint.Y;
                }
                else
                {
                    size.Height = EndPoint.Y - StartPoint.Y;
                }

                return size;
            }
        }

        /// <summary>
        /// Midpoint with integer division; with the corners above it is (80, 85).
        /// </summary>
        public Point RangeCenterPoint
        {
            get
            {
                Point cp = new Point(){ X=(StartPoint.X + EndPoint.X) / 2,
                    Y=(StartPoint.Y+EndPoint.Y) / 2};

                return cp;
            }
        }

        /// <summary>
        /// The four corner properties place the rectangle's edges regardless of drag direction;
        /// with start (100, 50) and end (60, 120), top-left is (60, 50), bottom-right (100, 120),
        /// top-right (100, 50) and bottom-left (60, 120).
        /// </summary>
        public Point RangeTopLeftPoint
        {
            get
            {
                Point point = new Point();

                if (StartPoint.X < EndPoint.X)
                {
                    point.X = StartPoint.X;
                }
                else
                {
                    point.X = EndPoint.X;
                }

                if (StartPoint.Y < EndPoint.Y)
                {
                    point.Y = StartPoint.Y;
                }
                else
                {
                    point.Y = EndPoint.Y;
                }

                return point;
            }
        }

        public System.Drawing.Point RangeBottomRightPoint
        {
            get
            {
                Point point = new Point();

                if (StartPoint.X < EndPoint.X)
                {
                    point.X = EndPoint.X;
                }
                else
                {
                    point.X = StartPoint.X;
                }

                if (StartPoint.Y < EndPoint.Y)
                {
                    point.Y = EndPoint.Y;
                }
                else
                {
                    point.Y = StartPoint.Y;
                }

                return point;
            }
        }

        public System.Drawing.Point RangeTopRightPoint
        {
            get
            {
                Point point = new Point();

                if (StartPoint.X < EndPoint.X)
                {
                    point.X = EndPoint.X;
                }
                else
                {
                    point.X = StartPoint.X;
                }

                if (StartPoint.Y < EndPoint.Y)
                {
                    point.Y = StartPoint.Y;
                }
                else
                {
                    point.Y = EndPoint.Y;
                }

                return point;
            }
        }

        public System.Drawing.Point RangeBottomLeftPoint
        {
            get
            {
                Point point = new Point();

                if (StartPoint.X < EndPoint.X)
                {
                    point.X = StartPoint.X;
                }
                else
                {
                    point.X = EndPoint.X;
                }

                if (StartPoint.Y < EndPoint.Y)
                {
                    point.Y = EndPoint.Y;
                }
                else
                {
                    point.Y = StartPoint.Y;
                }

                return point;
            }
        }


        #endregion

        #region グラフ描画実行
        /// <summary>
        /// Asks the draw unit for a bitmap matching the client size and shows it; a null bitmap
        /// leaves the current image in place.
        /// </summary>
        private void Draw_Graph()
        {
            Size size = GraphPicture.ClientSize;

            Bitmap bmp = GraphDrawUnit.GetGraphBitmap(size);
            if (bmp == null)
            {
                return;
            }
            GraphPicture.Image = bmp;

        }

        #endregion

        //=====================================
        //  ユーザー用関数
        //=====================================
        #region -----ユーザー用関数-----

        /// <summary>
        /// グラフの描画 右端から過去に向けて描画します
        /// </summary>
        public void GraphDrawExe()
        {
            // The unit's own GraphDrawExe runs before the guard check, so it runs even when the
            // bitmap draw below is skipped because another draw holds the guard.
            GraphDrawUnit.GraphDrawExe();
            if (!GraphDrawAdmitCheck())
            {
                return;
            }
            Draw_Graph();

            GraphDrawAdmit();
        }

        /// <summary>
        /// 最新データ表示へ設定し、グラフ描画します
        /// </summary>
        public void RangeLatestDraw(long WidthTicks)
        {
            // Each public range method follows the same order: take the guard and record count and
            // size, change the range in the draw unit, render the bitmap, release the guard. When
            // the guard is held elsewhere the range is left unchanged.
            if (!GraphDrawAdmitCheck())
            {
                return;
            }
            GraphDrawUnit.RangeLatestSet(WidthTicks);
            Draw_Graph();

            GraphDrawAdmit();
        }

        /// <summary>
        /// 最大表示か最新データ表示へ設定し、グラフ描画します
        /// </summary>
        public void RangeLatestOrMax()
        {
            if (!GraphDrawAdmitCheck())
            {
                return;
            }
            GraphDrawUnit.RangeLatestOrMaxSet();
            Draw_Graph();

            GraphDrawAdmit();
        }

        /// <summary>
        /// 最新データ表示へ設定し、グラフ描画します
        /// </summary>
        public void RangeLatestDraw()
        {
            if (!GraphDrawAdmitCheck())
            {
                return;
            }
            GraphDrawUnit.RangeLatestSet();
            Draw_Graph();

            GraphDrawAdmit();
        }

        /// <summary>
        /// 最大表示へ設定し、グラフ描画します
        /// </summary>
        public void RangeMaxDraw()
        {
            if (!GraphDrawAdmitCheck())
            {
                return;
            }
            GraphDrawUnit.RangeMaxSet();
            Draw_Graph();

            GraphDrawAdmit();
        }

        /// <summary>
        /// 縦方向を拡大し、グラフ描画します
        /// </summary>
        public void Value_ZoomInDraw()
        {
            if (!GraphDrawAdmitCheck())
            {
                return;
            }
            // The size of each zoom or shift step is decided in the draw unit; this method adds
            // only the guard and the redraw.
            GraphDrawUnit.Value_ZoomInSet();
            Draw_Graph();

            GraphDrawAdmit();
        }

        /// <summary>
        /// 縦方向を縮小し、グラフ描画します
        /// </summary>
        public void Value_ZoomOutDraw()
        {
            if (!GraphDrawAdmitCheck())
            {
                return;
            }
            GraphDrawUnit.Value_ZoomOutSet();
            Draw_Graph();

            GraphDrawAdmit();
        }

        /// <summary>
        /// 縦方向を上にシフトし、グラフ描画します
        /// </summary>
        public void Value_ShiftTopDraw()
        {
            if (!GraphDrawAdmitCheck())
            {
                return;
            }
            GraphDrawUnit.Value_ShiftTopSet();
            Draw_Graph();

            GraphDrawAdmit();
        }

        /// <summary>
        /// 縦方向を下にシフトし、グラフ描画します
        /// </summary>
        public void Value_ShiftBottomDraw()
        {
            if (!GraphDrawAdmitCheck())
            {
                return;
            }
            GraphDrawUnit.Value_ShiftBottomSet();
            Draw_Graph();

            GraphDrawAdmit();
        }

        /// <summary>
        /// 時間領域を拡大し、グラフ描画します
        /// </summary>
        public void DateTime_ZoomInDraw()
        {
            if (!GraphDrawAdmitCheck())
            {
                return;
            }
            GraphDrawUnit.DateTime_ZoomInSet();
            Draw_Graph();

            GraphDrawAdmit();
        }

        /// <summary>
        /// 時間領域を縮小し、グラフ描画します
        /// </summary>
        public void DateTime_ZoomOutDraw()
        {
            if (!GraphDrawAdmitCheck())
            {
                return;
            }
            GraphDrawUnit.DateTime_ZoomOutSet();
            Draw_Graph();

            GraphDrawAdmit();
        }

        /// <summary>
        /// 時間軸を左へシフトし、グラフ描画します
        /// </summary>
        public void DateTime_ShiftLeftDraw()
        {
            if (!GraphDrawAdmitCheck())
            {
                return;
            }
            GraphDrawUnit.DateTime_ShiftLeftSet();
            Draw_Graph();

            GraphDrawAdmit();
        }

        /// <summary>
        /// 時間軸を右へシフトし、グラフ描画します
        /// </summary>
        public void DateTime_ShiftRightDraw()
        {
            if (!GraphDrawAdmitCheck())
            {
                return;
            }
            GraphDrawUnit.DateTime_ShiftRightSet();
            Draw_Graph();

            GraphDrawAdmit();
        }

        /// <summary>
        /// グラフのオフセット(位置情報)をリセットし描画します
        /// </summary>
        public void Offset_Reset()
        {
            if (!GraphDrawAdmitCheck())
            {
                return;
            }
            // Resets the unit's offset and redraws under the same guard.
            GraphDrawUnit.Offset_Reset();
            Draw_Graph();

            GraphDrawAdmit();
        }

        /// <summary>
        /// グラフ描画の許可判定
        /// </summary>
        /// <returns>true:許可</returns>
        private bool GraphDrawAdmitCheck()
        {
            // Takes the guard: returns false if it is already taken, otherwise clears Enebled_ and
            // records the data count and control size that DataCheck compares later. An exception
            // while recording is swallowed and true is still returned with the guard taken, so the
            // caller still has to call GraphDrawAdmit.
            try
            {

                if (Enebled_ == false)
                {
                    return false;
                }

                Enebled_ = false;

                //更新状態のチェック用
                last_total_data_count = GraphDrawUnit.AllGraphData.TotalDataCount;
                // Size (outer size) is recorded here and DataCheck compares Size too, while
                // drawing and hit testing use ClientSize.
                last_size = GraphPicture.Size;


            }
            catch (Exception)
            {
            }

            return true;
        }

        /// <summary>
        /// グラフ描画の許可宣言
        /// </summary>
        private void GraphDrawAdmit()
        {
            // Releases the guard so the next draw request is accepted.
            Enebled_ = true;
        }

        /// <summary>
        /// データの状態確認
        /// </summary>
        public void DataCheck()
        {
            // Checks whether anything changed since the last admitted draw and redraws at most
            // once per call. Example: a recorded count of 0 and a current 120 take the full-range
            // path; 120 and 125 with the same size take plain GraphDrawExe. Each admitted draw
            // refreshes the record, so a repeat call with nothing changed does nothing.
            LastCheckDateTime = DateTime.Now;

            //データが最初に見つかった時
            if (last_total_data_count != GraphDrawUnit.AllGraphData.TotalDataCount)
            {
                // The first time data appears the full range is shown instead of keeping the
                // current range.
                if (last_total_data_count <= 0)
                {
                    RangeMaxDraw();
                    return;
                }
            }

            //大きさ変更チェック
            if (last_size.Height != GraphPicture.Size.Height)
            {
                GraphDrawExe();
                return;

            }

            if (last_size.Width != GraphPicture.Size.Width)
            {
                GraphDrawExe();
                return;
            }

            if (last_total_data_count != GraphDrawUnit.AllGraphData.TotalDataCount)
            {
                GraphDrawExe();
                return;
            }

        }

        /// <summary>
        /// 表示領域を変更します.
        /// Center_datetime時間を中心に、width_datetime時間分を描画範囲とします.
        /// </summary>
        /// <param name="Center_datetime">表示領域の中心時間</param>
        /// <param name="width_datetime">表示領域の領域時間分</param>
        public void SetDispRangeDateTime(DateTime Center_datetime,  long width_datetime)
        {
            // The unit sets the centre and width; GraphDrawExe then redraws unless another draw
            // holds the guard.
            GraphDrawUnit.SetDispRangeDateTime(Center_datetime, width_datetime);
            GraphDrawExe();
        }

        /// <summary>
        /// 映像のあるindexのデータを中央に表示
        /// </summary>
        /// <param name="index_"></param>
        public void DataGraphPictureCenter(int index_)
        {
            // An index at or past the data count does nothing.
            if (index_ >= GraphDrawUnit.AllGraphData.Currently.DataCount) return;
            Size size = GraphPicture.ClientSize;

            // The time centre comes from the corrected data row for the index.
            GraphDrawUnit.BaseGraphRange.CenterPoint.DateTime_ = GraphDrawUnit.AllGraphData.Currently.GetCorrection_Data(index_).DateTime_;

            try
            {
                // The value axis is centred only on a value row; other rows keep the current value
                // centre. An exception here is swallowed, so the time centring still applies.
                if (GraphDrawUnit.AllGraphData.Currently.Get_Data(index_).DataType == ENUM_DataListRowType.Value) //測定値のとき
                {
                    GraphDrawUnit.BaseGraphRange.CenterPoint.Value_ = GraphDrawUnit.AllGraphData.Currently.GetCorrection_Data(index_).Value_;
                }
            }
            catch
            { }
            GraphDrawUnit.GraphDrawMode = ENUM_GRAPH_DRAW_MODE.Nomal;

            GraphDrawExe();

            Application.DoEvents(); //グラフを先に描画してもらわねば（線が切れて表示される）

            // The dot and banner go on top of the freshly painted image; LastNIndex is not updated
            // here.
            Draw_DataDotAndInfo(index_);

        }

        #endregion


    }
}
