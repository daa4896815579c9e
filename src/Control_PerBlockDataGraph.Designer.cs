namespace QuaveZa
{
    partial class Control_PerBlockDataGraph
    {
        /// <summary> 
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナーで生成されたコード

        /// <summary> 
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Control_PerBlockDataGraph));
            this.panel_Controller = new System.Windows.Forms.Panel();
            this.button_RangeMax = new System.Windows.Forms.Button();
            this.panel_Graph = new System.Windows.Forms.FlowLayoutPanel();
            this.control_ContinuanceButton_Zoom_Up = new QuaveZa.Control_ContinuanceButton();
            this.control_ContinuanceButton_Shift_Left = new QuaveZa.Control_ContinuanceButton();
            this.control_ContinuanceButton_Shift_Right = new QuaveZa.Control_ContinuanceButton();
            this.control_ContinuanceButton_Zoom_Down = new QuaveZa.Control_ContinuanceButton();
            this.panel_Controller.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel_Controller
            // 
            this.panel_Controller.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel_Controller.Controls.Add(this.control_ContinuanceButton_Zoom_Up);
            this.panel_Controller.Controls.Add(this.button_RangeMax);
            this.panel_Controller.Controls.Add(this.control_ContinuanceButton_Shift_Left);
            this.panel_Controller.Controls.Add(this.control_ContinuanceButton_Shift_Right);
            this.panel_Controller.Controls.Add(this.control_ContinuanceButton_Zoom_Down);
            this.panel_Controller.Location = new System.Drawing.Point(0, 358);
            this.panel_Controller.Margin = new System.Windows.Forms.Padding(0);
            this.panel_Controller.Name = "panel_Controller";
            this.panel_Controller.Size = new System.Drawing.Size(410, 26);
            this.panel_Controller.TabIndex = 2;
            // 
            // button_RangeMax
            // 
            this.button_RangeMax.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button_RangeMax.Location = new System.Drawing.Point(359, 3);
            this.button_RangeMax.Name = "button_RangeMax";
            this.button_RangeMax.Size = new System.Drawing.Size(48, 20);
            this.button_RangeMax.TabIndex = 2;
            this.button_RangeMax.Text = "全体";
            this.button_RangeMax.UseVisualStyleBackColor = true;
            // 
            // panel_Graph
            // 
            this.panel_Graph.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel_Graph.Location = new System.Drawing.Point(0, 0);
            this.panel_Graph.Name = "panel_Graph";
            this.panel_Graph.Size = new System.Drawing.Size(410, 355);
            this.panel_Graph.TabIndex = 3;
            // 
            // control_ContinuanceButton_Zoom_Up
            // 
            this.control_ContinuanceButton_Zoom_Up.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.control_ContinuanceButton_Zoom_Up.Image = ((System.Drawing.Image)(resources.GetObject("control_ContinuanceButton_Zoom_Up.Image")));
            this.control_ContinuanceButton_Zoom_Up.Location = new System.Drawing.Point(261, 3);
            this.control_ContinuanceButton_Zoom_Up.Margin = new System.Windows.Forms.Padding(1, 3, 1, 3);
            this.control_ContinuanceButton_Zoom_Up.Name = "control_ContinuanceButton_Zoom_Up";
            this.control_ContinuanceButton_Zoom_Up.Size = new System.Drawing.Size(22, 20);
            this.control_ContinuanceButton_Zoom_Up.TabIndex = 0;
            this.control_ContinuanceButton_Zoom_Up.UseVisualStyleBackColor = true;
            // 
            // control_ContinuanceButton_Shift_Left
            // 
            this.control_ContinuanceButton_Shift_Left.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.control_ContinuanceButton_Shift_Left.Image = ((System.Drawing.Image)(resources.GetObject("control_ContinuanceButton_Shift_Left.Image")));
            this.control_ContinuanceButton_Shift_Left.Location = new System.Drawing.Point(309, 3);
            this.control_ContinuanceButton_Shift_Left.Margin = new System.Windows.Forms.Padding(1, 3, 1, 3);
            this.control_ContinuanceButton_Shift_Left.Name = "control_ContinuanceButton_Shift_Left";
            this.control_ContinuanceButton_Shift_Left.Size = new System.Drawing.Size(22, 20);
            this.control_ContinuanceButton_Shift_Left.TabIndex = 0;
            this.control_ContinuanceButton_Shift_Left.UseVisualStyleBackColor = true;
            // 
            // control_ContinuanceButton_Shift_Right
            // 
            this.control_ContinuanceButton_Shift_Right.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.control_ContinuanceButton_Shift_Right.Image = ((System.Drawing.Image)(resources.GetObject("control_ContinuanceButton_Shift_Right.Image")));
            this.control_ContinuanceButton_Shift_Right.Location = new System.Drawing.Point(333, 3);
            this.control_ContinuanceButton_Shift_Right.Margin = new System.Windows.Forms.Padding(1, 3, 1, 3);
            this.control_ContinuanceButton_Shift_Right.Name = "control_ContinuanceButton_Shift_Right";
            this.control_ContinuanceButton_Shift_Right.Size = new System.Drawing.Size(22, 20);
            this.control_ContinuanceButton_Shift_Right.TabIndex = 0;
            this.control_ContinuanceButton_Shift_Right.UseVisualStyleBackColor = true;
            // 
            // control_ContinuanceButton_Zoom_Down
            // 
            this.control_ContinuanceButton_Zoom_Down.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.control_ContinuanceButton_Zoom_Down.Image = ((System.Drawing.Image)(resources.GetObject("control_ContinuanceButton_Zoom_Down.Image")));
            this.control_ContinuanceButton_Zoom_Down.Location = new System.Drawing.Point(285, 3);
            this.control_ContinuanceButton_Zoom_Down.Margin = new System.Windows.Forms.Padding(1, 3, 1, 3);
            this.control_ContinuanceButton_Zoom_Down.Name = "control_ContinuanceButton_Zoom_Down";
            this.control_ContinuanceButton_Zoom_Down.Size = new System.Drawing.Size(22, 20);
            this.control_ContinuanceButton_Zoom_Down.TabIndex = 0;
            this.control_ContinuanceButton_Zoom_Down.UseVisualStyleBackColor = true;
            // 
            // Control_PerBlockDataGraph
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.Controls.Add(this.panel_Graph);
            this.Controls.Add(this.panel_Controller);
            this.Name = "Control_PerUnitDataGraph";
            this.Size = new System.Drawing.Size(410, 384);
            this.panel_Controller.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel_Controller;
        private Control_ContinuanceButton control_ContinuanceButton_Zoom_Up;
        private System.Windows.Forms.Button button_RangeMax;
        private Control_ContinuanceButton control_ContinuanceButton_Shift_Left;
        private Control_ContinuanceButton control_ContinuanceButton_Shift_Right;
        private Control_ContinuanceButton control_ContinuanceButton_Zoom_Down;
        private System.Windows.Forms.FlowLayoutPanel panel_Graph;
    }
}
