namespace QuaveZa
{
    partial class Form_Main
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージド リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。
        /// このメソッドの内容をコード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.menuStrip_Main = new System.Windows.Forms.MenuStrip();
            this.ToolStripMenuItem_File = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_FileOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.ToolStripMenuItem_End = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_Tool = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_Setting = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_Window = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_TileVertical = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_Cascade = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_Version = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_AppVersion = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_TORVERELWebPage = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_DispControlPanel = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_DispCloudControlPanel = new System.Windows.Forms.ToolStripMenuItem();
            this.CommMonitorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStrip_Main.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip_Main
            // 
            this.menuStrip_Main.BackColor = System.Drawing.SystemColors.Control;
            this.menuStrip_Main.Font = new System.Drawing.Font("Yu Gothic UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.menuStrip_Main.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItem_File,
            this.toolStripMenuItem_Tool,
            this.ToolStripMenuItem_Window,
            this.ToolStripMenuItem_Version,
            this.ToolStripMenuItem_DispControlPanel,
            this.ToolStripMenuItem_DispCloudControlPanel,
            this.CommMonitorToolStripMenuItem});
            this.menuStrip_Main.Location = new System.Drawing.Point(0, 0);
            this.menuStrip_Main.Name = "menuStrip_Main";
            this.menuStrip_Main.Padding = new System.Windows.Forms.Padding(7, 2, 0, 2);
            this.menuStrip_Main.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.menuStrip_Main.Size = new System.Drawing.Size(915, 24);
            this.menuStrip_Main.TabIndex = 1;
            this.menuStrip_Main.Text = "menuStrip1";
            this.menuStrip_Main.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.menuStrip1_ItemClicked);
            // 
            // ToolStripMenuItem_File
            // 
            this.ToolStripMenuItem_File.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItem_FileOpen,
            this.toolStripSeparator1,
            this.ToolStripMenuItem_End});
            this.ToolStripMenuItem_File.Name = "ToolStripMenuItem_File";
            this.ToolStripMenuItem_File.ShortcutKeyDisplayString = "";
            this.ToolStripMenuItem_File.Size = new System.Drawing.Size(67, 20);
            this.ToolStripMenuItem_File.Text = "ファイル(&F)";
            // 
            // ToolStripMenuItem_FileOpen
            // 
            this.ToolStripMenuItem_FileOpen.Name = "ToolStripMenuItem_FileOpen";
            this.ToolStripMenuItem_FileOpen.Size = new System.Drawing.Size(179, 22);
            this.ToolStripMenuItem_FileOpen.Text = "データファイルを開く(&O)";
            this.ToolStripMenuItem_FileOpen.Click += new System.EventHandler(this.ToolStripMenuItem_FileOpen_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(176, 6);
            // 
            // ToolStripMenuItem_End
            // 
            this.ToolStripMenuItem_End.Name = "ToolStripMenuItem_End";
            this.ToolStripMenuItem_End.Size = new System.Drawing.Size(179, 22);
            this.ToolStripMenuItem_End.Text = "終了(&X)";
            this.ToolStripMenuItem_End.Click += new System.EventHandler(this.ToolStripMenuItem_End_Click);
            // 
            // toolStripMenuItem_Tool
            // 
            this.toolStripMenuItem_Tool.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem_Setting});
            this.toolStripMenuItem_Tool.Name = "toolStripMenuItem_Tool";
            this.toolStripMenuItem_Tool.Size = new System.Drawing.Size(60, 20);
            this.toolStripMenuItem_Tool.Text = "ツール(&T)";
            this.toolStripMenuItem_Tool.Click += new System.EventHandler(this.toolStripMenuItem_Tool_Click);
            // 
            // toolStripMenuItem_Setting
            // 
            this.toolStripMenuItem_Setting.Name = "toolStripMenuItem_Setting";
            this.toolStripMenuItem_Setting.Size = new System.Drawing.Size(152, 22);
            this.toolStripMenuItem_Setting.Text = "設定(&S)";
            this.toolStripMenuItem_Setting.Click += new System.EventHandler(this.toolStripMenuItem_Setting_Click);
            // 
            // ToolStripMenuItem_Window
            // 
            this.ToolStripMenuItem_Window.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItem_TileVertical,
            this.ToolStripMenuItem_Cascade});
            this.ToolStripMenuItem_Window.Name = "ToolStripMenuItem_Window";
            this.ToolStripMenuItem_Window.Size = new System.Drawing.Size(80, 20);
            this.ToolStripMenuItem_Window.Text = "ウィンドウ(&W)";
            // 
            // ToolStripMenuItem_TileVertical
            // 
            this.ToolStripMenuItem_TileVertical.Name = "ToolStripMenuItem_TileVertical";
            this.ToolStripMenuItem_TileVertical.Size = new System.Drawing.Size(146, 22);
            this.ToolStripMenuItem_TileVertical.Text = "整列(&T)";
            this.ToolStripMenuItem_TileVertical.Click += new System.EventHandler(this.ToolStripMenuItem_TileVertical_Click_1);
            // 
            // ToolStripMenuItem_Cascade
            // 
            this.ToolStripMenuItem_Cascade.Name = "ToolStripMenuItem_Cascade";
            this.ToolStripMenuItem_Cascade.Size = new System.Drawing.Size(146, 22);
            this.ToolStripMenuItem_Cascade.Text = "重ねて表示(&D)";
            this.ToolStripMenuItem_Cascade.Click += new System.EventHandler(this.ToolStripMenuItem_Cascade_Click);
            // 
            // ToolStripMenuItem_Version
            // 
            this.ToolStripMenuItem_Version.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItem_AppVersion,
            this.ToolStripMenuItem_TORVERELWebPage});
            this.ToolStripMenuItem_Version.Name = "ToolStripMenuItem_Version";
            this.ToolStripMenuItem_Version.Size = new System.Drawing.Size(78, 20);
            this.ToolStripMenuItem_Version.Text = "バージョン(&V)";
            // 
            // ToolStripMenuItem_AppVersion
            // 
            this.ToolStripMenuItem_AppVersion.Name = "ToolStripMenuItem_AppVersion";
            this.ToolStripMenuItem_AppVersion.Size = new System.Drawing.Size(202, 22);
            this.ToolStripMenuItem_AppVersion.Text = "アプリケーションバージョン(&V)";
            this.ToolStripMenuItem_AppVersion.Click += new System.EventHandler(this.ToolStripMenuItem_AppVersion_Click);
            // 
            // ToolStripMenuItem_TORVERELWebPage
            // 
            this.ToolStripMenuItem_TORVERELWebPage.Name = "ToolStripMenuItem_TORVERELWebPage";
            this.ToolStripMenuItem_TORVERELWebPage.Size = new System.Drawing.Size(202, 22);
            this.ToolStripMenuItem_TORVERELWebPage.Text = "TORVEREL Webページ(&W)";
            this.ToolStripMenuItem_TORVERELWebPage.Click += new System.EventHandler(this.ToolStripMenuItem_TORVERELWebPage_Click);
            // 
            // ToolStripMenuItem_DispControlPanel
            // 
            this.ToolStripMenuItem_DispControlPanel.Name = "ToolStripMenuItem_DispControlPanel";
            this.ToolStripMenuItem_DispControlPanel.Size = new System.Drawing.Size(111, 20);
            this.ToolStripMenuItem_DispControlPanel.Text = "操作パネル表示(&L)";
            this.ToolStripMenuItem_DispControlPanel.Click += new System.EventHandler(this.ToolStripMenuItem_DispControlPanel_Click);
            // 
            // ToolStripMenuItem_DispCloudControlPanel
            // 
            this.ToolStripMenuItem_DispCloudControlPanel.Name = "ToolStripMenuItem_DispCloudControlPanel";
            this.ToolStripMenuItem_DispCloudControlPanel.Size = new System.Drawing.Size(146, 20);
            this.ToolStripMenuItem_DispCloudControlPanel.Text = "クラウド操作パネル表示(&C)";
            this.ToolStripMenuItem_DispCloudControlPanel.Click += new System.EventHandler(this.ToolStripMenuItem_DispCloudControlPanel_Click);
            // 
            // CommMonitorToolStripMenuItem
            // 
            this.CommMonitorToolStripMenuItem.Name = "CommMonitorToolStripMenuItem";
            this.CommMonitorToolStripMenuItem.Size = new System.Drawing.Size(121, 20);
            this.CommMonitorToolStripMenuItem.Text = "通信モニター表示(&M)";
            this.CommMonitorToolStripMenuItem.Click += new System.EventHandler(this.CommMonitorToolStripMenuItem_Click);
            // 
            // Form_Main
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(915, 608);
            this.Controls.Add(this.menuStrip_Main);
            this.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.IsMdiContainer = true;
            this.MainMenuStrip = this.menuStrip_Main;
            this.Name = "Form_Main";
            this.Text = "QuaveZa Controller";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Form_Main_FormClosed);
            this.Load += new System.EventHandler(this.Form_Main_Load);
            this.menuStrip_Main.ResumeLayout(false);
            this.menuStrip_Main.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public System.Windows.Forms.MenuStrip menuStrip_Main;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_File;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_FileOpen;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_End;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_Window;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_Version;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_DispControlPanel;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_Cascade;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_AppVersion;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_TORVERELWebPage;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_Tool;
        public System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_Setting;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_TileVertical;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_DispCloudControlPanel;
        private System.Windows.Forms.ToolStripMenuItem CommMonitorToolStripMenuItem;
    }
}
