/*
 * Connects to one model of current logger over a serial port, queues its device commands and turns
 * its state into measurement containers and display rows. ConectCheck opens the port at 115200
 * baud and runs the identification command at once, and DetachCheck later watches that port. Most
 * operations chain command units into a Class_AllCommunicationParameter, attach the optional
 * completion handler and enqueue it on CommunicationQueue, while the Compulsion_ methods run their
 * exchange immediately through Start_Compulsion. All device state lives in the one
 * Class_LogStickParameter returned by LogStickParameter, which the commands are built from and
 * which the Infomation rows and the data containers read. GetNewAllData builds a container of one
 * current channel, or three channels in inspection mode, and ACL10CAddOneData fills those channels
 * by the index constants.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace QuaveZa {
    /// <summary>
    /// Implements Interface_ControlModule for this logger model; the interface members with empty
    /// bodies or constant false results are ones this module does not carry out.
    /// </summary>
    public class Class_ACL10CModule : Interface_ControlModule {

        #region パーツの番号定義

        /// <summary>
        /// 電流
        /// </summary>
        private const int Index_Current = 0;

        /// <summary>
        /// ACMレンジ
        /// </summary>
        private const int Index_ACMRANGE = 1;

        /// <summary>
        /// 補正前電流
        /// </summary>
        private const int Index_OriginalCurrent = 2;

        /// <summary>
        /// 電池(外部)電圧の下限値
        /// </summary>
        private static readonly decimal VoltageLimit = 5.5M;

        #endregion

        #region パーツクラス定義

        /// <summary>
        /// MODEL_NAME is the key both GetNewAllData and GetDataForm compare against the stored
        /// model name, so a derived class that overrides it changes which data those methods accept
        /// and otherwise return null for.
        /// </summary>
        protected virtual string MODEL_NAME { get { return "BELRILIX･MS ACMﾛｶﾞｰ"; } }
        /// <summary>
        /// Defaults to MODEL_NAME unless overridden; it is passed with the other two names to the
        /// identification command 00.
        /// </summary>
        protected virtual string PDF_MODEL_NAME { get { return MODEL_NAME; } }
        /// <summary>
        /// Sent to command 00 together with MODEL_NAME and PDF_MODEL_NAME, both on connect and in
        /// the information pack.
        /// </summary>
        protected virtual string COMMAND_MODEL_NAME { get { return "ACL10-C"; } }

        #endregion

        #region 固定値定義

        /// <summary>
        /// ACMの表示最少桁
        /// </summary>
        public const int MinimumDigit_ACM = -5;

        #endregion

        /// <summary>
        /// The only state object of this module; SetNewParameter replaces it wholesale, so a
        /// reference obtained earlier keeps pointing at the old instance.
        /// </summary>
        private Class_LogStickParameter __LogStickParameter;
        /// <summary>
        /// Null until ConectCheck succeeds, and set back to null by DetachCheck once the port is
        /// gone; DetachCheck treats null as nothing attached.
        /// </summary>
        private Class_SerialPortSettings ComSettings = null;

        /// <summary>
        /// GetNewAllData reads only the length of this array to decide the channel count, 3 in
        /// inspection mode and 1 otherwise; the units actually stored come from literals there. It
        /// is rebuilt on each read, so a change of InspectionMode affects the next container
        /// created.
        /// </summary>
        private string[] ValueUnit {
            get {
                if (Class_AppStatus.InspectionMode) return new string[] { "uA", "", "uA" };
                return new string[] { "uA" };
            }
        }

        /// <summary>
        /// Runs SetNewParameter so LogStickParameter is never null once the module exists.
        /// </summary>
        public Class_ACL10CModule() {
            SetNewParameter();
        }

        #region Interface_ControlModule

        public bool CloudFunction { get { return false; } }
        public bool WirelessFunction { get { return false; } }
        public bool RecModeEnabled { get { return true; } }
        /// <summary>
        /// Strict comparison against 5.5: a reading of exactly 5.5 V fails, 5.6 V passes.
        /// </summary>
        private bool BatteryOK { get { return (LogStickParameter.BatteryLevel > VoltageLimit); } }
        /// <summary>
        /// Strict comparison: 10 % fails, 11 % passes.
        /// </summary>
        private bool InternalBatteryOK { get { return (LogStickParameter.PercentOfInternalBattery > 10); } }
        /// <summary>
        /// Recording may start only with both batteries above their limits and the status not
        /// flagged as low voltage; the battery error row is shown whenever this is false.
        /// </summary>
        public bool RecStartOK { get { return BatteryOK && InternalBatteryOK && (LogStickParameter.Status_.LowVoltage == false); } }
        public bool LTEBatteryOK { get { return false; } }
        /// <summary>
        /// True when there is nothing left to fetch, either because the data is already marked
        /// downloaded or because no points were recorded (RecPoint of zero or less).
        /// </summary>
        public bool DownloadOK { get { return LogStickParameter.RecCondition.DownLoaded || (LogStickParameter.RecCondition.RecPoint <= 0); } }

        public Class_LogStickParameter LogStickParameter {
            get { return this.__LogStickParameter; }
        }
        public void SetNewParameter() {
            this.__LogStickParameter = this.GetNewParameter();
        }
        public Class_LogStickParameter GetNewParameter() {
            // The nested initializers set members on the RecCondition and HardInfomation objects
            // the constructor already made, rather than creating new ones; defaults are a 2 s
            // minimum interval, 60000 maximum points and CSV output.
            return new Class_LogStickParameter() {
                MinIntervalSec = 2,
                RecCondition = { RecMaxPoint = 60000 },
				Alarm = null,
                HardInfomation = { PDF_Save = false }
            };
        }

        public void RefreshRealTimeData(Class_Interval interval, Class_Parameter_Alarm alarm) {
            // The real-time container starts at the current time with a loop count of 0;
            // GetNewAllDataWithInfo returns null if the stored model name is not MODEL_NAME.
            this.LogStickParameter.RealTimeData = GetNewAllDataWithInfo(interval, DateTime.Now, 0);
            this.LogStickParameter.RealTimeData.DataInfomation.Title = "リアルタイムデータ";
        }

        private void RefreshDownloadData() {
            // The download container takes its interval, start time and loop count from the
            // recording conditions last read from the device, so the information pack should have
            // run first.
            this.LogStickParameter.DownLoadData = GetNewAllDataWithInfo(LogStickParameter.RecCondition.Interval, LogStickParameter.RecCondition.RecStartDateTime, LogStickParameter.RecCondition.LoopCount);
            this.LogStickParameter.DownLoadData.DataInfomation.Title = "ダウンロードデータ";
        }
        
        /// <summary>
        /// Copies the identity fields from LogStickParameter into a fresh info object and hands it,
        /// with ValueUnit, to GetNewAllData; the result is null unless identification stored
        /// MODEL_NAME in HardInfomation.ModelName.
        /// </summary>
        private Class_AllData GetNewAllDataWithInfo(Class_Interval interval, DateTime recstart_datetime, int loopcount) {
            Class_DataInfomation a = new Class_DataInfomation();
            a.RecognitionName = (string)this.LogStickParameter.RecognitionName;
            a.ModelNeme = this.LogStickParameter.HardInfomation.ModelName;
            a.Version = this.LogStickParameter.HardInfomation.VersionStr;
            a.Interval = interval;
            a.LoopCount = loopcount;
            a.RecStartDateTime = recstart_datetime;
            return this.GetNewAllData(a, this.ValueUnit);
        }

        /// <summary>
        /// Builds a container whose channel count is the length of the array; the titles in the
        /// array are not read. Returns null when the info belongs to another model.
        /// </summary>
        public Class_AllData GetNewAllData(Class_DataInfomation d_info, string[] value_unit_titile) {
            if (d_info.ModelNeme != MODEL_NAME) return null;
            // The file format follows the PDF flag that ConectCheck stores: PDF when set, CSV
            // otherwise.
            d_info.FileSaveMode = this.LogStickParameter.HardInfomation.PDF_Save ? Enum_FileSaveMode.PDF : Enum_FileSaveMode.CSV;
            d_info.NumberTitle = "番号";
            d_info.DateAndTimeTitle = "日時";
            d_info.ReferenceTitle = "備考";
            // The container and each channel get their own deep copy of the info, so later
            // per-channel edits below do not leak into the container or into other channels.
            Class_AllData r_value = new Class_AllData(d_info.GetDeepCopy());
            for (int f = 0; f < value_unit_titile.Length; f++) r_value.Add(new Class_Data(d_info.GetDeepCopy()));
            // Channel 0 is the corrected current, in uA, displayed from -120 to 120 with a minimum
            // digit of -5.
            r_value[Index_Current].DataInfomation.SetValue(d_info);
            r_value[Index_Current].DataInfomation.ValueUnit = "uA";
            r_value[Index_Current].DataInfomation.ValueName = "電流";
            r_value[Index_Current].DataInfomation.MaxValue = 120;
            r_value[Index_Current].DataInfomation.MinValue = -120;
            r_value[Index_Current].DataInfomation.MinimumDigit = -5;
            // The extra channels use indexes 1 and 2, so this branch expects at least three
            // entries; ValueUnit only ever gives lengths 1 or 3.
            if (1 < value_unit_titile.Length) {
                r_value[Index_ACMRANGE].DataInfomation.SetValue(d_info);
                r_value[Index_OriginalCurrent].DataInfomation.SetValue(d_info);
                r_value[Index_ACMRANGE].DataInfomation.ValueUnit = "";
                r_value[Index_OriginalCurrent].DataInfomation.ValueUnit = "uA";
                r_value[Index_ACMRANGE].DataInfomation.ValueName = "ＡＣＭレンジ";
                r_value[Index_OriginalCurrent].DataInfomation.ValueName = "電流補正前";
                // The range channel holds whole numbers from 1 to 4, and the uncorrected current
                // keeps the ±120 uA span with a finer minimum digit of -8.
                r_value[Index_ACMRANGE].DataInfomation.MaxValue = 4;
                r_value[Index_ACMRANGE].DataInfomation.MinValue = 1;
                r_value[Index_OriginalCurrent].DataInfomation.MaxValue = 120;
                r_value[Index_OriginalCurrent].DataInfomation.MinValue = -120;
                r_value[Index_ACMRANGE].DataInfomation.MinimumDigit = 0;
                r_value[Index_OriginalCurrent].DataInfomation.MinimumDigit = -8;
            }
            return r_value;
        }

        public void Form_DownloadData_Show() {
            // A download with no points opens no window.
            if (this.LogStickParameter.DownLoadData.DataCount <= 0) return;
            // GetDataForm returns null for data of another model, so this relies on DownLoadData
            // having been built under MODEL_NAME.
            this.GetDataForm(this.LogStickParameter.DownLoadData).Show();
        }

        /// <summary>
        /// Appends one reading: the corrected current always goes to channel 0, and in inspection
        /// mode the range and the uncorrected current go to channels 1 and 2. The container must
        /// have been built while InspectionMode had the same value, or indexes 1 and 2 will not
        /// exist.
        /// </summary>
        public static void ACL10CAddOneData(Class_CorrectionValue CorrectionValue, Class_AllData ACMData, Class_OneACL10CTHReadData r_data) {
            Class_ACL10CTHModule.AddOneData_ACM(CorrectionValue, ACMData[Index_Current], r_data);
            if (Class_AppStatus.InspectionMode) {
                Class_ACL10CTHModule.AddOneData_ACMRange(ACMData[Index_ACMRANGE], r_data);
                Class_ACL10CTHModule.AddOneData_OriginalACM(ACMData[Index_OriginalCurrent], r_data);
            }
        }

        /// <summary>
        /// Returns true only when the port opens and the device answers identification as this
        /// model; the PDF flag is stored before any of that, even when the check fails.
        /// </summary>
        public bool ConectCheck(Class_FT232R_Status fs, bool pdf_enabled) {
            this.LogStickParameter.HardInfomation.PDF_Save = pdf_enabled;
            try {
                // PortNumber is converted to the settings type by an explicit cast before the port
                // is opened.
                Class_SerialPortSettings sps = (Class_SerialPortSettings)fs.PortNumber;
                // The port is opened at 115200 baud.
                Class_CommunicationUnit.PortOpen(sps.GetCommunicationSerialPort(115200));
                if (Class_CommunicationUnit.PortIsOpen) {
                    // Identification runs synchronously here, so its success is known before this
                    // method returns.
                    if (this.Compulsion_GetConnectHardName()) {
                        // The settings are kept so DetachCheck can later test whether this port
                        // still exists.
                        this.ComSettings = sps;
                        return true;
                    }
                    // A device that opens but does not identify as this model leaves the port
                    // closed again.
                    Class_CommunicationUnit.PortClose();
                }
            } catch { }
            return false;
        }
        /// <summary>
        /// Returns true when nothing is attached, either because no connection was made or because
        /// the remembered port no longer exists.
        /// </summary>
        public bool DetachCheck() {
            if (this.ComSettings == null) return true;
            // The settings are cast to the port name string for the existence check.
            bool r_value = Control_SafeSerialPort.ComPortExistCheck((string)this.ComSettings);
            if (r_value == false) {
                // Clearing the settings makes every later call return true at once without
                // checking the port again.
                this.ComSettings = null;
            }
            return (r_value == false);
        }
        /// <summary>
        /// Runs command 00 synchronously with the three model names and reports whether the
        /// exchange completed normally; the command is cast to the pack type so it can be run on
        /// its own.
        /// </summary>
        public bool Compulsion_GetConnectHardName() {
            Class_AllCommunicationParameter ACP = (Class_AllCommunicationParameter)(Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_00.GetCommand_(this.LogStickParameter, MODEL_NAME, PDF_MODEL_NAME, COMMAND_MODEL_NAME);
            Class_CommunicationUnit.Start_Compulsion(ACP);
            return ACP.CompletedNormally;
        }

        /// <summary>
        /// Reads one real-time sample synchronously through command 33 into a new row stamped with
        /// the given time. A failed exchange still appends the row, marked Invalid, so the gap
        /// shows as an invalid point at that time.
        /// </summary>
        public void Compulsion_AddRealData(DateTime MeasurementTime) {
            Class_OneACL10CTHReadData new_row = new Class_OneACL10CTHReadData();
            new_row.ReadDateTime = MeasurementTime;
            Class_AllCommunicationParameter ACP = new Class_AllCommunicationParameter();
            ACP += (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_33.GetCommand_(new_row);
            Class_CommunicationUnit.Start_Compulsion(ACP);
            new_row.DataType = ACP.CompletedNormally ? ENUM_DataListRowType.Value : ENUM_DataListRowType.Invalid;
            ACL10CAddOneData(this.LogStickParameter.CorrectionValue, this.LogStickParameter.RealTimeData, new_row);
        }

        /// <summary>
        /// Queues the full information pack at the caller's priority; a null handler just means no
        /// completion callback.
        /// </summary>
        public void AddQueue_GetInfomation(ComminicationCompletedEventHandler _EventHandler_, Enum_Priority pri) {
            Class_AllCommunicationParameter ACP = this.GetCommandPack_Infomation(this.LogStickParameter);
            if (_EventHandler_ != null) ACP.ComminicationCompleted += _EventHandler_;
            CommunicationQueue.AddQueue(ACP, pri);
        }
        /// <summary>
        /// RefreshDownloadData must run first so that command 21 fills a fresh DownLoadData built
        /// from the current recording conditions; it is told to write into the current channel,
        /// index 0. The job is queued with progress display.
        /// </summary>
        public void AddQueue_DownLoad(ComminicationCompletedEventHandler _EventHandler_) {
            this.RefreshDownloadData();
            Class_AllCommunicationParameter ACP = new Class_AllCommunicationParameter();
            ACP += CommandACL10C_21.Get_Communication_Parameter(this.LogStickParameter, Index_Current);
            if (_EventHandler_ != null) ACP.ComminicationCompleted += _EventHandler_;
            CommunicationQueue.AddQueueWithProgress(ACP, "ダウンロード");
        }

        /// <summary>
        /// Queues command 48 alone at high priority to mark the recorded data as downloaded on the
        /// device.
        /// </summary>
        public void AddQueue_SetDownloadedFlag(ComminicationCompletedEventHandler _EventHandler_) {
            Class_AllCommunicationParameter ACP = (Class_AllCommunicationParameter)(Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_48.GetCommand_(this.LogStickParameter);
            if (_EventHandler_ != null) ACP.ComminicationCompleted += _EventHandler_;
            CommunicationQueue.AddQueue(ACP, Enum_Priority.High);
        }

        /// <summary>
        /// Command 17 is followed by the whole information pack, so the state is read back once the
        /// stop command has run.
        /// </summary>
        public void AddQueue_RecStop(ComminicationCompletedEventHandler _EventHandler_) {
            Class_AllCommunicationParameter ACP = new Class_AllCommunicationParameter();
            ACP = (Class_AllCommunicationParameter)(Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_17.GetCommand_(this.LogStickParameter);
            ACP += this.GetCommandPack_Infomation(this.LogStickParameter);
            if (_EventHandler_ != null) ACP.ComminicationCompleted += _EventHandler_;
            CommunicationQueue.AddQueue(ACP, Enum_Priority.High);
        }

        /// <summary>
        /// Queues command 01, built from both the current and the requested parameters, at high
        /// priority.
        /// </summary>
        public void AddQueue_SetClock(Class_LogStickParameter _SetParameter_, ComminicationCompletedEventHandler _EventHandler_) {
            Class_AllCommunicationParameter ACP = new Class_AllCommunicationParameter();
            ACP += (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_01.GetCommand_(this.LogStickParameter, _SetParameter_);
            if (_EventHandler_ != null) ACP.ComminicationCompleted += _EventHandler_;
            CommunicationQueue.AddQueue(ACP, Enum_Priority.High);
        }

        /// <summary>
        /// Queues command 46 from the current and the requested parameters at high priority.
        /// </summary>
        public void AddQueue_SetIdentificationName(Class_LogStickParameter _SetParameter_, ComminicationCompletedEventHandler _EventHandler_) {
            Class_AllCommunicationParameter ACP = new Class_AllCommunicationParameter();
            ACP += (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_46.GetCommand_(this.LogStickParameter, _SetParameter_);
            if (_EventHandler_ != null) ACP.ComminicationCompleted += _EventHandler_;
            CommunicationQueue.AddQueue(ACP, Enum_Priority.High);
        }

        /// <summary>
        /// Queues command 43 from the current and the requested parameters at high priority.
        /// </summary>
        public void AddQueue_SetRecMode(Class_LogStickParameter _SetParameter_, ComminicationCompletedEventHandler _EventHandler_) {
            Class_AllCommunicationParameter ACP = new Class_AllCommunicationParameter();
            ACP += (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_43.GetCommand_(this.LogStickParameter, _SetParameter_);
            if (_EventHandler_ != null) ACP.ComminicationCompleted += _EventHandler_;
            CommunicationQueue.AddQueue(ACP, Enum_Priority.High);
        }

        /// <summary>
        /// Appends in order commands 46, 43, 7E, 01 and 11 built from the requested settings, then
        /// 42 and 13, which take only the current parameter as they do in the information pack. All
        /// of them go into a single high-priority job with one completion handler.
        /// </summary>
        public void AddQueue_RecStart(Class_LogStickParameter _SetParameter_, ComminicationCompletedEventHandler _EventHandler_) {
            Class_AllCommunicationParameter ACP = new Class_AllCommunicationParameter();
            ACP += (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_46.GetCommand_(this.LogStickParameter, _SetParameter_);
            ACP += (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_43.GetCommand_(this.LogStickParameter, _SetParameter_);
            ACP += (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_7E.GetCommand_(this.LogStickParameter, _SetParameter_);
            ACP += (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_01.GetCommand_(this.LogStickParameter, _SetParameter_);
            ACP += (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_11.GetCommand_(this.LogStickParameter, _SetParameter_);
            ACP += (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_42.GetCommand_(this.LogStickParameter);
            ACP += (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_13.GetCommand_(this.LogStickParameter);
            if (_EventHandler_ != null) ACP.ComminicationCompleted += _EventHandler_;
            CommunicationQueue.AddQueue(ACP, Enum_Priority.High);
        }

        /// <summary>
        /// Shares the first four commands with AddQueue_RecStart, then adds 14 and 16 in place of
        /// 11 and finishes with the full information pack so the reserved state is read back.
        /// </summary>
        public void AddQueue_ReserveStart(Class_LogStickParameter _SetParameter_, ComminicationCompletedEventHandler _EventHandler_) {
            Class_AllCommunicationParameter ACP = new Class_AllCommunicationParameter();
            ACP += (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_46.GetCommand_(this.LogStickParameter, _SetParameter_);
            ACP += (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_43.GetCommand_(this.LogStickParameter, _SetParameter_);
            ACP += (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_7E.GetCommand_(this.LogStickParameter, _SetParameter_);
            ACP += (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_01.GetCommand_(this.LogStickParameter, _SetParameter_);
            ACP += (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_14.GetCommand_(this.LogStickParameter, _SetParameter_);
            ACP += (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_16.GetCommand_(this.LogStickParameter, _SetParameter_);
            ACP += this.GetCommandPack_Infomation(this.LogStickParameter);
            if (_EventHandler_ != null) ACP.ComminicationCompleted += _EventHandler_;
            CommunicationQueue.AddQueue(ACP, Enum_Priority.High);
        }

        /// <summary>
        /// The channel number is ignored; this device has one current channel, so the call goes to
        /// the two-argument overload.
        /// </summary>
        public void AddQueue_RecStart(Class_LogStickParameter _SetParameter_, ComminicationCompletedEventHandler _EventHandler_, int ch) {
            this.AddQueue_RecStart(_SetParameter_, _EventHandler_);
        }

        /// <summary>
        /// The channel number is ignored here as well, exactly as in the RecStart overload.
        /// </summary>
        public void AddQueue_ReserveStart(Class_LogStickParameter _SetParameter_, ComminicationCompletedEventHandler _EventHandler_, int ch) {
            this.AddQueue_ReserveStart(_SetParameter_, _EventHandler_);
        }

        /// <summary>
        /// These four interface members do nothing here and never invoke their handlers, so a
        /// caller waiting on a callback from them receives none; CloudFunction and WirelessFunction
        /// report false.
        /// </summary>
        public void AddQueue_SetCloudMode(Class_LogStickParameter _SetParameter_, ComminicationCompletedEventHandler _EventHandler_) { }
        public void AddQueue_WLClearRegistration(ComminicationCompletedEventHandler _EventHandler_) { }
        public void AddQueue_RightAwayUpload(ComminicationCompletedEventHandler _EventHandler_) { }
        public void AddQueue_SetPANID(Class_LogStickParameter _SetParameter_, ComminicationCompletedEventHandler _EventHandler_)  { }

        /// <summary>
        /// Queues command INITALL at high priority with no completion handler attached.
        /// </summary>
        public void AddQueue_InitAll() {
            CommunicationQueue.AddQueue(new Class_AllCommunicationParameter() + (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_INITALL.GetCommand_(this.LogStickParameter), Enum_Priority.High);
        }

        /// <summary>
        /// Sends commands 70, 72, 74, 76, 7A and 7C in one job; the information pack contains 71,
        /// 73, 75, 77, 79, 7B and 7D, which are built from the base parameter alone.
        /// </summary>
        public void AddQueue_SetCorrectionValue(Class_LogStickParameter _SetParameter_, ComminicationCompletedEventHandler _EventHandler_) {
            Class_AllCommunicationParameter ACP = new Class_AllCommunicationParameter();
            ACP += (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_70.GetCommand_(this.LogStickParameter, _SetParameter_);
            ACP += (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_72.GetCommand_(this.LogStickParameter, _SetParameter_);
            ACP += (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_74.GetCommand_(this.LogStickParameter, _SetParameter_);
            ACP += (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_76.GetCommand_(this.LogStickParameter, _SetParameter_);
            ACP += (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_7A.GetCommand_(this.LogStickParameter, _SetParameter_);
            ACP += (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_7C.GetCommand_(this.LogStickParameter, _SetParameter_);
            if (_EventHandler_ != null) ACP.ComminicationCompleted += _EventHandler_;
            CommunicationQueue.AddQueue(ACP, Enum_Priority.High);
        }

        /// <summary>
        /// Has no body, so the handler is never called and nothing is queued.
        /// </summary>
        public void AddQueue_AutomaticZeroCorrection(int ch, ComminicationCompletedEventHandler _EventHandler_) {
        }

        /// <summary>
        /// Queues command 51 from the requested parameter; the counter it concerns appears in the
        /// display only in inspection mode.
        /// </summary>
        public void AddQueue_SetBatteryCount(Class_LogStickParameter _SetParameter_, ComminicationCompletedEventHandler _EventHandler_) {
            Class_AllCommunicationParameter ACP = new Class_AllCommunicationParameter();
            ACP += (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_51.GetCommand_(this.LogStickParameter, _SetParameter_);
            if (_EventHandler_ != null) ACP.ComminicationCompleted += _EventHandler_;
            CommunicationQueue.AddQueue(ACP, Enum_Priority.High);
        }


        #endregion

        #region プライベート

        /// <summary>
        /// Builds the 22-command read pack, starting with identification command 00, that
        /// AddQueue_GetInfomation, AddQueue_RecStop and AddQueue_ReserveStart use; every command in
        /// it is built from BaseParameter.
        /// </summary>
        private Class_AllCommunicationParameter GetCommandPack_Infomation(Class_LogStickParameter BaseParameter) {
            return new Class_AllCommunicationParameter()
                        + (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_00.GetCommand_(BaseParameter, MODEL_NAME, PDF_MODEL_NAME, COMMAND_MODEL_NAME)
                        + (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_02.GetCommand_(BaseParameter)
                        + (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_12.GetCommand_(BaseParameter)
                        + (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_13.GetCommand_(BaseParameter)
                        + (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_15.GetCommand_(BaseParameter)
                        + (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_23.GetCommand_(BaseParameter)
                        + (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_42.GetCommand_(BaseParameter)
                        + (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_44.GetCommand_(BaseParameter)
                        + (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_45.GetCommand_(BaseParameter)
                        + (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_47.GetCommand_(BaseParameter)
                        + (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_49.GetCommand_(BaseParameter)
                        + (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_50.GetCommand_(BaseParameter)
                        + (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_7F.GetCommand_(BaseParameter)
                        + (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_4A.GetCommand_(BaseParameter)
                        + (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_52.GetCommand_(BaseParameter)
                        + (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_71.GetCommand_(BaseParameter)
                        + (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_73.GetCommand_(BaseParameter)
                        + (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_75.GetCommand_(BaseParameter)
                        + (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_77.GetCommand_(BaseParameter)
                        + (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_79.GetCommand_(BaseParameter)
                        + (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_7B.GetCommand_(BaseParameter)
                        + (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_7D.GetCommand_(BaseParameter);
        }

        /// <summary>
        /// Rows are combined in this fixed display order, with Class_InfomationRow.Empty entries as
        /// spacers; getters return null for rows that do not apply to the current state.
        /// </summary>
        public Class_Infomation Infomation {
            get {
                return new Class_Infomation()
                    + this.OneInfomationRow_ModelName
                    + this.OneInfomationRow_FirmwareVersion
                    + this.OneInfomationRow_BatteryLevel_External
                    + this.OneInfomationRow_BatteryLevel_Internal
                    + this.OneInfomationRow_BatteryError
                    + this.OneInfomationRow_BatteryCount
                    + this.OneInfomationRow_Status
                    + Class_InfomationRow.Empty
                    + this.OneInfomationRow_RecognitionName
                    + Class_InfomationRow.Empty
                    + this.OneInfomationRow_RecMode
                    + this.Infomation_RecCondition
                    + this.OneInfomationRow_Rec_RecReservedInterval
                    + this.OneInfomationRow_Rec_RecReservedStartDateTime;
            }
        }

        /// <summary>
        /// Groups the recording-condition rows, which apply only after the device has been read and
        /// not while a reservation is pending; any state not listed in the switch also falls
        /// through and is shown.
        /// </summary>
        private Class_Infomation Infomation_RecCondition {
            get {
                if (!LogStickParameter.ReadFlag) return null;
                switch (LogStickParameter.Status_) {
                    case Class_ParameterStat.StandBy:
                    case Class_ParameterStat.Recording_:
                    case Class_ParameterStat.Finished:
                        break;
                    case Class_ParameterStat.Reservation_:
                        return null;
                }
                // The interval and point rows are hidden when no start time is set, while the
                // start-time row still shows dashes, and the loop rows appear only for a positive
                // loop count.
                return new Class_Infomation()
                    + this.OneInfomationRow_RecData_Interval
                    + this.OneInfomationRow_RecData_RecPoint
                    + this.OneInfomationRow_RecData_RecDateTime
                    + Class_InfomationRow.Empty
                    + this.OneInfomationRow_LoopCount
                    + this.OneInfomationRow_RecdataFirstDateTime
                    + this.OneInfomationRow_RecEndDateTime
                    + this.OneInfomationRow_RecData_Warning;
            }
        }
        /// <summary>
        /// Like most rows below, this returns null until the device has been read, and any
        /// exception yields a row with no cells instead of propagating.
        /// </summary>
        private Class_InfomationRow OneInfomationRow_ModelName {
            get {
                try {
                    if (!LogStickParameter.ReadFlag) return null;
                    return new Class_InfomationRow(
                            new Class_InfomationCell[] {
                                new Class_InfomationCell("機種名", Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleRight),
                                new Class_InfomationCell(this.LogStickParameter.HardInfomation.ModelName, Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleLeft)
                            }
                        );
                } catch (Exception e) { }
                return new Class_InfomationRow(new Class_InfomationCell[] { });
            }
        }
        private Class_InfomationRow OneInfomationRow_FirmwareVersion {
            get {
                try {
                    if (!LogStickParameter.ReadFlag) return null;
                    return new Class_InfomationRow(
                            new Class_InfomationCell[] {
                                new Class_InfomationCell("ﾌｧｰﾑｳｪｱﾊﾞｰｼﾞｮﾝ", Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleRight),
                                new Class_InfomationCell(LogStickParameter.HardInfomation.VersionStr, Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleLeft)
                            }
                        );
                } catch (Exception e) { }
                return new Class_InfomationRow(new Class_InfomationCell[] { });
            }
        }

        private Class_InfomationRow OneInfomationRow_BatteryLevel_External {
            get {
                try {
                    if (!LogStickParameter.ReadFlag) return null;
                    return new Class_InfomationRow(
                            new Class_InfomationCell[] {
                                new Class_InfomationCell("外部電池電圧", Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleRight),
                                new Class_InfomationCell(LogStickParameter.BatteryLevel.ToString("0.0") + "V", Color.Empty, this.BatteryOK ?　Color.Black : Color.Red, DataGridViewContentAlignment.MiddleLeft)
                            }
                        );
                } catch (Exception e) { }
                return new Class_InfomationRow(new Class_InfomationCell[] { });
            }
        }

        private Class_InfomationRow OneInfomationRow_BatteryLevel_Internal {
            get {
                try {
                    if (!LogStickParameter.ReadFlag) return null;
                    return new Class_InfomationRow(
                            new Class_InfomationCell[] {
                                new Class_InfomationCell("内部電池電圧", Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleRight),
                                new Class_InfomationCell(LogStickParameter.BatteryLevel_Internal.ToString("0.0") + "V (" + LogStickParameter.PercentOfInternalBattery.ToString("0") + "%)", Color.Empty, this.InternalBatteryOK ? Color.Black : Color.Red, DataGridViewContentAlignment.MiddleLeft)
                            }
                        );
                } catch (Exception e) {
                }
                return new Class_InfomationRow(new Class_InfomationCell[] { });
            }
        }

        private Class_InfomationRow OneInfomationRow_BatteryError {
            get {
                try {
                    if (!LogStickParameter.ReadFlag) return null;
                    // The warning appears only when RecStartOK is false, so a low-voltage status
                    // flag alone also triggers it.
                    if (RecStartOK) return null;

                    return new Class_InfomationRow(
                            new Class_InfomationCell[] {
                                new Class_InfomationCell("", Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleRight),
                                new Class_InfomationCell("電池異常を検出しました。電池を交換してください。", Color.Empty, Color.Red, DataGridViewContentAlignment.MiddleLeft)
                            }
                        );
                } catch (Exception e) { }
                return new Class_InfomationRow(new Class_InfomationCell[] { });
            }
        }

        private Class_InfomationRow OneInfomationRow_BatteryCount {
            get {
                if (!LogStickParameter.ReadFlag) return null;
                // Shown only in inspection mode; unlike the other rows this getter has no
                // exception guard.
                if (!Class_AppStatus.InspectionMode) return null;
                Color C = Color.DarkViolet;
                return new Class_InfomationRow(
                    new Class_InfomationCell[] {
                                new Class_InfomationCell("電圧使用回数", Color.Empty, C, DataGridViewContentAlignment.MiddleRight),
                                new Class_InfomationCell(LogStickParameter.CountOfInternalBattery.ToString(), Color.Empty, C, DataGridViewContentAlignment.MiddleLeft)
                            }
                        );
            }
        }

        private Class_InfomationRow OneInfomationRow_LoopCount {
            get {
                try {
                    // The loop count row appears only when the count is positive.
                    if (LogStickParameter.RecCondition.LoopCount <= 0) return null;
                    return new Class_InfomationRow(
                            new Class_InfomationCell[] {
                                new Class_InfomationCell("ループ回数", Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleRight),
                                new Class_InfomationCell(LogStickParameter.RecCondition.LoopCount.ToString() + "回", Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleLeft)
                            }
                        );
                } catch (Exception e) { }
                return new Class_InfomationRow(new Class_InfomationCell[] { });
            }
        }

        private Class_InfomationRow OneInfomationRow_RecdataFirstDateTime {
            get {
                try {
                    if (LogStickParameter.RecCondition.LoopCount <= 0) return null;
                    string Str = "";
                    // Zero ticks is the DateTime default and is treated as unset, so dashes are
                    // shown instead of that value.
                    if (LogStickParameter.RecCondition.RecdataFirstDateTime.Ticks == 0L) {
                        Str = "--/--/-- --:--:--";
                    } else {
                        Str = LogStickParameter.RecCondition.RecdataFirstDateTime.ToString("yyyy/MM/dd HH:mm:ss");
                    }
                    return new Class_InfomationRow(
                            new Class_InfomationCell[] {
                                new Class_InfomationCell("先頭記録日時", Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleRight),
                                new Class_InfomationCell(Str, Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleLeft)
                            }
                        );
                } catch (Exception e) { }
                return new Class_InfomationRow(new Class_InfomationCell[] { });
            }
        }

        private Class_InfomationRow OneInfomationRow_RecEndDateTime {
            get {
                try {
                    // The last-record row depends on a positive point count rather than on the
                    // loop count.
                    if (LogStickParameter.RecCondition.RecPoint <= 0) return null;
                    string Str = "";
                    if (LogStickParameter.RecCondition.RecEndDateTime.Ticks == 0L) {
                        Str = "--/--/-- --:--:--";
                    } else {
                        Str = LogStickParameter.RecCondition.RecEndDateTime.ToString("yyyy/MM/dd HH:mm:ss");
                    }
                    return new Class_InfomationRow(
                            new Class_InfomationCell[] {
                                new Class_InfomationCell("最終記録日時", Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleRight),
                                new Class_InfomationCell(Str, Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleLeft)
                            }
                        );
                } catch (Exception e) { }
                return new Class_InfomationRow(new Class_InfomationCell[] { });

            }
        }

        /// <summary>
        /// The status row is not gated on ReadFlag, so it is built even before the device has been
        /// read, using the text and colour that Status_ supplies.
        /// </summary>
        private Class_InfomationRow OneInfomationRow_Status {
            get {
                try {
                    string Str1 = "";
                    // In the StandBy (stopped) state the label is left blank and only the state text is
                    // shown.
                    if (LogStickParameter.Status_ == Class_ParameterStat.StandBy) {
                        Str1 = "";
                    } else {
                        Str1 = "動作状態";
                    }

                    string Str2 = "";
                    Color C = Color.Black;
                    Str2 = LogStickParameter.Status_.StarInfo;
                    C = LogStickParameter.Status_.StatForeColor;
                    return new Class_InfomationRow(
                            new Class_InfomationCell[] {
                                new Class_InfomationCell(Str1, Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleRight),
                                new Class_InfomationCell(Str2, Color.Empty, C, DataGridViewContentAlignment.MiddleLeft)
                            }
                        );
                } catch (Exception e) { }
                return new Class_InfomationRow(new Class_InfomationCell[] { });

            }
        }

        private Class_InfomationRow OneInfomationRow_RecognitionName {
            get {
                try {
                    if (!LogStickParameter.ReadFlag) return null;
                    string Str = (string)this.LogStickParameter.RecognitionName;
                    return new Class_InfomationRow(
                    new Class_InfomationCell[] {
                                new Class_InfomationCell("認識名称", Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleRight),
                                new Class_InfomationCell(Str, Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleLeft)
                  });
                } catch (Exception e) { }
                return new Class_InfomationRow(new Class_InfomationCell[] { });

            }

        }

        private Class_InfomationRow OneInfomationRow_Rec_RecReservedStartDateTime {
            get {
                try {
                    if (!LogStickParameter.ReadFlag) return null;
                    // The reserved start time is shown for every state except StandBy, Recording_ and
                    // Finished.
                    switch (LogStickParameter.Status_) {
                        case Class_ParameterStat.StandBy:
                        case Class_ParameterStat.Recording_:
                        case Class_ParameterStat.Finished: return null;
                    }
                    string Str = this.LogStickParameter.ReservedDateTime.ToString("dd日\u3000HH時\u3000mm分");
                    return new Class_InfomationRow(new Class_InfomationCell[] {
                            new Class_InfomationCell("記録開始日時", Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleRight),
                            new Class_InfomationCell(Str, Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleLeft)
                        }
                    );
                } catch (Exception e) { }
                return new Class_InfomationRow(new Class_InfomationCell[] { });
            }
        }

        /// <summary>
        /// Uses the same state filter as the reserved start time, but has no exception guard.
        /// </summary>
        private Class_InfomationRow OneInfomationRow_Rec_RecReservedInterval {
            get {
                if (!LogStickParameter.ReadFlag) return null;
                switch (LogStickParameter.Status_) {
                    case Class_ParameterStat.StandBy:
                    case Class_ParameterStat.Recording_:
                    case Class_ParameterStat.Finished: return null;
                }
                return new Class_InfomationRow(
                           new Class_InfomationCell[] {
                            new Class_InfomationCell("記録間隔", Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleRight),
                            new Class_InfomationCell(this.LogStickParameter.ReservedInterval.String_J, Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleLeft)
                           }
                    );

            }
        }

        private Class_InfomationRow OneInfomationRow_RecMode {
            get {
                if (!LogStickParameter.ReadFlag) return null;
                return new Class_InfomationRow(
                    new Class_InfomationCell[] {
                    new Class_InfomationCell("記録モード", Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleRight),
                    new Class_InfomationCell(LogStickParameter.RecMode == Enum_RecMode.OneTime ? "ワンタイム" : "ループ", Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleLeft)
                    }
                    );

            }
        }

        private Class_InfomationRow OneInfomationRow_RecData_Interval {
            get {
                // Hidden until a recording start time has been read.
                if (LogStickParameter.RecCondition.RecStartDateTime.Ticks == 0L) return null;
                return new Class_InfomationRow(
                            new Class_InfomationCell[] {
                                new Class_InfomationCell("記録間隔", Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleRight),
                                new Class_InfomationCell(LogStickParameter.RecCondition.Interval.String_J, Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleLeft)
                            }
                        );
            }
        }

        private Class_InfomationRow OneInfomationRow_RecData_RecDateTime {
            get {
                try {
                    string Str = "";
                    if (LogStickParameter.RecCondition.RecStartDateTime.Ticks == 0L) {
                        Str = "--/--/-- --:--:--";
                    } else {
                        Str = LogStickParameter.RecCondition.RecStartDateTime.ToString("yyyy/MM/dd HH:mm:ss");
                    }
                    return new Class_InfomationRow(
                            new Class_InfomationCell[] {
                                new Class_InfomationCell("記録開始日時", Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleRight),
                                new Class_InfomationCell(Str, Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleLeft)
                            }
                        );
                } catch (Exception e) { }
                return new Class_InfomationRow(new Class_InfomationCell[] { });

            }
        }

        private Class_InfomationRow OneInfomationRow_RecData_RecPoint {
            get {
                // Hidden until a recording start time has been read; the count is shown with the 点
                // suffix.
                if (LogStickParameter.RecCondition.RecStartDateTime.Ticks == 0L) return null;
                int Num = LogStickParameter.RecCondition.RecPoint;
                string Str = Num.ToString() + "点";
                return new Class_InfomationRow(
                            new Class_InfomationCell[] {
                                new Class_InfomationCell("記録点数", Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleRight),
                                new Class_InfomationCell(Str, Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleLeft)
                            }
                        );
            }
        }


        private Class_InfomationRow OneInfomationRow_RecData_Warning {
            get {
                // Appears only when the status reports that recording stopped because of a battery
                // error.
                if (LogStickParameter.Status_.BatteryErrorStopFlag == false) return null;
                 return new Class_InfomationRow(
                            new Class_InfomationCell[] {
                                new Class_InfomationCell("", Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleRight),
                                new Class_InfomationCell("電圧異常により記録終了", Color.Empty, Color.Red, DataGridViewContentAlignment.MiddleLeft)
                            }
                        );
            }
        }

        /// <summary>
        /// Returns null for data of another model; otherwise opens a standard data form as an MDI
        /// child of the loaded main form.
        /// </summary>
        public From_Data GetDataForm(Class_AllData all_data) {
            if (all_data.DataInfomation.ModelNeme != MODEL_NAME) return null;
            return new Form_DataNormal(all_data) { MdiParent = Form_Main.LoadedMainForm };
        }

        #endregion
    }
}
