/*
 * Keeps application settings in one lazily created Class_LogStickSettingSaveData and persists it
 * as UTF-8 XML without a byte-order mark. The static accessors forward to the private SaveData
 * property. The first read of SaveData loads settings.config, merges the loaded values over the
 * constructor defaults and writes the merged result straight back. Setters change only memory, so
 * changes reach disk when Save is called. Save serializes the cached instance, which exists only
 * after SaveData has been read once.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;
using System.Xml.Serialization;
using System.Windows.Forms;
using System.Drawing;

namespace QuaveZa
{
    public static class Class_LogStickSetting
    {
        public static string DirPath
        {
            get { return SaveData.DirPath; }
            set { SaveData.DirPath = value; }
        }

        public static Size MainFormSize
        {
            get { return SaveData.MainFormSize; }
            set { SaveData.MainFormSize = value; }
        }

        public static FormWindowState MainFormWindowState
        {
            get { return SaveData.MainFormWindowState; }
            set { SaveData.MainFormWindowState = value; }
        }

        public static Size DataFormSize
        {
            get { return SaveData.DataFormSize; }
            set { SaveData.DataFormSize = value; }
        }

        public static FormWindowState DataFormWindowState
        {
            get { return SaveData.DataFormWindowState; }
            set { SaveData.DataFormWindowState = value; }
        }

        public static bool FahrenheitEnabled
        {
            get { return SaveData.FahrenheitEnabled; }
            set { SaveData.FahrenheitEnabled = value; }
        }

        /// <summary>
        /// Looks up a stored conversion setting by model name and returns null when no slot holds
        /// that model.
        /// </summary>
        public static Class_ConvertSetValue GetConvertSetValue(string mname)
        {
            return SaveData.GetConvertSetValue(mname);
        }
        public static void SetConvertSetValue(Class_ConvertSetValue value)
        {
            SaveData.SetConvertSetValue(value);
        }

        public static Class_CloudSettingParameter CloudAllInfo
        {
            get { return SaveData.CloudAllInfo; }
        }


        public static bool CloudEnabled
        {
            get { return true; }
            set { SaveData.CloudEnabled = value; }
        }


        private static Class_LogStickSettingSaveData __SaveData = null;
        /// <summary>
        /// Any failure opening or parsing the file, such as a missing or malformed file, is
        /// swallowed and leaves tmpload null, so the defaults stand. The reader is closed outside
        /// the try, so it is released even when deserialization throws.
        /// </summary>
        private static Class_LogStickSettingSaveData SaveData
        {
            get
            {
                if (__SaveData != null)
                {
                    return __SaveData;
                }


                Class_LogStickSettingSaveData tmpload = null;
                StreamReader st = null;
                try
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(Class_LogStickSettingSaveData));
                    st = new StreamReader(SaveFilePath, new UTF8Encoding(false));
                    tmpload = serializer.Deserialize(st) as Class_LogStickSettingSaveData;
                }
                catch
                { }

                if (st != null)
                {
                    st.Close();
                }

                // __SaveData is assigned before Save runs because Save serializes the field, not
                // this property. The immediate save also creates the file on first use.
                __SaveData = new Class_LogStickSettingSaveData();
                __SaveData.SetData(tmpload);
                Save();

                return __SaveData;
            }
        }


        /// <summary>
        /// Overwrites settings.config with the cached settings; exceptions from writing are not
        /// caught here.
        /// </summary>
        public static void Save()
        {
            XmlSerializer serializer = new XmlSerializer(typeof(Class_LogStickSettingSaveData));
            StreamWriter st = new StreamWriter(SaveFilePath, false, new UTF8Encoding(false));
            serializer.Serialize(st, __SaveData);
            st.Close();
        }

        public static string SaveFilePath
        {
            get
            {
                // The settings file sits one level above Application.UserAppDataPath. The last
                // path segment is stripped, so a path ending in A\B\C becomes A\B, and that
                // directory is made to exist before the file name is appended.
                string uadpath = Application.UserAppDataPath;

                string[] splits = uadpath.Split(new string[] { "\\" }, System.StringSplitOptions.None);
                uadpath = uadpath.Replace("\\" + splits[splits.Count() - 1], "");

                if (File.Exists(uadpath) == false)
                {
                    System.IO.Directory.CreateDirectory(uadpath);
                }

                return uadpath + @"\settings.config";
            }
        }


    }


    /// <summary>
    /// A serializable snapshot of the settings. XmlSerializer uses its public properties and
    /// parameterless constructor, so the property names are also the element names in
    /// settings.config.
    /// </summary>
    public class Class_LogStickSettingSaveData
    {
        public string DirPath { get; set; }
        public Size MainFormSize { get; set; }
        public FormWindowState MainFormWindowState { get; set; }
        public Size DataFormSize { get; set; }
        public FormWindowState DataFormWindowState { get; set; }
        public bool FahrenheitEnabled { get; set; }
        public Class_ConvertSetValue[] ConvertSetValue { get; set; }
        public Class_CloudSettingParameter CloudAllInfo { get; set; }
        public bool CloudEnabled { get; set; }

        public Class_LogStickSettingSaveData()
        {
            // Defaults for a first run or an unreadable file: the Personal folder, an 800x600 main
            // window, a 640x480 data window, Fahrenheit off, five empty conversion slots, a new
            // cloud parameter set and cloud off. The five slots cap how many models
            // SetConvertSetValue can hold.
            DirPath = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            MainFormSize = new Size(800, 600);
            MainFormWindowState = FormWindowState.Normal;
            DataFormSize = new Size(640, 480);
            DataFormWindowState = FormWindowState.Normal;
            FahrenheitEnabled = false;

            ConvertSetValue = new Class_ConvertSetValue[5];

            CloudAllInfo = new Class_CloudSettingParameter();

            CloudEnabled = false;
        }

        public void SetData(Class_LogStickSettingSaveData data)
        {
            // Merges a loaded instance into this default one, and a null argument leaves the
            // defaults in place. Each field is copied in its own try, so one bad value does not
            // stop the rest.
            if(data==null){return;}

            try{DirPath = data.DirPath;}catch{}
            try{MainFormSize = data.MainFormSize;}catch{}
            try{MainFormWindowState = data.MainFormWindowState;}catch{}
            try{DataFormSize = data.DataFormSize;}catch{}
            try{DataFormWindowState = data.DataFormWindowState;}catch{}
            try{FahrenheitEnabled = data.FahrenheitEnabled;}catch{}


            // Loaded entries update the slot of their ModelName or take an empty one; an empty
            // loaded slot throws and is skipped.
            for (int i = 0; i < data.ConvertSetValue.Length;i++)
			{
                try{SetConvertSetValue(data.ConvertSetValue[i]);}catch{}
			}

            // Cloud entries are copied into new objects through SetValue and appended to this
            // instance's CloudAllInfo. An entry that fails to copy is skipped.
            for (int i = 0; i < data.CloudAllInfo.Count; i++)
            {
                try
                {
                    Class_CloudSettingOneParameter onedata = new Class_CloudSettingOneParameter();
                    onedata.SetValue(data.CloudAllInfo[i]);
                    CloudAllInfo.Add(onedata);
                }
                catch { } 
            }

            try { CloudEnabled = data.CloudEnabled; }catch{}
           
        }


        public Class_ConvertSetValue GetConvertSetValue(string mname)
        {
            // A linear search over the slots that skips empty ones and returns the first match, or
            // null when nothing matches.
            for (int i = 0; i < ConvertSetValue.Length; i++)
			{
                if (ConvertSetValue[i] != null && ConvertSetValue[i].ModelName == mname) { return ConvertSetValue[i]; }
			}
            return null;
        }


        /// <summary>指定したモデル名の表示単位値を変更する</summary>
        public void SetConvertSetValue(Class_ConvertSetValue value)
        {
            // Every slot with a matching ModelName is updated, not just the first. With no match,
            // the first empty slot takes a copy.
            bool found = false;
            for (int i = 0; i < ConvertSetValue.Length; i++)
            {
                if (ConvertSetValue[i] != null && ConvertSetValue[i].ModelName == value.ModelName)
                {
                    ConvertSetValue[i].SetValue(value);
                    found = true;
                }
            }
            // IndexOf finds the first null slot, or returns -1 when all slots are filled. In that
            // case a model not already present is not stored.
            int empty = System.Array.IndexOf(ConvertSetValue, null);
            if (!found && empty >= 0) ConvertSetValue[empty] = value.GetDeepCopy();
        }

    }
}
