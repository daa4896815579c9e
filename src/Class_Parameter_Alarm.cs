/*
 * Holds an upper and a lower alarm setting, each with an on/off switch and a decimal threshold,
 * and copies the whole pair through Tools.DeepCopy.
 */
using System;

namespace QuaveZa
{
    /// <summary>アラーム設定 (上限・下限)</summary>
    [Serializable]
    public class Class_Parameter_Alarm
    {
        public Class_Parameter_AlarmSetting Upper { get; } = new Class_Parameter_AlarmSetting();
        public Class_Parameter_AlarmSetting Lower { get; } = new Class_Parameter_AlarmSetting();

        public Class_Parameter_Alarm GetDeepCopy()
        {
            return (Class_Parameter_Alarm)Tools.DeepCopy(this);
        }
    }

    /// <summary>アラーム設定 (片側)</summary>
    [Serializable]
    public class Class_Parameter_AlarmSetting
    {
        /// <summary>
        /// A new setting starts switched off with Value 0.
        /// </summary>
        public Enum_OnOff OnOff { get; set; } = Enum_OnOff.OFF;
        public decimal Value { get; set; }
    }
}
