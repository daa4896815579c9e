/*
 * Declares the enumerations shared across the application for graph drawing and display,
 * received-data status, alarms, recording, measurement, cloud upload, file saving, communication
 * state and selection dialogs. Most members take default zero-based values, so a
 * default-initialized field holds the first member. A few enums set values explicitly, and
 * ExecutionState is a uint flag set whose members combine bitwise.
 */
using System;
using System.Windows.Forms;

namespace QuaveZa {
    public enum ENUM_GRAPH_DRAW_MODE {Nomal=0,Latest=1};

    /// <summary>
    /// オールデータグラフ表示選択
    /// </summary>
    public enum Enum_AllDataGraphMode { Separately , AllOne };
    /// <summary>
    /// Values are fixed at 0 to 4, so Stanby is also the default value of a fresh field of this
    /// type.
    /// </summary>
    public enum ENUM_ReceivedDataType { Stanby = 0, Normal = 1, DataError = 2, PortError = 3, TimeOut = 4 }

    public enum Enum_GetAddressSetting { Automatic, Manual };

    public enum Enum_SafeSerialPortErrorStatus { Normal, Error };



    /// <summary>
    /// Upper, Lower and No are 0, 1 and 2, so a default-initialized alarm flag reads as Upper, not
    /// No.
    /// </summary>
    [System.Serializable]
    public enum Enum_AlarmFlag { Upper, Lower, No };
    /// <summary>
    /// 記録モード選択項目
    /// </summary>
    public enum Enum_RecMode { OneTime, Loop };

    public enum Enum_R_Range { R510, R3_3K, R100K, R10M };


    public enum Enum_OnOff {OFF,ON};


    /// <summary>
    /// 精度・平均選択見出し
    /// </summary>
    public enum Enum_MeasureMode { emmAUTO, emmTypeA, emmTypeB };
    /// <summary>
    /// クラウド機能送信間隔値
    /// </summary>
    public enum Enum_CloudUploadMode { Every24H, Every32points, Every1H, Off };

    public enum Enum_DispChangeMode {AllCH,OneCH};

    public enum Enum_Priority { High, Low };

    /// <summary>
    /// The uint base lets Continuous use the high bit; members OR together, e.g. Continuous |
    /// SystemRequired is 0x80000001. The values equal those of the Win32 SetThreadExecutionState
    /// flags.
    /// </summary>
    [Flags]
    public enum ExecutionState : uint {
        Null = 0,
        SystemRequired = 0x00000001,
        DisplayRequired = 0x00000002,
        Continuous = 0x80000000,
    }
    /// <summary>
    /// ファイル保存選択
    /// </summary>
    public enum Enum_FileSaveMode {
        /// <summary>
        /// エラー
        /// </summary>
        Invalid,
        /// <summary>
        /// csv保存
        /// </summary>
        CSV,
        /// <summary>
        /// csv&pdf
        /// </summary>
        PDF
    };
    public enum Enum_CommunicationStatus { Stanby_,Communicating_};
    public enum EnumStateActive { Standby_, Active_, End_ };
    /// <summary>
    /// E-mail送信設定状態
    /// </summary>
    public enum Enum_E_mail_Transmission_Settings { OFF_,ON_,ERROR_};

    [System.Serializable]
    public enum ENUM_DataListRowType { Value,Invalid};

    /// <summary>
    /// Cancel is 0, as in Enum_PrintOutIndexSelect below, so an unset selection reads as Cancel.
    /// </summary>
    public enum Enum_ConvertSelect { Cancel,Before,After}

    /// <summary>
    /// 印刷範囲
    /// </summary>
    public enum Enum_PrintOutIndexSelect { Cancel,Start,End}
}
