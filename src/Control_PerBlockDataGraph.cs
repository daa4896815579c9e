/*
 * Stacks one Control_DataGraph per Class_AllData entry in a flow panel above a strip of zoom,
 * shift and full-range buttons, and keeps the graphs in step by replaying any range change, mouse
 * move or button action on every graph in DataGraphList. DataGraphList and PerBlockAllData are
 * parallel by index, so entry i of each refers to the same block, and the sizing code relies on
 * that. SetAllData has to run, directly or through the second constructor, before the other
 * members do anything useful. Resizing the graph panel splits its height again among the graphs
 * whose Disp flag is set.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace QuaveZa
{
    public partial class Control_PerBlockDataGraph : UserControl
    {
        /// <summary>
        /// Relays mode changes raised by any child graph's draw unit, with this control as the
        /// sender.
        /// </summary>
        public event GraphDrawModeChangedEventHandler GraphDrawModeChanged;

        /// <summary>
        /// Raised by PosiSizeRefresh after every graph has checked its data and before the sizes
        /// are worked out again.
        /// </summary>
        public event EventHandler DispRefresh;


        /// <summary>
        /// Filled only by SetGraph_PerUnit, one graph per block, in the same order as
        /// PerBlockAllData.
        /// </summary>
        public List<Control_DataGraph> DataGraphList = new List<Control_DataGraph>();

        /// <summary>
        /// Leaves DataGraphList empty until SetAllData is called.
        /// </summary>
        public Control_PerBlockDataGraph()
        {
            InitializeComponent();
        }

        public Control_PerBlockDataGraph(List<Class_AllData> _PerBlockAllData_)
        {
            InitializeComponent();

            SetAllData(_PerBlockAllData_);
        }

        /// <summary>
        /// The DataInfomation.Disp flags in this list decide which graphs are shown and how the
        /// panel height is divided.
        /// </summary>
        public List<Class_AllData> PerBlockAllData;

        /// <summary>
        /// Each call appends a new graph for every block and subscribes the button handlers again.
        /// Only the first graph's draw unit is watched for display-change mode, and the [0] index
        /// throws if the list passed in is empty.
        /// </summary>
        public void SetAllData(List<Class_AllData> _PerBlockAllData_)
        {
            PerBlockAllData = _PerBlockAllData_;

            this.SetGraph_PerUnit();

            control_ContinuanceButton_Zoom_Up._Continuance += new EventHandler(control_ContinuanceButton_Zoom_Up__Continuance);
            control_ContinuanceButton_Zoom_Down._Continuance += new EventHandler(control_ContinuanceButton_Zoom_Down__Continuance);
            control_ContinuanceButton_Shift_Left._Continuance += new EventHandler(control_ContinuanceButton_Shift_Left__Continuance);
            control_ContinuanceButton_Shift_Right._Continuance += new EventHandler(control_ContinuanceButton_Shift_Right__Continuance);

            button_RangeMax.Click += new EventHandler(button_RangeMax_Click);


            this.DataGraphList[0].GraphPictureDraw.GraphDrawUnit.GraphDrawDispChangeModeChange += new GraphDrawDispChangeModeChangeEventHandler(GraphDraw_GraphDrawDispChangeModeChange);

        }

        private void SetGraph_PerUnit()
        {
            for (int i = 0; i < this.PerBlockAllData.Count; i++)
            {
                // The Tag holds the block index, and the date-range, mouse-move and hide events of
                // every graph are routed to handlers that act on all graphs.
                Control_DataGraph DataGraph = new Control_DataGraph(this.PerBlockAllData[i]);
                DataGraph.Tag = i;
                DataGraph.GraphPictureDraw.GraphDrawUnit.GraphDrawModeChanged += new GraphDrawModeChangedEventHandler(GraphDrawUnit_GraphDrawModeChanged);
                panel_Graph.Controls.Add(DataGraph);
                this.DataGraphList.Add(DataGraph);
                DataGraph.GraphPictureDraw.GraphDrawDateTimeChange += new GraphDrawDateTimeChangeEventHandler(GraphDraw_GraphDrawDateTimeChange);
                DataGraph.GraphPictureDraw.MouseFreeMove += new MouseEventHandler(GraphPictureDraw_MouseFreeMove);

                DataGraph.ButtonHideClick += new EventHandler(Button_hide_Click);
            }
            panel_Graph.Resize += new EventHandler(panel_Graph_Resize);
        }

        /// <summary>
        /// A sender that is not a Button is ignored, and the cast throws unless the button's Tag is
        /// a boxed int. Only the Disp flag is cleared here. The graph stays visible until
        /// GraphSplitSetSize runs again, for example on a panel resize or in PosiSizeRefresh.
        /// </summary>
        void Button_hide_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.Button button = sender as Button;
            if (button == null)
            {
                return;
            }
            int index = (int)button.Tag;
            PerBlockAllData[index].DataInfomation.Disp = false;
        }

        /// <summary>
        /// The X position from the graph under the mouse is used on every graph. All graphs get the
        /// same size, so the marker sits at the same horizontal pixel in each.
        /// </summary>
        private void GraphPictureDraw_MouseFreeMove(object sender, MouseEventArgs e)
        {
            for (int i = 0; i < this.DataGraphList.Count; i++)
            {
                DataGraphList[i].GraphPictureDraw.Draw_NearDataDotAndInfo(e.X);
            }
        }

        private void GraphDrawUnit_GraphDrawModeChanged(object sender, GraphDrawModeChangedEventArgs e)
        {
            if (this.GraphDrawModeChanged != null)
            {
                GraphDrawModeChanged(this,e);
            }
        }

        void panel_Graph_Resize(object sender, EventArgs e)
        {
            GraphSplitSetSize();
        }

        /// <summary>
        /// The size last applied to the graphs. It starts at 0x0, and GetOneDataGraphSize never
        /// returns less than 120x90, so the first call always resizes.
        /// </summary>
        Size LastSize;
        /// <summary>グラフサイズセット</summary>
        private void GraphSplitSetSize()
        {
            // Makes each graph's Visible match its Disp flag and counts how many are shown.
            int CountDisp = 0;
            for (int i = 0; i < DataGraphList.Count; i++)
            {
                if (DataGraphList[i].Visible != PerBlockAllData[i].DataInfomation.Disp)
                {
                    DataGraphList[i].Visible = PerBlockAllData[i].DataInfomation.Disp;
                }
                if (PerBlockAllData[i].DataInfomation.Disp)
                {
                    CountDisp++;
                }
            }
            // With one graph or none shown, every hide button is disabled, so the last visible
            // graph cannot be hidden through its button.
            for (int i = 0; i < DataGraphList.Count; i++)
            {
                DataGraphList[i].ButtonHideEnabled = CountDisp > 1;
            }
            Size size = this.GetOneDataGraphSize();

            // Visibility and button state are updated on every call; only the resize step is
            // skipped when the size has not changed.
            if (this.LastSize.Width == size.Width && this.LastSize.Height == size.Height)
            {
                return;
            }
            this.LastSize = size;

            // Hidden graphs get the new size too, so they already fit when they are shown again.
            for (int i = 0; i < DataGraphList.Count; i++)
            {
                DataGraphList[i].Size = size;
            }
        }

        /// <summary>
        /// Width is the panel's client width with a floor of 120. Height is the client height split
        /// evenly among shown graphs with a floor of 90. For example, a 400x355 client with 3 shown
        /// gives 400x118 (355/3 truncated); with 5 shown, 71 is raised to 90; with none shown,
        /// height starts at 0 and becomes 90.
        /// </summary>
        private Size GetOneDataGraphSize()
        {
            int CountDisp = 0;
            for (int i = 0; i < DataGraphList.Count; i++)
            {
                if (PerBlockAllData[i].DataInfomation.Disp)
                {
                    CountDisp++;
                }
            }

            int sizeWidth;
            if (panel_Graph.ClientSize.Width < 120)
            {
                sizeWidth = 120;
            }
            else
            {
                sizeWidth = panel_Graph.ClientSize.Width;
            }

            int sizeHeight;
            if (CountDisp > 0)
            {
                sizeHeight = (int)(panel_Graph.ClientSize.Height / CountDisp);
            }
            else
            {
                sizeHeight = 0;
            }
            if (sizeHeight < 90)
            {
                sizeHeight = 90;
            }
            return new Size(sizeWidth, sizeHeight);
           
        }

        /// <summary>
        /// The centre and width from whichever graph changed are applied to every graph, the sender
        /// included.
        /// </summary>
        void GraphDraw_GraphDrawDateTimeChange(object sender, GraphDrawDateTimeChangeEventArgs e)
        {
            foreach (Control_DataGraph dataGraph in this.DataGraphList)
            {
                dataGraph.GraphPictureDraw.SetDispRangeDateTime(e.CenterDatetime, e.WidthDatetimeTicks);
            }
        }



        /// <summary>
        /// Write-only; passes the value to every graph's hide button.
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

        /// <summary>
        /// Switches every graph's draw unit to Latest mode; RangeLatestOff sets them back to Nomal.
        /// </summary>
        public void RangeLatestOn()
        {
            foreach (Control_DataGraph dataGraph in this.DataGraphList)
            {
                dataGraph.GraphPictureDraw.GraphDrawUnit.GraphDrawMode = ENUM_GRAPH_DRAW_MODE.Latest;
            }
        }

        public void RangeLatestOff()
        {
            foreach (Control_DataGraph dataGraph in this.DataGraphList)
            {
                dataGraph.GraphPictureDraw.GraphDrawUnit.GraphDrawMode = ENUM_GRAPH_DRAW_MODE.Nomal;
            }
        }

        public void RangeLatestOrMax()
        {
            foreach (Control_DataGraph dataGraph in this.DataGraphList)
            {
                dataGraph.GraphPictureDraw.RangeLatestOrMax();
            }
        }

        public void RangeLatestDraw(long WidthTicks)
        {
            foreach (Control_DataGraph dataGraph in this.DataGraphList)
            {
                dataGraph.GraphPictureDraw.RangeLatestDraw(WidthTicks);
            }

        }

        public void RangeLatestDraw()
        {
            foreach (Control_DataGraph dataGraph in this.DataGraphList)
            {
                dataGraph.GraphPictureDraw.RangeLatestDraw();
            }

        }



        /// <summary>
        /// The order matters. Data is checked first, then DispRefresh lets listeners react before
        /// layout, so any Disp changes they make are seen by GraphSplitSetSize. Each graph
        /// refreshes its own position last, after its size is set. The event is raised with a new
        /// object as sender, not this control.
        /// </summary>
        public void PosiSizeRefresh()
        {

            foreach (Control_DataGraph dataGraph in this.DataGraphList)
            {
                dataGraph.GraphPictureDraw.DataCheck();
            }

            if (this.DispRefresh != null)
            {
                DispRefresh(new object(), EventArgs.Empty);
            }

            GraphSplitSetSize();

            for (int i = 0; i < DataGraphList.Count; i++)
            {
                DataGraphList[i].PosiSizeRefresh();
            }
        }

        /// <summary>
        /// Redraws every graph with its current range; nothing about layout changes.
        /// </summary>
        public void GraphDraw()
        {
            foreach (Control_DataGraph dataGraph in this.DataGraphList)
            {
                dataGraph.GraphPictureDraw.GraphDrawExe();
            }
        }




        public void ShiftLeft_DateTime()
        {
            foreach (Control_DataGraph dataGraph in this.DataGraphList)
            {
                dataGraph.GraphPictureDraw.DateTime_ShiftLeftDraw();
            }
        }

        public void ShiftRight_DateTime()
        {
            foreach (Control_DataGraph dataGraph in this.DataGraphList)
            {
                dataGraph.GraphPictureDraw.DateTime_ShiftRightDraw();
            }
        }

        public void ZoomOut_DateTime()
        {
            foreach (Control_DataGraph dataGraph in this.DataGraphList)
            {
                dataGraph.GraphPictureDraw.DateTime_ZoomOutDraw();
            }
        }

        public void ZoomIn_DateTime()
        {
            foreach (Control_DataGraph dataGraph in this.DataGraphList)
            {
                dataGraph.GraphPictureDraw.DateTime_ZoomInDraw();
            }
        }

        public void RangeMax()
        {
            foreach (Control_DataGraph dataGraph in this.DataGraphList)
            {
                dataGraph.GraphPictureDraw.RangeMaxDraw();
            }        
        }
        
        /// <summary>
        /// The same index is passed unchanged to every graph.
        /// </summary>
        public void DataCenter(int index_)
        {
            foreach (Control_DataGraph dataGraph in this.DataGraphList)
            {
                dataGraph.GraphPictureDraw.DataGraphPictureCenter(index_);
            }
        }


        /// <summary>
        /// Called repeatedly while the continuance button is held; the zoom-up button maps to
        /// ZoomIn and the zoom-down button to ZoomOut.
        /// </summary>
        void control_ContinuanceButton_Zoom_Up__Continuance(object sender, EventArgs e)
        {
            this.ZoomIn_DateTime();
        }

        void control_ContinuanceButton_Shift_Left__Continuance(object sender, EventArgs e)
        {
            this.ShiftLeft_DateTime();
        }

        void control_ContinuanceButton_Shift_Right__Continuance(object sender, EventArgs e)
        {
            this.ShiftRight_DateTime();
        }

        void control_ContinuanceButton_Zoom_Down__Continuance(object sender, EventArgs e)
        {
            this.ZoomOut_DateTime();
        }

        /// <summary>
        /// The "全体" button shows the full range on every graph.
        /// </summary>
        void button_RangeMax_Click(object sender, EventArgs e)
        {
            this.RangeMax();
        }

        /// <summary>
        /// Only changes colours. For OneCH, all five buttons take the data colour at e.Index; for
        /// AllCH, they go back to the system control colour. Any other mode leaves them as they
        /// are.
        /// </summary>
        public void GraphDraw_GraphDrawDispChangeModeChange(object sender, GraphDrawDispChangeModeChangeEventArgs e)
        {
            switch (e.DispChangeMode)
            {
                case Enum_DispChangeMode.AllCH:
                    control_ContinuanceButton_Zoom_Up.BackColor = SystemColors.Control;
                    control_ContinuanceButton_Zoom_Down.BackColor = SystemColors.Control;
                    control_ContinuanceButton_Shift_Left.BackColor = SystemColors.Control;
                    control_ContinuanceButton_Shift_Right.BackColor = SystemColors.Control;
                    button_RangeMax.BackColor = SystemColors.Control;
                    break;
                case Enum_DispChangeMode.OneCH:
                    control_ContinuanceButton_Zoom_Up.BackColor = QuaveZaColor.Currently.DataColor[e.Index];
                    control_ContinuanceButton_Zoom_Down.BackColor = QuaveZaColor.Currently.DataColor[e.Index];
                    control_ContinuanceButton_Shift_Left.BackColor = QuaveZaColor.Currently.DataColor[e.Index];
                    control_ContinuanceButton_Shift_Right.BackColor = QuaveZaColor.Currently.DataColor[e.Index];
                    button_RangeMax.BackColor = QuaveZaColor.Currently.DataColor[e.Index];
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Write-only; turns zooming on or off in every graph and enables or disables all five
        /// range buttons together.
        /// </summary>
        public bool ZoomEnabled
        {
            set
            {
                foreach (Control_DataGraph dataGraph in this.DataGraphList)
                {
                    dataGraph.ZoomEnabled = value;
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
