/*
 * Talks to a logging device that measures current, temperature and humidity, and handles only
 * firmware below 1.02. It checks the serial connection, builds command packs for the device, turns
 * raw readings into data series, and assembles the information rows the UI displays. Everything
 * shares one Class_LogStickParameter, exposed as LogStickParameter: command builders read and fill
 * it, and the display getters read it. ConectCheck opens the port and identifies the device, and
 * the AddQueue methods then hand packs to CommunicationQueue. Inspection mode widens each series
 * set from three to seven columns, so that setting must not change between creating a set and
 * adding rows to it.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace QuaveZa
{
    /// <summary>
    /// Implements Interface_ControlModule for this device. The AddQueue methods build a
    /// Class_AllCommunicationParameter from command objects and give it to CommunicationQueue. The
    /// Compulsion methods instead run their pack through Class_CommunicationUnit.Start_Compulsion
    /// and read CompletedNormally straight afterward.
    /// </summary>
    public class Class_ACL31CTH_Less102_Module : Interface_ControlModule
    {
        #region データ項目定数

        /// <summary>
        /// Positions of the series inside a Class_AllData built by GetNewAllData. Entries 0 to 2
        /// always exist; entries 3 to 6 exist only when seven unit strings are passed, which
        /// ValueUnit does in inspection mode. This order must match the order of both ValueUnit
        /// arrays.
        /// </summary>
        private const int Index_Current = 0;
        private const int Index_Temperature = 1;
        private const int Index_Humidity = 2;
        private const int Index_ACMRANGE = 3;   //対象位置以降はInspectionMode時
        private const int Index_OriginalCurrent = 4;
        private const int Index_OriginalTemperature = 5;
        private const int Index_OriginalHumidity = 6;

        /// <summary>
        /// GetNewAllData and GetDataForm compare this with the model name read from the device
        /// using plain string equality. A series set or data form is produced only when the two are
        /// identical.
        /// </summary>
        public static string MODEL_NAME { get { return "BELRILIX･MS ﾛｶﾞｰ 無線 子機 (ACM 温湿度)"; } }
        /// <summary>
        /// Virtual so a derived module can report other names. Both names, together with
        /// COMMAND_MODEL_NAME, are passed to CommandACL10CTH_00 in the connection check and in
        /// every information pack.
        /// </summary>
        protected virtual string PDF_MODEL_NAME { get { return MODEL_NAME; } }
        protected virtual string COMMAND_MODEL_NAME { get { return "ACL31-CTH"; } }

        /// <summary>
        /// GetNewAllData assigns this to the current series' MinimumDigit. MinimumDigit_TH goes to
        /// the temperature and humidity series.
        /// </summary>
        public const int MinimumDigit_ACM = -5;
        public const int MinimumDigit_TH = -2;

        /// <summary>測定用電池電圧の下限</summary>
        public const decimal ExternalVoltageLimit = 2.5m;
        /// <summary>内部電池電圧の下限</summary>
        public const decimal InternalVoltageLimit = 4.5m;

        #endregion

        /// <summary>
        /// Set only after ConectCheck has opened the port and Compulsion_GetConnectHardName has
        /// accepted the device. Null means no device has been accepted, and DetachCheck resets it
        /// to null once the port disappears.
        /// </summary>
        private Class_SerialPortSettings ComSettings;


        #region コンストラクタ

        /// <summary>
        /// Creates the default parameter straight away, so LogStickParameter is already non-null
        /// when the constructor returns.
        /// </summary>
        public Class_ACL31CTH_Less102_Module()
        {
            SetNewParameter();
        }

        #endregion

        /// <summary>
        /// Re-evaluated on every access. Changing the Fahrenheit setting therefore affects the next
        /// series set that is built, not sets that already exist.
        /// </summary>
        private string TempValueUnit { get { return Class_LogStickSetting.FahrenheitEnabled ? "°F" : "℃"; } }

        /// <summary>
        /// Builds a new array on each call. Its length (3, or 7 in inspection mode) decides how
        /// many series GetNewAllData creates, and entry 1 decides the temperature unit. The
        /// uncorrected temperature column stays in ℃ because AddOneData_OriginalTH_SHT3x never
        /// converts its value.
        /// </summary>
        public string[] ValueUnit { get { return Class_AppStatus.InspectionMode ? new string[] { "uA", TempValueUnit, "%RH", "", "uA", "℃", "%RH" } : new string[] { "uA", TempValueUnit, "%RH" }; } }

        /// <summary>クラウド機能OK?</summary>
        public bool CloudFunction { get { return false; } }
        /// <summary>無線機能OK?</summary>
        public bool WirelessFunction { get { return true; } }
        /// <summary>
        /// 連続記録関連が使用出来る状態であるか
        /// </summary>
        public bool RecModeEnabled { get { return false; } }
        

        /// <summary>
        /// 測定用電池電圧2.5Vに達したら
        /// </summary>
        private bool BatteryOK { get { return this.LogStickParameter.BatteryLevel > ExternalVoltageLimit; } }
        /// <summary>
        /// 内部電池4.5Vに達したら
        /// </summary>
        public bool InternalBatteryOK { get { return this.LogStickParameter.BatteryLevel_Internal > InternalVoltageLimit; } }

        /// <summary>
        /// 記録開始出来ないレベルの状態かどうか
        /// </summary>
        public bool RecStartOK { get { return this.BatteryOK && this.InternalBatteryOK && !LogStickParameter.Status_.LowVoltage; } }


        /// <summary>
        /// LTE用電池状態
        /// </summary>
        public bool LTEBatteryOK { get { return false; } }
        /// <summary>
        /// ダウンロード可能?
        /// </summary>
        /// <returns></returns>
        public bool DownloadOK
        {
            get
            {
                // A RecPoint of 0 or less means nothing is recorded, so download counts as
                // possible without looking at the downloaded flag.
                if (!(LogStickParameter.RecCondition.RecPoint > 0)) return true;
                // When records exist, for example RecPoint 120, the result stays false until
                // RecCondition.DownLoaded becomes true.
                return LogStickParameter.RecCondition.DownLoaded;
            }
        }
        /// <summary>
        /// CL500-THが取得した各種情報
        /// </summary>
        public Class_LogStickParameter LogStickParameter { get { return __LogStickParameter; } }
        /// <summary>
        /// SetNewParameter replaces this object as a whole. Any caller that kept a reference to the
        /// old object goes on seeing its old values.
        /// </summary>
        private Class_LogStickParameter __LogStickParameter;

        /// <summary>
        /// __LogStickParameterを作り直す
        /// </summary>
        public void SetNewParameter() { __LogStickParameter = GetNewParameter(); }
        /// <summary>
        /// CL500-THの設定値がクリアされたときのデフォルト値
        /// </summary>
        /// <returns></returns>
        public Class_LogStickParameter GetNewParameter()
        {
            // RecCondition = { … } and HardInfomation = { … } are nested object initializers
            // without new. They set members on the objects the Class_LogStickParameter constructor
            // already created, so those members must be non-null after construction or this throws
            // NullReferenceException. PDF_Save starts false, so series built before ConectCheck
            // use CSV save mode.
            return new Class_LogStickParameter()
            {
                MinIntervalSec = 2
                ,
                MinIntervalMin = 5
                ,
                RecCondition = { RecMaxPoint = 60000 },
                Alarm = null,
                HardInfomation = { PDF_Save = false },
            };
        }
        /// <summary>
        /// __LogStickParameter.RealTimeDataの取得
        /// </summary>
        /// <param name="interval">間隔</param>
        /// <param name="alarm">アラーム</param>
        public void RefreshRealTimeData(Class_Interval interval, Class_Parameter_Alarm alarm)
        {
            // The realtime set starts at the current time with loop count 0. Calling this again
            // discards any realtime rows gathered so far, because a new Class_AllData replaces the
            // old one.
            this.LogStickParameter.RealTimeData = GetNewAllDataWithInfo(interval, DateTime.Now, 0);
            this.LogStickParameter.RealTimeData.DataInfomation.Title = "リアルタイムデータ";
            // The alarm is attached only to the temperature series here.
            this.LogStickParameter.RealTimeData[Index_Temperature].DataInfomation.Alarm = alarm;
        }
        /// <summary>
        /// __LogStickParameter.DownLoadDataの取得
        /// </summary>
        private void RefreshDownloadData()
        {
            // Takes the interval, start time and loop count from the device's RecCondition. The
            // download series therefore reflect whatever RecCondition held when AddQueue_DownLoad
            // ran.
            this.LogStickParameter.DownLoadData = GetNewAllDataWithInfo(this.LogStickParameter.RecCondition.Interval, this.LogStickParameter.RecCondition.RecStartDateTime, LogStickParameter.RecCondition.LoopCount);
            this.LogStickParameter.DownLoadData.DataInfomation.Title = "ダウンロードデータ";
            // The downloaded temperature series is built with no alarm, unlike the realtime set.
            this.LogStickParameter.DownLoadData[Index_Temperature].DataInfomation.Alarm = null;
        }
        /// <summary>
        /// 必要な情報を付与したClass_AllDataの新規作成
        /// </summary>
        /// <param name="interval"></param>
        /// <param name="recstart_datetime"></param>
        /// <param name="loopcount"></param>
        /// <returns></returns>
        private Class_AllData GetNewAllDataWithInfo(Class_Interval interval, DateTime recstart_datetime, int loopcount)
        {
            // Identity fields come from the last information read. GetNewAllData checks ModelNeme
            // against MODEL_NAME, so until the device's model name has been read into
            // HardInfomation the result is null.
            Class_DataInfomation d_info = new Class_DataInfomation();
            d_info.RecognitionName = this.LogStickParameter.RecognitionName;
            d_info.ModelNeme = this.LogStickParameter.HardInfomation.ModelName;
            d_info.Version = this.LogStickParameter.HardInfomation.VersionStr;
            d_info.Interval = interval;
            d_info.LoopCount = loopcount;
            d_info.RecStartDateTime = recstart_datetime;
            // Passes ValueUnit as it reads at this moment. The current inspection mode and
            // Fahrenheit setting thus fix the series count and temperature unit for the whole set.
            return this.GetNewAllData(d_info, ValueUnit);
        }
        /// <summary>
        /// 情報付きClass_AllDataの取得
        /// </summary>
        /// <param name="d_info"></param>
        /// <returns></returns>
        public Class_AllData GetNewAllData(Class_DataInfomation d_info, string[] value_unit_titile)
        {
            // Series information for any other model name yields null instead of a set, and
            // callers have to allow for that.
            if (d_info.ModelNeme != MODEL_NAME) return null;

            // Fahrenheit is detected from the second unit string rather than from the setting, so
            // the caller's unit array decides. The array must hold at least two entries.
            bool isFahrenheit = value_unit_titile[1].Contains("°F");
            string TemperatureUnit = isFahrenheit ? "°F" : "℃";
            // Save mode follows PDF_Save, which ConectCheck sets from its pdf_enabled argument.
            d_info.FileSaveMode = this.LogStickParameter.HardInfomation.PDF_Save ? Enum_FileSaveMode.PDF : Enum_FileSaveMode.CSV;
            d_info.NumberTitle = "番号"; d_info.DateAndTimeTitle = "日時"; d_info.ReferenceTitle = "備考";


            Class_AllData a_data = new Class_AllData(d_info.GetDeepCopy());
            // Creates one series per unit string, each with its own GetDeepCopy result: three
            // series normally, seven with the inspection array.
            for (int i = 0; i < value_unit_titile.Length; i++) a_data.Add(new Class_Data(d_info.GetDeepCopy()));

            a_data[Index_Current].DataInfomation.SetValue(d_info); a_data[Index_Temperature].DataInfomation.SetValue(d_info); a_data[Index_Humidity].DataInfomation.SetValue(d_info);
            a_data[Index_Current].DataInfomation.ValueUnit = "uA"; a_data[Index_Temperature].DataInfomation.ValueUnit = TemperatureUnit; a_data[Index_Humidity].DataInfomation.ValueUnit = "%RH";
            a_data[Index_Current].DataInfomation.ValueName = "電流"; a_data[Index_Temperature].DataInfomation.ValueName = "温度"; a_data[Index_Humidity].DataInfomation.ValueName = "湿度";
            a_data[Index_Current].DataInfomation.MaxValue = 120; a_data[Index_Current].DataInfomation.MinValue = -120;
            // The Fahrenheit limits are the Celsius limits converted: -50 ℃ is -58 °F and 100 ℃ is
            // 212 °F. Both settings therefore cover the same physical span.
            a_data[Index_Temperature].DataInfomation.MaxValue = isFahrenheit ? (212m) : (100m); a_data[Index_Temperature].DataInfomation.MinValue = isFahrenheit ? (-58m) : (-50);
            a_data[Index_Humidity].DataInfomation.MaxValue = 100; a_data[Index_Humidity].DataInfomation.MinValue = 0;
            a_data[Index_Current].DataInfomation.MinimumDigit = MinimumDigit_ACM; a_data[Index_Temperature].DataInfomation.MinimumDigit = MinimumDigit_TH; a_data[Index_Humidity].DataInfomation.MinimumDigit = MinimumDigit_TH;

            // Any array longer than three entries is treated as the inspection layout. In that
            // case it must have all seven entries, or indexing Index_OriginalHumidity throws.
            if (value_unit_titile.Length > Index_ACMRANGE)
            {
                // The four inspection-only series are the range value and the uncorrected current,
                // temperature and humidity. The uncorrected temperature keeps ℃ limits even in
                // Fahrenheit mode.
                a_data[Index_ACMRANGE].DataInfomation.SetValue(d_info); a_data[Index_OriginalCurrent].DataInfomation.SetValue(d_info); a_data[Index_OriginalTemperature].DataInfomation.SetValue(d_info); a_data[Index_OriginalHumidity].DataInfomation.SetValue(d_info);
                a_data[Index_ACMRANGE].DataInfomation.ValueUnit = ""; a_data[Index_OriginalCurrent].DataInfomation.ValueUnit = "uA"; a_data[Index_OriginalTemperature].DataInfomation.ValueUnit = "℃"; a_data[Index_OriginalHumidity].DataInfomation.ValueUnit = "%RH";
                a_data[Index_ACMRANGE].DataInfomation.ValueName = "ＡＣＭレンジ"; a_data[Index_OriginalCurrent].DataInfomation.ValueName = "電流補正前"; a_data[Index_OriginalTemperature].DataInfomation.ValueName = "温度補正前"; a_data[Index_OriginalHumidity].DataInfomation.ValueName = "湿度補正前";
                a_data[Index_ACMRANGE].DataInfomation.MaxValue = 4; a_data[Index_ACMRANGE].DataInfomation.MinValue = 1;
                a_data[Index_OriginalCurrent].DataInfomation.MaxValue = 120; a_data[Index_OriginalCurrent].DataInfomation.MinValue = -120;
                a_data[Index_OriginalTemperature].DataInfomation.MaxValue = 100; a_data[Index_OriginalTemperature].DataInfomation.MinValue = -50;
                a_data[Index_OriginalHumidity].DataInfomation.MaxValue = 100; a_data[Index_OriginalHumidity].DataInfomation.MinValue = 0;
                a_data[Index_ACMRANGE].DataInfomation.MinimumDigit = 0; a_data[Index_OriginalCurrent].DataInfomation.MinimumDigit = -8; a_data[Index_OriginalTemperature].DataInfomation.MinimumDigit = -5; a_data[Index_OriginalHumidity].DataInfomation.MinimumDigit = -5;
            }

            // The returned set holds no rows yet. Rows are added later, for example by
            // Compulsion_AddRealData through ACL20CTHAddOneData.
            return a_data;
        }
        /// <summary>ダウンロード済みデータ閲覧フォームを表示する</summary>
        public void Form_DownloadData_Show() { if (this.LogStickParameter.DownLoadData.DataCount > 0) this.GetDataForm(this.LogStickParameter.DownLoadData).Show(); }


        /// <summary>SingleDataに算出された測定値を追加</summary>
        public static void ACL20CTHAddOneData(Class_CorrectionValue CorrectionValue, Class_AllData ACMData, Class_OneACL10CTHReadData r_data)
        {
            // Current is added first, then temperature and humidity. Both parts read the same
            // r_data, so all series of one reading share its time.
            ACL20CTHAddOneData_ACM(CorrectionValue, ACMData, r_data);
            ACL20CTHAddOneData_TH_SHT3x(CorrectionValue, ACMData, r_data);
        }
        /// <summary>SingleDataに算出された測定値を追加（ACMのみ）</summary>
        public static void ACL20CTHAddOneData_ACM(Class_CorrectionValue CorrectionValue, Class_AllData ACMData, Class_OneACL10CTHReadData r_data)
        {
            // The shared helper in Class_ACL10CTHModule does the current calculation; this method
            // only chooses the target series.
            Class_ACL10CTHModule.AddOneData_ACM(CorrectionValue, ACMData[Index_Current], r_data);
            // In inspection mode the set must already have the seven-series layout. If
            // InspectionMode has been switched on since the set was created, Index_ACMRANGE is out
            // of range.
            if ((bool)Class_AppStatus.InspectionMode)
            {
                Class_ACL10CTHModule.AddOneData_ACMRange(ACMData[Index_ACMRANGE], r_data); Class_ACL10CTHModule.AddOneData_OriginalACM(ACMData[Index_OriginalCurrent], r_data);
            }
        }
        /// <summary>SHT3xで計算した温湿度の値をClass_AllDataに追加する</summary>
        public static void ACL20CTHAddOneData_TH_SHT3x(Class_CorrectionValue CorrectionValue, Class_AllData ACMData, Class_OneACL10CTHReadData r_data)
        {
            AddOneData_TH_SHT3x(CorrectionValue, ACMData[Index_Temperature], ACMData[Index_Humidity], r_data);
            // Inspection mode also records the uncorrected values alongside the corrected ones.
            if ((bool)Class_AppStatus.InspectionMode)
            {
                AddOneData_OriginalTH_SHT3x(ACMData[Index_OriginalTemperature], ACMData[Index_OriginalHumidity], r_data);
            }
        }
        /// <summary>
        /// Class_OneACL10CTHReadData情報から温度と湿度の値を算出してDataへ追加
        /// </summary>
        /// <param name="TempData"></param>
        /// <param name="HumiData"></param>
        /// <param name="r_data"></param>
        public static void AddOneData_TH_SHT3x(Class_CorrectionValue CorrectionValue, Class_Data TempData, Class_Data HumiData, Class_OneACL10CTHReadData r_data)
        {
            // Temperature and humidity rows share the read time and row type. A reading marked
            // Invalid therefore stays paired across both series.
            Class_DataRow TempRow = new Class_DataRow(), HumiRow = new Class_DataRow();
            TempRow.DateTime_ = HumiRow.DateTime_ = r_data.ReadDateTime; TempRow.DataType = HumiRow.DataType = r_data.DataType;

            // Raw sensor values are first turned into temperature and relative humidity. The order
            // of the steps that follow matters.
            double temp = Class_SHT3x.GetTemperature(r_data.SenTemp), humi = Class_SHT3x.GetRelativeHumidity(r_data.SenHumi);
            // Correction is applied to the Celsius value before rounding and before any Fahrenheit
            // conversion, so in this method correction coefficients always work in Celsius.
            temp = CorrectionValue.TEMP.GetConvValue(temp); humi = CorrectionValue.HUMI.GetConvValue(humi);
            // Rounding also happens before conversion, so a Fahrenheit value is the conversion of
            // an already rounded Celsius value, and no rounding follows it.
            temp = Class_ACL10CTHModule.GetResolutionRounding(temp, 0.01);
            humi = Class_ACL10CTHModule.GetResolutionRounding(humi, 0.03);
            if ((bool)Class_LogStickSetting.FahrenheitEnabled) temp = Tools.ToFahrenheit(temp);
            // If the computed value is NaN or infinite, the cast from double to decimal throws
            // OverflowException.
            TempRow.DataValue = (decimal)temp; HumiRow.DataValue = (decimal)humi;
            // Each row is added to its series through the + operator defined for Class_Data.
            TempData += TempRow; HumiData += HumiRow;
        }
        /// <summary>
        /// Class_OneACL10CTHReadData情報から温度と湿度の値を算出(補正前の生データ)してDataへ追加
        /// </summary>
        /// <param name="TempData"></param>
        /// <param name="HumiData"></param>
        /// <param name="r_data"></param>
        public static void AddOneData_OriginalTH_SHT3x(Class_Data TempData, Class_Data HumiData, Class_OneACL10CTHReadData r_data)
        {
            // Uses the same time and type as the corrected rows, so the inspection columns line up
            // with them.
            Class_DataRow TempRow = new Class_DataRow(), HumiRow = new Class_DataRow();
            TempRow.DateTime_ = HumiRow.DateTime_ = r_data.ReadDateTime; TempRow.DataType = HumiRow.DataType = r_data.DataType;
            // No correction, rounding or Fahrenheit conversion is applied here, which is why the
            // uncorrected temperature column is fixed to ℃.
            TempRow.DataValue = (decimal)Class_SHT3x.GetTemperature(r_data.SenTemp); HumiRow.DataValue = (decimal)Class_SHT3x.GetRelativeHumidity(r_data.SenHumi);
            TempData += TempRow; HumiData += HumiRow;
        }
        /// <summary>接続確認</summary>
        public bool ConectCheck(Class_FT232R_Status fs, bool pdf_enabled)
        {
            // PDF_Save is stored before the port is tried, so it changes even when the check
            // fails.
            LogStickParameter.HardInfomation.PDF_Save = pdf_enabled;

            try
            {
                // fs.PortNumber is turned into port settings by an explicit cast. A failure here
                // lands in the catch and returns false.
                Class_SerialPortSettings com = (Class_SerialPortSettings)fs.PortNumber;

                // The port is opened at 115200 baud, and whether it opened is then checked through
                // PortIsOpen.
                Class_CommunicationUnit.PortOpen(com.GetCommunicationSerialPort(115200));
                if (!Class_CommunicationUnit.PortIsOpen) return false;

                // A device is accepted only if it answers CommandACL10CTH_00 and reports firmware
                // below 1.02. The port stays open and its settings are kept for DetachCheck.
                if (this.Compulsion_GetConnectHardName()) 
                {
                    this.ComSettings = com;
                    return true;
                }
                // A device that answers but is rejected gets the port closed, and ComSettings
                // keeps its previous value.
                Class_CommunicationUnit.PortClose();
            }
            catch { }
            // Any exception, as well as a rejected device, ends in false.
            return false;
        }

        /// <summary>抜けチェック</summary>
        public bool DetachCheck() 
        {
            // With no accepted device this reports detached, so callers see true before any
            // successful ConectCheck.
            if (this.ComSettings == null) return true;

            // Checks only whether the port still exists, by its name; the device itself is not
            // queried.
            bool com_not_exist = !Control_SafeSerialPort.ComPortExistCheck((string)this.ComSettings);
            // Once ComSettings is cleared, later calls return true at once, even if the same port
            // comes back.
            if (com_not_exist) this.ComSettings = null;
            return com_not_exist;
        }

        /// <summary>接続確認</summary>
        public bool Compulsion_GetConnectHardName()
        {
            // Builds the same CommandACL10CTH_00 command that starts GetCommandPack_Infomation,
            // but runs it alone. The version check below then reads HardInfomation from
            // LogStickParameter.
            Class_AllCommunicationParameter a_data = (Class_AllCommunicationParameter)(Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_00.GetCommand_(this.LogStickParameter, MODEL_NAME, PDF_MODEL_NAME, COMMAND_MODEL_NAME);

            Class_CommunicationUnit.Start_Compulsion(a_data);
            if (!a_data.CompletedNormally) return false; //↓取得した対象機種名が一致するか
            //↓Ver1.02以上は対象外
            if (LogStickParameter.HardInfomation.Version_ >= 1.02m) return false;

            // Reached only when the exchange completed normally and Version_ is below 1.02. For
            // example 1.01 is accepted, while 1.02 itself is refused.
            return true;
        }

        /// <summary>単発測定データを取得＆LogStickParameter.RealTimeDataに追加</summary>
        public void Compulsion_AddRealData(DateTime MeasurementTime)
        {
            // r_data is filled by the three commands of the pack. It carries the caller's
            // measurement time, not a time taken from the reply.
            Class_OneACL10CTHReadData r_data = new Class_OneACL10CTHReadData(); r_data.ReadDateTime = MeasurementTime;
            // The three read commands share r_data and run as one pack, so a single
            // CompletedNormally decides the row type for all series.
            Class_AllCommunicationParameter pack = new Class_AllCommunicationParameter() + (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_31.GetCommand_(r_data) + (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_32.GetCommand_(r_data) + (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_33.GetCommand_(r_data);

            // A failed exchange still adds a row marked Invalid, so every measurement time gets
            // a row in the realtime series.
            Class_CommunicationUnit.Start_Compulsion(pack); r_data.DataType = pack.CompletedNormally ? ENUM_DataListRowType.Value : ENUM_DataListRowType.Invalid;
            // Rows go into RealTimeData, which RefreshRealTimeData must already have created with
            // the current inspection layout.
            ACL20CTHAddOneData(LogStickParameter.CorrectionValue, LogStickParameter.RealTimeData, r_data);
        }

        /// <summary>情報取得キューに入れます</summary>
        public void AddQueue_GetInfomation(ComminicationCompletedEventHandler _EventHandler_, Enum_Priority pri)
        {
            // Unlike the other queue methods, which use Enum_Priority.High or the progress queue,
            // this one takes its priority from the caller.
            Class_AllCommunicationParameter pack = this.GetCommandPack_Infomation(this.LogStickParameter);
            // The handler is optional; passing null queues the pack with no completion callback.
            if (_EventHandler_ != null) pack.ComminicationCompleted += _EventHandler_;
            //↓情報取得キューに入れる
            CommunicationQueue.AddQueue(pack, pri);
        }

        /// <summary>ダウンロードキューに入れます</summary>
        public void AddQueue_DownLoad(ComminicationCompletedEventHandler _EventHandler_)
        {
            // Recreates the download series before queuing. Rows from an earlier download are
            // dropped, and the new set uses the current interval, start time and inspection
            // layout.
            this.RefreshDownloadData();
            // Current comes through CommandACL10CTH_21 into Index_Current, and temperature and
            // humidity through CommandACL20CTH_24 into their two indices. These indices must match
            // the series that RefreshDownloadData built.
            Class_AllCommunicationParameter pack = new Class_AllCommunicationParameter()
                + CommandACL10CTH_21.Get_Communication_Parameter(this.LogStickParameter, Index_Current)
                + CommandACL20CTH_24.Get_Communication_Parameter(this.LogStickParameter, Index_Temperature, Index_Humidity);
            if (_EventHandler_ != null) pack.ComminicationCompleted += _EventHandler_;
            //↓情報取得キューに入れる
            CommunicationQueue.AddQueueWithProgress(pack, "ダウンロード");
        }
        /// <summary>ダウンロード済フラグセットキューに入れます</summary>
        public void AddQueue_SetDownloadedFlag(ComminicationCompletedEventHandler _EventHandler_)
        {
            // A single-command pack, queued at high priority.
            Class_AllCommunicationParameter pack = (Class_AllCommunicationParameter)(Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_48.GetCommand_(this.LogStickParameter);
            if (_EventHandler_ != null) pack.ComminicationCompleted += _EventHandler_;
            //↓情報取得キューに入れる
            CommunicationQueue.AddQueue(pack, Enum_Priority.High);
        }
        /// <summary>記録停止キューに入れます</summary>
        public void AddQueue_RecStop(ComminicationCompletedEventHandler _EventHandler_)
        {
            Class_AllCommunicationParameter pack = new Class_AllCommunicationParameter();
            pack = (Class_AllCommunicationParameter)(Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_17.GetCommand_(this.LogStickParameter);
            // The information commands follow the stop command in the same pack, so
            // LogStickParameter is read again after the stop.
            pack += this.GetCommandPack_Infomation(this.LogStickParameter);
            if (_EventHandler_ != null) pack.ComminicationCompleted += _EventHandler_;
            //↓情報取得キューに入れる
            CommunicationQueue.AddQueue(pack, Enum_Priority.High);
        }
        /// <summary>クロック値をキューに入れます</summary>
        public void AddQueue_SetClock(Class_LogStickParameter _SetParameter_, ComminicationCompletedEventHandler _EventHandler_)
        {
            Class_AllCommunicationParameter pack = new Class_AllCommunicationParameter();
            // CommandACL10CTH_01 takes both the current parameter and the requested one.
            // AddQueue_RecStart and AddQueue_ReserveStart include the same command.
            pack += (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_01.GetCommand_(this.LogStickParameter, _SetParameter_);
            if (_EventHandler_ != null) pack.ComminicationCompleted += _EventHandler_;
            //↓キューに入れる
            CommunicationQueue.AddQueue(pack, Enum_Priority.High);
        }
        /// <summary>認識名称をキューに入れます</summary>
        public void AddQueue_SetIdentificationName(Class_LogStickParameter _SetParameter_, ComminicationCompletedEventHandler _EventHandler_)
        {
            Class_AllCommunicationParameter pack = new Class_AllCommunicationParameter();
            // CommandACL10CTH_46, used alone here, is also the first command of both start packs.
            pack += (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_46.GetCommand_(this.LogStickParameter, _SetParameter_);
            if (_EventHandler_ != null) pack.ComminicationCompleted += _EventHandler_;
            //↓キューに入れる
            CommunicationQueue.AddQueue(pack, Enum_Priority.High);
        }
        /// <summary>RecModeキューに入れます</summary>
        public void AddQueue_SetRecMode(Class_LogStickParameter _SetParameter_, ComminicationCompletedEventHandler _EventHandler_)
        {
            Class_AllCommunicationParameter pack = new Class_AllCommunicationParameter();
            // CommandACL10CTH_43, used alone here, is also the second command of both start packs.
            pack += (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_43.GetCommand_(this.LogStickParameter, _SetParameter_);
            if (_EventHandler_ != null) pack.ComminicationCompleted += _EventHandler_;
            //↓キューに入れる
            CommunicationQueue.AddQueue(pack, Enum_Priority.High);
        }
        /// <summary>記録開始キューに入れます</summary>
        public void AddQueue_RecStart(Class_LogStickParameter _SetParameter_, ComminicationCompletedEventHandler _EventHandler_)
        {
            Class_AllCommunicationParameter pack = new Class_AllCommunicationParameter();
            // Starting a recording first sends the identification name (46), the recording mode
            // (43), 7E and the clock (01). This prefix is the same as in AddQueue_ReserveStart.
            // Then 11, 42 and 13 follow.
            pack += (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_46.GetCommand_(this.LogStickParameter, _SetParameter_);
            pack += (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_43.GetCommand_(this.LogStickParameter, _SetParameter_);
            pack += (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_7E.GetCommand_(this.LogStickParameter, _SetParameter_);
            pack += (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_01.GetCommand_(this.LogStickParameter, _SetParameter_);
            pack += (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_11.GetCommand_(this.LogStickParameter, _SetParameter_);
            // These last two commands are built from the current parameter only, not from
            // _SetParameter_.
            pack += (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_42.GetCommand_(this.LogStickParameter);
            pack += (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_13.GetCommand_(this.LogStickParameter);
            if (_EventHandler_ != null) pack.ComminicationCompleted += _EventHandler_;
            //↓キューに入れる
            CommunicationQueue.AddQueue(pack, Enum_Priority.High);
        }
        /// <summary>記録開始予約キューに入れます</summary>
        public void AddQueue_ReserveStart(Class_LogStickParameter _SetParameter_, ComminicationCompletedEventHandler _EventHandler_)
        {
            Class_AllCommunicationParameter pack = new Class_AllCommunicationParameter();
            // Reservation shares the first four commands with AddQueue_RecStart. It then uses 14
            // and 16 instead of 11, 42 and 13, and ends with the full information pack, so
            // LogStickParameter is read again afterward.
            pack += (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_46.GetCommand_(this.LogStickParameter, _SetParameter_);
            pack += (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_43.GetCommand_(this.LogStickParameter, _SetParameter_);
            pack += (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_7E.GetCommand_(this.LogStickParameter, _SetParameter_);
            pack += (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_01.GetCommand_(this.LogStickParameter, _SetParameter_);
            pack += (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_14.GetCommand_(this.LogStickParameter, _SetParameter_);
            pack += (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_16.GetCommand_(this.LogStickParameter, _SetParameter_);
            pack += this.GetCommandPack_Infomation(this.LogStickParameter);
            if (_EventHandler_ != null) pack.ComminicationCompleted += _EventHandler_;
            //↓キューに入れる
            CommunicationQueue.AddQueue(pack, Enum_Priority.High);
        }

        /// <summary/>
        public void AddQueue_RecStart(Class_LogStickParameter _SetParameter_, ComminicationCompletedEventHandler _EventHandler_, int ch) { this.AddQueue_RecStart(_SetParameter_, _EventHandler_); }
        /// <summary/>
        public void AddQueue_ReserveStart(Class_LogStickParameter _SetParameter_, ComminicationCompletedEventHandler _EventHandler_, int ch) { this.AddQueue_ReserveStart(_SetParameter_, _EventHandler_); }

        #region クラウドオプション

        public void AddQueue_SetCloudMode(Class_LogStickParameter _SetParameter_, ComminicationCompletedEventHandler _EventHandler_) { }

        #endregion


        #region 無線オプション

        /// <summary>
        /// 無線通信機能 - 登録解除
        /// </summary>
        public void AddQueue_WLClearRegistration(ComminicationCompletedEventHandler _EventHandler_)
        {
            Class_AllCommunicationParameter pack = new Class_AllCommunicationParameter();
            // One command at high priority. Unlike AddQueue_RecStop, no information pack is
            // appended.
            pack += (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL31CTH_57.GetCommand_(this.LogStickParameter);
            
            if (_EventHandler_ != null) pack.ComminicationCompleted += _EventHandler_;
            
            CommunicationQueue.AddQueue(pack, Enum_Priority.High);
        }
        /// <summary/>
        public void AddQueue_RightAwayUpload(ComminicationCompletedEventHandler _EventHandler_) { }
        /// <summary/>
        public void AddQueue_SetPANID(Class_LogStickParameter _SetParameter_, ComminicationCompletedEventHandler _EventHandler_)
        {
            Class_AllCommunicationParameter pack = new Class_AllCommunicationParameter();
            // The value comes from _SetParameter_ through CommandACL31CTH_53, as a single
            // high-priority command.
            pack += (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL31CTH_53.GetCommand_(this.LogStickParameter, _SetParameter_);
            
            if (_EventHandler_ != null) pack.ComminicationCompleted += _EventHandler_;
            
            CommunicationQueue.AddQueue(pack, Enum_Priority.High);
        }
        #endregion

        /// <summary>初期化</summary>
        public void AddQueue_InitAll() { CommunicationQueue.AddQueue(new Class_AllCommunicationParameter() + (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_INITALL.GetCommand_(LogStickParameter), Enum_Priority.High); }
        /// <summary>補正係数を設定する</summary>
        public void AddQueue_SetCorrectionValue(Class_LogStickParameter _SetParameter_, ComminicationCompletedEventHandler _EventHandler_)
        {
            Class_AllCommunicationParameter pack = new Class_AllCommunicationParameter();
            // Six commands built from _SetParameter_ go into one pack, so they share one
            // completion callback and one queue entry.
            pack += (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_70.GetCommand_(LogStickParameter, _SetParameter_);
            pack += (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_72.GetCommand_(LogStickParameter, _SetParameter_);
            pack += (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_74.GetCommand_(LogStickParameter, _SetParameter_);
            pack += (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_76.GetCommand_(LogStickParameter, _SetParameter_);
            pack += (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_7A.GetCommand_(LogStickParameter, _SetParameter_);
            pack += (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_7C.GetCommand_(LogStickParameter, _SetParameter_);
            if (_EventHandler_ != null) pack.ComminicationCompleted += _EventHandler_;
            //↓キューに入れる
            CommunicationQueue.AddQueue(pack, Enum_Priority.High);
        }
        /// <summary>自動ゼロ点補正開始キューに入れます</summary>
        public void AddQueue_AutomaticZeroCorrection(int ch, ComminicationCompletedEventHandler _EventHandler_) { }


        /// <summary>電池交換回数を設定する</summary>
        public void AddQueue_SetBatteryCount(Class_LogStickParameter _SetParameter_, ComminicationCompletedEventHandler _EventHandler_)
        {
            Class_AllCommunicationParameter pack = new Class_AllCommunicationParameter();
            // The count comes from _SetParameter_. The information rows show it only in inspection
            // mode.
            pack += (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_51.GetCommand_(this.LogStickParameter, _SetParameter_);
            if (_EventHandler_ != null) pack.ComminicationCompleted += _EventHandler_;
            //↓キューに入れる
            CommunicationQueue.AddQueue(pack, Enum_Priority.High);
        }


        /// <summary>GetInfomationCommand</summary>
        private Class_AllCommunicationParameter GetCommandPack_Infomation(Class_LogStickParameter BaseParameter)
        {
            // One pack of twenty-four commands, all built against BaseParameter.
            // AddQueue_GetInfomation, AddQueue_RecStop and AddQueue_ReserveStart use it.
            return new Class_AllCommunicationParameter()
                + (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_00.GetCommand_(BaseParameter, MODEL_NAME, PDF_MODEL_NAME, COMMAND_MODEL_NAME)
                + (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_02.GetCommand_(BaseParameter)
                + (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_12.GetCommand_(BaseParameter)
                + (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_13.GetCommand_(BaseParameter)
                + (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_15.GetCommand_(BaseParameter)
                + (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_23.GetCommand_(BaseParameter)
                + (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_42.GetCommand_(BaseParameter)
                + (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_44.GetCommand_(BaseParameter)
                + (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL20CTH_45.GetCommand_(BaseParameter)
                + (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_47.GetCommand_(BaseParameter)
                + (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_49.GetCommand_(BaseParameter)
                + (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_50.GetCommand_(BaseParameter)
                + (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_7F.GetCommand_(BaseParameter)

                + (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL20CTH_4A.GetCommand_(BaseParameter)
                
                + (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_52.GetCommand_(BaseParameter)
                
                + (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_71.GetCommand_(BaseParameter)
                + (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_73.GetCommand_(BaseParameter)
                + (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_75.GetCommand_(BaseParameter)
                + (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_77.GetCommand_(BaseParameter)
                + (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_79.GetCommand_(BaseParameter)
                + (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_7B.GetCommand_(BaseParameter)
                + (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_7D.GetCommand_(BaseParameter)


                + (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL31CTH_54.GetCommand_(BaseParameter)
                + (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL31CTH_56.GetCommand_(BaseParameter);
        }

        /// <summary>表示用Class_Infomation</summary>
        public Class_Infomation Infomation
        {
            get
            {
                // Built fresh on every get from the current LogStickParameter. Order: hardware,
                // battery and status rows, blank, name, blank, recording block, reservation rows,
                // blank, registration. The recording block and the reservation rows are chosen by
                // status so that they exclude each other.
                return new Class_Infomation()
                    + this.OneInfomationRow_ModelName + this.OneInfomationRow_FirmwareVersion
                    + this.OneInfomationRow_BatteryLevel_External
                    + this.OneInfomationRow_BatteryLevel_Internal
                    + this.OneInfomationRow_BatteryError
                    + this.OneInfomationRow_BatteryCount
                    + this.OneInfomationRow_Status
                    + Class_InfomationRow.Empty
                    + this.OneInfomationRow_RecognitionName
                    + Class_InfomationRow.Empty

                    + this.Infomation_RecCondition    //記録中・記録停止中(中断前・終了)
                    + this.OneInfomationRow_Rec_RecReservedInterval
                    + this.OneInfomationRow_Rec_RecReservedStartDateTime

                    + Class_InfomationRow.Empty
                    + this.OneInfomationRow_WLRegistered
                    ;
            }
        }
        /// <summary>記録状態を表示するClass_Infomationの取得</summary>
        private Class_Infomation Infomation_RecCondition
        {
            get
            {
                // Nothing is shown before the information has been read, that is, while ReadFlag
                // is false.
                if (!LogStickParameter.ReadFlag) return null;

                // Recording, standby and finished fall through to build the block, as does any
                // status not named here. Only a reservation returns null.
                switch (LogStickParameter.Status_)
                {
                    case Class_ParameterStat.Recording_: //記録中
                    case Class_ParameterStat.StandBy:    //中断
                    case Class_ParameterStat.Finished: //記録終了
                        break;
                    case Class_ParameterStat.Reservation_: //記録予約中
                        return null;
                }

                // When no start time exists, the interval and point-count rows drop out, while the
                // start-time row still shows its placeholder.
                return new Class_Infomation()
                    + this.OneInfomationRow_RecData_Interval
                    + this.OneInfomationRow_RecData_RecPoint
                    + this.OneInfomationRow_RecData_RecDateTime
                    + Class_InfomationRow.Empty
                    + this.OneInfomationRow_LoopCount
                    + this.OneInfomationRow_RecdataFirstDateTime
                    + this.OneInfomationRow_RecEndDateTime
                    + this.OneInfomationRow_RecData_Warning
                    ;
            }
        }
        /// <summary>機種名を表示するための行を取得</summary>
        private Class_InfomationRow OneInfomationRow_ModelName
        {
            get
            {
                try
                {
                    // Each of these display getters returns null until ReadFlag is set. If reading
                    // a value throws, it returns a row with no cells instead.
                    if (!LogStickParameter.ReadFlag) return null;

                    Class_InfomationCell Cell11 = new Class_InfomationCell("機種名", Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleRight);
                    Color c = Color.Black;
                    Class_InfomationCell Cell12 = new Class_InfomationCell(LogStickParameter.HardInfomation.ModelName
                        , Color.Empty, c, DataGridViewContentAlignment.MiddleLeft);

                    return new Class_InfomationRow(new Class_InfomationCell[] { Cell11, Cell12, });
                }
                catch (Exception) { }
                // The fallback row, with no cells, used after an exception.
                return new Class_InfomationRow(new Class_InfomationCell[0]);
            }
        }

        /// <summary>ファームウェアバージョンを表示するための行を取得</summary>
        private Class_InfomationRow OneInfomationRow_FirmwareVersion
        {
            get
            {
                try
                {
                    if (!LogStickParameter.ReadFlag) return null;

                    Class_InfomationCell Cell11 = new Class_InfomationCell("ﾌｧｰﾑｳｪｱﾊﾞｰｼﾞｮﾝ", Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleRight);
                    Color c = Color.Black;
                    Class_InfomationCell Cell12 = new Class_InfomationCell(LogStickParameter.HardInfomation.VersionStr
                        , Color.Empty, c, DataGridViewContentAlignment.MiddleLeft);

                    return new Class_InfomationRow(new Class_InfomationCell[] { Cell11, Cell12, });
                }
                catch (Exception) { }
                return new Class_InfomationRow(new Class_InfomationCell[0]);
            }
        }

        /// <summary>測定用電池電圧を表示するための行を取得</summary>
        private Class_InfomationRow OneInfomationRow_BatteryLevel_External
        {
            get
            {
                try
                {
                    if (!LogStickParameter.ReadFlag) return null;

                    Class_InfomationCell Cell11 = new Class_InfomationCell("測定用電池電圧", Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleRight);
                    Color c = Color.Black;
                    // BatteryOK needs more than ExternalVoltageLimit (2.5 V), so a reading of
                    // exactly 2.5 V is shown in red.
                    if (!this.BatteryOK) c = Color.Red;
                    // Shown to one decimal place; for example 3.04 becomes "3.0V".
                    Class_InfomationCell Cell12 = new Class_InfomationCell(LogStickParameter.BatteryLevel.ToString("0.0") + "V", Color.Empty, c, DataGridViewContentAlignment.MiddleLeft);

                    return new Class_InfomationRow(new Class_InfomationCell[] { Cell11, Cell12, });
                }
                catch (Exception) { }
                return new Class_InfomationRow(new Class_InfomationCell[0]);
            }
        }
        /// <summary>内部電池電圧を表示するための行を取得</summary>
        private Class_InfomationRow OneInfomationRow_BatteryLevel_Internal
        {
            get
            {
                try
                {
                    if (!LogStickParameter.ReadFlag) return null;

                    Class_InfomationCell Cell11 = new Class_InfomationCell("内部電池電圧", Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleRight);
                    Color c = Color.Black;
                    // InternalBatteryOK needs more than 4.5 V, so a reading of exactly 4.5 V is
                    // shown in red.
                    if (!this.InternalBatteryOK) c = Color.Red;
                    Class_InfomationCell Cell12 = new Class_InfomationCell(LogStickParameter.BatteryLevel_Internal.ToString("0.0") + "V", Color.Empty, c, DataGridViewContentAlignment.MiddleLeft);

                    return new Class_InfomationRow(new Class_InfomationCell[] { Cell11, Cell12, });
                }
                catch (Exception) { }
                return new Class_InfomationRow(new Class_InfomationCell[0]);
            }
        }
        /// <summary>記録開始が出来ないレベルの状態だった場合に表示用Class_InfomationRow</summary>
        private Class_InfomationRow OneInfomationRow_BatteryError
        {
            get
            {
                try
                {
                    if (!LogStickParameter.ReadFlag) return null;

                    // The row appears only when recording cannot start: external voltage at or
                    // below 2.5 V, internal voltage at or below 4.5 V, or a status that reports
                    // LowVoltage.
                    if (this.RecStartOK) return null;

                    Class_InfomationCell Cell11 = new Class_InfomationCell("", Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleRight);
                    Color c = Color.Red;
                    Class_InfomationCell Cell12 = new Class_InfomationCell("電池異常を検出しました。電池を交換してください。", Color.Empty, c, DataGridViewContentAlignment.MiddleLeft);

                    return new Class_InfomationRow(new Class_InfomationCell[] { Cell11, Cell12, });
                }
                catch (Exception) { }
                return new Class_InfomationRow(new Class_InfomationCell[0]);
            }
        }

        /// <summary>電池交換回数を表示するための行を取得</summary>
        private Class_InfomationRow OneInfomationRow_BatteryCount
        {
            get
            {
                // Unlike the neighbouring getters this one has no try block, so an exception here
                // propagates to Infomation.
                if (!LogStickParameter.ReadFlag) return null;
                // The battery count is shown in inspection mode only.
                if (!Class_AppStatus.InspectionMode) return null;

                Class_InfomationCell Cell11 = new Class_InfomationCell("電圧使用回数", Color.Empty, Color.DarkViolet, DataGridViewContentAlignment.MiddleRight);
                Class_InfomationCell Cell12 = new Class_InfomationCell(LogStickParameter.CountOfInternalBattery.ToString(), Color.Empty, Color.DarkViolet, DataGridViewContentAlignment.MiddleLeft);
                return new Class_InfomationRow(new Class_InfomationCell[] { Cell11, Cell12, });
            }
        }

        /// <summary>ループ回数を表示するための行を取得</summary>
        private Class_InfomationRow OneInfomationRow_LoopCount
        {
            get
            {
                try
                {
                    if (!LogStickParameter.ReadFlag) return null;

                    // Shown only when LoopCount is 1 or more.
                    if (this.LogStickParameter.RecCondition.LoopCount <= 0) return null;

                    Class_InfomationCell Cell11 = new Class_InfomationCell("ループ回数", Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleRight);
                    Color c = Color.Black;
                    Class_InfomationCell Cell12 = new Class_InfomationCell(this.LogStickParameter.RecCondition.LoopCount.ToString() + "回", Color.Empty, c, DataGridViewContentAlignment.MiddleLeft);
                    return new Class_InfomationRow(new Class_InfomationCell[] { Cell11, Cell12, });
                }
                catch (Exception) { }
                return new Class_InfomationRow(new Class_InfomationCell[0]);
            }
        }

        /// <summary>親機に登録されているかどうかを表示するための行を取得</summary>
        private Class_InfomationRow OneInfomationRow_WLRegistered
        {
            get
            {
                try
                {
                    if (!LogStickParameter.ReadFlag) return null;

                    Class_InfomationCell Cell11 = new Class_InfomationCell("親機登録", Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleRight);
                    // WLRegistered chooses between the registered and unregistered texts.
                    var CellText = LogStickParameter.WLRegistered ? "登録済み" : "未登録";
                    Class_InfomationCell Cell12 = new Class_InfomationCell(CellText, Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleLeft);

                    return new Class_InfomationRow(new Class_InfomationCell[] { Cell11, Cell12, });
                }
                catch (Exception) { }
                return new Class_InfomationRow(new Class_InfomationCell[0]);
            }
        }

        /// <summary>先頭記録日時を表示するための行を取得</summary>
        private Class_InfomationRow OneInfomationRow_RecdataFirstDateTime
        {
            get
            {
                try
                {
                    // The first record time appears only when LoopCount is above 0. This getter
                    // does not check ReadFlag.
                    if (this.LogStickParameter.RecCondition.LoopCount <= 0) return null;

                    Class_InfomationCell Cell11 = new Class_InfomationCell("先頭記録日時", Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleRight);
                    string DateTimeStr = "";
                    // Ticks of 0, the default DateTime, means no time was read, and a dashed
                    // placeholder is shown instead.
                    if (LogStickParameter.RecCondition.RecdataFirstDateTime.Ticks == 0) DateTimeStr = "--/--/-- --:--:--";
                    else DateTimeStr = LogStickParameter.RecCondition.RecdataFirstDateTime.ToString("yyyy/MM/dd HH:mm:ss");
                    Color c = Color.Black;
                    Class_InfomationCell Cell12 = new Class_InfomationCell(DateTimeStr, Color.Empty, c, DataGridViewContentAlignment.MiddleLeft);

                    return new Class_InfomationRow(new Class_InfomationCell[] { Cell11, Cell12, });
                }
                catch (Exception) { }
                return new Class_InfomationRow(new Class_InfomationCell[0]);
            }
        }
        /// <summary>最終記録日時を表示するための行を取得</summary>
        private Class_InfomationRow OneInfomationRow_RecEndDateTime
        {
            get
            {
                try
                {
                    // The end time appears whenever RecPoint is above 0. The time itself can still
                    // be the default and then shows the placeholder.
                    if (this.LogStickParameter.RecCondition.RecPoint <= 0) return null;

                    Class_InfomationCell Cell11 = new Class_InfomationCell("最終記録日時", Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleRight);
                    string DateTimeStr = "";
                    if (LogStickParameter.RecCondition.RecEndDateTime.Ticks == 0) DateTimeStr = "--/--/-- --:--:--";
                    else DateTimeStr = LogStickParameter.RecCondition.RecEndDateTime.ToString("yyyy/MM/dd HH:mm:ss");
                    Color c = Color.Black;
                    Class_InfomationCell Cell12 = new Class_InfomationCell(DateTimeStr, Color.Empty, c, DataGridViewContentAlignment.MiddleLeft);

                    return new Class_InfomationRow(new Class_InfomationCell[] { Cell11, Cell12, });
                }
                catch (Exception) { }
                return new Class_InfomationRow(new Class_InfomationCell[0]);
            }
        }

        /// <summary>動作状態を表示するための行を取得</summary>
        private Class_InfomationRow OneInfomationRow_Status
        {
            get
            {
                try
                {
                    string s = "";
                    // While recording, the label cell stays empty; every other status gets the
                    // label.
                    if (LogStickParameter.Status_ == Class_ParameterStat.Recording_) s = "";
                    else s = "動作状態";
                    Class_InfomationCell Cell11 = new Class_InfomationCell(s, Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleRight);
                    Color c = Color.Black;
                    // Both the text colour and the text come from the status object.
                    c = LogStickParameter.Status_.StatForeColor;
                    Class_InfomationCell Cell12 = new Class_InfomationCell(LogStickParameter.Status_.StarInfo, Color.Empty, c, DataGridViewContentAlignment.MiddleLeft);

                    return new Class_InfomationRow(new Class_InfomationCell[] { Cell11, Cell12, });
                }
                catch (Exception) { }
                return new Class_InfomationRow(new Class_InfomationCell[0]);
            }
        }

        /// <summary>認識名称を表示するための行を取得</summary>
        private Class_InfomationRow OneInfomationRow_RecognitionName
        {
            get
            {
                try
                {
                    if (!LogStickParameter.ReadFlag) return null;

                    Class_InfomationCell Cell11 = new Class_InfomationCell("認識名称", Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleRight);
                    Color c = Color.Black;
                    Class_InfomationCell Cell12 = new Class_InfomationCell(LogStickParameter.RecognitionName, Color.Empty, c, DataGridViewContentAlignment.MiddleLeft);

                    return new Class_InfomationRow(new Class_InfomationCell[] { Cell11, Cell12, });
                }
                catch (Exception) { }
                return new Class_InfomationRow(new Class_InfomationCell[0]);
            }
        }

        /// <summary>記録開始日時を表示するための行を取得</summary>
        private Class_InfomationRow OneInfomationRow_Rec_RecReservedStartDateTime
        {
            get
            {
                try
                {
                    if (!LogStickParameter.ReadFlag) return null;

                    // Reserved start and interval appear only outside recording, standby and
                    // finished. This is the reverse of the recording block in
                    // Infomation_RecCondition.
                    switch (LogStickParameter.Status_)
                    {
                        case Class_ParameterStat.Recording_:
                        case Class_ParameterStat.StandBy:
                        case Class_ParameterStat.Finished:
                            return null;
                    }

                    Class_InfomationCell Cell11 = new Class_InfomationCell("記録開始日時", Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleRight);
                    Color c = Color.Black;
                    // Only the day, hour and minute are shown; month and year are left out.
                    Class_InfomationCell Cell12 = new Class_InfomationCell(LogStickParameter.ReservedDateTime.ToString(@"dd日　HH時　mm分"), Color.Empty, c, DataGridViewContentAlignment.MiddleLeft);

                    return new Class_InfomationRow(new Class_InfomationCell[] { Cell11, Cell12, });
                }
                catch (Exception) { }
                return new Class_InfomationRow(new Class_InfomationCell[0]);
            }
        }
        /// <summary>記録間隔を表示するための行を取得</summary>
        private Class_InfomationRow OneInfomationRow_Rec_RecReservedInterval
        {
            get
            {
                if (!LogStickParameter.ReadFlag) return null;

                switch (LogStickParameter.Status_)
                {
                    case Class_ParameterStat.Recording_:
                    case Class_ParameterStat.StandBy:
                    case Class_ParameterStat.Finished:
                        return null;
                }

                Class_InfomationCell Cell11 = new Class_InfomationCell("記録間隔", Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleRight);
                Color c = Color.Black;
                Class_InfomationCell Cell12 = new Class_InfomationCell(LogStickParameter.ReservedInterval.String_J, Color.Empty, c, DataGridViewContentAlignment.MiddleLeft);

                return new Class_InfomationRow(new Class_InfomationCell[] { Cell11, Cell12, });
            }
        }

        /// <summary>記録間隔を表示するための行を取得</summary>
        private Class_InfomationRow OneInfomationRow_RecData_Interval
        {
            get
            {
                // A start time with Ticks of 0 means recording has no start time, so no interval
                // row is produced.
                if (LogStickParameter.RecCondition.RecStartDateTime.Ticks == 0) return null;

                Class_InfomationCell Cell11 = new Class_InfomationCell("記録間隔", Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleRight);
                Color c = Color.Black;
                Class_InfomationCell Cell12 = new Class_InfomationCell(LogStickParameter.RecCondition.Interval.String_J, Color.Empty, c, DataGridViewContentAlignment.MiddleLeft);

                return new Class_InfomationRow(new Class_InfomationCell[] { Cell11, Cell12, });
            }
        }

        /// <summary>記録開始日時を表示するための行を取得</summary>
        private Class_InfomationRow OneInfomationRow_RecData_RecDateTime
        {
            get
            {
                try
                {
                    Class_InfomationCell Cell11 = new Class_InfomationCell("記録開始日時", Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleRight);
                    string DateTimeStr = "";
                    // Unlike the interval and point-count rows, this row stays and shows a
                    // placeholder when there is no start time.
                    if (LogStickParameter.RecCondition.RecStartDateTime.Ticks == 0) DateTimeStr = "--/--/-- --:--:--";
                    else
                        DateTimeStr = LogStickParameter.RecCondition.RecStartDateTime.ToString("yyyy/MM/dd HH:mm:ss");
                    Color c = Color.Black;
                    Class_InfomationCell Cell12 = new Class_InfomationCell(DateTimeStr, Color.Empty, c, DataGridViewContentAlignment.MiddleLeft);

                    return new Class_InfomationRow(new Class_InfomationCell[] { Cell11, Cell12, });
                }
                catch (Exception) { }
                return new Class_InfomationRow(new Class_InfomationCell[0]);
            }
        }

        /// <summary>記録点数を表示するための行を取得</summary>
        private Class_InfomationRow OneInfomationRow_RecData_RecPoint
        {
            get
            {
                // Shares the no-start-time check with the interval row, so both appear or vanish
                // together.
                if (LogStickParameter.RecCondition.RecStartDateTime.Ticks == 0) return null;

                Class_InfomationCell Cell11 = new Class_InfomationCell("記録点数", Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleRight);
                int c = LogStickParameter.RecCondition.RecPoint;

                Class_InfomationCell Cell12 = new Class_InfomationCell(c.ToString() + "点", Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleLeft);

                return new Class_InfomationRow(new Class_InfomationCell[] { Cell11, Cell12, });
            }
        }

        /// <summary>記録終了時異常が存在する場合はメッセージを表示する</summary>
        private Class_InfomationRow OneInfomationRow_RecData_Warning
        {
            get
            {
                // Shown only when the status reports that recording stopped because of a battery
                // error.
                if (!LogStickParameter.Status_.BatteryErrorStopFlag) return null;

                Class_InfomationCell Cell11 = new Class_InfomationCell("", Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleRight);
                Color c = Color.Red;
                Class_InfomationCell Cell12 = new Class_InfomationCell("電圧異常により記録終了", Color.Empty, c, DataGridViewContentAlignment.MiddleLeft);

                return new Class_InfomationRow(new Class_InfomationCell[] { Cell11, Cell12, });
            }
        }

        /// <summary>0 ～ 1023 の数値を電圧値に変換する</summary>
        public static decimal GetInternalBatteryVoltage(int sen_val)
        {
            // Scales a 0 to 1023 reading by the factors shown and rounds to one decimal, halves
            // away from zero. For example, 1023 gives 1.225 × 9.2 = 11.27, shown as 11.3. A
            // reading of 512 gives about 5.64, shown as 5.6.
            return Math.Round((decimal)sen_val * 1.225m / 1023.0m * 9.2m, 1, MidpointRounding.AwayFromZero);
        }
        /// <summary>0 ～ 65535 の数値を電圧値に変換する</summary>
        public static decimal GetExternalBatteryVoltage(int sen_val)
        {
            // Same rounding on a 0 to 65535 reading. For example, 65535 gives 1.17 × 23 / 3 =
            // 8.97, shown as 9.0. A reading of 32768 gives about 4.485, shown as 4.5.
            return Math.Round((decimal)sen_val * 1.17m / 65535.0m * 23.0m / 3.0m, 1, MidpointRounding.AwayFromZero);
        }

        public From_Data GetDataForm(Class_AllData all_data)
        {
            // Data recorded under any other model name yields null instead of a form.
            if (all_data.DataInfomation.ModelNeme != MODEL_NAME) return null;

            // The form is created as an MDI child of the loaded main form.
            return new Form_DataNormal(all_data) { MdiParent = Form_Main.LoadedMainForm };
        }
    }
}
