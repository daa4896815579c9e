/*
 * Drives an eight-channel current logger that also has a temperature and humidity sensor. It opens
 * the serial link, queues command packs for the device, turns each raw reading into scaled rows
 * and builds the info rows shown to the user. All members share one Class_LogStickParameter, whose
 * RealTimeData and DownLoadData sets follow the layout given by the Index_ constants.
 * GetNewAllData creates that layout and the AddOneData methods fill it, so both must see the same
 * Class_AppStatus.InspectionMode. A raw current word passes through GetACM_Microampere: range from
 * the low byte, ADC count from the upper bits, a per-resistor correction, then optional rounding
 * to a resolution that depends on the magnitude. ConectCheck opens and remembers the port, and
 * DetachCheck forgets it once the port is gone.
 */
using System;
using System.IO.Ports;
using System.Windows.Forms;

using System.Drawing;

namespace QuaveZa
{
    /// <summary>
    /// Every member is written against the virtual name and baud-rate properties below, so a
    /// subclass can reuse the whole module under another model identity by overriding only those.
    /// </summary>
    public class Class_ACL100CTHModule : Interface_ControlModule
    {
        private const int Index_Current = 0;//表示項目の0番目のインデックス
        private const int Index_Temperature = 8;//温度の項目は9個目
        private const int Index_Humidity = 9;//湿度の項目は10個目
        /// <summary>
        /// Inspection-mode columns are interleaved from here. The range of channel ch sits at 10 +
        /// 2ch and its uncorrected current at 11 + 2ch, so channel 7 uses 24 and 25.
        /// </summary>
        private const int Index_ACMRANGE = 10;
        private const int Index_OriginalCurrent = 11;
        /// <summary>
        /// 11 + 15 = 26 lands just past the last interleaved column (25). Uncorrected humidity
        /// follows at 27, which gives 28 series in inspection mode.
        /// </summary>
        private const int Index_OriginalTemperature = Index_OriginalCurrent + 15;
        private const int Index_OriginalHumidity = Index_OriginalTemperature + 1;

        /// <summary>
        /// Eight currents plus temperature and humidity. GetNewAllData treats any unit array longer
        /// than this as the inspection layout.
        /// </summary>
        public const int Count_NormalData = 10;

        /// <summary>
        /// Passed as MinimumDigit for the corrected series. The uncorrected inspection series use
        /// three more digits, -10 for current and -5 for temperature and humidity.
        /// </summary>
        public const int MinimumDigit_ACM = -7;
        public const int MinimumDigit_TH = -2;
        /// <summary>
        /// Channel count used by every per-channel loop, from series building to command packs.
        /// </summary>
        public const int MaxCH = 8;


        /// <summary>
        /// GetNewAllData and GetDataForm compare this with the data set's ModelNeme and return null
        /// on a mismatch. It is also handed to command 00, which Compulsion_GetConnectHardName and
        /// the info pack send.
        /// </summary>
        protected virtual string MODEL_NAME
        { get { return "BELRILIX･MS 8ch ACM 温湿度ﾛｶﾞｰ"; } }

        protected virtual string PDF_MODEL_NAME
        { get { return MODEL_NAME; } }

        protected virtual string COMMAND_MODEL_NAME
        { get { return "ACL100-CTH"; } }

        /// <summary>
        /// Baud rate handed to GetCommunicationSerialPort when ConectCheck opens the port.
        /// </summary>
        protected virtual int BAUDRATE
        { get { return 921600; } }


        /// <summary>
        /// Holds all device state. SetNewParameter replaces the whole object, so a reference taken
        /// earlier keeps pointing at the old instance.
        /// </summary>
        private Class_LogStickParameter __LogStickParameter;
        /// <summary>
        /// Port remembered after a successful ConectCheck. Null means no connection is known, which
        /// DetachCheck reports as already detached.
        /// </summary>
        private Class_SerialPortSettings ComSettings;

        public Class_ACL100CTHModule()
        {
            // Gives LogStickParameter a value right away, so the properties and queue methods can
            // dereference it straight after construction.
            SetNewParameter();
        }


        private string TempValueUnit
        {
            // Read from the global setting on every access, so a unit array built after the
            // setting changes gets the new scale.
            get { return Class_LogStickSetting.FahrenheitEnabled ? "°F" : "℃"; }
        }

        private string[] ValueUnit
        {
            get
            {
                // Holds 28 entries (Index_OriginalHumidity + 1) in inspection mode and 10
                // otherwise. GetNewAllData chooses its layout from this length alone.
                string[] result = new string[Class_AppStatus.InspectionMode ? Index_OriginalHumidity + 1 : Count_NormalData];

                //CURRENT 0～7chまでのジャケット接続モジュール
                for (int i = 0; i < MaxCH; i++) result[Index_Current + i] = "uA";
                result[Index_Temperature] = TempValueUnit;   //温度
                result[Index_Humidity] = "%RH";       //湿度

                if (Class_AppStatus.InspectionMode)
                {
                    for (int i = 0; i < MaxCH; i++)
                    {
                        // Range columns have no unit. The empty string still fills the slot, so
                        // every one of the 28 entries is set.
                        result[Index_ACMRANGE + i * 2] = "";
                        result[Index_OriginalCurrent + i * 2] = "uA";
                    }
                    // This entry follows the Fahrenheit setting, although GetNewAllData labels the
                    // uncorrected temperature series ℃ in every case.
                    result[Index_OriginalTemperature] = TempValueUnit;   //温度
                    result[Index_OriginalHumidity] = "%RH";       //湿度
                }

                return result;
            }
        }

        /// <summary>
        /// Fixed capability flags: no cloud, LTE battery, wireless or rec-mode support, and
        /// recording start is always allowed.
        /// </summary>
        public bool CloudFunction { get { return false; } }
        public bool RecStartOK { get { return true; } }
        public bool LTEBatteryOK { get { return false; } }

        public bool WirelessFunction { get { return false; } }
        public bool RecModeEnabled { get { return false; } }

        public bool DownloadOK
        {
            get
            {
                // Returns false only when the device holds records (RecPoint above zero) that are
                // not yet marked downloaded. An empty memory or already downloaded records give
                // true.
                if ((LogStickParameter.RecCondition.DownLoaded == false) && (LogStickParameter.RecCondition.RecPoint > 0))
                    return false;
                else
                    return true;
            }
        }



        public Class_LogStickParameter LogStickParameter
        { get { return __LogStickParameter; } }

        /// <summary>
        /// Resets all state, including any real-time or downloaded data, to the defaults from
        /// GetNewParameter.
        /// </summary>
        public void SetNewParameter()
        {
            __LogStickParameter = GetNewParameter();
        }

        public Class_LogStickParameter GetNewParameter()
        {
            // Builds a fresh parameter with this model's limits instead of changing the current
            // one, so callers can compare or edit it before it is installed.
            Class_LogStickParameter result = new Class_LogStickParameter();
            result.MinIntervalSec = 2;
            result.MinIntervalMin = 2;                         //2分で変更確定
            // Capacity of the device memory as used by this module: 60000 points.
            result.RecCondition.RecMaxPoint = 60000;            //許容記録数
            // Alarms are off at the parameter level. RefreshRealTimeData attaches an alarm only to
            // the temperature series of the real-time set.
            result.Alarm = null;                     //アラーム無効設定
            result.HardInfomation.PDF_Save = false;      //PDF保存
            return result;
        }



        public void RefreshRealTimeData(Class_Interval interval, Class_Parameter_Alarm alarm)
        {
            // Starts a new real-time set stamped with the current time and loop count 0, which
            // drops earlier real-time rows. The Title and alarm assignments below assume
            // GetNewAllData did not return null, which needs the hardware model name to equal
            // MODEL_NAME.
            LogStickParameter.RealTimeData = GetNewAllDataWithInfo(interval, DateTime.Now, 0);
            LogStickParameter.RealTimeData.DataInfomation.Title = "リアルタイムデータ";
            LogStickParameter.RealTimeData[Index_Temperature].DataInfomation.Alarm = alarm;
        }

        private void RefreshDownloadData()
        {
            // Builds the empty download set from the interval, start time and loop count already
            // stored in RecCondition, so an info read must have filled those first.
            // AddQueue_DownLoad calls this before it builds the read commands.
            LogStickParameter.DownLoadData = GetNewAllDataWithInfo(LogStickParameter.RecCondition.Interval,
                                                                   LogStickParameter.RecCondition.RecStartDateTime,
                                                                   LogStickParameter.RecCondition.LoopCount);
            LogStickParameter.DownLoadData.DataInfomation.Title = "ダウンロードデータ";
            // Downloaded data carries no alarm, unlike the real-time set.
            LogStickParameter.DownLoadData[Index_Temperature].DataInfomation.Alarm = null;
        }

        private Class_AllData GetNewAllDataWithInfo(Class_Interval interval, DateTime recstart_datetime, int loopcount)
        {
            Class_DataInfomation D_info = new Class_DataInfomation();
            // The header comes from the device info. As a result, GetNewAllData returns null
            // unless the connected device reported a model name equal to MODEL_NAME.
            D_info.RecognitionName = (string)LogStickParameter.RecognitionName;
            D_info.ModelNeme = LogStickParameter.HardInfomation.ModelName;
            D_info.Version = LogStickParameter.HardInfomation.VersionStr;
            D_info.Interval = interval;
            D_info.LoopCount = loopcount;
            D_info.RecStartDateTime = recstart_datetime;

            // ValueUnit decides both the series count (10 or 28) and whether temperature is built
            // in °F.
            return GetNewAllData(D_info, ValueUnit);
        }

        public Class_AllData GetNewAllData(Class_DataInfomation d_info, string[] value_unit_titile)
        {

            // Data labelled with another model is refused, and the caller gets null instead of a
            // set.
            if (d_info.ModelNeme != MODEL_NAME)
                return null;



            // The scale is taken from the caller's unit array rather than from the current
            // setting, so the ranges below match the units the set was requested with.
            bool EnabledFahrenheit = value_unit_titile[Index_Temperature].Contains("°F");      //温度の項目文字列に"°F"が含まれていればtrue
            string TempUnit = EnabledFahrenheit ? "°F" : "℃";                                 //単位文字列設定

            // PDF_Save is set by ConectCheck, so the save mode follows the choice made at
            // connection time.
            d_info.FileSaveMode = LogStickParameter.HardInfomation.PDF_Save ? Enum_FileSaveMode.PDF : Enum_FileSaveMode.CSV;
            d_info.NumberTitle = "番号";
            d_info.DateAndTimeTitle = "日時";
            d_info.ReferenceTitle = "備考";



            // The set header and every series each get their own GetDeepCopy of d_info instead of
            // sharing d_info itself.
            Class_AllData ResultData = new Class_AllData(d_info.GetDeepCopy());


            //表示単位をもとに配列を作る
            for (int cnt = 0; cnt < value_unit_titile.Length; cnt++)
            {
                // Creates one empty series per unit entry: 10 normally, 28 in inspection mode. The
                // code below only configures them.
                ResultData.Add(new Class_Data(d_info.GetDeepCopy()));
            }


            for (int ch = 0; ch < MaxCH; ch++)
            {
                // SetValue(d_info) reloads the shared header values first, then the per-channel
                // fields are overwritten. Channel 0 becomes "CH1 電流", with limits of ±5500 uA.
                ResultData[ch].DataInfomation.SetValue(d_info);
                ResultData[ch].DataInfomation.ValueUnit = "uA";
                ResultData[ch].DataInfomation.ValueName = "CH" + (ch + 1).ToString() + " 電流";
                ResultData[ch].DataInfomation.MaxValue = 5500;
                ResultData[ch].DataInfomation.MinValue = -5500;
                ResultData[ch].DataInfomation.MinimumDigit = MinimumDigit_ACM;
            }


            ResultData[Index_Temperature].DataInfomation.SetValue(d_info);
            ResultData[Index_Temperature].DataInfomation.ValueUnit = TempUnit;
            ResultData[Index_Temperature].DataInfomation.ValueName = "温度";
            // The Fahrenheit limits are the Celsius ones converted: 100 × 1.8 + 32 = 212 and -50 ×
            // 1.8 + 32 = -58.
            ResultData[Index_Temperature].DataInfomation.MaxValue = EnabledFahrenheit ? 212 : 100;
            ResultData[Index_Temperature].DataInfomation.MinValue = EnabledFahrenheit ? -58 : -50;
            ResultData[Index_Temperature].DataInfomation.MinimumDigit = MinimumDigit_TH;
            ResultData[Index_Humidity].DataInfomation.SetValue(d_info);
            ResultData[Index_Humidity].DataInfomation.ValueUnit = "%RH";
            ResultData[Index_Humidity].DataInfomation.ValueName = "湿度";
            ResultData[Index_Humidity].DataInfomation.MaxValue = 100;
            ResultData[Index_Humidity].DataInfomation.MinValue = 0;
            ResultData[Index_Humidity].DataInfomation.MinimumDigit = MinimumDigit_TH;

            // Indexes 10 to 27 exist only when the unit array is longer than 10, which means the
            // 28-entry inspection layout. On a 10-entry set these writes would go out of range.
            if (value_unit_titile.Length > Count_NormalData)                    //素値表示がONのしている場合に追加されるデータ
            {
                for (int ch = 0; ch < MaxCH; ch++)
                {
                    ResultData[Index_ACMRANGE + ch * 2].DataInfomation.SetValue(d_info);
                    ResultData[Index_ACMRANGE + ch * 2].DataInfomation.ValueUnit = "";
                    ResultData[Index_ACMRANGE + ch * 2].DataInfomation.ValueName = "CH" + (ch + 1).ToString() + " ACMﾚﾝｼﾞ";
                    // Range values are stored as GetACMRange + 1, so the column spans 1 to 8.
                    ResultData[Index_ACMRANGE + ch * 2].DataInfomation.MaxValue = 8;
                    ResultData[Index_ACMRANGE + ch * 2].DataInfomation.MinValue = 1;
                    ResultData[Index_ACMRANGE + ch * 2].DataInfomation.MinimumDigit = 0;
                }
                for (int ch = 0; ch < MaxCH; ch++)
                {
                    ResultData[Index_OriginalCurrent + ch * 2].DataInfomation.SetValue(d_info);
                    ResultData[Index_OriginalCurrent + ch * 2].DataInfomation.ValueUnit = "uA";
                    ResultData[Index_OriginalCurrent + ch * 2].DataInfomation.ValueName = "CH" + (ch + 1).ToString() + " 電流補正前";
                    ResultData[Index_OriginalCurrent + ch * 2].DataInfomation.MaxValue = 5500;
                    ResultData[Index_OriginalCurrent + ch * 2].DataInfomation.MinValue = -5500;
                    // Uncorrected current keeps three more decimal places than the corrected one:
                    // -7 - 3 = -10.
                    ResultData[Index_OriginalCurrent + ch * 2].DataInfomation.MinimumDigit = MinimumDigit_ACM - 3;
                }

                ResultData[Index_OriginalTemperature].DataInfomation.SetValue(d_info);
                // Always ℃, because AddOneData_OriginalTH_SHT3x never applies the Fahrenheit
                // conversion to this series.
                ResultData[Index_OriginalTemperature].DataInfomation.ValueUnit = "℃";
                ResultData[Index_OriginalTemperature].DataInfomation.ValueName = "温度補正前";
                ResultData[Index_OriginalTemperature].DataInfomation.MaxValue = 100;
                ResultData[Index_OriginalTemperature].DataInfomation.MinValue = -50;
                ResultData[Index_OriginalTemperature].DataInfomation.MinimumDigit = MinimumDigit_TH - 3;

                ResultData[Index_OriginalHumidity].DataInfomation.SetValue(d_info);
                ResultData[Index_OriginalHumidity].DataInfomation.ValueUnit = "%RH";
                ResultData[Index_OriginalHumidity].DataInfomation.ValueName = "湿度補正前";
                ResultData[Index_OriginalHumidity].DataInfomation.MaxValue = 100;
                ResultData[Index_OriginalHumidity].DataInfomation.MinValue = 0;
                ResultData[Index_OriginalHumidity].DataInfomation.MinimumDigit = MinimumDigit_TH - 3;
            }


            return ResultData;
        }


        public void Form_DownloadData_Show()
        {
            // Nothing is shown until a download has added rows.
            if (LogStickParameter.DownLoadData.DataCount <= 0)
                return;
            // GetDataForm returns null when the set's model name differs from MODEL_NAME.
            From_Data form = GetDataForm(LogStickParameter.DownLoadData);
            form.Show();
        }

        /// <summary>
        /// Appends one device reading to ACMData: currents first, then temperature and humidity. In
        /// inspection mode it also fills the range and uncorrected columns.
        /// </summary>
        public static void ACL100CTHAddOneData(Class_CorrectionValue8ch CorrectionValue,
                                               Class_AllData ACMData,
                                               Class_OneACL100CTHReadData r_data)
        {
            //電流
            ACL100CTHAddOneData_ACM(CorrectionValue, ACMData, r_data);


            //温度湿度(SHT35を使用したモジュールの場合)
            ACL100CTHAddOneData_TH_SHT3x(CorrectionValue, ACMData, r_data);
        }

        //ACM(0～7ch)全ATへのアンペア値追加でメインから呼ばれてるメソッド
        public static void ACL100CTHAddOneData_ACM(Class_CorrectionValue8ch CorrectionValue,
                                               Class_AllData ACMData,
                                               Class_OneACL100CTHReadData r_data)                                                 
        {
            // Channel i writes series i, and in inspection mode also 10 + 2i and 11 + 2i, so
            // channel 3 writes 3, 16 and 17. ACMData must have been built while InspectionMode had
            // the same value, or those indexes fall outside a 10-series set.
            for (int i = 0; i < MaxCH; i++)
            {
                AddOneData_ACM(CorrectionValue, ACMData[Index_Current + i], r_data, i);
                if (Class_AppStatus.InspectionMode)
                {
                    AddOneData_ACMRange(ACMData[Index_ACMRANGE + i * 2], r_data, i);
                    AddOneData_OriginalACM(ACMData[Index_OriginalCurrent + i * 2], r_data, i);
                }
            }
        }

        public static void AddOneData_ACM(  Class_CorrectionValue8ch CorrectionValue,
                                            Class_Data ACMData,
                                            Class_OneACL100CTHReadData r_data,
                                            int ch)
        {
            // Each row copies the reading's timestamp and DataType. A failed read therefore still
            // yields a row at the right time, flagged Invalid by Compulsion_AddRealData.
            Class_DataRow OneBaseRow = new Class_DataRow();
            OneBaseRow.DateTime_ = r_data.ReadDateTime;
            OneBaseRow.DataType = r_data.DataType;
            // Uses this channel's stored correction values and rounds the result to the resolution
            // that matches its magnitude.
            OneBaseRow.DataValue = GetACM_Microampere(r_data.SenACM[ch], CorrectionValue.ACM(ch), true);
            ACMData += OneBaseRow;
        }

        public static void AddOneData_OriginalACM(Class_Data ACMData, Class_OneACL100CTHReadData r_data, int ch)
        {
            Class_DataRow OneBaseRow = new Class_DataRow();
            OneBaseRow.DateTime_ = r_data.ReadDateTime;
            OneBaseRow.DataType = r_data.DataType;
            // Passing null makes GetACM_Microampere substitute the default from
            // GetNewACMCorrectionValue, and rounding is off. This column therefore shows the value
            // without the channel's stored correction and without resolution rounding.
            OneBaseRow.DataValue = GetACM_Microampere(r_data.SenACM[ch], null, false);
            ACMData += OneBaseRow;
        }

        public static void AddOneData_ACMRange(Class_Data ACMRange,
                                            Class_OneACL100CTHReadData r_data,
                                            int ch)
        {
            Class_DataRow OneBaseRow = new Class_DataRow();
            OneBaseRow.DateTime_ = r_data.ReadDateTime;
            OneBaseRow.DataType = r_data.DataType;
            // The range from the low byte (0 to 7) is shown as 1 to 8, so a low byte of 0x05
            // becomes 6.
            OneBaseRow.DataValue = GetACMRange(r_data.SenACM[ch]) + 1;
            ACMRange += OneBaseRow;
        }




        public static void ACL100CTHAddOneData_TH_SHT3x(Class_CorrectionValue8ch CorrectionValue,
                                                        Class_AllData ACMData,
                                                        Class_OneACL100CTHReadData r_data)
        {
            // Temperature and humidity come from the same reading and share its timestamp and
            // DataType.
            AddOneData_TH_SHT3x(CorrectionValue, ACMData[Index_Temperature], ACMData[Index_Humidity], r_data);

            if (Class_AppStatus.InspectionMode)
            {
                AddOneData_OriginalTH_SHT3x(ACMData[Index_OriginalTemperature], ACMData[Index_OriginalHumidity], r_data);
            }
        }

        public static void AddOneData_TH_SHT3x(Class_CorrectionValue8ch CorrectionValue,
                                               Class_Data TempData,
                                               Class_Data HumiData,
                                               Class_OneACL100CTHReadData r_data)
        {

            Class_DataRow TempRow = new Class_DataRow();
            Class_DataRow HumidityRow = new Class_DataRow();
            TempRow.DateTime_ = HumidityRow.DateTime_ = r_data.ReadDateTime;
            TempRow.DataType = HumidityRow.DataType = r_data.DataType;

            // Class_SHT3x converts the raw sensor words, then the temperature and humidity
            // correction values are applied.
            double TempValue = Class_SHT3x.GetTemperature(r_data.SenTemp);
            double HumidityValue = Class_SHT3x.GetRelativeHumidity(r_data.SenHumi);
            TempValue = CorrectionValue.CV_TEMP.GetConvValue(TempValue);
            HumidityValue = CorrectionValue.CV_HUMI.GetConvValue(HumidityValue);

            // Values are rounded in Celsius before any Fahrenheit conversion. A 0.01 ℃ step
            // becomes 0.018 °F, so converted values are generally not multiples of 0.01.
            TempValue = Class_ACL10CTHModule.GetResolutionRounding(TempValue, 0.01);
            HumidityValue = Class_ACL10CTHModule.GetResolutionRounding(HumidityValue, 0.03);

            if (Class_LogStickSetting.FahrenheitEnabled)
                TempValue = Tools.ToFahrenheit(TempValue);

            // An explicit double-to-decimal cast throws OverflowException for NaN, infinity or
            // magnitudes beyond decimal's range.
            TempRow.DataValue = (decimal)TempValue;
            HumidityRow.DataValue = (decimal)HumidityValue;

            TempData += TempRow;
            HumiData += HumidityRow;
        }

        public static void AddOneData_OriginalTH_SHT3x(Class_Data TempData,
                                                      Class_Data HumiData,
                                                      Class_OneACL100CTHReadData r_data)
        {
            Class_DataRow TempRow = new Class_DataRow();
            Class_DataRow HumidityRow = new Class_DataRow();
            TempRow.DateTime_ = HumidityRow.DateTime_ = r_data.ReadDateTime;
            TempRow.DataType = HumidityRow.DataType = r_data.DataType;

            // No correction, rounding or Fahrenheit conversion is applied: the series shows the
            // converter output directly.
            TempRow.DataValue = (decimal)Class_SHT3x.GetTemperature(r_data.SenTemp);
            HumidityRow.DataValue = (decimal)Class_SHT3x.GetRelativeHumidity(r_data.SenHumi);

            TempData += TempRow;
            HumiData += HumidityRow;
        }

        public bool ConectCheck(Class_FT232R_Status fs, bool pdf_enabled)
        {
            // PDF_Save is set before the port is touched, so it changes even when the connection
            // fails.
            LogStickParameter.HardInfomation.PDF_Save = pdf_enabled;
            try
            {
                // The port identifier is converted to Class_SerialPortSettings through that type's
                // explicit cast.
                Class_SerialPortSettings COMSettings = (Class_SerialPortSettings)fs.PortNumber;

                // Opens at BAUDRATE (921600 unless overridden) and then checks PortIsOpen, because
                // PortOpen does not report failure itself.
                Class_CommunicationUnit.PortOpen(COMSettings.GetCommunicationSerialPort(BAUDRATE));
                if (Class_CommunicationUnit.PortIsOpen == false)
                    return false;

                // Only a device that answers command 00 successfully keeps the port open and gets
                // its settings remembered for DetachCheck.
                if (Compulsion_GetConnectHardName())
                {
                    ComSettings = COMSettings;          //COMの記憶
                    return true;
                }

                // A device that does not complete the identification pack has its port closed
                // again, and the method falls through to false.
                Class_CommunicationUnit.PortClose();

            }
            catch
            {
            }
            // Reached after a failed identification or after any exception inside the try, which
            // is swallowed. The caller only sees false.
            return false;
        }

        public bool DetachCheck()
        {
            // With no remembered port there is nothing to watch, so the module counts as detached.
            if (ComSettings == null)
                return true;        //記録がなければ無意味

            // The port still exists, so the device is treated as attached and the remembered
            // settings are kept.
            if (Control_SafeSerialPort.ComPortExistCheck((string)ComSettings))
                return false;
            else
            {
                // Forgetting the port makes later calls report detached at once, until ConectCheck
                // succeeds again.
                ComSettings = null;
                return true;
            }
        }


        public bool Compulsion_GetConnectHardName()
        {
            // Builds a one-command pack from command 00 with the three model names. The pack runs
            // through Start_Compulsion rather than CommunicationQueue, and its CompletedNormally
            // flag is read after that call returns.
            Class_AllCommunicationParameter CommunicationParameter =
                (Class_AllCommunicationParameter)(Class_abstract_OneCommunicationUnit_ResHeaderFooter)
                                                CommandACL10CTH_00.GetCommand_(LogStickParameter,
                                                                               MODEL_NAME,
                                                                               PDF_MODEL_NAME,
                                                                               COMMAND_MODEL_NAME);

            Class_CommunicationUnit.Start_Compulsion(CommunicationParameter);

            return CommunicationParameter.CompletedNormally;
        }

        public void Compulsion_AddRealData(DateTime MeasurementTime)
        {
            // The waiting message is shown only before the first real-time row exists.
            if(LogStickParameter.RealTimeData.DataCount <= 0)
                 Form_DuringTheMeasurement.ShowMessage();

            // A fresh reading object per call, stamped with the caller's measurement time rather
            // than the time the reply arrives.
            Class_OneACL100CTHReadData One_Real_Data = new Class_OneACL100CTHReadData();
            One_Real_Data.ReadDateTime = MeasurementTime;
            Class_AllCommunicationParameter CommunicationParameter = new Class_AllCommunicationParameter();

            // Commands 31, 32 and 33 all receive the same One_Real_Data, which ACL100CTHAddOneData
            // consumes below.
            CommunicationParameter +=
                    (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL100CTH_31.GetCommand_(One_Real_Data);
            CommunicationParameter +=
                    (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL100CTH_32.GetCommand_(One_Real_Data);
            CommunicationParameter +=
                    (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL100CTH_33.GetCommand_(One_Real_Data);


            Class_CommunicationUnit.Start_Compulsion(CommunicationParameter);
            // The row is added even when communication fails, marked Invalid, so the real-time
            // series keeps one row per measurement time.
            One_Real_Data.DataType = CommunicationParameter.CompletedNormally ? ENUM_DataListRowType.Value
                                                                              : ENUM_DataListRowType.Invalid;
            ACL100CTHAddOneData(LogStickParameter.CorrectionValue8ch, LogStickParameter.RealTimeData, One_Real_Data);
            // CloseMessage runs on every call, whether or not ShowMessage ran.
            Form_DuringTheMeasurement.CloseMessage();
        }


        public void AddQueue_GetInfomation(ComminicationCompletedEventHandler _EventHandler_, Enum_Priority pri)
        {
            // Rebuilt on each call, so whether the first-read correction commands are included
            // depends on ReadFlag at this moment.
            Class_AllCommunicationParameter CommunicationParameter = GetCommandPack_Infomation(LogStickParameter);
            if (_EventHandler_ != null)
                CommunicationParameter.ComminicationCompleted += _EventHandler_;
            CommunicationQueue.AddQueue(CommunicationParameter, pri);
        }

        public void AddQueue_DownLoad(ComminicationCompletedEventHandler _EventHandler_)
        {
            // Recreates DownLoadData before the read commands are built. Commands 21 and 24
            // receive the series indexes: current from 0, temperature 8 and humidity 9.
            RefreshDownloadData();

            Class_AllCommunicationParameter CommunicationParameter =
                        new Class_AllCommunicationParameter() +
                        CommandACL100CTH_21.Get_Communication_Parameter(LogStickParameter, Index_Current) +
                        CommandACL100CTH_24.Get_Communication_Parameter(LogStickParameter, Index_Temperature, Index_Humidity);

            if (_EventHandler_ != null)
                CommunicationParameter.ComminicationCompleted += _EventHandler_;
            // Queued with a progress display labelled ダウンロード, and no priority argument is passed.
            CommunicationQueue.AddQueueWithProgress(CommunicationParameter, "ダウンロード");
        }

        public void AddQueue_SetDownloadedFlag(ComminicationCompletedEventHandler _EventHandler_)
        {
            // A one-command pack (command 48) at high priority.
            Class_AllCommunicationParameter CommunicationParameter =
                (Class_AllCommunicationParameter)(Class_abstract_OneCommunicationUnit_ResHeaderFooter)
                CommandACL10CTH_48.GetCommand_(LogStickParameter);

            if (_EventHandler_ != null)
                CommunicationParameter.ComminicationCompleted += _EventHandler_;
            CommunicationQueue.AddQueue(CommunicationParameter, Enum_Priority.High);
        }

        public void AddQueue_RecStop(ComminicationCompletedEventHandler _EventHandler_)
        {
            Class_AllCommunicationParameter CommunicationParameter = new Class_AllCommunicationParameter();

            // The cast applies to command 17 alone. The result is that command followed by a full
            // info pack, so the state is read again after stopping, and the empty pack created
            // above is replaced.
            CommunicationParameter =
                (Class_AllCommunicationParameter)(Class_abstract_OneCommunicationUnit_ResHeaderFooter)
                CommandACL100CTH_17.GetCommand_(LogStickParameter) +
                GetCommandPack_Infomation(LogStickParameter);

            if (_EventHandler_ != null)
                CommunicationParameter.ComminicationCompleted += _EventHandler_;
            CommunicationQueue.AddQueue(CommunicationParameter, Enum_Priority.High);
        }

        public void AddQueue_SetClock(Class_LogStickParameter _SetParameter_, ComminicationCompletedEventHandler _EventHandler_)
        {
            Class_AllCommunicationParameter CommunicationParameter = new Class_AllCommunicationParameter();

            // Command 01 is also the third step of every recording-start and reservation pack
            // below.
            CommunicationParameter +=
                (Class_abstract_OneCommunicationUnit_ResHeaderFooter)
                CommandACL10CTH_01.GetCommand_(LogStickParameter, _SetParameter_);

            if (_EventHandler_ != null)
                CommunicationParameter.ComminicationCompleted += _EventHandler_;
            CommunicationQueue.AddQueue(CommunicationParameter, Enum_Priority.High);
        }

        public void AddQueue_SetIdentificationName(Class_LogStickParameter _SetParameter_, ComminicationCompletedEventHandler _EventHandler_)
        {
            Class_AllCommunicationParameter CommunicationParameter = new Class_AllCommunicationParameter();

            // Command 46 is also the first step of every recording-start and reservation pack.
            CommunicationParameter +=
                (Class_abstract_OneCommunicationUnit_ResHeaderFooter)
                CommandACL10CTH_46.GetCommand_(LogStickParameter, _SetParameter_);

            if (_EventHandler_ != null)
                CommunicationParameter.ComminicationCompleted += _EventHandler_;
            CommunicationQueue.AddQueue(CommunicationParameter, Enum_Priority.High);
        }

        public void AddQueue_SetRecMode(Class_LogStickParameter _SetParameter_, ComminicationCompletedEventHandler _EventHandler_)
        {
            Class_AllCommunicationParameter CommunicationParameter = new Class_AllCommunicationParameter();

            // Command 43 is also the second step of every recording-start and reservation pack.
            CommunicationParameter +=
                (Class_abstract_OneCommunicationUnit_ResHeaderFooter)
                CommandACL10CTH_43.GetCommand_(LogStickParameter, _SetParameter_);

            if (_EventHandler_ != null)
                CommunicationParameter.ComminicationCompleted += _EventHandler_;
            CommunicationQueue.AddQueue(CommunicationParameter, Enum_Priority.High);
        }

        public void AddQueue_RecStart(Class_LogStickParameter _SetParameter_, ComminicationCompletedEventHandler _EventHandler_)
        {
            // Sends commands 46, 43 and 01, as queued separately by
            // AddQueue_SetIdentificationName, AddQueue_SetRecMode and AddQueue_SetClock. Commands
            // 11, 42 and 13 follow, all in one high-priority pack.
            Class_AllCommunicationParameter CommunicationParameter = new Class_AllCommunicationParameter();

            //0
            CommunicationParameter +=
                (Class_abstract_OneCommunicationUnit_ResHeaderFooter)
                CommandACL10CTH_46.GetCommand_(LogStickParameter, _SetParameter_);

            //1
            CommunicationParameter +=
                (Class_abstract_OneCommunicationUnit_ResHeaderFooter)
                CommandACL10CTH_43.GetCommand_(LogStickParameter, _SetParameter_);


            //2
            CommunicationParameter +=
                (Class_abstract_OneCommunicationUnit_ResHeaderFooter)
                CommandACL10CTH_01.GetCommand_(LogStickParameter, _SetParameter_);


            //3
            CommunicationParameter +=
                (Class_abstract_OneCommunicationUnit_ResHeaderFooter)
                CommandACL10CTH_11.GetCommand_(LogStickParameter, _SetParameter_);
            // Commands 42 and 13 take only the current parameter, not _SetParameter_. Both are
            // also part of the info pack.
            CommunicationParameter +=
                (Class_abstract_OneCommunicationUnit_ResHeaderFooter)
                CommandACL10CTH_42.GetCommand_(LogStickParameter);
            CommunicationParameter +=
                (Class_abstract_OneCommunicationUnit_ResHeaderFooter)
                CommandACL10CTH_13.GetCommand_(LogStickParameter);


            if (_EventHandler_ != null)
                CommunicationParameter.ComminicationCompleted += _EventHandler_;
            CommunicationQueue.AddQueue(CommunicationParameter, Enum_Priority.High);
        }

        public void AddQueue_ReserveStart(Class_LogStickParameter _SetParameter_, ComminicationCompletedEventHandler _EventHandler_)
        {
            // Starts with the same three commands as AddQueue_RecStart, then 14 and 16 and a full
            // info pack. That pack's contents depend on ReadFlag at queue time.
            Class_AllCommunicationParameter CommunicationParameter = new Class_AllCommunicationParameter();


            //0
            CommunicationParameter +=
                (Class_abstract_OneCommunicationUnit_ResHeaderFooter)
                CommandACL10CTH_46.GetCommand_(LogStickParameter, _SetParameter_);


            //1
            CommunicationParameter +=
                (Class_abstract_OneCommunicationUnit_ResHeaderFooter)
                CommandACL10CTH_43.GetCommand_(LogStickParameter, _SetParameter_);





            //2
            CommunicationParameter +=
                (Class_abstract_OneCommunicationUnit_ResHeaderFooter)
                CommandACL10CTH_01.GetCommand_(LogStickParameter, _SetParameter_);




            //11
            CommunicationParameter +=
                (Class_abstract_OneCommunicationUnit_ResHeaderFooter)
                CommandACL10CTH_14.GetCommand_(LogStickParameter, _SetParameter_);

            //12
            CommunicationParameter +=
                (Class_abstract_OneCommunicationUnit_ResHeaderFooter)
                CommandACL10CTH_16.GetCommand_(LogStickParameter, _SetParameter_);
            // Appending the info pack makes the reservation's result readable from
            // LogStickParameter once the pack completes.
            CommunicationParameter +=
                GetCommandPack_Infomation(LogStickParameter);



            if (_EventHandler_ != null)
                CommunicationParameter.ComminicationCompleted += _EventHandler_;
            CommunicationQueue.AddQueue(CommunicationParameter, Enum_Priority.High);
        }

        //マルチチャンネル記録開始
        public void AddQueue_RecStart(Class_LogStickParameter _SetParameter_, ComminicationCompletedEventHandler _EventHandler_, int ch)
        {
            // Differs from the two-argument overload only in its fourth command:
            // CommandACL100CTH_11 with ch instead of CommandACL10CTH_11.
            Class_AllCommunicationParameter CommunicationParameter = new Class_AllCommunicationParameter();

            //0
            CommunicationParameter +=
                (Class_abstract_OneCommunicationUnit_ResHeaderFooter)
                CommandACL10CTH_46.GetCommand_(LogStickParameter, _SetParameter_);

            //1
            CommunicationParameter +=
                (Class_abstract_OneCommunicationUnit_ResHeaderFooter)
                CommandACL10CTH_43.GetCommand_(LogStickParameter, _SetParameter_);


            //2
            CommunicationParameter +=
                (Class_abstract_OneCommunicationUnit_ResHeaderFooter)
                CommandACL10CTH_01.GetCommand_(LogStickParameter, _SetParameter_);


            //3
            CommunicationParameter +=
                (Class_abstract_OneCommunicationUnit_ResHeaderFooter)
                CommandACL100CTH_11.GetCommand_(LogStickParameter, _SetParameter_,ch);

            CommunicationParameter +=
                (Class_abstract_OneCommunicationUnit_ResHeaderFooter)
                CommandACL10CTH_42.GetCommand_(LogStickParameter);
            CommunicationParameter +=
                (Class_abstract_OneCommunicationUnit_ResHeaderFooter)
                CommandACL10CTH_13.GetCommand_(LogStickParameter);


            if (_EventHandler_ != null)
                CommunicationParameter.ComminicationCompleted += _EventHandler_;
            CommunicationQueue.AddQueue(CommunicationParameter, Enum_Priority.High);
        }

        public void AddQueue_ReserveStart(Class_LogStickParameter _SetParameter_, ComminicationCompletedEventHandler _EventHandler_, int ch)
        {
            // Differs from the two-argument overload only in its fifth command:
            // CommandACL100CTH_16 with ch instead of CommandACL10CTH_16.
            Class_AllCommunicationParameter CommunicationParameter = new Class_AllCommunicationParameter();


            //0
            CommunicationParameter +=
                (Class_abstract_OneCommunicationUnit_ResHeaderFooter)
                CommandACL10CTH_46.GetCommand_(LogStickParameter, _SetParameter_);


            //1
            CommunicationParameter +=
                (Class_abstract_OneCommunicationUnit_ResHeaderFooter)
                CommandACL10CTH_43.GetCommand_(LogStickParameter, _SetParameter_);





            //2
            CommunicationParameter +=
                (Class_abstract_OneCommunicationUnit_ResHeaderFooter)
                CommandACL10CTH_01.GetCommand_(LogStickParameter, _SetParameter_);




            //11
            CommunicationParameter +=
                (Class_abstract_OneCommunicationUnit_ResHeaderFooter)
                CommandACL10CTH_14.GetCommand_(LogStickParameter, _SetParameter_);

            //12
            CommunicationParameter +=
                (Class_abstract_OneCommunicationUnit_ResHeaderFooter)
                CommandACL100CTH_16.GetCommand_(LogStickParameter, _SetParameter_,ch);
            CommunicationParameter +=
                GetCommandPack_Infomation(LogStickParameter);



            if (_EventHandler_ != null)
                CommunicationParameter.ComminicationCompleted += _EventHandler_;
            CommunicationQueue.AddQueue(CommunicationParameter, Enum_Priority.High);
        }

        /// <summary>
        /// Queues nothing and does not attach _EventHandler_, in line with CloudFunction reporting
        /// false.
        /// </summary>
        public void AddQueue_SetCloudMode(Class_LogStickParameter _SetParameter_, ComminicationCompletedEventHandler _EventHandler_)
        {
        }

        /// <summary>
        /// Queues nothing and does not attach _EventHandler_, in line with WirelessFunction
        /// reporting false.
        /// </summary>
        public void AddQueue_WLClearRegistration(ComminicationCompletedEventHandler _EventHandler_)
        {
        }

        /// <summary>
        /// Queues nothing and does not attach _EventHandler_.
        /// </summary>
        public void AddQueue_RightAwayUpload(ComminicationCompletedEventHandler _EventHandler_)
        {
        }

        /// <summary>
        /// Queues nothing and does not attach _EventHandler_, in line with WirelessFunction
        /// reporting false.
        /// </summary>
        public void AddQueue_SetPANID(Class_LogStickParameter _SetParameter_, ComminicationCompletedEventHandler _EventHandler_)
        {
        }

        public void AddQueue_InitAll()
        {
            // Sent at high priority with no completion handler, so callers get no notification
            // from this pack.
            CommunicationQueue.AddQueue(
                new Class_AllCommunicationParameter() +
                (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_INITALL.GetCommand_(LogStickParameter),
                Enum_Priority.High);
        }

        public void AddQueue_SetCorrectionValue(Class_LogStickParameter _SetParameter_, ComminicationCompletedEventHandler _EventHandler_)
        {
            Class_AllCommunicationParameter CommunicationParameter = new Class_AllCommunicationParameter();

            // Four commands (70, 72, 74, 76) for each of channels 0 to 7, which makes 32. Commands
            // 60 and 62 are added once after the loop, for 34 in one pack.
            for (int i = 0; i < MaxCH; i++)
            {
                CommunicationParameter +=
                    (Class_abstract_OneCommunicationUnit_ResHeaderFooter)
                    CommandACL100CTH_70.GetCommand_(LogStickParameter, _SetParameter_, i);
                CommunicationParameter +=
                    (Class_abstract_OneCommunicationUnit_ResHeaderFooter)
                    CommandACL100CTH_72.GetCommand_(LogStickParameter, _SetParameter_, i);
                CommunicationParameter +=
                    (Class_abstract_OneCommunicationUnit_ResHeaderFooter)
                    CommandACL100CTH_74.GetCommand_(LogStickParameter, _SetParameter_, i);
                CommunicationParameter +=
                    (Class_abstract_OneCommunicationUnit_ResHeaderFooter)
                    CommandACL100CTH_76.GetCommand_(LogStickParameter, _SetParameter_, i);
            }
            CommunicationParameter +=
                (Class_abstract_OneCommunicationUnit_ResHeaderFooter)
                CommandACL100CTH_60.GetCommand_(LogStickParameter, _SetParameter_);
            CommunicationParameter +=
                (Class_abstract_OneCommunicationUnit_ResHeaderFooter)
                CommandACL100CTH_62.GetCommand_(LogStickParameter, _SetParameter_);


            if (_EventHandler_ != null)
                CommunicationParameter.ComminicationCompleted += _EventHandler_;
            CommunicationQueue.AddQueue(CommunicationParameter, Enum_Priority.High);
        }



        public void AddQueue_AutomaticZeroCorrection(int ch, ComminicationCompletedEventHandler _EventHandler_)
        {
            Class_AllCommunicationParameter CommunicationParameter = new Class_AllCommunicationParameter();

            // A channel in 0 to 7 gets command 80 plus the four-command zero-correction pack. Any
            // other value, such as -1 or 8, does the same for all eight channels, which makes 40
            // commands.
            if ((ch >= 0) && (ch < MaxCH))
            {
                //対象チャンネルのみ
                CommunicationParameter +=
                    (Class_abstract_OneCommunicationUnit_ResHeaderFooter)
                    CommandACL100CTH_80.GetCommand_(LogStickParameter, ch);
                CommunicationParameter +=
                    GetCommandPack_ZeroCorrection(LogStickParameter, ch);
            }
            else
            {
                //8ch分
                for (int cnt = 0; cnt < MaxCH; cnt++)
                {
                    CommunicationParameter +=
                        (Class_abstract_OneCommunicationUnit_ResHeaderFooter)
                        CommandACL100CTH_80.GetCommand_(LogStickParameter, cnt);
                    CommunicationParameter +=
                        GetCommandPack_ZeroCorrection(LogStickParameter, cnt);

                }
            }



            if (_EventHandler_ != null)
                CommunicationParameter.ComminicationCompleted += _EventHandler_;
            CommunicationQueue.AddQueue(CommunicationParameter, Enum_Priority.High);
        }


        public void AddQueue_SetBatteryCount(Class_LogStickParameter _SetParameter_, ComminicationCompletedEventHandler _EventHandler_)
        {
            Class_AllCommunicationParameter CommunicationParameter = new Class_AllCommunicationParameter();

            // A one-command pack (command 51) at high priority.
            CommunicationParameter +=
                (Class_abstract_OneCommunicationUnit_ResHeaderFooter)
                CommandACL10CTH_51.GetCommand_(LogStickParameter, _SetParameter_);

            if (_EventHandler_ != null)
                CommunicationParameter.ComminicationCompleted += _EventHandler_;
            CommunicationQueue.AddQueue(CommunicationParameter, Enum_Priority.High);
        }


        private Class_AllCommunicationParameter GetCommandPack_Infomation(Class_LogStickParameter BaseParameter)
        {
            Class_AllCommunicationParameter CommunicationParameter = new Class_AllCommunicationParameter();

            // Eleven commands are always present, starting with command 00, which
            // Compulsion_GetConnectHardName sends alone.
            CommunicationParameter +=
                (Class_abstract_OneCommunicationUnit_ResHeaderFooter)
                CommandACL10CTH_00.GetCommand_(BaseParameter, MODEL_NAME, PDF_MODEL_NAME, COMMAND_MODEL_NAME);
            CommunicationParameter +=
                (Class_abstract_OneCommunicationUnit_ResHeaderFooter)
                CommandACL10CTH_02.GetCommand_(BaseParameter);
            CommunicationParameter +=
                (Class_abstract_OneCommunicationUnit_ResHeaderFooter)
                CommandACL10CTH_12.GetCommand_(BaseParameter);
            CommunicationParameter +=
                (Class_abstract_OneCommunicationUnit_ResHeaderFooter)
                CommandACL10CTH_13.GetCommand_(BaseParameter);
            CommunicationParameter +=
                (Class_abstract_OneCommunicationUnit_ResHeaderFooter)
                CommandACL10CTH_15.GetCommand_(BaseParameter);
            CommunicationParameter +=
                (Class_abstract_OneCommunicationUnit_ResHeaderFooter)
                CommandACL10CTH_23.GetCommand_(BaseParameter);
            CommunicationParameter +=
                (Class_abstract_OneCommunicationUnit_ResHeaderFooter)
                CommandACL10CTH_42.GetCommand_(BaseParameter);
            CommunicationParameter +=
                (Class_abstract_OneCommunicationUnit_ResHeaderFooter)
                CommandACL10CTH_44.GetCommand_(BaseParameter);

            CommunicationParameter +=
                (Class_abstract_OneCommunicationUnit_ResHeaderFooter)
                CommandACL10CTH_47.GetCommand_(BaseParameter);
            CommunicationParameter +=
                (Class_abstract_OneCommunicationUnit_ResHeaderFooter)
                CommandACL10CTH_49.GetCommand_(BaseParameter);
            CommunicationParameter +=
                (Class_abstract_OneCommunicationUnit_ResHeaderFooter)
                CommandACL10CTH_50.GetCommand_(BaseParameter);

            // ReadFlag is tested when the pack is built, not when it runs. Commands 61 and 63 plus
            // four per channel add 34 commands, and inspection mode adds 8 × 4 = 32
            // zero-correction commands. A first-read pack therefore holds 45 commands, or 77 in
            // inspection mode.
            if (BaseParameter.ReadFlag == false)                       //初読み込みのみ
            {
                CommunicationParameter +=
                    (Class_abstract_OneCommunicationUnit_ResHeaderFooter)
                    CommandACL100CTH_61.GetCommand_(BaseParameter);
                CommunicationParameter +=
                    (Class_abstract_OneCommunicationUnit_ResHeaderFooter)
                    CommandACL100CTH_63.GetCommand_(BaseParameter);

                //8ch対象
                for (int cnt = 0; cnt < MaxCH; cnt++)
                {
                    CommunicationParameter +=
                    (Class_abstract_OneCommunicationUnit_ResHeaderFooter)
                    CommandACL100CTH_71.GetCommand_(BaseParameter, cnt);
                    CommunicationParameter +=
                        (Class_abstract_OneCommunicationUnit_ResHeaderFooter)
                        CommandACL100CTH_73.GetCommand_(BaseParameter, cnt);
                    CommunicationParameter +=
                        (Class_abstract_OneCommunicationUnit_ResHeaderFooter)
                        CommandACL100CTH_75.GetCommand_(BaseParameter, cnt);
                    CommunicationParameter +=
                        (Class_abstract_OneCommunicationUnit_ResHeaderFooter)
                        CommandACL100CTH_77.GetCommand_(BaseParameter, cnt);

                    if (Class_AppStatus.InspectionMode)
                    {
                        CommunicationParameter +=
                            GetCommandPack_ZeroCorrection(BaseParameter, cnt);
                    }
                }


            }


            return CommunicationParameter;
        }


        /// <summary>
        /// Four commands (82, 84, 86, 88) for one channel. Used by AddQueue_AutomaticZeroCorrection
        /// and by the first info read in inspection mode.
        /// </summary>
        private Class_AllCommunicationParameter GetCommandPack_ZeroCorrection(Class_LogStickParameter BaseParameter,int ch)
        {
            return new Class_AllCommunicationParameter() +
                    (Class_abstract_OneCommunicationUnit_ResHeaderFooter)
                    CommandACL100CTH_82.GetCommand_(BaseParameter,ch) +
                    (Class_abstract_OneCommunicationUnit_ResHeaderFooter)
                    CommandACL100CTH_84.GetCommand_(BaseParameter,ch) +
                    (Class_abstract_OneCommunicationUnit_ResHeaderFooter)
                    CommandACL100CTH_86.GetCommand_(BaseParameter,ch) +
                    (Class_abstract_OneCommunicationUnit_ResHeaderFooter)
                    CommandACL100CTH_88.GetCommand_(BaseParameter,ch);
        }


        public Class_Infomation Infomation
        {

            get
            {
                // Rows in display order, rebuilt on every access from the current parameter.
                // Several getters below return null where their row does not apply, and the
                // Class_InfomationRow.Empty entries separate the groups.
                return new Class_Infomation() +
                    OneInfomationRow_ModelName +
                    OneInfomationRow_FirmwareVersion +
                    OneInfomationRow_Status +
                    Class_InfomationRow.Empty +
                    OneInfomationRow_RecognitionName +

                    Class_InfomationRow.Empty +
                    Infomation_RecCondition +
                    OneInfomationRow_Rec_RecReservedInterval +
                    OneInfomationRow_Rec_RecReservedStartDateTime;
            }
        }

        private Class_Infomation Infomation_RecCondition
        {
            get
            {
                // Recording details are left out until the parameter has been read, and while a
                // reservation is pending.
                if (!LogStickParameter.ReadFlag)
                    return null;
                switch (LogStickParameter.Status_)
                {
                    case Class_ParameterStat.Reservation_:
                        return null;
                }

                return new Class_Infomation() +
                    OneInfomationRow_RecData_Interval +
                    OneInfomationRow_RecData_RecPoint +
                    OneInfomationRow_RecData_RecDateTime +
                    Class_InfomationRow.Empty +
                    OneInfomationRow_LoopCount +
                    OneInfomationRow_RecdataFirstDateTime +
                    OneInfomationRow_RecEndDateTime +
                    OneInfomationRow_RecData_Warning;
            }
        }

        private Class_InfomationRow OneInfomationRow_ModelName
        {
            get
            {
                try
                {
                    // Null before the first read. Any exception while building gives an empty row
                    // instead of propagating.
                    if (!LogStickParameter.ReadFlag)
                        return null;

                    return new Class_InfomationRow(new Class_InfomationCell("機種名",
                                                                           Color.Empty,
                                                                           Color.Black,
                                                                           DataGridViewContentAlignment.MiddleRight),
                           new Class_InfomationCell(LogStickParameter.HardInfomation.ModelName,
                                                    Color.Empty,
                                                    Color.Black,
                                                    DataGridViewContentAlignment.MiddleLeft));
                }
                catch (Exception)
                {
                }
                return new Class_InfomationRow();
            }
        }

        private Class_InfomationRow OneInfomationRow_FirmwareVersion
        {
            get
            {
                try
                {
                    // Same rule as the model-name row: null before the first read, and an empty
                    // row on exception.
                    if (!LogStickParameter.ReadFlag)
                        return null;
                    return new Class_InfomationRow(new Class_InfomationCell("ﾌｧｰﾑｳｪｱﾊﾞｰｼﾞｮﾝ",
                       Color.Empty,
                       Color.Black,
                       DataGridViewContentAlignment.MiddleRight),
                        new Class_InfomationCell(LogStickParameter.HardInfomation.VersionStr,
                        Color.Empty,
                        Color.Black,
                        DataGridViewContentAlignment.MiddleLeft));
                }
                catch (Exception)
                {
                }
                return new Class_InfomationRow();
            }
        }
        private Class_InfomationRow OneInfomationRow_LoopCount
        {
            get
            {
                try
                {
                    // Loop count and first-record time appear only when LoopCount is above zero.
                    if (LogStickParameter.RecCondition.LoopCount <= 0)
                        return null;
                    return new Class_InfomationRow(new Class_InfomationCell("ループ回数",
                        Color.Empty,
                        Color.Black,
                        DataGridViewContentAlignment.MiddleRight),
                        new Class_InfomationCell(LogStickParameter.RecCondition.LoopCount.ToString() + "回",
                        Color.Empty,
                        Color.Black,
                        DataGridViewContentAlignment.MiddleLeft));
                }
                catch (Exception)
                {
                }
                return new Class_InfomationRow();
            }
        }

        private Class_InfomationRow OneInfomationRow_RecdataFirstDateTime
        {
            get
            {
                try
                {
                    if (LogStickParameter.RecCondition.LoopCount <= 0)
                        return null;

                    // Ticks == 0 means DateTime's default value, which is shown as the dash
                    // placeholder instead of a date.
                    return new Class_InfomationRow(new Class_InfomationCell("先頭記録日時",
                        Color.Empty,
                        Color.Black,
                        DataGridViewContentAlignment.MiddleRight),
                        new Class_InfomationCell((LogStickParameter.RecCondition.RecdataFirstDateTime.Ticks == 0) ? "--/--/-- --:--:--" : LogStickParameter.RecCondition.RecdataFirstDateTime.ToString("yyyy/MM/dd HH:mm:ss"),
                        Color.Empty,
                        Color.Black,
                        DataGridViewContentAlignment.MiddleLeft));
                }
                catch (Exception)
                {
                }
                return new Class_InfomationRow();
            }
        }



        private Class_InfomationRow OneInfomationRow_RecEndDateTime
        {
            get
            {
                try
                {
                    // The last-record time appears only when at least one point is recorded. A
                    // default DateTime still shows the placeholder.
                    if (LogStickParameter.RecCondition.RecPoint <= 0)
                        return null;
                    return new Class_InfomationRow(new Class_InfomationCell("最終記録日時",
                       Color.Empty,
                       Color.Black,
                       DataGridViewContentAlignment.MiddleRight),
                        new Class_InfomationCell((LogStickParameter.RecCondition.RecEndDateTime.Ticks == 0) ? "--/--/-- --:--:--" : LogStickParameter.RecCondition.RecEndDateTime.ToString("yyyy/MM/dd HH:mm:ss"),
                        Color.Empty,
                        Color.Black,
                        DataGridViewContentAlignment.MiddleLeft));
                }
                catch (Exception)
                {
                }
                return new Class_InfomationRow();
            }
        }


        private Class_InfomationRow OneInfomationRow_Status
        {
            get
            {
                try
                {
                    // The label is blank in StandBy. The status text and its colour come from the
                    // status object itself.
                    return new Class_InfomationRow(
                             new Class_InfomationCell(
                                 LogStickParameter.Status_ == Class_ParameterStat.StandBy ? "" : "動作状態",
                                 Color.Empty,
                                 Color.Black,
                                 DataGridViewContentAlignment.MiddleRight),
                              new Class_InfomationCell(LogStickParameter.Status_.StarInfo,
                              Color.Empty,
                              LogStickParameter.Status_.StatForeColor,
                              DataGridViewContentAlignment.MiddleLeft));
                }
                catch (Exception)
                {
                }
                return new Class_InfomationRow();
            }
        }

        private Class_InfomationRow OneInfomationRow_RecognitionName
        {
            get
            {
                try
                {
                    // Null before the first read. The cast turns RecognitionName into its string
                    // form for the cell.
                    if (!LogStickParameter.ReadFlag)
                        return null;
                    return new Class_InfomationRow(new Class_InfomationCell("認識名称",
                       Color.Empty,
                       Color.Black,
                       DataGridViewContentAlignment.MiddleRight),
                        new Class_InfomationCell((string)LogStickParameter.RecognitionName,
                        Color.Empty,
                        Color.Black,
                        DataGridViewContentAlignment.MiddleLeft));
                }
                catch (Exception)
                {
                }
                return new Class_InfomationRow();
            }
        }

        private Class_InfomationRow OneInfomationRow_Rec_RecReservedStartDateTime
        {
            get
            {
                try
                {
                    if (!LogStickParameter.ReadFlag)
                        return null;
                    // The reserved start is hidden in StandBy, Halt and MemoryError. Any other
                    // status shows it as day, hour and minute.
                    switch (LogStickParameter.Status_)
                    {
                        case Class_ParameterStat.StandBy:
                        case Class_ParameterStat.Halt:
                        case Class_ParameterStat.MemoryError:
                            return null;
                    }


                    return new Class_InfomationRow(new Class_InfomationCell("記録開始日時",
                                                   Color.Empty,
                                                   Color.Black,
                                                   DataGridViewContentAlignment.MiddleRight),
                                     new Class_InfomationCell(LogStickParameter.ReservedDateTime.ToString("dd日　HH時　mm分"),
                                                    Color.Empty,
                                                    Color.Black,
                                                    DataGridViewContentAlignment.MiddleLeft));

                }
                catch (Exception)
                {
                }
                return new Class_InfomationRow();
            }


        }

        private Class_InfomationRow OneInfomationRow_Rec_RecReservedInterval
        {
            get
            {
                if (!LogStickParameter.ReadFlag)
                    return null;
                // Hidden in the same three states as the reserved start time. This getter has no
                // try block, so an exception here propagates to Infomation.
                switch (LogStickParameter.Status_)
                {
                    case Class_ParameterStat.StandBy:
                    case Class_ParameterStat.Halt:
                    case Class_ParameterStat.MemoryError:
                        return null;
                }


                return new Class_InfomationRow(new Class_InfomationCell("記録間隔",
                                                   Color.Empty,
                                                   Color.Black,
                                                   DataGridViewContentAlignment.MiddleRight),
                                     new Class_InfomationCell(LogStickParameter.ReservedInterval.String_J,
                                                    Color.Empty,
                                                    Color.Black,
                                                    DataGridViewContentAlignment.MiddleLeft));
            }
        }

        private Class_InfomationRow OneInfomationRow_RecData_Interval
        {
            get
            {
                // Hidden while RecStartDateTime is DateTime's default value. The start-time row
                // shows placeholders in that case instead.
                if (LogStickParameter.RecCondition.RecStartDateTime.Ticks == 0)
                    return null;
                return new Class_InfomationRow(new Class_InfomationCell("記録間隔",
                   Color.Empty,
                   Color.Black,
                   DataGridViewContentAlignment.MiddleRight),
                  new Class_InfomationCell(LogStickParameter.RecCondition.Interval.String_J,
                   Color.Empty,
                   Color.Black,
                   DataGridViewContentAlignment.MiddleLeft));
            }
        }

        private Class_InfomationRow OneInfomationRow_RecData_RecDateTime
        {
            get
            {
                try
                {
                    return new Class_InfomationRow(new Class_InfomationCell("記録開始日時",
                       Color.Empty,
                       Color.Black,
                       DataGridViewContentAlignment.MiddleRight),
                        new Class_InfomationCell((LogStickParameter.RecCondition.RecStartDateTime.Ticks == 0) ? "--/--/-- --:--:--" : LogStickParameter.RecCondition.RecStartDateTime.ToString("yyyy/MM/dd HH:mm:ss"),
                        Color.Empty,
                        Color.Black,
                        DataGridViewContentAlignment.MiddleLeft));
                }
                catch (Exception)
                {
                }
                return new Class_InfomationRow();
            }
        }

        private Class_InfomationRow OneInfomationRow_RecData_RecPoint
        {
            get
            {
                // Same visibility rule as the interval row. The count is shown with the 点 suffix.
                if (LogStickParameter.RecCondition.RecStartDateTime.Ticks == 0)
                    return null;
                return new Class_InfomationRow(new Class_InfomationCell("記録点数",
                   Color.Empty,
                   Color.Black,
                   DataGridViewContentAlignment.MiddleRight),
                  new Class_InfomationCell(LogStickParameter.RecCondition.RecPoint.ToString() + "点",
                   Color.Empty,
                   Color.Black,
                   DataGridViewContentAlignment.MiddleLeft));
            }
        }

        private Class_InfomationRow OneInfomationRow_RecData_Warning
        {
            get
            {
                // Appears only when the status reports a battery-error stop, with the text in red.
                if (!LogStickParameter.Status_.BatteryErrorStopFlag)
                    return null;

                return new Class_InfomationRow(new Class_InfomationCell("",
                       Color.Empty,
                       Color.Black,
                       DataGridViewContentAlignment.MiddleRight),
                        new Class_InfomationCell("電圧異常により記録終了",
                        Color.Empty,
                        Color.Red,
                        DataGridViewContentAlignment.MiddleLeft));
            }
        }

        //レンジを取得
        private static int GetACMRange(int sen_val)
        {
            int Range = 0;
            // Only the low byte is kept, so the value is 0 to 255 and never negative, and anything
            // above 7 falls back to 0. For example, 0x00C00103 has low byte 0x03, which gives
            // range 3.
            Range = sen_val & 0xFF;
            if ((Range < 0) || (Range > 7))
                Range = 0;
            return Range;
        }

        private static double GetACMGain(int range)
        {
            // Gain that GetACM_Microampere_Value divides the voltage by. Ranges 0 and 1 both use
            // 1, and out-of-table values fall back to 1.
            switch (range)
            {
                case 0: return 1;
                case 1: return 1;
                case 2: return 8;
                case 3: return 4;
                case 4: return 32;
                case 5: return 4;
                case 6: return 64;
                case 7: return 512;
                default: return 1;
            }
        }

        private static Enum_R_Range GetR_Range(int range)
        {
            // Ranges pair with four resistors: 0 uses R510, 1 and 2 use R3_3K, 3 and 4 use R100K,
            // and 5 to 7 use R10M. Ranges 3 and 4 therefore share a resistor but differ in gain, 4
            // versus 32.
            switch (range)
            {
                case 0: return Enum_R_Range.R510;
                case 1:
                case 2: return Enum_R_Range.R3_3K;
                case 3:
                case 4: return Enum_R_Range.R100K;
                case 5:
                case 6:
                case 7: return Enum_R_Range.R10M;
                default: return Enum_R_Range.R510;
            }
        }

        private static double GetR_RangeValue(int range)
        {
            // Returns the resistance the voltage is divided by to get amperes: 660 for R510, 3360
            // for R3_3K, 100360 for R100K and 10036000 for R10M.
            switch (GetR_Range(range))
            {
                case Enum_R_Range.R510: return 510 + 150;
                case Enum_R_Range.R3_3K: return 3300 + 60;
                case Enum_R_Range.R100K: return 100000 + 360;
                case Enum_R_Range.R10M: return 10000000 + 36000;
                default: return 510 + 150;
            }
        }


        /// <summary>
        /// Magnitude thresholds in uA, largest first. A threshold's position in this array is the
        /// index that GetResolution takes.
        /// </summary>
        private static double[] RangeBoundaryValue = new double[] { 1000, 100, 10, 1, 0.1, 0.01, 0.001 };

        private static int GetRangeFromValue(double value_ua)
        {
            // The first threshold with |value| at or above it wins, so 250 gives index 1 and 0.05
            // gives index 5. Magnitudes below 0.001, including 0, give 7.
            for (int cnt = 0; cnt < RangeBoundaryValue.Length; cnt++)
            {
                if ((value_ua >= RangeBoundaryValue[cnt]) || (value_ua <= -RangeBoundaryValue[cnt]))
                    return cnt;
            }
            return RangeBoundaryValue.Length;
        }


        private static double GetResolution(int range)
        {
            // Each index is ten times finer than the one before. Index 0 (1000 uA or more) rounds
            // to 4 uA, and index 7 rounds to 0.0000004 uA.
            switch (range)
            {
                case 0: return 4;               //4uA
                case 1: return 0.4;              //0.4uA
                case 2: return 0.04;            //0.04uA
                case 3: return 0.004;          //0.004uA
                case 4: return 0.0004;        //0.0004uA
                case 5: return 0.00004;       //0.00004uA
                case 6: return 0.000004;      //0.000004
                case 7: return 0.0000004;   //0.0000004
                default: return 4;              //4uA
            }
        }

        /// <summary>
        /// The ADC midpoint maps to zero current, and the deviation from it is scaled by this
        /// reference voltage.
        /// </summary>
        private const double AD_REFERENCE_VOLTAGE = 1.17;    //1.17V
        private const double AD_BASE_VALUE = 32768;           //中央値

        public static decimal GetACM_Microampere(int sen_val, Class_CorrectionValue correction_value, bool ResolutionRounding)
        {
            double dVal = 0;

            // A null correction is replaced by the default set, so the switch below always has a
            // correction object to read.
            if (correction_value == null)
                correction_value = Class_CorrectionValue8ch.GetNewACMCorrectionValue();

            int range = GetACMRange(sen_val);
            // The ADC count sits above the range byte. >> on an int is an arithmetic shift, so a
            // negative word stays negative.
            dVal = GetACM_Microampere_Value(sen_val >> 8, range);

            // The correction set is chosen by resistor, from ACM1 for R510 up to ACM4 for R10M.
            switch (GetR_Range(range))
            {
                case Enum_R_Range.R510:
                    dVal = GetACMConvValue(correction_value.ACM1, dVal);
                    break;
                case Enum_R_Range.R3_3K:
                    dVal = GetACMConvValue(correction_value.ACM2, dVal);
                    break;
                case Enum_R_Range.R100K:
                    dVal = GetACMConvValue(correction_value.ACM3, dVal);
                    break;
                case Enum_R_Range.R10M:
                    dVal = GetACMConvValue(correction_value.ACM4, dVal);
                    break;
            }

            if (ResolutionRounding)
            {
                // The resolution follows the corrected magnitude, not the hardware range. For
                // 12.345 uA: index 2, step 0.04, 12.345 / 0.04 = 308.625, which rounds to 309,
                // giving 12.36.
                double reso = GetResolution(GetRangeFromValue(dVal));
                dVal = GetResolutionRounding(dVal, reso);
            }

            // Clamping first keeps the decimal cast from throwing OverflowException on very large
            // magnitudes.
            if (dVal > (double)Decimal.MaxValue) return Decimal.MaxValue;
            if (dVal < (double)Decimal.MinValue) return Decimal.MinValue;
            return (decimal)dVal;
        }



        private static double GetACMConvValue(Class_CV_One CV_One, double baseval)
        {
            double result = baseval;
            // Positive inputs are multiplied by CV_Slope, and zero or negative ones by
            // CV_Intercept. The result is then clamped to CV_LowerLimit..CV_UpperLimit, so a zero
            // input still becomes the lower limit if that limit is above zero.
            result *= (baseval > 0) ? CV_One.CV_Slope : CV_One.CV_Intercept;

            if (result < CV_One.CV_LowerLimit) result = CV_One.CV_LowerLimit;
            if (result > CV_One.CV_UpperLimit) result = CV_One.CV_UpperLimit;
            return result;
        }


        public static double GetResolutionRounding(double val_, double reso)
        {
            try
            {
                // Convert.ToInt64 rounds to the nearest integer with ties to even, so 2.5 steps
                // become 2 and 3.5 become 4. A reso of 0, a NaN or a quotient beyond long's range
                // throws OverflowException, and the input is then returned unrounded.
                return ((double)(Convert.ToInt64(val_ / reso))) * reso;
            }
            catch { }
            return val_;
        }

        public static double GetACM_Microampere_Value(int sen_val, int range)
        {
            double SenGain = GetACMGain(range);

            // Count 49152 at range 0 gives (49152 - 32768) / 32768 × 1.17 = 0.585, / 1 × 5.7 =
            // 3.3345 V. Dividing by 660 Ω and scaling gives about 5052 uA, inside the ±5500 series
            // limits.
            double dVal = (((double)sen_val - AD_BASE_VALUE) / (double)AD_BASE_VALUE * AD_REFERENCE_VOLTAGE) / SenGain * 5.7;          //電圧[V]
            double SenRVal = GetR_RangeValue(range);
            dVal /= SenRVal;                        //電流[A]
            dVal *= 1000 * 1000;                    //電流[uA]
            return dVal;
        }



        public static int GetSenVal_Microampere_Value(double val_ua, int range)
        {
            // Works back from microamps to a sensor word. The volts are uA / 1e6 × 10170, scaled
            // around the midpoint 32768, rounded to a multiple of 4, masked, and the range is
            // added in the low bits. For example, 0 uA at range 0 gives 32768.
            double dVal = val_ua / 1000 / 1000 * 10170;        //電圧[V]
            double SenGain = GetACMGain(range);

            return ((int)(GetResolutionRounding(dVal * AD_BASE_VALUE / AD_REFERENCE_VOLTAGE * SenGain + AD_BASE_VALUE, 4)) & 0x0FFFFFFC) + range;
        }

        private static double ACM_ZeroCorrection(double val_)
        {
            // Only values strictly between -0.005 and 0 become 0. -0.005 itself, zero and all
            // positive values pass through unchanged.
            if ((val_ < 0) && (val_ > -0.005)) return 0;
            return val_;
        }






        public From_Data GetDataForm(Class_AllData all_data)
        {
            // Sets labelled with another model get no form, so callers receive null.
            if (all_data.DataInfomation.ModelNeme != MODEL_NAME)
                return null;

            // The form opens as a child of the main window held in Form_Main.LoadedMainForm.
            return new Form_Data8chACMTH(all_data) { MdiParent = Form_Main.LoadedMainForm };
        }
    }
}
