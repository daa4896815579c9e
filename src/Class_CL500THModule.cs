/*
 * Drives one CL500-TH logger around a single shared Class_LogStickParameter. It connects over a
 * serial port and checks for removal, and it turns user actions into packs of logger commands that
 * either run at once through Start_Compulsion or go onto CommunicationQueue, with that parameter
 * object handed to every command factory. The battery and download checks, the Class_AllData
 * containers for real-time and downloaded readings, and the rows of the information grid all read
 * their values back from the same object. Sensor readings pass through conversion, correction,
 * resolution rounding and an optional Fahrenheit step before they are appended; in inspection mode
 * two more uncorrected Celsius channels are added. Containers can only be built once
 * HardInfomation.ModelName equals MODEL_NAME, and RefreshRealTimeData has to run before
 * Compulsion_AddRealData writes into RealTimeData.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Windows.Forms;

namespace QuaveZa
{
    /// <summary>
    /// Implements Interface_ControlModule for this model. All of its state lives in
    /// __LogStickParameter and ComSettings, and most public members either read that parameter or
    /// queue commands that are given it.
    /// </summary>
    public class Class_CL500THModule : Interface_ControlModule
    {
        #region "定数/変数"
        //データのindex
        private const int Index_Temperature = 0;
        /// <summary>
        /// Positions of the channels inside a Class_AllData built by GetNewAllData. They follow the
        /// order of the ValueUnit strings, so temperature (0) and humidity (1) are always created
        /// first.
        /// </summary>
        private const int Index_Humidity = 1;
        /// <summary>
        /// Indexes 2 and 3 are the uncorrected inspection-mode channels. They exist only when the
        /// unit array passed to GetNewAllData has more than two entries, and they are only written
        /// when ACL20CTHAddOneData_TH_SHT3x sees InspectionMode.
        /// </summary>
        private const int Index_OriginalTemperature = 2;
        private const int Index_OriginalHumidity = 3;

        /// <summary>
        /// 内部電源電圧のリミット
        /// </summary>
        public const decimal InternalVoltageLimit = 4.5m;

        /// <summary>
        /// 表示用温度及び温度表示最小桁
        /// </summary>
        public const int MinimumDigit_TH = -2;

        /// <summary>
        /// Backing field for LogStickParameter. Inside this class it is assigned only by
        /// SetNewParameter, so every reader shares one object until that method replaces it.
        /// </summary>
        Class_LogStickParameter __LogStickParameter;
        #endregion

        #region "プロパティ"
        /// <summary>
        /// 機種名
        /// </summary>
        public string MODEL_NAME
        {
            get
            {
                // Compared with DataInfomation.ModelNeme in GetNewAllData and GetDataForm, which
                // return null on any mismatch. It is also passed to the model-name command, so the
                // model name held in HardInfomation has to equal this string before containers or
                // forms can be created.
                return "CL500-TH";
            }
        }

        /// <summary>
        /// PDFに出力する機種名
        /// </summary>
        protected virtual string PDF_MODEL_NAME
        {
            get
            {
                // Defaults to MODEL_NAME. Because the property is virtual, a derived class can
                // change the PDF model name passed to the model-name command without changing
                // MODEL_NAME or the checks that use it.
                return MODEL_NAME;
            }
        }

        /// <summary>
        /// 通信に使う機種名のモード
        /// </summary>
        protected virtual string COMMAND_MODEL_NAME
        {
            get
            {
                // Passed to the model-name command separately from MODEL_NAME. A derived class can
                // override it to send a different command name while the model checks in
                // GetNewAllData and GetDataForm keep using MODEL_NAME.
                return "CL500-TH";
            }
        }
        #endregion

        #region "コンストラクタ/デストラクタ"
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public Class_CL500THModule()
        {
            // Fills __LogStickParameter at once, so LogStickParameter is not null after
            // construction and the properties below can read it straight away.
            SetNewParameter();
        }
        #endregion

        #region "プロパティ"
        /// <summary>
        /// 温度単位の表示名
        /// </summary>
        private string TempValueUnit
        {
            get
            {
                // Read from the global setting on every access. A change of the Fahrenheit setting
                // therefore shows up in the next ValueUnit call, and through it in the next
                // container built by GetNewAllDataWithInfo.
                if (!Class_LogStickSetting.FahrenheitEnabled)
                {
                    return "℃";
                }
                else
                {
                    return "°F";
                }
            }
        }

        /// <summary>
        /// 単位
        /// </summary>
        public string[] ValueUnit
        {
            get
            {
                // In inspection mode four units are returned, and the last two are fixed to ℃ and
                // %RH because the uncorrected channels skip the Fahrenheit step. The length of
                // this array is what GetNewAllData uses to decide how many channels to create.
                if (Class_AppStatus.InspectionMode)
                {
                    return
                        new String[]
                        {
                            TempValueUnit, "%RH",
                            "℃", "%RH"
                        };
                    
                }
                else
                {
                    return
                        new String[]
                        {
                            TempValueUnit, "%RH"
                        };
                }
            }
        }

        /// <summary>
        /// クラウド機能設定の有無
        /// </summary>
        public bool CloudFunction
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// 無線機能設定の有無
        /// </summary>
        public bool WirelessFunction
        {
            get
            {
                // This model has no wireless module. That is why AddQueue_WLClearRegistration and
                // AddQueue_SetPANID below queue nothing.
                return false;
            }
        }

        /// <summary>
        /// 記録モード設定の有無
        /// </summary>
        public bool RecModeEnabled
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// 使用可能かの判定[内部電源電圧から判定]
        /// </summary>
        public bool InternalBatteryOK
        {
            get
            {
                // The comparison is strictly greater than InternalVoltageLimit. A level of exactly
                // 4.5 counts as not OK, while 4.6 passes.
                return
                    LogStickParameter.BatteryLevel_Internal > InternalVoltageLimit;
            }
        }


        /// <summary>
        /// 記録可能かの判定　[内部電源が異常なら利用不可能]
        /// </summary>
        public bool RecStartOK
        {
            get
            {
                // Recording may start only when the internal voltage is above the limit and the
                // status object does not report LowVoltage. Either condition on its own blocks the
                // start.
                return (InternalBatteryOK && !LogStickParameter.Status_.LowVoltage);
            }
        }

        /// <summary>
        /// LTE利用が可能かの判定[内部電源が異常なら利用不可能]
        /// </summary>
        public bool LTEBatteryOK
        {
            get
            {
                // LTE use has no separate check. It follows the internal voltage test alone and
                // ignores the LowVoltage flag that RecStartOK also looks at.
                return InternalBatteryOK;
            }
        }

        /// <summary>
        /// ダウンロード可能かの判定[記録していないか、記録したらダウンロードする]
        /// </summary>
        public bool DownloadOK
        {
            get
            {
                // True when the recorded data has already been downloaded, or when nothing has
                // been recorded (RecPoint 0 or below). For example, RecPoint 120 with DownLoaded
                // false gives false.
                return
                    LogStickParameter.RecCondition.DownLoaded ||
                    LogStickParameter.RecCondition.RecPoint <= 0;
            }
        }

        /// <summary>
        /// ロガースティックのパラメータです
        /// </summary>
        public Class_LogStickParameter LogStickParameter
        {
            get
            {
                // Returns the stored object itself, not a copy. Callers, the command factories and
                // the grid rows therefore all work on the same instance.
                return __LogStickParameter;
            }
        }
        #endregion

        #region "値の入力/変更メソッド"
        /// <summary>
        /// 新しいパラメータを作成し、オブジェクトに登録します
        /// </summary>
        public void SetNewParameter()
        {
            // Replaces the whole parameter object. Anything held by the old object, such as the
            // model name read from the logger, RealTimeData or DownLoadData, is no longer
            // reachable through LogStickParameter afterwards.
            __LogStickParameter = GetNewParameter();

        }

        /// <summary>
        /// ロガーの状態を示す新しいパラメータを生成します
        /// </summary>
        public Class_LogStickParameter GetNewParameter()
        {
            // The nested initializers RecCondition = { ... } and HardInfomation = { ... } set
            // properties on the objects those properties already return rather than assigning new
            // ones, so those objects must already exist after construction. PDF_Save starts false
            // and stays false until ConectCheck sets it; MinIntervalSec 2 and RecMaxPoint 60000
            // are the limits this module sets.
            return new Class_LogStickParameter()
            {
                MinIntervalSec = 2,//最小間隔は2秒
                RecCondition =
                {
                    RecMaxPoint =60000
                },
                Alarm = null,//アラームはないので、規定値
                HardInfomation =
                {
                    PDF_Save = false,//PDF保存はサポートしていないのでfalseの規定値
                },
            };
        }

        /// <summary>
        /// リアルタイムデータを更新します
        /// </summary>
        public void RefreshRealTimeData(Class_Interval interval, Class_Parameter_Alarm alarm)
        {
            // The interval comes from the caller, the start time is the PC clock at this call and
            // the loop count is 0. GetNewAllData returns null, and the next line then throws,
            // unless HardInfomation.ModelName already equals MODEL_NAME.
            LogStickParameter.RealTimeData
                = GetNewAllDataWithInfo(interval, DateTime.Now, 0);
            // The title goes on the container's own info object, which is separate from the info
            // objects of the channels.
            LogStickParameter.RealTimeData.DataInfomation.Title = "リアルタイムデータ";
            // The alarm is attached only to channel 0, the temperature channel. Humidity and the
            // inspection channels carry none.
            LogStickParameter.RealTimeData[0].DataInfomation.Alarm = alarm;
        }

        /// <summary>
        /// ダウンロードデータ用の情報を生成します
        /// </summary>
        private void RefreshDownloadData()
        {
            // Unlike real-time data, the download container takes its interval, start time and
            // loop count from RecCondition. It therefore reflects whatever recording condition was
            // last stored there, and the same model-name condition applies as for real-time data.
            LogStickParameter.DownLoadData
                = GetNewAllDataWithInfo(
                    LogStickParameter.RecCondition.Interval,
                    LogStickParameter.RecCondition.RecStartDateTime,
                    LogStickParameter.RecCondition.LoopCount);
            LogStickParameter.DownLoadData.DataInfomation.Title = "ダウンロードデータ";
            // Downloaded data carries no alarm on channel 0, even if an alarm was set earlier on
            // the real-time data.
            LogStickParameter.DownLoadData[0].DataInfomation.Alarm = null;
        }

        /// <summary>
        /// デフォルト設定を持ったデータの配列を作成します
        /// 名前とModelおよび、ValueUnitは入る
        /// 他の値は必要に応じて指定する
        /// </summary>
        /// <param name="interval">記録間隔</param>
        /// <param name="recstart_datetime">記録開始日時</param>
        /// <param name="loopcount">ループ回数</param>
        /// <returns></returns>
        private Class_AllData GetNewAllDataWithInfo(Class_Interval interval, DateTime recstart_datetime, int loopcount)
        {

            // Gathers the header fields shared by every channel. The model name taken here is what
            // GetNewAllData checks before building anything.
            Class_DataInfomation d_info = new Class_DataInfomation();
            d_info.RecognitionName = (string)LogStickParameter.RecognitionName;
            d_info.ModelNeme = LogStickParameter.HardInfomation.ModelName;
            d_info.Version = LogStickParameter.HardInfomation.VersionStr;
            d_info.Interval = interval;
            d_info.LoopCount = loopcount;
            d_info.RecStartDateTime = recstart_datetime;
            // ValueUnit is read here. InspectionMode and the Fahrenheit setting at this moment
            // therefore decide the channel count and the temperature unit of the new container.
            return GetNewAllData(d_info, ValueUnit);
        }

        /// <summary>
        /// デフォルト設定を持ったデータの配列を作成します
        /// </summary>
        public Class_AllData GetNewAllData(Class_DataInfomation d_info, string[] value_unit_titile)
        {
            // Any other model name, including one that has not been read yet, gives null instead
            // of a container.
            if (d_info.ModelNeme != MODEL_NAME)
            {
                return null;
            }
            // The temperature unit is decided from the first unit string passed in, not from the
            // global setting, so index 0 must exist. For example, {"°F","%RH"} gives a Fahrenheit
            // temperature channel with the range -58 to 212.
            bool fahrenheitEnabled = value_unit_titile[0].Contains("°F");
            String TempUnit = fahrenheitEnabled ? "°F" : "℃";
            // PDF output is chosen only when ConectCheck stored pdf_enabled as true. The false
            // default from GetNewParameter gives CSV.
            d_info.FileSaveMode =
                LogStickParameter.HardInfomation.PDF_Save ?
                    Enum_FileSaveMode.PDF : Enum_FileSaveMode.CSV;
            // The column titles are set on d_info before the copies are made, so the container and
            // every channel receive them.
            d_info.NumberTitle = "番号";
            d_info.DateAndTimeTitle = "日時";
            d_info.ReferenceTitle = "備考";
            // The container and each channel get their own GetDeepCopy result rather than sharing
            // d_info. This lets the unit, name and range be set per channel below.
            Class_AllData result_alldata =
                new Class_AllData(d_info.GetDeepCopy());
            // One channel is added per unit string, so two normally and four in inspection mode,
            // in the same order as the Index_ constants.
            for (int i = 0; i < value_unit_titile.Length; i++)
            {
                result_alldata.Add(new Class_Data(d_info.GetDeepCopy()));
            }

            // SetValue is applied with d_info first. The unit, name, range and digit assignments
            // come after it, so they take precedence for each channel.
            result_alldata[Index_Temperature].DataInfomation.SetValue(
                d_info);
            result_alldata[Index_Humidity].DataInfomation.SetValue(
                d_info);

            result_alldata[Index_Temperature].DataInfomation.ValueUnit = TempUnit;
            result_alldata[Index_Humidity].DataInfomation.ValueUnit = "%RH";

            result_alldata[Index_Temperature].DataInfomation.ValueName = "温度";
            result_alldata[Index_Humidity].DataInfomation.ValueName = "湿度";

            // -58 °F and 212 °F equal -50 °C and 100 °C, so the temperature axis covers the same
            // span in either unit.
            result_alldata[Index_Temperature].DataInfomation.MaxValue =
                fahrenheitEnabled ? 212 : 100;
            result_alldata[Index_Temperature].DataInfomation.MinValue =
                fahrenheitEnabled ? -58 : -50;
            result_alldata[Index_Humidity].DataInfomation.MaxValue = 100;
            result_alldata[Index_Humidity].DataInfomation.MinValue = 0;

            // Both displayed channels use MinimumDigit_TH (-2), while the uncorrected channels
            // below use -5.
            result_alldata[Index_Temperature].DataInfomation.MinimumDigit = MinimumDigit_TH;
            result_alldata[Index_Humidity].DataInfomation.MinimumDigit = MinimumDigit_TH;

            //検査モード用の補正前データ
            if (value_unit_titile.Length > 2)
            {
                // This block runs for any array longer than two and then writes indexes 2 and 3.
                // It expects the four entries that ValueUnit returns in inspection mode.
                result_alldata[Index_OriginalTemperature].DataInfomation.SetValue(
                    d_info);
                result_alldata[Index_OriginalHumidity].DataInfomation.SetValue(
                    d_info);

                // The uncorrected channels are always ℃ with the fixed -50 to 100 range. This
                // matches AddOneData_OriginalTH_SHT3x, which stores the sensor conversion without
                // correction, rounding or a Fahrenheit step.
                result_alldata[Index_OriginalTemperature].DataInfomation.ValueUnit = "℃";
                result_alldata[Index_OriginalHumidity].DataInfomation.ValueUnit = "%RH";

                result_alldata[Index_OriginalTemperature].DataInfomation.ValueName = "温度補正前";
                result_alldata[Index_OriginalHumidity].DataInfomation.ValueName = "湿度補正前";

                result_alldata[Index_OriginalTemperature].DataInfomation.MaxValue = 100;
                result_alldata[Index_OriginalTemperature].DataInfomation.MinValue = -50;
                result_alldata[Index_OriginalHumidity].DataInfomation.MaxValue = 100;
                result_alldata[Index_OriginalHumidity].DataInfomation.MinValue = 0;

                result_alldata[Index_OriginalTemperature].DataInfomation.MinimumDigit = -5;
                result_alldata[Index_OriginalHumidity].DataInfomation.MinimumDigit = -5;
            }

            return result_alldata;
        }

        /// <summary>
        /// 記録データをメインフォームに表示し　Nullなら何もしない
        /// </summary>
        public void Form_DownloadData_Show()
        {
            // An empty download shows nothing. Otherwise DownLoadData's model name must be
            // MODEL_NAME, because GetDataForm returns null for any other name and Show is called
            // on its result directly.
            if (LogStickParameter.DownLoadData.DataCount <= 0)
            {
                return;
            }
            //メインフォームのグリッド用のデータを生成
            GetDataForm(LogStickParameter.DownLoadData).Show();
        }

        /// <summary>
        /// ACL10CTH専用のデータ追加メソッドです
        /// ロガースティックの新しいデータを追加します
        /// </summary>
        public static void ACL20CTHAddOneData(
            Class_CorrectionValue CorrectionValue, Class_AllData ACMData, Class_OneACL10CTHReadData r_data)
        {
            // Only forwards to the SHT3x variant with the same arguments.
            ACL20CTHAddOneData_TH_SHT3x(CorrectionValue, ACMData, r_data);
        }

        /// <summary>
        /// ACL10CTH専用のデータ追加メソッドです　温度センサIC　SHT3x
        /// ロガースティックの新しいデータを追加します
        /// </summary>
        /// <param name="ACMData"></param>
        /// <param name="r_data"></param>
        public static void ACL20CTHAddOneData_TH_SHT3x(Class_CorrectionValue CorrectionValue, Class_AllData ACMData, Class_OneACL10CTHReadData r_data)
        {
            // Channel 0 receives temperature and channel 1 humidity, matching Index_Temperature
            // and Index_Humidity.
            AddOneData_TH_SHT3x(CorrectionValue, ACMData[0], ACMData[1], r_data);

            // InspectionMode is read on each call, so it has to match the mode in force when
            // ACMData was built. A container made with two channels has no index 2 or 3 to write
            // to.
            if (Class_AppStatus.InspectionMode)
            {
                AddOneData_OriginalTH_SHT3x(ACMData[2], ACMData[3], r_data);
            }

        }

        /// <summary>
        /// ACL10CTH専用のデータ追加メソッドです　温度センサIC　SHT3x
        /// ロガースティックの新しいデータを追加します
        /// </summary>
        /// <param name="TempData"></param>
        /// <param name="HumiData"></param>
        /// <param name="r_data"></param>
        public static void AddOneData_TH_SHT3x(Class_CorrectionValue CorrectionValue, Class_Data TempData, Class_Data HumiData, Class_OneACL10CTHReadData r_data)
        {
            // Both rows share the reading's timestamp and row type. An Invalid reading therefore
            // marks the temperature and humidity rows alike.
            Class_DataRow add_TempDataRow = new Class_DataRow();
            Class_DataRow add_HumiDataRow = new Class_DataRow();

            add_TempDataRow.DateTime_ = add_HumiDataRow.DateTime_ = r_data.ReadDateTime;
            add_TempDataRow.DataType = add_HumiDataRow.DataType =
                r_data.DataType;


            // Raw sensor words are converted by Class_SHT3x, then corrected, then rounded to the
            // resolution, and only at the end turned into Fahrenheit. Correction and rounding
            // therefore always work on Celsius values.
            double temp = Class_SHT3x.GetTemperature(r_data.SenTemp);
            double humi = Class_SHT3x.GetRelativeHumidity(r_data.SenHumi);


            //補正計算
            temp = CorrectionValue.TEMP.GetConvValue(temp);
            // Temperature and humidity each use their own correction entry from CorrectionValue.
            humi = CorrectionValue.HUMI.GetConvValue(humi);


            // Temperature is rounded with a step of 0.01 and humidity with a step of 0.03, both
            // through the helper on Class_ACL10CTHModule.
            temp = Class_ACL10CTHModule.GetResolutionRounding(temp, 0.01);
            humi = Class_ACL10CTHModule.GetResolutionRounding(humi, 0.03);


            //華氏設定の場合は、単位を切り替え
            if (Class_LogStickSetting.FahrenheitEnabled)
            {
                // The Fahrenheit value is not rounded again after conversion. The choice depends
                // on the global setting at this moment, not on the unit stored in TempData.
                temp = Tools.ToFahrenheit(temp);
            }


            // The double results are cast to decimal for storage in the rows.
            add_TempDataRow.DataValue = (decimal)temp;
            add_HumiDataRow.DataValue = (decimal)humi;

            // Rows are appended through the + operator of Class_Data.
            TempData += add_TempDataRow;
            HumiData += add_HumiDataRow;

        }

        /// <summary>
        /// ACL10CTH専用のデータ追加メソッドです温度センサIC　SHT3x
        /// 検査モード用の生データの追加
        /// </summary>
        /// <param name="TempData"></param>
        /// <param name="HumiData"></param>
        /// <param name="r_data"></param>
        public static void AddOneData_OriginalTH_SHT3x(Class_Data TempData, Class_Data HumiData, Class_OneACL10CTHReadData r_data)
        {
            // Stores only the plain Class_SHT3x conversion, with no correction, rounding or
            // Fahrenheit step. That is why these channels are fixed to ℃ in ValueUnit and
            // GetNewAllData.
            Class_DataRow add_TempDataRow = new Class_DataRow();
            Class_DataRow add_HumiDataRow = new Class_DataRow();

            add_TempDataRow.DateTime_ = add_HumiDataRow.DateTime_ = r_data.ReadDateTime;
            add_TempDataRow.DataType = add_HumiDataRow.DataType =
                r_data.DataType;

            add_TempDataRow.DataValue = (decimal)Class_SHT3x.GetTemperature(r_data.SenTemp);
            add_HumiDataRow.DataValue = (decimal)Class_SHT3x.GetRelativeHumidity(r_data.SenHumi);

            TempData += add_TempDataRow;
            HumiData += add_HumiDataRow;
        }

        /// <summary>
        /// 登録の確認をします　確認できればtrue
        /// </summary>
        /// <param name="fs"></param>
        /// <param name="pdf_enabled"></param>
        /// <returns></returns>
        public bool ConectCheck(Class_FT232R_Status fs, bool pdf_enabled)
        {
            //Pdfを許可するかの設定
            LogStickParameter.HardInfomation.PDF_Save = pdf_enabled;

            // The PDF setting written just above is kept even when this check fails. Any exception
            // in this block, whether from the settings conversion, opening the port or the name
            // exchange, is swallowed and ends in false.
            try
            {
                //通信のパラメータの変更を行い
                Class_SerialPortSettings set = (Class_SerialPortSettings)fs.PortNumber;
                // fs.PortNumber goes through an explicit conversion to Class_SerialPortSettings,
                // and the port is opened with 115200 passed to GetCommunicationSerialPort.
                Class_CommunicationUnit.PortOpen(set.GetCommunicationSerialPort(115200));
                //ポートが開いていれば、接続中、ハードからのデータの取得が可能。
                //ここでハードウェアが反応を示さなければ失敗しているはずである。
                if (Class_CommunicationUnit.PortIsOpen)
                {
                    //反応があれば、互換対象であると判断し　true を返す
                    if (Compulsion_GetConnectHardName())
                    {
                        // ComSettings is stored only after the model-name exchange succeeds. A
                        // port that opened but was rejected is therefore reported as detached by
                        // DetachCheck.
                        ComSettings = set;
                        return true;
                    }
                    //反応がなければ、接続中でも、違うものは閉じておく
                    else
                    {
                        // A port that opened but did not answer as this model is closed again.
                        // When the port did not open at all, nothing is closed.
                        Class_CommunicationUnit.PortClose();
                    }
                }
            }
            catch
            { }
            // Reached when the port did not open, when the hardware did not answer as this model,
            // or when an exception occurred.
            return false;
        }

        /// <summary>
        /// Holds the port settings of the accepted connection. Null means not connected, and
        /// DetachCheck reports detached in that state.
        /// </summary>
        Class_SerialPortSettings ComSettings = null;
        /// <summary>
        /// 接続のチェックをします　mainでのみ実行すること
        /// 論理的に不安定なハードが入ってきたが、ポートが正常に使用できないときは、問答無用で、切断扱いになる。
        /// </summary>
        /// <returns>切断されたことを認識すれば true</returns>
        public bool DetachCheck()
        {
            // No stored port counts as detached, which includes the time before any successful
            // ConectCheck.
            if (ComSettings == null)
            {
                return true;
            }
            else
            {
                //システム上からポートが消えているかの確認
                bool is_exist = Control_SafeSerialPort.ComPortExistCheck((string)ComSettings);
                // Only the disappearance of the port name from the system is checked. Once it is
                // gone, ComSettings is cleared, so every later call returns true at the first
                // test.
                if (!is_exist)
                {
                    ComSettings = null;
                }
                // Returns true exactly when the port was found missing on this call.
                return !is_exist;
            }
        }

        /// <summary>
        /// 機種名の名前を取得できなければ　失敗し　falseを返します
        /// </summary>
        /// <returns></returns>
        public bool Compulsion_GetConnectHardName()
        {
            //更新できない場合失敗
            Class_AllCommunicationParameter all_parameter =
                (Class_AllCommunicationParameter)(Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_00.GetCommand_(
                    LogStickParameter, MODEL_NAME, PDF_MODEL_NAME, COMMAND_MODEL_NAME);
            // The model-name command runs at once through Start_Compulsion rather than through the
            // queue, and its CompletedNormally flag is read straight after.
            Class_CommunicationUnit.Start_Compulsion(all_parameter);
            if (!all_parameter.CompletedNormally)
            {
                // A failed exchange, such as no answer on the opened port, gives false, and
                // ConectCheck then closes the port.
                return false;
            }
            else if (LogStickParameter.HardInfomation.Version_ < 2)
            {
                // A version below 2 is rejected even when the exchange itself completed. For
                // example, Version_ 1 gives false, and 2 or more gives true.
                return false;
            }
            return true;
        }

        /// <summary>
        /// リアルタイムデータの更新を強制実行し　リアルタイムデータに書き込みます
        /// </summary>
        public void Compulsion_AddRealData(DateTime MeasurementTime)
        {
            // recdata is handed to all three read commands and carries the measurement time given
            // by the caller. Both added rows use that time, not the moment the reads finish.
            Class_OneACL10CTHReadData recdata = new Class_OneACL10CTHReadData();


            //計測開始
            recdata.ReadDateTime = MeasurementTime;

            // The three reads go into one pack, so their outcome is judged by a single
            // CompletedNormally flag.
            Class_AllCommunicationParameter all_parameter =
                new Class_AllCommunicationParameter();
            all_parameter +=
                (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_31.GetCommand_(recdata);
            all_parameter +=
                (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_32.GetCommand_(recdata);
            all_parameter +=
                (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_33.GetCommand_(recdata);
            // Runs through Start_Compulsion rather than CommunicationQueue, and the row is added
            // right after it returns. RealTimeData must already exist from RefreshRealTimeData,
            // with the channel count matching the current InspectionMode.
            Class_CommunicationUnit.Start_Compulsion(all_parameter);

            // When any of the three read commands fails, the row is still added, but it is marked
            // Invalid. It keeps whatever sensor values recdata holds.
            recdata.DataType = all_parameter.CompletedNormally ?
                ENUM_DataListRowType.Value : ENUM_DataListRowType.Invalid;

            //データ追加
            ACL20CTHAddOneData(LogStickParameter.CorrectionValue, LogStickParameter.RealTimeData, recdata);
        }

        /// <summary>
        /// ハードウェア情報を登録します
        /// </summary>
        public void AddQueue_GetInfomation(ComminicationCompletedEventHandler _EventHandler_, Enum_Priority pri)
        {
            // The only queue method here whose priority comes from the caller. The others below
            // use High, and the download uses AddQueueWithProgress.
            Class_AllCommunicationParameter all_parameter = GetCommandPack_Infomation(LogStickParameter);

            // The handler is optional. When it is null the pack still runs, but nothing is
            // notified on completion; the other queue methods follow the same rule.
            if (_EventHandler_ != null)
            {
                all_parameter.ComminicationCompleted += _EventHandler_;
            }
            CommunicationQueue.AddQueue(all_parameter, pri);

        }

        /// <summary>
        /// ダウンロードをします　記録が停止している必要があります
        /// ダウンロード結果はメインウィンドウにデータが表示されます
        /// データがない場合は、ダウンロードを行わず何も行わない結果のダウンロードを行います。
        /// </summary>
        public void AddQueue_DownLoad(ComminicationCompletedEventHandler _EventHandler_)
        {
            //ロガースティックのダウンロードを置いて置き場所を生成
            RefreshDownloadData();

            // Runs after RefreshDownloadData has replaced DownLoadData. The download command below
            // is given LogStickParameter and the indexes 0 and 1 of the temperature and humidity
            // channels in that new container.
            Class_AllCommunicationParameter all_parameter
                = new Class_AllCommunicationParameter();

            //全体記録データのダウンロード
            all_parameter += CommandCL500TH_24.Get_Communication_Parameter(LogStickParameter, Index_Temperature, Index_Humidity);

            if (_EventHandler_ != null)
            {
                all_parameter.ComminicationCompleted += _EventHandler_;
            }

            // Queued with the text ダウンロード passed to AddQueueWithProgress instead of a priority
            // argument.
            CommunicationQueue.AddQueueWithProgress(all_parameter, "ダウンロード");
        }

        /// <summary>
        /// ダウンロード済みフラグをリセットします　必要な状態のチェックは行いません
        /// </summary>
        public void AddQueue_SetDownloadedFlag(ComminicationCompletedEventHandler _EventHandler_)
        {
            // The single command result is cast straight to Class_AllCommunicationParameter.
            // Unlike most builders here, no empty pack is created first.
            Class_AllCommunicationParameter all_parameter
                = (Class_AllCommunicationParameter)(Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_48.GetCommand_(LogStickParameter);

            if (_EventHandler_ != null)
            {
                all_parameter.ComminicationCompleted += _EventHandler_;
            }

            CommunicationQueue.AddQueue(all_parameter, Enum_Priority.High);
        }

        /// <summary>
        /// 記録を停止します
        /// </summary>
        public void AddQueue_RecStop(ComminicationCompletedEventHandler _EventHandler_)
        {
            // The empty pack created here is replaced on the next statement by the cast result of
            // the stop command. The stop command therefore comes first, and the hardware
            // information commands follow it in the same pack.
            Class_AllCommunicationParameter all_parameter = new Class_AllCommunicationParameter();

            //記録を停止
            all_parameter =
                (Class_AllCommunicationParameter)(Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_17.GetCommand_(LogStickParameter);

            //ハード情報を登録
            all_parameter += GetCommandPack_Infomation(LogStickParameter);

            if (_EventHandler_ != null)
            {
                all_parameter.ComminicationCompleted += _EventHandler_;
            }
            CommunicationQueue.AddQueue(all_parameter, Enum_Priority.High);

        }

        /// <summary>
        /// ロガーの時刻をセットします
        /// 日本時間の現在の時刻です。
        /// </summary>
        public void AddQueue_SetClock(
            Class_LogStickParameter _SetParameter_, ComminicationCompletedEventHandler _EventHandler_)
        {
            // _SetParameter_ carries the values to write, while LogStickParameter is the module's
            // own state. Both are given to the clock command.
            Class_AllCommunicationParameter all_parameter = new Class_AllCommunicationParameter();

            //ロガーの時刻を設定(現在)
            all_parameter +=
                (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_01.GetCommand_(
                    LogStickParameter,
                    _SetParameter_);

            if (_EventHandler_ != null)
            {
                all_parameter.ComminicationCompleted += _EventHandler_;
            }
            CommunicationQueue.AddQueue(all_parameter, Enum_Priority.High);

        }


        /// <summary>
        /// ロガーの識別名を書き込むキューです
        /// </summary>
        /// <param name="_EventHandler_"></param>
        public void AddQueue_SetIdentificationName(
            Class_LogStickParameter _SetParameter_, ComminicationCompletedEventHandler _EventHandler_)
        {
            // Same pattern as AddQueue_SetClock, using the identification-name command. Both
            // recording starts also send this command as their first step.
            Class_AllCommunicationParameter all_parameter = new Class_AllCommunicationParameter();

            //ロガーの識別名を設定
            all_parameter +=
                (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_46.GetCommand_(
                    LogStickParameter,
                    _SetParameter_);

            if (_EventHandler_ != null)
            {
                all_parameter.ComminicationCompleted += _EventHandler_;
            }
            CommunicationQueue.AddQueue(all_parameter, Enum_Priority.High);
        }


        /// <summary>
        /// 記録モードの設定を行うキューです
        /// </summary>
        public void AddQueue_SetRecMode(
            Class_LogStickParameter _SetParameter_, ComminicationCompletedEventHandler _EventHandler_)
        {
            // Same pattern, using the record-mode command. Both recording starts also send it as
            // their second step.
            Class_AllCommunicationParameter all_parameter = new Class_AllCommunicationParameter();

            //記録モードを設定(現在)
            all_parameter +=
                (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_43.GetCommand_(
                    LogStickParameter,
                    _SetParameter_);

            if (_EventHandler_ != null)
            {
                all_parameter.ComminicationCompleted += _EventHandler_;
            }
            CommunicationQueue.AddQueue(all_parameter, Enum_Priority.High);
        }


        /// <summary>
        /// 記録を開始します
        /// </summary>
        public void AddQueue_RecStart(
            Class_LogStickParameter _SetParameter_, ComminicationCompletedEventHandler _EventHandler_)
        {
            // The commands are appended in this order: identification name, record mode, interval,
            // clock, reserved start time, cycle start, start. No hardware information commands
            // follow, unlike AddQueue_ReserveStart and AddQueue_RecStop.
            Class_AllCommunicationParameter all_parameter = new Class_AllCommunicationParameter();


            //再記録対策
            all_parameter +=
                (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_46.GetCommand_(
                    LogStickParameter,
                    _SetParameter_);

            //記録モード
            all_parameter +=
                (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_43.GetCommand_(
                    LogStickParameter,
                    _SetParameter_);

            //記録間隔
            all_parameter +=
                (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_7E.GetCommand_(
                    LogStickParameter,
                    _SetParameter_);

            //ロガーの時刻を設定(現在)
            all_parameter +=
                (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_01.GetCommand_(
                    LogStickParameter,
                    _SetParameter_);

            //予約の開始時刻を指定
            all_parameter +=
                (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_11.GetCommand_(
                    LogStickParameter,
                    _SetParameter_);

            //記録サイクルの開始を宣言
            all_parameter +=
                (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_42.GetCommand_(LogStickParameter);

            //記録を開始
            all_parameter +=
                (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_13.GetCommand_(LogStickParameter);


            if (_EventHandler_ != null)
            {
                all_parameter.ComminicationCompleted += _EventHandler_;
            }
            CommunicationQueue.AddQueue(all_parameter, Enum_Priority.High);
        }


        /// <summary>
        /// 記録予約を開始します
        /// </summary>
        public void AddQueue_ReserveStart(
            Class_LogStickParameter _SetParameter_, ComminicationCompletedEventHandler _EventHandler_)
        {
            // Shares its first four commands with AddQueue_RecStart. It then sends the loop count
            // and end time instead of the start commands, and ends with the full hardware
            // information pack.
            Class_AllCommunicationParameter all_parameter = new Class_AllCommunicationParameter();

            //再記録対策
            all_parameter +=
                (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_46.GetCommand_(
                    LogStickParameter,
                    _SetParameter_);

            //記録モード
            all_parameter +=
                (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_43.GetCommand_(
                    LogStickParameter,
                    _SetParameter_);

            //記録間隔
            all_parameter +=
                (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_7E.GetCommand_(
                    LogStickParameter,
                    _SetParameter_);

            //ロガーの時刻を設定(現在)
            all_parameter +=
                (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_01.GetCommand_(
                    LogStickParameter,
                    _SetParameter_);

            //記録のループ回数を指定
            all_parameter +=
                (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_14.GetCommand_(
                    LogStickParameter,
                    _SetParameter_);

            //記録終了時刻を指定
            all_parameter +=
                (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_16.GetCommand_(
                    LogStickParameter,
                    _SetParameter_);

            //ハード情報を登録
            all_parameter += GetCommandPack_Infomation(LogStickParameter);

            if (_EventHandler_ != null)
            {
                all_parameter.ComminicationCompleted += _EventHandler_;
            }
            CommunicationQueue.AddQueue(all_parameter, Enum_Priority.High);
        }


        /// <summary>
        /// 記録を開始します
        /// </summary>
        public void AddQueue_RecStart(
            Class_LogStickParameter _SetParameter_, ComminicationCompletedEventHandler _EventHandler_, int ch)
        {
            // The channel number is ignored, and the two-argument version does all the work. The
            // same holds for the reservation overload below.
            AddQueue_RecStart(_SetParameter_, _EventHandler_);
        }


        /// <summary>
        /// 記録予約を開始します
        /// </summary>
        public void AddQueue_ReserveStart(
            Class_LogStickParameter _SetParameter_, ComminicationCompletedEventHandler _EventHandler_, int ch)
        {
            AddQueue_ReserveStart(_SetParameter_, _EventHandler_);
        }

        /// <summary>
        /// クラウドモードの設定を行います
        /// </summary>
        public void AddQueue_SetCloudMode(Class_LogStickParameter _SetParameter_, ComminicationCompletedEventHandler _EventHandler_)
        {
            // Only the cloud-mode command is sent, with the new value taken from _SetParameter_.
            // The information grid shows LogStickParameter.CloudUploadMode instead.
            Class_AllCommunicationParameter all_parameter = new Class_AllCommunicationParameter();

            //クラウドモードの設定
            all_parameter +=
                (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandCL500TH_4B.GetCommand_(LogStickParameter, _SetParameter_);

            if (_EventHandler_ != null)
            {
                all_parameter.ComminicationCompleted += _EventHandler_;
            }

            CommunicationQueue.AddQueue(all_parameter, Enum_Priority.High);
        }

        /// <summary>
        /// 登録を解除するキューを登録します
        /// </summary>
        /// <param name="_EventHandler_"></param>
        public void AddQueue_WLClearRegistration(ComminicationCompletedEventHandler _EventHandler_)
        {
            //CL500-TH では無線モジュールがないのでエラーにはならないものとする
        }

        /// <summary>
        /// 写真の即時転送をします
        /// </summary>
        /// <param name="_EventHandler_"></param>
        public void AddQueue_RightAwayUpload(ComminicationCompletedEventHandler _EventHandler_)
        {
            // LTE_Status is reset when the request is queued, which is before the upload command
            // has run.
            LogStickParameter.LTE_Status.Reset();
            Class_AllCommunicationParameter all_parameter = new Class_AllCommunicationParameter();

            //即時転送
            all_parameter +=
                (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandCL500TH_4D.GetCommand_(LogStickParameter);

            if (_EventHandler_ != null)
            {
                all_parameter.ComminicationCompleted += _EventHandler_;
            }
            CommunicationQueue.AddQueue(all_parameter, Enum_Priority.High);
        }

        /// <summary>
        /// PAN-IDを設定するキューを生成します
        /// </summary>
        public void AddQueue_SetPANID(
            Class_LogStickParameter _SetParameter_, ComminicationCompletedEventHandler _EventHandler_)
        {
            //CL500-TH では無線モジュールがないのでエラーにはならないものとする
        }

        /// <summary>
        /// ロガーの情報を初期状態に戻します　結果は保証されません。
        /// </summary>
        public void AddQueue_InitAll()
        {
            // No completion handler can be attached here, so callers get no notice of the result.
            CommunicationQueue.AddQueue(
                new Class_AllCommunicationParameter() +
                (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_INITALL.GetCommand_(LogStickParameter),
                Enum_Priority.High);
        }

        /// <summary>
        /// 温度補正を行います
        /// </summary>
        public void AddQueue_SetCorrectionValue(
            Class_LogStickParameter _SetParameter_, ComminicationCompletedEventHandler _EventHandler_)
        {

            // _SetParameter_ supplies the new values for all six correction commands, and
            // LogStickParameter is passed as the module's current state.
            Class_AllCommunicationParameter all_parameter = new Class_AllCommunicationParameter();

            //オフセット
            all_parameter +=
                (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_70.GetCommand_(
                    LogStickParameter,
                    _SetParameter_);

            //ゲイン
            all_parameter +=
                (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_72.GetCommand_(
                    LogStickParameter,
                    _SetParameter_);

            //高補正ポイント
            all_parameter +=
                (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_74.GetCommand_(
                    LogStickParameter,
                    _SetParameter_);

            //低補正ポイント
            all_parameter +=
                (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_76.GetCommand_(
                    LogStickParameter,
                    _SetParameter_);

            //相対湿度オフセット
            all_parameter +=
                (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_7A.GetCommand_(
                    LogStickParameter,
                    _SetParameter_);

            //相対湿度ゲイン
            all_parameter +=
                (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_7C.GetCommand_(
                    LogStickParameter,
                    _SetParameter_);

            if (_EventHandler_ != null)
            {
                all_parameter.ComminicationCompleted += _EventHandler_;
            }
            CommunicationQueue.AddQueue(all_parameter, Enum_Priority.High);
        }

        /// <summary>
        /// 自動ゼロ点補正を行います
        /// </summary>
        public void AddQueue_AutomaticZeroCorrection(
            int ch, ComminicationCompletedEventHandler _EventHandler_)
        {
            //CL500-THでは自動ゼロ点補正をサポートしないので何もしません
        }

        /// <summary>
        /// 電池交換回数を設定します
        /// </summary>
        public void AddQueue_SetBatteryCount(
            Class_LogStickParameter _SetParameter_, ComminicationCompletedEventHandler _EventHandler_)
        {
            // One command that writes the battery replacement count from _SetParameter_.
            Class_AllCommunicationParameter all_parameter = new Class_AllCommunicationParameter();
            all_parameter +=
                (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_51.GetCommand_(
                    LogStickParameter,
                    _SetParameter_);
            if (_EventHandler_ != null)
            {
                all_parameter.ComminicationCompleted += _EventHandler_;
            }
            CommunicationQueue.AddQueue(all_parameter, Enum_Priority.High);
        }

        /// <summary>
        /// ハードウェア情報取得パックを生成する
        /// </summary>
        private Class_AllCommunicationParameter GetCommandPack_Infomation(Class_LogStickParameter BaseParameter)
        {
            // Starts with the model-name command, the same one ConectCheck uses, and is followed
            // by seventeen further commands in a fixed order: three CommandCL500TH_ ones (45, 4A,
            // 4C) and fourteen CommandACL10CTH_ ones. Every caller in this file passes
            // LogStickParameter as BaseParameter.
            return
                new Class_AllCommunicationParameter() +
                (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_00.GetCommand_(
                    BaseParameter, MODEL_NAME, PDF_MODEL_NAME, COMMAND_MODEL_NAME) +

                (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_02.GetCommand_(BaseParameter) +
                (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_12.GetCommand_(BaseParameter) +
                (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_13.GetCommand_(BaseParameter) +
                (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_15.GetCommand_(BaseParameter) +
                (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_23.GetCommand_(BaseParameter) +

                (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_42.GetCommand_(BaseParameter) +
                (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_44.GetCommand_(BaseParameter) +
                (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandCL500TH_45.GetCommand_(BaseParameter) +
                (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_47.GetCommand_(BaseParameter) +
                (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_49.GetCommand_(BaseParameter) +

                (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_50.GetCommand_(BaseParameter) +

                (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_7F.GetCommand_(BaseParameter) +
                (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandCL500TH_4A.GetCommand_(BaseParameter) +
                (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_52.GetCommand_(BaseParameter) +
                (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_7B.GetCommand_(BaseParameter) +
                (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_7D.GetCommand_(BaseParameter) +

                (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandCL500TH_4C.GetCommand_(BaseParameter);
        }
        #endregion

        #region "情報取得メソッド"
        /// <summary>
        /// ロガースティックの情報を確認する
        /// </summary>
        public Class_Infomation Infomation
        {
            get
            {

                // Rows appear in this order, with Class_InfomationRow.Empty as spacers. Getters
                // with nothing to show return null, and Infomation_RecCondition can return a whole
                // null block; all of them are combined by the + operators as they are.
                return
                    new Class_Infomation() +
                        OneInfomationRow_ModelName +
                        OneInfomationRow_FirmwareVersion +
                        OneInfomationRow_BatteryLevel_Internal +
                        OneInfomationRow_Status +
                        Class_InfomationRow.Empty +

                        OneInfomationRow_RecognitionName +
                        Class_InfomationRow.Empty +

                        Infomation_RecCondition +

                        OneInfomationRow_Rec_RecReservedInterval +
                        OneInfomationRow_Rec_RecReservedStartDateTime +
                        Class_InfomationRow.Empty +

                        OneInfomationRow_CloudUploadMode;
            }
        }

        /// <summary>
        /// ロガースティックの記録に関する情報を確認する
        /// </summary>
        private Class_Infomation Infomation_RecCondition
        {
            get
            {
                //ハードと通信ができていなければNULL
                if (!LogStickParameter.ReadFlag)
                {
                    return null;
                }
                //予約中なら表示なし
                if (LogStickParameter.Status_ == Class_ParameterStat.Reservation_)
                {
                    // While a reservation is pending, the recording block is left out, and the
                    // reserved interval and start time rows are shown instead.
                    return null;
                }

                // Inside this block, interval and point count hide when no start time is known,
                // loop count and first record hide when LoopCount is 0 or below, the end time
                // hides when there are no points, and the warning appears only after a
                // battery-error stop.
                return
                    new Class_Infomation()
                    + OneInfomationRow_RecData_Interval
                    + OneInfomationRow_RecData_RecPoint
                    + OneInfomationRow_RecData_RecDateTime
                    + Class_InfomationRow.Empty
                    + OneInfomationRow_LoopCount
                    + OneInfomationRow_RecdataFirstDateTime
                    + OneInfomationRow_RecEndDateTime
                    + OneInfomationRow_RecData_Warning
                    + Class_InfomationRow.Empty
                    ;
            }
        }

        /// <summary>
        /// ハードの名前に関する情報を確認する
        /// </summary>
        private Class_InfomationRow OneInfomationRow_ModelName
        {
            get
            {
                // Pattern shared by most row getters: null when there is nothing to show, a filled
                // row otherwise, and an empty Class_InfomationRow when an exception is thrown
                // while building the row.
                try
                {
                    // ReadFlag false means no data has been read from the logger, so the row is
                    // left out.
                    if (!LogStickParameter.ReadFlag)
                    {
                        return null;
                    }
                    Class_InfomationCell Cell01 =
                        new Class_InfomationCell(
                            "機種名",
                            System.Drawing.Color.Empty,
                            System.Drawing.Color.Black,
                            System.Windows.Forms.DataGridViewContentAlignment.MiddleRight);
                    Class_InfomationCell Cell02 =
                        new Class_InfomationCell(
                            LogStickParameter.HardInfomation.ModelName,
                            System.Drawing.Color.Empty,
                            System.Drawing.Color.Black,
                            System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft);
                    return
                        new Class_InfomationRow(Cell01, Cell02);
                }
                catch (Exception e)
                {
                }
                return new Class_InfomationRow();
            }
        }

        /// <summary>
        /// ハードのバージョン情報を確認する
        /// </summary>
        private Class_InfomationRow OneInfomationRow_FirmwareVersion
        {
            get
            {
                try
                {
                    if (!LogStickParameter.ReadFlag)
                    {
                        return null;
                    }
                    Class_InfomationCell Cell01 =
                        new Class_InfomationCell(
                            "ﾌｧｰﾑｳｪｱﾊﾞｰｼﾞｮﾝ",
                            System.Drawing.Color.Empty,
                            System.Drawing.Color.Black,
                            System.Windows.Forms.DataGridViewContentAlignment.MiddleRight);
                    Class_InfomationCell Cell02 =
                        new Class_InfomationCell(
                            LogStickParameter.HardInfomation.VersionStr,
                            System.Drawing.Color.Empty,
                            System.Drawing.Color.Black,
                            System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft);
                    return
                        new Class_InfomationRow(Cell01, Cell02);
                }
                catch (Exception e)
                {
                }
                return new Class_InfomationRow();
            }
        }


        /// <summary>
        /// 内部電池電圧情報を確認する
        /// </summary>
        private Class_InfomationRow OneInfomationRow_BatteryLevel_Internal
        {
            get
            {
                try
                {
                    if (!LogStickParameter.ReadFlag)
                    {
                        return null;
                    }

                    Class_InfomationCell Cell01 =
                        new Class_InfomationCell(
                            "電源電圧",
                            System.Drawing.Color.Empty,
                            System.Drawing.Color.Black,
                            System.Windows.Forms.DataGridViewContentAlignment.MiddleRight);
                    // The voltage text uses one decimal place, so 4.5 becomes "4.5V". It is red
                    // whenever InternalBatteryOK is false, and 4.5 itself is red because that test
                    // is strictly greater.
                    Class_InfomationCell Cell02 =
                        new Class_InfomationCell(
                            LogStickParameter.BatteryLevel_Internal.ToString("0.0") + "V",
                            System.Drawing.Color.Empty,
                            InternalBatteryOK ? System.Drawing.Color.Black : System.Drawing.Color.Red,
                            System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft);

                    return
                        new Class_InfomationRow(Cell01, Cell02);
                }
                catch (Exception e)
                {
                }
                return new Class_InfomationRow();
            }
        }

        /// <summary>
        /// クラウドに送るモードの情報を確認する
        /// </summary>
        private Class_InfomationRow OneInfomationRow_CloudUploadMode
        {
            get
            {
                try
                {
                    if (!LogStickParameter.ReadFlag)
                    {
                        return null;
                    }

                    Class_InfomationCell Cell01 =
                        new Class_InfomationCell(
                            "クラウドアップロードモード",
                            System.Drawing.Color.Empty,
                            System.Drawing.Color.Black,
                            System.Windows.Forms.DataGridViewContentAlignment.MiddleRight);

                    string func_str = "";

                    // Only the three named modes get their own text. Any other value shows 送信なし.
                    switch (LogStickParameter.CloudUploadMode)
                    {
                        case Enum_CloudUploadMode.Every24H://24時間毎
                            func_str = "24時間毎";
                            break;
                        case Enum_CloudUploadMode.Every32points://32点毎
                            func_str = "32点毎";
                            break;
                        case Enum_CloudUploadMode.Every1H://１時間毎
                            func_str = "1時間毎";
                            break;
                        default:
                            func_str = "送信なし";
                            break;
                    }

                    Class_InfomationCell Cell02 =
                        new Class_InfomationCell(
                            func_str,
                            System.Drawing.Color.Empty,
                            System.Drawing.Color.Black,
                            System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft);
                    return
                        new Class_InfomationRow(Cell01, Cell02);
                }
                catch (Exception e)
                {
                }
                return new Class_InfomationRow();
            }
        }

        /// <summary>
        /// 記録ループ回数の情報を取得する
        /// </summary>
        private Class_InfomationRow
            OneInfomationRow_LoopCount
        {
            get
            {
                try
                {
                    // Hidden unless LoopCount is at least 1. There is no ReadFlag check, so the
                    // row depends only on RecCondition.
                    if (LogStickParameter.RecCondition.LoopCount <= 0)
                    {
                        return null;
                    }
                    Class_InfomationCell Cell01 =
                        new Class_InfomationCell(
                            "ループ回数",
                            System.Drawing.Color.Empty,
                            System.Drawing.Color.Black,
                            System.Windows.Forms.DataGridViewContentAlignment.MiddleRight);
                    Class_InfomationCell Cell02 =
                        new Class_InfomationCell(
                            LogStickParameter.RecCondition.LoopCount.ToString() + "回",
                            System.Drawing.Color.Empty,
                            System.Drawing.Color.Black,
                            System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft);

                    return
                        new Class_InfomationRow(Cell01, Cell02);
                }
                catch (Exception e)
                {
                }
                return new Class_InfomationRow();
            }
        }

        /// <summary>
        /// 先頭記録日時を返す
        /// </summary>
        private Class_InfomationRow OneInfomationRow_RecdataFirstDateTime
        {
            get
            {
                try
                {
                    // Gated on LoopCount like the loop-count row, not on its own date. An unset
                    // date (Ticks 0) shows the dashed placeholder instead of a time.
                    if (LogStickParameter.RecCondition.LoopCount <= 0)
                    {
                        return null;
                    }
                    Class_InfomationCell Cell01 =
                        new Class_InfomationCell(
                            "先頭記録日時",
                            System.Drawing.Color.Empty,
                            System.Drawing.Color.Black,
                            System.Windows.Forms.DataGridViewContentAlignment.MiddleRight);
                    string output_text = "";
                    if (LogStickParameter.RecCondition.RecdataFirstDateTime.Ticks == 0)
                    {
                        output_text = "--/--/-- --:--:--";
                    }
                    else
                    {
                        output_text =
                            LogStickParameter.RecCondition.RecdataFirstDateTime.ToString("yyyy/MM/dd HH:mm:ss");
                    }
                    Class_InfomationCell Cell02 =
                        new Class_InfomationCell(
                            output_text,
                            System.Drawing.Color.Empty,
                            System.Drawing.Color.Black,
                            System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft);

                    return
                        new Class_InfomationRow(Cell01, Cell02);
                }
                catch (Exception e)
                {
                }
                return new Class_InfomationRow();
            }
        }

        /// <summary>
        /// 最終記録日時を返す
        /// </summary>
        private Class_InfomationRow
            OneInfomationRow_RecEndDateTime
        {
            get
            {
                try
                {
                    // Gated on RecPoint, so at least one recorded point is needed. An unset end
                    // time shows the dashed placeholder.
                    if (LogStickParameter.RecCondition.RecPoint <= 0)
                    {
                        return null;
                    }
                    Class_InfomationCell Cell01 =
                        new Class_InfomationCell(
                            "最終記録日時",
                            System.Drawing.Color.Empty,
                            System.Drawing.Color.Black,
                            System.Windows.Forms.DataGridViewContentAlignment.MiddleRight);
                    string output_text = "";
                    if (LogStickParameter.RecCondition.RecEndDateTime.Ticks == 0)
                    {
                        output_text = "--/--/-- --:--:--";
                    }
                    else
                    {
                        output_text =
                            LogStickParameter.RecCondition.RecEndDateTime.ToString("yyyy/MM/dd HH:mm:ss");
                    }
                    Class_InfomationCell Cell02 =
                        new Class_InfomationCell(
                            output_text,
                            System.Drawing.Color.Empty,
                            System.Drawing.Color.Black,
                            System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft);

                    return
                        new Class_InfomationRow(Cell01, Cell02);

                }
                catch (Exception e)
                {
                }
                return new Class_InfomationRow();
            }
        }

        /// <summary>
        /// 現在の動作状態を確認する
        /// </summary>
        private Class_InfomationRow OneInfomationRow_Status
        {
            get
            {
                try
                {
                    string headerstr = "";
                    // There is no ReadFlag check, so this row is built even before the logger is
                    // read. Its text and color come from the status object itself.
                    switch (LogStickParameter.Status_)
                    {
                        // When recording has finished, the header is blank, but the status text
                        // is still shown.
                        case Class_ParameterStat.Finished:
                            headerstr = "";
                            break;
                        default:
                            headerstr = "動作状態";
                            break;
                    }

                    Class_InfomationCell Cell01 =
                        new Class_InfomationCell(
                            headerstr,
                            System.Drawing.Color.Empty,
                            System.Drawing.Color.Black,
                            System.Windows.Forms.DataGridViewContentAlignment.MiddleRight);
                    Class_InfomationCell Cell02 =
                        new Class_InfomationCell(
                            LogStickParameter.Status_.StarInfo,
                            System.Drawing.Color.Empty,
                            LogStickParameter.Status_.StatForeColor,
                            System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft);

                    return
                        new Class_InfomationRow(Cell01, Cell02);
                }
                catch (Exception e)
                {
                }
                return new Class_InfomationRow();
            }
        }

        /// <summary>
        /// ロガースティックの現在文字列を確認する　ハードウェア的に未定義なら ""　を返します
        /// </summary>
        private Class_InfomationRow OneInfomationRow_RecognitionName
        {
            get
            {
                try
                {
                    if (!LogStickParameter.ReadFlag)
                    {
                        return null;
                    }
                    Class_InfomationCell Cell01 =
                        new Class_InfomationCell(
                            "認識名称",
                            System.Drawing.Color.Empty,
                            System.Drawing.Color.Black,
                            System.Windows.Forms.DataGridViewContentAlignment.MiddleRight);
                    Class_InfomationCell Cell02 =
                        new Class_InfomationCell(
                            (string)LogStickParameter.RecognitionName,
                            System.Drawing.Color.Empty,
                            System.Drawing.Color.Black,
                            System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft);


                    return
                        new Class_InfomationRow(Cell01, Cell02);

                }
                catch (Exception e)
                {
                }
                return new Class_InfomationRow();
            }
        }

        /// <summary>
        /// ロガースティックの記録開始予約時刻を確認する
        /// </summary>
        private Class_InfomationRow
            OneInfomationRow_Rec_RecReservedStartDateTime
        {
            get
            {
                try
                {
                    if (!LogStickParameter.ReadFlag)
                    {
                        return null;
                    }

                    //停止中及び記録終了なら表示なし
                    if (
                        LogStickParameter.Status_ == Class_ParameterStat.StandBy ||
                        LogStickParameter.Status_ == Class_ParameterStat.Finished
                        )
                    {
                        // Hidden in StandBy and Finished; in any other state the row is shown once
                        // the logger has been read.
                        return null;
                    }

                    Class_InfomationCell Cell01 =
                        new Class_InfomationCell(
                            "記録開始日時",
                            System.Drawing.Color.Empty,
                            System.Drawing.Color.Black,
                            System.Windows.Forms.DataGridViewContentAlignment.MiddleRight);
                    Class_InfomationCell Cell02 =
                        new Class_InfomationCell(
                            LogStickParameter.ReservedDateTime.ToString("dd日　HH時　mm分"),
                            System.Drawing.Color.Empty,
                            System.Drawing.Color.Black,
                            System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft);

                    return
                        new Class_InfomationRow(Cell01, Cell02);
                }
                catch (Exception e)
                {
                }
                return new Class_InfomationRow();
            }
        }

        /// <summary>
        /// ロガースティックの記録予約間隔を確認する
        /// </summary>
        private Class_InfomationRow
            OneInfomationRow_Rec_RecReservedInterval
        {
            get
            {
                //ハードと通信ができていなければNULL
                if (!LogStickParameter.ReadFlag)
                {
                    return null;
                }
                //停止中及び記録終了なら表示なし
                if (
                    LogStickParameter.Status_ == Class_ParameterStat.StandBy ||
                    LogStickParameter.Status_ == Class_ParameterStat.Finished
                    )
                {
                    return null;
                }


                // Unlike most row getters this one has no try/catch, so an exception here
                // propagates out of Infomation.
                Class_InfomationCell Cell01 =
                    new Class_InfomationCell(
                        "記録間隔",
                        System.Drawing.Color.Empty,
                        System.Drawing.Color.Black,
                        System.Windows.Forms.DataGridViewContentAlignment.MiddleRight);
                Class_InfomationCell Cell02 =
                    new Class_InfomationCell(
                        LogStickParameter.ReservedInterval.String_J,
                        System.Drawing.Color.Empty,
                        System.Drawing.Color.Black,
                        System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft);

                return
                    new Class_InfomationRow(Cell01, Cell02);
            }
        }

        /// <summary>
        /// ロガースティックの記録間隔を確認する
        /// </summary>
        private Class_InfomationRow
            OneInfomationRow_RecData_Interval
        {
            get
            {
                // Hidden until a recording start time is known (Ticks not 0). This getter has no
                // try/catch either.
                if (LogStickParameter.RecCondition.RecStartDateTime.Ticks == 0)
                {
                    return null;
                }

                Class_InfomationCell Cell01 =
                   new Class_InfomationCell(
                       "記録間隔",
                       System.Drawing.Color.Empty,
                       System.Drawing.Color.Black,
                       System.Windows.Forms.DataGridViewContentAlignment.MiddleRight);
                Class_InfomationCell Cell02 =
                    new Class_InfomationCell(
                        LogStickParameter.RecCondition.Interval.String_J,
                        System.Drawing.Color.Empty,
                        System.Drawing.Color.Black,
                        System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft);

                return
                    new Class_InfomationRow(Cell01, Cell02);


            }
        }

        /// <summary>
        /// ロガースティックの開始日時を確認する
        /// </summary>
        private Class_InfomationRow
            OneInfomationRow_RecData_RecDateTime
        {
            get
            {
                try
                {
                    Class_InfomationCell Cell01 =
                        new Class_InfomationCell(
                            "記録開始日時",
                            System.Drawing.Color.Empty,
                            System.Drawing.Color.Black,
                            System.Windows.Forms.DataGridViewContentAlignment.MiddleRight);
                    string output_text = "";
                    // This row is never hidden inside the recording block. With no start time it
                    // shows the dashed placeholder.
                    if (LogStickParameter.RecCondition.RecStartDateTime.Ticks == 0)
                    {
                        output_text = "--/--/-- --:--:--";
                    }
                    else
                    {
                        output_text = LogStickParameter.RecCondition.RecStartDateTime.ToString("yyyy/MM/dd HH:mm:ss");
                    }

                    Class_InfomationCell Cell02 =
                        new Class_InfomationCell(
                            output_text,
                            System.Drawing.Color.Empty,
                            System.Drawing.Color.Black,
                            System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft);

                    return
                        new Class_InfomationRow(Cell01, Cell02);

                }
                catch (Exception e)
                {
                }
                return new Class_InfomationRow();
            }
        }

        /// <summary>
        /// ロガースティックの記録点数を確認する
        /// </summary>
        private Class_InfomationRow
            OneInfomationRow_RecData_RecPoint
        {
            get
            {
                // Uses the same gate as the interval row. The count is shown with 点, so 120 points
                // read "120点".
                if (LogStickParameter.RecCondition.RecStartDateTime.Ticks == 0)
                {
                    return null;
                }

                Class_InfomationCell Cell01 =
                    new Class_InfomationCell(
                        "記録点数",
                        System.Drawing.Color.Empty,
                        System.Drawing.Color.Black,
                        System.Windows.Forms.DataGridViewContentAlignment.MiddleRight);
                Class_InfomationCell Cell02 =
                    new Class_InfomationCell(
                        LogStickParameter.RecCondition.RecPoint + "点",
                        System.Drawing.Color.Empty,
                        System.Drawing.Color.Black,
                        System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft);

                return
                    new Class_InfomationRow(Cell01, Cell02);

            }
        }

        /// <summary>
        /// 電圧異常による記録終了の警告を確認する
        /// </summary>
        private Class_InfomationRow
            OneInfomationRow_RecData_Warning
        {
            get
            {
                // Appears only after a stop caused by a battery error. The header cell is blank
                // and the text is red.
                if (!LogStickParameter.Status_.BatteryErrorStopFlag)
                {
                    return null;
                }

                Class_InfomationCell Cell01 =
                    new Class_InfomationCell(
                        "",
                        System.Drawing.Color.Empty,
                        System.Drawing.Color.Black,
                        System.Windows.Forms.DataGridViewContentAlignment.MiddleRight);
                Class_InfomationCell Cell02 =
                    new Class_InfomationCell(
                        "電圧異常により記録終了",
                        System.Drawing.Color.Empty,
                        System.Drawing.Color.Red,
                        System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft);

                return
                    new Class_InfomationRow(Cell01, Cell02);
            }
        }

        /// <summary>
        /// 乾燥状態になった回数を取得します
        /// </summary>
        private Class_InfomationRow
            OneInfomationRow_ACMCount_Drying
        {
            get
            {
                try
                {
                    DateTime rec_start_datetime = LogStickParameter.RecCondition.RecStartDateTime;
                    if (rec_start_datetime.Ticks == 0)
                    {
                        return null;
                    }

                    Class_InfomationCell Cell01 =
                        new Class_InfomationCell(
                            "乾燥状態",
                            System.Drawing.Color.Empty,
                            System.Drawing.Color.Black,
                            System.Windows.Forms.DataGridViewContentAlignment.MiddleRight);

                    Class_InfomationCell Cell02 =
                        new Class_InfomationCell(
                            LogStickParameter.RecCondition.ACMCount.Drying.ToString() + "回",
                            System.Drawing.Color.Empty,
                            System.Drawing.Color.Black,
                            System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft);

                    return
                        new Class_InfomationRow(Cell01, Cell02);

                }
                catch (Exception e)
                {
                }
                return new Class_InfomationRow();
            }
        }

        /// <summary>
        /// 湿り状態になった回数を確認する
        /// </summary>
        private Class_InfomationRow
            OneInfomationRow_ACMCount_Wet
        {
            get
            {
                try
                {
                    DateTime rec_start_datetime = LogStickParameter.RecCondition.RecStartDateTime;
                    if (rec_start_datetime.Ticks == 0)
                    {
                        return null;
                    }

                    Class_InfomationCell Cell01 =
                        new Class_InfomationCell(
                            "湿り状態",
                            System.Drawing.Color.Empty,
                            System.Drawing.Color.Black,
                            System.Windows.Forms.DataGridViewContentAlignment.MiddleRight);

                    Class_InfomationCell Cell02 =
                        new Class_InfomationCell(
                            LogStickParameter.RecCondition.ACMCount.Wet.ToString() + "回",
                            System.Drawing.Color.Empty,
                            System.Drawing.Color.Black,
                            System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft);

                    return
                        new Class_InfomationRow(Cell01, Cell02);

                }
                catch (Exception e)
                {
                }
                return new Class_InfomationRow();
            }
        }

        /// <summary>
        /// 降雨状態になった回数を取得します
        /// </summary>
        private Class_InfomationRow
            OneInfomationRow_ACMCount_Rainfall
        {
            get
            {
                try
                {
                    DateTime rec_start_datetime = LogStickParameter.RecCondition.RecStartDateTime;
                    if (rec_start_datetime.Ticks == 0)
                    {
                        return null;
                    }

                    Class_InfomationCell Cell01 =
                        new Class_InfomationCell(
                            "降雨状態",
                            System.Drawing.Color.Empty,
                            System.Drawing.Color.Black,
                            System.Windows.Forms.DataGridViewContentAlignment.MiddleRight);

                    Class_InfomationCell Cell02 =
                        new Class_InfomationCell(
                            LogStickParameter.RecCondition.ACMCount.Rainfall.ToString() + "回",
                            System.Drawing.Color.Empty,
                            System.Drawing.Color.Black,
                            System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft);

                    return
                        new Class_InfomationRow(Cell01, Cell02);

                }
                catch (Exception e)
                {
                }
                return new Class_InfomationRow();
            }
        }
        #endregion

        #region "ハードウェア依存メソッド"
        /// <summary>
        /// 内部電源を変換します
        /// </summary>
        /// <param name="sen_val"></param>
        /// <returns></returns>
        public static decimal GetInternalBatteryVoltage(int sen_val)
        {
            //逆算すると、.1刻みでした
            return
                Math.Round(
                    (
                    (decimal)sen_val * 1.225m / 1023.0m * 9.2m
                    ),
                    1, System.MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// 外部電池を規定電圧で変換します
        /// </summary>
        /// <param name="sen_val"></param>
        /// <returns></returns>
        public static decimal GetExternalBatteryVoltage(int sen_val)
        {
            // Computes raw × 1.17 ÷ 65535 × 23 ÷ 3, then rounds to one decimal with midpoints away
            // from zero. For example, 65535 gives 8.97, shown as 9.0, and 30000 gives about 4.106,
            // shown as 4.1.
            return
                Math.Round(
                    (
                    (decimal)sen_val * 1.17m / 65535.0m * 23.0m / 3.0m
                    ),
                    1, System.MidpointRounding.AwayFromZero);
        }
        #endregion

        #region "フォームに関するメソッド"
        /// <summary>
        /// 記録結果を取得用のフォームを生成します
        /// </summary>
        public From_Data GetDataForm(Class_AllData all_data)
        {
            // Returns null for any other model name. Form_DownloadData_Show calls Show on the
            // result directly.
            if (all_data.DataInfomation.ModelNeme != MODEL_NAME)
            {
                return null;
            }
            // The form becomes an MDI child of the loaded main form. It is created here but not
            // shown.
            return new Form_DataNormal(all_data)
            {
                MdiParent = (System.Windows.Forms.Form)Form_Main.LoadedMainForm
            };
        }
        #endregion

    }
}
