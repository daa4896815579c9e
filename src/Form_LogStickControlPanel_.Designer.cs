namespace QuaveZa
{
    partial class Form_LogStickControlPanel_
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        private void InitializeComponent()
        {
            this.label_State = new System.Windows.Forms.Label();
            this.control_ClockLabel = new QuaveZa.Control_ClockLabel();
            this.controls_Infomation = new QuaveZa.Controls_Infomation();
            this.panel_Top = new System.Windows.Forms.Panel();
            this.button_RecStart = new System.Windows.Forms.Button();
            this.button_CHRecStart = new System.Windows.Forms.Button();
            this.button_RecStop = new System.Windows.Forms.Button();
            this.button_DownLoad = new System.Windows.Forms.Button();
            this.button_Clock = new System.Windows.Forms.Button();
            this.button_RecoName = new System.Windows.Forms.Button();
            this.button_RecMode = new System.Windows.Forms.Button();
            this.button_RealTime = new System.Windows.Forms.Button();
            this.button_Upload = new System.Windows.Forms.Button();
            this.flowLayoutPanel_Buttons = new System.Windows.Forms.FlowLayoutPanel();
            this.groupBox_Wireless = new System.Windows.Forms.GroupBox();
            this.numericUpDown_PANID = new QuaveZa.Control_NumericUpDownReverse();
            this.button_PANID = new System.Windows.Forms.Button();
            this.button_WLClear = new System.Windows.Forms.Button();
            this.label_Recording = new QuaveZa.Control_BlinkingLabel();
            this.panel_Top.SuspendLayout();
            this.flowLayoutPanel_Buttons.SuspendLayout();
            this.groupBox_Wireless.SuspendLayout();
            this.SuspendLayout();
            // 
            // label_State
            // 
            this.label_State.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_State.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold);
            this.label_State.Name = "label_State";
            this.label_State.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // control_ClockLabel
            // 
            this.control_ClockLabel.Dock = System.Windows.Forms.DockStyle.Right;
            this.control_ClockLabel.Name = "control_ClockLabel";
            this.control_ClockLabel.Size = new System.Drawing.Size(150, 30);
            // 
            // panel_Top
            // 
            this.panel_Top.Controls.Add(this.label_State);
            this.panel_Top.Controls.Add(this.label_Recording);
            this.panel_Top.Controls.Add(this.control_ClockLabel);
            this.panel_Top.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel_Top.Name = "panel_Top";
            this.panel_Top.Size = new System.Drawing.Size(384, 30);
            // 
            // controls_Infomation
            // 
            this.controls_Infomation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.controls_Infomation.Name = "controls_Infomation";
            this.controls_Infomation.TabIndex = 0;
            // 
            // button_RecStart
            // 
            this.button_RecStart.Name = "button_RecStart";
            this.button_RecStart.Size = new System.Drawing.Size(110, 25);
            this.button_RecStart.Text = "記録開始";
            this.button_RecStart.Click += new System.EventHandler(this.button_RecStart_Click);
            // 
            // button_CHRecStart
            // 
            this.button_CHRecStart.Name = "button_CHRecStart";
            this.button_CHRecStart.Size = new System.Drawing.Size(110, 25);
            this.button_CHRecStart.Text = "CH記録開始";
            this.button_CHRecStart.Visible = false;
            this.button_CHRecStart.Click += new System.EventHandler(this.button_CHRecStart_Click);
            // 
            // button_RecStop
            // 
            this.button_RecStop.Name = "button_RecStop";
            this.button_RecStop.Size = new System.Drawing.Size(110, 25);
            this.button_RecStop.Text = "記録停止";
            this.button_RecStop.Click += new System.EventHandler(this.button_RecStop_Click);
            // 
            // button_DownLoad
            // 
            this.button_DownLoad.Name = "button_DownLoad";
            this.button_DownLoad.Size = new System.Drawing.Size(110, 25);
            this.button_DownLoad.Text = "ダウンロード";
            this.button_DownLoad.Click += new System.EventHandler(this.button_DownLoad_Click);
            // 
            // button_Clock
            // 
            this.button_Clock.Name = "button_Clock";
            this.button_Clock.Size = new System.Drawing.Size(110, 25);
            this.button_Clock.Text = "時計設定";
            this.button_Clock.Click += new System.EventHandler(this.button_Clock_Click);
            // 
            // button_RecoName
            // 
            this.button_RecoName.Name = "button_RecoName";
            this.button_RecoName.Size = new System.Drawing.Size(110, 25);
            this.button_RecoName.Text = "認識名称";
            this.button_RecoName.Click += new System.EventHandler(this.button_RecoName_Click);
            // 
            // button_RecMode
            // 
            this.button_RecMode.Name = "button_RecMode";
            this.button_RecMode.Size = new System.Drawing.Size(110, 25);
            this.button_RecMode.Text = "記録モード";
            this.button_RecMode.Click += new System.EventHandler(this.button_RecMode_Click);
            // 
            // button_RealTime
            // 
            this.button_RealTime.Name = "button_RealTime";
            this.button_RealTime.Size = new System.Drawing.Size(110, 25);
            this.button_RealTime.Text = "リアルタイム";
            this.button_RealTime.Click += new System.EventHandler(this.button_RealTime_Click);
            // 
            // button_Upload
            // 
            this.button_Upload.Name = "button_Upload";
            this.button_Upload.Size = new System.Drawing.Size(110, 25);
            this.button_Upload.Text = "即時アップロード";
            this.button_Upload.Visible = false;
            this.button_Upload.Click += new System.EventHandler(this.button_Upload_Click);
            // 
            // flowLayoutPanel_Buttons
            // 
            this.flowLayoutPanel_Buttons.Controls.Add(this.button_RecStart);
            this.flowLayoutPanel_Buttons.Controls.Add(this.button_CHRecStart);
            this.flowLayoutPanel_Buttons.Controls.Add(this.button_RecStop);
            this.flowLayoutPanel_Buttons.Controls.Add(this.button_DownLoad);
            this.flowLayoutPanel_Buttons.Controls.Add(this.button_Clock);
            this.flowLayoutPanel_Buttons.Controls.Add(this.button_RecoName);
            this.flowLayoutPanel_Buttons.Controls.Add(this.button_RecMode);
            this.flowLayoutPanel_Buttons.Controls.Add(this.button_RealTime);
            this.flowLayoutPanel_Buttons.Controls.Add(this.button_Upload);
            this.flowLayoutPanel_Buttons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.flowLayoutPanel_Buttons.Name = "flowLayoutPanel_Buttons";
            this.flowLayoutPanel_Buttons.Size = new System.Drawing.Size(384, 96);
            // 
            // numericUpDown_PANID
            // 
            this.numericUpDown_PANID.Hexadecimal = true;
            this.numericUpDown_PANID.Location = new System.Drawing.Point(10, 20);
            this.numericUpDown_PANID.Maximum = new decimal(new int[] { 0xFFFD, 0, 0, 0 });
            this.numericUpDown_PANID.Name = "numericUpDown_PANID";
            this.numericUpDown_PANID.Size = new System.Drawing.Size(80, 20);
            // 
            // button_PANID
            // 
            this.button_PANID.Location = new System.Drawing.Point(96, 18);
            this.button_PANID.Name = "button_PANID";
            this.button_PANID.Size = new System.Drawing.Size(110, 25);
            this.button_PANID.Text = "PAN ID設定";
            this.button_PANID.Click += new System.EventHandler(this.button_PANID_Click);
            // 
            // button_WLClear
            // 
            this.button_WLClear.Location = new System.Drawing.Point(212, 18);
            this.button_WLClear.Name = "button_WLClear";
            this.button_WLClear.Size = new System.Drawing.Size(110, 25);
            this.button_WLClear.Text = "登録解除";
            this.button_WLClear.Click += new System.EventHandler(this.button_WLClear_Click);
            // 
            // groupBox_Wireless
            // 
            this.groupBox_Wireless.Controls.Add(this.numericUpDown_PANID);
            this.groupBox_Wireless.Controls.Add(this.button_PANID);
            this.groupBox_Wireless.Controls.Add(this.button_WLClear);
            this.groupBox_Wireless.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.groupBox_Wireless.Name = "groupBox_Wireless";
            this.groupBox_Wireless.Size = new System.Drawing.Size(384, 52);
            this.groupBox_Wireless.Text = "無線";
            this.groupBox_Wireless.Visible = false;
            // 
            // label_Recording
            // 
            this.label_Recording.Dock = System.Windows.Forms.DockStyle.Right;
            this.label_Recording.ForeColor = System.Drawing.Color.Red;
            this.label_Recording.Name = "label_Recording";
            this.label_Recording.Size = new System.Drawing.Size(70, 30);
            this.label_Recording.Text = "● 記録中";
            this.label_Recording.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label_Recording.Visible = false;
            // 
            // Form_LogStickControlPanel_
            // 
            this.ClientSize = new System.Drawing.Size(384, 461);
            this.Controls.Add(this.controls_Infomation);
            this.Controls.Add(this.panel_Top);
            this.Controls.Add(this.groupBox_Wireless);
            this.Controls.Add(this.flowLayoutPanel_Buttons);
            this.Name = "Form_LogStickControlPanel_";
            this.Text = "ロガー操作パネル";
            this.Load += new System.EventHandler(this.Form_LogStickControlPanel__Load);
            this.panel_Top.ResumeLayout(false);
            this.flowLayoutPanel_Buttons.ResumeLayout(false);
            this.groupBox_Wireless.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label label_State;
        private Control_ClockLabel control_ClockLabel;
        private Controls_Infomation controls_Infomation;
        private System.Windows.Forms.Panel panel_Top;
        private System.Windows.Forms.Button button_RecStart;
        private System.Windows.Forms.Button button_CHRecStart;
        private System.Windows.Forms.Button button_RecStop;
        private System.Windows.Forms.Button button_DownLoad;
        private System.Windows.Forms.Button button_Clock;
        private System.Windows.Forms.Button button_RecoName;
        private System.Windows.Forms.Button button_RecMode;
        private System.Windows.Forms.Button button_RealTime;
        private System.Windows.Forms.Button button_Upload;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel_Buttons;
        private System.Windows.Forms.GroupBox groupBox_Wireless;
        private Control_NumericUpDownReverse numericUpDown_PANID;
        private System.Windows.Forms.Button button_PANID;
        private System.Windows.Forms.Button button_WLClear;
        private Control_BlinkingLabel label_Recording;
    }
}
