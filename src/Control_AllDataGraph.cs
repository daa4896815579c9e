/*
 * Lays out a set of Control_DataGraph charts inside a flow panel and keeps them working as one
 * view. SetAllData stores the data, builds either one chart per data entry or a single chart for
 * the whole set, and wires the zoom, shift and full-range buttons. Time-range changes and mouse
 * moves from any chart are re-broadcast to every chart in DataGraphList, so all charts share one
 * time axis and cursor. Layout is recomputed from each entry's DataInfomation.Disp flag when the
 * panel resizes or PosiSizeRefresh runs, splitting the panel height among the visible charts.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace QuaveZa
{
    public partial class Control_AllDataGraph : UserControl
    {
        public Class_AllData AllData;
        /// <summary>
        /// Entry i of this list is paired with AllData[i] by position in the layout, hide and
        /// visibility code, so the two must stay in the same order.
        /// </summary>
        public List<Control_DataGraph> DataGraphList = new List<Control_DataGraph>();
        Enum_AllDataGraphMode AllDataGraphMode;

        public event GraphDrawModeChangedEventHandler GraphDrawModeChanged;

        public event EventHandler DispRefresh;
        public Control_AllDataGraph()
        {
            InitializeComponent();
        }

        public Control_AllDataGraph(Class_AllData _AllData_, Enum_AllDataGraphMode mode_)
        {
            InitializeComponent();
            SetAllData(_AllData_, mode_);
        }

        /// <summary>
        /// Builds the charts and only then attaches the button handlers. The last step reads
        /// DataGraphList[0], so at least one chart must exist by then; in Separately mode an empty
        /// AllData leaves the list empty and that access throws.
        /// </summary>
        public void SetAllData(Class_AllData _AllData_, Enum_AllDataGraphMode mode_)
        {
            AllData = _AllData_;
            AllDataGraphMode = mode_;

            switch (AllDataGraphMode)
            {
                case Enum_AllDataGraphMode.Separately:
                    SetGraph_Separately();
                    break;

                case Enum_AllDataGraphMode.AllOne:
                    SetGraph_AllOne();
                    break;
            }

            //コントロールボタンのハンドラー割り当て
            control_ContinuanceButton_Zoom_Up._Continuance += new EventHandler(control_ContinuanceButton_Zoom_Up__Continuance);
            control_ContinuanceButton_Zoom_Down._Continuance += new EventHandler(control_ContinuanceButton_Zoom_Down__Continuance);
            control_ContinuanceButton_Shift_Left._Continuance += new EventHandler(control_ContinuanceButton_Shift_Left__Continuance);
            control_ContinuanceButton_Shift_Right._Continuance += new EventHandler(control_ContinuanceButton_Shift_Right__Continuance);
            button_RangeMax.Click += new EventHandler(button_RangeMax_Click);
            // Only the first chart's display-change-mode event is subscribed, so the button colors
            // follow that chart alone.
            DataGraphList[0].GraphPictureDraw.GraphDrawUnit.GraphDrawDispChangeModeChange += new GraphDrawDispChangeModeChangeEventHandler(GraphDraw_GraphDrawDispChangeModeChange);
        }

        /// <summary>
        /// A single chart is given the whole AllData set. Since the layout code pairs chart i with
        /// AllData[i], this chart's visibility follows AllData[0].DataInfomation.Disp.
        /// </summary>
        private void SetGraph_AllOne()
        {
            //グラフコントロールのセット
            Control_DataGraph Control_DataGraph_ = new Control_DataGraph(AllData);
            Control_DataGraph_.Tag = 0;
            Control_DataGraph_.GraphPictureDraw.GraphDrawUnit.GraphDrawModeChanged += new GraphDrawModeChangedEventHandler(GraphDrawUnit_GraphDrawModeChanged);

            panel_Graph.Controls.Add(Control_DataGraph_);
            DataGraphList.Add(Control_DataGraph_);
            Control_DataGraph_.GraphPictureDraw.GraphDrawDateTimeChange += new GraphDrawDateTimeChangeEventHandler(GraphDraw_GraphDrawDateTimeChange);
            Control_DataGraph_.GraphPictureDraw.MouseFreeMove += new MouseEventHandler(GraphPictureDraw_MouseFreeMove);
            Control_DataGraph_.ButtonHideClick += new EventHandler(Button_hide_Click);
            panel_Graph.Resize += new EventHandler(panel_Graph_Resize);
        }

        /// <summary>
        /// Groups entries by ValueUnitTitle, keeping groups in the order their first member
        /// appears. Each entry is compared against the first member of every existing group; for
        /// units V, A, V the result is two groups, one holding entries 0 and 2 and one holding
        /// entry 1.
        /// </summary>
        private List<Class_AllData> GetPerUnitData()
        {
            List<Class_AllData> ClassAllDataList = new List<Class_AllData>();
            //AllDataの単位ごとに分けてClassAllDataListを作成する。
            for (int i = 0; i < AllData.Count; i++)
            {
                #region 探す
                bool Found = false;
                for (int j = 0; j < ClassAllDataList.Count; j++)
                {
                    // A group is matched by the unit title of its first member only.
                    if (ClassAllDataList[j][0].DataInfomation.ValueUnitTitle == AllData[i].DataInfomation.ValueUnitTitle)
                    {
                        ClassAllDataList[j] += AllData[i];
                        Found = true;
                        break;
                    }
                }
                #endregion

                if (Found)
                {
                    continue;
                }

                #region なかったから新規
                // A new group gets its own DataInfomation, filled by SetValue from the first
                // member's, so the group's header is never the member's own object.
                Class_DataInfomation NewDataInfomation = new Class_DataInfomation();
                NewDataInfomation.SetValue(AllData[i].DataInfomation);
                Class_AllData NewClassAllData = new Class_AllData(NewDataInfomation);
                NewClassAllData += AllData[i];
                ClassAllDataList.Add(NewClassAllData);
                #endregion
            }

            //ClassAllDataはAllDataの単位ごとに分けられてる
            return ClassAllDataList;
        }

        /// <summary>
        /// One chart per entry; the chart's Tag records its position in AllData.
        /// </summary>
        private void SetGraph_Separately()
        {
            //グラフコントロールのセット
            for (int cnt = 0; cnt < AllData.Count; cnt++)
            {
                Control_DataGraph Control_DataGraph_ = new Control_DataGraph((Class_AllData)AllData[cnt]);
                Control_DataGraph_.Tag = cnt;
                Control_DataGraph_.GraphPictureDraw.GraphDrawUnit.GraphDrawModeChanged += new GraphDrawModeChangedEventHandler(GraphDrawUnit_GraphDrawModeChanged);

                panel_Graph.Controls.Add(Control_DataGraph_);
                DataGraphList.Add(Control_DataGraph_);
                Control_DataGraph_.GraphPictureDraw.GraphDrawDateTimeChange += new GraphDrawDateTimeChangeEventHandler(GraphDraw_GraphDrawDateTimeChange);
                Control_DataGraph_.GraphPictureDraw.MouseFreeMove += new MouseEventHandler(GraphPictureDraw_MouseFreeMove);
                Control_DataGraph_.ButtonHideClick += new EventHandler(Button_hide_Click);
            }

            // Subscribed once after the loop, so a resize triggers a single layout pass for all
            // charts.
            panel_Graph.Resize += new EventHandler(panel_Graph_Resize);
        }

        /// <summary> hideボタンが押されたときに、表示ボタンを切り替える </summary>
        private void Button_hide_Click(object sender, EventArgs e)
        {
            Button btn = sender as Button;
            if (btn == null)
            {
                return;
            }

            int index = (int)btn.Tag;
            AllData[index].DataInfomation.Disp = false;
        }

        /// <summary> 縦軸カーソルを表示する </summary>
        private void GraphPictureDraw_MouseFreeMove(object sender, MouseEventArgs e)
        {
            for (int i = 0; i < DataGraphList.Count; i++)
            {
                DataGraphList[i].GraphPictureDraw.Draw_NearDataDotAndInfo(e.X);
            }
        }

        /// <summary>
        /// Re-raises a chart's draw-mode change from this control, replacing the sender with this.
        /// </summary>
        private void GraphDrawUnit_GraphDrawModeChanged(object sender, GraphDrawModeChangedEventArgs e)
        {
            if (GraphDrawModeChanged != null)
            {
                GraphDrawModeChanged(this, e);
            }
        }

        private void panel_Graph_Resize(object sender, EventArgs e)
        {
            GraphSplitSetSize();
        }

        /// <summary>
        /// Size last applied to the charts; it starts at 0×0, and GetOneDataGraphSize never returns
        /// a height under 90, so the first call always applies a size.
        /// </summary>
        Size LastSize;
        /// <summary>
        /// Visibility and hide-button state are updated before the size check, so they take effect
        /// even when the size is unchanged and the method returns early.
        /// </summary>
        private void GraphSplitSetSize()
        {
            #region 表示されているもののカウント
            int DispVisibleCount = 0;
            for (int i = 0; i < DataGraphList.Count; i++)
            {
                if (DataGraphList[i].Visible != AllData[i].DataInfomation.Disp)
                {
                    DataGraphList[i].Visible = AllData[i].DataInfomation.Disp;
                }

                if (AllData[i].DataInfomation.Disp)
                {
                    DispVisibleCount++;
                }
            }

            for (int i = 0; i < DataGraphList.Count; i++)
            {
                // With only one chart visible, every hide button is disabled, so the last visible
                // chart can't be hidden.
                DataGraphList[i].ButtonHideEnabled = (DispVisibleCount > 1);
            }
            #endregion

            #region ひとつ当たりの高さ
            Size OneDataGraphSize = GetOneDataGraphSize();
            // Skips resizing the charts when the computed size is unchanged.
            if (LastSize.Width == OneDataGraphSize.Width && LastSize.Height == OneDataGraphSize.Height)
            {
                return;
            }

            LastSize = OneDataGraphSize;
            #endregion

            // Every chart gets the same size, hidden ones included.
            for (int i = 0; i < DataGraphList.Count; i++)
            {
                DataGraphList[i].Size = OneDataGraphSize;
            }
        }

        /// <summary>
        /// Divides the panel's client height evenly among charts whose Disp is set, with a width
        /// floor of 120 and a height floor of 90. For a 410×355 client area, 3 visible charts give
        /// 410×118 (355/3 truncated); 5 give 71, raised to 90; none gives 0, also raised to 90.
        /// </summary>
        private Size GetOneDataGraphSize()
        {
            #region 表示されているもののカウント
            int DispVisibleCount = 0;
            for (int i = 0; i < DataGraphList.Count; i++)
            {
                if (AllData[i].DataInfomation.Disp)
                {
                    DispVisibleCount++;
                }
            }
            #endregion

            #region ひとつ当たりの高さ
            int WidthLength;
            int HeightLength;

            WidthLength = (panel_Graph.ClientSize.Width < 120) ? 120 : panel_Graph.ClientSize.Width;

            HeightLength = (DispVisibleCount > 0) ? (panel_Graph.ClientSize.Height / DispVisibleCount) : 0;

            if (HeightLength < 90)
            {
                HeightLength = 90;
            }

            return new Size(WidthLength, HeightLength);
            #endregion
        }

        /// <summary>
        /// A time-range change from any chart is applied to all charts, sender included, using the
        /// center time and width in ticks.
        /// </summary>
        private void GraphDraw_GraphDrawDateTimeChange(object sender, GraphDrawDateTimeChangeEventArgs e)
        {
            for (int i = 0; i < DataGraphList.Count; i++)
            {
                DataGraphList[i].GraphPictureDraw.SetDispRangeDateTime(e.CenterDatetime, e.WidthDatetimeTicks);
            }
        }

        /// <summary>
        /// Pgのみで使うプロパティ
        /// </summary>
        public bool ButtonHideVisible
        {
            set
            {
                for (int i = 0; i < DataGraphList.Count; i++)
                {
                    DataGraphList[i].ButtonHideVisible = value;
                }
            }
        }

        public void RangeLatestOn()
        {
            for (int i = 0; i < DataGraphList.Count; i++)
            {
                // Sets every chart to the Latest draw mode.
                DataGraphList[i].GraphPictureDraw.GraphDrawUnit.GraphDrawMode = ENUM_GRAPH_DRAW_MODE.Latest;
            }
        }

        public void RangeLatestOff()
        {
            for (int i = 0; i < DataGraphList.Count; i++)
            {
                // Sets every chart back to the Nomal draw mode.
                DataGraphList[i].GraphPictureDraw.GraphDrawUnit.GraphDrawMode = ENUM_GRAPH_DRAW_MODE.Nomal;
            }
        }

        public void RangeLatestOrMax()
        {
            for (int i = 0; i < DataGraphList.Count; i++)
            {
                DataGraphList[i].GraphPictureDraw.RangeLatestOrMax();
            }
        }

        /// <summary>
        /// Overload taking a width in ticks; it is passed unchanged to every chart.
        /// </summary>
        public void RangeLatestDraw(long WidthTicks)
        {
            for (int i = 0; i < DataGraphList.Count; i++)
            {
                DataGraphList[i].GraphPictureDraw.RangeLatestDraw(WidthTicks);
            }
        }

        public void RangeLatestDraw()
        {
            for (int i = 0; i < DataGraphList.Count; i++)
            {
                DataGraphList[i].GraphPictureDraw.RangeLatestDraw();
            }
        }

        /// <summary> DataGraphを表示している最大範囲を再計算する </summary>
        public void PosiSizeRefresh()
        {
            for (int i = 0; i < DataGraphList.Count; i++)
            {
                DataGraphList[i].GraphPictureDraw.DataCheck();
            }

            if (DispRefresh != null)
            {
                // The event's sender is a new object, not this control.
                DispRefresh(new object(), new EventArgs());
            }

            GraphSplitSetSize();

            for (int i = 0; i < DataGraphList.Count; i++)
            {
                DataGraphList[i].PosiSizeRefresh();
            }
        }

        public void GraphDraw()
        {
            for (int i = 0; i < DataGraphList.Count; i++)
            {
                DataGraphList[i].GraphPictureDraw.GraphDrawExe();
            }
        }

        public void ShiftLeft_DateTime()
        {
            for (int i = 0; i < DataGraphList.Count; i++)
            {
                DataGraphList[i].GraphPictureDraw.DateTime_ShiftLeftDraw();
            }
        }

        public void ShiftRight_DateTime()
        {
            for (int i = 0; i < DataGraphList.Count; i++)
            {
                DataGraphList[i].GraphPictureDraw.DateTime_ShiftRightDraw();
            }
        }

        public void ZoomOut_DateTime()
        {
            for (int i = 0; i < DataGraphList.Count; i++)
            {
                DataGraphList[i].GraphPictureDraw.DateTime_ZoomOutDraw();
            }
        }

        public void ZoomIn_DateTime()
        {
            for (int i = 0; i < DataGraphList.Count; i++)
            {
                DataGraphList[i].GraphPictureDraw.DateTime_ZoomInDraw();
            }
        }

        public void RangeMax()
        {
            for (int i = 0; i < DataGraphList.Count; i++)
            {
                DataGraphList[i].GraphPictureDraw.RangeMaxDraw();
            }
        }

        /// <summary>
        /// The same index is handed to every chart for centering.
        /// </summary>
        public void DataCenter(int index_)
        {
            for (int i = 0; i < DataGraphList.Count; i++)
            {
                DataGraphList[i].GraphPictureDraw.DataGraphPictureCenter(index_);
            }
        }

        /// <summary>
        /// Each _Continuance firing performs one zoom or shift step on every chart.
        /// </summary>
        private void control_ContinuanceButton_Zoom_Up__Continuance(object sender, EventArgs e)
        {
            ZoomIn_DateTime();
        }
        private void control_ContinuanceButton_Shift_Left__Continuance(object sender, EventArgs e)
        {
            ShiftLeft_DateTime();
        }
        private void control_ContinuanceButton_Shift_Right__Continuance(object sender, EventArgs e)
        {
            ShiftRight_DateTime();
        }
        private void control_ContinuanceButton_Zoom_Down__Continuance(object sender, EventArgs e)
        {
            ZoomOut_DateTime();
        }
        private void button_RangeMax_Click(object sender, EventArgs e)
        {
            RangeMax();
        }

        /// <summary>
        /// In AllCH mode the five navigation buttons get the default control color; in OneCH mode
        /// they get the color of channel e.Index, which must be a valid index into DataColor. Any
        /// other mode leaves the colors unchanged.
        /// </summary>
        public void GraphDraw_GraphDrawDispChangeModeChange(object sender, GraphDrawDispChangeModeChangeEventArgs e)
        {
            switch (e.DispChangeMode)
            {
                case Enum_DispChangeMode.AllCH:
                    control_ContinuanceButton_Zoom_Up.BackColor = System.Drawing.SystemColors.Control;
                    control_ContinuanceButton_Zoom_Down.BackColor = System.Drawing.SystemColors.Control;
                    control_ContinuanceButton_Shift_Left.BackColor = System.Drawing.SystemColors.Control;
                    control_ContinuanceButton_Shift_Right.BackColor = System.Drawing.SystemColors.Control;
                    button_RangeMax.BackColor = System.Drawing.SystemColors.Control;
                    break;
                case Enum_DispChangeMode.OneCH:
                    control_ContinuanceButton_Zoom_Up.BackColor = (Color)QuaveZaColor.Currently.DataColor[e.Index];
                    control_ContinuanceButton_Zoom_Down.BackColor = (Color)QuaveZaColor.Currently.DataColor[e.Index];
                    control_ContinuanceButton_Shift_Left.BackColor = (Color)QuaveZaColor.Currently.DataColor[e.Index];
                    control_ContinuanceButton_Shift_Right.BackColor = (Color)QuaveZaColor.Currently.DataColor[e.Index];
                    button_RangeMax.BackColor = (Color)QuaveZaColor.Currently.DataColor[e.Index];
                    break;
            }
        }

        /// <summary>
        /// Write-only; turns zooming on or off in every chart and enables or disables all five
        /// navigation buttons to match.
        /// </summary>
        public bool ZoomEnabled
        {
            set
            {
                foreach (Control_DataGraph item in DataGraphList)
                {
                    item.ZoomEnabled = value;
                }
                button_RangeMax.Enabled = value;
                control_ContinuanceButton_Shift_Right.Enabled = value;
                control_ContinuanceButton_Shift_Left.Enabled = value;
                control_ContinuanceButton_Zoom_Down.Enabled = value;
                control_ContinuanceButton_Zoom_Up.Enabled = value;
            }
        }
    }
}
