/*
 * Connects to a current, temperature and humidity logger over a serial port at 115200 baud and
 * serves it through Interface_ControlModule. One Class_LogStickParameter, created in the
 * constructor, is the shared state: the command objects built by the AddQueue_ methods receive it,
 * and the battery, status and display getters read from it. ConectCheck opens the port, runs the
 * name and version query at once, and keeps the port settings that DetachCheck later polls. Live
 * readings from Compulsion_AddRealData are corrected, rounded and appended by the static
 * AddOneData methods into a Class_AllData. GetNewAllData builds that Class_AllData's channels from
 * ValueUnit: three channels normally, seven in inspection mode. The Infomation property assembles
 * the device's status rows for display, and each row getter decides on its own whether its row
 * applies.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;

namespace QuaveZa
{
    /// <summary>
    /// PDF_MODEL_NAME and COMMAND_MODEL_NAME are virtual, so a subclass can pass different names to
    /// command 00. MODEL_NAME is not virtual, and every model check in this class compares against
    /// it.
    /// </summary>
    public class Class_ACL20CTHModule : Interface_ControlModule
    {
        /// <summary>
        /// ACM
        /// </summary>
        private const int Index_Current = 0;

        /// <summary>
        /// SHT3x温度
        /// </summary>
        private const int Index_Temperature = 1;

        /// <summary>
        /// SHT3x湿度
        /// </summary>
        private const int Index_Humidity = 2;

        /// <summary>
        /// ACMレンジ
        /// </summary>
        private const int Index_ACMRANGE = 3;
        /// <summary>
        /// 補正前ACM
        /// </summary>
        private const int Index_OriginalCurrent = 4;

        /// <summary>
        /// 補正前SHT3x温度
        /// </summary>
        private const int Index_OriginalTemperature = 5;

        /// <summary>
        /// 補正前SHT3x湿度
        /// </summary>
        private const int Index_OriginalHumidity = 6;

        /// <summary>
        /// GetNewAllData assigns these to MinimumDigit: the ACM value to the corrected current
        /// channel, and the TH value to both the corrected temperature and humidity channels. The
        /// uncorrected inspection channels use their own literals instead.
        /// </summary>
        public const int MinimumDigit_ACM = -5;
        public const int MinimumDigit_TH = -2;

        /// <summary>
        /// GetNewAllData and GetDataForm compare the model name in a Class_DataInformation with
        /// this string for exact equality. Data carrying any other name makes both of them return
        /// null.
        /// </summary>
        public string MODEL_NAME => "BELRILIX･MS ACM 温湿度ﾛｶﾞｰ ｸﾗｳﾄﾞ";
        protected virtual string PDF_MODEL_NAME => MODEL_NAME;
        protected virtual string COMMAND_MODEL_NAME => "ACL20-CTH";

        /// <summary>
        /// Building the parameter here means LogStickParameter is non-null from construction on.
        /// SetNewParameter replaces it as a whole, so anything previously read from the device is
        /// discarded.
        /// </summary>
        public Class_ACL20CTHModule()
        {
            SetNewParameter();
        }

        /// <summary>
        /// The global setting is read on every access and not cached. Fahrenheit affects only the
        /// corrected temperature channel; the uncorrected inspection channel is always labelled ℃.
        /// </summary>
        private string TempValueUnit
        {
            get
            {
                if (Class_LogStickSetting.FahrenheitEnabled == false)
                {
                    return "℃";
                }
                else { return "°F"; }
            }
        }

        /// <summary>
        /// The array length decides how many channels GetNewAllData creates: 3 normally and 7 in
        /// inspection mode, where entry 3 (the range) has an empty unit. The mode is read on each
        /// access, so a Class_AllData built before a mode change keeps its old channel count. The
        /// static add methods check the current mode each time they are called.
        /// </summary>
        public string[] ValueUnit
        {
            get
            {
                if (Class_AppStatus.InspectionMode == false)
                {
                    return new string[] { "uA", TempValueUnit, "%RH" };
                }
                else
                {
                    return new string[] { "uA", TempValueUnit, "%RH","","uA","℃","%RH" };
                }
            }
        }
        public bool CloudFunction => true;
        public bool WirelessFunction => false;
        public bool RecModeEnabled => false;
        /// <summary>
        /// The comparison is strict, so an external reading of exactly 2.5 V counts as not OK. The
        /// limits (2.5 and 4.5) are declared near the end of the class.
        /// </summary>
        private bool BatteryOK => LogStickParameter.BatteryLevel > ExternalVoltageLimit;
        public bool InternalBatteryOK => LogStickParameter.BatteryLevel_Internal > InternalVoltageLimit;
        /// <summary>
        /// All three conditions must hold. OneInfomationRow_BatteryError shows its warning exactly
        /// when this property is false.
        /// </summary>
        public bool RecStartOK => BatteryOK == true && InternalBatteryOK == true && LogStickParameter.Status_.LowVoltage == false;
        public bool LTEBatteryOK { get { return false; } }
        /// <summary>
        /// True when the record was already downloaded or when RecPoint is zero or below, so a
        /// device that has recorded nothing also counts as downloaded.
        /// </summary>
        public bool DownloadOK => LogStickParameter.RecCondition.DownLoaded == true || LogStickParameter.RecCondition.RecPoint <= 0;
        public Class_LogStickParameter LogStickParameter => __LogStickParameter;
        private Class_LogStickParameter __LogStickParameter;
        public void SetNewParameter()
        {
            __LogStickParameter = GetNewParameter();
        }
        public Class_LogStickParameter GetNewParameter()
        {
            // Fresh defaults are a 2 s minimum interval, at most 60000 record points, no alarm,
            // and PDF_Save false, which GetNewAllData maps to CSV. The nested RecCondition and
            // HardInfomation initializers set members on the objects the constructor already
            // created; they do not replace those objects.
            return new Class_LogStickParameter()
            {
                MinIntervalSec = 2,
                RecCondition = { RecMaxPoint = 60000 },
                Alarm = null,
                HardInfomation = { PDF_Save = false },
                
            };
        }

        /// <summary>
        /// Replaces the real-time buffer with empty channels, using the current time as start and
        /// loop count 0. GetNewAllData returns null unless HardInfomation.ModelName equals
        /// MODEL_NAME, so this needs the device name to have been read first. Only the temperature
        /// channel receives the alarm.
        /// </summary>
        public void RefreshRealTimeData(Class_Interval interval, Class_Parameter_Alarm alarm)
        {
            LogStickParameter.RealTimeData = GetNewAllDataWithInfo(interval, DateTime.Now, 0);
            LogStickParameter.RealTimeData.DataInfomation.Title = "リアルタイムデータ";
            LogStickParameter.RealTimeData[Index_Temperature].DataInfomation.Alarm = alarm;
        }

        /// <summary>
        /// AddQueue_DownLoad calls this before queuing, so the download commands fill a fresh
        /// buffer. Interval, start time and loop count come from RecCondition as last read from the
        /// device, and the temperature alarm is cleared because downloaded data carries none.
        /// </summary>
        private void RefreshDownloadData()
        {
            LogStickParameter.DownLoadData = GetNewAllDataWithInfo(LogStickParameter.RecCondition.Interval, LogStickParameter.RecCondition.RecStartDateTime, LogStickParameter.RecCondition.LoopCount);
            LogStickParameter.DownLoadData.DataInfomation.Title = "ダウンロードデータ";
            LogStickParameter.DownLoadData[Index_Temperature].DataInfomation.Alarm = null;

        }

        /// <summary>
        /// Fills the header information shared by every channel from the current parameter. It then
        /// passes the current ValueUnit array on, so the channel layout follows the inspection mode
        /// at the moment of the call.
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
                RecStartDateTime = recstart_datetime
            };
            return GetNewAllData(d_info, ValueUnit);
        }
        /// <summary>
        /// Builds an empty Class_AllData with one Class_Data per entry in value_unit_titile, then
        /// sets names, units, ranges and MinimumDigit channel by channel. It returns null when the
        /// model name differs. d_info itself is changed before copying: its FileSaveMode and its
        /// number, date and remark titles are set.
        /// </summary>
        public Class_AllData GetNewAllData(Class_DataInfomation d_info, string[] value_unit_titile)
        {
            if (d_info.ModelNeme != MODEL_NAME) { return null; }
            // Temperature counts as Fahrenheit only when entry 1 contains "°F". For example, {
            // "uA", "°F", "%RH" } gives a temperature range of -58 to 212, the same span as -50 to
            // 100 in ℃.
            var temp_fahrenheit = value_unit_titile[Index_Temperature].Contains("°F");
            var temp_unit = temp_fahrenheit ? "°F" : "℃";
            d_info.FileSaveMode = LogStickParameter.HardInfomation.PDF_Save == true ? Enum_FileSaveMode.PDF : Enum_FileSaveMode.CSV;


            d_info.NumberTitle = "番号";
            d_info.DateAndTimeTitle = "日時";
            d_info.ReferenceTitle = "備考";
            // The set header and each channel are built from separate GetDeepCopy calls on the
            // same d_info, so they all start with the same titles and save mode.
            Class_AllData answer = new Class_AllData(d_info.GetDeepCopy());
            // The number of channels equals the array length, so this loop creates 3 channels
            // normally and 7 for the inspection layout.
            for (int i = 0; i < value_unit_titile.Length; i++)
            {
                answer.Add(new Class_Data(d_info.GetDeepCopy()));
            }
            answer[Index_Current].DataInfomation.SetValue(d_info);
            answer[Index_Temperature].DataInfomation.SetValue(d_info);
            answer[Index_Humidity].DataInfomation.SetValue(d_info);
            answer[Index_Current].DataInfomation.ValueUnit = "uA";
            answer[Index_Temperature].DataInfomation.ValueUnit = temp_unit;
            answer[Index_Humidity].DataInfomation.ValueUnit = "%RH";
            answer[Index_Current].DataInfomation.ValueName = "電流";
            answer[Index_Temperature].DataInfomation.ValueName = "温度";
            answer[Index_Humidity].DataInfomation.ValueName = "湿度";
            // Display ranges are -120 to 120 for current and 0 to 100 for humidity. The
            // temperature range switches with the unit chosen above.
            answer[Index_Current].DataInfomation.MaxValue = 120;
            answer[Index_Current].DataInfomation.MinValue = -120;
            answer[Index_Temperature].DataInfomation.MaxValue = temp_fahrenheit ? 212M : 100M;
            answer[Index_Temperature].DataInfomation.MinValue = temp_fahrenheit ? -58M : -50M;
            answer[Index_Humidity].DataInfomation.MaxValue = 100;
            answer[Index_Humidity].DataInfomation.MinValue = 0;
            answer[Index_Current].DataInfomation.MinimumDigit = MinimumDigit_ACM;
            answer[Index_Temperature].DataInfomation.MinimumDigit = MinimumDigit_TH;
            answer[Index_Humidity].DataInfomation.MinimumDigit = MinimumDigit_TH;
            // The extra channels are configured only when the array goes past index 3. The
            // inspection array has exactly 7 entries and fills indexes 3 to 6.
            if (value_unit_titile.Length > Index_ACMRANGE)
            {
                answer[Index_ACMRANGE].DataInfomation.SetValue(d_info);
                answer[Index_OriginalCurrent].DataInfomation.SetValue(d_info);
                answer[Index_OriginalTemperature].DataInfomation.SetValue(d_info);
                answer[Index_OriginalHumidity].DataInfomation.SetValue(d_info);
                answer[Index_ACMRANGE].DataInfomation.ValueUnit = "";
                answer[Index_OriginalCurrent].DataInfomation.ValueUnit = "uA";
                // The uncorrected temperature channel stays ℃ with a -50 to 100 range, because
                // AddOneData_OriginalTH_SHT3x never converts to Fahrenheit.
                answer[Index_OriginalTemperature].DataInfomation.ValueUnit = "℃";
                answer[Index_OriginalHumidity].DataInfomation.ValueUnit = "%RH";
                answer[Index_ACMRANGE].DataInfomation.ValueName = "ＡＣＭレンジ";
                answer[Index_OriginalCurrent].DataInfomation.ValueName = "電流補正前";
                answer[Index_OriginalTemperature].DataInfomation.ValueName = "温度補正前";
                answer[Index_OriginalHumidity].DataInfomation.ValueName = "湿度補正前";
                // The range channel spans 1 to 4 with MinimumDigit 0. The uncorrected channels get
                // smaller MinimumDigit values than the corrected ones: -8 instead of -5 for
                // current, and -5 instead of -2 for temperature and humidity.
                answer[Index_ACMRANGE].DataInfomation.MaxValue = 4;
                answer[Index_ACMRANGE].DataInfomation.MinValue = 1;
                answer[Index_OriginalCurrent].DataInfomation.MaxValue = 120;
                answer[Index_OriginalCurrent].DataInfomation.MinValue = -120;
                answer[Index_OriginalTemperature].DataInfomation.MaxValue = 100;
                answer[Index_OriginalTemperature].DataInfomation.MinValue = -50;
                answer[Index_OriginalHumidity].DataInfomation.MaxValue = 100;
                answer[Index_OriginalHumidity].DataInfomation.MinValue = 0;
                answer[Index_ACMRANGE].DataInfomation.MinimumDigit = 0;
                answer[Index_OriginalCurrent].DataInfomation.MinimumDigit = -8;
                answer[Index_OriginalTemperature].DataInfomation.MinimumDigit = -5;
                answer[Index_OriginalHumidity].DataInfomation.MinimumDigit = -5;
            }
            return answer;
        }
        /// <summary>
        /// No window opens when nothing has been downloaded. GetDataForm returns null for data
        /// whose model name is not MODEL_NAME, so DownLoadData must have been built under this
        /// model's name.
        /// </summary>
        public void Form_DownloadData_Show()
        {
            if (LogStickParameter.DownLoadData.DataCount <= 0) { return; }
            GetDataForm(LogStickParameter.DownLoadData).Show();
        }



        /// <summary>
        /// Appends one reading across ACMData, current first, then temperature and humidity.
        /// ACMData must follow this class's channel indexes. In inspection mode it must hold all
        /// seven channels, because the extra rows are written whenever InspectionMode is true at
        /// call time.
        /// </summary>
        public static void ACL20CTHAddOneData(Class_CorrectionValue CorrectionValue,Class_AllData ACMData, Class_OneACL10CTHReadData r_data)
        {
            ACL20CTHAddOneData_ACM(CorrectionValue,ACMData, r_data);
            ACL20CTHAddOneData_TH_SHT3x(CorrectionValue,ACMData, r_data);

        }

        /// <summary>
        /// The corrected current is appended through Class_ACL10CTHModule's routine. In inspection
        /// mode, the range value and the uncorrected current are also recorded at indexes 3 and 4.
        /// </summary>
        public static void ACL20CTHAddOneData_ACM(Class_CorrectionValue CorrectionValue, Class_AllData ACMData, Class_OneACL10CTHReadData r_data)
        {
            Class_ACL10CTHModule.AddOneData_ACM(CorrectionValue,ACMData[Index_Current], r_data);
            if(Class_AppStatus.InspectionMode == true)
            {
                Class_ACL10CTHModule.AddOneData_ACMRange(ACMData[Index_ACMRANGE],r_data);
                Class_ACL10CTHModule.AddOneData_OriginalACM(ACMData[Index_OriginalCurrent],r_data);
            }

        }
        /// <summary>
        /// Corrected values go to indexes 1 and 2. In inspection mode, the uncorrected sensor
        /// values also go to indexes 5 and 6.
        /// </summary>
        public static void ACL20CTHAddOneData_TH_SHT3x(Class_CorrectionValue CorrectionValue, Class_AllData ACMData, Class_OneACL10CTHReadData r_data)
        {
            AddOneData_TH_SHT3x(CorrectionValue,ACMData[Index_Temperature], ACMData[Index_Humidity], r_data);
            if (Class_AppStatus.InspectionMode == true)
            {
                AddOneData_OriginalTH_SHT3x(ACMData[Index_OriginalTemperature], ACMData[Index_OriginalHumidity], r_data);
            }
        }

        /// <summary>
        /// Converts the raw SHT3x values with Class_SHT3x and applies the TEMP and HUMI
        /// corrections. It then passes 0.01 and 0.03 as resolutions to GetResolutionRounding, and
        /// converts temperature to Fahrenheit last when that setting is on. Correction and rounding
        /// therefore act on the unconverted temperature.
        /// </summary>
        public static void AddOneData_TH_SHT3x(Class_CorrectionValue CorrectionValue,Class_Data TempData,Class_Data HumiData, Class_OneACL10CTHReadData r_data)
        {
            Class_DataRow TempRow = new Class_DataRow();
            Class_DataRow HumiRow = new Class_DataRow();
            // The chained assignments give both rows the reading's time and DataType. A reading
            // marked Invalid still appends a row at its time, carrying that type.
            TempRow.DateTime_ = HumiRow.DateTime_ = r_data.ReadDateTime;
            TempRow.DataType = HumiRow.DataType = r_data.DataType;
            var temp = Class_SHT3x.GetTemperature(r_data.SenTemp);
            var humi = Class_SHT3x.GetRelativeHumidity(r_data.SenHumi);
            temp = CorrectionValue.TEMP.GetConvValue(temp);
            humi = CorrectionValue.HUMI.GetConvValue(humi);
            temp = Class_ACL10CTHModule.GetResolutionRounding(temp,0.01);
            humi = Class_ACL10CTHModule.GetResolutionRounding(humi, 0.03);
            if (Class_LogStickSetting.FahrenheitEnabled == true)
            {
                temp = Tools.ToFahrenheit(temp);
            }
            // The cast to decimal happens only after correction, rounding and any Fahrenheit
            // conversion are done.
            TempRow.DataValue = (decimal)temp;
            HumiRow.DataValue = (decimal)humi;
            // Rows are added through Class_Data's + operator, one row to temperature and one to
            // humidity per reading.
            TempData += TempRow;
            HumiData += HumiRow;

        }
        /// <summary>
        /// Records the sensor values exactly as Class_SHT3x converts them, with no correction, no
        /// rounding and no Fahrenheit conversion. This is why the matching channels are fixed to ℃
        /// in GetNewAllData.
        /// </summary>
        public static void AddOneData_OriginalTH_SHT3x(Class_Data TempData, Class_Data HumiData, Class_OneACL10CTHReadData r_data)
        {
            Class_DataRow TempRow = new Class_DataRow();
            Class_DataRow HumiRow = new Class_DataRow();
            TempRow.DateTime_ = HumiRow.DateTime_ = r_data.ReadDateTime;
            TempRow.DataType = HumiRow.DataType = r_data.DataType;
            TempRow.DataValue = (decimal)Class_SHT3x.GetTemperature(r_data.SenTemp);
            HumiRow.DataValue = (decimal)Class_SHT3x.GetRelativeHumidity(r_data.SenHumi);
            TempData += TempRow;
            HumiData += HumiRow;
        }

        /// <summary>
        /// The PDF choice is stored before anything else, so it is set even when the connection
        /// fails. On a successful probe the port stays open and its settings are kept for
        /// DetachCheck; on a failed probe the port is closed. Any exception is swallowed and
        /// reported as false.
        /// </summary>
        public bool ConectCheck(Class_FT232R_Status fs, bool pdf_enabled)
        {
            LogStickParameter.HardInfomation.PDF_Save = pdf_enabled;
            try
            {
                // fs.PortNumber is converted to Class_SerialPortSettings. If that conversion or
                // the port opening throws, the empty catch below turns it into a false result.
                Class_SerialPortSettings s = (Class_SerialPortSettings)fs.PortNumber;
                Class_CommunicationUnit.PortOpen(s.GetCommunicationSerialPort(115200));

                if (Class_CommunicationUnit.PortIsOpen == true)
                {
                    if (Compulsion_GetConnectHardName() == true)
                    {
                        this.ComSettings = s;
                        return true;
                    }
                    else
                    {
                        Class_CommunicationUnit.PortClose();

                    }
                }
            }
            catch { }
            return false;
        }
        /// <summary>
        /// Returns true when the device counts as detached: either no port was recorded, or
        /// Control_SafeSerialPort no longer finds it. In the second case the stored settings are
        /// cleared, so later calls return true at the first check.
        /// </summary>
        public bool DetachCheck()
        {
            if (ComSettings == null) { return true; }
            bool exist = Control_SafeSerialPort.ComPortExistCheck(ComSettings);
            if (exist == false) { this.ComSettings = null; }
            return !exist;
        }
        private Class_SerialPortSettings ComSettings;
        /// <summary>
        /// Runs command 00 right away through Start_Compulsion instead of the queue. The device is
        /// accepted only if the command completed normally and the hardware version in
        /// LogStickParameter is 2 or higher. For example, version 1 is rejected even after a clean
        /// reply, and ConectCheck then closes the port.
        /// </summary>
        public bool Compulsion_GetConnectHardName()
        {
            // 本体から情報取得
            var _parameter = (Class_AllCommunicationParameter)CommandACL10CTH_00.GetCommand_(LogStickParameter, MODEL_NAME, PDF_MODEL_NAME, COMMAND_MODEL_NAME);
            Class_CommunicationUnit.Start_Compulsion(_parameter);
            if (_parameter.CompletedNormally == false) { return false; }
            if(this.LogStickParameter.HardInfomation.Version_ < 2) { return false; }
            return true;
        }
        /// <summary>
        /// Takes one reading at once. Commands 31, 32 and 33 are all given the same r_data, and the
        /// result is appended to RealTimeData with the device's correction values. RealTimeData
        /// must already exist from RefreshRealTimeData, with a layout that matches the current
        /// inspection mode.
        /// </summary>
        public void Compulsion_AddRealData( DateTime MeasurementTime)
        {
            Class_OneACL10CTHReadData r_data = new Class_OneACL10CTHReadData();
            r_data.ReadDateTime = MeasurementTime;

            // 本体から情報取得
            var _parameter = new Class_AllCommunicationParameter();
            _parameter += (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_31.GetCommand_(r_data); //測定
            _parameter += (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_32.GetCommand_(r_data); //気温測定
            _parameter += (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_33.GetCommand_(r_data); //湿度測定
            Class_CommunicationUnit.Start_Compulsion(_parameter);
            // If the pack did not complete normally, the row is still added at MeasurementTime,
            // typed Invalid instead of Value.
            r_data.DataType = _parameter.CompletedNormally == true ? ENUM_DataListRowType.Value : ENUM_DataListRowType.Invalid;
            ACL20CTHAddOneData(LogStickParameter.CorrectionValue, LogStickParameter.RealTimeData, r_data);

        }
        /// <summary>
        /// Queues the full read-back pack from GetCommandPack_Infomation at the caller's priority.
        /// A null handler is simply not attached.
        /// </summary>
        public void AddQueue_GetInfomation(ComminicationCompletedEventHandler _EventHandler_, Enum_Priority pri)
        {
            var _parameter = GetCommandPack_Infomation(LogStickParameter);
            if (_EventHandler_ != null) { _parameter.ComminicationCompleted += _EventHandler_; }
            CommunicationQueue.AddQueue(_parameter, pri);
        }
        /// <summary>
        /// The download buffer is rebuilt first, so the queued commands work on an empty
        /// Class_AllData. Command 21 receives the current index and command 24 the temperature and
        /// humidity indexes, so both depend on this class's channel layout. The pack goes through
        /// AddQueueWithProgress with a progress label instead of a priority.
        /// </summary>
        public void AddQueue_DownLoad(ComminicationCompletedEventHandler _EventHandler_)
        {
            this.RefreshDownloadData();
            var _Parameter = new Class_AllCommunicationParameter();

            _Parameter += CommandACL10CTH_21.Get_Communication_Parameter(LogStickParameter, Index_Current);
            _Parameter += CommandACL20CTH_24.Get_Communication_Parameter(LogStickParameter, Index_Temperature, Index_Humidity);
            if (_EventHandler_ != null) { _Parameter.ComminicationCompleted += _EventHandler_; }
            CommunicationQueue.AddQueueWithProgress(_Parameter, "ダウンロード");
        }

        /// <summary>
        /// Queues command 48 by itself at high priority.
        /// </summary>
        public void AddQueue_SetDownloadedFlag(ComminicationCompletedEventHandler _EventHandler_)
        {
            var _Parameter = (Class_AllCommunicationParameter)CommandACL10CTH_48.GetCommand_(LogStickParameter);
            if (_EventHandler_ != null) { _Parameter.ComminicationCompleted += _EventHandler_; }
            CommunicationQueue.AddQueue(_Parameter, Enum_Priority.High);

        }
        /// <summary>
        /// Command 17 is followed by the full read-back pack in the same queued item, so the device
        /// state is read again right after the stop.
        /// </summary>
        public void AddQueue_RecStop(ComminicationCompletedEventHandler _EventHandler_)
        {
            var _Parameter = new Class_AllCommunicationParameter();
            _Parameter = (Class_AllCommunicationParameter)CommandACL10CTH_17.GetCommand_(LogStickParameter);
            _Parameter += GetCommandPack_Infomation(LogStickParameter);
            if (_EventHandler_ != null) { _Parameter.ComminicationCompleted += _EventHandler_; }
            CommunicationQueue.AddQueue(_Parameter, Enum_Priority.High);
        }
        /// <summary>
        /// Command 01 gets both the current parameter and _SetParameter_. The same command also
        /// appears in both start sequences below.
        /// </summary>
        public void AddQueue_SetClock(Class_LogStickParameter _SetParameter_, ComminicationCompletedEventHandler _EventHandler_)
        {
            var _Parameter = new Class_AllCommunicationParameter();
            _Parameter += (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_01.GetCommand_(LogStickParameter, _SetParameter_);
            if (_EventHandler_ != null) { _Parameter.ComminicationCompleted += _EventHandler_; }
            CommunicationQueue.AddQueue(_Parameter, Enum_Priority.High);

        }
        /// <summary>
        /// Command 46 with the requested settings is queued alone here. The start sequences send it
        /// as well.
        /// </summary>
        public void AddQueue_SetIdentificationName(Class_LogStickParameter _SetParameter_, ComminicationCompletedEventHandler _EventHandler_)
        {
            var _Parameter = new Class_AllCommunicationParameter();
            _Parameter += (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_46.GetCommand_(LogStickParameter, _SetParameter_);
            if (_EventHandler_ != null) { _Parameter.ComminicationCompleted += _EventHandler_; }
            CommunicationQueue.AddQueue(_Parameter, Enum_Priority.High);

        }

        /// <summary>
        /// Command 43 with the requested settings is queued alone here. It is also part of both
        /// start sequences.
        /// </summary>
        public void AddQueue_SetRecMode(Class_LogStickParameter _SetParameter_, ComminicationCompletedEventHandler _EventHandler_)
        {
            Class_AllCommunicationParameter _Parameter = new Class_AllCommunicationParameter();
            _Parameter += (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_43.GetCommand_(LogStickParameter, _SetParameter_);
            if (_EventHandler_ != null) { _Parameter.ComminicationCompleted += _EventHandler_; }
            CommunicationQueue.AddQueue(_Parameter, Enum_Priority.High);
        }
        /// <summary>
        /// Sends commands 35, 39 and 3B, then 46, 43, 7E and 01 with the requested settings, then
        /// 11 with the settings, and finally 42 and 13. AddQueue_ReserveStart shares the first
        /// seven steps and differs only after command 01, so a change to the common part belongs in
        /// both methods.
        /// </summary>
        public void AddQueue_RecStart(Class_LogStickParameter _SetParameter_, ComminicationCompletedEventHandler _EventHandler_)
        {
            var _Parameter = new Class_AllCommunicationParameter();
            _Parameter += (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL20CTH_35.GetCommand_(LogStickParameter);
            _Parameter += (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL20CTH_39.GetCommand_(LogStickParameter);
            _Parameter += (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL20CTH_3B.GetCommand_(LogStickParameter);
            _Parameter += (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_46.GetCommand_(LogStickParameter, _SetParameter_);
            _Parameter += (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_43.GetCommand_(LogStickParameter, _SetParameter_);
            _Parameter += (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_7E.GetCommand_(LogStickParameter, _SetParameter_);
            _Parameter += (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_01.GetCommand_(LogStickParameter, _SetParameter_);
            _Parameter += (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_11.GetCommand_(LogStickParameter, _SetParameter_);
            _Parameter += (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_42.GetCommand_(LogStickParameter);
            _Parameter += (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_13.GetCommand_(LogStickParameter);
            if (_EventHandler_ != null) { _Parameter.ComminicationCompleted += _EventHandler_; }
            CommunicationQueue.AddQueue(_Parameter, Enum_Priority.High);
        }
        /// <summary>
        /// After the seven steps shared with AddQueue_RecStart, this sends commands 14 and 16 with
        /// the requested settings. It then appends the whole read-back pack instead of only
        /// commands 42 and 13.
        /// </summary>
        public void AddQueue_ReserveStart(Class_LogStickParameter _SetParameter_, ComminicationCompletedEventHandler _EventHandler_)
        {
            var _Parameter = new Class_AllCommunicationParameter();
            _Parameter += (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL20CTH_35.GetCommand_(LogStickParameter);
            _Parameter += (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL20CTH_39.GetCommand_(LogStickParameter);
            _Parameter += (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL20CTH_3B.GetCommand_(LogStickParameter);
            _Parameter += (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_46.GetCommand_(LogStickParameter, _SetParameter_);
            _Parameter += (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_43.GetCommand_(LogStickParameter, _SetParameter_);
            _Parameter += (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_7E.GetCommand_(LogStickParameter, _SetParameter_);
            _Parameter += (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_01.GetCommand_(LogStickParameter, _SetParameter_);
            _Parameter += (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_14.GetCommand_(LogStickParameter, _SetParameter_);
            _Parameter += (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_16.GetCommand_(LogStickParameter, _SetParameter_);
            _Parameter += GetCommandPack_Infomation(LogStickParameter);
            if (_EventHandler_ != null) { _Parameter.ComminicationCompleted += _EventHandler_; }
            CommunicationQueue.AddQueue(_Parameter, Enum_Priority.High);
        }
        /// <summary>
        /// The ch argument is ignored; every channel value leads to the same start sequence.
        /// </summary>
        public void AddQueue_RecStart(Class_LogStickParameter _SetParameter_, ComminicationCompletedEventHandler _EventHandler_,int ch)
        {
            AddQueue_RecStart(_SetParameter_, _EventHandler_);
        }

        /// <summary>
        /// The ch argument is ignored here too, and the call forwards to the overload without it.
        /// </summary>
        public void AddQueue_ReserveStart(Class_LogStickParameter _SetParameter_, ComminicationCompletedEventHandler _EventHandler_, int ch)
        {
            AddQueue_ReserveStart(_SetParameter_, _EventHandler_);
        }

        /// <summary>
        /// Command 4B carries the requested settings in one high-priority queued item.
        /// </summary>
        public void AddQueue_SetCloudMode(Class_LogStickParameter _SetParameter_, ComminicationCompletedEventHandler _EventHandler_)
        {
            var _Parameter = new Class_AllCommunicationParameter();
            _Parameter += (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL20CTH_4B.GetCommand_(LogStickParameter, _SetParameter_);
            if (_EventHandler_ != null) { _Parameter.ComminicationCompleted += _EventHandler_; }
            CommunicationQueue.AddQueue(_Parameter, Enum_Priority.High);

        }
        public void AddQueue_WLClearRegistration(ComminicationCompletedEventHandler _EventHandler_)
        {

        }
        public void AddQueue_RightAwayUpload(ComminicationCompletedEventHandler _EventHandler_)
        {

        }
        public void AddQueue_SetPANID(Class_LogStickParameter _SetParameter_, ComminicationCompletedEventHandler _EventHandler_)
        {


        }
        /// <summary>
        /// Queues command INITALL by itself at high priority, with no completion handler.
        /// </summary>
        public void AddQueue_InitAll()
        {
            CommunicationQueue.AddQueue(
                new Class_AllCommunicationParameter()
                + (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_INITALL.GetCommand_(LogStickParameter),
                Enum_Priority.High
                );
        }
        /// <summary>
        /// Sends commands 70, 72, 74, 76, 7A and 7C in that order, in one queued item at high
        /// priority, each built from the current parameter and _SetParameter_.
        /// </summary>
        public void AddQueue_SetCorrectionValue(Class_LogStickParameter _SetParameter_, ComminicationCompletedEventHandler _EventHandler_)
        {
            var _Parameter = new Class_AllCommunicationParameter();
            _Parameter += (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_70.GetCommand_(LogStickParameter, _SetParameter_);
            _Parameter += (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_72.GetCommand_(LogStickParameter, _SetParameter_);
            _Parameter += (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_74.GetCommand_(LogStickParameter, _SetParameter_);
            _Parameter += (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_76.GetCommand_(LogStickParameter, _SetParameter_);
            _Parameter += (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_7A.GetCommand_(LogStickParameter, _SetParameter_);
            _Parameter += (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_7C.GetCommand_(LogStickParameter, _SetParameter_);
            if (_EventHandler_ != null) { _Parameter.ComminicationCompleted += _EventHandler_; }
            CommunicationQueue.AddQueue(_Parameter, Enum_Priority.High);
        }
        public void AddQueue_AutomaticZeroCorrection(int ch, ComminicationCompletedEventHandler _EventHandler_)
        {
        }
        /// <summary>
        /// Command 51 carries the requested settings in one high-priority queued item.
        /// </summary>
        public void AddQueue_SetBatteryCount(Class_LogStickParameter _SetParameter_, ComminicationCompletedEventHandler _EventHandler_)
        {
            var _Parameter = new Class_AllCommunicationParameter();
            _Parameter += (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_51.GetCommand_(LogStickParameter, _SetParameter_);
            if (_EventHandler_ != null) { _Parameter.ComminicationCompleted += _EventHandler_; }
            CommunicationQueue.AddQueue(_Parameter, Enum_Priority.High);

        }
        /// <summary>
        /// Builds the read-back pack of 26 commands, each given BaseParameter, with command 00
        /// first receiving the three model names. AddQueue_GetInfomation, AddQueue_RecStop and
        /// AddQueue_ReserveStart reuse this pack, so any change here affects all three.
        /// </summary>
        private Class_AllCommunicationParameter GetCommandPack_Infomation(Class_LogStickParameter BaseParameter)
        {
            return new Class_AllCommunicationParameter()
                + (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_00.GetCommand_(BaseParameter,MODEL_NAME,PDF_MODEL_NAME, COMMAND_MODEL_NAME) //ハードバージョン取得
                + (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_02.GetCommand_(BaseParameter)
                + (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_12.GetCommand_(BaseParameter)
                + (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_13.GetCommand_(BaseParameter)
                + (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_15.GetCommand_(BaseParameter)
                + (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_23.GetCommand_(BaseParameter)
                + (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_42.GetCommand_(BaseParameter) //記録状態を取得
                + (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_44.GetCommand_(BaseParameter) //指定時刻記録情報
                + (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL20CTH_45.GetCommand_(BaseParameter) //指定時刻スタート情報
                + (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_47.GetCommand_(BaseParameter) //指定時刻記録用データ
                + (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_49.GetCommand_(BaseParameter) //グラフ　オプションごとの記録値の数
                + (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_50.GetCommand_(BaseParameter) //グラフ　オプションごとの始まりと終わり
                + (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_7F.GetCommand_(BaseParameter) //補正値取得
                + (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL20CTH_4A.GetCommand_(BaseParameter) //クラウド情報取得
                + (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_52.GetCommand_(BaseParameter) //自己診断情報
                + (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_71.GetCommand_(BaseParameter) //補正値を取得
                + (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_73.GetCommand_(BaseParameter) //補正値を取得
                + (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_75.GetCommand_(BaseParameter) //補正値を取得
                + (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_77.GetCommand_(BaseParameter) //管理番号でダウンロードするためのデータ数取得
                + (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_79.GetCommand_(BaseParameter) //管理情報のデータ数とページ数を取得
                + (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_7B.GetCommand_(BaseParameter)
                + (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_7D.GetCommand_(BaseParameter)
                + (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL20CTH_4C.GetCommand_(BaseParameter)
                + (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL20CTH_3D.GetCommand_(BaseParameter)
                + (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL20CTH_3E.GetCommand_(BaseParameter)
                + (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL20CTH_3F.GetCommand_(BaseParameter);
        }
        /// <summary>
        /// Composes the display rows in a fixed order. Row getters that do not apply return null,
        /// and Class_InfomationRow.Empty is placed between the groups.
        /// </summary>
        public Class_Infomation Infomation
        {
            get
            {
                return new Class_Infomation()
                    + OneInfomationRow_ModelName
                    + OneInfomationRow_FirmwareVersion
                    + OneInfomationRow_BatteryLevel_External
                    + OneInfomationRow_BatteryLevel_Internal
                    + OneInfomationRow_BatteryError
                    + OneInfomationRow_BatteryCount
                    + OneInfomationRow_Status
                    + Class_InfomationRow.Empty
                    + OneInfomationRow_RecognitionName
                    + Class_InfomationRow.Empty
                    + Infomation_RecCondition
                    + OneInfomationRow_Rec_RecReservedInterval
                    + OneInfomationRow_Rec_RecReservedStartDateTime;
            }
        }
        /// <summary>
        /// Recording details appear only after the device was read and while its status is
        /// Finished, StandBy or Recording_. Any other status, Reservation_ included, yields null.
        /// </summary>
        private Class_Infomation Infomation_RecCondition
        {
            get
            {
                if (LogStickParameter.ReadFlag == false) { return null; }
                switch (LogStickParameter.Status_)
                {
                    case Class_ParameterStat.Finished:
                    case Class_ParameterStat.StandBy:
                    case Class_ParameterStat.Recording_:
                        break;
                    default:
                        return null;
                }

                return new Class_Infomation()
                    + OneInfomationRow_RecData_Interval
                    + OneInfomationRow_RecData_RecPoint
                    + OneInfomationRow_RecData_RecDateTime
                    + Class_InfomationRow.Empty
                    + OneInfomationRow_LoopCount
                    + OneInfomationRow_RecdataFirstDateTime
                    + OneInfomationRow_RecEndDateTime
                    + OneInfomationRow_RecData_Warning
                    + Class_InfomationRow.Empty
                    + OneInfomationRow_ACMCount_Drying
                    + OneInfomationRow_ACMCount_Wet
                    + OneInfomationRow_ACMCount_Rainfall
                    ;
            }
        }
        /// <summary>
        /// Pattern shared by most row getters: null when the row does not apply (here, before the
        /// device was read), otherwise a right-aligned header cell and a left-aligned value cell.
        /// If anything throws, the getter returns an empty Class_InfomationRow.
        /// </summary>
        private Class_InfomationRow OneInfomationRow_ModelName
        {
            get
            {
                try
                {
                    if (LogStickParameter.ReadFlag == false) { return null; }
                    Class_InfomationCell HeaderCell = new Class_InfomationCell(
                    "機種名",
                    Color.Empty,
                    Color.Black,
                    DataGridViewContentAlignment.MiddleRight);

                    Class_InfomationCell DataCell = new Class_InfomationCell(
                    LogStickParameter.HardInfomation.ModelName,
                    Color.Empty,
                    Color.Black,
                    DataGridViewContentAlignment.MiddleLeft);
                    return new Class_InfomationRow(HeaderCell, DataCell);
                }
                catch (Exception) { }
                return new Class_InfomationRow();
            }
        }
        /// <summary>
        /// The version text comes from HardInfomation.VersionStr, the same string
        /// GetNewAllDataWithInfo copies into data headers.
        /// </summary>
        private Class_InfomationRow OneInfomationRow_FirmwareVersion
        {
            get
            {
                try
                {
                    if (LogStickParameter.ReadFlag == false) { return null; }
                    Class_InfomationCell HeaderCell = new Class_InfomationCell(
                    "ﾌｧｰﾑｳｪｱﾊﾞｰｼﾞｮﾝ",
                    Color.Empty,
                    Color.Black,
                    DataGridViewContentAlignment.MiddleRight);
                    Class_InfomationCell DataCell = new Class_InfomationCell(
                    LogStickParameter.HardInfomation.VersionStr,
                    Color.Empty,
                    Color.Black,
                    DataGridViewContentAlignment.MiddleLeft);
                    return new Class_InfomationRow(HeaderCell, DataCell);
                }
                catch (Exception) { }
                return new Class_InfomationRow();
            }
        }
        /// <summary>
        /// The value is shown with one decimal and "V", in red when BatteryOK is false. For
        /// example, 2.5 shows "2.5V" in red and 2.6 shows "2.6V" in black.
        /// </summary>
        private Class_InfomationRow OneInfomationRow_BatteryLevel_External
        {
            get
            {
                try
                {
                    if (LogStickParameter.ReadFlag == false) { return null; }
                    Class_InfomationCell HeaderCell = new Class_InfomationCell(
                    "測定用電池電圧",
                    Color.Empty,
                    Color.Black,
                    DataGridViewContentAlignment.MiddleRight);

                    Class_InfomationCell DataCell = new Class_InfomationCell(
                    LogStickParameter.BatteryLevel.ToString("0.0") + "V",
                    Color.Empty,
                    BatteryOK ? Color.Black : Color.Red,
                    DataGridViewContentAlignment.MiddleLeft);
                    return new Class_InfomationRow(HeaderCell, DataCell);
                }
                catch (Exception) { }
                return new Class_InfomationRow();
            }
        }
        /// <summary>
        /// The value turns red at 4.5 V or below, since InternalBatteryOK compares strictly against
        /// InternalVoltageLimit.
        /// </summary>
        private Class_InfomationRow OneInfomationRow_BatteryLevel_Internal
        {
            get
            {
                try
                {
                    if (LogStickParameter.ReadFlag == false) { return null; }
                    Class_InfomationCell HeaderCell = new Class_InfomationCell(
                    "内部電池電圧",
                    Color.Empty,
                    Color.Black,
                    DataGridViewContentAlignment.MiddleRight);

                    Class_InfomationCell DataCell = new Class_InfomationCell(
                    LogStickParameter.BatteryLevel_Internal.ToString("0.0") + "V",
                    Color.Empty,
                    (InternalBatteryOK) == true ? Color.Black : Color.Red,
                    DataGridViewContentAlignment.MiddleLeft);
                    return new Class_InfomationRow(HeaderCell, DataCell);
                }
                catch (Exception) { }
                return new Class_InfomationRow();
            }
        }

        /// <summary>
        /// Appears only when RecStartOK is false, so a low external battery, a low internal battery
        /// or the device's LowVoltage flag can each trigger it.
        /// </summary>
        private Class_InfomationRow OneInfomationRow_BatteryError
        {
            get
            {
                try
                {
                    if (LogStickParameter.ReadFlag == false) { return null; }
                    if (RecStartOK == true) { return null; }
                    Class_InfomationCell HeaderCell = new Class_InfomationCell(
                    "",
                    Color.Empty,
                    Color.Black,
                    DataGridViewContentAlignment.MiddleRight);
                    Class_InfomationCell DataCell = new Class_InfomationCell(
                    "電池異常を検出しました。電池を交換してください。",
                    Color.Empty,
                    Color.Red,
                    DataGridViewContentAlignment.MiddleLeft);
                    return new Class_InfomationRow(HeaderCell, DataCell);
                }
                catch (Exception) { }
                return new Class_InfomationRow();
            }
        }
        /// <summary>
        /// Shown only in inspection mode, with header and value both in dark violet. This getter
        /// has no try block, so an exception here reaches Infomation.
        /// </summary>
        private Class_InfomationRow OneInfomationRow_BatteryCount
        {
            get
            {
                if (LogStickParameter.ReadFlag == false) { return null; }
                if (Class_AppStatus.InspectionMode == false) { return null; }
                Color color = Color.DarkViolet;
                Class_InfomationCell HeaderCell = new Class_InfomationCell(
                    "電圧使用回数",
                    Color.Empty,
                    color,
                    DataGridViewContentAlignment.MiddleRight);
                Class_InfomationCell DataCell = new Class_InfomationCell(
                    LogStickParameter.CountOfInternalBattery.ToString(),
                    Color.Empty,
                    color,
                    DataGridViewContentAlignment.MiddleLeft);
                return new Class_InfomationRow(HeaderCell, DataCell);
            }
        }
        /// <summary>
        /// The only condition is a LoopCount above zero; ReadFlag is not checked.
        /// </summary>
        private Class_InfomationRow OneInfomationRow_LoopCount
        {
            get
            {
                try
                {
                    if (LogStickParameter.RecCondition.LoopCount <= 0) { return null; }
                    Class_InfomationCell HeaderCell = new Class_InfomationCell(
                    "ループ回数",
                    Color.Empty,
                    Color.Black,
                    DataGridViewContentAlignment.MiddleRight);
                    Class_InfomationCell DataCell = new Class_InfomationCell(
                    LogStickParameter.RecCondition.LoopCount.ToString() + "回",
                    Color.Empty,
                    Color.Black,
                    DataGridViewContentAlignment.MiddleLeft);
                    return new Class_InfomationRow(HeaderCell, DataCell);
                }
                catch (Exception) { }
                return new Class_InfomationRow();
            }
        }
        /// <summary>
        /// Shown together with the loop count. A zero DateTime (Ticks 0, the default) shows the
        /// dashed placeholder instead of a year-0001 date.
        /// </summary>
        private Class_InfomationRow OneInfomationRow_RecdataFirstDateTime
        {
            get
            {
                try
                {
                    if (LogStickParameter.RecCondition.LoopCount <= 0) { return null; }
                    Class_InfomationCell HeaderCell = new Class_InfomationCell(
                    "先頭記録日時",
                    Color.Empty,
                    Color.Black,
                    DataGridViewContentAlignment.MiddleRight);
                    string datetime = "";
                    if (LogStickParameter.RecCondition.RecdataFirstDateTime.Ticks == 0)
                    {
                        datetime = "--/--/-- --:--:--";
                    }
                    else
                    {
                        datetime = LogStickParameter.RecCondition.RecdataFirstDateTime.ToString("yyyy/MM/dd HH:mm:ss");
                    }
                    Class_InfomationCell DataCell = new Class_InfomationCell(
                    datetime,
                    Color.Empty,
                    Color.Black,
                    DataGridViewContentAlignment.MiddleLeft);
                    return new Class_InfomationRow(HeaderCell, DataCell);
                }
                catch (Exception) { }
                return new Class_InfomationRow();
            }
        }
        /// <summary>
        /// Shown once RecPoint is above zero, with the same dashed placeholder when the end time is
        /// zero.
        /// </summary>
        private Class_InfomationRow OneInfomationRow_RecEndDateTime
        {
            get
            {
                try
                {
                    if (LogStickParameter.RecCondition.RecPoint <= 0) { return null; }
                    Class_InfomationCell HeaderCell = new Class_InfomationCell(
                    "最終記録日時",
                    Color.Empty,
                    Color.Black,
                    DataGridViewContentAlignment.MiddleRight);
                    string datetime = "";
                    if (LogStickParameter.RecCondition.RecEndDateTime.Ticks == 0)
                    {
                        datetime = "--/--/-- --:--:--";
                    }
                    else
                    {
                        datetime = LogStickParameter.RecCondition.RecEndDateTime.ToString("yyyy/MM/dd HH:mm:ss");
                    }
                    Class_InfomationCell DataCell = new Class_InfomationCell(
                    datetime,
                    Color.Empty,
                    Color.Black,
                    DataGridViewContentAlignment.MiddleLeft);
                    return new Class_InfomationRow(HeaderCell, DataCell);
                }
                catch (Exception) { }
                return new Class_InfomationRow();
            }
        }
        /// <summary>
        /// There is no ReadFlag check, so this row can appear before the device is read. The header
        /// is blank during Reservation_, and the text and color come from the status object.
        /// </summary>
        private Class_InfomationRow OneInfomationRow_Status
        {
            get
            {
                try
                {
                    string title;
                    if (LogStickParameter.Status_ == Class_ParameterStat.Reservation_) { title = ""; }
                    else { title = "動作状態"; }

                    Class_InfomationCell HeaderCell = new Class_InfomationCell(
                    title,
                    Color.Empty,
                    Color.Black,
                    DataGridViewContentAlignment.MiddleRight);
                    Color Statcolor = Color.Black;
                    Class_InfomationCell DataCell = new Class_InfomationCell(
                    LogStickParameter.Status_.StarInfo,
                    Color.Empty,
                    Statcolor = LogStickParameter.Status_.StatForeColor,
                    DataGridViewContentAlignment.MiddleLeft);
                    return new Class_InfomationRow(HeaderCell, DataCell);
                }
                catch (Exception) { }
                return new Class_InfomationRow();
            }
        }
        /// <summary>
        /// The recognition name shown here is the same value GetNewAllDataWithInfo copies into data
        /// headers.
        /// </summary>
        private Class_InfomationRow OneInfomationRow_RecognitionName
        {
            get
            {
                try
                {
                    if (LogStickParameter.ReadFlag == false) { return null; }
                    Class_InfomationCell HeaderCell = new Class_InfomationCell(
                    "認識名称",
                    Color.Empty,
                    Color.Black,
                    DataGridViewContentAlignment.MiddleRight);
                    Class_InfomationCell DataCell = new Class_InfomationCell(

                    LogStickParameter.RecognitionName,
                    Color.Empty,
                    Color.Black,
                    DataGridViewContentAlignment.MiddleLeft);
                    return new Class_InfomationRow(HeaderCell, DataCell);
                }
                catch (Exception) { }
                return new Class_InfomationRow();
            }
        }
        private Class_InfomationRow OneInfomationRow_Rec_RecReservedStartDateTime
        {
            get
            {
                try
                {
                    if (LogStickParameter.ReadFlag == false) { return null; }
                    switch (LogStickParameter.Status_)
                    {
                        case Class_ParameterStat.Reservation_:
                        case Class_ParameterStat.Finished:
                        case Class_ParameterStat.StandBy:
                        case Class_ParameterStat.Recording_:
                            break;

                        default:
                            return null;
                    }
                    Class_InfomationCell HeaderCell = new Class_InfomationCell(
                    "記録開始日時",
                    Color.Empty,
                    Color.Black,
                    DataGridViewContentAlignment.MiddleRight);
                    Class_InfomationCell DataCell = new Class_InfomationCell(
                    LogStickParameter.ReservedDateTime.ToString("dd日\u3000HH時\u3000mm分"),
                    Color.Empty,
                    Color.Black,
                    DataGridViewContentAlignment.MiddleLeft);
                    return new Class_InfomationRow(HeaderCell, DataCell);
                }
                catch (Exception) { }
                return new Class_InfomationRow();
            }
        }

        /// <summary>
        /// Uses the same status filter as the reserved start time but has no try block. The text
        /// comes from ReservedInterval.String_J.
        /// </summary>
        private Class_InfomationRow OneInfomationRow_Rec_RecReservedInterval
        {
            get
            {
                if (LogStickParameter.ReadFlag == false) { return null; }
                switch (LogStickParameter.Status_)
                {
                    case Class_ParameterStat.Reservation_:
                    case Class_ParameterStat.Finished:
                    case Class_ParameterStat.StandBy:
                    case Class_ParameterStat.Recording_:
                        break;

                    default:
                        return null;
                }
                Class_InfomationCell HeaderCell = new Class_InfomationCell(
                    "記録間隔",
                    Color.Empty,
                    Color.Black,
                    DataGridViewContentAlignment.MiddleRight);
                Class_InfomationCell DataCell = new Class_InfomationCell(
                    LogStickParameter.ReservedInterval.String_J,
                    Color.Empty,
                    Color.Black,
                    DataGridViewContentAlignment.MiddleLeft);
                return new Class_InfomationRow(HeaderCell, DataCell);
            }
        }
        /// <summary>
        /// A zero RecStartDateTime means no recording, and the getter returns null then.
        /// </summary>
        private Class_InfomationRow OneInfomationRow_RecData_Interval
        {
            get
            {
                if (LogStickParameter.RecCondition.RecStartDateTime.Ticks == 0) { return null; }
                Class_InfomationCell HeaderCell = new Class_InfomationCell(
                "記録間隔",
                Color.Empty,
                Color.Black,
                DataGridViewContentAlignment.MiddleRight);
                Class_InfomationCell DataCell = new Class_InfomationCell(
                LogStickParameter.RecCondition.Interval.String_J,
                Color.Empty,
                Color.Black,
                DataGridViewContentAlignment.MiddleLeft);
                return new Class_InfomationRow(HeaderCell, DataCell);
            }
        }
        /// <summary>
        /// Always returns a row, showing the dashed placeholder when the start time is zero.
        /// </summary>
        private Class_InfomationRow OneInfomationRow_RecData_RecDateTime
        {
            get
            {
                try
                {

                    Class_InfomationCell HeaderCell = new Class_InfomationCell(
                    "記録開始日時",
                    Color.Empty,
                    Color.Black,
                    DataGridViewContentAlignment.MiddleRight);
                    string datetime = "";
                    if (LogStickParameter.RecCondition.RecStartDateTime.Ticks == 0)
                    {
                        datetime = "--/--/-- --:--:--";
                    }
                    else
                    {
                        datetime = LogStickParameter.RecCondition.RecStartDateTime.ToString("yyyy/MM/dd HH:mm:ss");
                    }
                    Class_InfomationCell DataCell = new Class_InfomationCell(
                    datetime,
                    Color.Empty,
                    Color.Black,
                    DataGridViewContentAlignment.MiddleLeft);
                    return new Class_InfomationRow(HeaderCell, DataCell);
                }
                catch (Exception) { }
                return new Class_InfomationRow();
            }
        }
        /// <summary>
        /// RecPoint is cast to int before formatting; for example, 1234 shows "1234点".
        /// </summary>
        private Class_InfomationRow OneInfomationRow_RecData_RecPoint
        {
            get
            {
                if (LogStickParameter.RecCondition.RecStartDateTime.Ticks == 0) { return null; }
                Class_InfomationCell HeaderCell = new Class_InfomationCell(
                "記録点数",
                Color.Empty,
                Color.Black,
                DataGridViewContentAlignment.MiddleRight);
                int i = (int)(LogStickParameter.RecCondition.RecPoint);
                Class_InfomationCell DataCell = new Class_InfomationCell(
                i.ToString() + "点",
                Color.Empty,
                Color.Black,
                DataGridViewContentAlignment.MiddleLeft);
                return new Class_InfomationRow(HeaderCell, DataCell);
            }
        }
        /// <summary>
        /// Shown only when the status reports BatteryErrorStopFlag, independent of ReadFlag.
        /// </summary>
        private Class_InfomationRow OneInfomationRow_RecData_Warning
        {
            get
            {
                if (LogStickParameter.Status_.BatteryErrorStopFlag == false) { return null; }
                Class_InfomationCell HeaderCell = new Class_InfomationCell(
                "",
                Color.Empty,
                Color.Black,
                DataGridViewContentAlignment.MiddleRight);
                Class_InfomationCell DataCell = new Class_InfomationCell(
                "電圧異常により記録終了",
                Color.Empty,
                Color.Red,
                DataGridViewContentAlignment.MiddleLeft);
                return new Class_InfomationRow(HeaderCell, DataCell);

            }
        }
        /// <summary>
        /// The three count rows share the zero-start-time check and show their count followed by 回.
        /// </summary>
        private Class_InfomationRow OneInfomationRow_ACMCount_Drying
        {
            get
            {
                try
                {
                    if (LogStickParameter.RecCondition.RecStartDateTime.Ticks == 0) { return null; }
                    Class_InfomationCell HeaderCell = new Class_InfomationCell(
                    "乾燥状態",
                    Color.Empty,
                    Color.Black,
                    DataGridViewContentAlignment.MiddleRight);
                    Class_InfomationCell DataCell = new Class_InfomationCell(
                    LogStickParameter.RecCondition.ACMCount.Drying.ToString()+"回",
                    Color.Empty,
                    Color.Black,
                    DataGridViewContentAlignment.MiddleLeft);
                    return new Class_InfomationRow(HeaderCell, DataCell);
                }
                catch (Exception) { }
                return new Class_InfomationRow();
            }
        }
        private Class_InfomationRow OneInfomationRow_ACMCount_Wet
        {
            get
            {
                try
                {
                    if (LogStickParameter.RecCondition.RecStartDateTime.Ticks == 0) { return null; }
                    Class_InfomationCell HeaderCell = new Class_InfomationCell(
                    "湿り状態",
                    Color.Empty,
                    Color.Black,
                    DataGridViewContentAlignment.MiddleRight);
                    Class_InfomationCell DataCell = new Class_InfomationCell(
                    LogStickParameter.RecCondition.ACMCount.Wet.ToString() + "回",
                    Color.Empty,
                    Color.Black,
                    DataGridViewContentAlignment.MiddleLeft);
                    return new Class_InfomationRow(HeaderCell, DataCell);
                }
                catch (Exception) { }
                return new Class_InfomationRow();
            }
        }
        private Class_InfomationRow OneInfomationRow_ACMCount_Rainfall
        {
            get
            {
                try
                {
                    if (LogStickParameter.RecCondition.RecStartDateTime.Ticks == 0) { return null; }
                    Class_InfomationCell HeaderCell = new Class_InfomationCell(
                    "降雨状態",
                    Color.Empty,
                    Color.Black,
                    DataGridViewContentAlignment.MiddleRight);
                    Class_InfomationCell DataCell = new Class_InfomationCell(
                    LogStickParameter.RecCondition.ACMCount.Rainfall.ToString() + "回",
                    Color.Empty,
                    Color.Black,
                    DataGridViewContentAlignment.MiddleLeft);
                    return new Class_InfomationRow(HeaderCell, DataCell);
                }
                catch (Exception) { }
                return new Class_InfomationRow();
            }
        }
        /// <summary>
        /// The decimal(lo, mid, hi, negative, scale) constructor gives lo / 10^scale, so this
        /// computes sen_val × 1.225 / 1023.0 × 9.2 and rounds to one decimal, halves away from
        /// zero. Example: 500 × 1.225 = 612.5, / 1023 ≈ 0.5987, × 9.2 ≈ 5.508, giving 5.5.
        /// </summary>
        public static decimal GetInternalBatteryVoltage(int sen_val)
        {
            return Math.Round((decimal)sen_val * new decimal(1225, 0, 0, false, 3) / new decimal(10230, 0, 0, false, 1) * new decimal(92, 0, 0, false, 1), 1, MidpointRounding.AwayFromZero);

        }

        /// <summary>
        /// 2.5 V, which BatteryOK compares strictly.
        /// </summary>
        public  static readonly decimal ExternalVoltageLimit = new decimal(25, 0, 0, false, 1);
        /// <summary>
        /// Computes sen_val × 1.17 / 65535.0 × 23.0 / 3.0 and rounds to one decimal, halves away
        /// from zero. Example: 40000 × 1.17 = 46800, / 65535 ≈ 0.7141, × 23 ≈ 16.425, / 3 ≈ 5.475,
        /// giving 5.5.
        /// </summary>
        public static decimal GetExternalBatteryVoltage(int sen_val)
        {
            var dec = (decimal)sen_val * new decimal(117, 0, 0, false, 2) / new decimal(655350, 0, 0, false, 1) * new decimal(230, 0, 0, false, 1) / new decimal(30, 0, 0, false, 1);
            return Math.Round(dec, 1, MidpointRounding.AwayFromZero);
        }
        /// <summary>
        /// 4.5 V, which InternalBatteryOK compares strictly.
        /// </summary>
        public static readonly decimal InternalVoltageLimit = new decimal(45, 0, 0, false, 1);
        /// <summary>
        /// Returns null for data from another model. Otherwise it returns a Form_DataNormal set as
        /// an MDI child of the loaded main form, which the caller must still show.
        /// </summary>
        public From_Data GetDataForm(Class_AllData all_data)
        {
            if (all_data.DataInfomation.ModelNeme != MODEL_NAME) { return null; }
            return new Form_DataNormal(all_data) { MdiParent = Form_Main.LoadedMainForm };
        }
    }
}
