/*
 * Shows a version dialog whose text is built from the product version stored in the running
 * assembly's file version information.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using System.Diagnostics;

namespace QuaveZa
{
    public partial class Form_Version : Form
    {
        public Form_Version()
        {
            InitializeComponent();
            this.Icon = Class_AppStatus.AppIcon;
            label_AppVersion.Text = "ｱﾌﾟﾘｹｰｼｮﾝｿﾌﾄ ﾊﾞｰｼﾞｮﾝ  " + MyAppVer;
        }
        //-----------------------------------------------------------

        public string MyAppName
        {
            get
            {
                // Return the product name and version.
                return FileVersionInfo.ProductName + ' ' + MyAppVer;
            }
        }

        public string MyAppVer
        {
            get
            {
                string[] versi = FileVersionInfo.ProductVersion.Split('.');
                return 'v' + versi[0] + '.' + versi[1] + versi[2];
            }
        }

        private FileVersionInfo FileVersionInfo
        {

            get
            {
                // The version information is read from the assembly file again on every access.
                return System.Diagnostics.FileVersionInfo.GetVersionInfo(System.Reflection.Assembly.GetExecutingAssembly().Location);
            }
        }

        private void button_OK_Click(object sender, EventArgs e)
        {
            Close();
        }
    }

}
