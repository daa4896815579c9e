/*
 * Declares the delegates and interfaces through which the application works with a measuring
 * device and its cloud and port modules. ComminicationCompletedEventHandler is the callback type
 * passed into the control module's AddQueue_ methods. Every one of those methods except
 * AddQueue_InitAll takes such a handler. Interface_CommunicationPort is the byte-level contract:
 * commands go out through Transmission, ReceivedDataCheck reports on reception, and ReadedData
 * exposes what was received. Interface_ControlModule also exposes the current parameters,
 * capability flags, and factories for data and forms.
 */
using System;
using System.Windows.Forms;

namespace QuaveZa
{
    public delegate void ComminicationCompletedEventHandler(object sender, ComminicationCompletedEventArgs e);

    public delegate void GraphDrawModeChangedEventHandler(Object sender, GraphDrawModeChangedEventArgs e);

    /// <summary>
    /// ParameterReaded and Infomation are read-only; both methods that take a setting take a
    /// Class_CloudSettingOneParameter.
    /// </summary>
    public interface Interface_CloudModule
    {
        bool ParameterReaded
        {
            get;
        }
        void InfomationUpdate(Class_CloudSettingOneParameter setting);
        Class_Infomation Infomation
        {
            get;
        }
        void Download(Class_CloudSettingOneParameter c_setting);
        void MoveToForeground();
    }

    /// <summary>
    /// Outgoing data and received data are both carried as Class_MyByteArray.
    /// </summary>
    public interface Interface_CommunicationPort
    {
        bool Enabled
        {
            get;
            set;
        }
        Class_MyByteArray ReadedData
        {
            get;
        }
        bool ReceivedDataCheck();
        void Transmission(Class_MyByteArray OutCommand);
        /// <summary>
        /// Set-only: callers can hand a command to the port but cannot read it back through this
        /// interface.
        /// </summary>
        Class_AllCommunicationParameter NotifiedCommand
        {
            set;
        }
        /// <summary>
        /// The _ms suffix marks the value as milliseconds.
        /// </summary>
        int ReceivedDataCrossCheckWait_ms
        {
            get;
            set;
        }
    }

    /// <summary>
    /// SetNewParameter takes no argument, while GetNewParameter returns a Class_LogStickParameter;
    /// the AddQueue_ setters each receive the parameter object explicitly.
    /// </summary>
    public interface Interface_ControlModule
    {
        void SetNewParameter();
        Class_LogStickParameter GetNewParameter();
        Class_LogStickParameter LogStickParameter
        {
            get;
        }
        bool CloudFunction
        {
            get;
        }
        bool WirelessFunction
        {
            get;
        }
        bool RecModeEnabled
        {
            get;
        }
        bool RecStartOK
        {
            get;
        }
        bool LTEBatteryOK
        {
            get;
        }
        bool DownloadOK
        {
            get;
        }
        void RefreshRealTimeData(Class_Interval interval, Class_Parameter_Alarm alarm);
        Class_AllData GetNewAllData(Class_DataInfomation d_info, string[] value_unit_titile);
        void Form_DownloadData_Show();
        bool ConectCheck(Class_FT232R_Status fs, bool pdf_enabled);
        bool DetachCheck();
        void Compulsion_AddRealData(DateTime MeasurementTime);
        /// <summary>
        /// The only queue method that takes an Enum_Priority, High or Low.
        /// </summary>
        void AddQueue_GetInfomation(ComminicationCompletedEventHandler _EventHandler_, Enum_Priority pri);
        void AddQueue_DownLoad(ComminicationCompletedEventHandler _EventHandler_);
        void AddQueue_SetDownloadedFlag(ComminicationCompletedEventHandler _EventHandler_);
        void AddQueue_RecStop(ComminicationCompletedEventHandler _EventHandler_);
        void AddQueue_SetClock(Class_LogStickParameter _SetParameter_, ComminicationCompletedEventHandler _EventHandler_);
        void AddQueue_SetIdentificationName(Class_LogStickParameter _SetParameter_, ComminicationCompletedEventHandler _EventHandler_);
        void AddQueue_SetRecMode(Class_LogStickParameter _SetParameter_, ComminicationCompletedEventHandler _EventHandler_);
        void AddQueue_RecStart(Class_LogStickParameter _SetParameter_, ComminicationCompletedEventHandler _EventHandler_);
        void AddQueue_ReserveStart(Class_LogStickParameter _SetParameter_, ComminicationCompletedEventHandler _EventHandler_);
        /// <summary>
        /// These overloads add an int ch after the handler, unlike
        /// AddQueue_AutomaticZeroCorrection, which takes ch first.
        /// </summary>
        void AddQueue_RecStart(Class_LogStickParameter _SetParameter_, ComminicationCompletedEventHandler _EventHandler_, int ch);
        void AddQueue_ReserveStart(Class_LogStickParameter _SetParameter_, ComminicationCompletedEventHandler _EventHandler_, int ch);
        void AddQueue_SetCloudMode(Class_LogStickParameter _SetParameter_, ComminicationCompletedEventHandler _EventHandler_);
        void AddQueue_SetCorrectionValue(Class_LogStickParameter _SetParameter_, ComminicationCompletedEventHandler _EventHandler_);
        void AddQueue_SetBatteryCount(Class_LogStickParameter _SetParameter_, ComminicationCompletedEventHandler _EventHandler_);
        void AddQueue_AutomaticZeroCorrection(int ch, ComminicationCompletedEventHandler _EventHandler_);
        /// <summary>
        /// Takes no handler, so callers get no completion callback through this call.
        /// </summary>
        void AddQueue_InitAll();
        void AddQueue_SetPANID(Class_LogStickParameter _SetParameter_, ComminicationCompletedEventHandler _EventHandler_);
        void AddQueue_WLClearRegistration(ComminicationCompletedEventHandler _EventHandler_);
        void AddQueue_RightAwayUpload(ComminicationCompletedEventHandler _EventHandler_);
        Class_Infomation Infomation
        {
            get;
        }
        From_Data GetDataForm(Class_AllData all_data);
    }
}
