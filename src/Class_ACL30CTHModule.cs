/*
 * Drives one wireless master logger and its 20 slave channels: it identifies the device over a
 * serial port, queues configuration and download commands, builds the empty data series that
 * downloads fill, converts raw sensor records into current, temperature and humidity rows, and
 * produces the label/value rows shown in information grids. Every instance member reads and writes
 * one Class_WirelessMasterParameter reached through LogStickParameter, which SetNewParameter
 * creates at construction and can replace later. ConectCheck must succeed before DetachCheck has a
 * port to watch. Both download queue methods run RefreshDownloadData before queuing record-data
 * commands, so each channel has a new container when its commands are built. Two global flags
 * steer the output: Class_AppStatus.InspectionMode widens each channel from three series to seven,
 * and Class_LogStickSetting.FahrenheitEnabled switches the converted temperature to °F.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace QuaveZa
{
    /// <summary>
    /// Instance members work on the parameter set in LogStickParameter. The static members (model
    /// names, record conversion and voltage formulas) need no instance and use only their arguments
    /// and the global settings.
    /// </summary>
    public class Class_ACL30CTHModule
    {
        /// <summary>
        /// Name for a master with cloud use enabled. GetMasterModelName picks it when SKREnabled is
        /// true, and it is also passed to the model query command.
        /// </summary>
        public static string MODEL_NAME
        {
            get { return "BELRILIX･MS ﾛｶﾞｰ 無線 親機 (+ｸﾗｳﾄﾞ)"; }
        }

        /// <summary>
        /// Name without the cloud suffix. MODEL_NAME starts with this text, so any string that
        /// contains MODEL_NAME also contains this one and would pass either test in ModelNameCheck.
        /// </summary>
        public static string MODEL_NAME_NO_LTE
        {
            get { return "BELRILIX･MS ﾛｶﾞｰ 無線 親機"; }
        }

        /// <summary>
        /// Virtual so a derived class can report a different PDF name. The model query's
        /// GetCommand_ receives it along with MODEL_NAME and COMMAND_MODEL_NAME.
        /// </summary>
        protected virtual string PDF_MODEL_NAME { get { return MODEL_NAME; } }

        /// <summary>
        /// Model string passed to the model query command alongside the two display names. Derived
        /// classes can override it.
        /// </summary>
        protected virtual string COMMAND_MODEL_NAME { get { return "ACL30-CTH"; } }







        // +*
        // ==================================interface

        /// <summary>
        /// インターフェス
        /// </summary>
        public Class_ACL30CTHModule()
        {
            // Creating the parameter here means LogStickParameter is set for the object's whole
            // life, so no member tests it for null.
            SetNewParameter();
        }

        /// <summary>
        /// 測定単位
        /// </summary>
        private string TempValueUnit
        {
            // Read from the global setting on every call, so a change to FahrenheitEnabled takes
            // effect the next time ValueUnit is read.
            get
            {
                if (!Class_LogStickSetting.FahrenheitEnabled)
                {
                    return "℃";
                }
                return "°F";
            }
        }

        /// <summary>
        /// 測定単位
        /// </summary>
        public string[] ValueUnit
        {
            get
            {
                // Three units (current, temperature, humidity) normally. In inspection mode four
                // more follow: an empty unit for the ACM range, then the uncorrected current,
                // temperature and humidity. Only index 1 follows the Fahrenheit setting; index 5
                // stays ℃ because the uncorrected temperature is never converted. GetNewAllData
                // uses this array's length to decide how many series to build.
                if (Class_AppStatus.InspectionMode)
                {
                    return new string[] { "uA", TempValueUnit, "%RH", "", "uA", "℃", "%RH" };
                }
                return new string[] { "uA", TempValueUnit, "%RH" };
            }
        }

        /// <summary>
        /// クラウド機能対応
        /// </summary>
        public bool CloudFunction
        {
            get { return true; }
        }

        /// <summary>
        /// 積算値記録
        /// </summary>
        public bool RecModeEnabled
        {
            get { return false; }
        }

        /// <summary>
        /// 機種名チェック
        /// </summary>
        /// <param name="mname"></param>
        /// <returns>X:機種名NG O:機種名OK</returns>
        public static bool ModelNameCheck(string mname)
        {
            // Substring match rather than equality, so extra text around the name still passes. A
            // null argument throws, because Contains is called on it.
            if (mname.Contains(MODEL_NAME))
            {
                return true;
            }
            if (mname.Contains(MODEL_NAME_NO_LTE))
            {
                return true;
            }
            return false;
        }


        /// <summary>
        /// 親機電池チェック
        /// </summary>
        public bool MasterBatteryOK
        {
            // Strictly greater than, so a reading of exactly 2.5 V counts as a battery to replace.
            // The same test drives both the warning text and its red colour in
            // GetMasterInfomationRow_BatteryLevel.
            get { return LogStickParameter.BatteryLevel > 2.5M; }
        }

        /// <summary>
        /// 子機外部電源チェック
        /// </summary>
        /// <param name="ch">ChNo 0..19</param>
        public bool SlaveBatteryOK(int ch)
        {
            // External supply check for one channel. It uses the same strict 2.5 V threshold as
            // the master.
            return LogStickParameter.Slave[ch].BatteryLevel > 2.5M;
        }

        /// <summary>
        /// 子機内部電源チェック
        /// </summary>
        /// <param name="ch">ChNo 0..19</param>
        public bool SlaveInternalBatteryOK(int ch)
        {
            // The internal battery uses a higher threshold: 4.5 V itself fails and 4.6 V passes.
            return LogStickParameter.Slave[ch].BatteryLevel_Internal > 4.5M;
        }

        /// <summary>
        /// 子機ACMカウント
        /// </summary>
        public bool SlaveACMCountEnabled(int ch)
        {
            // Both firmware versions must be new enough. Master 1.09 gives false whatever the
            // slave reports, while master 1.10 with slave 1.02 gives true. Infomation_RecCondition
            // and the three ACM count rows use this result to decide whether counts are shown.
            if (LogStickParameter.HardInfomation.Version_ < 1.10M)
            {
                return false;
            }
            return LogStickParameter.Slave[ch].HardInfomation.Version_ >= 1.02M;
        }

        /// <summary>
        /// クラウド使用・未使用の親機名
        /// </summary>
        /// <returns></returns>
        private string GetMasterModelName()
        {
            // Chosen from the SKREnabled flag of the parameter set. It is used for the model row
            // and as the model tag of the all-channel data set.
            if (!LogStickParameter.SKREnabled)
            {
                return MODEL_NAME_NO_LTE;
            }
            return MODEL_NAME;
        }

        /// <summary>
        /// 通信用ベースパラメーター
        /// </summary>
        public Class_WirelessMasterParameter LogStickParameter
        {
            get { return __LogStickParameter; }
        }
        /// <summary>
        /// Backing field, written only by SetNewParameter.
        /// </summary>
        Class_WirelessMasterParameter __LogStickParameter;

        /// <summary>
        /// 親子パラメーターを新規と交換する
        /// </summary>
        public void SetNewParameter()
        {
            // Replaces the whole parameter object. Everything read from the device so far is
            // dropped, including registration, readings and read flags, and the defaults from
            // GetNewParameter apply.
            __LogStickParameter = GetNewParameter();
        }

        /// <summary>
        /// 親子パラメーターを取得する
        /// </summary>
        public Class_WirelessMasterParameter GetNewParameter()
        {
            Class_WirelessMasterParameter parameter = new Class_WirelessMasterParameter();
            // Twenty channels, matching the 0..19 channel numbers used by every per-channel member
            // and by the loop in AddQueue_AllCHDownLoad.
            for (int i = 0; i < 20; i++)
            {
                // Per-channel defaults set before any device read: MinIntervalSec 2,
                // MinIntervalMin 5, minute as the interval unit, and RecMaxPoint 60000.
                parameter.Slave[i].MinIntervalSec = 2;
                parameter.Slave[i].MinIntervalMin = 5;
                parameter.Slave[i].RecCondition.Interval.Unit_ = Class_DateTimeUnit.Minute;
                parameter.Slave[i].RecCondition.RecMaxPoint = 60000;
                // Slaves start with no alarm and with their own PDF flag off. The file save mode
                // for downloads is taken from the master's flag in GetNewAllData.
                parameter.Slave[i].Alarm = null;
                parameter.Slave[i].HardInfomation.PDF_Save = false;
            }
            return parameter;
        }










        /// <summary>
        /// リアルタイムデータ取得
        /// </summary>
        /// <param name="interval">記録間隔</param>
        /// <param name="alarm">アラーム</param>
        public void RefreshRealTimeData(Class_Interval interval, Class_Parameter_Alarm alarm)
        {
        }

        /// <summary>
        /// ダウンロードデータの取得準備
        /// </summary>
        /// <param name="ch">ChNo 0..19</param>
        public void RefreshDownloadData(int ch)
        {
            // Replaces any earlier download for this channel with an empty container shaped by the
            // channel's stored interval, start time and loop count, so nothing from a previous
            // download remains in it.
            LogStickParameter.Slave[ch].DownLoadData =
                GetNewAllDataWithInfo(
                    ch,
                    LogStickParameter.Slave[ch].RecCondition.Interval,
                    LogStickParameter.Slave[ch].RecCondition.RecStartDateTime,
                    LogStickParameter.Slave[ch].RecCondition.LoopCount);
            LogStickParameter.Slave[ch].DownLoadData.DataInfomation.Title = "ダウンロードデータ";
            // Only series 1, the temperature series, has its alarm cleared. The other series are
            // left as GetNewAllData built them.
            LogStickParameter.Slave[ch].DownLoadData[1].DataInfomation.Alarm = null;
        }

        /// <summary>
        /// ダウンロードデータ取得
        /// </summary>
        /// <param name="ch">ChNo 0..19</param>
        /// <param name="interval">記録間隔</param>
        /// <param name="recstart_datetime">記録開始日時</param>
        /// <param name="loopcount">ループ回数</param>
        /// <returns></returns>
        private Class_AllData GetNewAllDataWithInfo(int ch, Class_Interval interval, DateTime recstart_datetime, int loopcount)
        {
            // Collects the channel's name, firmware version and recording timing into one
            // information object. It then builds the series with the current ValueUnit, so the
            // value of InspectionMode at this moment fixes whether the channel gets three or seven
            // series.
            Class_DataInfomation info = new Class_DataInfomation();
            info.RecognitionName = LogStickParameter.Slave[ch].RecognitionName;
            info.ModelNeme = Class_ACL31CTHModule.MODEL_NAME;
            info.Version = LogStickParameter.Slave[ch].HardInfomation.VersionStr;
            info.Interval = interval;
            info.LoopCount = loopcount;
            info.RecStartDateTime = recstart_datetime;
            return GetNewAllData(info, ValueUnit);
        }

        /// <summary>
        /// 新規データリストを取得する
        /// </summary>
        /// <param name="d_info"></param>
        /// <param name="value_unit_titile">ValueUnit.Length分要素</param>
        /// <returns></returns>
        public Class_AllData GetNewAllData(Class_DataInfomation d_info, string[] value_unit_titile)
        {
            // The unit array, not the global setting, decides Fahrenheit here: a °F at index 1
            // switches the temperature unit and range. The array needs at least three entries,
            // because series 0 to 2 are always filled.
            bool temp_fahrenheit_enabled = value_unit_titile[1].Contains("°F");
            string temp_value_unit = temp_fahrenheit_enabled ? "°F" : "℃";
            // The save mode comes from the base-station PDF flag, which ConectCheck sets. It
            // produces either PDF or CSV output.
            d_info.FileSaveMode = LogStickParameter.HardInfomation.PDF_Save ? Enum_FileSaveMode.PDF : Enum_FileSaveMode.CSV;
            // Column titles for the number, date-time and remarks columns, set before the
            // container and its series are created from this information.
            d_info.NumberTitle = "番号";
            d_info.DateAndTimeTitle = "日時";
            d_info.ReferenceTitle = "備考";

            // The container gets its own information object, then one series is added per unit
            // entry: three normally, seven in inspection mode.
            Class_AllData all_data = new Class_AllData(d_info.GetDeepCopy());

            for (int i = 0; i < value_unit_titile.Length; i++)
            {
                all_data.Add(new Class_Data(d_info.GetDeepCopy()));
            }

            //==0-2==============================ACM & TH
            all_data[0].DataInfomation.SetValue(d_info);
            all_data[1].DataInfomation.SetValue(d_info);
            all_data[2].DataInfomation.SetValue(d_info);

            //==単位=============================
            all_data[0].DataInfomation.ValueUnit = "uA";
            all_data[1].DataInfomation.ValueUnit = temp_value_unit;
            all_data[2].DataInfomation.ValueUnit = "%RH";

            //==タイトル=========================
            all_data[0].DataInfomation.ValueName = "電流";
            all_data[1].DataInfomation.ValueName = "温度";
            all_data[2].DataInfomation.ValueName = "湿度";

            //==最大値===========================
            all_data[0].DataInfomation.MaxValue = 120;
            // Temperature limits follow the unit: 100 ℃ is 212 °F (100 × 1.8 + 32), and -50 ℃ is
            // -58 °F (-50 × 1.8 + 32).
            all_data[1].DataInfomation.MaxValue = temp_fahrenheit_enabled ? 212 : 100;
            all_data[2].DataInfomation.MaxValue = 100;

            //==最小値===========================
            all_data[0].DataInfomation.MinValue = -120;
            all_data[1].DataInfomation.MinValue = temp_fahrenheit_enabled ? -58 : -50;
            all_data[2].DataInfomation.MinValue = 0;

            //==数値桁数=========================
            all_data[0].DataInfomation.MinimumDigit = Class_ACL30CTHModule.MinimumDigit_ACM;
            all_data[1].DataInfomation.MinimumDigit = Class_ACL30CTHModule.MinimumDigit_TH;
            all_data[2].DataInfomation.MinimumDigit = Class_ACL30CTHModule.MinimumDigit_TH;


            //==3-6====================ACMRANGE + Original
            if (value_unit_titile.Length > 3)
            {
                all_data[3].DataInfomation.SetValue(d_info);
                all_data[4].DataInfomation.SetValue(d_info);
                all_data[5].DataInfomation.SetValue(d_info);
                all_data[6].DataInfomation.SetValue(d_info);

                //==単位=============================
                all_data[3].DataInfomation.ValueUnit = "";
                all_data[4].DataInfomation.ValueUnit = "uA";
                // The uncorrected temperature stays in ℃ even when Fahrenheit is on, because
                // AddOneData_OriginalTH_SHT3x writes the value without conversion. For the same
                // reason its range of -50 to 100 is the Celsius one.
                all_data[5].DataInfomation.ValueUnit = "℃";
                all_data[6].DataInfomation.ValueUnit = "%RH";

                //==タイトル=========================
                all_data[3].DataInfomation.ValueName = "ＡＣＭレンジ";
                all_data[4].DataInfomation.ValueName = "電流補正前";
                all_data[5].DataInfomation.ValueName = "温度補正前";
                all_data[6].DataInfomation.ValueName = "湿度補正前";

                //==最大値===========================
                all_data[3].DataInfomation.MaxValue = 4;
                all_data[4].DataInfomation.MaxValue = 120;
                all_data[5].DataInfomation.MaxValue = 100;
                all_data[6].DataInfomation.MaxValue = 100;

                //==最小値===========================
                all_data[3].DataInfomation.MinValue = 1;
                all_data[4].DataInfomation.MinValue = -120;
                all_data[5].DataInfomation.MinValue = -50;
                all_data[6].DataInfomation.MinValue = 0;

                //==数値桁数=========================
                all_data[3].DataInfomation.MinimumDigit = 0;
                // Uncorrected series use their own digit settings instead of the class constants:
                // -8 for current and -5 for temperature and humidity.
                all_data[4].DataInfomation.MinimumDigit = -8;
                all_data[5].DataInfomation.MinimumDigit = -5;
                all_data[6].DataInfomation.MinimumDigit = -5;
            }


            return all_data;
        }




        
        // ==================================interface
        // +*







        


        /// <summary>
        /// ダウンロードデータ
        /// </summary>
        /// <param name="ch">ChNo 0..19</param>
        public void Form_DownloadData_Show(int ch)
        {
            // A channel with zero (or fewer) data points opens no window.
            if (LogStickParameter.Slave[ch].DownLoadData.DataCount <= 0)
            {
                return;
            }
            From_Data fr = GetSlaveDataForm(LogStickParameter.Slave[ch].DownLoadData);
            fr.Show();
        }

        /// <summary>
        /// ダウンロードデータのフォーム型
        /// </summary>
        /// <param name="all_data">ダウンロードデータ</param>
        /// <returns></returns>
        public From_Data GetSlaveDataForm(Class_AllData all_data)
        {
            // The form is created as an MDI child of the main window. The caller decides when to
            // show it.
            return new Form_DataNormal(all_data) { MdiParent = Form_Main.LoadedMainForm };
        }

        /// <summary>
        /// 全ての子機のダウンロードデータ
        /// </summary>
        /// <param name="Title">タイトル</param>
        public void Form_AllDownloadData_Show(string Title)
        {
            // All channels' downloads are combined under the given title and tagged with the
            // current master model name before the form is built.
            Form_PerUnitData fd = GetDataForm(LogStickParameter.GetPerBlockAllDownLoadDataData(Title, GetMasterModelName()));
            fd.Show();
        }

        /// <summary>
        /// 全ての子機のダウンロードデータのフォーム型
        /// </summary>
        /// <param name="all_data">全ての子機のダウンロードデータ</param>
        /// <returns></returns>
        public Form_PerUnitData GetDataForm(Class_PerBlockAllData all_data)
        {
            // Data tagged with either model name (ModelNameCheck) is accepted.
            if (!ModelNameCheck(all_data.DataInfomation.ModelNeme))
            {
                // Data from another model gives null instead of a form, so callers of GetDataForm
                // must check the result.
                return null;
            }
            return new Form_PerUnitData(all_data) { MdiParent = Form_Main.LoadedMainForm };
        }









        // +*
        // ==================================convert


        /// <summary>
        /// 記録装置データをリアルタイムデータとストレージデータに分解する
        /// </summary>
        /// <param name="CorrectionValue">補正値</param>
        /// <param name="ACMData">ACMデータ追加用変数</param>
        /// <param name="r_data">記録データ</param>
        public static void ACL30CTHAddOneData(Class_CorrectionValue CorrectionValue, Class_AllData ACMData, Class_OneACL10CTHReadData r_data)
        {
            // Current first, then temperature and humidity. Together the two steps write series 0,
            // 1 and 2 normally, and series 0 to 6 in inspection mode.
            ACL30CTHAddOneData_ACM(CorrectionValue, ACMData, r_data);
            ACL30CTHAddOneData_TH_SHT3x(CorrectionValue, ACMData, r_data);
        }

        /// <summary>
        /// 記録装置データからACM部分のデータを取得する
        /// </summary>
        /// <param name="CorrectionValue">補正値</param>
        /// <param name="ACMData">ACMデータ追加用変数</param>
        /// <param name="r_data">記録データ</param>
        public static void ACL30CTHAddOneData_ACM(Class_CorrectionValue CorrectionValue, Class_AllData ACMData, Class_OneACL10CTHReadData r_data)
        {
            // Series 3 and 4 exist only when the container was built in inspection mode.
            // InspectionMode must therefore have the same value here as when GetNewAllData ran.
            Class_ACL10CTHModule.AddOneData_ACM(CorrectionValue, ACMData[0], r_data);
            if (Class_AppStatus.InspectionMode)
            {
                Class_ACL10CTHModule.AddOneData_ACMRange(ACMData[3], r_data);
                Class_ACL10CTHModule.AddOneData_OriginalACM(ACMData[4], r_data);
            }
        }

        /// <summary>
        /// 記録装置データからTH_SHT3x部分のデータを取得する
        /// </summary>
        /// <param name="CorrectionValue">補正値</param>
        /// <param name="ACMData">ACMデータ追加用変数</param>
        /// <param name="r_data">記録データ</param>
        public static void ACL30CTHAddOneData_TH_SHT3x(Class_CorrectionValue CorrectionValue, Class_AllData ACMData, Class_OneACL10CTHReadData r_data)
        {
            // Temperature goes to series 1 and humidity to series 2. The uncorrected pair goes to
            // series 5 and 6, under the same inspection-mode rule as the current series.
            AddOneData_TH_SHT3x(CorrectionValue, ACMData[1], ACMData[2], r_data);
            if (Class_AppStatus.InspectionMode)
            {
                AddOneData_OriginalTH_SHT3x(ACMData[5], ACMData[6], r_data);
            }
        }

        /// <summary>
        /// 記録装置データからTH_SHT3x部分のデータを取得する
        /// </summary>
        /// <param name="CorrectionValue">補正値</param>
        /// <param name="TempData">温度データ追加用変数</param>
        /// <param name="HumiData">湿度データ追加用変数</param>
        /// <param name="r_data">記録データ</param>
        public static void AddOneData_TH_SHT3x(Class_CorrectionValue CorrectionValue, Class_Data TempData, Class_Data HumiData, Class_OneACL10CTHReadData r_data)
        {

            // One temperature row and one humidity row are built per record, and both carry the
            // record's read time and data type.
            Class_DataRow temp_datarow = new Class_DataRow();
            Class_DataRow humi_datarow = new Class_DataRow();

            temp_datarow.DateTime_ = humi_datarow.DateTime_ = r_data.ReadDateTime;

            temp_datarow.DataType = humi_datarow.DataType = r_data.DataType;

            // Raw sensor words become physical values through Class_SHT3x. Then come the channel's
            // correction, the rounding and, last, the optional °F conversion, so correction and
            // rounding always work in Celsius.
            double temp = Class_SHT3x.GetTemperature(r_data.SenTemp);
            double humi = Class_SHT3x.GetRelativeHumidity(r_data.SenHumi);

            temp = CorrectionValue.TEMP.GetConvValue(temp);
            humi = CorrectionValue.HUMI.GetConvValue(humi);

            // Rounding steps are 0.01 for temperature and 0.03 for humidity, using the shared
            // helper in Class_ACL10CTHModule.
            temp = Class_ACL10CTHModule.GetResolutionRounding(temp, 0.01);
            humi = Class_ACL10CTHModule.GetResolutionRounding(humi, 0.03);

            // The global setting is read at conversion time. It must agree with the unit the
            // series was built with, or °F values land in a series labelled ℃ and the reverse. For
            // example, 25.00 ℃ becomes 77 °F.
            if (Class_LogStickSetting.FahrenheitEnabled)
            {
                temp = Tools.ToFahrenheit(temp);
            }

            // The double-to-decimal cast throws OverflowException for NaN or for values outside
            // the decimal range.
            temp_datarow.DataValue = (decimal)(temp);
            humi_datarow.DataValue = (decimal)(humi);

            // Rows are added through the + operator defined for Class_Data.
            TempData += temp_datarow;
            HumiData += humi_datarow;
        }

        /// <summary>
        /// 記録装置データからTH_SHT3x部分の補正前のデータを取得する
        /// </summary>
        /// <param name="TempData">温度データ追加用変数</param>
        /// <param name="HumiData">湿度データ追加用変数</param>
        /// <param name="r_data">記録データ</param>
        public static void AddOneData_OriginalTH_SHT3x(Class_Data TempData, Class_Data HumiData, Class_OneACL10CTHReadData r_data)
        {

            // Same timing as the corrected version, but the values skip correction, rounding and
            // Fahrenheit conversion. That is why series 5 and 6 are labelled ℃ and %RH in every
            // case.
            Class_DataRow temp_datarow = new Class_DataRow();
            Class_DataRow humi_datarow = new Class_DataRow();

            temp_datarow.DateTime_ = humi_datarow.DateTime_ = r_data.ReadDateTime;

            temp_datarow.DataType = humi_datarow.DataType = r_data.DataType;

            double temp = Class_SHT3x.GetTemperature(r_data.SenTemp);
            double humi = Class_SHT3x.GetRelativeHumidity(r_data.SenHumi);

            temp_datarow.DataValue = (decimal)(temp);
            humi_datarow.DataValue = (decimal)(humi);

            TempData += temp_datarow;
            HumiData += humi_datarow;
        }

        // ==================================convert
        // +*








        /// <summary>
        /// 通信で機種判別する
        /// </summary>
        /// <param name="fs">FT232R文字列付きポート番号クラス</param>
        /// <returns></returns>
        public bool ConectCheck(Class_FT232R_Status fs, bool pdf_enabled)
        {
            // The flag is stored before the port is tried, so it keeps the caller's value even
            // when the check fails.
            LogStickParameter.HardInfomation.PDF_Save = pdf_enabled;
            try
            {
                Class_SerialPortSettings ss = fs.PortNumber;

                // Opens the port at 115200 baud, using the settings carried by fs.
                Class_CommunicationUnit.PortOpen(ss.GetCommunicationSerialPort(115200));

                // A port that failed to open returns false at once.
                if (!Class_CommunicationUnit.PortIsOpen)
                {
                    return false;
                }
                else if (Compulsion_GetConnectHardName())
                {
                    // Only a confirmed model keeps the port open and records its settings.
                    // DetachCheck later uses those settings to watch for removal.
                    ComSettings = ss;
                    return true;
                }
                else
                {
                    // A device that fails the model query has its port closed before false is
                    // returned.
                    Class_CommunicationUnit.PortClose();
                }
            }
            catch
            {

            }
            // Any exception inside the try also ends here and returns false.
            return false;
        }
        /// <summary>
        /// Null until a successful ConectCheck, and reset to null by DetachCheck once the port
        /// disappears.
        /// </summary>
        Class_SerialPortSettings ComSettings = null;


        /// <summary>
        /// スレーブ装置検出中の脱着を検出する
        /// </summary>
        /// <returns></returns>
        public bool DetachCheck()
        {
            // With no port recorded, the device counts as detached.
            if (ComSettings == null)
            {
                return true;
            }
            bool exist = Control_SafeSerialPort.ComPortExistCheck(ComSettings);
            if (!exist)
            {
                // Clearing the settings makes later calls return true at once, without checking
                // the port again.
                ComSettings = null;
            }
            return !exist;
        }

        /// <summary>
        /// 機種名を強制取得する
        /// </summary>
        /// <returns></returns>
        public bool Compulsion_GetConnectHardName()
        {
            // Builds the same model query that opens GetCommandPack_Infomation and hands it to
            // Start_Compulsion instead of CommunicationQueue. The outcome is read from
            // CompletedNormally right after that call returns.
            Class_AllCommunicationParameter CommandParameter =
                    (Class_AllCommunicationParameter)CommandACL30CTH_GETMODEL.GetCommand_(LogStickParameter, MODEL_NAME, PDF_MODEL_NAME, COMMAND_MODEL_NAME);

            Class_CommunicationUnit.Start_Compulsion(CommandParameter);

            return CommandParameter.CompletedNormally;
        }






        








        // +*
        // ======================================Queue


        /// <summary>
        /// 情報を更新通信キューに加える
        /// </summary>
        /// <param name="_EventHandler_">完了したら起動させるイベント</param>
        /// <param name="pri">キュー内での優先度</param>
        public void AddQueue_GetInfomation(ComminicationCompletedEventHandler _EventHandler_, Enum_Priority pri)
        {
            // The information pack is built anew on each call against the current
            // LogStickParameter, and the caller picks the queue priority.
            Class_AllCommunicationParameter parameter = GetCommandPack_Infomation(LogStickParameter);
            // A null handler is allowed; the commands are then queued with no completion callback.
            // The other queue methods follow the same rule.
            if (_EventHandler_ != null)
            {
                parameter.ComminicationCompleted += _EventHandler_;
            }
            CommunicationQueue.AddQueue(parameter, pri);
        }


        /// <summary>
        /// ダウンロード通信キューに加える
        /// </summary>
        /// <param name="ch">ChNo 0..19</param>
        /// <param name="_EventHandler_">完了したら起動させるイベント</param>
        public void AddQueue_DownLoad(int ch, ComminicationCompletedEventHandler _EventHandler_)
        {
            // Resetting first means a channel with nothing to fetch still ends up with an empty
            // container rather than its previous download.
            RefreshDownloadData(ch);

            Class_AllCommunicationParameter parameter = new Class_AllCommunicationParameter();

            parameter += CommandACL30CTH_GETRECDATA.Get_Communication_Parameter(LogStickParameter, ch);

            // When the command builder yields nothing for this channel, nothing is queued. The
            // handler then runs at once on the calling thread with a null sender and null
            // arguments, so handlers must accept nulls.
            if (parameter.Count <= 0)
            {
                if (_EventHandler_ != null)
                {
                    _EventHandler_.Invoke(null, null);
                }
                return;
            }

            if (_EventHandler_ != null)
            {
                parameter.ComminicationCompleted += _EventHandler_;
            }
            // Queued with a progress display titled for downloading, without an explicit priority.
            CommunicationQueue.AddQueueWithProgress(parameter, "ダウンロード");
        }


        /// <summary>
        /// ダウンロード通信キューに加える
        /// </summary>
        /// <param name="_EventHandler_">完了したら起動させるイベント</param>
        public void AddQueue_AllCHDownLoad(ComminicationCompletedEventHandler _EventHandler_)
        {
            Class_AllCommunicationParameter parameter = new Class_AllCommunicationParameter();

            // Every channel is reset and its commands appended to one batch, so a single
            // completion handler covers all twenty channels.
            for (int ch = 0; ch < 20; ch++)
            {
                RefreshDownloadData(ch);
                parameter += CommandACL30CTH_GETRECDATA.Get_Communication_Parameter(LogStickParameter, ch);
            }

            // Only when no channel produced any command is the handler called directly, with
            // nulls.
            if (parameter.Count <= 0)
            {
                if (_EventHandler_ != null)
                {
                    _EventHandler_.Invoke(null, null);
                }
                return;
            }

            if (_EventHandler_ != null)
            {
                parameter.ComminicationCompleted += _EventHandler_;
            }
            CommunicationQueue.AddQueueWithProgress(parameter, "ダウンロード");
        }


        /// <summary>
        /// PAN-IDを設定する通信キューに加える
        /// </summary>
        /// <param name="_SetParameter_">設定する親機のパラメーター</param>
        /// <param name="_EventHandler_">完了したら起動させるイベント</param>
        public void AddQueue_SetPANID(Class_WirelessMasterParameter _SetParameter_, ComminicationCompletedEventHandler _EventHandler_)
        {
            // Each settings method below builds its commands into one batch, attaches the optional
            // handler and queues the batch at high priority.
            Class_AllCommunicationParameter parameter = new Class_AllCommunicationParameter();
            //コマンド登録
            parameter += CommandACL30CTH_SETPANID.GetCommand_(LogStickParameter, _SetParameter_);

            if (_EventHandler_ != null)
            {
                parameter.ComminicationCompleted += _EventHandler_;
            }
            CommunicationQueue.AddQueue(parameter, Enum_Priority.High);
        }


        /// <summary>
        /// 親機名を設定する通信キューに加える
        /// </summary>
        /// <param name="_SetParameter_">設定する親機のパラメーター</param>
        /// <param name="_EventHandler_">完了したら起動させるイベント</param>
        public void AddQueue_SetMASTERNAME(Class_WirelessMasterParameter _SetParameter_, ComminicationCompletedEventHandler _EventHandler_)
        {
            Class_AllCommunicationParameter parameter = new Class_AllCommunicationParameter();
            //コマンド登録
            parameter += CommandACL30CTH_SETMASTERNAME.GetCommand_(LogStickParameter, _SetParameter_);

            if (_EventHandler_ != null)
            {
                parameter.ComminicationCompleted += _EventHandler_;
            }
            CommunicationQueue.AddQueue(parameter, Enum_Priority.High);
        }

        /// <summary>
        /// 時計合わせを行う通信キューに加える
        /// </summary>
        /// <param name="_EventHandler_">完了したら起動させるイベント</param>
        public void AddQueue_SetClock(ComminicationCompletedEventHandler _EventHandler_)
        {
            Class_AllCommunicationParameter parameter = new Class_AllCommunicationParameter();

            parameter += CommandACL30CTH_SETTIME.GetCommand_();

            if (_EventHandler_ != null)
            {
                parameter.ComminicationCompleted += _EventHandler_;
            }
            CommunicationQueue.AddQueue(parameter, Enum_Priority.High);
        }


        /// <summary>
        /// 子機登録解除を行う通信キュー
        /// </summary>
        /// <param name="c_ch">ChNo 0..19</param>
        /// <param name="_EventHandler_">完了したら起動させるイベント</param>
        public void AddQueue_RegClear(int c_ch, ComminicationCompletedEventHandler _EventHandler_)
        {
            // Clears the registration of the single channel c_ch, numbered 0..19.
            Class_AllCommunicationParameter parameter = new Class_AllCommunicationParameter();
            //コマンド登録
            parameter += CommandACL30CTH_REGCLEAR.GetCommand_(LogStickParameter, c_ch);

            if (_EventHandler_ != null)
            {
                parameter.ComminicationCompleted += _EventHandler_;
            }
            CommunicationQueue.AddQueue(parameter, Enum_Priority.High);
        }


        /// <summary>
        /// 全ての子機登録解除を行う通信キュー
        /// </summary>
        /// <param name="_EventHandler_">完了したら起動させるイベント</param>
        public void AddQueue_RegAllClear(ComminicationCompletedEventHandler _EventHandler_)
        {
            Class_AllCommunicationParameter parameter = new Class_AllCommunicationParameter();
            //コマンド登録
            parameter += CommandACL30CTH_REGALLCLEAR.GetCommand_(LogStickParameter);

            if (_EventHandler_ != null)
            {
                parameter.ComminicationCompleted += _EventHandler_;
            }
            CommunicationQueue.AddQueue(parameter, Enum_Priority.High);
        }

        /// <summary>
        /// クラウド設定を行う通信キューに追加する
        /// </summary>
        /// <param name="_SetParameter_">設定する親機のパラメーター</param>
        /// <param name="_EventHandler_">完了したら起動させるイベント</param>
        public void AddQueue_SetCloudMode(Class_WirelessMasterParameter _SetParameter_, ComminicationCompletedEventHandler _EventHandler_)
        {
            Class_AllCommunicationParameter parameter = new Class_AllCommunicationParameter();

            // The alarm settings are added before the cloud enable flag. Both are in one batch, so
            // one handler covers the pair.
            parameter += CommandACL30CTH_SETALARM.GetCommand_(LogStickParameter, _SetParameter_);
            parameter += CommandACL30CTH_SETSKRENABLED.GetCommand_(LogStickParameter, _SetParameter_);

            if (_EventHandler_ != null)
            {
                parameter.ComminicationCompleted += _EventHandler_;
            }
            CommunicationQueue.AddQueue(parameter, Enum_Priority.High);
        }


        /// <summary>
        /// すべてを初期化する通信キューに加える
        /// </summary>
        /// <param name="_EventHandler_">完了したら起動させるイベント</param>
        public void AddQueue_InitAll(ComminicationCompletedEventHandler _EventHandler_)
        {
            Class_AllCommunicationParameter parameter = new Class_AllCommunicationParameter();

            parameter += CommandACL30CTH_INITALL.GetCommand_(LogStickParameter);
            if (_EventHandler_ != null)
            {
                parameter.ComminicationCompleted += _EventHandler_;
            }
            CommunicationQueue.AddQueue(parameter, Enum_Priority.High);
        }




        // ======================================Queue
        // +*




        // +*
        // ==============================PllaneResposeData 


        /// <summary>
        /// 情報取得コマンドを取得する
        /// </summary>
        /// <param name="BaseParameter">親機のパラメーター</param>
        private Class_AllCommunicationParameter GetCommandPack_Infomation(Class_WirelessMasterParameter BaseParameter)
        {
            // A fixed sequence of eight commands. It starts with the model query, which also takes
            // the three model names, and reads the parameter set passed in rather than
            // LogStickParameter directly.
            return new Class_AllCommunicationParameter()
                + CommandACL30CTH_GETMODEL.GetCommand_(BaseParameter, MODEL_NAME, PDF_MODEL_NAME, COMMAND_MODEL_NAME)

                + CommandACL30CTH_GETSLAVEINFO.GetCommand_(BaseParameter)
                + CommandACL30CTH_GETREGSTAT.GetCommand_(BaseParameter)
                + CommandACL30CTH_GETPANID.GetCommand_(BaseParameter)
                + CommandACL30CTH_GETMASTERNAME.GetCommand_(BaseParameter)
                + CommandACL30CTH_GETBATT.GetCommand_(BaseParameter)
                + CommandACL30CTH_GETSKRENABLED.GetCommand_(BaseParameter)
                + CommandACL30CTH_GETALARM.GetCommand_(BaseParameter)
                ;
        }



        // ==============================PllaneResposeData 
        // +*




        // +*
        // ==============================InfomationRow 


        /// <summary>
        /// 親機の情報を取得する
        /// </summary>
        public Class_Infomation Infomation
        {
            get
            {
                // Built anew on every read: five master rows once the device has been read,
                // otherwise a single not-connected row.
                Class_Infomation ret_comment = new Class_Infomation();
                if (LogStickParameter.Readed)
                {
                    ret_comment += GetMasterInfomationRow_ModelName();
                    ret_comment += GetMasterInfomationRow_FirmwareVersion();
                    ret_comment += GetMasterInfomationRow_BatteryLevel();
                    ret_comment += GetMasterInfomationRow_RecognitionName();
                    ret_comment += GetMasterInfomationRow_NumberRegisteredSlaveCount();
                }
                else
                {
                    ret_comment += GetOneSlaveInfomationRow_NotConnected();
                }
                return ret_comment;
            }
        }

        /// <summary>
        /// 未接続の情報文章を取得する
        /// </summary>
        public Class_InfomationRow GetOneSlaveInfomationRow_NotConnected()
        {
            // The row builders in this class share one pattern: null when their condition is not
            // met, a right-aligned label with a left-aligned value otherwise, and a row with no
            // cells if anything throws.
            try
            {
                if (LogStickParameter.Readed)
                {
                    return null;
                }
                Class_InfomationCell c1 = new Class_InfomationCell("", Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleRight);
                Class_InfomationCell c2 = new Class_InfomationCell("未接続", Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleLeft);
                return new Class_InfomationRow(new Class_InfomationCell[] { c1, c2 });
            }
            catch (Exception)
            {
            }
            return new Class_InfomationRow(new Class_InfomationCell[] { });
        }

        /// <summary>
        /// 機種名を取得する
        /// </summary>
        public Class_InfomationRow GetMasterInfomationRow_ModelName()
        {
            try
            {
                if (!LogStickParameter.Readed)
                {
                    return null;
                }
                Class_InfomationCell c1 = new Class_InfomationCell("機種名", Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleRight);
                Class_InfomationCell c2 = new Class_InfomationCell(GetMasterModelName(), Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleLeft);
                return new Class_InfomationRow(new Class_InfomationCell[] { c1, c2 });
            }
            catch (Exception)
            {
            }
            return new Class_InfomationRow(new Class_InfomationCell[] { });
        }

        /// <summary>
        /// ファームウェアバージョンを取得する
        /// </summary>
        public Class_InfomationRow GetMasterInfomationRow_FirmwareVersion()
        {
            try
            {
                if (!LogStickParameter.Readed)
                {
                    return null;
                }
                Class_InfomationCell c1 = new Class_InfomationCell("ﾌｧｰﾑｳｪｱﾊﾞｰｼﾞｮﾝ", Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleRight);
                Class_InfomationCell c2 = new Class_InfomationCell(LogStickParameter.HardInfomation.VersionStr, Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleLeft);
                return new Class_InfomationRow(new Class_InfomationCell[] { c1, c2 });
            }
            catch (Exception)
            {
            }
            return new Class_InfomationRow(new Class_InfomationCell[] { });
        }


        /// <summary>
        /// 親電池レベルを取得する
        /// </summary>
        public Class_InfomationRow GetMasterInfomationRow_BatteryLevel()
        {
            try
            {
                if (!LogStickParameter.Readed)
                {
                    return null;
                }
                Class_InfomationCell c1 = new Class_InfomationCell("電池電圧", Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleRight);
                // The voltage is shown with one decimal place. So 2.46 V reads as 2.5V, yet it
                // still fails the strict check and turns red with the replacement note.
                string bat_str = LogStickParameter.BatteryLevel.ToString("0.0") + "V";
                if (!MasterBatteryOK)
                {
                    bat_str += " 電池を交換してください";
                }
                Color c = MasterBatteryOK ? Color.Black : Color.Red;
                Class_InfomationCell c2 = new Class_InfomationCell(bat_str, Color.Empty, c, DataGridViewContentAlignment.MiddleLeft);
                return new Class_InfomationRow(new Class_InfomationCell[] { c1, c2 });
            }
            catch (Exception)
            {
            }
            return new Class_InfomationRow(new Class_InfomationCell[] { });
        }

        /// <summary>
        /// 親機名称を取得する
        /// </summary>
        public Class_InfomationRow GetMasterInfomationRow_RecognitionName()
        {
            try
            {
                if (!LogStickParameter.Readed)
                {
                    return null;
                }
                Class_InfomationCell c1 = new Class_InfomationCell("認識名称", Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleRight);
                Class_InfomationCell c2 = new Class_InfomationCell(LogStickParameter.RecognitionName, Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleLeft);
                return new Class_InfomationRow(new Class_InfomationCell[] { c1, c2 });
            }
            catch (Exception)
            {
            }
            return new Class_InfomationRow(new Class_InfomationCell[] { });
        }

        /// <summary>
        /// 親機子機登録数を取得する
        /// </summary>
        public Class_InfomationRow GetMasterInfomationRow_NumberRegisteredSlaveCount()
        {
            try
            {
                if (!LogStickParameter.Readed)
                {
                    return null;
                }
                Class_InfomationCell c1 = new Class_InfomationCell("子機登録数", Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleRight);
                // The number comes from the parameter set's own count of registered slaves.
                Class_InfomationCell c2 = new Class_InfomationCell(LogStickParameter.GetNumberRegisteredSlaveCount().ToString(), Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleLeft);
                return new Class_InfomationRow(new Class_InfomationCell[] { c1, c2 });
            }
            catch (Exception)
            {
            }
            return new Class_InfomationRow(new Class_InfomationCell[] { });
        }





        // ==============================Information Row
        // +*







        // +*
        // ==============================SlaveInfomationRow  


        /// <summary>
        /// チャンネルの情報文章を取得する
        /// </summary>
        public Class_Infomation SlaveInfomation(int ch)
        {
            // Three outcomes are possible. An unregistered channel gets one notice row, and a
            // registered channel with no record points gets a no-data row. A channel with points
            // gets the full block, with empty rows as spacers.
            Class_Infomation ret_comment = new Class_Infomation();
            if (LogStickParameter.SlaveRegistration[ch])
            {
                if (0 < LogStickParameter.Slave[ch].RecCondition.RecPoint)
                {
                    ret_comment += GetOneSlaveInfomationRow_FirmwareVersion(ch);
                    ret_comment += GetOneSlaveInfomationRow_BatteryLevel_External(ch);
                    ret_comment += GetOneSlaveInfomationRow_BatteryLevel_Internal(ch);
                    ret_comment += Class_InfomationRow.Empty;
                    ret_comment += GetOneSlaveInfomationRow_RecognitionName(ch);
                    ret_comment += Class_InfomationRow.Empty;
                    ret_comment += Infomation_RecCondition(ch);
                    ret_comment += GetOneSlaveInfomationRow_Rec_RecReservedInterval(ch);
                    ret_comment += GetOneSlaveInfomationRow_Rec_RecReservedStartDateTime(ch);
                }
                else
                {
                    ret_comment += GetOneSlaveInfomationRow_NoData(ch);
                }
            }
            else
            {
                ret_comment += GetOneSlaveInfomationRow_Unregistered(ch);
            }
            return ret_comment;
        }


        /// <summary>
        /// データ無しの情報文章を取得する
        /// </summary>
        /// <param name="ch">ChNo 0..19</param>
        public Class_InfomationRow GetOneSlaveInfomationRow_NoData(int ch)
        {
            try
            {
                // These guards repeat SlaveInfomation's checks, so the method returns null when
                // called for a channel that does not fit, rather than a wrong notice.
                if (!LogStickParameter.SlaveRegistration[ch])
                {
                    return null;
                }
                if (0 < LogStickParameter.Slave[ch].RecCondition.RecPoint)
                {
                    return null;
                }
                Class_InfomationCell c1 = new Class_InfomationCell("", Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleRight);
                Class_InfomationCell c2 = new Class_InfomationCell("データ無し", Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleLeft);
                return new Class_InfomationRow(new Class_InfomationCell[] { c1, c2 });
            }
            catch (Exception)
            {
            }
            return new Class_InfomationRow(new Class_InfomationCell[] { });
        }


        /// <summary>
        /// 未登録の情報文章を取得する
        /// </summary>
        /// <param name="ch">ChNo 0..19</param>
        public Class_InfomationRow GetOneSlaveInfomationRow_Unregistered(int ch)
        {
            try
            {
                if (LogStickParameter.SlaveRegistration[ch])
                {
                    return null;
                }
                Class_InfomationCell c1 = new Class_InfomationCell("", Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleRight);
                Class_InfomationCell c2 = new Class_InfomationCell("未登録", Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleLeft);
                return new Class_InfomationRow(new Class_InfomationCell[] { c1, c2 });
            }
            catch (Exception)
            {
            }
            return new Class_InfomationRow(new Class_InfomationCell[] { });
        }



        /// <summary>
        /// 記録動作情報文章を取得する
        /// </summary>
        public Class_Infomation Infomation_RecCondition(int ch)
        {
            // Recording-condition rows are skipped for unread channels and for status 4, where the
            // reserved interval and start rows appear instead. Status 1 to 3 and any other value
            // continue.
            if (!LogStickParameter.Slave[ch].ReadFlag)
            {
                return null;
            }
            switch ((int)LogStickParameter.Slave[ch].Status_)
            {
                case 1: // 記録
                case 2: // 停止
                case 3: // 余熱
                    break;
                case 4: // 記録予約
                    return null;
                default:
                    break;
            }
            // Rows are collected in display order. A blank row separates the recording figures
            // from the loop and time rows.
            Class_Infomation ret_comment = new Class_Infomation();
            ret_comment += GetOneSlaveInfomationRow_RecData_Interval(ch);
            ret_comment += GetOneSlaveInfomationRow_RecData_RecPoint(ch);
            ret_comment += GetOneSlaveInfomationRow_RecData_RecDateTime(ch);
            ret_comment += Class_InfomationRow.Empty;
            ret_comment += GetOneSlaveInfomationRow_LoopCount(ch);
            ret_comment += GetOneSlaveInfomationRow_RecdataFirstDateTime(ch);
            ret_comment += GetOneSlaveInfomationRow_RecEndDateTime(ch);
            ret_comment += GetOneSlaveInfomationRow_RecData_Warning(ch);
            // ACM counts appear only when both firmware versions allow it, and each count row
            // checks the same condition again itself.
            if (SlaveACMCountEnabled(ch))
            {
                ret_comment += Class_InfomationRow.Empty;
                ret_comment += OneInfomationRow_ACMCount_Drying(ch);
                ret_comment += OneInfomationRow_ACMCount_Wet(ch);
                ret_comment += OneInfomationRow_ACMCount_Rainfall(ch);
            }
            return ret_comment;
        }




        /// <summary>
        /// ファームウェアバージョンを取得する
        /// </summary>
        /// <param name="ch">ChNo 0..19</param>
        public Class_InfomationRow GetOneSlaveInfomationRow_FirmwareVersion(int ch)
        {
            try
            {
                if (!LogStickParameter.Slave[ch].ReadFlag)
                {
                    return null;
                }
                Class_InfomationCell c1 = new Class_InfomationCell("ﾌｧｰﾑｳｪｱﾊﾞｰｼﾞｮﾝ", Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleRight);
                Class_InfomationCell c2 = new Class_InfomationCell(LogStickParameter.Slave[ch].HardInfomation.VersionStr, Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleLeft);
                return new Class_InfomationRow(new Class_InfomationCell[] { c1, c2 });
            }
            catch (Exception)
            {
            }
            return new Class_InfomationRow(new Class_InfomationCell[] { });
        }

        /// <summary>
        /// 無線電波強度を取得する
        /// </summary>
        /// <param name="ch">ChNo 0..19</param>
        public Class_InfomationRow GetOneSlaveInfomationRow_RadioFieldIntensity(int ch)
        {
            try
            {
                if (!LogStickParameter.Slave[ch].ReadFlag)
                {
                    return null;
                }
                Class_InfomationCell c1 = new Class_InfomationCell("無線電波強度", Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleRight);
                // Signal strength is shown as the raw RSSI over 255, for example 180 / 255.
                Class_InfomationCell c2 = new Class_InfomationCell(LogStickParameter.Slave[ch].RSSI.ToString() + " / 255", Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleLeft);
                return new Class_InfomationRow(new Class_InfomationCell[] { c1, c2 });
            }
            catch (Exception)
            {
            }
            return new Class_InfomationRow(new Class_InfomationCell[] { });
        }

        /// <summary>
        /// 外部電源入力電圧を取得する
        /// </summary>
        /// <param name="ch">ChNo 0..19</param>
        public Class_InfomationRow GetOneSlaveInfomationRow_BatteryLevel_External(int ch)
        {
            try
            {
                if (!LogStickParameter.Slave[ch].ReadFlag)
                {
                    return null;
                }
                Class_InfomationCell c1 = new Class_InfomationCell("測定用電池電圧", Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleRight);
                // Same display rule as the master: one decimal place, with a red replacement note
                // when SlaveBatteryOK fails.
                string bat_str = LogStickParameter.Slave[ch].BatteryLevel.ToString("0.0") + "V";
                if (!SlaveBatteryOK(ch))
                {
                    bat_str += " 電池を交換してください";
                }
                Color c = SlaveBatteryOK(ch) ? Color.Black : Color.Red;
                Class_InfomationCell c2 = new Class_InfomationCell(bat_str, Color.Empty, c, DataGridViewContentAlignment.MiddleLeft);
                return new Class_InfomationRow(new Class_InfomationCell[] { c1, c2 });
            }
            catch (Exception)
            {
            }
            return new Class_InfomationRow(new Class_InfomationCell[] { });
        }

        /// <summary>
        /// 内部電池電圧を取得する
        /// </summary>
        /// <param name="ch">ChNo 0..19</param>
        public Class_InfomationRow GetOneSlaveInfomationRow_BatteryLevel_Internal(int ch)
        {
            try
            {
                if (!LogStickParameter.Slave[ch].ReadFlag)
                {
                    return null;
                }
                Class_InfomationCell c1 = new Class_InfomationCell("内部電池電圧", Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleRight);
                // With the 4.5 V threshold, a reading of 4.50 shows as 4.5V in red.
                string bat_str = LogStickParameter.Slave[ch].BatteryLevel_Internal.ToString("0.0") + "V";
                if (!SlaveInternalBatteryOK(ch))
                {
                    bat_str += " 電池を交換してください";
                }
                Color c = SlaveInternalBatteryOK(ch) ? Color.Black : Color.Red;
                Class_InfomationCell c2 = new Class_InfomationCell(bat_str, Color.Empty, c, DataGridViewContentAlignment.MiddleLeft);
                return new Class_InfomationRow(new Class_InfomationCell[] { c1, c2 });
            }
            catch (Exception)
            {
            }
            return new Class_InfomationRow(new Class_InfomationCell[] { });
        }


        /// <summary>
        /// ループ回数を取得する
        /// </summary>
        /// <param name="ch">ChNo 0..19</param>
        public Class_InfomationRow GetOneSlaveInfomationRow_LoopCount(int ch)
        {
            try
            {
                // Loop count rows appear only for a positive count.
                if (LogStickParameter.Slave[ch].RecCondition.LoopCount <= 0)
                {
                    return null;
                }
                Class_InfomationCell c1 = new Class_InfomationCell("ループ回数", Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleRight);
                string c2s = LogStickParameter.Slave[ch].RecCondition.LoopCount.ToString() + "回";
                Color col = Color.Black;
                Class_InfomationCell c2 = new Class_InfomationCell(c2s, Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleLeft);
                return new Class_InfomationRow(new Class_InfomationCell[] { c1, c2 });
            }
            catch (Exception)
            {
            }
            return new Class_InfomationRow(new Class_InfomationCell[] { });
        }

        /// <summary>
        /// 先頭記録日時を取得する
        /// </summary>
        /// <param name="ch">ChNo 0..19</param>
        public Class_InfomationRow GetOneSlaveInfomationRow_RecdataFirstDateTime(int ch)
        {
            try
            {
                // The first-record time depends on the loop count, not on the record points, so it
                // appears only when LoopCount is positive. A zero-tick time prints as dashes.
                if (LogStickParameter.Slave[ch].RecCondition.LoopCount <= 0)
                {
                    return null;
                }
                Class_InfomationCell c1 = new Class_InfomationCell("先頭記録日時", Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleRight);
                string c2s = "";
                if (LogStickParameter.Slave[ch].RecCondition.RecdataFirstDateTime.Ticks == 0)
                {
                    c2s = "--/--/-- --:--:--";
                }
                else
                {
                    c2s = LogStickParameter.Slave[ch].RecCondition.RecdataFirstDateTime.ToString("yyyy/MM/dd HH:mm:ss");
                }
                Color col = Color.Black;
                Class_InfomationCell c2 = new Class_InfomationCell(c2s, Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleLeft);
                return new Class_InfomationRow(new Class_InfomationCell[] { c1, c2 });
            }
            catch (Exception)
            {
            }
            return new Class_InfomationRow(new Class_InfomationCell[] { });
        }

        /// <summary>
        /// 最終記録日時を取得する
        /// </summary>
        /// <param name="ch">ChNo 0..19</param>
        public Class_InfomationRow GetOneSlaveInfomationRow_RecEndDateTime(int ch)
        {
            try
            {
                // The end time needs at least one record point. A zero-tick time still prints as
                // dashes.
                if (LogStickParameter.Slave[ch].RecCondition.RecPoint <= 0)
                {
                    return null;
                }
                Class_InfomationCell c1 = new Class_InfomationCell("最終記録日時", Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleRight);
                string c2s = "";
                if (LogStickParameter.Slave[ch].RecCondition.RecEndDateTime.Ticks == 0)
                {
                    c2s = "--/--/-- --:--:--";
                }
                else
                {
                    c2s = LogStickParameter.Slave[ch].RecCondition.RecEndDateTime.ToString("yyyy/MM/dd HH:mm:ss");
                }
                Color col = Color.Black;
                Class_InfomationCell c2 = new Class_InfomationCell(c2s, Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleLeft);
                return new Class_InfomationRow(new Class_InfomationCell[] { c1, c2 });
            }
            catch (Exception)
            {
            }
            return new Class_InfomationRow(new Class_InfomationCell[] { });
        }


        /// <summary>
        /// 認識名称(記録データ時)を取得する
        /// </summary> 
        /// <param name="ch">ChNo 0..19</param>
        public Class_InfomationRow GetOneSlaveInfomationRow_RecognitionName(int ch)
        {
            try
            {
                if (!LogStickParameter.Slave[ch].ReadFlag)
                {
                    return null;
                }
                Class_InfomationCell c1 = new Class_InfomationCell("認識名称", Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleRight);
                Class_InfomationCell c2 = new Class_InfomationCell(LogStickParameter.Slave[ch].RecognitionName, Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleLeft);
                return new Class_InfomationRow(new Class_InfomationCell[] { c1, c2 });
            }
            catch (Exception)
            {
            }
            return new Class_InfomationRow(new Class_InfomationCell[] { });
        }

        /// <summary>
        /// 記録予約：記録開始日時を取得する
        /// </summary>
        /// <param name="ch">ChNo 0..19</param>
        public Class_InfomationRow GetOneSlaveInfomationRow_Rec_RecReservedStartDateTime(int ch)
        {
            try
            {
                if (!LogStickParameter.Slave[ch].ReadFlag)
                {
                    return null;
                }
                // The reverse of Infomation_RecCondition: status 1 to 3 hide this row, while
                // status 4 and any other value show it.
                switch ((int)LogStickParameter.Slave[ch].Status_)
                {
                    case 1: // 記録
                    case 2: // 停止
                    case 3: // 余熱
                        return null;
                    case 4: // 記録予約
                        break;
                    default:
                        break;
                }
                Class_InfomationCell c1 = new Class_InfomationCell("記録開始日時", Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleRight);
                // Only day, hour and minute are shown, joined by full-width spaces. For example,
                // the 5th at 09:30 prints as 05日, 09時 and 30分.
                Class_InfomationCell c2 = new Class_InfomationCell(LogStickParameter.Slave[ch].ReservedDateTime.ToString("dd日\u3000HH時\u3000mm分"), Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleLeft);
                return new Class_InfomationRow(new Class_InfomationCell[] { c1, c2 });
            }
            catch (Exception)
            {
            }
            return new Class_InfomationRow(new Class_InfomationCell[] { });
        }

        /// <summary>
        /// 記録予約：記録間隔を取得する
        /// </summary>
        /// <param name="ch">ChNo 0..19</param>
        public Class_InfomationRow GetOneSlaveInfomationRow_Rec_RecReservedInterval(int ch)
        {
            // Same status filter as the reserved start row, but without a try block, so an
            // exception here reaches the caller.
            if (!LogStickParameter.Slave[ch].ReadFlag)
            {
                return null;
            }
            switch ((int)LogStickParameter.Slave[ch].Status_)
            {
                case 1: // 記録
                case 2: // 停止
                case 3: // 余熱
                    return null;
                case 4: // 記録予約
                    break;
                default:
                    break;
            }
            Class_InfomationCell c1 = new Class_InfomationCell("記録間隔", Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleRight);
            Class_InfomationCell c2 = new Class_InfomationCell(LogStickParameter.Slave[ch].ReservedInterval.String_J, Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleLeft);
            return new Class_InfomationRow(new Class_InfomationCell[] { c1, c2 });
        }

        /// <summary>
        /// 記録データ：記録間隔を取得する
        /// </summary>
        /// <param name="ch">ChNo 0..19</param>
        public Class_InfomationRow GetOneSlaveInfomationRow_RecData_Interval(int ch)
        {
            // Interval and point rows need a recording start time, so a zero-tick start hides
            // them.
            if (LogStickParameter.Slave[ch].RecCondition.RecStartDateTime.Ticks == 0)
            {
                return null;
            }
            Class_InfomationCell c1 = new Class_InfomationCell("記録間隔", Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleRight);
            Class_InfomationCell c2 = new Class_InfomationCell(LogStickParameter.Slave[ch].RecCondition.Interval.String_J, Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleLeft);
            return new Class_InfomationRow(new Class_InfomationCell[] { c1, c2 });
        }


        /// <summary>
        /// 記録データ：記録開始日時を取得する
        /// </summary>
        /// <param name="ch">ChNo 0..19</param>
        public Class_InfomationRow GetOneSlaveInfomationRow_RecData_RecDateTime(int ch)
        {
            try
            {
                // Unlike the interval and point rows, this row always appears, and it shows dashes
                // when no start time is set.
                Class_InfomationCell c1 = new Class_InfomationCell("記録開始日時", Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleRight);
                string c2s = "";
                if (LogStickParameter.Slave[ch].RecCondition.RecStartDateTime.Ticks == 0)
                {
                    c2s = "--/--/-- --:--:--";
                }
                else
                {
                    c2s = LogStickParameter.Slave[ch].RecCondition.RecStartDateTime.ToString("yyyy/MM/dd HH:mm:ss");
                }
                Color col = Color.Black;
                Class_InfomationCell c2 = new Class_InfomationCell(c2s, Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleLeft);
                return new Class_InfomationRow(new Class_InfomationCell[] { c1, c2 });
            }
            catch (Exception)
            {
            }
            return new Class_InfomationRow(new Class_InfomationCell[] { });
        }


        /// <summary>
        /// 記録データ：記録点数を取得する
        /// </summary>
        /// <param name="ch">ChNo 0..19</param>
        public Class_InfomationRow GetOneSlaveInfomationRow_RecData_RecPoint(int ch)
        {
            if (LogStickParameter.Slave[ch].RecCondition.RecStartDateTime.Ticks == 0)
            {
                return null;
            }
            Class_InfomationCell c1 = new Class_InfomationCell("記録点数", Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleRight);
            // For example, 1200 points prints as 1200点.
            int p = LogStickParameter.Slave[ch].RecCondition.RecPoint;
            string c2s = p.ToString() + "点";
            Color col = Color.Black;
            Class_InfomationCell c2 = new Class_InfomationCell(c2s, Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleLeft);
            return new Class_InfomationRow(new Class_InfomationCell[] { c1, c2 });
        }

        /// <summary>
        /// 記録データ：警告を取得する
        /// </summary>
        /// <param name="ch">ChNo 0..19</param>
        public Class_InfomationRow GetOneSlaveInfomationRow_RecData_Warning(int ch)
        {
            // Shown in red, and only when the status reports a stop caused by battery voltage.
            if (!LogStickParameter.Slave[ch].Status_.BatteryErrorStopFlag)
            {
                return null;
            }
            Class_InfomationCell c1 = new Class_InfomationCell("", Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleRight);
            string c2s = "電圧異常により記録終了";
            Color col = Color.Red;
            Class_InfomationCell c2 = new Class_InfomationCell(c2s, Color.Empty, col, DataGridViewContentAlignment.MiddleLeft);
            return new Class_InfomationRow(new Class_InfomationCell[] { c1, c2 });
        }


        /// <summary>
        /// 記録装置ACMデータ数：乾燥状態
        /// </summary>
        private Class_InfomationRow OneInfomationRow_ACMCount_Drying(int ch)
        {
            try
            {
                // Each ACM count row checks the firmware condition and the start time itself, so
                // it returns null when called for a channel without counts.
                if (!SlaveACMCountEnabled(ch))
                {
                    return null;
                }

                if (LogStickParameter.Slave[ch].RecCondition.RecStartDateTime.Ticks == 0)
                {
                    return null;
                }

                Class_InfomationCell c1 = new Class_InfomationCell("乾燥状態",
                    Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleRight);

                // Count shown with the 回 suffix, for example 12回.
                string c2s = LogStickParameter.Slave[ch].RecCondition.ACMCount.Drying.ToString() + "回";

                Color col = Color.Black;

                Class_InfomationCell c2 = new Class_InfomationCell(c2s, Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleLeft);
                return new Class_InfomationRow(new Class_InfomationCell[] { c1, c2 });
            }
            catch (Exception)
            {
            }
            return new Class_InfomationRow(new Class_InfomationCell[] { });
        }

        /// <summary>
        /// 記録装置ACMデータ数：湿り状態
        /// </summary>
        private Class_InfomationRow OneInfomationRow_ACMCount_Wet(int ch)
        {
            try
            {
                if (!SlaveACMCountEnabled(ch))
                {
                    return null;
                }

                if (LogStickParameter.Slave[ch].RecCondition.RecStartDateTime.Ticks == 0)
                {
                    return null;
                }

                Class_InfomationCell c1 = new Class_InfomationCell("湿り状態",
                    Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleRight);

                string c2s = LogStickParameter.Slave[ch].RecCondition.ACMCount.Wet.ToString() + "回";

                Color col = Color.Black;

                Class_InfomationCell c2 = new Class_InfomationCell(c2s, Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleLeft);
                return new Class_InfomationRow(new Class_InfomationCell[] { c1, c2 });
            }
            catch (Exception)
            {
            }
            return new Class_InfomationRow(new Class_InfomationCell[] { });
        }

        /// <summary>
        /// 記録装置ACMデータ数：降雨状態
        /// </summary>
        private Class_InfomationRow OneInfomationRow_ACMCount_Rainfall(int ch)
        {
            try
            {
                if (!SlaveACMCountEnabled(ch))
                {
                    return null;
                }

                if (LogStickParameter.Slave[ch].RecCondition.RecStartDateTime.Ticks == 0)
                {
                    return null;
                }

                Class_InfomationCell c1 = new Class_InfomationCell("降雨状態",
                    Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleRight);

                string c2s = LogStickParameter.Slave[ch].RecCondition.ACMCount.Rainfall.ToString() + "回";

                Color col = Color.Black;

                Class_InfomationCell c2 = new Class_InfomationCell(c2s, Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleLeft);
                return new Class_InfomationRow(new Class_InfomationCell[] { c1, c2 });
            }
            catch (Exception)
            {
            }
            return new Class_InfomationRow(new Class_InfomationCell[] { });
        }





        // ==============================Slave InfomationRow 
        // +*















        // +*
        // ==============================other


        /// <summary>
        /// 親機電池電圧を取得する
        /// </summary>
        /// <param name="sen_val">取得したセンサ値</param>
        public static decimal GetMasterBatteryVoltage(int sen_val)
        {
            // Scales the reading by 1.225 / 1023 × 23 and rounds half away from zero to one
            // decimal place. A reading of 100 gives 2.754…, shown as 2.8 V, and 1023 gives 28.175,
            // shown as 28.2 V.
            return Math.Round(sen_val * 1.225M / 1023M * 23M, 1, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// 内部電池電圧を取得する
        /// </summary>
        /// <param name="sen_val">取得したセンサ値</param>
        public static decimal GetSlaveInternalBatteryVoltage(int sen_val)
        {
            // Same form with the factor 9.2. A reading of 400 gives 4.406…, shown as 4.4 V, which
            // is below the 4.5 V internal threshold; 1023 gives 11.27, shown as 11.3 V.
            return Math.Round(sen_val * 1.225M / 1023.0M * 9.2M, 1, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// 外部電源入力電圧を取得する
        /// </summary>
        /// <param name="sen_val">取得したセンサ値</param>
        public static decimal GetSlaveExternalBatteryVoltage(int sen_val)
        {
            // The reading, out of 65535, is scaled by 1.17 / 65535 × 23 / 3. A reading of 20000
            // gives 2.737…, shown as 2.7 V, and 65535 gives 8.97, shown as 9.0 V.
            return Math.Round(sen_val * 1.17M / 65535.0M * 23.0M / 3.0M, 1, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// 親機外部電源制限電圧値
        /// </summary>
        public const decimal MasterExternalVoltageLimit = 2.5M;

        /// <summary>
        /// 子機外部電源制限電圧値
        /// </summary>
        public const decimal SlaveExternalVoltageLimit = 2.5M;

        /// <summary>
        /// 子機内部電源制限電圧値
        /// </summary>
        public const decimal SlaveInternalVoltageLimit = 4.5M;

        /// <summary>
        /// Series positions in the layout GetNewAllData builds: 0 to 2 for corrected current,
        /// temperature and humidity, 3 for the ACM range, and 4 to 6 for the uncorrected values.
        /// </summary>
        private const int Index_Current  = 0;
        private const int Index_Temperature = 1;
        private const int Index_Humidity = 2;
        private const int Index_ACMRANGE = 3;
        private const int Index_OriginalCurrent = 4;
        private const int Index_OriginalTemperature = 5;
        private const int Index_OriginalHumidity = 6;

        /// <summary>
        /// Digit settings for the corrected series in GetNewAllData: current uses MinimumDigit_ACM,
        /// while temperature and humidity use MinimumDigit_TH.
        /// </summary>
        public const int MinimumDigit_ACM = -5;
        public const int MinimumDigit_TH = -2;
        // ==============================other
        // +*
    }
}
