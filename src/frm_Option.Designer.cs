namespace QuaveZa
{
    partial class frm_Option
    {
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.ClientSize = new System.Drawing.Size(284, 261);
            this.Name = "frm_Option";
            this.Text = "Option";
            this.ResumeLayout(false);
        }
    }
}
