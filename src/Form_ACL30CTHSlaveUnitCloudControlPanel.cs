/*
 * Lists the slave units held in the cloud module's parameters, shows details for the selected one
 * and downloads data for one unit or for all of them. The module comes from
 * Form_CloudControlPanel.CloudModule through the ACL30CTHCloudModule property, and every list,
 * info and download step reads it there. Form_CloudControlPanel.OperationEnabled is set false
 * while this form is open and set back to true when it closes. The form also closes itself
 * whenever Form_Main raises StateActiveChange. Both download handlers follow the same order: lock
 * the controls, show the wait message, download, then restore and refresh in finally.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace QuaveZa
{
    public partial class Form_ACL30CTHSlaveUnitCloudControlPanel : Form
    {
        /// <summary>
        /// Cloud setting passed to the constructor and handed unchanged to both download calls.
        /// </summary>
        Class_CloudSettingOneParameter SelectedCloudSetting;

        public Form_ACL30CTHSlaveUnitCloudControlPanel( Class_CloudSettingOneParameter c_setting )
        {
            InitializeComponent();

            // Set false here and restored in the FormClosed handler, so these two must stay
            // paired.
            Form_CloudControlPanel.OperationEnabled = false;

            SelectedCloudSetting = c_setting;

            CloudListRefresh();
        }

        public Class_ACL30CTHCloudModule ACL30CTHCloudModule
        {
            get
            {
                // The as cast yields null when the shared module is some other type.
                return Form_CloudControlPanel.CloudModule as Class_ACL30CTHCloudModule;
            }
        }

        private void CloudListRefresh()
        {
            listBox_CloudList.Items.Clear();

            for (int i = 0; i < ACL30CTHCloudModule.LogStickParameter.Slave.Count; i++)
            {
                // Builds a two-digit, one-based label prefix; index 0 gives "01  ".
                string s = (i + 1).ToString("00") + "  ";

                // An unregistered slot shows "-". A registered slot shows its recognition name
                // when ReadFlag is set, or "データ無し" when it is not.
                if (ACL30CTHCloudModule.LogStickParameter.SlaveRegistration[i])
                {
                    if (ACL30CTHCloudModule.LogStickParameter.Slave[i].ReadFlag)
                    {
                        s += (string)ACL30CTHCloudModule.LogStickParameter.Slave[i].RecognitionName;
                    }
                    else
                    {
                        s += "データ無し";
                    }
                }
                else
                {
                    s += "-";
                }

                listBox_CloudList.Items.Add(s);
            }

            // Hooked only after the list is filled, so the selection set below already raises
            // InfoDisp through this handler.
            listBox_CloudList.SelectedIndexChanged += new EventHandler(ListBox_CloudList_SelectedIndexChanged);

            // With no registered slaves the first row is selected; otherwise the lowest registered
            // index is selected.
            if (ACL30CTHCloudModule.LogStickParameter.GetNumberRegisteredSlaveCount() == 0)
            {
                listBox_CloudList.SelectedIndex = 0;
            }
            else
            {
                for (int i = 0; i < ACL30CTHCloudModule.LogStickParameter.SlaveRegistration.Count; i++)
                {
                    if (ACL30CTHCloudModule.LogStickParameter.SlaveRegistration[i])
                    {
                        listBox_CloudList.SelectedIndex = i;
                        break;
                    }
                }
            }

            InfoDisp();
        }

        private void ListBox_CloudList_SelectedIndexChanged(object sender, EventArgs e)
        {
            InfoDisp();
        }

        private void Form_CloudControlPanel_Load(object sender, EventArgs e)
        {
            Icon = Class_AppStatus.AppIcon;

            Form_Main.StateActiveChange += new EventHandler(Form_LogStickControlPanel__StateActiveChange);
        }

        void Form_LogStickControlPanel__StateActiveChange(object sender, EventArgs e)
        {
            Close();
        }

        private void InfoDisp()
        {
            try
            {
                controls_Infomation1.Enabled = true;
                button_download.Enabled = true;

                // Any exception here, including a null module, is swallowed. The controls then
                // keep the enabled state set just above.
                controls_Infomation1.InfomationSet(ACL30CTHCloudModule.SlaveInfomation(SelectedCH), 70);

                button_download.Enabled = GetDownloadEnabled(SelectedCH);
            }
            catch
            {
            }
        }

        private bool GetDownloadEnabled( int ch )
        {
            // Returns true only for a registered slave whose RecPoint is above zero; a registered
            // slave with RecPoint 0 gives false.
            if( !ACL30CTHCloudModule.LogStickParameter.SlaveRegistration[SelectedCH] )
            {
                return false;
            }

            return ACL30CTHCloudModule.LogStickParameter.Slave[SelectedCH].RecCondition.RecPoint > 0;
        }

        private int SelectedCH
        {
            get
            {
                try
                {
                    // Forcing index 0 when nothing is selected raises SelectedIndexChanged, which
                    // runs InfoDisp again.
                    if (listBox_CloudList.SelectedIndex < 0)
                    {
                        listBox_CloudList.SelectedIndex = 0;
                    }

                    return listBox_CloudList.SelectedIndex;
                }
                catch
                {
                }
                // Any failure reading the selection falls back to channel 0.
                return 0;
            }
        }

        private void button_download_Click(object sender, EventArgs e)
        {
            MyControls = false;
            Form_WaitMessage.CommunicationStart_DataDownload();

            try
            {
                if( !ACL30CTHCloudModule.DataDownload( SelectedCloudSetting, SelectedCH ) )
                {
                    // On failure with no network, returns without the error box. The finally block
                    // still runs on both return paths.
                    if( !Form_CloudControlPanel.NetworkAvailableCheck() )
                    {
                        return;
                    }
                    MessageBox.Show("ダウンロードできませんでした", "ダウンロード", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    return;
                }

                ACL30CTHCloudModule.ACL30CTHModule.Form_DownloadData_Show( SelectedCH );
            }
            catch
            {
            }
            finally
            {
                // Runs on success, on failure and on swallowed exceptions: it ends the wait
                // message, unlocks the controls, then refreshes the info and raises the form.
                Form_WaitMessage.CommunicationEnd();
                MyControls = true;

                InfoDisp();
                MoveToForeground();
            }
        }

        public void MoveToForeground()
        {
            // Pending messages are processed before and after showing, so the form is drawn and
            // raised after the modal work.
            Application.DoEvents();
            Show();
            BringToFront();
            Application.DoEvents();
        }

        private void Form_CloudControlPanel_SizeChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Write-only switch that sets the cursor and the Enabled state of each top-level control;
        /// controls inside a group box follow their container.
        /// </summary>
        protected bool MyControls
        {
            set
            {
                if (value)
                {
                    Cursor = Cursors.Default;
                }
                else
                {
                    Cursor = Cursors.WaitCursor;
                }

                foreach (Control c in Controls)
                {
                    c.Enabled = value;
                }
            }
        }

        private void Form_ACL30CTHSlaveUnitCloudControlPanel_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Removing a new delegate with the same target and method detaches the handler added
            // in Load.
            Form_Main.StateActiveChange -= new EventHandler(Form_LogStickControlPanel__StateActiveChange);
            Form_CloudControlPanel.OperationEnabled = true;
        }

        private void button_all_download_Click(object sender, EventArgs e)
        {
            MyControls = false;
            Form_WaitMessage.CommunicationStart_DataDownload();

            try
            {
                // Same pattern as the single download, but over all slaves, and it shows the
                // all-data form with a fixed title.
                if( !ACL30CTHCloudModule.AllDataDownload( SelectedCloudSetting ) )
                {
                    if( !Form_CloudControlPanel.NetworkAvailableCheck() )
                    {
                        return;
                    }
                    MessageBox.Show("ダウンロードできませんでした", "ダウンロード", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    return;
                }

                ACL30CTHCloudModule.ACL30CTHModule.Form_AllDownloadData_Show( "クラウド\u3000ダウンロードデータ" );
            }
            catch
            {
            }
            finally
            {
                Form_WaitMessage.CommunicationEnd();
                MyControls = true;

                InfoDisp();
                MoveToForeground();
            }
        }
    }
}
