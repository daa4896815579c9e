/*
 * Models one temperature-and-humidity logger for the application's control-module interface. It
 * keeps one Class_LogStickParameter that every command, data container and display row reads from
 * or writes to. It connects by opening the FT232R port at 115200 baud and querying the model.
 * After that it queues command packs for reading status, starting, reserving and stopping
 * recording, writing settings and downloading. It also builds the rows of the information panel
 * from the same parameter state. RefreshDownloadData must run before the nested command 24 parses
 * hex records into DownLoadData, because row timestamps continue from the rows already there.
 */
using System;

namespace QuaveZa
{
    public class Class_LS3000THModule : Interface_ControlModule
    {
        /// <summary>
        /// Positions of channels inside a Class_AllData: 0 and 1 always exist, while 2 and 3
        /// (readings before correction) exist only when the container was built in inspection mode.
        /// </summary>
        private const int Index_Temperature = 0;
        private const int Index_Humidity = 1;
        private const int Index_OriginalTemperature = 2;
        private const int Index_OriginalHumidity = 3;
        /// <summary>
        /// Given as MinimumDigit to the two corrected channels; the inspection-mode channels get
        /// this minus 3, i.e. -5.
        /// </summary>
        public const int MinimumDigit_TH = -2;
        /// <summary>
        /// Shared state for every command built here; it is replaced wholesale by SetNewParameter.
        /// </summary>
        private Class_LogStickParameter __LogStickParameter;
        /// <summary>
        /// Set only when ConectCheck succeeds. Null means no device is recorded, and DetachCheck
        /// clears it once the port disappears.
        /// </summary>
        private Class_SerialPortSettings ComSettings;
        #region モデル固有名称
        /// <summary>
        /// Besides being shown, this value gates GetNewAllData and GetDataForm, which return null
        /// for data whose ModelNeme differs from it; the three names are virtual so a derived class
        /// can substitute its own.
        /// </summary>
        protected virtual string MODEL_NAME { get { return "BELRILIX･MS 温湿度ﾛｶﾞｰ"; } }
        protected virtual string PDF_MODEL_NAME { get { return MODEL_NAME; } }
        /// <summary>
        /// Passed, with the two names above, to command 00 in both the immediate model check and
        /// the information pack.
        /// </summary>
        protected virtual string COMMAND_MODEL_NAME { get { return "LS3000-aTH"; } }
        #endregion 
        /// <summary>
        /// Creates the parameter at once so that LogStickParameter is never null once the module
        /// exists.
        /// </summary>
        public Class_LS3000THModule()
        {
            SetNewParameter();
        }
        #region プロパティ
        /// <summary>
        /// Follows the global Fahrenheit setting each time it is read, so data created after the
        /// setting changes gets the new unit.
        /// </summary>
        private string TempValueUnit
        {get{
			if(Class_LogStickSetting.FahrenheitEnabled){return "°F";}
			else                                       {return "℃";}
        }}
        /// <summary>
        /// The length of this array decides how many channels GetNewAllData creates: two normally,
        /// four in inspection mode. The extra two are always labelled ℃ whatever the Fahrenheit
        /// setting.
        /// </summary>
        private string[] ValueUnit
        {get{
            if(Class_AppStatus.InspectionMode){return new string[]{TempValueUnit,"%RH","℃","%RH"};}
            else                              {return new string[]{TempValueUnit,"%RH"};}
        }}
        /// <summary>
        /// Fixed capabilities of this model; the cloud and wireless queue methods further down are
        /// empty to match.
        /// </summary>
        public bool CloudFunction { get { return false; } }
        public bool WirelessFunction { get { return false; } }
        public bool RecModeEnabled { get { return true; } }
        /// <summary>
        /// Built from a double on each read; BatteryOK compares the internal battery level against
        /// it.
        /// </summary>
        static private decimal VoltageLimit { get { return new decimal(2.5); } }//2.5
        /// <summary>
        /// The comparison is strictly greater, so a reading of exactly 2.5 V already counts as a
        /// low battery.
        /// </summary>
        private bool BatteryOK { get { return LogStickParameter.BatteryLevel_Internal > VoltageLimit; } }
        /// <summary>
        /// Both the voltage threshold and the device's own low-voltage status bit must be clear
        /// before recording may start.
        /// </summary>
        public bool RecStartOK { get { return BatteryOK && !LogStickParameter.Status_.LowVoltage; } }
        public bool LTEBatteryOK { get { return false; } }
        /// <summary>
        /// Download is considered done when the device flags its data as downloaded, or when there
        /// is nothing recorded (RecPoint zero or negative).
        /// </summary>
        public bool DownloadOK { get { return (LogStickParameter.RecCondition.DownLoaded) || (LogStickParameter.RecCondition.RecPoint <= 0); } }
        public Class_LogStickParameter LogStickParameter { get { return __LogStickParameter; } }
        #endregion
        #region パラメータ
        /// <summary>
        /// Discards all previous state, including any real-time or downloaded data held in the old
        /// parameter.
        /// </summary>
        public void SetNewParameter()
        {
            this.__LogStickParameter = GetNewParameter();
        }
        /// <summary>
        /// RecMaxPoint also serves as the upper end of the older range when a looped recording is
        /// downloaded. PDF_Save starts false and is overwritten by ConectCheck with the caller's
        /// choice.
        /// </summary>
        public Class_LogStickParameter GetNewParameter()
        {
            Class_LogStickParameter parameter = new Class_LogStickParameter();
            parameter.MinIntervalSec = 2;
            parameter.RecCondition.RecMaxPoint = 60000;
            parameter.Alarm = null;//アラームのインスタンスの種により、画面上のリアルタイムデータのアラーム表示のタイプが変わるので、ここでは除外
            parameter.HardInfomation.PDF_Save = false;
            return parameter;
        }
        #endregion
        /// <summary>リアルタイムデータを一件追加</summary>
        /// <param name="interval">記録間隔</param>
        /// <param name="alarm">アラームの設定</param>
        public void RefreshRealTimeData(Class_Interval interval, Class_Parameter_Alarm alarm)
        {
            // Replaces the real-time container with an empty one stamped with the current time and
            // loop count 0; Compulsion_AddRealData then appends readings to it.
            LogStickParameter.RealTimeData = GetNewAllDataWithInfo(interval, DateTime.Now, 0);
            LogStickParameter.RealTimeData.DataInfomation.Title = "リアルタイムデータ";
            // The alarm is attached only to the temperature channel; the humidity and inspection
            // channels carry none.
            LogStickParameter.RealTimeData[0].DataInfomation.Alarm = alarm;
        }
        private void RefreshDownloadData()
        {
            // Unlike the real-time container, this one takes its interval, start time and loop
            // count from the recording conditions last read from the device.
            LogStickParameter.DownLoadData = GetNewAllDataWithInfo(LogStickParameter.RecCondition.Interval, LogStickParameter.RecCondition.RecStartDateTime, LogStickParameter.RecCondition.LoopCount);
            LogStickParameter.DownLoadData.DataInfomation.Title = "ダウンロードデータ";
            // Downloaded data is shown without alarm evaluation.
            LogStickParameter.DownLoadData[0].DataInfomation.Alarm = null;
        }
        /// <summary>
        /// Copies identity fields from the shared parameter into a fresh information block and
        /// passes the current unit list along. Because ModelNeme is taken from
        /// HardInfomation.ModelName, GetNewAllData yields null unless that string equals
        /// MODEL_NAME.
        /// </summary>
        private Class_AllData GetNewAllDataWithInfo(Class_Interval interval, DateTime recstart_datetime, int loopcount)
        {
            var di = new Class_DataInfomation();
            di.RecognitionName = (string)LogStickParameter.RecognitionName;
            di.ModelNeme = LogStickParameter.HardInfomation.ModelName;
            di.Version = LogStickParameter.HardInfomation.VersionStr;
            di.Interval = interval;
            di.LoopCount = loopcount;
            di.RecStartDateTime = recstart_datetime;
            return GetNewAllData(di,ValueUnit);
        }
        /// <summary>
        /// Builds a container with one channel per unit entry. The container and each channel get
        /// separate deep copies of d_info, so later per-channel edits don't leak between channels.
        /// The array needs at least two entries, because channels 0 and 1 are indexed
        /// unconditionally.
        /// </summary>
        public Class_AllData GetNewAllData(Class_DataInfomation d_info, string[] value_unit_titile)
        {
            if (d_info.ModelNeme != MODEL_NAME) { return null; }
            // Fahrenheit is detected only from the first unit string; for example {"°F","%RH"}
            // selects °F and the 212/-58 range below.
            bool fahrenheit_ec = value_unit_titile[0].Contains("°F");
            string tempratu_unit_name      = (fahrenheit_ec) ? "°F" : "℃";
            // The save format follows PDF_Save, which ConectCheck sets from its pdf_enabled
            // argument.
            d_info.FileSaveMode = LogStickParameter.HardInfomation.PDF_Save ? Enum_FileSaveMode.PDF : Enum_FileSaveMode.CSV;
            d_info.NumberTitle = "番号";
            d_info.DateAndTimeTitle = "日時";
            d_info.ReferenceTitle = "備考";
            Class_AllData ad = new Class_AllData(d_info.GetDeepCopy());
            for (int i =0; i < value_unit_titile.Length;i++) { ad.Add(new Class_Data(d_info.GetDeepCopy())); }
            // The shared fields are copied from d_info into each channel's information before the
            // channel-specific unit, name, range and digit settings overwrite their part.
            ad[0].DataInfomation.SetValue(d_info);//温度
            ad[1].DataInfomation.SetValue(d_info);//湿度
            ad[0].DataInfomation.ValueUnit    = tempratu_unit_name;
            ad[1].DataInfomation.ValueUnit    = "%RH";
            ad[0].DataInfomation.ValueName = "温度";
            ad[1].DataInfomation.ValueName = "湿度";
            // Both temperature ranges cover the same span: -50 ℃ to 100 ℃ corresponds to -58 °F to
            // 212 °F.
            ad[0].DataInfomation.MaxValue = (fahrenheit_ec) ? new decimal(212.0) : new decimal(100.0);
            ad[0].DataInfomation.MinValue = (fahrenheit_ec) ? new decimal(-58.0)  : new decimal(-50.0);
            ad[1].DataInfomation.MaxValue = new decimal(100.0);
            ad[1].DataInfomation.MinValue = new decimal(0.0);
            ad[0].DataInfomation.MinimumDigit = MinimumDigit_TH;
            ad[1].DataInfomation.MinimumDigit = MinimumDigit_TH;
            // Raw channels exist only when four unit entries were passed. They keep the Celsius
            // range and unit even in Fahrenheit mode and use MinimumDigit -5.
            if (value_unit_titile.Length > 2)
            {//検査モード時
                ad[2].DataInfomation.SetValue(d_info);//温度
                ad[3].DataInfomation.SetValue(d_info);//湿度
                ad[2].DataInfomation.ValueUnit    = "℃";
                ad[3].DataInfomation.ValueUnit    = "%RH";
                ad[2].DataInfomation.ValueName = "温度補正前";
                ad[3].DataInfomation.ValueName = "湿度補正前";
                ad[2].DataInfomation.MaxValue = new decimal(100.0);
                ad[2].DataInfomation.MinValue = new decimal(-50.0);
                ad[3].DataInfomation.MaxValue = new decimal(100.0);
                ad[3].DataInfomation.MinValue = new decimal(0.0);
                ad[2].DataInfomation.MinimumDigit = MinimumDigit_TH - 3;
                ad[3].DataInfomation.MinimumDigit = MinimumDigit_TH - 3;
            }
            return ad;
        }
        public void Form_DownloadData_Show()
        {
            // Does nothing when no downloaded rows exist; otherwise it opens the download data in
            // a form created by GetDataForm.
            if (LogStickParameter.DownLoadData.DataCount <= 0) { return; }
            var f = GetDataForm(LogStickParameter.DownLoadData);
            f.Show();
        }

        #region 受信データ追加
        /// <summary>
        /// Appends one reading to a container. Corrected temperature and humidity go to channels 0
        /// and 1, and the uncorrected pair goes to channels 2 and 3 only while InspectionMode is
        /// on. The container must therefore have been created under the same InspectionMode state,
        /// or indexes 2 and 3 will not exist.
        /// </summary>
        static public void LS3000THAddOneData(Class_CorrectionValue CorrectionValue, Class_AllData ACMData, Class_OneACL10CTHReadData r_data)
        {
            Class_ACL10CTHModule.AddOneData_TH_SHT1x(CorrectionValue, ACMData[Index_Temperature], ACMData[Index_Humidity], r_data);
            if (Class_AppStatus.InspectionMode)
            {
                Class_ACL10CTHModule.AddOneData_OriginalTH_SHT1x(ACMData[Index_OriginalTemperature], ACMData[Index_OriginalHumidity], r_data);
            }
            return;
        }
        #endregion

        #region 競合チェック
        /// <summary>
        /// Records the PDF choice first, so it applies even when the check fails.
        /// </summary>
        public bool ConectCheck(Class_FT232R_Status fs, bool pdf_enabled)
        {
            LogStickParameter.HardInfomation.PDF_Save = pdf_enabled;
            try
            {
                Class_SerialPortSettings port = (Class_SerialPortSettings)fs.PortNumber;
                // The port is opened at 115200 baud, then the model query from
                // Compulsion_GetConnectHardName decides whether the device matches. On a match the
                // port stays open and its settings are kept in ComSettings; on a mismatch the port
                // is closed.
                Class_CommunicationUnit.PortOpen(port.GetCommunicationSerialPort(115200));
                if (!Class_CommunicationUnit.PortIsOpen) { return false; }
                if (Compulsion_GetConnectHardName()) 
                {
                    ComSettings = port;
                    return true; 
                }
                Class_CommunicationUnit.PortClose(); 
            }
            catch { }
            return false;
        }
        /// <summary>
        /// Returns true when no device is recorded or when the recorded port no longer exists; in
        /// the latter case ComSettings is cleared so later calls also return true. While the port
        /// still exists it returns false.
        /// </summary>
        public bool DetachCheck()
        {
            if (ComSettings == null) { return true; }
            // The stored settings are cast to string to obtain the port name passed to the
            // existence check.
            bool exist = Control_SafeSerialPort.ComPortExistCheck((string)ComSettings);
            if (!exist)
            {
                if (ComSettings != null)
                {
                    ComSettings = null;
                }
            }
            return !exist;
        }
        #endregion
        #region コマンド実行
        #region 即時実行系
        /// <summary>
        /// Runs command 00 straight away instead of through the queue and reads CompletedNormally
        /// right after Start_Compulsion returns. ConectCheck uses this result as its match test.
        /// </summary>
        public bool Compulsion_GetConnectHardName()
        {
            var ccp = (Class_AllCommunicationParameter)CommandACL10CTH_00.GetCommand_(LogStickParameter, MODEL_NAME, PDF_MODEL_NAME, COMMAND_MODEL_NAME);
            Class_CommunicationUnit.Start_Compulsion(ccp);
            return ccp.CompletedNormally;
        }
        /// <summary>
        /// Reads one live sample with commands 31 and 32 into a single read-data record stamped
        /// with MeasurementTime. If either command does not complete normally, the row is still
        /// appended but marked Invalid, so the real-time series keeps one row per polling time.
        /// </summary>
        public void Compulsion_AddRealData(DateTime MeasurementTime)
        {
            Class_OneACL10CTHReadData r_data = new Class_OneACL10CTHReadData();
            r_data.ReadDateTime = MeasurementTime;
            Class_AllCommunicationParameter acp = new Class_AllCommunicationParameter();
            acp += CommandACL10CTH_31.GetCommand_(r_data);
            acp += CommandACL10CTH_32.GetCommand_(r_data);
            Class_CommunicationUnit.Start_Compulsion(acp);
            r_data.DataType = (acp.CompletedNormally) ? ENUM_DataListRowType.Value : ENUM_DataListRowType.Invalid;
            // Appends to the container built by RefreshRealTimeData, using the correction values
            // currently held in the shared parameter.
            LS3000THAddOneData(LogStickParameter.CorrectionValue, LogStickParameter.RealTimeData, r_data);
        }
        #endregion
        #region キュー登録
        #region キューの登録パターン
        /// <summary>
        /// Every queue method follows the same pattern: build a pack, attach the optional
        /// completion handler to the whole pack, then enqueue it. This one lets the caller choose
        /// the priority, while the others use High.
        /// </summary>
        public void AddQueue_GetInfomation(ComminicationCompletedEventHandler _EventHandler_, Enum_Priority pri)
        {
            var ccp = GetCommandPack_Infomation(LogStickParameter);
            if (_EventHandler_ != null) { ccp.ComminicationCompleted += _EventHandler_; }
            CommunicationQueue.AddQueue(ccp, pri);
        }
        public void AddQueue_DownLoad(ComminicationCompletedEventHandler _EventHandler_)
        {
            // Must come first: command 24 appends to DownLoadData and derives each row's timestamp
            // from the number of rows already there, so a stale container would shift every time.
            RefreshDownloadData();
            var ccp = new Class_AllCommunicationParameter();
            // The channel indexes passed in tell the nested command which channel's row count to
            // continue from.
            ccp += CommandLS3000TH_24.Get_Communication_Parameter(LogStickParameter, Index_Temperature, Index_Humidity);
            if (_EventHandler_ != null) { ccp.ComminicationCompleted += _EventHandler_; }
            // Goes through the queue variant that takes a progress label, unlike the other
            // requests here.
            CommunicationQueue.AddQueueWithProgress(ccp, "ダウンロード");
        }
		public void AddQueue_SetDownloadedFlag(ComminicationCompletedEventHandler _EventHandler_)
        {
			// A single command 48 built from the shared parameter only, with no settings argument.
			var ccp = (Class_AllCommunicationParameter)CommandACL10CTH_48.GetCommand_(LogStickParameter);
            if (_EventHandler_ != null) { ccp.ComminicationCompleted += _EventHandler_; }
            CommunicationQueue.AddQueue(ccp, Enum_Priority.High);
		}
        public void AddQueue_RecStop(ComminicationCompletedEventHandler _EventHandler_)
        {
            Class_AllCommunicationParameter ccp = new Class_AllCommunicationParameter();
            ccp = (Class_AllCommunicationParameter)CommandACL10CTH_17.GetCommand_(LogStickParameter);
            // The information pack is appended after command 17, so the device state is read again
            // only after the stop command in the same pack.
            ccp += GetCommandPack_Infomation(LogStickParameter);
            if (_EventHandler_ != null) { ccp.ComminicationCompleted += _EventHandler_; }
            CommunicationQueue.AddQueue(ccp, Enum_Priority.High);
        }
		public void AddQueue_SetClock(Class_LogStickParameter _SetParameter_, ComminicationCompletedEventHandler _EventHandler_)
        {
            Class_AllCommunicationParameter ccp = new Class_AllCommunicationParameter();
            // Every setter passes both the current parameter and the requested settings to the
            // command builder.
            ccp += CommandACL10CTH_01.GetCommand_(LogStickParameter, _SetParameter_);
            if (_EventHandler_ != null) { ccp.ComminicationCompleted += _EventHandler_; }
            CommunicationQueue.AddQueue(ccp, Enum_Priority.High);
        }
		public void AddQueue_SetIdentificationName(Class_LogStickParameter _SetParameter_, ComminicationCompletedEventHandler _EventHandler_)
        {
            Class_AllCommunicationParameter ccp = new Class_AllCommunicationParameter();
            ccp += CommandACL10CTH_46.GetCommand_(LogStickParameter, _SetParameter_);
            if (_EventHandler_ != null) { ccp.ComminicationCompleted += _EventHandler_; }
            CommunicationQueue.AddQueue(ccp, Enum_Priority.High);
        }
		public void AddQueue_SetRecMode(Class_LogStickParameter _SetParameter_, ComminicationCompletedEventHandler _EventHandler_)
        {
            Class_AllCommunicationParameter ccp = new Class_AllCommunicationParameter();
            ccp += CommandACL10CTH_43.GetCommand_(LogStickParameter, _SetParameter_);
            if (_EventHandler_ != null) { ccp.ComminicationCompleted += _EventHandler_; }
            CommunicationQueue.AddQueue(ccp, Enum_Priority.High);
		}
		public void AddQueue_RecStart(Class_LogStickParameter _SetParameter_, ComminicationCompletedEventHandler _EventHandler_)
        {
            Class_AllCommunicationParameter ccp = new Class_AllCommunicationParameter();
            // Commands 46, 43 and 01 are the same ones queued on their own by
            // SetIdentificationName, SetRecMode and SetClock, so a start first writes those
            // settings. It then sends 11 and finishes with commands 42 and 13, which take only the
            // base parameter.
            ccp += CommandACL10CTH_46.GetCommand_(LogStickParameter, _SetParameter_);
            ccp += CommandACL10CTH_43.GetCommand_(LogStickParameter, _SetParameter_);
            ccp += CommandACL10CTH_01.GetCommand_(LogStickParameter, _SetParameter_);
            ccp += CommandACL10CTH_11.GetCommand_(LogStickParameter, _SetParameter_);
            ccp += CommandACL10CTH_42.GetCommand_(LogStickParameter);
            ccp += CommandACL10CTH_13.GetCommand_(LogStickParameter);
            if (_EventHandler_ != null) { ccp.ComminicationCompleted += _EventHandler_; }
            CommunicationQueue.AddQueue(ccp, Enum_Priority.High);
		}
		public void AddQueue_ReserveStart(Class_LogStickParameter _SetParameter_, ComminicationCompletedEventHandler _EventHandler_)
        {
            Class_AllCommunicationParameter ccp = new Class_AllCommunicationParameter();
            // Shares the first three commands with AddQueue_RecStart, then uses 14 and 16 and
            // appends the full information pack, so the parameter is refreshed once the
            // reservation is written.
            ccp += CommandACL10CTH_46.GetCommand_(LogStickParameter, _SetParameter_);
            ccp += CommandACL10CTH_43.GetCommand_(LogStickParameter, _SetParameter_);
            ccp += CommandACL10CTH_01.GetCommand_(LogStickParameter, _SetParameter_);
            ccp += CommandACL10CTH_14.GetCommand_(LogStickParameter, _SetParameter_);
            ccp += CommandACL10CTH_16.GetCommand_(LogStickParameter, _SetParameter_);
            ccp += GetCommandPack_Infomation(LogStickParameter);
            if (_EventHandler_ != null) { ccp.ComminicationCompleted += _EventHandler_; }
            CommunicationQueue.AddQueue(ccp, Enum_Priority.High);
		}
		/// <summary>
		/// The channel number is ignored and the call is forwarded to the two-argument overload;
		/// the same holds for the ReserveStart overload below.
		/// </summary>
		public void AddQueue_RecStart(Class_LogStickParameter _SetParameter_, ComminicationCompletedEventHandler _EventHandler_, int ch)
        {
			AddQueue_RecStart(_SetParameter_, _EventHandler_);
		}
		public void AddQueue_ReserveStart(Class_LogStickParameter _SetParameter_, ComminicationCompletedEventHandler _EventHandler_, int ch)
        {
			AddQueue_ReserveStart(_SetParameter_, _EventHandler_);
        }
		/// <summary>
		/// Left empty, like the three methods after it: nothing is queued and the handler is never
		/// attached, so a caller waiting for its completion event gets none.
		/// </summary>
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
            // Queued without a completion handler, so the caller gets no notice when it finishes.
            CommunicationQueue.AddQueue(new Class_AllCommunicationParameter() + CommandACL10CTH_INITALL.GetCommand_(LogStickParameter), Enum_Priority.High);
        }
		public void AddQueue_SetCorrectionValue(Class_LogStickParameter _SetParameter_, ComminicationCompletedEventHandler _EventHandler_)
        {
            Class_AllCommunicationParameter ccp = new Class_AllCommunicationParameter();
            // Six correction-value writes go in one pack, so a single handler fires after all of
            // them have run.
            ccp += CommandACL10CTH_70.GetCommand_(LogStickParameter, _SetParameter_);
            ccp += CommandACL10CTH_72.GetCommand_(LogStickParameter, _SetParameter_);
            ccp += CommandACL10CTH_74.GetCommand_(LogStickParameter, _SetParameter_);
            ccp += CommandACL10CTH_76.GetCommand_(LogStickParameter, _SetParameter_);
            ccp += CommandACL10CTH_7A.GetCommand_(LogStickParameter, _SetParameter_);
            ccp += CommandACL10CTH_7C.GetCommand_(LogStickParameter, _SetParameter_);
            if (_EventHandler_ != null) { ccp.ComminicationCompleted += _EventHandler_; }
            CommunicationQueue.AddQueue(ccp, Enum_Priority.High);
        }
		/// <summary>
		/// Empty: the channel and handler are ignored and no command is queued.
		/// </summary>
		public void AddQueue_AutomaticZeroCorrection(int ch, ComminicationCompletedEventHandler _EventHandler_)
        {
        }
		public void AddQueue_SetBatteryCount(Class_LogStickParameter _SetParameter_, ComminicationCompletedEventHandler _EventHandler_)
        {
            Class_AllCommunicationParameter ccp = new Class_AllCommunicationParameter();
            // A single command 51 carrying the requested settings.
            ccp += CommandACL10CTH_51.GetCommand_(LogStickParameter, _SetParameter_);
            if (_EventHandler_ != null) { ccp.ComminicationCompleted += _EventHandler_; }
            CommunicationQueue.AddQueue(ccp, Enum_Priority.High);
		}
		#endregion
		#region 共通コマンド
		#region 情報取得
		/// <summary>
		/// Builds the standard read-back sequence, starting with the command 00 model check and
		/// followed by a fixed list of read commands. Each read command is built from only the
		/// parameter passed in, here always LogStickParameter. GetInfomation, RecStop and
		/// ReserveStart all reuse it.
		/// </summary>
		private Class_AllCommunicationParameter GetCommandPack_Infomation(Class_LogStickParameter BaseParameter)
        {
            return new Class_AllCommunicationParameter() + 
                CommandACL10CTH_00.GetCommand_(BaseParameter, MODEL_NAME, PDF_MODEL_NAME, COMMAND_MODEL_NAME) +
                CommandACL10CTH_02.GetCommand_(BaseParameter) +
                CommandACL10CTH_12.GetCommand_(BaseParameter) +
                CommandACL10CTH_13.GetCommand_(BaseParameter) +
                CommandACL10CTH_15.GetCommand_(BaseParameter) +
                CommandACL10CTH_23.GetCommand_(BaseParameter) +
                CommandACL10CTH_42.GetCommand_(BaseParameter) +
                CommandACL10CTH_44.GetCommand_(BaseParameter) +
                CommandACL10CTH_47.GetCommand_(BaseParameter) +
                CommandACL10CTH_49.GetCommand_(BaseParameter) +
                CommandACL10CTH_50.GetCommand_(BaseParameter) +
                CommandACL10CTH_4A.GetCommand_(BaseParameter) +
                CommandACL10CTH_52.GetCommand_(BaseParameter) +
                CommandACL10CTH_71.GetCommand_(BaseParameter) +
                CommandACL10CTH_73.GetCommand_(BaseParameter) +
                CommandACL10CTH_75.GetCommand_(BaseParameter) +
                CommandACL10CTH_77.GetCommand_(BaseParameter) +
                CommandACL10CTH_79.GetCommand_(BaseParameter) +
                CommandACL10CTH_7B.GetCommand_(BaseParameter) +
                CommandACL10CTH_7D.GetCommand_(BaseParameter);
        }
		#endregion
		#endregion
		#endregion
		#endregion
		#region 情報表示(Class_Infomation版)
        /// <summary>
        /// Rebuilt on every access from the current parameter state, so it reflects the latest
        /// completed commands. Many of the row getters below return null when their condition is
        /// not met, and most return an empty row if an exception occurs.
        /// </summary>
        public Class_Infomation Infomation
        { get {
			return new Class_Infomation() +
                OneInfomationRow_ModelName +
                OneInfomationRow_FirmwareVersion +
                OneInfomationRow_BatteryLevel +
                OneInfomationRow_BatteryError +
                OneInfomationRow_Status +
                (Class_InfomationRow)Class_InfomationRow.Empty +
                OneInfomationRow_RecognitionName +
                (Class_InfomationRow)Class_InfomationRow.Empty +
                OneInfomationRow_RecMode +
                Infomation_RecCondition +
                OneInfomationRow_Rec_RecReservedInterval +
                OneInfomationRow_Rec_RecReservedStartDateTime;
        } }
        private Class_Infomation Infomation_RecCondition
        { get {
            // Nothing is shown before the device information has been read, and nothing is shown
            // while recording. In StandBy, Halt, Reservation and any other state the summary of
            // the last recording is shown.
            if (!LogStickParameter.ReadFlag) { return null; }
            switch (LogStickParameter.Status_)
            {
                case Class_ParameterStat.StandBy:
                case Class_ParameterStat.Halt:
                    break;
                case Class_ParameterStat.Recording_:
                    return null;
                case Class_ParameterStat.Reservation_:
                default:
                    break;
            }
            return new Class_Infomation() +
                OneInfomationRow_RecData_Interval +
                OneInfomationRow_RecData_RecPoint +
                OneInfomationRow_RecData_RecDateTime +
                (Class_InfomationRow)Class_InfomationRow.Empty +
                OneInfomationRow_LoopCount +
                OneInfomationRow_RecdataFirstDateTime +
                OneInfomationRow_RecEndDateTime +
                OneInfomationRow_RecData_Warning;
        } }
        /// <summary>
        /// Pattern shared by the rows below: a right-aligned black label cell and a left-aligned
        /// value cell, paired into one row. Inside the try, a getter returns null when its data
        /// isn't available, while an exception yields an empty Class_InfomationRow instead of null.
        /// </summary>
        private Class_InfomationRow OneInfomationRow_ModelName
        { get {
            try
            {
                if (!LogStickParameter.ReadFlag) { return null; }
                Class_InfomationCell cell_name = new Class_InfomationCell("機種名", System.Drawing.Color.Empty, System.Drawing.Color.Black, System.Windows.Forms.DataGridViewContentAlignment.MiddleRight);
                string value = LogStickParameter.HardInfomation.ModelName;
                System.Drawing.Color color = System.Drawing.Color.Black;
                Class_InfomationCell cell_value = new Class_InfomationCell(value, System.Drawing.Color.Empty, color, System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft);
                return new Class_InfomationRow(cell_name, cell_value);
            }
            catch (Exception){}
            return new Class_InfomationRow();
        } }
        private Class_InfomationRow OneInfomationRow_FirmwareVersion
        { get {
            try
            {
                if(!LogStickParameter.ReadFlag){return null;}
                Class_InfomationCell cell_name = new Class_InfomationCell("ﾌｧｰﾑｳｪｱﾊﾞｰｼﾞｮﾝ", System.Drawing.Color.Empty, System.Drawing.Color.Black, System.Windows.Forms.DataGridViewContentAlignment.MiddleRight);
                string value = LogStickParameter.HardInfomation.VersionStr;
                System.Drawing.Color color = System.Drawing.Color.Black;
                Class_InfomationCell cell_value = new Class_InfomationCell(value, System.Drawing.Color.Empty, color, System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft);
                return new Class_InfomationRow(cell_name, cell_value);
            }
            catch (Exception){}
            return new Class_InfomationRow();
        } }
        /// <summary>
        /// This row has no ReadFlag check, so it appears even before device information is read.
        /// Its label is blank in the Halt state, and the value text and colour come from the status
        /// object itself.
        /// </summary>
        private Class_InfomationRow OneInfomationRow_Status
        { get {
            try
            {
                string cellname = "";
                switch (LogStickParameter.Status_)
                {
                    case Class_ParameterStat.Halt: cellname = ""; break;
                    default: cellname = "動作状態"; break;
                }
                Class_InfomationCell cell_name = new Class_InfomationCell(cellname , System.Drawing.Color.Empty, System.Drawing.Color.Black, System.Windows.Forms.DataGridViewContentAlignment.MiddleRight);
                System.Drawing.Color color = System.Drawing.Color.Black;
                string value = LogStickParameter.Status_.StarInfo;
                color = LogStickParameter.Status_.StatForeColor;
                Class_InfomationCell cell_value = new Class_InfomationCell(value, System.Drawing.Color.Empty, color, System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft);
                return new Class_InfomationRow(cell_name, cell_value);
            }
            catch (Exception){}
            return new Class_InfomationRow();
        } }
        private Class_InfomationRow OneInfomationRow_BatteryLevel
        { get {
            try
            {
                if (!LogStickParameter.ReadFlag) { return null; }
                Class_InfomationCell cell_name = new Class_InfomationCell("電池電圧", System.Drawing.Color.Empty, System.Drawing.Color.Black, System.Windows.Forms.DataGridViewContentAlignment.MiddleRight);
                // The level is rounded to one decimal, so 2.46 shows as "2.5V" yet is painted red,
                // because 2.46 is not above the 2.5 V limit.
                string value = LogStickParameter.BatteryLevel_Internal.ToString("0.0") + "V";
                System.Drawing.Color color = (BatteryOK) ? System.Drawing.Color.Black : System.Drawing.Color.Red;
                Class_InfomationCell cell_value = new Class_InfomationCell(value, System.Drawing.Color.Empty, color, System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft);
                return new Class_InfomationRow(cell_name, cell_value);
            }
            catch (Exception){}
            return new Class_InfomationRow();
        } }
        private Class_InfomationRow OneInfomationRow_BatteryError
        { get
        {
            try
            {
                if (!LogStickParameter.ReadFlag) { return null; }
                // The warning appears whenever recording may not start, whether from the voltage
                // threshold or from the device's low-voltage flag.
                if (RecStartOK) { return null; }//警告表示不要時は抜ける
                Class_InfomationCell cell_name = new Class_InfomationCell("", System.Drawing.Color.Empty, System.Drawing.Color.Black, System.Windows.Forms.DataGridViewContentAlignment.MiddleRight);
                string text = "電池異常を検出しました。電池を交換してください。";
                System.Drawing.Color color = System.Drawing.Color.Red;
                Class_InfomationCell cell_value = new Class_InfomationCell(text, System.Drawing.Color.Empty, color, System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft);
                return new Class_InfomationRow(cell_name, cell_value);
            }
            catch (Exception){}
            return new Class_InfomationRow();
        } }
        private Class_InfomationRow OneInfomationRow_LoopCount
        { get {
            try
            {
                // Shown only for looped recordings that have wrapped at least once (LoopCount
                // above zero).
                if (LogStickParameter.RecCondition.LoopCount <= 0) { return null; }
                Class_InfomationCell cell_name = new Class_InfomationCell("ループ回数", System.Drawing.Color.Empty, System.Drawing.Color.Black, System.Windows.Forms.DataGridViewContentAlignment.MiddleRight);
                string value = LogStickParameter.RecCondition.LoopCount.ToString() + "回";
                System.Drawing.Color color = System.Drawing.Color.Black;
                Class_InfomationCell cell_value = new Class_InfomationCell(value, System.Drawing.Color.Empty, System.Drawing.Color.Black, System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft);
                return new Class_InfomationRow(cell_name, cell_value);
            }
            catch (Exception) { }
            return new Class_InfomationRow();
        } }
        private Class_InfomationRow OneInfomationRow_RecdataFirstDateTime
        { get {
            try
            {
                // Also limited to looped recordings; a zero-tick time is shown as a dashed
                // placeholder instead of a date.
                if (LogStickParameter.RecCondition.LoopCount <= 0) { return null; }
                Class_InfomationCell cell_name = new Class_InfomationCell("先頭記録日時", System.Drawing.Color.Empty, System.Drawing.Color.Black, System.Windows.Forms.DataGridViewContentAlignment.MiddleRight);
                string value = "";
                if (LogStickParameter.RecCondition.RecdataFirstDateTime.Ticks == 0L) { value = "--/--/-- --:--:--"; }
                else { value = LogStickParameter.RecCondition.RecdataFirstDateTime.ToString("yyyy/MM/dd HH:mm:ss"); }
                System.Drawing.Color color = System.Drawing.Color.Black;
                Class_InfomationCell cell_value = new Class_InfomationCell(value, System.Drawing.Color.Empty, color, System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft);
                return new Class_InfomationRow(cell_name, cell_value);
            }
            catch (Exception) { }
            return new Class_InfomationRow();
        } }
        private Class_InfomationRow OneInfomationRow_RecEndDateTime
        { get {
            try
            {
                // Hidden when nothing has been recorded; otherwise the same dashed placeholder
                // covers an unset end time.
                if (LogStickParameter.RecCondition.RecPoint <= 0) { return null; }
                Class_InfomationCell cell_name = new Class_InfomationCell("最終記録日時", System.Drawing.Color.Empty, System.Drawing.Color.Black, System.Windows.Forms.DataGridViewContentAlignment.MiddleRight);
                string value = "";
                if (LogStickParameter.RecCondition.RecEndDateTime.Ticks == 0L) { value = "--/--/-- --:--:--"; }
                else { value = LogStickParameter.RecCondition.RecEndDateTime.ToString("yyyy/MM/dd HH:mm:ss"); }
                System.Drawing.Color color = System.Drawing.Color.Black;
                Class_InfomationCell cell_value = new Class_InfomationCell(value, System.Drawing.Color.Empty, color, System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft);
                return new Class_InfomationRow(cell_name, cell_value);
            }
            catch (Exception) { }
            return new Class_InfomationRow();
        } }
        private Class_InfomationRow OneInfomationRow_RecognitionName
        { get {
            try
            {
                if (!LogStickParameter.ReadFlag) { return null; }
                Class_InfomationCell cell_name = new Class_InfomationCell("認識名称", System.Drawing.Color.Empty, System.Drawing.Color.Black, System.Windows.Forms.DataGridViewContentAlignment.MiddleRight);
                string value = (string)LogStickParameter.RecognitionName;
                System.Drawing.Color color = System.Drawing.Color.Black;
                Class_InfomationCell cell_value = new Class_InfomationCell(value, System.Drawing.Color.Empty, color, System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft);
                return new Class_InfomationRow(cell_name, cell_value);
            }
            catch (Exception){}
            return new Class_InfomationRow();
        } }
        /// <summary>
        /// Shown in the Recording, Reservation and any other state, but not in StandBy or Halt. The
        /// format holds only day, hour and minute, with no month or year.
        /// </summary>
        private Class_InfomationRow OneInfomationRow_Rec_RecReservedStartDateTime
        {
            get
            {
                try
                {
                    if (!LogStickParameter.ReadFlag) { return null; }
                    switch (LogStickParameter.Status_)
                    {
                        case Class_ParameterStat.StandBy:
                        case Class_ParameterStat.Halt:
                            return null;
                        case Class_ParameterStat.Recording_:
                            break;
                        case Class_ParameterStat.Reservation_:
                        default:
                            break;
                    }
                    Class_InfomationCell cell_name = new Class_InfomationCell("記録開始日時", System.Drawing.Color.Empty, System.Drawing.Color.Black, System.Windows.Forms.DataGridViewContentAlignment.MiddleRight);
                    string value = LogStickParameter.ReservedDateTime.ToString("dd日　HH時　mm分");
                    System.Drawing.Color color = System.Drawing.Color.Black;
                    Class_InfomationCell cell_value = new Class_InfomationCell(value, System.Drawing.Color.Empty, color, System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft);
                    return new Class_InfomationRow(cell_name, cell_value);
                }
                catch (Exception) { }
                return new Class_InfomationRow();
            }
        }
        /// <summary>
        /// Gated on the same states as the reserved start time row, but this getter has no try
        /// block, so it never substitutes an empty row.
        /// </summary>
        private Class_InfomationRow OneInfomationRow_Rec_RecReservedInterval
        {
            get
            {
                if (!LogStickParameter.ReadFlag) { return null; }
                switch (LogStickParameter.Status_)
                {
                    case Class_ParameterStat.StandBy:
                    case Class_ParameterStat.Halt:
                        return null;
                    case Class_ParameterStat.Recording_:
                        break;
                    case Class_ParameterStat.Reservation_:
                    default:
                        break;
                }
                Class_InfomationCell cell_name = new Class_InfomationCell("記録間隔", System.Drawing.Color.Empty, System.Drawing.Color.Black, System.Windows.Forms.DataGridViewContentAlignment.MiddleRight);
                string value = LogStickParameter.ReservedInterval.String_J;
                System.Drawing.Color color = System.Drawing.Color.Black;
                Class_InfomationCell cell_value = new Class_InfomationCell(value, System.Drawing.Color.Empty, color, System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft);
                return new Class_InfomationRow(cell_name, cell_value);
            }
        }
        private Class_InfomationRow OneInfomationRow_RecMode
        {
            get
            {
                if (!LogStickParameter.ReadFlag) { return null; }
                Class_InfomationCell cell_name = new Class_InfomationCell("記録モード", System.Drawing.Color.Empty, System.Drawing.Color.Black, System.Windows.Forms.DataGridViewContentAlignment.MiddleRight);
                // Any mode other than OneTime is labelled as loop.
                string value = (LogStickParameter.RecMode == Enum_RecMode.OneTime) ? "ワンタイム" : "ループ";
                System.Drawing.Color color = System.Drawing.Color.Black;
                Class_InfomationCell cell_value = new Class_InfomationCell(value, System.Drawing.Color.Empty, color, System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft);
                return new Class_InfomationRow(cell_name, cell_value);
            }
        }
        private Class_InfomationRow OneInfomationRow_RecData_Interval
        { get {
            // An unset recording start time (zero ticks) hides this row, whereas the start-time
            // row below shows a placeholder in the same case.
            if (LogStickParameter.RecCondition.RecStartDateTime.Ticks == 0L) { return null; }
            Class_InfomationCell cell_name = new Class_InfomationCell("記録間隔", System.Drawing.Color.Empty, System.Drawing.Color.Black, System.Windows.Forms.DataGridViewContentAlignment.MiddleRight);
            string value = LogStickParameter.RecCondition.Interval.String_J;
            System.Drawing.Color color = System.Drawing.Color.Black;
            Class_InfomationCell cell_value = new Class_InfomationCell(value, System.Drawing.Color.Empty, color, System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft);
            return new Class_InfomationRow(cell_name, cell_value);
        } }
        private Class_InfomationRow OneInfomationRow_RecData_RecDateTime
        { get {
            try
            {
                Class_InfomationCell cell_name = new Class_InfomationCell("記録開始日時", System.Drawing.Color.Empty, System.Drawing.Color.Black, System.Windows.Forms.DataGridViewContentAlignment.MiddleRight);
                string value = "";
                if (LogStickParameter.RecCondition.RecStartDateTime.Ticks == 0L) { value = "--/--/-- --:--:--"; }
                else { value = LogStickParameter.RecCondition.RecStartDateTime.ToString("yyyy/MM/dd HH:mm:ss"); }
                System.Drawing.Color color = System.Drawing.Color.Black;
                Class_InfomationCell cell_value = new Class_InfomationCell(value, System.Drawing.Color.Empty, color, System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft);
                return new Class_InfomationRow(cell_name, cell_value);
            }
            catch (Exception){}
            return new Class_InfomationRow();
        } }
        private Class_InfomationRow OneInfomationRow_RecData_RecPoint
        { get {
            // Uses the same zero-tick test as the interval row, so the two appear or disappear
            // together.
            if (LogStickParameter.RecCondition.RecStartDateTime.Ticks == 0L) { return null; }
            Class_InfomationCell cell_name = new Class_InfomationCell("記録点数", System.Drawing.Color.Empty, System.Drawing.Color.Black, System.Windows.Forms.DataGridViewContentAlignment.MiddleRight);
            int rec_point = LogStickParameter.RecCondition.RecPoint;
            string value = rec_point.ToString() + "点";
            System.Drawing.Color color = System.Drawing.Color.Black;
            Class_InfomationCell cell_value = new Class_InfomationCell(value, System.Drawing.Color.Empty, color, System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft);
            return new Class_InfomationRow(cell_name, cell_value);
        } }
        private Class_InfomationRow OneInfomationRow_RecData_Warning
        { get {
            // Appears only when the device's status reports that recording stopped because of a
            // battery error.
            if (!LogStickParameter.Status_.BatteryErrorStopFlag) { return null; }
            Class_InfomationCell cell_name = new Class_InfomationCell("", System.Drawing.Color.Empty, System.Drawing.Color.Black, System.Windows.Forms.DataGridViewContentAlignment.MiddleRight);
            string text = "電圧異常により記録終了";
            System.Drawing.Color color = System.Drawing.Color.Red;
            Class_InfomationCell cell_value = new Class_InfomationCell(text, System.Drawing.Color.Empty, color, System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft);
            return new Class_InfomationRow(cell_name, cell_value);
        } }
        #endregion
        #region フォーム表示
        /// <summary>
        /// Returns null for data belonging to another model; otherwise it returns a normal data
        /// form as an MDI child of the loaded main form, without showing it.
        /// </summary>
        public From_Data GetDataForm(Class_AllData all_data)
        {
            if (all_data.DataInfomation.ModelNeme != MODEL_NAME) { return null; }
            Form_DataNormal f = new Form_DataNormal(all_data);
            f.MdiParent = (System.Windows.Forms.Form)Form_Main.LoadedMainForm;
            return f;
        }
        #endregion
        #region コマンド
        #region 24
        /// <summary>
        /// Download command for this model. It asks for a range of recorded points and parses each
        /// 8-hex-digit record into one read-data row, which LS3000THAddOneData appends to
        /// DownLoadData.
        /// </summary>
        private class CommandLS3000TH_24 : Class_OneCommunicationParameter
        {
            private int DataIndexTemperature; 
            private int DataIndexHumidity;
            /// <summary>
            /// Returns null when nothing is recorded. Without looping it fetches points 1 to
            /// RecPoint. With looping it first fetches EndPoint+1 to RecMaxPoint, then 1 to
            /// EndPoint, so that the rows are added in recording order; with EndPoint 250 and
            /// RecMaxPoint 60000 that is 251–60000 followed by 1–250.
            /// </summary>
            public static Class_AllCommunicationParameter Get_Communication_Parameter(Class_LogStickParameter baseParameter, int data_index_temperature, int data_index_humidity)
            {
                Class_AllCommunicationParameter command_pack = null;
                if (baseParameter.RecCondition.RecPoint <= 0) { return null; }
                if (baseParameter.RecCondition.LoopCount <= 0)
                {//ループなしの場合
                    command_pack = Get_OneSetCommunication_Parameter(baseParameter, 1, baseParameter.RecCondition.RecPoint, data_index_temperature, data_index_humidity);
                }
                else
                {//ループありの場合
                    command_pack = Get_OneSetCommunication_Parameter(baseParameter, baseParameter.RecCondition.EndPoint + 1, baseParameter.RecCondition.RecMaxPoint, data_index_temperature, data_index_humidity);
                    command_pack += Get_OneSetCommunication_Parameter(baseParameter, 1, baseParameter.RecCondition.EndPoint, data_index_temperature, data_index_humidity);
                }
                return command_pack;
            }
            /// <summary>
            /// Splits an inclusive range into commands of at most 100 points each; for example
            /// 1..250 becomes 1–100, 101–200 and 201–250. If the start is past the end, the loop
            /// never runs and null is returned.
            /// </summary>
            private static Class_AllCommunicationParameter Get_OneSetCommunication_Parameter(Class_LogStickParameter baseParameter, int OneSetStart, int OneSetEnd, int data_index_temperature, int data_index_humidity)
            {
                Class_AllCommunicationParameter command_pack = null;
                for (int i = OneSetStart; i <= OneSetEnd; )
                {
                    if (command_pack == null) { command_pack = new Class_AllCommunicationParameter(); }
                    int cnt = i + 99;
                    if (cnt > OneSetEnd) { cnt = OneSetEnd; }
                    command_pack += GetCommand_(baseParameter, i, cnt, data_index_temperature, data_index_humidity);
                    i = cnt + 1;
                }
                return command_pack;
            }
            private readonly char[] rhfc_sepa = new char[] { ',' };
            protected override bool ResHeaderFooterCheck(Interface_CommunicationPort CommunicationPort)
            {
                if (!base.ResHeaderFooterCheck(CommunicationPort)) { return false; }
                // A response is accepted only if, after the three-character header and carriage
                // returns are stripped, it splits into exactly DownloadCount non-empty
                // comma-separated fields.
                return (InCommand.String_.Substring(3).Replace("\r", "").Split(rhfc_sepa, System.StringSplitOptions.RemoveEmptyEntries).Length == DownloadCount);
            }
            protected override int TimeOutCountLimit { get { return 10; } }
            public CommandLS3000TH_24(Class_LogStickParameter baseParameter, int data_index_temperature, int data_index_humidity)
                : base(baseParameter) {
                    DataIndexTemperature = data_index_temperature;
                    DataIndexHumidity    = data_index_humidity;
                }
            /// <summary>
            /// Inclusive point count of this command; for example 201..250 gives 250 - 200 = 50.
            /// </summary>
            private int DownloadCount { get { return EndNum_ - (StartNum_ - 1); } }
            private int StartNum_;
            private int EndNum_;
            private static Class_OneCommunicationParameter GetCommand_(Class_LogStickParameter baseParameter, int start_, int end_, int data_index_temperature, int data_index_humidity)
            {
                try
                {
                    // The range is set through the object initializer after construction; any
                    // exception during creation makes this return null.
                    return new CommandLS3000TH_24(baseParameter, data_index_temperature, data_index_humidity) { StartNum_ = start_, EndNum_ = end_ };
                }
                catch (Exception) { }
                return null;
            }
            protected override Class_MyByteArray OutCommand { get {

                // Each bound is written as four uppercase hex digits; for example 101..200
                // produces "24 006500C8" followed by a carriage return.
                string sn = StartNum_.ToString("X4");
                string en = EndNum_.ToString("X4");
                return "24 " + sn + en + "\r";
            } }
            protected override Class_ListMyByteArray Res_Header { get { return new Class_ListMyByteArray() + "24 "; } }
            /// <summary>
            /// Rows are added only for a normal response with the expected number of records. A
            /// parse failure or exception marks the reply DataError. The finally block sets
            /// CompletedFlag on every path, including the early returns.
            /// </summary>
            protected override void Execution()
            {
                try
                {
                    if (ReceivedDataType != ENUM_ReceivedDataType.Normal) { return; }
                    string rpara = InCommand.String_;
                    // The existing comment refers to the three-character header "24 "; this must
                    // match the Substring(3) used in ResHeaderFooterCheck.
                    rpara = rpara.Substring(3);//"24 "を落とす
                    rpara = rpara.Replace("\r", "");
                    Class_ACL10CTHReadDataList read_list = GetDataList(rpara);
                    if (read_list == null) { ReceivedDataType = ENUM_ReceivedDataType.DataError; return; }
                    if (read_list.Count != DownloadCount) { return; }
                    foreach (Class_OneACL10CTHReadData d in read_list)
                    {
                        LS3000THAddOneData(BaseParameter.CorrectionValue, BaseParameter.DownLoadData, d);
                    }
                    return;
                }
                catch(Exception){ ReceivedDataType = ENUM_ReceivedDataType.DataError; }
                finally{ CompletedFlag = true; }
                return;
            }
            /// <summary>
            /// Keeps only fields that are exactly eight characters long and rejects the block
            /// unless their count equals DownloadCount. Each field yields two raw sensor values
            /// from its two 4-hex-digit halves; for example "1A2B0C3D" gives SenTemp 6699 and
            /// SenHumi 3133.
            /// </summary>
            private Class_ACL10CTHReadDataList GetDataList(string para)
            {
                string[] s = para.Split(',');
                System.Collections.Generic.List<string> datas = new System.Collections.Generic.List<string>();
                foreach (string data in s)
                {
                    if ((data == "") || (data.Length != 8)) { continue; }
                    datas.Add(data);
                }
                if (datas.Count != DownloadCount) { return null; }
                Class_ACL10CTHReadDataList read_datas = new Class_ACL10CTHReadDataList();
                // Timestamps continue from the rows already in the temperature channel, so blocks
                // must be parsed in queue order into a freshly reset container. With a 60-second
                // interval and 100 rows already present, the first new row is RecdataFirstDateTime
                // plus 6000 seconds.
                int cnt = BaseParameter.DownLoadData[DataIndexTemperature].DataCount;
                for (int i = 0; i < datas.Count; i++)
                {
                    Class_OneACL10CTHReadData one_data = new Class_OneACL10CTHReadData();
                    int interval = BaseParameter.RecCondition.Interval.Sec;
                    one_data.ReadDateTime = BaseParameter.RecCondition.RecdataFirstDateTime.AddSeconds(interval * cnt++);
                    one_data.SenTemp = Convert.ToInt32(datas[i].Substring(0, 4), 16);
                    one_data.SenHumi = Convert.ToInt32(datas[i].Substring(4, 4), 16);
                    one_data.DataType = ENUM_DataListRowType.Value;
                    read_datas += one_data;
                }
                if (read_datas.Count == 0) { return null; }
                return read_datas;
            }
        }
        #endregion
        #endregion
    }
}
