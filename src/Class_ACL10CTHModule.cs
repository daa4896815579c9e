/*
 * Talks to one model of data logger over a serial port and turns its replies into data series and
 * information rows. Every command reads from or writes into the single Class_LogStickParameter
 * held in __LogStickParameter, which the rest of the program reads through LogStickParameter.
 * ConectCheck opens the port and identifies the device at once. Later work either runs immediately
 * through Class_CommunicationUnit.Start_Compulsion or is packed into
 * Class_AllCommunicationParameter sequences and handed to CommunicationQueue. Raw sensor words are
 * decoded by the static AddOneData helpers into series laid out by GetNewAllData, and the index
 * constants and the InspectionMode flag must agree between creating a data set and filling it. The
 * Infomation property assembles the label/value rows that describe the device state.
 */
using System;
using System.Windows.Forms;

using System.Drawing;


namespace QuaveZa
{
    public class Class_ACL10CTHModule:Interface_ControlModule
    {
        //定数
        public const int MinimumDigit_ACM = -5;
        /// <summary>
        /// Smallest-digit settings for the current series (MinimumDigit_ACM, above) and for
        /// temperature and humidity. The uncorrected inspection series use each value minus 3,
        /// which gives -8 and -5.
        /// </summary>
        public const int MinimumDigit_TH = -2;
        /// <summary>
        /// Positions of the series inside a Class_AllData built by GetNewAllData. Indexes 0 to 2
        /// always exist; 3 to 6 exist only when the unit array has more than three entries, which
        /// ValueUnit supplies in inspection mode. These indexes must stay in the same order as the
        /// ValueUnit array.
        /// </summary>
        private const int Index_Current = 0;
        private const int Index_Temperature = 1;
        private const int Index_Humidity = 2;
        private const int Index_ACMRANGE = 3;
        private const int Index_OriginalCurrent = 4;
        private const int Index_OriginalTemperature = 5;
        private const int Index_OriginalHumidity = 6;

        //メンバ変数
        private Class_LogStickParameter __LogStickParameter;
        
        /// <summary>
        /// Port settings of the device that passed ConectCheck. Null means no port is remembered;
        /// DetachCheck clears it once the port disappears.
        /// </summary>
        private Class_SerialPortSettings ComSettings;


        //デバイス固有の情報

        protected virtual string MODEL_NAME
        {
            // GetNewAllData and GetDataForm compare this against the model name stored in a data
            // set's information and return null when they differ, so the two strings must match
            // exactly. The property is virtual, so a derived class can supply another model.
            get { return "BELRILIX･MS ACM 温湿度ﾛｶﾞｰ"; }
        }

        /// <summary>
        /// Defaults to the display model name. The three names are passed together to the
        /// identification command built by CommandACL10CTH_00.
        /// </summary>
        protected virtual string PDF_MODEL_NAME
        {
            get { return MODEL_NAME; }
        }

        protected virtual string COMMAND_MODEL_NAME
        {
            get { return "ACL10-aCTH"; }
        }

        //コンストラクタ
        public Class_ACL10CTHModule()
        {
            // Gives the module a fresh parameter object straight away, so LogStickParameter is not
            // null after construction.
            this.SetNewParameter();
        }

        //プロパティ
        private string TempValueUnit
        {
            get
            {
                // Read on every access, so a change to the global Fahrenheit setting affects the
                // next ValueUnit array that is built.
                if (Class_LogStickSetting.FahrenheitEnabled)
                {
                    return "°F";
                }
                else
                {
                    return "℃";
                }
            }
        }


        /// <summary>
        /// Builds a new array on each call, and its length decides how many series GetNewAllData
        /// creates: three normally, seven in inspection mode. In inspection mode the extra entries
        /// cover the range series and the uncorrected current, temperature and humidity. Index 1
        /// carries the chosen temperature unit, which GetNewAllData inspects to pick Fahrenheit
        /// limits.
        /// </summary>
        private string[] ValueUnit
        {
            get
            {
                if (Class_AppStatus.InspectionMode)
                {
                    return new string[] { "uA", TempValueUnit, "%RH", "", "uA", "℃", "%RH" };
                }
                else
                {
                    return new string[] { "uA", TempValueUnit, "%RH" };
                }
            }
        }

        /// <summary>
        /// Always false: this model offers neither cloud nor wireless functions.
        /// </summary>
        public bool CloudFunction
        {
            get
            {
                return false;
            }
        }

        public bool WirelessFunction
        {
            get
            {
                return false;
            }
        }

        public bool RecModeEnabled
        {
            get
            {
                return true;
            }
        }

        //低電圧閾値
        /// <summary>記録開始下限電圧</summary>
        private readonly decimal VoltageLimit = (decimal)5.5;

        /// <summary>
        /// Strict comparison against 5.5 V, so a reading of exactly 5.5 counts as too low.
        /// </summary>
        private bool BatteryOK
        {
            get
            {
                return (this.LogStickParameter.BatteryLevel > VoltageLimit);
            }
        }

        /// <summary>
        /// True only above 10 percent; 10 itself fails.
        /// </summary>
        private bool InternalBatteryOK
        {
            get
            {
                return (this.LogStickParameter.PercentOfInternalBattery > 10);
            }
        }

        /// <summary>
        /// Recording may start only when the external voltage, the internal battery percentage and
        /// the device's own low-voltage status all pass. OneInfomationRow_BatteryError shows its
        /// warning whenever this is false.
        /// </summary>
        public bool RecStartOK
        {
            get
            {
                return (this.BatteryOK && this.InternalBatteryOK && (!this.LogStickParameter.Status_.LowVoltage));
            }
        }

        public bool LTEBatteryOK
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// True when the current recording has already been downloaded or holds no points (RecPoint
        /// zero or below).
        /// </summary>
        public bool DownloadOK
        {
            get
            {
                return (this.LogStickParameter.RecCondition.DownLoaded || this.LogStickParameter.RecCondition.RecPoint <= 0);
            }
        }

        //フィールド
        public Class_LogStickParameter LogStickParameter
        {
            get
            {
                return this.__LogStickParameter;
            }
        }

        //新規Parameter

        public void SetNewParameter()
        {
            // Replaces the whole parameter object, which discards any device information, data
            // sets and correction values read so far.
            this.__LogStickParameter = this.GetNewParameter();
        }

        public Class_LogStickParameter GetNewParameter()
        {
            // The nested initializers without new set RecMaxPoint and PDF_Save on the RecCondition
            // and HardInfomation objects that Class_LogStickParameter already holds, so those
            // objects must be non-null after its construction. A new parameter starts with
            // MinIntervalSec 2, a 60000-point limit, no alarm, and PDF_Save off, which
            // GetNewAllData turns into CSV saving.
            return new Class_LogStickParameter()
            {
                MinIntervalSec = 2,
                RecCondition = { RecMaxPoint = 60000 },
                Alarm = null,
                HardInfomation = { PDF_Save = false }
            };
        }

        // Data

        public void RefreshRealTimeData(Class_Interval interval, Class_Parameter_Alarm alarm)
        {
            // HardInfomation.ModelName must equal MODEL_NAME at this point. Otherwise
            // GetNewAllData returns null and the title assignment below throws
            // NullReferenceException. Loop count 0 and the current time serve as the start stamp.
            this.LogStickParameter.RealTimeData = this.GetNewAllDataWithInfo(interval, DateTime.Now, 0);
            this.LogStickParameter.RealTimeData.DataInfomation.Title = "リアルタイムデータ";
            // Index 1 is the temperature series, so the alarm is attached to temperature only.
            this.LogStickParameter.RealTimeData[1].DataInfomation.Alarm = alarm;
        }


        private void RefreshDownloadData()
        {
            // The download set takes its interval, start time and loop count from RecCondition, so
            // it reflects whatever the last information read stored there.
            this.LogStickParameter.DownLoadData = this.GetNewAllDataWithInfo(this.LogStickParameter.RecCondition.Interval, this.LogStickParameter.RecCondition.RecStartDateTime, this.LogStickParameter.RecCondition.LoopCount);
            this.LogStickParameter.DownLoadData.DataInfomation.Title = "ダウンロードデータ";
            // The download set carries no alarm on its temperature series.
            this.LogStickParameter.DownLoadData[1].DataInfomation.Alarm = null;
        }

        /// <summary>
        /// Copies identity fields from the parameter object into a new Class_DataInfomation and
        /// lets GetNewAllData build the series from the current ValueUnit array. The InspectionMode
        /// value at this moment therefore fixes how many series the set has.
        /// </summary>
        private Class_AllData GetNewAllDataWithInfo(Class_Interval interval, DateTime recstart_datetime, int loopcount)
        {
            Class_DataInfomation d_info = new Class_DataInfomation();
            d_info.RecognitionName = this.LogStickParameter.RecognitionName;
            d_info.ModelNeme = this.LogStickParameter.HardInfomation.ModelName;
            d_info.Version = this.LogStickParameter.HardInfomation.VersionStr;
            d_info.Interval = interval;
            d_info.LoopCount = loopcount;
            d_info.RecStartDateTime = recstart_datetime;
            return this.GetNewAllData(d_info, this.ValueUnit);
        }

        /// <summary>
        /// Returns null when d_info names another model. Otherwise it creates one Class_Data per
        /// entry of value_unit_titile, each from its own GetDeepCopy of d_info, and labels the
        /// first three as current, temperature and humidity with fixed limits; current is always
        /// ±120 µA. Only entry 1 and the length of the array are read. The array needs at least two
        /// entries, and any length above three needs at least seven, because indexes up to
        /// Index_OriginalHumidity (6) are written.
        /// </summary>
        public Class_AllData GetNewAllData(Class_DataInfomation d_info, string[] value_unit_titile)
        {
            if (d_info.ModelNeme != this.MODEL_NAME)
            {
                return null;
            }

            // Fahrenheit is chosen when the temperature unit passed in contains "°F". The flag
            // picks both the unit and the limits, -58 to 212 °F, which equal the -50 to 100 °C
            // used otherwise.
            bool healing = value_unit_titile[1].Contains("°F");
            string tempvalueunit = healing ? "°F" : "℃";
            // The save format follows the PDF_Save flag that ConectCheck stores from its
            // pdf_enabled argument.
            d_info.FileSaveMode = (this.LogStickParameter.HardInfomation.PDF_Save ? Enum_FileSaveMode.PDF : Enum_FileSaveMode.CSV);
            d_info.NumberTitle = "番号";
            d_info.DateAndTimeTitle = "日時";
            d_info.ReferenceTitle = "備考";
            Class_AllData result = new Class_AllData(d_info.GetDeepCopy());
            for (int i = 0; i < value_unit_titile.Length; i++)
            {
                result.Add(new Class_Data(d_info.GetDeepCopy()));
            }
            result[Index_Current].DataInfomation.SetValue(d_info);
            result[Index_Temperature].DataInfomation.SetValue(d_info);
            result[Index_Humidity].DataInfomation.SetValue(d_info);
            result[Index_Current].DataInfomation.ValueUnit = "uA";
            result[Index_Temperature].DataInfomation.ValueUnit = tempvalueunit;
            result[Index_Humidity].DataInfomation.ValueUnit = "%RH";
            result[Index_Current].DataInfomation.ValueName = "電流";
            result[Index_Temperature].DataInfomation.ValueName = "温度";
            result[Index_Humidity].DataInfomation.ValueName = "湿度";
            result[Index_Current].DataInfomation.MaxValue = 120;
            result[Index_Current].DataInfomation.MinValue = -120;
            result[Index_Temperature].DataInfomation.MaxValue = healing ? (decimal)212 : (decimal)100;
            result[Index_Temperature].DataInfomation.MinValue = healing ? (decimal)-58 : (decimal)-50;
            result[Index_Humidity].DataInfomation.MaxValue = 100;
            result[Index_Humidity].DataInfomation.MinValue = 0;
            result[Index_Current].DataInfomation.MinimumDigit = MinimumDigit_ACM;
            result[Index_Temperature].DataInfomation.MinimumDigit = MinimumDigit_TH;
            result[Index_Humidity].DataInfomation.MinimumDigit = MinimumDigit_TH;

            // Sets up the inspection-only series: the range indicator, with no unit and limits 1
            // to 4, and the uncorrected current, temperature and humidity. The uncorrected
            // temperature is labelled ℃ with -50 to 100 limits in every case, because
            // AddOneData_OriginalTH_SHT1x never converts to Fahrenheit. Each uncorrected series
            // gets a smallest digit three below its corrected counterpart.
            if (value_unit_titile.Length > 3)
            {
                result[Index_ACMRANGE].DataInfomation.SetValue(d_info);
                result[Index_OriginalCurrent].DataInfomation.SetValue(d_info);
                result[Index_OriginalTemperature].DataInfomation.SetValue(d_info);
                result[Index_OriginalHumidity].DataInfomation.SetValue(d_info);
                result[Index_ACMRANGE].DataInfomation.ValueUnit = "";
                result[Index_OriginalCurrent].DataInfomation.ValueUnit = "uA";
                result[Index_OriginalTemperature].DataInfomation.ValueUnit = "℃";
                result[Index_OriginalHumidity].DataInfomation.ValueUnit = "%RH";
                result[Index_ACMRANGE].DataInfomation.ValueName = "ＡＣＭレンジ";
                result[Index_OriginalCurrent].DataInfomation.ValueName = "電流補正前";
                result[Index_OriginalTemperature].DataInfomation.ValueName = "温度補正前";
                result[Index_OriginalHumidity].DataInfomation.ValueName = "湿度補正前";
                result[Index_ACMRANGE].DataInfomation.MaxValue = 4;
                // The stored range value is GetACMRange plus one, so raw ranges 0 to 3 fall inside
                // these 1 to 4 limits.
                result[Index_ACMRANGE].DataInfomation.MinValue = +1;
                result[Index_OriginalCurrent].DataInfomation.MaxValue = 120;
                result[Index_OriginalCurrent].DataInfomation.MinValue = -120;
                result[Index_OriginalTemperature].DataInfomation.MaxValue = 100;
                result[Index_OriginalTemperature].DataInfomation.MinValue = -50;
                result[Index_OriginalHumidity].DataInfomation.MaxValue = 100;
                result[Index_OriginalHumidity].DataInfomation.MinValue = 0;
                result[Index_ACMRANGE].DataInfomation.MinimumDigit = 0;
                result[Index_OriginalCurrent].DataInfomation.MinimumDigit = MinimumDigit_ACM - 3;
                result[Index_OriginalTemperature].DataInfomation.MinimumDigit = MinimumDigit_TH - 3;
                result[Index_OriginalHumidity].DataInfomation.MinimumDigit = MinimumDigit_TH - 3;
            }
            return result;
        }

        //ダウンロードデータ
        public void Form_DownloadData_Show()
        {
            // Does nothing when the download set has no rows. Otherwise it opens the data window
            // with Show, which does not block, as a child of the main MDI form.
            if (this.LogStickParameter.DownLoadData.DataCount <= 0)
            {
                return;
            }
            this.GetDataForm(this.LogStickParameter.DownLoadData).Show();
        }

        /// <summary>
        /// Appends one reading to every series of a set laid out by GetNewAllData, current first
        /// and then temperature and humidity. The set must have been created under the same
        /// InspectionMode value, otherwise the inspection indexes 3 to 6 do not exist.
        /// </summary>
        public static void ACL10CTHAddOneData(Class_CorrectionValue CorrectionValue, Class_AllData ACMData,Class_OneACL10CTHReadData r_data)
		{
            ACL10CTHAddOneData_ACM(CorrectionValue, ACMData, r_data);
            ACL10CTHAddOneData_TH_SHT1x(CorrectionValue, ACMData, r_data);
		}
        /// <summary>
        /// The corrected current is always added. The range and uncorrected current are added only
        /// when the static InspectionMode flag is set at append time.
        /// </summary>
        public static void ACL10CTHAddOneData_ACM(Class_CorrectionValue CorrectionValue, Class_AllData ACMData, Class_OneACL10CTHReadData r_data)
        {
            AddOneData_ACM(CorrectionValue, ACMData[Index_Current], r_data);
            if (Class_AppStatus.InspectionMode)
            {
                AddOneData_ACMRange(ACMData[Index_ACMRANGE], r_data);
                AddOneData_OriginalACM(ACMData[Index_OriginalCurrent], r_data);
            }
        }
        public static void ACL10CTHAddOneData_TH_SHT1x(Class_CorrectionValue CorrectionValue, Class_AllData ACMData, Class_OneACL10CTHReadData r_data)
        {
            AddOneData_TH_SHT1x(CorrectionValue, ACMData[Index_Temperature], ACMData[Index_Humidity], r_data);
            if (Class_AppStatus.InspectionMode)
            {
                AddOneData_OriginalTH_SHT1x(ACMData[Index_OriginalTemperature], ACMData[Index_OriginalHumidity], r_data);
            }
        }

        /// <summary>
        /// Adds one row stamped with the read time and row type. Its value is the corrected current
        /// from GetACM_Microampere with resolution rounding turned on.
        /// </summary>
        public static void AddOneData_ACM(Class_CorrectionValue CorrectionValue, Class_Data ACMData, Class_OneACL10CTHReadData r_data)
        {
            Class_DataRow ar = new Class_DataRow();
            ar.DateTime_ = r_data.ReadDateTime;
            ar.DataType = r_data.DataType;
            // For example, a SenACM of 49152 (range bits 00) decodes to about 57.52 µA before the
            // ACM1 correction; see GetACM_Microampere_Value.
            ar.DataValue = (decimal)GetACM_Microampere(r_data.SenACM, CorrectionValue, true);
            ACMData += ar;
        }
        public static void AddOneData_OriginalACM(Class_Data ACMData, Class_OneACL10CTHReadData r_data)
        {
            Class_DataRow ar = new Class_DataRow();
            ar.DateTime_ = r_data.ReadDateTime;
            ar.DataType = r_data.DataType;
            // Passing null makes GetACM_Microampere use a new default Class_CorrectionValue.
            // Rounding is off, so this series keeps the unrounded value.
            ar.DataValue = (decimal)GetACM_Microampere(r_data.SenACM, null, false);
            ACMData += ar;
        }
        public static void AddOneData_ACMRange(Class_Data ACMRange, Class_OneACL10CTHReadData r_data)
        {
            Class_DataRow ar = new Class_DataRow();
            ar.DateTime_ = r_data.ReadDateTime;
            ar.DataType = r_data.DataType;
            // For example, a SenACM whose low two bits are 10 gives range 2 and a stored value of
            // 3.
            ar.DataValue = (decimal)(GetACMRange(r_data.SenACM) + 1);
            ACMRange += ar;
        }

        /// <summary>
        /// Converts the two raw SHT1x words with Class_SHT1x, then applies the TEMP and HUMI
        /// corrections. It rounds temperature to 0.01 and humidity to 0.03, and only after that
        /// applies Tools.ToFahrenheit if enabled, without rounding again. CorrectionValue is
        /// dereferenced with no null check, unlike the current path. Example: a corrected humidity
        /// of 45.67 gives 45.67 / 0.03 = 1522.33, rounded to 1522 and stored as about 45.66.
        /// </summary>
        public static void AddOneData_TH_SHT1x(Class_CorrectionValue CorrectionValue, Class_Data TempData, Class_Data HumiData, Class_OneACL10CTHReadData r_data)
        {
            Class_DataRow tr = new Class_DataRow();
            Class_DataRow hr = new Class_DataRow();
            tr.DateTime_ = hr.DateTime_ = r_data.ReadDateTime;
            tr.DataType = hr.DataType = r_data.DataType;
            double temp, humi;
            temp = humi = 0;
            // The converter takes humidity before temperature in its ref arguments, the reverse of
            // its input order.
            Class_SHT1x.SHT1x_OneSensorData_To_DataValue(r_data.SenTemp, r_data.SenHumi, ref humi, ref temp);
            temp = CorrectionValue.TEMP.GetConvValue(temp);
            humi = CorrectionValue.HUMI.GetConvValue(humi);
            temp = GetResolutionRounding(temp, 0.01);
            humi = GetResolutionRounding(humi, 0.03);

            // The global setting is read again here, so it must match the setting in force when
            // the set was built for the series unit and the stored values to agree.
            if (Class_LogStickSetting.FahrenheitEnabled)
            {
                temp = Tools.ToFahrenheit(temp);
            }
            tr.DataValue = (decimal)temp;
            hr.DataValue = (decimal)humi;
            TempData += tr;
            HumiData += hr;
        }
        /// <summary>
        /// Same decoding as AddOneData_TH_SHT1x but with no correction, rounding or Fahrenheit
        /// conversion, so the values stay as the converter returns them. GetNewAllData labels this
        /// temperature series ℃ in every case.
        /// </summary>
        public static void AddOneData_OriginalTH_SHT1x(Class_Data TempData, Class_Data HumiData, Class_OneACL10CTHReadData r_data)
        {
            Class_DataRow tr = new Class_DataRow();
            Class_DataRow hr = new Class_DataRow();
            tr.DateTime_ = hr.DateTime_ = r_data.ReadDateTime;
            tr.DataType = hr.DataType = r_data.DataType;
            double temp, humi;
            temp = humi = 0;
            Class_SHT1x.SHT1x_OneSensorData_To_DataValue(r_data.SenTemp, r_data.SenHumi, ref humi, ref temp);
            tr.DataValue = (decimal)temp;
            hr.DataValue = (decimal)humi;
            TempData += tr;
            HumiData += hr;
        }

        //接続
        public bool ConectCheck(Class_FT232R_Status fs, bool pdf_enabled)
        {
            // Stored before any port work, so the flag changes even when no device answers.
            this.LogStickParameter.HardInfomation.PDF_Save = pdf_enabled;

            try
            {
                Class_SerialPortSettings per = (Class_SerialPortSettings)fs.PortNumber;
                // Opens the chosen port at 115200 baud. If the port does not report open, the
                // method returns false without calling PortClose.
                Class_CommunicationUnit.PortOpen(per.GetCommunicationSerialPort(115200));
                if (Class_CommunicationUnit.PortIsOpen == false)
                {
                    return false;
                }
                // Only when identification completes normally does the port stay open and its
                // settings get remembered for DetachCheck. Otherwise the port is closed. Any
                // exception in this sequence is swallowed and reported as false.
                if (this.Compulsion_GetConnectHardName())
                {
                    this.ComSettings = per;
                    return true;
                }
                else
                {
                    Class_CommunicationUnit.PortClose();
                }
            }
            catch
            {
            }
            return false;
        }

        /// <summary>
        /// Returns true when the device counts as detached. That is the case when no port was
        /// remembered, or when ComPortExistCheck no longer finds the port; then the settings are
        /// cleared so later calls return true at once. Returns false while the port still exists.
        /// </summary>
        public bool DetachCheck()
        {
            if (this.ComSettings == null)
            {
                return true;
            }
            bool result = Control_SafeSerialPort.ComPortExistCheck(ComSettings);
            if (!result) this.ComSettings = null;
            return !result;


        }
        //ConnectCheck下請け＆Data
        public bool Compulsion_GetConnectHardName()
        {
            // Builds the identification command with all three model names and runs it through
            // Start_Compulsion instead of CommunicationQueue. CompletedNormally is read right
            // afterwards as the result.
            Class_AllCommunicationParameter acp = CommandACL10CTH_00.GetCommand_(this.LogStickParameter, this.MODEL_NAME, this.PDF_MODEL_NAME, this.COMMAND_MODEL_NAME);
            Class_CommunicationUnit.Start_Compulsion(acp);
            return acp.CompletedNormally;
        }

        /// <summary>
        /// Takes one live reading: commands 31, 32 and 33 fill r_data, which is stamped with
        /// MeasurementTime, in a single Start_Compulsion run. If the run did not complete normally,
        /// the row is still appended but marked Invalid, so each call adds one row to every series.
        /// RealTimeData must already exist, built by RefreshRealTimeData under the same
        /// InspectionMode value.
        /// </summary>
        public void Compulsion_AddRealData(DateTime MeasurementTime)
        {
            Class_OneACL10CTHReadData r_data = new Class_OneACL10CTHReadData() { ReadDateTime = MeasurementTime };
            Class_AllCommunicationParameter acp = new Class_AllCommunicationParameter();
            acp += CommandACL10CTH_31.GetCommand_(r_data);
            acp += CommandACL10CTH_32.GetCommand_(r_data);
            acp += CommandACL10CTH_33.GetCommand_(r_data);

            Class_CommunicationUnit.Start_Compulsion(acp);
            r_data.DataType = acp.CompletedNormally ? ENUM_DataListRowType.Value : ENUM_DataListRowType.Invalid ;

            ACL10CTHAddOneData(this.LogStickParameter.CorrectionValue, this.LogStickParameter.RealTimeData, r_data);
        }

        //追加

        // General

        public void AddQueue_GetInfomation(ComminicationCompletedEventHandler _EventHandler_, Enum_Priority pri)
        {
            // The information pack rereads everything listed in GetCommandPack_Infomation. The
            // caller chooses the queue priority here, whereas most other queue methods use
            // Enum_Priority.High.
            var acp = this.GetCommandPack_Infomation(this.LogStickParameter);
            if (_EventHandler_ != null)
            {
                // A null handler is simply not subscribed; the pack is queued either way.
                acp.ComminicationCompleted += _EventHandler_;
            }
            CommunicationQueue.AddQueue(acp, pri);
        }


        public void AddQueue_DownLoad(ComminicationCompletedEventHandler _EventHandler_)
        {
            // Builds an empty DownLoadData first so the commands below have series to fill at the
            // indexes passed to them. The pack is queued with a progress display, not a priority.
            this.RefreshDownloadData();
            var acp = new Class_AllCommunicationParameter();

            acp += CommandACL10CTH_21.Get_Communication_Parameter(this.LogStickParameter, Index_Current); //'リセット
            acp += CommandACL10CTH_24.Get_Communication_Parameter(this.LogStickParameter, Index_Temperature, Index_Humidity); //スティックから読み込み

            if (_EventHandler_ != null)
            {
                acp.ComminicationCompleted += _EventHandler_;
            }
            CommunicationQueue.AddQueueWithProgress(acp, "ダウンロード");
        }


        /// <summary>
        /// Queues command 48 on its own at high priority.
        /// </summary>
        public void AddQueue_SetDownloadedFlag(ComminicationCompletedEventHandler _EventHandler_)
        {
            var c48 = CommandACL10CTH_48.GetCommand_(this.LogStickParameter);
            Class_AllCommunicationParameter acp = c48;
            if (_EventHandler_ != null)
            {
                acp.ComminicationCompleted += _EventHandler_;
            }
            CommunicationQueue.AddQueue(acp, Enum_Priority.High);
        }

        public void AddQueue_RecStop(ComminicationCompletedEventHandler _EventHandler_)
        {
            Class_AllCommunicationParameter acp = new Class_AllCommunicationParameter();
            // Command 17 goes first and the full information pack after it, so the device
            // information is reread after the stop command.
            acp = CommandACL10CTH_17.GetCommand_(this.LogStickParameter);
            acp += this.GetCommandPack_Infomation(this.LogStickParameter);
            if (_EventHandler_ != null)
            {
                acp.ComminicationCompleted += _EventHandler_;
            }
            CommunicationQueue.AddQueue(acp, Enum_Priority.High);
        }

        // Set

        public void AddQueue_SetClock(Class_LogStickParameter _SetParameter_, ComminicationCompletedEventHandler _EventHandler_)
        {
            // Queues command 01 built from the current and the requested parameters.
            // SetIdentificationName, SetRecMode and SetBatteryCount below follow the same
            // single-command pattern with 46, 43 and 51.
            Class_AllCommunicationParameter acp = new Class_AllCommunicationParameter();
            acp += CommandACL10CTH_01.GetCommand_(this.LogStickParameter, _SetParameter_);
            if (_EventHandler_ != null)
            {
                acp.ComminicationCompleted += _EventHandler_;
            }
            CommunicationQueue.AddQueue(acp, Enum_Priority.High);
        }

        public void AddQueue_SetIdentificationName(Class_LogStickParameter _SetParameter_, ComminicationCompletedEventHandler _EventHandler_)
        {
            Class_AllCommunicationParameter acp = new Class_AllCommunicationParameter();
            acp += CommandACL10CTH_46.GetCommand_(this.LogStickParameter, _SetParameter_);
            if (_EventHandler_ != null)
            {
                acp.ComminicationCompleted += _EventHandler_;
            }
            CommunicationQueue.AddQueue(acp, Enum_Priority.High);
        }

        public void AddQueue_SetRecMode(Class_LogStickParameter _SetParameter_, ComminicationCompletedEventHandler _EventHandler_)
        {
            Class_AllCommunicationParameter acp = new Class_AllCommunicationParameter();
            acp += CommandACL10CTH_43.GetCommand_(this.LogStickParameter, _SetParameter_);
            if (_EventHandler_ != null)
            {
                acp.ComminicationCompleted += _EventHandler_;
            }
            CommunicationQueue.AddQueue(acp, Enum_Priority.High);
        }


        /// <summary>
        /// Queues seven commands as one high-priority pack in this order: 46, 43, 7E, 01 and 11,
        /// built from both parameter objects, then 42 and 13, built from the current one only.
        /// Every GetCommand_ call runs before queuing, so each sees the parameter values as they
        /// are at this moment.
        /// </summary>
        public void AddQueue_RecStart(Class_LogStickParameter _SetParameter_, ComminicationCompletedEventHandler _EventHandler_)
        {
            Class_AllCommunicationParameter acp = new Class_AllCommunicationParameter();
            var c46 = CommandACL10CTH_46.GetCommand_(this.LogStickParameter, _SetParameter_);
            var c43 = CommandACL10CTH_43.GetCommand_(this.LogStickParameter, _SetParameter_);
            var c7E = CommandACL10CTH_7E.GetCommand_(this.LogStickParameter, _SetParameter_);
            var c01 = CommandACL10CTH_01.GetCommand_(this.LogStickParameter, _SetParameter_);
            var c11 = CommandACL10CTH_11.GetCommand_(this.LogStickParameter, _SetParameter_);
            var c42 = CommandACL10CTH_42.GetCommand_(this.LogStickParameter);
            var c13 = CommandACL10CTH_13.GetCommand_(this.LogStickParameter);
            acp += c46;
            acp += c43;
            acp += c7E;
            acp += c01;
            acp += c11;
            acp += c42;
            acp += c13;

            if (_EventHandler_ != null)
            {
                acp.ComminicationCompleted += _EventHandler_;
            }
            CommunicationQueue.AddQueue(acp, Enum_Priority.High);
        }

        /// <summary>
        /// Uses the same first four commands as AddQueue_RecStart, then 14 and 16 in place of 11,
        /// and ends with the whole information pack, so the device state is reread after the
        /// reservation is sent.
        /// </summary>
        public void AddQueue_ReserveStart(Class_LogStickParameter _SetParameter_, ComminicationCompletedEventHandler _EventHandler_)
        {
            Class_AllCommunicationParameter acp = new Class_AllCommunicationParameter();
            var c46 = CommandACL10CTH_46.GetCommand_(this.LogStickParameter, _SetParameter_);
            var c43 = CommandACL10CTH_43.GetCommand_(this.LogStickParameter, _SetParameter_);
            var c7E = CommandACL10CTH_7E.GetCommand_(this.LogStickParameter, _SetParameter_);
            var c01 = CommandACL10CTH_01.GetCommand_(this.LogStickParameter, _SetParameter_);
            var c14 = CommandACL10CTH_14.GetCommand_(this.LogStickParameter, _SetParameter_);
            var c16 = CommandACL10CTH_16.GetCommand_(this.LogStickParameter, _SetParameter_);
           
            acp += c46;
            acp += c43;
            acp += c7E;
            acp += c01;
            acp += c14;
            acp += c16;
            acp += this.GetCommandPack_Infomation(this.LogStickParameter);


            if (_EventHandler_ != null)
            {
                acp.ComminicationCompleted += _EventHandler_;
            }
            CommunicationQueue.AddQueue(acp, Enum_Priority.High);
        }


        /// <summary>
        /// The ch argument is ignored; this overload and the one below queue exactly what the
        /// two-argument versions queue.
        /// </summary>
        public void AddQueue_RecStart(Class_LogStickParameter _SetParameter_, ComminicationCompletedEventHandler _EventHandler_, int ch)
        {
            this.AddQueue_RecStart(_SetParameter_, _EventHandler_);
        }


        public void AddQueue_ReserveStart(Class_LogStickParameter _SetParameter_, ComminicationCompletedEventHandler _EventHandler_, int ch)
        {
            this.AddQueue_ReserveStart(_SetParameter_, _EventHandler_);
        }

        public void AddQueue_SetCloudMode(Class_LogStickParameter _SetParameter_, ComminicationCompletedEventHandler _EventHandler_)
        {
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

        public void AddQueue_InitAll()
        {
            // Queues the INITALL command at high priority without a completion handler, so this
            // method gives callers no way to learn when it finishes.
            var acp = new Class_AllCommunicationParameter() + CommandACL10CTH_INITALL.GetCommand_(this.LogStickParameter);
            CommunicationQueue.AddQueue(acp, Enum_Priority.High);
        }

        /// <summary>
        /// Writes the six correction commands 70, 72, 74, 76, 7A and 7C, each built from the
        /// current and requested parameters, as one high-priority pack.
        /// </summary>
        public void AddQueue_SetCorrectionValue(Class_LogStickParameter _SetParameter_, ComminicationCompletedEventHandler _EventHandler_)
        {
            Class_AllCommunicationParameter acp = new Class_AllCommunicationParameter();

            acp += CommandACL10CTH_70.GetCommand_(this.LogStickParameter, _SetParameter_);
            acp += CommandACL10CTH_72.GetCommand_(this.LogStickParameter, _SetParameter_);
            acp += CommandACL10CTH_74.GetCommand_(this.LogStickParameter, _SetParameter_);
            acp += CommandACL10CTH_76.GetCommand_(this.LogStickParameter, _SetParameter_);
            acp += CommandACL10CTH_7A.GetCommand_(this.LogStickParameter, _SetParameter_);
            acp += CommandACL10CTH_7C.GetCommand_(this.LogStickParameter, _SetParameter_);

            if (_EventHandler_ != null)
            {
                acp.ComminicationCompleted += _EventHandler_;
            }
            CommunicationQueue.AddQueue(acp, Enum_Priority.High);
        }

        public void AddQueue_AutomaticZeroCorrection(int ch,ComminicationCompletedEventHandler _EventHandler_)
        {
        }

        public void AddQueue_SetBatteryCount(Class_LogStickParameter _SetParameter_, ComminicationCompletedEventHandler _EventHandler_)
        {
            Class_AllCommunicationParameter acp = new Class_AllCommunicationParameter();
            acp += CommandACL10CTH_51.GetCommand_(this.LogStickParameter, _SetParameter_);
            if (_EventHandler_ != null)
            {
                acp.ComminicationCompleted += _EventHandler_;
            }
            CommunicationQueue.AddQueue(acp, Enum_Priority.High);
        }

        /// <summary>
        /// Builds one pack of 22 commands, all built against BaseParameter, in a fixed order
        /// starting with identification command 00 and the three model names.
        /// AddQueue_GetInfomation, AddQueue_RecStop and AddQueue_ReserveStart all reuse it.
        /// </summary>
        private Class_AllCommunicationParameter GetCommandPack_Infomation(Class_LogStickParameter BaseParameter)
        {
            return new Class_AllCommunicationParameter()
                +CommandACL10CTH_00.GetCommand_(BaseParameter, MODEL_NAME, PDF_MODEL_NAME, COMMAND_MODEL_NAME)
                +CommandACL10CTH_02.GetCommand_(BaseParameter)
                +CommandACL10CTH_12.GetCommand_(BaseParameter)
                +CommandACL10CTH_13.GetCommand_(BaseParameter)
                +CommandACL10CTH_15.GetCommand_(BaseParameter)
                +CommandACL10CTH_23.GetCommand_(BaseParameter)
                +CommandACL10CTH_42.GetCommand_(BaseParameter)
                +CommandACL10CTH_44.GetCommand_(BaseParameter)
                +CommandACL10CTH_45.GetCommand_(BaseParameter)
                +CommandACL10CTH_47.GetCommand_(BaseParameter)
                +CommandACL10CTH_49.GetCommand_(BaseParameter)
                +CommandACL10CTH_50.GetCommand_(BaseParameter)
                +CommandACL10CTH_7F.GetCommand_(BaseParameter)
                +CommandACL10CTH_4A.GetCommand_(BaseParameter)
                +CommandACL10CTH_52.GetCommand_(BaseParameter)
                +CommandACL10CTH_71.GetCommand_(BaseParameter)
                +CommandACL10CTH_73.GetCommand_(BaseParameter)
                +CommandACL10CTH_75.GetCommand_(BaseParameter)
                +CommandACL10CTH_77.GetCommand_(BaseParameter)
                +CommandACL10CTH_79.GetCommand_(BaseParameter)
                +CommandACL10CTH_7B.GetCommand_(BaseParameter)
                +CommandACL10CTH_7D.GetCommand_(BaseParameter)
                ;

        }


        //情報
        public Class_Infomation Infomation
        {
            // Rebuilds the rows on every access from the current parameter object. Row getters
            // return null when their data has not been read or does not apply.
            // Class_InfomationRow.Empty separates the device group, the recognition name and the
            // recording group.
            get
            {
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


        //Sub Row

        #region Infomation
        private Class_Infomation Infomation_RecCondition
        {
            // Adds the recorded-data rows only after the device has been read, and not while a
            // reservation is pending. In that state the reserved interval and start rows carry the
            // information instead.
            get
            {
                if (!this.LogStickParameter.ReadFlag)
                { return null; }

                switch (this.LogStickParameter.Status_)
                {
                    case Class_ParameterStat.Reservation_:
                        return null;
                    default:
                        break;
                }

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
        #endregion

        #region InfomationRow

        /// <summary>
        /// Like most row getters below, it returns null before the device has been read and a
        /// label/value pair afterwards. If building the row throws, it returns an empty row.
        /// </summary>
        private Class_InfomationRow OneInfomationRow_ModelName
        {
            get
            {
                try
                {
                    if (!this.LogStickParameter.ReadFlag)
                    { return null; }

                    Class_InfomationCell ic0 = new Class_InfomationCell("機種名", Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleRight);
                    Class_InfomationCell ic1 = new Class_InfomationCell(this.LogStickParameter.HardInfomation.ModelName, Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleLeft);
                    return new Class_InfomationRow(new Class_InfomationCell[] { ic0, ic1 });
                }
                catch (Exception)
                { }
                return new Class_InfomationRow(new Class_InfomationCell[0]);
            }
        }

        private Class_InfomationRow OneInfomationRow_FirmwareVersion
        {
            get
            {
                try
                {
                    if (!this.LogStickParameter.ReadFlag)
                    { return null; }

                    Class_InfomationCell ic0 = new Class_InfomationCell("ﾌｧｰﾑｳｪｱﾊﾞｰｼﾞｮﾝ", Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleRight);
                    Class_InfomationCell ic1 = new Class_InfomationCell(this.LogStickParameter.HardInfomation.VersionStr, Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleLeft);
                    return new Class_InfomationRow(new Class_InfomationCell[] { ic0, ic1 });
                }
                catch (Exception)
                { }
                return new Class_InfomationRow(new Class_InfomationCell[0]);
            }
        }

        private Class_InfomationRow OneInfomationRow_BatteryLevel_External
        {
            get
            {
                try
                {
                    if (!this.LogStickParameter.ReadFlag)
                    { return null; }


                    Class_InfomationCell ic0 = new Class_InfomationCell("外部電池電圧", Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleRight);
                    // The voltage is shown with one decimal and turns red when BatteryOK fails;
                    // for example, 5.5 prints as "5.5V" in red.
                    Class_InfomationCell ic1 = new Class_InfomationCell(this.LogStickParameter.BatteryLevel.ToString("0.0") + "V", Color.Empty, this.BatteryOK ? Color.Black : Color.Red, DataGridViewContentAlignment.MiddleLeft);
                    return new Class_InfomationRow(new Class_InfomationCell[] { ic0, ic1 });

                }
                catch (Exception)
                { }
                return new Class_InfomationRow(new Class_InfomationCell[0]);
            }
        }

        private Class_InfomationRow OneInfomationRow_BatteryLevel_Internal
        {
            get
            {
                try
                {
                    if (!this.LogStickParameter.ReadFlag)
                    { return null; }


                    Class_InfomationCell ic0 = new Class_InfomationCell("内部電池電圧", Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleRight);
                    // Example: 3.0 V at 45 percent prints "3.0V (45%)". The text turns red at 10
                    // percent or less.
                    Class_InfomationCell ic1 = new Class_InfomationCell(
                        this.LogStickParameter.BatteryLevel_Internal.ToString("0.0") + "V (" + this.LogStickParameter.PercentOfInternalBattery.ToString("0") + "%)"
                        , Color.Empty, this.InternalBatteryOK ? Color.Black : Color.Red, DataGridViewContentAlignment.MiddleLeft);
                    return new Class_InfomationRow(new Class_InfomationCell[] { ic0, ic1 });

                }
                catch (Exception)
                { }
                return new Class_InfomationRow(new Class_InfomationCell[0]);
            }
        }

        private Class_InfomationRow OneInfomationRow_BatteryError
        {
            get
            {
                try
                {
                    if (!this.LogStickParameter.ReadFlag)
                    { return null; }
                    // Shown only when recording cannot start. The label cell is left blank and the
                    // battery warning appears in red.
                    if (this.RecStartOK)
                    {
                        return null;
                    }

                    Class_InfomationCell ic0 = new Class_InfomationCell("", Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleRight);
                    Class_InfomationCell ic1 = new Class_InfomationCell("電池異常を検出しました。電池を交換してください。", Color.Empty, Color.Red, DataGridViewContentAlignment.MiddleLeft);
                    return new Class_InfomationRow(new Class_InfomationCell[] { ic0, ic1 });

                }
                catch (Exception)
                { }
                return new Class_InfomationRow(new Class_InfomationCell[0]);
            }
        }

        private Class_InfomationRow OneInfomationRow_BatteryCount
        {
            get
            {
                if (!this.LogStickParameter.ReadFlag)
                { return null; }
                // Shown only in inspection mode, in dark violet. Unlike most rows it has no
                // try/catch.
                if (!Class_AppStatus.InspectionMode)
                {
                    return null;
                }


                Color col = Color.DarkViolet;

                Class_InfomationCell ic0 = new Class_InfomationCell("電圧使用回数", Color.Empty, col, DataGridViewContentAlignment.MiddleRight);
                Class_InfomationCell ic1 = new Class_InfomationCell(this.LogStickParameter.CountOfInternalBattery.ToString(), Color.Empty, col, DataGridViewContentAlignment.MiddleLeft);
                return new Class_InfomationRow(new Class_InfomationCell[] { ic0, ic1 });

            }
        }


        private Class_InfomationRow OneInfomationRow_LoopCount
        {
            get
            {
                try
                {
                    // A LoopCount of zero or below hides this row and the first-record row.
                    if (this.LogStickParameter.RecCondition.LoopCount <= 0)
                    {
                        return null;
                    }

                    string s = this.LogStickParameter.RecCondition.LoopCount.ToString() + "回";
                    Color c = Color.Black;


                    Class_InfomationCell ic0 = new Class_InfomationCell("ループ回数", Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleRight);
                    Class_InfomationCell ic1 = new Class_InfomationCell(s, Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleLeft);
                    return new Class_InfomationRow(new Class_InfomationCell[] { ic0, ic1 });
                }
                catch (Exception)
                { }
                return new Class_InfomationRow(new Class_InfomationCell[0]);
            }
        }


        private Class_InfomationRow OneInfomationRow_RecdataFirstDateTime
        {
            get
            {
                try
                {
                    if (this.LogStickParameter.RecCondition.LoopCount <= 0)
                    {
                        return null;
                    }

                    Class_InfomationCell ic0 = new Class_InfomationCell("先頭記録日時", Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleRight);
                    string s = "";
                    // A DateTime with zero ticks (DateTime.MinValue) is shown as a dashed
                    // placeholder instead of 0001/01/01.
                    if (this.LogStickParameter.RecCondition.RecdataFirstDateTime.Ticks == 0)
                    {
                        s = "--/--/-- --:--:--";
                    }
                    else
                    {
                        s = this.LogStickParameter.RecCondition.RecdataFirstDateTime.ToString("yyyy/MM/dd HH:mm:ss");
                    }
                    Color c = Color.Black;
                    Class_InfomationCell ic1 = new Class_InfomationCell(s, Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleLeft);
                    return new Class_InfomationRow(new Class_InfomationCell[] { ic0, ic1 });
                }
                catch (Exception)
                { }
                return new Class_InfomationRow(new Class_InfomationCell[0]);
            }
        }

        private Class_InfomationRow OneInfomationRow_RecEndDateTime
        {
            get
            {
                try
                {
                    // Hidden when no points are recorded. Otherwise it shows the last record time,
                    // or the dashed placeholder when that time has zero ticks.
                    if (this.LogStickParameter.RecCondition.RecPoint <= 0)
                    {
                        return null;
                    }

                    Class_InfomationCell ic0 = new Class_InfomationCell("最終記録日時", Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleRight);
                    string s = "";
                    if (this.LogStickParameter.RecCondition.RecEndDateTime.Ticks == 0)
                    {
                        s = "--/--/-- --:--:--";
                    }
                    else
                    {
                        s = this.LogStickParameter.RecCondition.RecEndDateTime.ToString("yyyy/MM/dd HH:mm:ss");
                    }
                    Color c = Color.Black;
                    Class_InfomationCell ic1 = new Class_InfomationCell(s, Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleLeft);
                    return new Class_InfomationRow(new Class_InfomationCell[] { ic0, ic1 });
                }
                catch (Exception)
                { }
                return new Class_InfomationRow(new Class_InfomationCell[0]);
            }
        }

        private Class_InfomationRow OneInfomationRow_Status
        {
            get
            {
                try
                {

                    string title = "";
                    // The OFF state gets a blank label, but its status text and colour are still
                    // shown.
                    switch (this.LogStickParameter.Status_)
                    {
                        case Class_ParameterStat.OFF:
                            title = "";
                            break;
                        default:
                            title = "動作状態";
                            break;
                    }

                    Class_InfomationCell ic0 = new Class_InfomationCell(title, Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleRight);


                    Color tmpcol = Color.Black;
                    string aaa = this.LogStickParameter.Status_.StarInfo;
                    tmpcol = this.LogStickParameter.Status_.StatForeColor;

                    Class_InfomationCell ic1 = new Class_InfomationCell(aaa, Color.Empty, tmpcol, DataGridViewContentAlignment.MiddleLeft);
                    return new Class_InfomationRow(new Class_InfomationCell[] { ic0, ic1 });

                }
                catch (Exception)
                { }
                return new Class_InfomationRow(new Class_InfomationCell[0]);
            }
        }


        private Class_InfomationRow OneInfomationRow_RecognitionName
        {
            get
            {
                try
                {
                    if (!this.LogStickParameter.ReadFlag)
                    { return null; }

                    Class_InfomationCell ic0 = new Class_InfomationCell("認識名称", Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleRight);
                    Class_InfomationCell ic1 = new Class_InfomationCell(this.LogStickParameter.RecognitionName, Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleLeft);
                    return new Class_InfomationRow(new Class_InfomationCell[] { ic0, ic1 });

                }
                catch (Exception)
                { }
                return new Class_InfomationRow(new Class_InfomationCell[0]);
            }
        }

        private Class_InfomationRow OneInfomationRow_Rec_RecReservedStartDateTime
        {
            get
            {
                try
                {
                    if (!this.LogStickParameter.ReadFlag)
                    { return null; }
                    // Reservation rows appear only while recording, reserved or halted; other
                    // states return null.
                    switch (this.LogStickParameter.Status_)
                    {
                        case Class_ParameterStat.Recording_:
                        case Class_ParameterStat.Reservation_:
                        case Class_ParameterStat.Halt:
                            break;
                        default:
                            return null;
                    }
                    Class_InfomationCell ic0 = new Class_InfomationCell("記録開始日時", Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleRight);
                    string aaa = this.LogStickParameter.ReservedDateTime.ToString(@"dd日　HH時　mm分");

                    Color tmpcol = Color.Black;
                    Class_InfomationCell ic1 = new Class_InfomationCell(aaa, Color.Empty, tmpcol, DataGridViewContentAlignment.MiddleLeft);
                    return new Class_InfomationRow(new Class_InfomationCell[] { ic0, ic1 });
                }
                catch (Exception)
                { }
                return new Class_InfomationRow(new Class_InfomationCell[0]);
            }
        }


        /// <summary>
        /// Uses the same state filter as the reserved start row, but has no try/catch. The text
        /// comes from ReservedInterval.String_J.
        /// </summary>
        private Class_InfomationRow OneInfomationRow_Rec_RecReservedInterval
        {
            get
            {
                if (!this.LogStickParameter.ReadFlag)
                { return null; }
                switch (this.LogStickParameter.Status_)
                {
                    case Class_ParameterStat.Recording_:
                    case Class_ParameterStat.Reservation_:
                    case Class_ParameterStat.Halt:
                        break;
                    default:
                        return null;
                }
                Class_InfomationCell ic0 = new Class_InfomationCell("記録間隔", Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleRight);
                string aaa = this.LogStickParameter.ReservedInterval.String_J;

                Color tmpcol = Color.Black;

                Class_InfomationCell ic1 = new Class_InfomationCell(aaa, Color.Empty, tmpcol, DataGridViewContentAlignment.MiddleLeft);
                return new Class_InfomationRow(new Class_InfomationCell[] { ic0, ic1 });
            }
        }

        private Class_InfomationRow OneInfomationRow_RecMode
        {
            get
            {
                if (!this.LogStickParameter.ReadFlag)
                { return null; }

                Class_InfomationCell ic0 = new Class_InfomationCell("記録モード", Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleRight);
                string aaa = "";
                // Any mode other than OneTime, including values not listed, is shown as loop
                // recording.
                switch (this.LogStickParameter.RecMode)
                {
                    case Enum_RecMode.OneTime:
                        aaa = "ワンタイム";
                        break;
                    default:
                        aaa = "ループ";
                        break;
                }
                Color tmpcol = Color.Black;
                Class_InfomationCell ic1 = new Class_InfomationCell(aaa, Color.Empty, tmpcol, DataGridViewContentAlignment.MiddleLeft);
                return new Class_InfomationRow(new Class_InfomationCell[] { ic0, ic1 });
            }
        }


        private Class_InfomationRow OneInfomationRow_RecData_Interval
        {
            get
            {
                // The interval and point-count rows appear only once a start time exists (non-zero
                // ticks). The start-time row itself always appears in the recorded-data group,
                // with dashes when unset.
                if (this.LogStickParameter.RecCondition.RecStartDateTime.Ticks == 0)
                { return null; }

                Class_InfomationCell ic0 = new Class_InfomationCell("記録間隔", Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleRight);
                string aaa = this.LogStickParameter.RecCondition.Interval.String_J;

                Color tmpcol = Color.Black;

                Class_InfomationCell ic1 = new Class_InfomationCell(aaa, Color.Empty, tmpcol, DataGridViewContentAlignment.MiddleLeft);
                return new Class_InfomationRow(new Class_InfomationCell[] { ic0, ic1 });
            }
        }




        private Class_InfomationRow OneInfomationRow_RecData_RecDateTime
        {
            get
            {
                try
                {
                    Class_InfomationCell ic0 = new Class_InfomationCell("記録開始日時", Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleRight);
                    string s = "";
                    if (this.LogStickParameter.RecCondition.RecStartDateTime.Ticks == 0)
                    {
                        s = "--/--/-- --:--:--";
                    }
                    else
                    {
                        s = this.LogStickParameter.RecCondition.RecStartDateTime.ToString("yyyy/MM/dd HH:mm:ss");
                    }
                    Color c = Color.Black;
                    Class_InfomationCell ic1 = new Class_InfomationCell(s, Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleLeft);
                    return new Class_InfomationRow(new Class_InfomationCell[] { ic0, ic1 });
                }
                catch (Exception)
                { }
                return new Class_InfomationRow(new Class_InfomationCell[0]);
            }
        }




        /// <summary>
        /// The point count is printed with a counter suffix; for example, 1500 gives "1500点".
        /// </summary>
        private Class_InfomationRow OneInfomationRow_RecData_RecPoint
        {
            get
            {
                if (this.LogStickParameter.RecCondition.RecStartDateTime.Ticks == 0)
                { return null; }

                Class_InfomationCell ic0 = new Class_InfomationCell("記録点数", Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleRight);
                int RecPoint = this.LogStickParameter.RecCondition.RecPoint;
                string aaa = RecPoint.ToString() + "点";

                Color tmpcol = Color.Black;

                Class_InfomationCell ic1 = new Class_InfomationCell(aaa, Color.Empty, tmpcol, DataGridViewContentAlignment.MiddleLeft);
                return new Class_InfomationRow(new Class_InfomationCell[] { ic0, ic1 });
            }
        }

        /// <summary>
        /// Appears only when BatteryErrorStopFlag is set, in red with a blank label.
        /// </summary>
        private Class_InfomationRow OneInfomationRow_RecData_Warning
        {
            get
            {
                if (!this.LogStickParameter.Status_.BatteryErrorStopFlag)
                {
                    return null;
                }
                Class_InfomationCell ic0 = new Class_InfomationCell("", Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleRight);
                string ccc = "電圧異常により記録終了";

                Color tmpcol = Color.Red;

                Class_InfomationCell ic1 = new Class_InfomationCell(ccc, Color.Empty, tmpcol, DataGridViewContentAlignment.MiddleLeft);
                return new Class_InfomationRow(new Class_InfomationCell[] { ic0, ic1 });
            }
        }


        #endregion

        #region ACL10-CTHData

        #region ACM
        /// <summary>
        /// The low two bits of a raw current word carry the gain range, 0 to 3; for example, 0xC002
        /// gives 2.
        /// </summary>
        private static int GetACMRange(int sen_val)
        {
            return sen_val & 3;
        }

        /// <summary>
        /// Gains rise 1, 8, 64, 1024 with the range, and a larger gain divides the decoded voltage
        /// further, so each count stands for a smaller current. Any other range gives 0, which
        /// makes the division in the double overload produce infinity or NaN instead of an
        /// exception.
        /// </summary>
        private static double GetACMGain(int range)
        {
            switch (range)
            {
                case 0:
                    return 1.0;
                case 1:
                    return 8.0;
                case 2:
                    return 64.0;
                case 3:
                    return 1024.0;
                default:
                    return 0.0;
            }
        }

        /// <summary>
        /// Decodes a raw word to microamperes using its own range bits, then applies the correction
        /// for that range (ACM1 to ACM4). With rounding on, the step shrinks with magnitude: 0.01
        /// from 10 up, 0.002 from 1, 0.0002 from 0.1, 0.0001 from 0.01, and 0.00001 below that,
        /// followed by zero correction. Example: 3.4567 / 0.002 = 1728.35, which rounds to 1728 and
        /// is returned as about 3.456.
        /// </summary>
        public static double GetACM_Microampere(int sen_val, Class_CorrectionValue correction_value, bool ResolutionRounding)
        {
            Enum_MeasureMode mode = Enum_MeasureMode.emmAUTO;
            double result = 0.0;

            // A null correction is replaced by a new default Class_CorrectionValue, which
            // AddOneData_OriginalACM relies on when it passes null.
            if (correction_value is null)
            {
                correction_value = new Class_CorrectionValue();
            }

            switch (mode)
            {
                case Enum_MeasureMode.emmAUTO:
                    int r = GetACMRange(sen_val);
                    result = GetACM_Microampere_Value(sen_val, r);
                    switch (r)
                    {
                        case 0:
                            result = correction_value.ACM1.GetConvValue(result);
                            break;
                        case 1:
                            result = correction_value.ACM2.GetConvValue(result);
                            break;
                        case 2:
                            result = correction_value.ACM3.GetConvValue(result);
                            break;
                        case 3:
                            result = correction_value.ACM4.GetConvValue(result);
                            break;
                    }
                    if (ResolutionRounding)
                    {
                        if (result >= 10.0 || result <= -10.0)
                        {
                            result = GetResolutionRounding(result, 0.01);
                        }
                        else if (result >= 1.0 || result <= -1.0)
                        {
                            result = GetResolutionRounding(result, 0.002);
                        }
                        else if (result >= 0.1 || result <= -0.1)
                        {
                            result = GetResolutionRounding(result, 0.0002);
                        }
                        else if (result >= 0.01 || result <= -0.01)
                        {
                            result = GetResolutionRounding(result, 0.0001);
                        }
                        else
                        {
                            result = GetResolutionRounding(result, 0.00001);
                            // Only values in this smallest band reach the zero correction, so
                            // small negatives there are cleared after rounding.
                            result = ACM_ZeroCorrection(result);
                        }
                    }
                    break;
                case Enum_MeasureMode.emmTypeA:
                    result = GetACM_Microampere_Value(sen_val, 8.0);
                    result = GetResolutionRounding(result, 0.0005);
                    break;
                case Enum_MeasureMode.emmTypeB:
                    result = GetACM_Microampere_Value(sen_val, 1.0);
                    result = GetResolutionRounding(result, 0.004);
                    break;
            }
            return result;
        }

        /// <summary>
        /// Rounds to the nearest multiple of reso. Convert.ToInt64 rounds halfway cases to the even
        /// integer and throws OverflowException for NaN or for quotients outside the Int64 range,
        /// which includes a zero reso. The product is a double, so it may carry a tiny binary
        /// error; for example, 23.456 with 0.01 gives 2345.6, then 2346, then about 23.46.
        /// </summary>
        public static double GetResolutionRounding(double val_, double reso)
        {
            return Convert.ToInt64(val_ / reso) * reso;
        }

        /// <summary>
        /// Looks up the gain for the range and delegates to the double overload.
        /// </summary>
        public static double GetACM_Microampere_Value(int sen_val, int range)
        {
            double ad_gain = GetACMGain(range);
            return GetACM_Microampere_Value(sen_val, ad_gain);
        }

        private const double AD_REFERENCE_VOLTAGE = 1.17;
        private const double AD_BASE_VALUE = 32768.0;

        /// <summary>
        /// Maps a raw word to microamperes: 32768 means zero, and the offset is scaled by the
        /// reference voltage over 32768, divided by the gain and by 10170, then multiplied by a
        /// million. Example: 49152 with gain 1 gives (49152 - 32768) / 32768 = 0.5, times 1.17 =
        /// 0.585, divided by 10170 and multiplied by 1,000,000, which is about 57.52 µA. The same
        /// word with gain 8 gives about 7.19.
        /// </summary>
        public static double GetACM_Microampere_Value(int sen_val, double ad_gain)
        {
            // The mask clears the two range bits and the top four bits before scaling, so the
            // range bits never shift the reading, and a negative word becomes non-negative.
            sen_val &= 0x0FFFFFFC;
            return (((double)sen_val - AD_BASE_VALUE) / AD_BASE_VALUE * AD_REFERENCE_VOLTAGE / ad_gain) / 10170.0 * (1000.0 * 1000.0);

        }

        /// <summary>
        /// Inverts the decoding: turns microamperes back into a raw word for a given range, rounded
        /// to a multiple of 4 and masked, with the range added into the low bits. Example: 57.52 µA
        /// at range 0 gives 57.52e-6 × 10170 ≈ 0.58498, then × 32768 / 1.17 ≈ 16383.4, then + 32768
        /// ≈ 49151.4, which rounds to 49152.
        /// </summary>
        public static int GetSenVal_Microampere_Value(double val_ua, int range)
        {
            double T_1 = val_ua / (1000.0 * 1000.0) * 10170;
            double T_2 = GetACMGain(range);
            // Rounding to a multiple of 4 leaves the low two bits at zero, so the range can be
            // added without a carry.
            int sen_val = (int)GetResolutionRounding((T_1 * AD_BASE_VALUE / AD_REFERENCE_VOLTAGE * T_2) + AD_BASE_VALUE, 4);
            return (sen_val & 0x0FFFFFFC) + range;
        }


        /// <summary>
        /// Clears small negatives left by rounding: -0.003 becomes 0, while -0.005 and any positive
        /// value are returned unchanged.
        /// </summary>
        private static double ACM_ZeroCorrection(double val_)
        {
            if (val_ < 0 && val_ > -0.005)
            {
                return 0;
            }
            return val_;
        }

        #endregion

        #endregion



        //フォーム

        public From_Data GetDataForm(Class_AllData all_data)
        {
            // Returns null for data sets of another model. Otherwise it creates a Form_DataNormal
            // as a child of the loaded main form, but does not show it.
            if (all_data.DataInfomation.ModelNeme != this.MODEL_NAME)
            {
                return null;
            }
            return new Form_DataNormal(all_data) { MdiParent = Form_Main.LoadedMainForm };
        }





    }//Class_ACL10CTHModule

}//namespace
