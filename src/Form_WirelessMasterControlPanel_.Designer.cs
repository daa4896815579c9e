namespace QuaveZa
{
    partial class Form_WirelessMasterControlPanel_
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
            this.control_MusenParentCommuStatLamp = new QuaveZa.Control_MusenParentCommuStatLamp();
            this.button_Slave = new System.Windows.Forms.Button();
            this.button_RegClear = new System.Windows.Forms.Button();
            this.button_Clock = new System.Windows.Forms.Button();
            this.button_MasterName = new System.Windows.Forms.Button();
            this.button_PANID = new System.Windows.Forms.Button();
            this.button_Cloud = new System.Windows.Forms.Button();
            this.button_InitAll = new System.Windows.Forms.Button();
            this.flowLayoutPanel_Buttons = new System.Windows.Forms.FlowLayoutPanel();
            this.panel_Top.SuspendLayout();
            this.flowLayoutPanel_Buttons.SuspendLayout();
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
            // control_MusenParentCommuStatLamp
            // 
            this.control_MusenParentCommuStatLamp.Dock = System.Windows.Forms.DockStyle.Left;
            this.control_MusenParentCommuStatLamp.Name = "control_MusenParentCommuStatLamp";
            this.control_MusenParentCommuStatLamp.Size = new System.Drawing.Size(30, 30);
            // 
            // panel_Top
            // 
            this.panel_Top.Controls.Add(this.label_State);
            this.panel_Top.Controls.Add(this.control_ClockLabel);
            this.panel_Top.Controls.Add(this.control_MusenParentCommuStatLamp);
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
            // button_Slave
            // 
            this.button_Slave.Name = "button_Slave";
            this.button_Slave.Size = new System.Drawing.Size(120, 25);
            this.button_Slave.Text = "子機・ダウンロード";
            this.button_Slave.Click += new System.EventHandler(this.button_Slave_Click);
            // 
            // button_RegClear
            // 
            this.button_RegClear.Name = "button_RegClear";
            this.button_RegClear.Size = new System.Drawing.Size(120, 25);
            this.button_RegClear.Text = "登録削除";
            this.button_RegClear.Click += new System.EventHandler(this.button_RegClear_Click);
            // 
            // button_Clock
            // 
            this.button_Clock.Name = "button_Clock";
            this.button_Clock.Size = new System.Drawing.Size(120, 25);
            this.button_Clock.Text = "時計設定";
            this.button_Clock.Click += new System.EventHandler(this.button_Clock_Click);
            // 
            // button_MasterName
            // 
            this.button_MasterName.Name = "button_MasterName";
            this.button_MasterName.Size = new System.Drawing.Size(120, 25);
            this.button_MasterName.Text = "親機名称";
            this.button_MasterName.Click += new System.EventHandler(this.button_MasterName_Click);
            // 
            // button_PANID
            // 
            this.button_PANID.Name = "button_PANID";
            this.button_PANID.Size = new System.Drawing.Size(120, 25);
            this.button_PANID.Text = "PAN ID";
            this.button_PANID.Click += new System.EventHandler(this.button_PANID_Click);
            // 
            // button_Cloud
            // 
            this.button_Cloud.Name = "button_Cloud";
            this.button_Cloud.Size = new System.Drawing.Size(120, 25);
            this.button_Cloud.Text = "クラウド設定";
            this.button_Cloud.Click += new System.EventHandler(this.button_Cloud_Click);
            // 
            // button_InitAll
            // 
            this.button_InitAll.Name = "button_InitAll";
            this.button_InitAll.Size = new System.Drawing.Size(120, 25);
            this.button_InitAll.Text = "初期化";
            this.button_InitAll.Click += new System.EventHandler(this.button_InitAll_Click);
            // 
            // flowLayoutPanel_Buttons
            // 
            this.flowLayoutPanel_Buttons.Controls.Add(this.button_Slave);
            this.flowLayoutPanel_Buttons.Controls.Add(this.button_RegClear);
            this.flowLayoutPanel_Buttons.Controls.Add(this.button_Clock);
            this.flowLayoutPanel_Buttons.Controls.Add(this.button_MasterName);
            this.flowLayoutPanel_Buttons.Controls.Add(this.button_PANID);
            this.flowLayoutPanel_Buttons.Controls.Add(this.button_Cloud);
            this.flowLayoutPanel_Buttons.Controls.Add(this.button_InitAll);
            this.flowLayoutPanel_Buttons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.flowLayoutPanel_Buttons.Name = "flowLayoutPanel_Buttons";
            this.flowLayoutPanel_Buttons.Size = new System.Drawing.Size(384, 96);
            // 
            // Form_WirelessMasterControlPanel_
            // 
            this.ClientSize = new System.Drawing.Size(384, 461);
            this.Controls.Add(this.controls_Infomation);
            this.Controls.Add(this.panel_Top);
            this.Controls.Add(this.flowLayoutPanel_Buttons);
            this.Name = "Form_WirelessMasterControlPanel_";
            this.Text = "無線親機操作パネル";
            this.Load += new System.EventHandler(this.Form_WirelessMasterControlPanel__Load);
            this.panel_Top.ResumeLayout(false);
            this.flowLayoutPanel_Buttons.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label label_State;
        private Control_ClockLabel control_ClockLabel;
        private Controls_Infomation controls_Infomation;
        private System.Windows.Forms.Panel panel_Top;
        private Control_MusenParentCommuStatLamp control_MusenParentCommuStatLamp;
        private System.Windows.Forms.Button button_Slave;
        private System.Windows.Forms.Button button_RegClear;
        private System.Windows.Forms.Button button_Clock;
        private System.Windows.Forms.Button button_MasterName;
        private System.Windows.Forms.Button button_PANID;
        private System.Windows.Forms.Button button_Cloud;
        private System.Windows.Forms.Button button_InitAll;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel_Buttons;
    }
}
