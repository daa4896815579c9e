/*
 * A WinForms user control that pairs a graph picture box with a column of buttons for zooming and
 * shifting the value axis. The constructor builds a Class_GraphPictureDraw around the picture box
 * and subscribes to its draw unit's display-mode event, which recolors those buttons. Each
 * button's _Continuance event forwards to one Value_ method on the drawer. The picture box and
 * button panel are laid out again only when the owner calls PosiSizeRefresh after a resize.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace QuaveZa
{
    public class Control_DataGraph : UserControl
    {
        public Class_GraphPictureDraw GraphPictureDraw;
        /// <summary>
        /// Starts as an empty size, so the first PosiSizeRefresh call with any nonzero size always
        /// runs the layout.
        /// </summary>
        private Size LastThisSize;
        private Class_DataInfomation DataInfomation;

        private IContainer components;
        private Control_ContinuanceButton control_ContinuanceButton_ZoomOut_Value;
        private Control_ContinuanceButton control_ContinuanceButton_ShiftDown_Value;
        private Control_ContinuanceButton control_ContinuanceButton_ShiftUp_Value;
        private Control_ContinuanceButton control_ContinuanceButton_ZoomIn_Value;
        public PictureBox pictureBox_DataGraph;
        private Panel panel_button;
        private Button button_hide;

        public event EventHandler ButtonHideClick;



        public Control_DataGraph(Class_AllData _AllData_)
        {
            // Must run first, because the picture box passed to the drawer below is created here.
            InitializeComponent();

            DataInfomation = _AllData_.DataInfomation;

            GraphPictureDraw = new Class_GraphPictureDraw(pictureBox_DataGraph, _AllData_);
            GraphPictureDraw.GraphDrawUnit.GraphDrawDispChangeModeChange += new GraphDrawDispChangeModeChangeEventHandler(GraphDraw_GraphDrawDispChangeModeChange);
        }

        public int SelectedIndex
        {
            set
            {
                GraphPictureDraw.SelectedIndex = value;
            }
            get
            {
                return GraphPictureDraw.SelectedIndex;
            }
        }

        /// <summary>
        /// Holds the caller's wish, while SetButtonHideVisible also takes the height into account;
        /// it defaults to shown.
        /// </summary>
        private bool __ButtonHideVisible = true;
        public bool ButtonHideVisible
        {
            set
            {
                __ButtonHideVisible = value;
                SetButtonHideVisible();
            }
        }

        public bool ButtonHideEnabled
        {
            set
            {
                button_hide.Enabled = value;
            }
        }

        private void SetButtonHideVisible()
        {
            if (!__ButtonHideVisible)
            {
                button_hide.Visible = false;
                return;
            }

            // Shown only when the control is taller than 120 px, so at a height of 120 it is
            // hidden and at 121 it is shown.
            button_hide.Visible = (this.Size.Height > 120);
        }

        private void control_ContinuanceButton_ShiftDown_Value__Continuance(object sender, EventArgs e)
        {
            GraphPictureDraw.Value_ShiftTopDraw();
        }

        private void control_ContinuanceButton_ShiftUp_Value__Continuance(object sender, EventArgs e)
        {
            GraphPictureDraw.Value_ShiftBottomDraw();
        }

        private void control_ContinuanceButton_ZoomOut_Value__Continuance(object sender, EventArgs e)
        {
            GraphPictureDraw.Value_ZoomOutDraw();
        }

        private void control_ContinuanceButton_ZoomIn_Value__Continuance(object sender, EventArgs e)
        {
            GraphPictureDraw.Value_ZoomInDraw();
        }

        /// <summary>
        /// AllCH resets the buttons to the system color, and OneCH tints them with the channel
        /// color at e.Index, which must therefore be a valid index into DataColor.
        /// </summary>
        private void GraphDraw_GraphDrawDispChangeModeChange(object sender, GraphDrawDispChangeModeChangeEventArgs e)
        {
            switch (e.DispChangeMode)
            {
                case Enum_DispChangeMode.AllCH:

                    control_ContinuanceButton_ZoomIn_Value.BackColor =
                    control_ContinuanceButton_ZoomOut_Value.BackColor =
                    control_ContinuanceButton_ShiftUp_Value.BackColor =
                    control_ContinuanceButton_ShiftDown_Value.BackColor = SystemColors.Control;
                    break;

                case Enum_DispChangeMode.OneCH:

                    control_ContinuanceButton_ZoomIn_Value.BackColor = QuaveZaColor.Currently.DataColor[e.Index];
                    control_ContinuanceButton_ZoomOut_Value.BackColor = QuaveZaColor.Currently.DataColor[e.Index];
                    control_ContinuanceButton_ShiftUp_Value.BackColor = QuaveZaColor.Currently.DataColor[e.Index];
                    control_ContinuanceButton_ShiftDown_Value.BackColor = QuaveZaColor.Currently.DataColor[e.Index];

                    break;
            }
        }

        /// <summary>
        /// This property can only be set; it changes the four axis buttons and the drawer together.
        /// </summary>
        public bool ZoomEnabled
        {
            set
            {
                control_ContinuanceButton_ZoomIn_Value.Enabled = value;
                control_ContinuanceButton_ZoomOut_Value.Enabled = value;
                control_ContinuanceButton_ShiftUp_Value.Enabled = value;
                control_ContinuanceButton_ShiftDown_Value.Enabled = value;

                GraphPictureDraw.ZoomEnabled = value;

            }
        }

        public void PosiSizeRefresh()
        {
            // Does nothing while the size is unchanged, so it is cheap to call often.
            if (this.Size.Width != LastThisSize.Width || this.Size.Height != LastThisSize.Height)
            {
                LastThisSize = this.Size;

                // Keeps 34 px on the right for the button strip: at width 366 the picture is 332
                // wide and the 26 px panel sits at x 334; at height 336 the panel is 331 tall.
                pictureBox_DataGraph.Size = new Size(this.Size.Width - 34, this.Size.Height);

                panel_button.Size = new Size(26, this.Size.Height - 5);
                panel_button.Location = new Point(this.Size.Width - 32, 0);

                // Runs after the resize because the hide button's visibility depends on the new
                // height.
                SetButtonHideVisible();
            }
        }



        private void button_hide_Click(object sender, EventArgs e)
        {
            // Raised only when someone has subscribed.
            if (ButtonHideClick != null)
            {
                // The sender is the button, not this control, so this control's Tag is copied onto
                // it first and handlers can read it from the sender.
                button_hide.Tag = this.Tag;
                ButtonHideClick(sender, e);
            }
            
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets up the layout; the picture and panel sizes set here are replaced by PosiSizeRefresh
        /// once it first runs.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Control_DataGraph));
            this.pictureBox_DataGraph = new PictureBox();
            this.panel_button = new Panel();
            this.button_hide = new Button();
            this.control_ContinuanceButton_ZoomIn_Value = new Control_ContinuanceButton();
            this.control_ContinuanceButton_ZoomOut_Value = new Control_ContinuanceButton();
            this.control_ContinuanceButton_ShiftUp_Value = new Control_ContinuanceButton();
            this.control_ContinuanceButton_ShiftDown_Value = new Control_ContinuanceButton();
            ((ISupportInitialize)(this.pictureBox_DataGraph)).BeginInit();
            this.panel_button.SuspendLayout();
            this.SuspendLayout();

            // pictureBox_DataGraph
            this.pictureBox_DataGraph.Location = new Point(0, 0);
            this.pictureBox_DataGraph.Margin = new Padding(0);
            this.pictureBox_DataGraph.Name = "pictureBox_DataGraph";
            this.pictureBox_DataGraph.Size = new Size(252, 237);
            this.pictureBox_DataGraph.TabIndex = 0;
            this.pictureBox_DataGraph.TabStop = false;

            // panel_button
            this.panel_button.Anchor = AnchorStyles.None;
            this.panel_button.Controls.Add(this.button_hide);
            this.panel_button.Controls.Add(this.control_ContinuanceButton_ZoomIn_Value);
            this.panel_button.Controls.Add(this.control_ContinuanceButton_ZoomOut_Value);
            this.panel_button.Controls.Add(this.control_ContinuanceButton_ShiftUp_Value);
            this.panel_button.Controls.Add(this.control_ContinuanceButton_ShiftDown_Value);
            this.panel_button.Location = new Point(306, 98);
            this.panel_button.Name = "panel_button";
            this.panel_button.Size = new Size(43, 165);
            this.panel_button.TabIndex = 2;

            // button_hide
            this.button_hide.Font = new Font("MS UI Gothic", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
            this.button_hide.Location = new Point(0, 0);
            this.button_hide.Name = "button_hide";
            this.button_hide.Size = new Size(22, 20);
            this.button_hide.TabIndex = 2;
            this.button_hide.Text = "×";
            this.button_hide.UseVisualStyleBackColor = true;
            this.button_hide.Click += new EventHandler(this.button_hide_Click);

            // control_ContinuanceButton_ZoomIn_Value
            this.control_ContinuanceButton_ZoomIn_Value.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.control_ContinuanceButton_ZoomIn_Value.Image = ((Image)(resources.GetObject("control_ContinuanceButton_ZoomIn_Value.Image")));
            this.control_ContinuanceButton_ZoomIn_Value.Location = new Point(0, 79);
            this.control_ContinuanceButton_ZoomIn_Value.Margin = new Padding(1);
            this.control_ContinuanceButton_ZoomIn_Value.Name = "control_ContinuanceButton_ZoomIn_Value";
            this.control_ContinuanceButton_ZoomIn_Value.Size = new Size(22, 20);
            this.control_ContinuanceButton_ZoomIn_Value.TabIndex = 1;
            this.control_ContinuanceButton_ZoomIn_Value.UseVisualStyleBackColor = true;
            this.control_ContinuanceButton_ZoomIn_Value._Continuance += new EventHandler(this.control_ContinuanceButton_ZoomIn_Value__Continuance);

            // control_ContinuanceButton_ZoomOut_Value
            this.control_ContinuanceButton_ZoomOut_Value.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.control_ContinuanceButton_ZoomOut_Value.Image = ((Image)(resources.GetObject("control_ContinuanceButton_ZoomOut_Value.Image")));
            this.control_ContinuanceButton_ZoomOut_Value.Location = new Point(0, 101);
            this.control_ContinuanceButton_ZoomOut_Value.Margin = new Padding(1);
            this.control_ContinuanceButton_ZoomOut_Value.Name = "control_ContinuanceButton_ZoomOut_Value";
            this.control_ContinuanceButton_ZoomOut_Value.Size = new Size(22, 20);
            this.control_ContinuanceButton_ZoomOut_Value.TabIndex = 1;
            this.control_ContinuanceButton_ZoomOut_Value.UseVisualStyleBackColor = true;
            this.control_ContinuanceButton_ZoomOut_Value._Continuance += new EventHandler(this.control_ContinuanceButton_ZoomOut_Value__Continuance);

            // control_ContinuanceButton_ShiftUp_Value
            this.control_ContinuanceButton_ShiftUp_Value.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.control_ContinuanceButton_ShiftUp_Value.Image = ((Image)(resources.GetObject("control_ContinuanceButton_ShiftUp_Value.Image")));
            this.control_ContinuanceButton_ShiftUp_Value.Location = new Point(0, 123);
            this.control_ContinuanceButton_ShiftUp_Value.Margin = new Padding(1);
            this.control_ContinuanceButton_ShiftUp_Value.Name = "control_ContinuanceButton_ShiftUp_Value";
            this.control_ContinuanceButton_ShiftUp_Value.Size = new Size(22, 20);
            this.control_ContinuanceButton_ShiftUp_Value.TabIndex = 1;
            this.control_ContinuanceButton_ShiftUp_Value.UseVisualStyleBackColor = true;
            this.control_ContinuanceButton_ShiftUp_Value._Continuance += new EventHandler(this.control_ContinuanceButton_ShiftUp_Value__Continuance);

            // control_ContinuanceButton_ShiftDown_Value
            this.control_ContinuanceButton_ShiftDown_Value.AllowDrop = true;
            this.control_ContinuanceButton_ShiftDown_Value.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.control_ContinuanceButton_ShiftDown_Value.Image = ((Image)(resources.GetObject("control_ContinuanceButton_ShiftDown_Value.Image")));
            this.control_ContinuanceButton_ShiftDown_Value.Location = new Point(0, 145);
            this.control_ContinuanceButton_ShiftDown_Value.Margin = new Padding(1);
            this.control_ContinuanceButton_ShiftDown_Value.Name = "control_ContinuanceButton_ShiftDown_Value";
            this.control_ContinuanceButton_ShiftDown_Value.Size = new Size(22, 20);
            this.control_ContinuanceButton_ShiftDown_Value.TabIndex = 1;
            this.control_ContinuanceButton_ShiftDown_Value.UseVisualStyleBackColor = true;
            this.control_ContinuanceButton_ShiftDown_Value._Continuance += new EventHandler(this.control_ContinuanceButton_ShiftDown_Value__Continuance);

            // Control_DataGraph
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BorderStyle = BorderStyle.Fixed3D;
            this.Controls.Add(this.panel_button);
            this.Controls.Add(this.pictureBox_DataGraph);
            this.Margin = new Padding(0);
            this.Name = "Control_DataGraph";
            this.Size = new Size(366, 336);
            ((ISupportInitialize)(this.pictureBox_DataGraph)).EndInit();
            this.panel_button.ResumeLayout(false);
            this.ResumeLayout(false);
        }

    }
}
