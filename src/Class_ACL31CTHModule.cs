/*
 * Drives one wireless temperature, humidity and current logger over a serial port, and shapes its
 * readings and status for display. ConectCheck opens the port and identifies the device. After
 * that, the AddQueue methods build command sequences and hand them to CommunicationQueue, and
 * Compulsion_AddRealData reads one sample synchronously. All state lives in one
 * Class_LogStickParameter: commands fill it, and GetNewAllData, the sample-adding statics and the
 * Infomation rows read it back. The series layout follows the Index constants and ValueUnit, with
 * three series normally and seven in inspection mode; rows added in inspection mode go to indices
 * 3 to 6, which only the seven-series layout has.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Linq;

namespace QuaveZa
{
    /// <summary>
    /// Each instance owns one parameter object reached through LogStickParameter, while the static
    /// AddOneData helpers work only on the data and correction values passed in, so they can fill
    /// any Class_AllData built with the same layout.
    /// </summary>
    public class Class_ACL31CTHModule : Interface_ControlModule
    {
        /// <summary>
        /// Backing field for LogStickParameter. SetNewParameter replaces it wholesale, so a
        /// reference to the old object held elsewhere no longer sees the updates made through this
        /// module.
        /// </summary>
        private Class_LogStickParameter __LogStickParameter;

        /// <summary>
        /// Static, so a derived class cannot change it. GetNewAllData and GetDataForm return null
        /// for data whose model name differs from this exact string, and it is passed to the
        /// identification command.
        /// </summary>
        public static string MODEL_NAME { get { return "BELRILIX･MS ﾛｶﾞｰ 無線 子機 (ACM 温湿度)"; } }
        /// <summary>
        /// Virtual so a derived module can report a different name. Like COMMAND_MODEL_NAME, it is
        /// only handed to command 00 alongside MODEL_NAME, both during identification and in the
        /// information read.
        /// </summary>
        protected virtual string PDF_MODEL_NAME { get { return MODEL_NAME; } }
        protected virtual string COMMAND_MODEL_NAME { get { return "ACL31-CTH"; } }

        /// <summary>
        /// Set only after ConectCheck identifies the device, and cleared by DetachCheck once the
        /// port disappears. Null therefore means no device is currently attached.
        /// </summary>
        private Class_SerialPortSettings ComSettings;

        public Class_ACL31CTHModule()
            : base()
        {
            // Builds the default parameter at construction so LogStickParameter is never null,
            // which every property and method below relies on without checking.
            SetNewParameter();
        }
        /// <summary>温度単位</summary>
        private string TempValueUnit
        {
            get
            {
                // Read on every call, so a settings change shows up the next time ValueUnit is
                // read, but series that were already built keep their old unit.
                if (Class_LogStickSetting.FahrenheitEnabled)
                    return "°F";
                return "℃";
            }
        }


        /// <summary>
        /// Position of each series inside a Class_AllData. Indices 0 to 2 always exist; 3 to 6
        /// exist only when the unit array passed to GetNewAllData has seven entries, which is the
        /// inspection-mode case.
        /// </summary>
        private const int Index_Current = 0;
        private const int Index_Temperature = 1;
        private const int Index_Humidity = 2;
        private const int Index_ACMRANGE = 3;
        private const int Index_OriginalCurrent = 4;
        private const int Index_OriginalTemperature = 5;
        private const int Index_OriginalHumidity = 6;

        /// <summary>
        /// Minimum digit values for the current series (-5) and for temperature and humidity (-2).
        /// The uncorrected inspection series use three less, giving -8 for current and -5 for
        /// temperature and humidity.
        /// </summary>
        public const int MinimumDigit_ACM = -5;
        public const int MinimumDigit_TH = -2;


        /// <summary>
        /// Its length decides how many series GetNewAllData creates: three normally, seven in
        /// inspection mode. Entry 1 carries the live temperature unit, which GetNewAllData checks
        /// for °F. The uncorrected temperature entry stays ℃ because raw readings are never
        /// converted. A new array is built on every read.
        /// </summary>
        public string[] ValueUnit
        {
            get {
                if (Class_AppStatus.InspectionMode)
                    return new string[] { "uA", TempValueUnit, "%RH", "", "uA", "℃", "%RH" };
                else
                    return new string[] { "uA", TempValueUnit, "%RH" };
            }
        }

        /// <summary>クラウド機能対応／非対応。</summary>
        public bool CloudFunction { get { return false; } }
        /// <summary>無線機能対応／非対応。</summary>
        public bool WirelessFunction { get { return true; } }
        /// <summary>記録モード対応／非対応。</summary>
        public bool RecModeEnabled { get { return false; } }

        /// <summary>測定用電池が使用可能か？</summary>
        private bool BatteryOK { get { return LogStickParameter.BatteryLevel > ExternalVoltageLimit; } }
        /// <summary>内部電池が使用可能か？</summary>
        public bool InternalBatteryOK { get { return LogStickParameter.BatteryLevel_Internal > InternalVoltageLimit; } }
        /// <summary>記録開始が可能な状態か？</summary>
        public bool RecStartOK { get { return BatteryOK && InternalBatteryOK && (!LogStickParameter.Status_.LowVoltage); } }
        /// <summary>LTEモジュールの電圧を取得して、使用可能か判定します。</summary>
        public bool LTEBatteryOK { get { return false; } }
        /// <summary>ダウンロードが実行可能な状態か。ACLは記録済みフラグまたは記録件数=0</summary>
        public bool DownloadOK { get { return LogStickParameter.RecCondition.DownLoaded || (LogStickParameter.RecCondition.RecPoint <= 0); } }


        /// <summary>
        /// Never null after construction. Commands, real-time sampling and the information rows all
        /// read and write this one object.
        /// </summary>
        public Class_LogStickParameter LogStickParameter { get { return __LogStickParameter; } }
        /// <summary>
        /// Replaces the whole parameter object, discarding any real-time data, download data,
        /// hardware info and recording state held in the previous one.
        /// </summary>
        public void SetNewParameter() { __LogStickParameter = GetNewParameter(); }
        /// <summary>
        /// Defaults for this model: shortest record intervals of 2 seconds and 5 minutes, a
        /// 60000-point capacity, no alarm, and CSV rather than PDF saving until ConectCheck stores
        /// the caller's PDF choice.
        /// </summary>
        public Class_LogStickParameter GetNewParameter()
        {
            return new Class_LogStickParameter()
            {
                MinIntervalSec = 2,         //記録周期秒
                MinIntervalMin = 5,         //記録周期分
                RecCondition = { RecMaxPoint = 60000 }, //最大60000点
                Alarm = null,
                HardInfomation = { PDF_Save = false },
            };
        }


        /// <summary>
        /// Starts a fresh real-time series stamped with the current time and loop count 0, dropping
        /// earlier live rows. The alarm is attached to the temperature series only. This must run
        /// before Compulsion_AddRealData, which appends to this series.
        /// </summary>
        public void RefreshRealTimeData(Class_Interval interval, Class_Parameter_Alarm alarm)
        {
            LogStickParameter.RealTimeData = GetNewAllDataWithInfo(interval, DateTime.Now, 0);
            LogStickParameter.RealTimeData.DataInfomation.Title = "リアルタイムデータ";
            LogStickParameter.RealTimeData[Index_Temperature].DataInfomation.Alarm = alarm;
        }
        /// <summary>
        /// Rebuilds the download series from the recording settings last read from the device
        /// (interval, start time, loop count), so each download fills an empty series. The
        /// temperature series carries no alarm here, unlike the real-time one.
        /// </summary>
        private void RefreshDownloadData()
        {
            LogStickParameter.DownLoadData = GetNewAllDataWithInfo(LogStickParameter.RecCondition.Interval,
                                LogStickParameter.RecCondition.RecStartDateTime, LogStickParameter.RecCondition.LoopCount);
            LogStickParameter.DownLoadData.DataInfomation.Title = "ダウンロードデータ";
            LogStickParameter.DownLoadData[Index_Temperature].DataInfomation.Alarm = null;
        }
        /// <summary>
        /// Copies the device identity from LogStickParameter into a new data header. If the stored
        /// model name is not MODEL_NAME, GetNewAllData returns null, and so does this method.
        /// </summary>
        private Class_AllData GetNewAllDataWithInfo(Class_Interval interval, DateTime recstart_datetime, int loopcount)
        {
            var d_info = new Class_DataInfomation()
            {
                RecognitionName = LogStickParameter.RecognitionName,
                ModelNeme = LogStickParameter.HardInfomation.ModelName,
                Version = LogStickParameter.HardInfomation.VersionStr,
                Interval = interval,
                LoopCount = loopcount,
                RecStartDateTime = recstart_datetime,
            };
            // Passes the current ValueUnit, so the series count and the temperature unit reflect
            // InspectionMode and the Fahrenheit setting at the moment of the call.
            return GetNewAllData(d_info, ValueUnit);
        }



        /// <summary>
        /// Builds an empty Class_AllData with one series per entry in value_unit_titile and gives
        /// each series its name, unit, range and minimum digit. Returns null for headers from any
        /// other model. Index_Current, Index_Temperature and Index_Humidity are always set; the
        /// other four only when the array has more than three entries.
        /// </summary>
        public Class_AllData GetNewAllData(Class_DataInfomation d_info, string[] value_unit_titile)
        {
            if (d_info.ModelNeme != MODEL_NAME)
                return null;

            // The temperature unit is taken from the passed array, not from the live setting, so a
            // series rebuilt from stored units keeps them. An entry containing "°F" gives a
            // temperature range of -58 to 212 instead of -50 to 100.
            bool f_enabled = value_unit_titile[Index_Temperature].Contains("°F");
            string tempunit = f_enabled ? "°F" : "℃";

            // The save format follows the PDF flag that ConectCheck stored: PDF when pdf_enabled
            // was true, CSV otherwise.
            d_info.FileSaveMode = LogStickParameter.HardInfomation.PDF_Save ? Enum_FileSaveMode.PDF : Enum_FileSaveMode.CSV;
            d_info.NumberTitle = "番号";
            d_info.DateAndTimeTitle = "日時";
            d_info.ReferenceTitle = "備考";
            // The container and each series get their own deep copy of the header, so later edits
            // to one series' header do not leak into the others or the container.
            Class_AllData A = new Class_AllData(d_info.GetDeepCopy());
            for (int i = 0; i < value_unit_titile.Length; i++)
            {
                A.Add(new Class_Data(d_info.GetDeepCopy()));
            }
            A[Index_Current].DataInfomation.SetValue(d_info);
            A[Index_Temperature].DataInfomation.SetValue(d_info);
            A[Index_Humidity].DataInfomation.SetValue(d_info);

            //ValueUnit
            A[Index_Current].DataInfomation.ValueUnit = "uA";
            A[Index_Temperature].DataInfomation.ValueUnit = tempunit;
            A[Index_Humidity].DataInfomation.ValueUnit = "%RH";
            //ValueName
            A[Index_Current].DataInfomation.ValueName = "電流";
            A[Index_Temperature].DataInfomation.ValueName = "温度";
            A[Index_Humidity].DataInfomation.ValueName = "湿度";
            //MaxValue
            A[Index_Current].DataInfomation.MaxValue = 120;
            A[Index_Current].DataInfomation.MinValue = -120;
            // -58 and 212 are the Fahrenheit values of -50 ℃ and 100 ℃ (-50 × 9/5 + 32 = -58, 100
            // × 9/5 + 32 = 212), so the axis covers the same physical span in either unit.
            A[Index_Temperature].DataInfomation.MaxValue = f_enabled ? 212 : 100;
            A[Index_Temperature].DataInfomation.MinValue = f_enabled ? -58 : -50;
            A[Index_Humidity].DataInfomation.MaxValue = 100;
            A[Index_Humidity].DataInfomation.MinValue = 0;
            //MinimumDigit
            A[Index_Current].DataInfomation.MinimumDigit = MinimumDigit_ACM;
            A[Index_Temperature].DataInfomation.MinimumDigit = MinimumDigit_TH;
            A[Index_Humidity].DataInfomation.MinimumDigit = MinimumDigit_TH;

            // Only the inspection-mode array has more than three entries, and it is expected to
            // hold all seven, since indices 3 to 6 are all written below.
            if (value_unit_titile.Length > Index_ACMRANGE) {
                A[Index_ACMRANGE].DataInfomation.SetValue(d_info);
                A[Index_OriginalCurrent].DataInfomation.SetValue(d_info);
                A[Index_OriginalTemperature].DataInfomation.SetValue(d_info);
                A[Index_OriginalHumidity].DataInfomation.SetValue(d_info);
                //ValueUnit
                A[Index_ACMRANGE].DataInfomation.ValueUnit = "";
                A[Index_OriginalCurrent].DataInfomation.ValueUnit = "uA";
                A[Index_OriginalTemperature].DataInfomation.ValueUnit = "℃";
                A[Index_OriginalHumidity].DataInfomation.ValueUnit = "%RH";
                //ValueName
                A[Index_ACMRANGE].DataInfomation.ValueName = "ＡＣＭレンジ";
                A[Index_OriginalCurrent].DataInfomation.ValueName = "電流補正前";
                A[Index_OriginalTemperature].DataInfomation.ValueName = "温度補正前";
                A[Index_OriginalHumidity].DataInfomation.ValueName = "湿度補正前";
                //MaxValue
                A[Index_ACMRANGE].DataInfomation.MaxValue = 4;
                A[Index_ACMRANGE].DataInfomation.MinValue = 1;
                A[Index_OriginalCurrent].DataInfomation.MaxValue = 120;
                A[Index_OriginalCurrent].DataInfomation.MinValue = -120;
                A[Index_OriginalTemperature].DataInfomation.MaxValue = 100;
                A[Index_OriginalTemperature].DataInfomation.MinValue = -50;
                A[Index_OriginalHumidity].DataInfomation.MaxValue = 100;
                A[Index_OriginalHumidity].DataInfomation.MinValue = 0;
                //MinimumDigit
                A[Index_ACMRANGE].DataInfomation.MinimumDigit = 0;
                // Each uncorrected series uses three digits more than its corrected partner: -8
                // for current and -5 for temperature and humidity. Its temperature keeps the ℃
                // range because raw values are never converted to Fahrenheit.
                A[Index_OriginalCurrent].DataInfomation.MinimumDigit = MinimumDigit_ACM - 3;
                A[Index_OriginalTemperature].DataInfomation.MinimumDigit = MinimumDigit_TH - 3;
                A[Index_OriginalHumidity].DataInfomation.MinimumDigit = MinimumDigit_TH - 3;
            }
            return A;
        }
        /// <summary>
        /// Opens the download viewer only when the last download produced at least one row; an
        /// empty result does nothing.
        /// </summary>
        public void Form_DownloadData_Show()
        {
            if (LogStickParameter.DownLoadData.DataCount <= 0)
                return;
            var f2 = GetDataForm(LogStickParameter.DownLoadData);
            f2.Show();
        }

        /// <summary>
        /// Adds one reading to every series. Current goes first, handled by Class_ACL10CTHModule,
        /// then temperature and humidity through the SHT3x helpers below.
        /// </summary>
        public static void ACL20CTHAddOneData(Class_CorrectionValue CorrectionValue, Class_AllData ACMData, Class_OneACL10CTHReadData r_data)
        {
            ACL20CTHAddOneData_ACM(CorrectionValue, ACMData, r_data);
            ACL20CTHAddOneData_TH_SHT3x(CorrectionValue, ACMData, r_data);
        }
        /// <summary>
        /// The corrected current goes into series 0. In inspection mode the ACM range and the
        /// uncorrected current also go into series 3 and 4, which exist only in the seven-series
        /// layout.
        /// </summary>
        public static void ACL20CTHAddOneData_ACM(Class_CorrectionValue CorrectionValue, Class_AllData ACMData, Class_OneACL10CTHReadData r_data)
        {
            Class_ACL10CTHModule.AddOneData_ACM(CorrectionValue, ACMData[0], r_data);
            if (Class_AppStatus.InspectionMode)
            {
                Class_ACL10CTHModule.AddOneData_ACMRange(ACMData[Index_ACMRANGE], r_data);
                Class_ACL10CTHModule.AddOneData_OriginalACM(ACMData[Index_OriginalCurrent], r_data);
            }
        }
        /// <summary>
        /// Corrected temperature and humidity go to series 1 and 2. In inspection mode the raw
        /// sensor values also go to series 5 and 6.
        /// </summary>
        public static void ACL20CTHAddOneData_TH_SHT3x(Class_CorrectionValue CorrectionValue, Class_AllData ACMData, Class_OneACL10CTHReadData r_data)
        {
            AddOneData_TH_SHT3x(CorrectionValue, ACMData[Index_Temperature], ACMData[Index_Humidity], r_data);
            if (Class_AppStatus.InspectionMode)
            {
                AddOneData_OriginalTH_SHT3x(ACMData[Index_OriginalTemperature], ACMData[Index_OriginalHumidity], r_data);
            }
        }
        /// <summary>
        /// Turns the raw sensor words of one reading into a corrected temperature row and humidity
        /// row. Both rows share the reading's time and row type, so an Invalid reading still adds
        /// exactly one row to each series.
        /// </summary>
        public static void AddOneData_TH_SHT3x(Class_CorrectionValue CorrectionValue, Class_Data TempData, Class_Data HumiData, Class_OneACL10CTHReadData r_data)
        {
            var tempRow = new Class_DataRow();
            var humiRow = new Class_DataRow();
            tempRow.DateTime_ = humiRow.DateTime_ = r_data.ReadDateTime;
            tempRow.DataType = humiRow.DataType = r_data.DataType;
            // The order matters. Raw values are converted to physical units, the user correction
            // is applied in ℃ and %RH, the result is rounded with steps of 0.01 for temperature
            // and 0.03 for humidity, and only then converted to °F. Correction values are
            // therefore always in Celsius, and the Fahrenheit value is not rounded again here.
            double temp = Class_SHT3x.GetTemperature(r_data.SenTemp);
            double humi = Class_SHT3x.GetRelativeHumidity(r_data.SenHumi);
            temp = CorrectionValue.TEMP.GetConvValue(temp);
            humi = CorrectionValue.HUMI.GetConvValue(humi);
            temp = Class_ACL10CTHModule.GetResolutionRounding(temp, 0.01);
            humi = Class_ACL10CTHModule.GetResolutionRounding(humi, 0.03);
            // Reads the same setting as TempValueUnit. If it changes after the series was built,
            // Fahrenheit rows can land in a series labelled ℃, or the reverse.
            if (Class_LogStickSetting.FahrenheitEnabled)
                temp = Tools.ToFahrenheit(temp);
            tempRow.DataValue = (decimal)temp;
            humiRow.DataValue = (decimal)humi;
            TempData += tempRow;
            HumiData += humiRow;
        }
        /// <summary>
        /// Stores the converted sensor values without correction, rounding or Fahrenheit
        /// conversion, matching the ℃ unit that GetNewAllData gives the uncorrected series.
        /// </summary>
        public static void AddOneData_OriginalTH_SHT3x(Class_Data TempData, Class_Data HumiData, Class_OneACL10CTHReadData r_data)
        {
            var tempRow = new Class_DataRow();
            var humiRow = new Class_DataRow();
            tempRow.DateTime_ = humiRow.DateTime_ = r_data.ReadDateTime;
            tempRow.DataType = humiRow.DataType = r_data.DataType;
            tempRow.DataValue = (decimal)Class_SHT3x.GetTemperature(r_data.SenTemp);
            humiRow.DataValue = (decimal)Class_SHT3x.GetRelativeHumidity(r_data.SenHumi);
            TempData += tempRow;
            HumiData += humiRow;
        }

        /// <summary>
        /// 計測器に接続して機種情報を取得する
        /// </summary>
        /// <param name="fs"></param>
        /// <returns></returns>
        public bool ConectCheck(Class_FT232R_Status fs, bool pdf_enabled)
        {
            // Stored before any I/O, so the flag is set even when the connection then fails.
            // GetNewAllData later reads it to choose PDF or CSV saving.
            LogStickParameter.HardInfomation.PDF_Save = pdf_enabled;
            try
            {
                // The port number is cast to serial settings and opened at 115200 baud; if the
                // port does not open, the method returns false at once.
                var comset = (Class_SerialPortSettings)fs.PortNumber;

                Class_CommunicationUnit.PortOpen(comset.GetCommunicationSerialPort(115200));
                if (!Class_CommunicationUnit.PortIsOpen)
                    return false;

                // Identification runs synchronously over the open port. On success the settings
                // are kept for DetachCheck and the port stays open for queued commands. On failure
                // the port is closed so a later probe can open it again.
                if (Compulsion_GetConnectHardName())
                {
                    ComSettings = comset;
                    return true;
                }
                else
                    Class_CommunicationUnit.PortClose();
            }
            catch
            {
            }
            // Reached when identification fails or any step throws; the caller gets false either
            // way.
            return false;
        }

        /// <summary>
        /// 計測器が切り離されたか判定する
        /// </summary>
        /// <returns></returns>
        public bool DetachCheck()
        {
            // With no device recorded there is nothing to detach, so it reports detached.
            if (ComSettings == null)
                return true;
            // Once the port is gone the settings are cleared, so later calls return true at once
            // without checking the port until ConectCheck succeeds again.
            bool exist = Control_SafeSerialPort.ComPortExistCheck(ComSettings);
            if (!exist)
                ComSettings = null;
            return !exist;
        }

        /// <summary>
        /// 計測器情報を取得する。
        /// </summary>
        /// <returns></returns>
        public bool Compulsion_GetConnectHardName()
        {
            // Runs command 00 synchronously. It fills HardInfomation in LogStickParameter,
            // including the version compared next.
            Class_AllCommunicationParameter paramete = CommandACL10CTH_00.GetCommand_(LogStickParameter, MODEL_NAME, PDF_MODEL_NAME, COMMAND_MODEL_NAME);
            Class_CommunicationUnit.Start_Compulsion(paramete);
            if (!paramete.CompletedNormally) return false;
            // Firmware older than 1.02 is refused even when the device answered normally, so
            // ConectCheck closes the port and reports failure. A version of exactly 1.02 passes.
            if (LogStickParameter.HardInfomation.Version_ < 1.02M) return false;
            return true;
        }

        /// <summary> 子機のリアルタイムデータにも使え、コンピュータの指定時間のデータを読むときにも使える </summary> 
        /// <param name="MeasurementTime"></param>
        public void Compulsion_AddRealData(DateTime MeasurementTime)
        {
            // Stamps the sample with the caller's time instead of the device clock, so one method
            // serves both the live view and reads taken at a chosen time.
            var r_data = new Class_OneACL10CTHReadData();
            r_data.ReadDateTime = MeasurementTime;

            //リアルタイムデータの取得
            var paramete = new Class_AllCommunicationParameter();
            // Commands 31, 32 and 33 write their answers into r_data. The whole set runs
            // synchronously before the row type is decided from its outcome.
            paramete += CommandACL10CTH_31.GetCommand_(r_data);
            paramete += CommandACL10CTH_32.GetCommand_(r_data);
            paramete += CommandACL10CTH_33.GetCommand_(r_data);
            Class_CommunicationUnit.Start_Compulsion(paramete);

            // A failed read still adds one row, marked Invalid, so the real-time series keeps a row
            // for every requested time.
            r_data.DataType = paramete.CompletedNormally ? ENUM_DataListRowType.Value : ENUM_DataListRowType.Invalid;
            // Appends to RealTimeData, which RefreshRealTimeData must have built, using the
            // correction values currently held in LogStickParameter.
            ACL20CTHAddOneData(LogStickParameter.CorrectionValue, LogStickParameter.RealTimeData, r_data);
        }

        /// <summary>
        /// Queues the full information read at the caller's priority, whereas the other setters
        /// below always use high priority. The handler is attached only when one is given.
        /// </summary>
        public void AddQueue_GetInfomation(ComminicationCompletedEventHandler _EventHandler_, Enum_Priority pri)
        {
            var paramete = GetCommandPack_Infomation(LogStickParameter);
            if (_EventHandler_ != null)
                paramete.ComminicationCompleted += _EventHandler_;
            CommunicationQueue.AddQueue(paramete, pri);
        }
        /// <summary>
        /// Clears the download series first, so the commands fill an empty series whose header
        /// holds the device's interval, start time and loop count. Command 21 writes the current
        /// series, command 24 writes the temperature and humidity series, and the job is queued
        /// with a progress display.
        /// </summary>
        public void AddQueue_DownLoad(ComminicationCompletedEventHandler _EventHandler_)
        {
            RefreshDownloadData();
            //データ保持数の取得
            var paramete = new Class_AllCommunicationParameter();
            paramete += CommandACL10CTH_21.Get_Communication_Parameter(LogStickParameter, Index_Current);
            paramete += CommandACL20CTH_24.Get_Communication_Parameter(LogStickParameter, Index_Temperature, Index_Humidity);
            if (_EventHandler_ != null)
                paramete.ComminicationCompleted += _EventHandler_;
            CommunicationQueue.AddQueueWithProgress(paramete, "ダウンロード");
        }
        /// <summary>
        /// Like the other single-command jobs, the command is built from the current parameter and
        /// queued at high priority, with the handler attached only when given.
        /// </summary>
        public void AddQueue_SetDownloadedFlag(ComminicationCompletedEventHandler _EventHandler_)
        {
            Class_AllCommunicationParameter paramete = CommandACL10CTH_48.GetCommand_(LogStickParameter);
            if (_EventHandler_ != null)
                paramete.ComminicationCompleted += _EventHandler_;
            CommunicationQueue.AddQueue(paramete, Enum_Priority.High);
        }
        /// <summary>
        /// Command 17 is followed by the full information read in the same job, so the device's
        /// status and recording details are read back right after the stop.
        /// </summary>
        public void AddQueue_RecStop(ComminicationCompletedEventHandler _EventHandler_)
        {
            var paramete = new Class_AllCommunicationParameter();
            paramete = CommandACL10CTH_17.GetCommand_(LogStickParameter);
            paramete += GetCommandPack_Infomation(LogStickParameter);
            if (_EventHandler_ != null)
                paramete.ComminicationCompleted += _EventHandler_;
            CommunicationQueue.AddQueue(paramete, Enum_Priority.High);
        }
        /// <summary>
        /// The clock command is built from both the current parameter and the requested values in
        /// _SetParameter_.
        /// </summary>
        public void AddQueue_SetClock(Class_LogStickParameter _SetParameter_, ComminicationCompletedEventHandler _EventHandler_)
        {
            var paramete = new Class_AllCommunicationParameter();
            paramete += CommandACL10CTH_01.GetCommand_(LogStickParameter, _SetParameter_);
            if (_EventHandler_ != null)
                paramete.ComminicationCompleted += _EventHandler_;
            CommunicationQueue.AddQueue(paramete, Enum_Priority.High);
        }
        /// <summary>
        /// Sends only command 46 with the requested settings; AddQueue_RecStart and
        /// AddQueue_ReserveStart include the same command.
        /// </summary>
        public void AddQueue_SetIdentificationName(Class_LogStickParameter _SetParameter_, ComminicationCompletedEventHandler _EventHandler_)
        {
            var paramete = new Class_AllCommunicationParameter();
            paramete += CommandACL10CTH_46.GetCommand_(LogStickParameter, _SetParameter_);
            if (_EventHandler_ != null)
                paramete.ComminicationCompleted += _EventHandler_;
            CommunicationQueue.AddQueue(paramete, Enum_Priority.High);
        }
        /// <summary>
        /// Sends only command 43 with the requested settings; both start jobs also include it.
        /// </summary>
        public void AddQueue_SetRecMode(Class_LogStickParameter _SetParameter_, ComminicationCompletedEventHandler _EventHandler_)
        {
            var paramete = new Class_AllCommunicationParameter();
            paramete += CommandACL10CTH_43.GetCommand_(LogStickParameter, _SetParameter_);
            if (_EventHandler_ != null)
                paramete.ComminicationCompleted += _EventHandler_;
            CommunicationQueue.AddQueue(paramete, Enum_Priority.High);
        }
        /// <summary>
        /// Appends the preparation commands 35, 39 and 3B, then 46, 43, 7E and 01 with the
        /// requested settings, then 11, 42 and 13. It shares its first seven commands with
        /// AddQueue_ReserveStart and differs only in the tail.
        /// </summary>
        public void AddQueue_RecStart(Class_LogStickParameter _SetParameter_, ComminicationCompletedEventHandler _EventHandler_)
        {
            var paramete = new Class_AllCommunicationParameter();
            paramete += CommandACL20CTH_35.GetCommand_(LogStickParameter);
            paramete += CommandACL20CTH_39.GetCommand_(LogStickParameter);
            paramete += CommandACL20CTH_3B.GetCommand_(LogStickParameter);
            paramete += CommandACL10CTH_46.GetCommand_(LogStickParameter, _SetParameter_);
            paramete += CommandACL10CTH_43.GetCommand_(LogStickParameter, _SetParameter_);
            paramete += CommandACL10CTH_7E.GetCommand_(LogStickParameter, _SetParameter_);
            paramete += CommandACL10CTH_01.GetCommand_(LogStickParameter, _SetParameter_);
            paramete += CommandACL10CTH_11.GetCommand_(LogStickParameter, _SetParameter_);
            paramete += CommandACL10CTH_42.GetCommand_(LogStickParameter);
            paramete += CommandACL10CTH_13.GetCommand_(LogStickParameter);
            if (_EventHandler_ != null)
                paramete.ComminicationCompleted += _EventHandler_;
            CommunicationQueue.AddQueue(paramete, Enum_Priority.High);
        }
        /// <summary>
        /// Uses the same first seven commands as AddQueue_RecStart, then 14 and 16 with the
        /// requested settings and a full information read. That read refreshes the reserved start
        /// time and interval that the Infomation rows show.
        /// </summary>
        public void AddQueue_ReserveStart(Class_LogStickParameter _SetParameter_, ComminicationCompletedEventHandler _EventHandler_)
        {
            var paramete = new Class_AllCommunicationParameter();
            paramete += CommandACL20CTH_35.GetCommand_(LogStickParameter);
            paramete += CommandACL20CTH_39.GetCommand_(LogStickParameter);
            paramete += CommandACL20CTH_3B.GetCommand_(LogStickParameter);
            paramete += CommandACL10CTH_46.GetCommand_(LogStickParameter, _SetParameter_);
            paramete += CommandACL10CTH_43.GetCommand_(LogStickParameter, _SetParameter_);
            paramete += CommandACL10CTH_7E.GetCommand_(LogStickParameter, _SetParameter_);
            paramete += CommandACL10CTH_01.GetCommand_(LogStickParameter, _SetParameter_);
            paramete += CommandACL10CTH_14.GetCommand_(LogStickParameter, _SetParameter_);
            paramete += CommandACL10CTH_16.GetCommand_(LogStickParameter, _SetParameter_);
            paramete += GetCommandPack_Infomation(LogStickParameter);
            if (_EventHandler_ != null)
                paramete.ComminicationCompleted += _EventHandler_;
            CommunicationQueue.AddQueue(paramete, Enum_Priority.High);
        }
        /// <summary>
        /// Queues the same job as the two-argument form for every value of ch.
        /// </summary>
        public void AddQueue_RecStart(Class_LogStickParameter _SetParameter_, ComminicationCompletedEventHandler _EventHandler_, int ch)
        {
            AddQueue_RecStart(_SetParameter_, _EventHandler_);
        }
        /// <summary>
        /// Queues the same job as the two-argument form for every value of ch.
        /// </summary>
        public void AddQueue_ReserveStart(Class_LogStickParameter _SetParameter_, ComminicationCompletedEventHandler _EventHandler_, int ch)
        {
            AddQueue_ReserveStart(_SetParameter_, _EventHandler_);
        }
        public void AddQueue_SetCloudMode(Class_LogStickParameter _SetParameter_, ComminicationCompletedEventHandler _EventHandler_)
        {

        }
        /// <summary>
        /// Sends command 57 built from the current parameter alone, at high priority.
        /// </summary>
        public void AddQueue_WLClearRegistration(ComminicationCompletedEventHandler _EventHandler_)
        {
            var paramete = new Class_AllCommunicationParameter();
            paramete += CommandACL31CTH_57.GetCommand_(LogStickParameter);
            if (_EventHandler_ != null)
                paramete.ComminicationCompleted += _EventHandler_;
            CommunicationQueue.AddQueue(paramete, Enum_Priority.High);
        }
        public void AddQueue_RightAwayUpload(ComminicationCompletedEventHandler _EventHandler_)
        {
        }
        /// <summary>
        /// Sends command 53 built from the current parameter and the requested settings, at high
        /// priority.
        /// </summary>
        public void AddQueue_SetPANID(Class_LogStickParameter _SetParameter_, ComminicationCompletedEventHandler _EventHandler_)
        {
            var paramete = new Class_AllCommunicationParameter();
            paramete += CommandACL31CTH_53.GetCommand_(LogStickParameter, _SetParameter_);
            if (_EventHandler_ != null)
                paramete.ComminicationCompleted += _EventHandler_;
            CommunicationQueue.AddQueue(paramete, Enum_Priority.High);
        }
        /// <summary>
        /// No completion handler can be attached, so callers get no completion notice from this
        /// method.
        /// </summary>
        public void AddQueue_InitAll()
        {
            var paramete = new Class_AllCommunicationParameter();
            paramete += CommandACL10CTH_INITALL.GetCommand_(LogStickParameter);
            CommunicationQueue.AddQueue(paramete, Enum_Priority.High);
        }
        /// <summary>
        /// Sends six writes, 70 through 7C, in one job. The related odd-numbered commands 71
        /// through 7D appear in the information read built by GetCommandPack_Infomation.
        /// </summary>
        public void AddQueue_SetCorrectionValue(Class_LogStickParameter _SetParameter_, ComminicationCompletedEventHandler _EventHandler_)
        {
            var paramete = new Class_AllCommunicationParameter();

            paramete += CommandACL10CTH_70.GetCommand_(LogStickParameter, _SetParameter_);
            paramete += CommandACL10CTH_72.GetCommand_(LogStickParameter, _SetParameter_);
            paramete += CommandACL10CTH_74.GetCommand_(LogStickParameter, _SetParameter_);
            paramete += CommandACL10CTH_76.GetCommand_(LogStickParameter, _SetParameter_);
            paramete += CommandACL10CTH_7A.GetCommand_(LogStickParameter, _SetParameter_);
            paramete += CommandACL10CTH_7C.GetCommand_(LogStickParameter, _SetParameter_);

            if (_EventHandler_ != null)
                paramete.ComminicationCompleted += _EventHandler_;
            CommunicationQueue.AddQueue(paramete, Enum_Priority.High);
        }
        public void AddQueue_AutomaticZeroCorrection(int ch, ComminicationCompletedEventHandler _EventHandler_)
        {
        }
        /// <summary>
        /// Sends command 51 with the requested settings at high priority.
        /// </summary>
        public void AddQueue_SetBatteryCount(Class_LogStickParameter _SetParameter_, ComminicationCompletedEventHandler _EventHandler_)
        {
            var paramete = new Class_AllCommunicationParameter();
            paramete += CommandACL10CTH_51.GetCommand_(LogStickParameter, _SetParameter_);
            if (_EventHandler_ != null)
                paramete.ComminicationCompleted += _EventHandler_;
            CommunicationQueue.AddQueue(paramete, Enum_Priority.High);
        }

        /// <summary>
        /// Builds the read sequence used by AddQueue_GetInfomation, AddQueue_RecStop and
        /// AddQueue_ReserveStart. It starts with the same identification command as
        /// Compulsion_GetConnectHardName and fills BaseParameter, which every caller passes as
        /// LogStickParameter.
        /// </summary>
        private Class_AllCommunicationParameter GetCommandPack_Infomation(Class_LogStickParameter BaseParameter)
        {
            var paramete = new Class_AllCommunicationParameter();
            paramete += CommandACL10CTH_00.GetCommand_(BaseParameter, MODEL_NAME, PDF_MODEL_NAME, COMMAND_MODEL_NAME);
            paramete += CommandACL10CTH_02.GetCommand_(BaseParameter);
            paramete += CommandACL10CTH_12.GetCommand_(BaseParameter);
            paramete += CommandACL10CTH_13.GetCommand_(BaseParameter);
            paramete += CommandACL10CTH_15.GetCommand_(BaseParameter);
            paramete += CommandACL10CTH_23.GetCommand_(BaseParameter);
            paramete += CommandACL10CTH_42.GetCommand_(BaseParameter);
            paramete += CommandACL10CTH_44.GetCommand_(BaseParameter);
            paramete += CommandACL20CTH_45.GetCommand_(BaseParameter);
            paramete += CommandACL10CTH_47.GetCommand_(BaseParameter);
            paramete += CommandACL10CTH_49.GetCommand_(BaseParameter);
            paramete += CommandACL10CTH_50.GetCommand_(BaseParameter);
            paramete += CommandACL10CTH_7F.GetCommand_(BaseParameter);
            paramete += CommandACL20CTH_4A.GetCommand_(BaseParameter);
            paramete += CommandACL10CTH_52.GetCommand_(BaseParameter);
            paramete += CommandACL10CTH_71.GetCommand_(BaseParameter);
            paramete += CommandACL10CTH_73.GetCommand_(BaseParameter);
            paramete += CommandACL10CTH_75.GetCommand_(BaseParameter);
            paramete += CommandACL10CTH_77.GetCommand_(BaseParameter);
            paramete += CommandACL10CTH_79.GetCommand_(BaseParameter);
            paramete += CommandACL10CTH_7B.GetCommand_(BaseParameter);
            paramete += CommandACL10CTH_7D.GetCommand_(BaseParameter);
            paramete += CommandACL31CTH_54.GetCommand_(BaseParameter);
            paramete += CommandACL31CTH_56.GetCommand_(BaseParameter);
            paramete += CommandACL20CTH_3D.GetCommand_(BaseParameter);
            paramete += CommandACL20CTH_3E.GetCommand_(BaseParameter);
            paramete += CommandACL20CTH_3F.GetCommand_(BaseParameter);
            return paramete;
        }
        /// <summary>
        /// Assembles the information grid from top to bottom: identity and batteries, status, name,
        /// recording details, reservation and registration, separated by empty rows. Each part
        /// decides for itself whether it applies, so several can be null before a read or when the
        /// status does not fit.
        /// </summary>
        public Class_Infomation Infomation
        {
            get
            {
                var info = new Class_Infomation();
                info += OneInfomationRow_ModelName;
                info += OneInfomationRow_FirmwareVersion;
                info += OneInfomationRow_BatteryLevel_External;
                info += OneInfomationRow_BatteryLevel_Internal;
                info += OneInfomationRow_BatteryError;
                info += OneInfomationRow_BatteryCount;
                info += OneInfomationRow_Status;
                info += Class_InfomationRow.Empty;
                info += OneInfomationRow_RecognitionName;
                info += Class_InfomationRow.Empty;
                info += Infomation_RecCondition;
                info += OneInfomationRow_Rec_RecReservedInterval;
                info += OneInfomationRow_Rec_RecReservedStartDateTime;
                info += Class_InfomationRow.Empty;
                info += OneInfomationRow_WLRegistered;
                return info;
            }
        }

        /// <summary>
        /// Returns null before any read and in Reservation_. StandBy and Recording_ build the
        /// recorded-data block, and any other status also falls through to it.
        /// </summary>
        private Class_Infomation Infomation_RecCondition
        {
            get
            {
                if (LogStickParameter.ReadFlag == false)
                    return null;
                switch (LogStickParameter.Status_)
                {
                    case Class_ParameterStat.StandBy:
                    case Class_ParameterStat.Recording_:
                        break;
                    case Class_ParameterStat.Reservation_:
                        return null;
                }
                var info = new Class_Infomation();
                info += OneInfomationRow_RecData_Interval;
                info += OneInfomationRow_RecData_RecPoint;
                info += OneInfomationRow_RecData_RecDateTime;
                info += Class_InfomationRow.Empty;
                info += OneInfomationRow_LoopCount;
                info += OneInfomationRow_RecdataFirstDateTime;
                info += OneInfomationRow_RecEndDateTime;
                info += OneInfomationRow_RecData_Warning;
                info += Class_InfomationRow.Empty;
                info += OneInfomationRow_ACMCount_Drying;
                info += OneInfomationRow_ACMCount_Wet;
                info += OneInfomationRow_ACMCount_Rainfall;
                return info;
            }
        }
        /// <summary>
        /// 記録停止状態からインフォメーションを取得した際に設定するコレクションを取得
        /// </summary>
        private Class_InfomationRow OneInfomationRow_ModelName
        {
            get
            {
                // The rows below share one pattern: a right-aligned label cell and a left-aligned
                // value cell. They return null when nothing has been read, and in the try-guarded
                // ones an exception yields an empty row.
                try {
                    if (LogStickParameter.ReadFlag == false)
                        return null;
                    var columns = new Class_InfomationCell("機種名", Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleRight);
                    string value = LogStickParameter.HardInfomation.ModelName;
                    var colcolor = Color.Black;
                    var columns2 = new Class_InfomationCell(value, Color.Empty, colcolor, DataGridViewContentAlignment.MiddleLeft);
                    return new Class_InfomationRow(columns, columns2);

                } catch (Exception) { ; }
                return new Class_InfomationRow();
            }
        }

        private Class_InfomationRow OneInfomationRow_FirmwareVersion
        {
            get
            {
                try
                {
                    if (LogStickParameter.ReadFlag == false)
                        return null;
                    // The value is the version text from HardInfomation, the same data that
                    // Compulsion_GetConnectHardName compares against 1.02.
                    var columns = new Class_InfomationCell("ﾌｧｰﾑｳｪｱﾊﾞｰｼﾞｮﾝ", Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleRight);
                    string value = LogStickParameter.HardInfomation.VersionStr;
                    var colcolor = Color.Black;
                    var columns2 = new Class_InfomationCell(value, Color.Empty, colcolor, DataGridViewContentAlignment.MiddleLeft);
                    return new Class_InfomationRow(columns, columns2);

                }
                catch (Exception) { ;}
                return new Class_InfomationRow();
            }
        }
        private Class_InfomationRow OneInfomationRow_BatteryLevel_External
        {
            get
            {
                try
                {
                    if (LogStickParameter.ReadFlag == false)
                        return null;
                    var columns = new Class_InfomationCell("測定用電池電圧", Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleRight);
                    // Formatted to one decimal with a V suffix, so 2.53 shows as "2.5V". The value
                    // turns red when BatteryOK is false, which includes a level of exactly 2.5
                    // because the test is strictly greater.
                    string value = LogStickParameter.BatteryLevel.ToString("0.0") + "V";
                    var colcolor = BatteryOK ? Color.Black : Color.Red;
                    var columns2 = new Class_InfomationCell(value, Color.Empty, colcolor, DataGridViewContentAlignment.MiddleLeft);
                    return new Class_InfomationRow(columns, columns2);

                }
                catch (Exception) { ; }
                return new Class_InfomationRow();
            }
        }
        private Class_InfomationRow OneInfomationRow_BatteryLevel_Internal
        {
            get
            {
                try
                {
                    if (LogStickParameter.ReadFlag == false)
                        return null;
                    var columns = new Class_InfomationCell("内部電池電圧", Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleRight);
                    // Same format for the internal battery; it turns red at or below
                    // InternalVoltageLimit, 4.5.
                    string value = LogStickParameter.BatteryLevel_Internal.ToString("0.0") + "V";
                    var colcolor = InternalBatteryOK ? Color.Black : Color.Red;
                    var columns2 = new Class_InfomationCell(value, Color.Empty, colcolor, DataGridViewContentAlignment.MiddleLeft);
                    return new Class_InfomationRow(columns, columns2);

                }
                catch (Exception) { ; }
                return new Class_InfomationRow();
            }
        }

        /// <summary>
        /// 記録停止状態からインフォメーションを取得した際に設定するコレクションを取得
        /// 電池異常を表示する
        /// </summary>
        private Class_InfomationRow OneInfomationRow_BatteryError
        {
            get
            {
                try
                {
                    if (LogStickParameter.ReadFlag == false)
                        return null;
                    // Shown only when recording cannot start: either battery is at or under its
                    // limit, or the status reports low voltage.
                    if (RecStartOK)
                        return null;

                    var columns = new Class_InfomationCell("", Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleRight);
                    string value = "電池異常を検出しました。電池を交換してください。";
                    var colcolor = Color.Red;
                    var columns2 = new Class_InfomationCell(value, Color.Empty, colcolor, DataGridViewContentAlignment.MiddleLeft);
                    return new Class_InfomationRow(columns, columns2);

                }
                catch (Exception) { ; }
                return new Class_InfomationRow();
            }
        }
        private Class_InfomationRow OneInfomationRow_BatteryCount
        {
            get
            {
                if (LogStickParameter.ReadFlag == false)
                    return null;
                // Appears only in inspection mode, in violet. Unlike most rows it has no
                // try/catch, so an exception here reaches the Infomation getter.
                if (Class_AppStatus.InspectionMode == false)
                    return null;

                var forecolor = Color.DarkViolet;
                var columns1 = new Class_InfomationCell("電圧使用回数", Color.Empty, forecolor, DataGridViewContentAlignment.MiddleRight);
                var columns2 = new Class_InfomationCell(LogStickParameter.CountOfInternalBattery.ToString(), Color.Empty, forecolor, DataGridViewContentAlignment.MiddleLeft);

                return new Class_InfomationRow(columns1, columns2);
            }
        }

        /// <summary>
        /// 記録停止状態からインフォメーションを取得した際に設定するコレクションを取得
        /// </summary>
        private Class_InfomationRow OneInfomationRow_LoopCount
        {
            get
            {
                try
                {
                    if (LogStickParameter.ReadFlag == false)
                        return null;
                    // Hidden when the loop count is zero or negative; a count of 3 shows as "3回".
                    if (LogStickParameter.RecCondition.LoopCount <= 0)
                        return null;
                    var columns = new Class_InfomationCell("ループ回数", Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleRight);
                    string value = LogStickParameter.RecCondition.LoopCount.ToString() + "回";
                    var colcolor = Color.Black;
                    var columns2 = new Class_InfomationCell(value, Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleLeft);
                    return new Class_InfomationRow(columns, columns2);

                }
                catch (Exception) { ; }
                return new Class_InfomationRow();
            }
        }

        /// <summary>
        /// 記録停止状態からインフォメーションを取得した際に設定するコレクションを取得
        /// </summary>
        private Class_InfomationRow OneInfomationRow_WLRegistered
        {
            get
            {
                try
                {
                    if (LogStickParameter.ReadFlag == false)
                        return null;
                    var columns = new Class_InfomationCell("親機登録", Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleRight);
                    string value = LogStickParameter.WLRegistered ? "登録済み" : "未登録";
                    _ = Color.Black;
                    var columns2 = new Class_InfomationCell(value, Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleLeft);
                    return new Class_InfomationRow(columns, columns2);

                }
                catch (Exception) { ; }
                return new Class_InfomationRow();
            }
        }

        /// <summary>
        /// 記録停止状態からインフォメーションを取得した際に設定するコレクションを取得
        /// </summary>
        private Class_InfomationRow OneInfomationRow_RecdataFirstDateTime
        {
            get
            {
                try
                {
                    // Shown only after the recording has looped at least once, and unlike most
                    // rows it does not check ReadFlag. A start time with zero ticks shows the
                    // dashed placeholder instead of a date.
                    if (LogStickParameter.RecCondition.LoopCount <= 0)
                        return null;
                    var columns = new Class_InfomationCell("先頭記録日時", Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleRight);
                    string value = "";
                    if (LogStickParameter.RecCondition.RecdataFirstDateTime.Ticks == 0)
                        value = "--/--/-- --:--:--";
                    else
                        value = LogStickParameter.RecCondition.RecdataFirstDateTime.ToString("yyyy/MM/dd HH:mm:ss");
                    var colcolor = Color.Black;
                    var columns2 = new Class_InfomationCell(value, Color.Empty, colcolor, DataGridViewContentAlignment.MiddleLeft);
                    return new Class_InfomationRow(columns, columns2);

                }
                catch (Exception) { ; }
                return new Class_InfomationRow();
            }
        }
        /// <summary>
        /// 記録停止状態からインフォメーションを取得した際に設定するコレクションを取得
        /// </summary>
        private Class_InfomationRow OneInfomationRow_RecEndDateTime
        {
            get
            {
                try
                {
                    // Shown only when at least one point has been recorded. A zero end time shows
                    // the dashed placeholder.
                    if (LogStickParameter.RecCondition.RecPoint <= 0)
                        return null;
                    var columns = new Class_InfomationCell("最終記録日時", Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleRight);
                    string value = "";
                    if (LogStickParameter.RecCondition.RecEndDateTime.Ticks == 0)
                        value = "--/--/-- --:--:--";
                    else
                        value = LogStickParameter.RecCondition.RecEndDateTime.ToString("yyyy/MM/dd HH:mm:ss");
                    var colcolor = Color.Black;
                    var columns2 = new Class_InfomationCell(value, Color.Empty, colcolor, DataGridViewContentAlignment.MiddleLeft);
                    return new Class_InfomationRow(columns, columns2);

                }
                catch (Exception) { ; }
                return new Class_InfomationRow();
            }
        }
        /// <summary>
        /// 記録停止状態からインフォメーションを取得した際に設定するコレクションを取得
        /// </summary>
        private Class_InfomationRow OneInfomationRow_Status
        {
            get
            {
                try
                {
                    // StandBy leaves the label blank while every other status is labelled. The
                    // value text and its colour come from the status object itself.
                    string left = "";
                    switch (LogStickParameter.Status_)
                    {
                        case Class_ParameterStat.StandBy:
                            left = "";
                            break;
                        default:
                            left = "動作状態";
                            break;
                    }
                    var columns = new Class_InfomationCell(left, Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleRight);
                    var colcolor = Color.Black;
                    string value = LogStickParameter.Status_.StarInfo;
                    colcolor = LogStickParameter.Status_.StatForeColor;
                    var columns2 = new Class_InfomationCell(value, Color.Empty, colcolor, DataGridViewContentAlignment.MiddleLeft);
                    return new Class_InfomationRow(columns, columns2);

                }
                catch (Exception) { ; }
                return new Class_InfomationRow();
            }
        }


        /// <summary>
        /// 記録停止状態からインフォメーションを取得した際に設定するコレクションを取得
        /// </summary>
        private Class_InfomationRow OneInfomationRow_RecognitionName
        {
            get
            {
                try
                {
                    if (LogStickParameter.ReadFlag == false)
                        return null;
                    var columns = new Class_InfomationCell("認識名称", Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleRight);
                    string value = LogStickParameter.RecognitionName;
                    var colcolor = Color.Black;
                    var columns2 = new Class_InfomationCell(value, Color.Empty, colcolor, DataGridViewContentAlignment.MiddleLeft);

                    return new Class_InfomationRow(columns, columns2);

                }
                catch (Exception) { ; }
                return new Class_InfomationRow();
            }
        }

        /// <summary>
        /// 記録停止状態からインフォメーションを取得した際に設定するコレクションを取得
        /// </summary>
        private Class_InfomationRow OneInfomationRow_Rec_RecReservedStartDateTime
        {
            get
            {
                try
                {
                    if (LogStickParameter.ReadFlag == false)
                        return null;
                    // The reserved start and interval appear only outside StandBy and Recording_.
                    // So StandBy and Recording_ show the recorded-data block, and Reservation_
                    // shows these rows instead.
                    switch (LogStickParameter.Status_)
                    {
                        case Class_ParameterStat.StandBy:
                        case Class_ParameterStat.Recording_:
                            return null;
                    }
                    var columns = new Class_InfomationCell("記録開始日時", Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleRight);
                    // Only the day, hour and minute are shown; month and year are left out.
                    string value = LogStickParameter.ReservedDateTime.ToString("dd日　HH時　mm分");
                    var colcolor = Color.Black;
                    var columns2 = new Class_InfomationCell(value, Color.Empty, colcolor, DataGridViewContentAlignment.MiddleLeft);
                    return new Class_InfomationRow(columns, columns2);
                }
                catch (Exception) { ; }
                return new Class_InfomationRow();
            }
        }

        private Class_InfomationRow OneInfomationRow_Rec_RecReservedInterval
        {
            get
            {
                // Mirrors the start-time row: null before a read and in StandBy or Recording_. It
                // has no try/catch.
                if (LogStickParameter.ReadFlag == false)
                    return null;
                switch (LogStickParameter.Status_)
                {
                    case Class_ParameterStat.StandBy:
                    case Class_ParameterStat.Recording_:
                        return null;
                }
                var columns = new Class_InfomationCell("記録間隔", Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleRight);
                string value = LogStickParameter.ReservedInterval.String_J;
                var colcolor = Color.Black;
                var columns2 = new Class_InfomationCell(value, Color.Empty, colcolor, DataGridViewContentAlignment.MiddleLeft);
                return new Class_InfomationRow(columns, columns2);
            }
        }
        /// <summary>
        /// 記録停止状態からインフォメーションを取得した際に設定するコレクションを取得
        /// </summary>
        private Class_InfomationRow OneInfomationRow_RecData_Interval
        {
            get
            {
                // Hidden until a recording start time exists (non-zero ticks). The same test gates
                // the point count and the three ACM counters, while the start-time row always
                // appears and shows dashes for zero.
                if (LogStickParameter.RecCondition.RecStartDateTime.Ticks == 0)
                    return null;
                var columns = new Class_InfomationCell("記録間隔", Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleRight);
                string value = LogStickParameter.RecCondition.Interval.String_J;
                var colcolor = Color.Black;
                var columns2 = new Class_InfomationCell(value, Color.Empty, colcolor, DataGridViewContentAlignment.MiddleLeft);
                return new Class_InfomationRow(columns, columns2);
            }
        }
        /// <summary>
        /// 記録停止状態からインフォメーションを取得した際に設定するコレクションを取得
        /// </summary>
        private Class_InfomationRow OneInfomationRow_RecData_RecDateTime
        {
            get
            {
                try
                {
                    var columns = new Class_InfomationCell("記録開始日時", Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleRight);
                    string value = "";
                    // A zero start time means no recording is held, so the row shows dashes rather
                    // than a year-one date.
                    if (LogStickParameter.RecCondition.RecStartDateTime.Ticks == 0)
                        value = "--/--/-- --:--:--";
                    else
                        value = LogStickParameter.RecCondition.RecStartDateTime.ToString("yyyy/MM/dd HH:mm:ss");
                    var colcolor = Color.Black;
                    var columns2 = new Class_InfomationCell(value, Color.Empty, colcolor, DataGridViewContentAlignment.MiddleLeft);
                    return new Class_InfomationRow(columns, columns2);
                }
                catch (Exception) { ; }
                return new Class_InfomationRow();
            }
        }
        /// <summary>
        /// 記録停止状態からインフォメーションを取得した際に設定するコレクションを取得
        /// </summary>
        private Class_InfomationRow OneInfomationRow_RecData_RecPoint
        {
            get
            {
                if (LogStickParameter.RecCondition.RecStartDateTime.Ticks == 0)
                    return null;
                var columns = new Class_InfomationCell("記録点数", Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleRight);
                // The raw count with a "点" suffix; for example, 1200 shows as "1200点". DownloadOK
                // also treats a count of zero or less as nothing to download.
                string value = (LogStickParameter.RecCondition.RecPoint).ToString() + "点";
                var colcolor = Color.Black;
                var columns2 = new Class_InfomationCell(value, Color.Empty, colcolor, DataGridViewContentAlignment.MiddleLeft);
                return new Class_InfomationRow(columns, columns2);
            }
        }
        /// <summary>
        /// 記録停止状態からインフォメーションを取得した際に設定するコレクションを取得
        /// 電圧異常によって記録終量したことを表示する
        /// </summary>
        private Class_InfomationRow OneInfomationRow_RecData_Warning
        {
            get
            {

                // Depends only on the status flag, not on ReadFlag, and shows in red after a
                // recording ended because of low voltage.
                if (LogStickParameter.Status_.BatteryErrorStopFlag == false)
                    return null;
                var columns = new Class_InfomationCell("", Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleRight);
                string value = "電圧異常により記録終了";
                var colcolor = Color.Red;
                var columns2 = new Class_InfomationCell(value, Color.Empty, colcolor, DataGridViewContentAlignment.MiddleLeft);
                return new Class_InfomationRow(columns, columns2);

            }
        }

        private Class_InfomationRow OneInfomationRow_ACMCount_Drying
        {
            get
            {
                try
                {
                    // Each ACM counter is shown only once a recording start time exists, as the
                    // device's count with a "回" suffix.
                    var timepicker = LogStickParameter.RecCondition.RecStartDateTime;
                    if (timepicker.Ticks == 0)
                        return null;
                    var columns = new Class_InfomationCell("乾燥状態", Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleRight);
                    string value = LogStickParameter.RecCondition.ACMCount.Drying.ToString() + "回";
                    _ = Color.Black;
                    var columns2 = new Class_InfomationCell(value, Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleLeft);
                    return new Class_InfomationRow(columns, columns2);
                }
                catch (Exception) { ; }
                return new Class_InfomationRow();
            }
        }


        private Class_InfomationRow OneInfomationRow_ACMCount_Wet
        {
            get
            {
                try
                {
                    // Same gate and format as the drying counter, for the wet count.
                    var timepicker = LogStickParameter.RecCondition.RecStartDateTime;
                    if (timepicker.Ticks == 0)
                        return null;
                    var columns = new Class_InfomationCell("湿り状態", Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleRight);
                    string value = LogStickParameter.RecCondition.ACMCount.Wet.ToString() + "回";
                    _ = Color.Black;
                    var columns2 = new Class_InfomationCell(value, Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleLeft);
                    return new Class_InfomationRow(columns, columns2);

                }
                catch (Exception) { ; }
                return new Class_InfomationRow();
            }
        }


        private Class_InfomationRow OneInfomationRow_ACMCount_Rainfall
        {
            get
            {
                try
                {
                    // Same gate and format as the drying counter, for the rainfall count.
                    var timepicker = LogStickParameter.RecCondition.RecStartDateTime;
                    if (timepicker.Ticks == 0)
                        return null;
                    var columns = new Class_InfomationCell("降雨状態", Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleRight);
                    string value = LogStickParameter.RecCondition.ACMCount.Rainfall.ToString() + "回";
                    _ = Color.Black;
                    var columns2 = new Class_InfomationCell(value, Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleLeft);
                    return new Class_InfomationRow(columns, columns2);

                }
                catch (Exception) { ; }
                return new Class_InfomationRow();
            }
        }

        /// <summary>
        /// 内部電池のセンサー値を電圧に変換し、小数点第１位で四捨五入した10進数で返す。
        /// </summary>
        /// <param name="sen_val"></param>
        /// <returns></returns>
        public static decimal GetInternalBatteryVoltage(int sen_val)
        {
            // Converts the raw reading linearly and rounds to one decimal, half away from zero.
            // For example, 500 gives 500 × 1.225 / 1023 × 9.2 ≈ 5.508, shown as 5.5, and 1023
            // gives 11.27, rounded to 11.3. Decimal arithmetic keeps the rounding free of binary
            // fractions.
            return Math.Round(sen_val * 1.225M / 1023.0M * 9.2M, 1, MidpointRounding.AwayFromZero);
        }
        /// <summary>
        /// 測定用電池のセンサー値を電圧に変換し、小数点第１位で四捨五入した10進数で返す。
        /// </summary>
        /// <param name="sen_val"></param>
        /// <returns></returns>
        public static decimal GetExternalBatteryVoltage(int sen_val)
        {
            // Same rounding for the measuring battery, with 65535 as full scale. 20000 gives 20000
            // × 1.17 / 65535 × 23 / 3 ≈ 2.737, rounded to 2.7, which is above
            // ExternalVoltageLimit; 65535 gives 8.97, rounded to 9.0.
            return Math.Round(sen_val * 1.17M / 65535.0M * 23.0M / 3.0M, 1, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// Returns null for data of another model. Otherwise it builds the form as a child window
        /// of the main form and leaves showing it to the caller.
        /// </summary>
        public From_Data GetDataForm(Class_AllData all_data)
        {
            if (all_data.DataInfomation.ModelNeme != MODEL_NAME)
                return null;
            var f2 = new Form_DataNormal(all_data);
            f2.MdiParent = Form_Main.LoadedMainForm;
            return f2;
        }


        /// <summary>
        /// バッテリー電圧判定値（電圧がこの値以下になったらNC）
        /// </summary>
        public const decimal ExternalVoltageLimit = 2.5M;
        /// <summary>
        /// 内部バッテリー電圧判定値（電圧がこの値以下になったら動かない）
        /// </summary>
        public const decimal InternalVoltageLimit = 4.5M;

    }
}
