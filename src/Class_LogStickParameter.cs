/*
 * Holds the state of one logger unit: hardware information, clock, network ID, battery figures,
 * recording conditions, alarms, correction values, and downloaded and live data. Most members are
 * plain properties; the logic lies in the derived ones. Registration gates the status, so an
 * unregistered unit always reports OFF, and changing registration resets both read flags, so
 * ReadFlag is true only after both reads are repeated. Being connected and being allowed to change
 * the network ID both follow from that status.
 */
using System;

namespace QuaveZa
{
    public class Class_LogStickParameter
    {
        private bool __RegisteredFlag__;

        private Class_ParameterStat __Status___;
        public Class_Parameter_HardInfo HardInfomation { get; set; }
        public DateTime ClockDateTime { get; set; }
        public int PAN_ID { get; set; }

        /// <summary>
        /// Reads return OFF while the unit is unregistered; the stored value is kept and appears
        /// again once RegisteredFlag turns true.
        /// </summary>
        public Class_ParameterStat Status_
        {
            get
            {
                if (RegisteredFlag == false)
                {
                    return Class_ParameterStat.OFF;
                }
                return __Status___;
            }
            set
            {
                if (__Status___ == value)
                {
                    return;
                }
                __Status___ = value;
            }
        }

        public decimal BatteryLevel { get; set; }

        public decimal BatteryLevel_Internal { get; set; }

        /// <summary>
        /// True for any status other than OFF, so an unregistered unit is never connected.
        /// </summary>
        public bool Connected
        {
            get
            {
                switch (Status_)
                {
                    case Class_ParameterStat.OFF:
                    {
                        return false;
                    }
                    default:
                    {
                        return true;
                    }
                }
            }
        }

        public int CountOfInternalBattery { get; set; }
        public int Sensitivity { get; set; }
        public bool InfoReadFlag { get; set; }

        /// <summary>
        /// True only when both the unit information and the recording conditions have been read.
        /// </summary>
        public bool ReadFlag
        {
            get
            {
                if ((InfoReadFlag) && (RecCondition.ReadFlag))
                {
                    return true;
                }
                return false;
            }
        }
        public Class_ParameterIdentificationName RecognitionName { get; set; }

        public bool RegisteredFlag
        {
            get { return __RegisteredFlag__; }
            set
            {
                // A real change of registration clears both read flags, so ReadFlag stays false
                // until both are read again; setting the same value leaves the flags as they are.
                if (__RegisteredFlag__ == value)
                {
                    return;
                }
                __RegisteredFlag__ = value;

                // This is a chained assignment: RecCondition.ReadFlag is set to false, and
                // InfoReadFlag then takes that value.
                InfoReadFlag = RecCondition.ReadFlag = false;
            }
        }

        public Class_Parameter_Alarm Alarm { get; set; }

        public Class_ParameterRecCondition RecCondition { get; set; }
        public DateTime ReservedDateTime { get; set; }
        public Class_Interval ReservedInterval { get; set; }

        /// <summary>
        /// The network ID may be changed only while the status reads OFF or StandBy, which includes
        /// every unregistered unit.
        /// </summary>
        public bool PAN_ID_ChangeEnabled
        {
            get
            {
                switch (Status_)
                {
                    case Class_ParameterStat.OFF:
                    case Class_ParameterStat.StandBy:
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        public Enum_RecMode RecMode { get; set; }
        /// <summary>
        /// Both are left null by the constructor;
        /// Class_WirelessMasterParameter.GetPerBlockAllDownLoadDataData adds DownLoadData exactly
        /// as it is.
        /// </summary>
        public Class_AllData DownLoadData { get; set; }
        public Class_AllData RealTimeData { get; set; }

        public int MinIntervalSec { get; set; }

        public int MinIntervalMin { get; set; }

        /// <summary>
        /// Maps the internal battery counter to a percentage in steps. Up to 1000 gives 100, and
        /// each further 700 drops 10, down to 40 at 5200; then up to 6000 gives 30, up to 8000
        /// gives 20, and anything higher gives 10. For example, 3500 falls in 3101..3800 and gives
        /// 60, and negative counts give 100.
        /// </summary>
        public int PercentOfInternalBattery
        {
            get
            {
                int percentOfInternalBattery = 0;

                if (CountOfInternalBattery <= 1000)
                {
                    percentOfInternalBattery = 100;
                }
                else if (CountOfInternalBattery <= 1700)
                {
                    percentOfInternalBattery = 90;
                }
                else if (CountOfInternalBattery <= 2400)
                {
                    percentOfInternalBattery = 80;
                }
                else if (CountOfInternalBattery <= 3100)
                {
                    percentOfInternalBattery = 70;
                }
                else if (CountOfInternalBattery <= 3800)
                {
                    percentOfInternalBattery = 60;
                }
                else if (CountOfInternalBattery <= 4500)
                {
                    percentOfInternalBattery = 50;
                }
                else if (CountOfInternalBattery <= 5200)
                {
                    percentOfInternalBattery = 40;
                }
                else if (CountOfInternalBattery <= 6000)
                {
                    percentOfInternalBattery = 30;
                }
                else if (CountOfInternalBattery <= 8000)
                {
                    percentOfInternalBattery = 20;
                }
                else
                {
                    percentOfInternalBattery = 10;
                }
                return percentOfInternalBattery;
            }
        }

        public Enum_MeasureMode MeasureMode { get; set; }

        public Class_CorrectionValue CorrectionValue { get; set; }
        public Class_CorrectionValue8ch CorrectionValue8ch { get; set; }

        public Enum_CloudUploadMode CloudUploadMode { get; set; }

        public decimal RSSI { get; set; }

        public bool WLRegistered { get; set; }


        public Class_Parameter_LTE_Status LTE_Status { get; set; }

        public Class_LogStickParameter()
        {
            __RegisteredFlag__ = false;

            __Status___ = Class_ParameterStat.OFF;
            HardInfomation = new Class_Parameter_HardInfo();
            ClockDateTime = new DateTime();
            PAN_ID = 0;
            InfoReadFlag = false;
            MinIntervalSec = 2;
            MinIntervalMin = 1;

            RecCondition = new Class_ParameterRecCondition();

            // A string literal is assigned here, so Class_ParameterIdentificationName must provide
            // an implicit conversion from string.
            RecognitionName = "";
            ReservedInterval = new Class_Interval();

            BatteryLevel = -1;
            BatteryLevel_Internal = -1;
            MeasureMode = Enum_MeasureMode.emmAUTO;
            CountOfInternalBattery = 0;
            Sensitivity = -1;
            RecMode = Enum_RecMode.OneTime;

            // The single and 8-channel correction sets are separate objects. The 8-channel ACM
            // entries start with intercept 1, set through GetNewACMCorrectionValue, while the
            // single set keeps the default of 0.
            CorrectionValue = new Class_CorrectionValue();
            CorrectionValue8ch = new Class_CorrectionValue8ch();

            CloudUploadMode = Enum_CloudUploadMode.Every24H;

            RSSI = 0;

            WLRegistered = false;

            LTE_Status = new Class_Parameter_LTE_Status();

        }
    }
}
