using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;

namespace QuaveZa
{
    public class Class_ACL20CTH_Less200_Module : Interface_ControlModule
    {
        public virtual string MODEL_NAME
        {
            get { return "BELRILIX･MS ACM 温湿度ﾛｶﾞｰ ｸﾗｳﾄﾞ"; }
        }
        protected virtual string PDF_MODEL_NAME
        {
            get { return MODEL_NAME; }
        }

        protected virtual string COMMAND_MODEL_NAME
        {
            get { return "ACL20-CTH"; }
        }

        private Class_LogStickParameter __LogStickParameter;

        public Class_ACL20CTH_Less200_Module()
        {
            SetNewParameter();
        }

        private string TempValueUnit
        {
            get
            {
                return (Class_LogStickSetting.FahrenheitEnabled ? "°F" : "℃");
            }
        }
        public string[] ValueUnit
        {
            get
            {
                if (Class_AppStatus.InspectionMode)
                    return new string[] { "uA", TempValueUnit, "%RH", "", "uA", "℃", "%RH" };
                else
                    return new string[] { "uA", TempValueUnit, "%RH" };
            }
        }

        public bool CloudFunction
        {
            get { return true; }
        }
        public bool WirelessFunction
        {
            get { return false; }
        }
        public bool RecModeEnabled
        {
            get { return false; }
        }

        private bool BatteryOK
        {
            get
            {
                return this.LogStickParameter.BatteryLevel > ExternalVoltageLimit;
            }
        }
        public bool InternalBatteryOK
        {
            get
            {
                return this.LogStickParameter.BatteryLevel_Internal > InternalVoltageLimit;
            }
        }
        public bool RecStartOK
        {
            get
            {
                return BatteryOK && InternalBatteryOK && !LogStickParameter.Status_.LowVoltage;
            }
        }
        public bool LTEBatteryOK
        {
            get
            {
                return false;
            }
        }

        public bool DownloadOK
        {
            get
            {
                return (this.LogStickParameter.RecCondition.DownLoaded || this.LogStickParameter.RecCondition.RecPoint <= 0);
            }
        }

        public Class_LogStickParameter LogStickParameter
        {
            get { return __LogStickParameter; }
        }
        public void SetNewParameter()
        {
            __LogStickParameter = GetNewParameter();
        }
        public Class_LogStickParameter GetNewParameter()
        {
            Class_LogStickParameter param = new Class_LogStickParameter();
            param.MinIntervalSec = 2;
            param.RecCondition.RecMaxPoint = 60000;
            param.Alarm = null;
            param.HardInfomation.PDF_Save = false;
            return param;
        }

        public void RefreshRealTimeData(Class_Interval interval, Class_Parameter_Alarm alarm)
        {
            this.LogStickParameter.RealTimeData = GetNewAllDataWithInfo(interval, DateTime.Now, 0);
            this.LogStickParameter.RealTimeData.DataInfomation.Title = "リアルタイムデータ";
            this.LogStickParameter.RealTimeData[1].DataInfomation.Alarm = alarm;
        }
        private void RefreshDownloadData()
        {
            this.LogStickParameter.DownLoadData = GetNewAllDataWithInfo(
                    this.LogStickParameter.RecCondition.Interval,
                    this.LogStickParameter.RecCondition.RecStartDateTime,
                    this.LogStickParameter.RecCondition.LoopCount);
            this.LogStickParameter.DownLoadData.DataInfomation.Title = "ダウンロードデータ";
            this.LogStickParameter.DownLoadData[1].DataInfomation.Alarm = null;
        }
        private Class_AllData GetNewAllDataWithInfo(Class_Interval interval, DateTime recstart_datetime, int loopcount)
        {
            Class_DataInfomation d_info = new Class_DataInfomation();
            d_info.RecognitionName = this.LogStickParameter.RecognitionName;
            d_info.ModelNeme = this.LogStickParameter.HardInfomation.ModelName;
            d_info.Version = this.LogStickParameter.HardInfomation.VersionStr;
            d_info.Interval = interval;
            d_info.LoopCount = loopcount;
            d_info.RecStartDateTime = recstart_datetime;
            return GetNewAllData(d_info, this.ValueUnit);
        }
        public Class_AllData GetNewAllData(Class_DataInfomation d_info, string[] value_unit_titile)
        {
            if (d_info.ModelNeme != MODEL_NAME)
                return null;

            bool fah = value_unit_titile[1].Contains("°F");
            string t_unit = (fah ? "°F" : "℃");

            d_info.FileSaveMode = (this.LogStickParameter.HardInfomation.PDF_Save ? Enum_FileSaveMode.PDF : Enum_FileSaveMode.CSV);
            d_info.NumberTitle = "番号";
            d_info.DateAndTimeTitle = "日時";
            d_info.ReferenceTitle = "備考";
            Class_AllData al_data = new Class_AllData(d_info.GetDeepCopy());
            for (int i = 0; i < value_unit_titile.Length; i++)
                al_data.Add(new Class_Data(d_info.GetDeepCopy()));

            al_data[0].DataInfomation.SetValue(d_info);
            al_data[1].DataInfomation.SetValue(d_info);
            al_data[2].DataInfomation.SetValue(d_info);

            al_data[0].DataInfomation.ValueUnit = "uA";
            al_data[1].DataInfomation.ValueUnit = t_unit;
            al_data[2].DataInfomation.ValueUnit = "%RH";

            al_data[0].DataInfomation.ValueName = "電流";
            al_data[1].DataInfomation.ValueName = "温度";
            al_data[2].DataInfomation.ValueName = "湿度";

            al_data[0].DataInfomation.MaxValue = 120m;
            al_data[0].DataInfomation.MinValue = -120m;
            al_data[1].DataInfomation.MaxValue = (fah ? 212m : 100m);
            al_data[1].DataInfomation.MinValue = (fah ? -58m : -50m);
            al_data[2].DataInfomation.MaxValue = 100m;
            al_data[2].DataInfomation.MinValue = 0m;

            al_data[0].DataInfomation.MinimumDigit = MinimumDigit_ACM;
            al_data[1].DataInfomation.MinimumDigit = MinimumDigit_TH;
            al_data[2].DataInfomation.MinimumDigit = MinimumDigit_TH;

            if (value_unit_titile.Length > 3)
            {
                al_data[3].DataInfomation.SetValue(d_info);
                al_data[4].DataInfomation.SetValue(d_info);
                al_data[5].DataInfomation.SetValue(d_info);
                al_data[6].DataInfomation.SetValue(d_info);

                al_data[3].DataInfomation.ValueUnit = "";
                al_data[4].DataInfomation.ValueUnit = "uA";
                al_data[5].DataInfomation.ValueUnit = "℃";
                al_data[6].DataInfomation.ValueUnit = "%RH";

                al_data[3].DataInfomation.ValueName = "ＡＣＭレンジ";
                al_data[4].DataInfomation.ValueName = "電流補正前";
                al_data[5].DataInfomation.ValueName = "温度補正前";
                al_data[6].DataInfomation.ValueName = "湿度補正前";

                al_data[3].DataInfomation.MaxValue = 4;
                al_data[3].DataInfomation.MinValue = 1;
                al_data[4].DataInfomation.MaxValue = 120m;
                al_data[4].DataInfomation.MinValue = -120m;
                al_data[5].DataInfomation.MaxValue = 100m;
                al_data[5].DataInfomation.MinValue = -50m;
                al_data[6].DataInfomation.MaxValue = 100m;
                al_data[6].DataInfomation.MinValue = 0m;

                al_data[3].DataInfomation.MinimumDigit = 0;
                al_data[4].DataInfomation.MinimumDigit = -8;
                al_data[5].DataInfomation.MinimumDigit = -5;
                al_data[6].DataInfomation.MinimumDigit = -5;
            }
            return al_data;
        }
        public void Form_DownloadData_Show()
        {
            if (this.LogStickParameter.DownLoadData.DataCount <= 0)
                return;

            From_Data f_data = GetDataForm(this.LogStickParameter.DownLoadData);
            f_data.Show();
        }


        //ここから------------------------------------------------------------------------------
        //-----------------共通してACL20-CT20HとACL20-CH20Hと-------------------------------
        public static void ACL20CTHAddOneData(Class_CorrectionValue CorrectionValue, Class_AllData ACMData, Class_OneACL10CTHReadData r_data)
        {
            ACL20CTHAddOneData_ACM(CorrectionValue, ACMData, r_data);
            ACL20CTHAddOneData_TH_SHT3x(CorrectionValue, ACMData, r_data);
        }
        public static void ACL20CTHAddOneData_ACM(Class_CorrectionValue CorrectionValue, Class_AllData ACMData, Class_OneACL10CTHReadData r_data)
        {
            Class_ACL10CTHModule.AddOneData_ACM(CorrectionValue, ACMData[Index_Current], r_data);
            if (Class_AppStatus.InspectionMode)
            {
                Class_ACL10CTHModule.AddOneData_ACMRange(ACMData[Index_ACMRANGE], r_data);
                Class_ACL10CTHModule.AddOneData_OriginalACM(ACMData[Index_OriginalCurrent], r_data);
            }
        }
        public static void ACL20CTHAddOneData_TH_SHT3x(Class_CorrectionValue CorrectionValue, Class_AllData ACMData, Class_OneACL10CTHReadData r_data)
        {
            AddOneData_TH_SHT3x(CorrectionValue, ACMData[Index_Temperature], ACMData[Index_Humidity], r_data);
            if (Class_AppStatus.InspectionMode)
                AddOneData_OriginalTH_SHT3x(ACMData[Index_OriginalTemperature], ACMData[Index_OriginalHumidity], r_data);
        }
        public static void AddOneData_TH_SHT3x(Class_CorrectionValue CorrectionValue, Class_Data TempData, Class_Data HumiData, Class_OneACL10CTHReadData r_data)
        {
            Class_DataRow t_dataRow = new Class_DataRow();
            Class_DataRow h_dataRow = new Class_DataRow();

            t_dataRow.DateTime_ = h_dataRow.DateTime_ = r_data.ReadDateTime;
            t_dataRow.DataType = h_dataRow.DataType = r_data.DataType;

            double t_val = Class_SHT3x.GetTemperature(r_data.SenTemp);
            double h_val = Class_SHT3x.GetRelativeHumidity(r_data.SenHumi);

            t_val = CorrectionValue.TEMP.GetConvValue(t_val);
            h_val = CorrectionValue.HUMI.GetConvValue(h_val);

            t_val = Class_ACL10CTHModule.GetResolutionRounding(t_val, 0.01);
            h_val = Class_ACL10CTHModule.GetResolutionRounding(h_val, 0.03);

            if (Class_LogStickSetting.FahrenheitEnabled)
                t_val = Tools.ToFahrenheit(t_val);

            t_dataRow.DataValue = (decimal)(t_val);
            h_dataRow.DataValue = (decimal)(h_val);

            TempData += t_dataRow;
            HumiData += h_dataRow;
        }
        public static void AddOneData_OriginalTH_SHT3x(Class_Data TempData, Class_Data HumiData, Class_OneACL10CTHReadData r_data)
        {
            Class_DataRow t_dataRow = new Class_DataRow();
            Class_DataRow h_dataRow = new Class_DataRow();

            t_dataRow.DateTime_ = h_dataRow.DateTime_ = r_data.ReadDateTime;
            t_dataRow.DataType = h_dataRow.DataType = r_data.DataType;

            t_dataRow.DataValue = (decimal)(Class_SHT3x.GetTemperature(r_data.SenTemp));//加工なし
            h_dataRow.DataValue = (decimal)(Class_SHT3x.GetRelativeHumidity(r_data.SenHumi));

            TempData += t_dataRow;
            HumiData += h_dataRow;
        }
        //----------------------------------------------------------------------------------------

        public bool ConectCheck(Class_FT232R_Status fs, bool pdf_enabled)
        {
            this.LogStickParameter.HardInfomation.PDF_Save = pdf_enabled;

            try
            {
                Class_SerialPortSettings setting = (Class_SerialPortSettings)fs.PortNumber;
                Class_CommunicationUnit.PortOpen(setting.GetCommunicationSerialPort(115200));
                if (Class_CommunicationUnit.PortIsOpen)
                {
                    if (this.Compulsion_GetConnectHardName())
                    {
                        ComSettings = setting;
                        return true;
                    }
                    else
                    {
                        Class_CommunicationUnit.PortClose();
                    }
                }
            }
            catch
            {
            }
            return false;
        }
        private Class_SerialPortSettings ComSettings = null;
        public bool DetachCheck()
        {
            if (ComSettings == null)
                return true;

            bool isExist = Control_SafeSerialPort.ComPortExistCheck((string)ComSettings);
            if (!isExist)
                ComSettings = null;

            return !isExist;
        }

        public virtual bool Compulsion_GetConnectHardName()
        {
            Class_AllCommunicationParameter pack = (Class_AllCommunicationParameter)(Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_00.GetCommand_(this.LogStickParameter, MODEL_NAME, PDF_MODEL_NAME, COMMAND_MODEL_NAME);
            Class_CommunicationUnit.Start_Compulsion(pack);
            if (!pack.CompletedNormally)
                return false;

            if (this.LogStickParameter.HardInfomation.Version_ >= 2.00m)
                return false;

            return true;
        }
        public void Compulsion_AddRealData(DateTime MeasurementTime)
        {
            Class_OneACL10CTHReadData r_data = new Class_OneACL10CTHReadData();
            r_data.ReadDateTime = MeasurementTime;
            Class_AllCommunicationParameter pack = new Class_AllCommunicationParameter();
            pack += (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_31.GetCommand_(r_data);
            pack += (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_32.GetCommand_(r_data);
            pack += (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_33.GetCommand_(r_data);
            Class_CommunicationUnit.Start_Compulsion(pack);

            r_data.DataType = (pack.CompletedNormally ? ENUM_DataListRowType.Value : ENUM_DataListRowType.Invalid);

            ACL20CTHAddOneData(this.LogStickParameter.CorrectionValue, this.LogStickParameter.RealTimeData, r_data);
        }

        //ここまで-----------------------------------------------------------------------------------



        public void AddQueue_GetInfomation(ComminicationCompletedEventHandler _EventHandler_, Enum_Priority pri)
        {
            Class_AllCommunicationParameter cpack = GetCommandPack_Infomation(this.LogStickParameter);
            if (_EventHandler_ != null)
                cpack.ComminicationCompleted += _EventHandler_;
            CommunicationQueue.AddQueue(cpack, pri);
        }
        public void AddQueue_DownLoad(ComminicationCompletedEventHandler _EventHandler_)
        {
            RefreshDownloadData();
            Class_AllCommunicationParameter cpack = new Class_AllCommunicationParameter();
            cpack += CommandACL10CTH_21.Get_Communication_Parameter(this.LogStickParameter, Index_Current);
            cpack += CommandACL20CTH_24.Get_Communication_Parameter(this.LogStickParameter, Index_Temperature, Index_Humidity);

            if (_EventHandler_ != null)
                cpack.ComminicationCompleted += _EventHandler_;

            CommunicationQueue.AddQueueWithProgress(cpack, "ダウンロード");
        }
        public void AddQueue_SetDownloadedFlag(ComminicationCompletedEventHandler _EventHandler_)
        {
            Class_AllCommunicationParameter cpack = (Class_AllCommunicationParameter)(Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_48.GetCommand_(this.LogStickParameter);
            if (_EventHandler_ != null)
                cpack.ComminicationCompleted += _EventHandler_;
            CommunicationQueue.AddQueue(cpack, Enum_Priority.High);
        }
        public void AddQueue_RecStop(ComminicationCompletedEventHandler _EventHandler_)
        {
            Class_AllCommunicationParameter cpack = new Class_AllCommunicationParameter();
            cpack = (Class_AllCommunicationParameter)(Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_17.GetCommand_(this.LogStickParameter);
            cpack += GetCommandPack_Infomation(this.LogStickParameter);
            if (_EventHandler_ != null)
                cpack.ComminicationCompleted += _EventHandler_;
            CommunicationQueue.AddQueue(cpack, Enum_Priority.High);
        }
        public void AddQueue_SetClock(Class_LogStickParameter _SetParameter_, ComminicationCompletedEventHandler _EventHandler_)
        {
            Class_AllCommunicationParameter cpack = new Class_AllCommunicationParameter();
            cpack += (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_01.GetCommand_(this.LogStickParameter, _SetParameter_);
            {
                if (_EventHandler_ != null)
                    cpack.ComminicationCompleted += _EventHandler_;
                CommunicationQueue.AddQueue(cpack, Enum_Priority.High);
            }
        }
        public void AddQueue_SetIdentificationName(Class_LogStickParameter _SetParameter_, ComminicationCompletedEventHandler _EventHandler_)
        {
            Class_AllCommunicationParameter cpack = new Class_AllCommunicationParameter();
            cpack += (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_46.GetCommand_(this.LogStickParameter, _SetParameter_);
            {
                if (_EventHandler_ != null)
                    cpack.ComminicationCompleted += _EventHandler_;
                CommunicationQueue.AddQueue(cpack, Enum_Priority.High);
            }
        }
        public void AddQueue_SetRecMode(Class_LogStickParameter _SetParameter_, ComminicationCompletedEventHandler _EventHandler_)
        {
            Class_AllCommunicationParameter cpack = new Class_AllCommunicationParameter();
            cpack += (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_43.GetCommand_(this.LogStickParameter, _SetParameter_);
            {
                if (_EventHandler_ != null)
                    cpack.ComminicationCompleted += _EventHandler_;
                CommunicationQueue.AddQueue(cpack, Enum_Priority.High);
            }
        }
        public void AddQueue_RecStart(Class_LogStickParameter _SetParameter_, ComminicationCompletedEventHandler _EventHandler_)
        {
            Class_AllCommunicationParameter cpack = new Class_AllCommunicationParameter();
            cpack += (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_46.GetCommand_(this.LogStickParameter, _SetParameter_);
            cpack += (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_43.GetCommand_(this.LogStickParameter, _SetParameter_);
            cpack += (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_7E.GetCommand_(this.LogStickParameter, _SetParameter_);
            cpack += (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_01.GetCommand_(this.LogStickParameter, _SetParameter_);//CommandACL10CTH_11より上になければならない
            cpack += (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_11.GetCommand_(this.LogStickParameter, _SetParameter_);
            cpack += (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_42.GetCommand_(this.LogStickParameter);
            cpack += (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_13.GetCommand_(this.LogStickParameter);
            {
                if (_EventHandler_ != null)
                    cpack.ComminicationCompleted += _EventHandler_;
                CommunicationQueue.AddQueue(cpack, Enum_Priority.High);
            }
        }
        public void AddQueue_ReserveStart(Class_LogStickParameter _SetParameter_, ComminicationCompletedEventHandler _EventHandler_)
        {
            Class_AllCommunicationParameter cpack = new Class_AllCommunicationParameter();
            cpack += (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_46.GetCommand_(this.LogStickParameter, _SetParameter_);
            cpack += (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_43.GetCommand_(this.LogStickParameter, _SetParameter_);
            cpack += (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_7E.GetCommand_(this.LogStickParameter, _SetParameter_);
            cpack += (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_01.GetCommand_(this.LogStickParameter, _SetParameter_);//CommandACL10CTH_11より上になければならない
            cpack += (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_14.GetCommand_(this.LogStickParameter, _SetParameter_);
            cpack += (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_16.GetCommand_(this.LogStickParameter, _SetParameter_);
            cpack += GetCommandPack_Infomation(this.LogStickParameter);
            {
                if (_EventHandler_ != null)
                    cpack.ComminicationCompleted += _EventHandler_;
                CommunicationQueue.AddQueue(cpack, Enum_Priority.High);
            }
        }
        public void AddQueue_RecStart(Class_LogStickParameter _SetParameter_, ComminicationCompletedEventHandler _EventHandler_, int ch)
        {
            AddQueue_RecStart(_SetParameter_, _EventHandler_);
        }
        public void AddQueue_ReserveStart(Class_LogStickParameter _SetParameter_, ComminicationCompletedEventHandler _EventHandler_, int ch)
        {
            AddQueue_ReserveStart(_SetParameter_, _EventHandler_);
        }
        public void AddQueue_SetCloudMode(Class_LogStickParameter _SetParameter_, ComminicationCompletedEventHandler _EventHandler_)
        {
            Class_AllCommunicationParameter cpack = new Class_AllCommunicationParameter();
            cpack += (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL20CTH_4B.GetCommand_(this.LogStickParameter, _SetParameter_);
            if (_EventHandler_ != null)
                cpack.ComminicationCompleted += _EventHandler_;
            CommunicationQueue.AddQueue(cpack, Enum_Priority.High);
        }
        public void AddQueue_WLClearRegistration(ComminicationCompletedEventHandler _EventHandler_)
        {
            return;
        }
        public void AddQueue_RightAwayUpload(ComminicationCompletedEventHandler _EventHandler_)
        {
            return;
        }
        public void AddQueue_SetPANID(Class_LogStickParameter _SetParameter_, ComminicationCompletedEventHandler _EventHandler_)
        {
            return;
        }
        public void AddQueue_InitAll()
        {
            Class_AllCommunicationParameter cpack = new Class_AllCommunicationParameter();
            cpack += (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_INITALL.GetCommand_(this.LogStickParameter);
            CommunicationQueue.AddQueue(cpack, Enum_Priority.High);
        }
        public void AddQueue_SetCorrectionValue(Class_LogStickParameter _SetParameter_, ComminicationCompletedEventHandler _EventHandler_)
        {
            Class_AllCommunicationParameter cpack = new Class_AllCommunicationParameter();
            cpack += (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_70.GetCommand_(this.LogStickParameter, _SetParameter_);
            cpack += (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_72.GetCommand_(this.LogStickParameter, _SetParameter_);
            cpack += (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_74.GetCommand_(this.LogStickParameter, _SetParameter_);
            cpack += (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_76.GetCommand_(this.LogStickParameter, _SetParameter_);
            cpack += (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_7A.GetCommand_(this.LogStickParameter, _SetParameter_);
            cpack += (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_7C.GetCommand_(this.LogStickParameter, _SetParameter_);
            if (_EventHandler_ != null)
                cpack.ComminicationCompleted += _EventHandler_;
            CommunicationQueue.AddQueue(cpack, Enum_Priority.High);
        }
        public void AddQueue_AutomaticZeroCorrection(int ch, ComminicationCompletedEventHandler _EventHandler_)
        {
            return;
        }
        public void AddQueue_SetBatteryCount(Class_LogStickParameter _SetParameter_, ComminicationCompletedEventHandler _EventHandler_)
        {
            Class_AllCommunicationParameter cpack = new Class_AllCommunicationParameter();
            cpack += (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_51.GetCommand_(this.LogStickParameter, _SetParameter_);
            if (_EventHandler_ != null)
                cpack.ComminicationCompleted += _EventHandler_;
            CommunicationQueue.AddQueue(cpack, Enum_Priority.High);
        }
        private Class_AllCommunicationParameter GetCommandPack_Infomation(Class_LogStickParameter BaseParameter)
        {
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
                + (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL20CTH_4C.GetCommand_(BaseParameter);
        }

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
        private Class_Infomation Infomation_RecCondition
        {
            get
            {
                if (!this.LogStickParameter.ReadFlag)
                    return null;

                switch ((int)this.LogStickParameter.Status_)
                {
                    case Class_ParameterStat.Recording_:
                    case Class_ParameterStat.Halt:
                    case Class_ParameterStat.StandBy:
                    case Class_ParameterStat.Finished:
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
                        + OneInfomationRow_RecData_Warning;
            }
        }
        private Class_InfomationRow OneInfomationRow_ModelName
        {
            get
            {
                try
                {
                    if (!this.LogStickParameter.ReadFlag)
                        return null;
                    return new Class_InfomationRow(
                        new Class_InfomationCell("機種名",             Color.Empty, Color.Black,  DataGridViewContentAlignment.MiddleRight),
                        new Class_InfomationCell(this.LogStickParameter.HardInfomation.ModelName, Color.Empty, Color.Black,  DataGridViewContentAlignment.MiddleLeft )
                        );
                }
                catch (Exception ex)
                {
#if DEBUG
                    Console.WriteLine(ex.ToString());
#endif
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
                    if (!this.LogStickParameter.ReadFlag)
                        return null;
                    return new Class_InfomationRow(
                        new Class_InfomationCell("ﾌｧｰﾑｳｪｱﾊﾞｰｼﾞｮﾝ", Color.Empty, Color.Black,  DataGridViewContentAlignment.MiddleRight),
                        new Class_InfomationCell(this.LogStickParameter.HardInfomation.VersionStr, Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleLeft)
                        );
                }
                catch (Exception ex)
                {
#if DEBUG
                    Console.WriteLine(ex.ToString());
#endif
                }
                return new Class_InfomationRow();
            }
        }
        private Class_InfomationRow OneInfomationRow_BatteryLevel_External
        {
            get
            {
                try
                {
                    if (!this.LogStickParameter.ReadFlag)
                        return null;
                    return new Class_InfomationRow(
                        new Class_InfomationCell("測定用電池電圧",                                            Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleRight),
                        new Class_InfomationCell(this.LogStickParameter.BatteryLevel.ToString("0.0") + "V", Color.Empty, (BatteryOK ? Color.Black : Color.Red), DataGridViewContentAlignment.MiddleLeft)
                        );
                }
                catch (Exception ex)
                {
#if DEBUG
                    Console.WriteLine(ex.ToString());
#endif
                }
                return new Class_InfomationRow();
            }
        }
        private Class_InfomationRow OneInfomationRow_BatteryLevel_Internal
        {
            get
            {
                try
                {
                    if (!this.LogStickParameter.ReadFlag)
                        return null;
                    return new Class_InfomationRow(
                        new Class_InfomationCell("内部電池電圧",                                                         Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleRight),
                        new Class_InfomationCell(this.LogStickParameter.BatteryLevel_Internal.ToString("0.0") + "V", Color.Empty, (InternalBatteryOK ? Color.Black : Color.Red), DataGridViewContentAlignment.MiddleLeft)
                        );
                }
                catch (Exception ex)
                {
#if DEBUG
                    Console.WriteLine(ex.ToString());
#endif
                }
                return new Class_InfomationRow();
            }
        }

        private Class_InfomationRow OneInfomationRow_BatteryError
        {
            get
            {
                try
                {
                    if (!this.LogStickParameter.ReadFlag)
                        return null;
                    if (RecStartOK)
                        return null;
                    return new Class_InfomationRow(
                        new Class_InfomationCell("",             Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleRight),
                        new Class_InfomationCell("電池異常を検出しました。電池を交換してください。", Color.Empty, Color.Red,  DataGridViewContentAlignment.MiddleLeft)
                        );
                }
                catch (Exception ex)
                {
#if DEBUG
                    Console.WriteLine(ex.ToString());
#endif
                }
                return new Class_InfomationRow();
            }
        }

        private Class_InfomationRow OneInfomationRow_BatteryCount
        {
            get
            {
                if (!this.LogStickParameter.ReadFlag)
                    return null;
                if (!Class_AppStatus.InspectionMode)
                    return null; 
                Color col = Color.DarkViolet;
                return new Class_InfomationRow(
                    new Class_InfomationCell("電圧使用回数", Color.Empty, col, DataGridViewContentAlignment.MiddleRight),
                    new Class_InfomationCell(this.LogStickParameter.CountOfInternalBattery.ToString(), Color.Empty, col, DataGridViewContentAlignment.MiddleLeft)
                    );
            }
        }

        private Class_InfomationRow OneInfomationRow_LoopCount
        {
            get
            {
                try
                {
                    if (this.LogStickParameter.RecCondition.LoopCount <= 0)
                        return null;
                    return new Class_InfomationRow(
                        new Class_InfomationCell("ループ回数",
                             Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleRight),
                             new Class_InfomationCell(this.LogStickParameter.RecCondition.LoopCount.ToString() + "回", Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleLeft)
                        );
                }
                catch (Exception ex)
                {
#if DEBUG
                    Console.WriteLine(ex.ToString());
#endif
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
                    if (this.LogStickParameter.RecCondition.LoopCount <= 0)
                        return null;

                    string info = "";
                    if (this.LogStickParameter.RecCondition.RecdataFirstDateTime.Ticks == 0)
                        info = "--/--/-- --:--:--";
                    else
                        info = this.LogStickParameter.RecCondition.RecdataFirstDateTime.ToString("yyyy/MM/dd HH:mm:ss");

                    return new Class_InfomationRow(
                        new Class_InfomationCell("先頭記録日時",
                             Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleRight),
                        new Class_InfomationCell(info, Color.Empty,  Color.Black, DataGridViewContentAlignment.MiddleLeft)
                        );
                }
                catch (Exception ex)
                {
#if DEBUG
                    Console.WriteLine(ex.ToString());
#endif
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
                    if (this.LogStickParameter.RecCondition.RecPoint <= 0)
                        return null;

                    string info = "";
                    if (this.LogStickParameter.RecCondition.RecEndDateTime.Ticks == 0)
                        info = "--/--/-- --:--:--";
                    else
                        info = this.LogStickParameter.RecCondition.RecEndDateTime.ToString("yyyy/MM/dd HH:mm:ss");

                    return new Class_InfomationRow(
                        new Class_InfomationCell("最終記録日時",
                             Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleRight),
                        new Class_InfomationCell(info, Color.Empty,  Color.Black, DataGridViewContentAlignment.MiddleLeft)
                        );
                }
                catch (Exception ex)
                {
#if DEBUG
                    Console.WriteLine(ex.ToString());
#endif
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
                    string statInfo = "";
                    switch (this.LogStickParameter.Status_)
                    {
                        case Class_ParameterStat.Reservation_:
                            statInfo = "";
                            break;
                        default:
                            statInfo = "動作状態";
                            break;
                    }
                    return new Class_InfomationRow(
                        new Class_InfomationCell(statInfo, Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleRight),
                        new Class_InfomationCell(this.LogStickParameter.Status_.StarInfo, Color.Empty, this.LogStickParameter.Status_.StatForeColor, DataGridViewContentAlignment.MiddleLeft)
                        );
                }
                catch (Exception ex)
                {
#if DEBUG
                    Console.WriteLine(ex.ToString());
#endif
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
                    if (!this.LogStickParameter.ReadFlag)
                        return null;
                    return new Class_InfomationRow(
                        new Class_InfomationCell("認識名称",
                             Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleRight),
                        new Class_InfomationCell(this.LogStickParameter.RecognitionName, Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleLeft)
                        );
                }
                catch (Exception ex)
                {
#if DEBUG
                    Console.WriteLine(ex.ToString());
#endif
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
                    if (!this.LogStickParameter.ReadFlag)
                        return null;

                    switch ((int)this.LogStickParameter.Status_)
                    {
                        case Class_ParameterStat.Recording_:
                        case Class_ParameterStat.Halt:
                        case Class_ParameterStat.StandBy:
                        case Class_ParameterStat.Finished:
                            return null;
                    }
                    return new Class_InfomationRow(
                            new Class_InfomationCell("記録開始日時",
                                 Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleRight),
                            new Class_InfomationCell(this.LogStickParameter.ReservedDateTime.ToString("dd日　HH時　mm分"), Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleLeft)
                            );
                }
                catch (Exception ex)
                {
#if DEBUG
                    Console.WriteLine(ex.ToString());
#endif
                }
                return new Class_InfomationRow();
            }
        }
        private Class_InfomationRow OneInfomationRow_Rec_RecReservedInterval
        {
            get
            {
                if (!this.LogStickParameter.ReadFlag)
                    return null;

                switch ((int)this.LogStickParameter.Status_)
                {
                    case Class_ParameterStat.Recording_:
                    case Class_ParameterStat.Halt:
                    case Class_ParameterStat.StandBy:
                    case Class_ParameterStat.Finished:
                        return null;
                }
                return new Class_InfomationRow(
                        new Class_InfomationCell("記録間隔",
                             Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleRight),
                        new Class_InfomationCell(this.LogStickParameter.ReservedInterval.String_J, Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleLeft)
                        );
            }
        }

        private Class_InfomationRow OneInfomationRow_RecData_Interval
        {
            get
            {
                if (this.LogStickParameter.RecCondition.RecStartDateTime.Ticks == 0)
                    return null;

                return new Class_InfomationRow(
                    new Class_InfomationCell("記録間隔",
                         Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleRight),
                         new Class_InfomationCell(this.LogStickParameter.RecCondition.Interval.String_J, Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleLeft)
                    );
            }
        }
        private Class_InfomationRow OneInfomationRow_RecData_RecDateTime
        {
            get
            {
                try
                {
                    string info = "";
                    if (this.LogStickParameter.RecCondition.RecStartDateTime.Ticks == 0)
                        info = "--/--/-- --:--:--";
                    else
                        info = this.LogStickParameter.RecCondition.RecStartDateTime.ToString("yyyy/MM/dd HH:mm:ss");

                    return new Class_InfomationRow(
                        new Class_InfomationCell("記録開始日時",
                             Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleRight),
                        new Class_InfomationCell(info, Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleLeft)
                        );
                }
                catch (Exception ex)
                {
#if DEBUG
                    Console.WriteLine(ex.ToString());
#endif
                }
                return new Class_InfomationRow();
            }
        }
        private Class_InfomationRow OneInfomationRow_RecData_RecPoint
        {
            get
            {
                if (this.LogStickParameter.RecCondition.RecStartDateTime.Ticks == 0)
                    return null;

                return new Class_InfomationRow(
                    new Class_InfomationCell("記録点数",
                         Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleRight),
                         new Class_InfomationCell(this.LogStickParameter.RecCondition.RecPoint.ToString() + "点", Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleLeft)
                    );
            }
        }
        private Class_InfomationRow OneInfomationRow_RecData_Warning
        {
            get
            {
                if (!this.LogStickParameter.Status_.BatteryErrorStopFlag)
                    return null;

                return new Class_InfomationRow(
                       new Class_InfomationCell("",
                            Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleRight),
                       new Class_InfomationCell("電圧異常により記録終了", Color.Empty,  Color.Red, DataGridViewContentAlignment.MiddleLeft)
                       );
            }
        }
        public const decimal ExternalVoltageLimit = 2.5m;
        public const decimal InternalVoltageLimit = 4.5m;
        public static decimal GetInternalBatteryVoltage(int sen_val)
        {
            return Math.Round((
                                decimal)sen_val * 1.225m / 1023m * 9.2m,
                                1, MidpointRounding.AwayFromZero);
        }
        public static decimal GetExternalBatteryVoltage(int sen_val)
        {
            return Math.Round((
                            (decimal)sen_val * 1.17m / 65535m * 23m / 3m),
                            1, MidpointRounding.AwayFromZero);
        }
        public From_Data GetDataForm(Class_AllData all_data)
        {
            if (all_data.DataInfomation.ModelNeme != MODEL_NAME)
                return null;

            From_Data f_data = new Form_DataNormal(all_data);
            f_data.MdiParent = Form_Main.LoadedMainForm;
            return f_data;
        }

        private const int Index_Current = 0;
        private const int Index_Temperature = 1;
        private const int Index_Humidity = 2;
        private const int Index_ACMRANGE = 3;
        private const int Index_OriginalCurrent = 4;
        private const int Index_OriginalTemperature = 5;
        private const int Index_OriginalHumidity = 6;

        public const int MinimumDigit_ACM = -5;
        public const int MinimumDigit_TH = -2;
    }
}
