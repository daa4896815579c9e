/*
 * Holds the state of a wireless master unit together with a fixed table of twenty slave units and
 * a parallel list of registration flags. It reports whether any slave has recorded points and
 * counts the registered slots. It also gathers every slave's downloaded data into one multi-block
 * data set, labelled with the master's recognition name and version.
 */
using System.Collections.Generic;

namespace QuaveZa
{
    public class Class_WirelessMasterParameter
    {
        public bool Readed { get; set; }
        public Class_Parameter_HardInfo HardInfomation { get; set; }
        public decimal BatteryLevel { get; set; }

        public decimal BatteryLevel_Internal { get; set; }
        public int PAN_ID { get; set; }
        public bool SKREnabled { get; set; }
        public int SKRUpHour { get; set; }
        public int SKRUpMinute { get; set; }
        public decimal RadioFieldIntensity { get; set; }
        public string RecognitionName { get; set; }

        /// <summary>
        /// Index i of SlaveRegistration and of Slave describes the same slot; callers can change
        /// entries but cannot replace either list.
        /// </summary>
        private List<bool> __SlaveRegistration = new List<bool>();
        public List<bool> SlaveRegistration { get { return __SlaveRegistration; } }
        private List<Class_LogStickParameter> __SlaveUnit = new List<Class_LogStickParameter>();
        public List<Class_LogStickParameter> Slave { get { return __SlaveUnit; } }

        /// <summary>
        /// True when any slave's RecCondition.RecPoint is above zero, whether or not that slot is
        /// registered.
        /// </summary>
        public bool DawnloadDataExist
        {
            get
            {
                for(int i=0; i<__SlaveUnit.Count; i++)
                {
                    if(__SlaveUnit[i].RecCondition.RecPoint  > 0)
                    {
                        return true;
                    }
                }
                return false;
            }
        }
        public Class_WirelessMasterParameter()
        {
            int table_count = 20;

            Readed = false;
            HardInfomation = new Class_Parameter_HardInfo();
            BatteryLevel = -1;
            BatteryLevel_Internal = -1;
            PAN_ID = 0;
            SKREnabled = true;
            SKRUpHour = 1;
            SKRUpMinute = 5;
            RadioFieldIntensity = 0;
            RecognitionName = "";
            
            for (int i = 0; i < table_count; i++)
            {
                __SlaveRegistration.Add(false);
                __SlaveUnit.Add(new Class_LogStickParameter());
            }
        }
        /// <summary>
        /// 登録されているSlaves数 未登録のSlaveは除外
        /// </summary>
        /// <returns></returns>
        public int GetNumberRegisteredSlaveCount()
        {
            // Counts only the true entries in SlaveRegistration; the slaves' own RegisteredFlag is
            // not consulted.
            int num = 0;
            for (int i = 0; i < __SlaveRegistration.Count; i++)
            {
                if (__SlaveRegistration[i] == true)
                {
                    num++;
                }
            }

            return num;
        }
        public Class_PerBlockAllData GetPerBlockAllDownLoadDataData(string Title, string ModelName)
        {
            var PerBlockAllData = new Class_PerBlockAllData(new Class_DataInfomation
                                                                   {
                                                                       Title = Title,
                                                                       RecognitionName = RecognitionName,
                                                                       ModelNeme = ModelName,
                                                                       Version = HardInfomation.VersionStr
                                                                   });
            // Adds all twenty slots in order, registered or not, so block positions match slave
            // indexes. A slave adds its DownLoadData as it is, which is null unless it has been
            // set.
            for (int i = 0; i < __SlaveUnit.Count; i++)
            {
                PerBlockAllData.Add(__SlaveUnit[i].DownLoadData);
            }

            return PerBlockAllData;
        }
    }
}
