/*
 * Reads the state of a temperature and humidity logger network (one master and its slaves) from a
 * cloud data store, and turns it into information rows and slave record downloads.
 * InfomationUpdate reads the master first, from channel 80. The master's registration bitmask
 * decides which slaves GetSlaveInfo then queries, each on channel ch*2+1. DataDownload pages a
 * slave's records from channel ch*2 and rebuilds them as a gap-filled series with evenly spaced
 * times. Every cloud value is a hex string whose first two characters give an info number, and
 * many near-identical private parsers decode it straight into the shared LogStickParameter. The
 * read flags are cleared before each fetch and set only when every expected info number was found,
 * and the display members depend on them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;

/*
 ・温度湿度USB
 ・データ復元
 */
namespace QuaveZa
{
    /// <summary>
    /// Cloud counterpart of the local device module: it owns one Class_ACL30CTHModule and reads and
    /// writes that module's parameter object, so cloud reads and the shared display helpers see the
    /// same state.
    /// </summary>
    public class Class_ACL30CTHCloudModule : Interface_CloudModule
    {
        /// <summary>
        /// 温度湿度USB　本体
        /// </summary>
        public Class_ACL30CTHModule ACL30CTHModule { get; set; }
        /// <summary>
        /// WirelessMaster>
        /// </summary>
        public Class_WirelessMasterParameter LogStickParameter
        {
            // Not a separate copy: every read goes through to the owned module, so anything
            // written here is visible to code that uses ACL30CTHModule directly.
            get
            {
                return ACL30CTHModule.LogStickParameter;
            }
        }
        /// <summary>
        /// 読み込みが正常完了したか
        /// </summary>
        public bool ParameterReaded
        {
            // Reflects only the most recent GetMasterInfo call, because that method clears the
            // flag before it fetches and sets it again only after all three master info blocks
            // were parsed.
            get
            {
                return LogStickParameter.Readed;
            }
        }
        /// <summary>
        /// 情報収集時刻
        /// </summary>
        public DateTime StatusDateTime { get; set; }

        /// <summary>
        /// The module is created here so that LogStickParameter and every parser can dereference it
        /// without null checks.
        /// </summary>
        public Class_ACL30CTHCloudModule()
        {
            ACL30CTHModule = new Class_ACL30CTHModule();
        }
        /// <summary>
        /// 情報を更新
        /// </summary>
        /// <param name="setting"></param>
        public void InfomationUpdate(Class_CloudSettingOneParameter setting)
        {
            // マスター情報
            GetMasterInfo(setting);

            //スレーブ情報
            for (int i = 0; i < ACL30CTHModule.LogStickParameter.Slave.Count; i++)
            {
                // Each slave slot is visited, but GetSlaveInfo returns at once for unregistered
                // slots, so the master read must come first to load SlaveRegistration.
                GetSlaveInfo(setting, i);
            }
        }
        /// <summary>
        /// データ履歴数からクラウド読み込みアドレス
        /// </summary>
        /// <param name="ch"></param>
        /// <returns></returns>
        private int GetInfoCloudAddress(int ch)
        {
            // Info channel for a slave, one above its data channel; for example slave 3 reads info
            // from channel 7 and data from channel 6, so two slaves never share a channel.
            return GetInfoDataAddress(ch) + 1;
        }
        /// <summary>
        /// データ履歴数時のメモリアドレス
        /// </summary>
        /// <param name="ch"></param>
        /// <returns></returns>
        private int GetInfoDataAddress(int ch)
        {
            // Each slave owns a pair of channels starting at an even number: slave 0 uses 0 and 1,
            // slave 19 uses 38 and 39, which stays below the master's channel 80.
            return ch * 2;
        }
        /// <summary>
        /// マスターの現在情報取得
        /// </summary>
        /// <param name="InfoNumber"></param>
        /// <param name="InfoList"></param>
        /// <returns></returns>
        private bool MasterInfo_NowStat(int InfoNumber, List<string> InfoList)
        {
            // Scans the candidate blocks in order and takes the first one whose info number
            // matches, so among duplicates the block nearest the front of the list wins.
            for (int i = 0; i < InfoList.Count; i++)
            {
                string val = Class_sakura_io.ExtractValueFromBlock(InfoList[i]);

                // Blocks with no value or with fewer than 16 hex characters are skipped, because
                // the substrings below read up to character 15 and would throw on shorter strings.
                if (val != "")
                {
                    if (val.Length >= 4 * 4)
                    {
                        // The first two hex characters carry the info number; for example a value
                        // starting "00" matches InfoNumber 0, the master's current status block.
                        if (Convert.ToInt32(val.Substring(0, 2), 16) == InfoNumber)
                        {
                            // Characters 4 and 5 hold the firmware as a hex byte in hundredths;
                            // for example "7B" is 123, which is stored as version 1.23.
                            int F = Convert.ToInt32(val.Substring(4, 2), 16); //ファームバージョン int to 16
                            int R = Convert.ToInt32(val.Substring(6, 2), 16); //電波強度 int to 16
                            int B = Convert.ToInt32(val.Substring(12, 4), 16);//電池残量

                            LogStickParameter.HardInfomation.ModelName = Class_ACL30CTHModule.MODEL_NAME;//機種名
                            LogStickParameter.HardInfomation.Version_ = (decimal)F / 100; //ファームバージョン
                            LogStickParameter.RadioFieldIntensity = (decimal)R; //電波強度
                            // Characters 12 to 15 are a raw 16-bit battery reading, and the module
                            // helper converts it to the stored battery level.
                            LogStickParameter.BatteryLevel = Class_ACL30CTHModule.GetMasterBatteryVoltage(B);//電池
                            return true;
                        }
                    }
                }
            }

            // False stops GetMasterInfo before later blocks are parsed, so Readed stays false even
            // though some fields may already have been overwritten.
            return false;
        }
        /// <summary>
        /// マスターの認証ネーム取得
        /// </summary>
        /// <param name="InfoNumber"></param>
        /// <param name="InfoList"></param>
        /// <returns></returns>
        private bool MasterInfo_RecoName(int InfoNumber, List<string> InfoList)
        {
            // Same scan rule as MasterInfo_NowStat: the first matching block wins and short or
            // empty values are skipped.
            for (int i = 0; i < InfoList.Count; i++)
            {
                string val = Class_sakura_io.ExtractValueFromBlock(InfoList[i]);

                if (val != "")
                {
                    if (val.Length >= 4 * 4)
                    {
                        if (Convert.ToInt32(val.Substring(0, 2), 16) == InfoNumber)
                        {
                            // The eight hex characters from index 8 onward are handed unchanged to
                            // the shared name converter, which is also used for slave names.
                            string Rec = val.Substring(2 * 4, 8);//認証ネーム
                            LogStickParameter.RecognitionName = CommandACL10CTH_47.ConvRecognitionName(Rec);//認証ネーム
                            return true;
                        }
                    }
                }
            }

            return false;
        }
        /// <summary>
        /// マスターの登録スレーブ数ID取得
        /// </summary>
        /// <param name="InfoNumber"></param>
        /// <param name="InfoList"></param>
        /// <returns></returns>
        private bool MasterInfo_RegStat(int InfoNumber, List<string> InfoList)
        {
            // Same scan rule as the other master parsers, looking for info number 2.
            for (int i = 0; i < InfoList.Count; i++)
            {
                string val = Class_sakura_io.ExtractValueFromBlock(InfoList[i]);

                if (val != "")
                {
                    if (val.Length >= 4 * 4)
                    {
                        if (Convert.ToInt32(val.Substring(0, 2), 16) == InfoNumber)
                        {
                            // Characters 8 to 15 are read as a 32-bit bitmask of registered
                            // slaves; eight hex digits fit in Int32, and when the top bit is set
                            // the value is negative but its bits are unchanged.
                            int R = Convert.ToInt32(val.Substring(2 * 4, 2 * 4), 16);//登録スレーブID
                            for (int ch = 0; ch < LogStickParameter.SlaveRegistration.Count; ch++)
                            {
                                // Bit ch marks slave ch; for example R = 0x00000005 registers
                                // slaves 0 and 2 and clears every other slot up to
                                // SlaveRegistration.Count.
                                LogStickParameter.SlaveRegistration[ch] = ((0x01 << (ch)) & R) != 0;
                            }
                            return true;
                        }
                    }
                }
            }

            return false;
        }
        /// <summary>
        /// マスターの現在情報取得
        /// </summary>
        /// <param name="setting"></param>
        private void GetMasterInfo(Class_CloudSettingOneParameter setting)
        {
            // Cleared first, so a failed fetch, a missing block or a thrown exception all leave
            // the master reported as unread rather than showing stale data.
            LogStickParameter.Readed = false;
            try
            {
                // The master's info lives on a fixed channel, apart from the per-slave pairs that
                // run from 0 upward.
                int Address = 80;

                // Asks for up to 10 entries with no cursor, meaning one page from the start; an
                // empty string from the call is treated as no data.
                string jsonstr = Class_sakura_io.GetDataStoreV1Channels(setting.Token, setting.Module, 10, "", Address);

                if (jsonstr != "")
                {
                    // Splits the JSON text into brace-delimited blocks, and each block is then
                    // searched separately for its value and upload time.
                    List<string> Rows = Tools.GetRegex(jsonstr, "{", "}");

                    // The first usable block is taken as the newest, and its upload time becomes
                    // both StatusDateTime and the reference for the one-hour window.
                    bool LatestFlag = true;
                    List<string> RowsTmp = new List<string>();
                    for (int i = 0; i < Rows.Count; i++)
                    {
                        // Only blocks with a usable value count toward the window and the anchor,
                        // so an empty or short block at the front never sets StatusDateTime.
                        string val = Class_sakura_io.ExtractValueFromBlock(Rows[i]);
                        if (val != "")
                        {
                            if (val.Length >= 4 * 4)
                            {
                                //newの場合として
                                DateTime date = Class_sakura_io.ExtractUploadDatetimeFromBlock(Rows[i]);
                                if (LatestFlag)
                                {
                                    LatestFlag = false;
                                    StatusDateTime = date;
                                }
                                // Keeps only blocks uploaded within one hour before the anchor, so
                                // an old report of the same info number cannot mix with a newer
                                // one; for example with an anchor at 10:30, a block from 09:45 is
                                // kept and one from 09:20 is dropped.
                                if (date.Ticks >= StatusDateTime.AddHours(-1).Ticks)
                                {
                                    RowsTmp.Add(Rows[i]);
                                }
                            }
                        }
                    }
                    // At least three recent blocks are needed, one for each of info numbers 0, 1
                    // and 2; with fewer, Readed stays false and the parsers are not run.
                    if (3 <= RowsTmp.Count)
                    {
                        //マスターの現在情報取得
                        if (!MasterInfo_NowStat(0, RowsTmp))
                        {
                            return;
                        }
                        //マスターの認証ネーム取得
                        if (!MasterInfo_RecoName(1, RowsTmp))
                        {
                            return;
                        }
                        //マスターの登録スレーブ数ID取得
                        if (!MasterInfo_RegStat(2, RowsTmp))
                        {
                            return;
                        }
                        // Set only after all three parsers succeeded, and the display properties
                        // depend on this flag to show the master rows.
                        LogStickParameter.Readed = true;
                    }
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// スレーブの現在情報取得
        /// </summary>
        /// <param name="InfoNumber"></param>
        /// <param name="InfoList"></param>
        /// <param name="ch"></param>
        /// <returns></returns>
        private bool SlaveInfo_NowStat(int InfoNumber, List<string> InfoList, int ch)
        {
            // Same scan rule as the master parsers: the first block with the matching info number
            // wins.
            for (int i = 0; i < InfoList.Count; i++)
            {
                string val = Class_sakura_io.ExtractValueFromBlock(InfoList[i]);

                if (val != "")
                {
                    if (val.Length >= 4 * 4)
                    {
                        if (Convert.ToInt32(val.Substring(0, 2), 16) == InfoNumber)
                        {
                            // The slave firmware is read as two single hex digits, a major digit
                            // at index 4 and a minor digit at index 5, unlike the master's one
                            // hundredths byte.
                            string F0 = val.Substring(1 * 4, 1);//ファームバージョン int to 16  0 + F1/100
                            string F1 = val.Substring(1 * 4 + 1, 1);//ファームバージョン int to 16
                            int R = Convert.ToInt32(val.Substring(1 * 4 + 2, 2), 16); //電波強度
                            // Characters 8 to 11 and 12 to 15 are two separate raw battery
                            // readings, for the external and the internal battery.
                            int B1 = Convert.ToInt32(val.Substring(2 * 4, 4), 16);//電池残量
                            int B2 = Convert.ToInt32(val.Substring(3 * 4, 4), 16);//SB4518内蔵電池

                            // Major plus minor over 100; for example F0 "2" and F1 "5" give 2 +
                            // 5/100 = 2.05.
                            LogStickParameter.Slave[ch].HardInfomation.Version_ = Convert.ToInt32(F0, 16) + (decimal)Convert.ToInt32(F1, 16) / 100; //ファームバージョン
                            LogStickParameter.Slave[ch].RSSI = (decimal)R; //電波強度
                            LogStickParameter.Slave[ch].BatteryLevel = Class_ACL30CTHModule.GetSlaveExternalBatteryVoltage(B1);//外部電池
                            LogStickParameter.Slave[ch].BatteryLevel_Internal = Class_ACL30CTHModule.GetSlaveInternalBatteryVoltage(B2);//SB4518内蔵電池

                            return true;
                        }
                    }
                }
            }

            return false;
        }
        /// <summary>
        /// スレーブの記録収集情報、インターバル時刻取得
        /// </summary>
        /// <param name="InfoNumber"></param>
        /// <param name="InfoList"></param>
        /// <param name="ch"></param>
        /// <returns></returns>
        private bool SlaveInfo_RecInfo(int InfoNumber, List<string> InfoList, int ch)
        {
            for (int i = 0; i < InfoList.Count; i++)
            {
                string val = Class_sakura_io.ExtractValueFromBlock(InfoList[i]);

                if (val != "")
                {
                    if (val.Length >= 4 * 4)
                    {
                        if (Convert.ToInt32(val.Substring(0, 2), 16) == InfoNumber)
                        {
                            // Characters 2 and 3 hold the record interval in minutes as a hex
                            // byte; for example "0A" gives 10 minutes.
                            string I = val.Substring(2, 2);//取得間隔
                            // Characters 4 to 15 are a decimal yyMMddHHmmss stamp, and the "20"
                            // prefix turns it into the four-digit-year form that ParseExact
                            // expects.
                            string YMDHMS = "20" + val.Substring(1 * 4, 4 * 3);//記録開始日時

                            LogStickParameter.Slave[ch].RecCondition.Interval.Value_ = Convert.ToInt32(I, 16);//取得間隔
                            LogStickParameter.Slave[ch].RecCondition.Interval.Unit_ = Class_DateTimeUnit.Minute;//取得間隔 MIN
                            // A value that does not match the format throws here, which makes
                            // GetSlaveInfo give up without setting the read flags.
                            LogStickParameter.Slave[ch].RecCondition.RecStartDateTime = DateTime.ParseExact(YMDHMS, "yyyyMMddHHmmss", System.Globalization.DateTimeFormatInfo.InvariantInfo);

                            return true;
                        }
                    }
                }
            }

            return false;
        }
        /// <summary>
        /// スレーブの記録数情報取得
        /// </summary>
        /// <param name="InfoNumber"></param>
        /// <param name="InfoList"></param>
        /// <param name="ch"></param>
        /// <returns></returns>
        private bool SlaveInfo_RecPoint(int InfoNumber, List<string> InfoList, int ch)
        {
            for (int i = 0; i < InfoList.Count; i++)
            {
                string val = Class_sakura_io.ExtractValueFromBlock(InfoList[i]);

                if (val != "")
                {
                    if (val.Length >= 4 * 4)
                    {
                        if (Convert.ToInt32(val.Substring(0, 2), 16) == InfoNumber)
                        {
                            // Characters 8 to 15 give the stored record count as 32-bit hex.
                            int Point = Convert.ToInt32(val.Substring(2 * 4, 4 * 2), 16);//記録数

                            LogStickParameter.Slave[ch].RecCondition.EndPoint = Point;//記録数

                            return true;
                        }
                    }
                }
            }

            return false;
        }
        /// <summary>
        /// スレーブの認証ネーム取得
        /// </summary>
        /// <param name="InfoNumber"></param>
        /// <param name="InfoList"></param>
        /// <param name="ch"></param>
        /// <returns></returns>
        private bool SlaveInfo_RecoName(int InfoNumber, List<string> InfoList, int ch)
        {
            for (int i = 0; i < InfoList.Count; i++)
            {
                string val = Class_sakura_io.ExtractValueFromBlock(InfoList[i]);

                if (val != "")
                {
                    if (val.Length >= 4 * 4)
                    {
                        if (Convert.ToInt32(val.Substring(0, 2), 16) == InfoNumber)
                        {
                            // Same eight-character name field and converter as the master, with
                            // the result cast to the slave's name type.
                            string Rec = val.Substring(2 * 4, 8);//認証ネーム
                            LogStickParameter.Slave[ch].RecognitionName = (Class_ParameterIdentificationName)CommandACL10CTH_47.ConvRecognitionName(Rec);
                            return true;
                        }
                    }
                }
            }

            return false;
        }
        /// <summary>
        /// スレーブの補正値　温度　取得
        /// </summary>
        /// <param name="InfoNumber"></param>
        /// <param name="InfoList"></param>
        /// <param name="ch"></param>
        /// <returns></returns>
        private bool SlaveInfo_CorrT(int InfoNumber, List<string> InfoList, int ch)
        {
            for (int i = 0; i < InfoList.Count; i++)
            {
                string val = Class_sakura_io.ExtractValueFromBlock(InfoList[i]);

                if (val != "")
                {
                    if (val.Length >= 4 * 4)
                    {
                        if (Convert.ToInt32(val.Substring(0, 2), 16) == InfoNumber)
                        {
                            // The eight-character correction field is passed with the slave's
                            // temperature correction object; the five analog channel parsers below
                            // repeat this step for their own objects and info numbers 6 to 10.
                            string valCv = val.Substring(2 * 4, 8);//補正値
                            CommandACL10CTH_71.InCommand_GetCV_One(valCv, LogStickParameter.Slave[ch].CorrectionValue.TEMP);//温度
                            return true;
                        }
                    }
                }
            }

            return false;
        }
        /// <summary>
        /// スレーブの補正値　湿度　取得
        /// </summary>
        /// <param name="InfoNumber"></param>
        /// <param name="InfoList"></param>
        /// <param name="ch"></param>
        /// <returns></returns>
        private bool SlaveInfo_CorrH(int InfoNumber, List<string> InfoList, int ch)
        {
            for (int i = 0; i < InfoList.Count; i++)
            {
                string val = Class_sakura_io.ExtractValueFromBlock(InfoList[i]);

                if (val != "")
                {
                    if (val.Length >= 4 * 4)
                    {
                        if (Convert.ToInt32(val.Substring(0, 2), 16) == InfoNumber)
                        {
                            // Same layout as the temperature correction, but for the humidity
                            // correction object of this slave.
                            string valCv = val.Substring(2 * 4, 8);//補正値
                            CommandACL10CTH_71.InCommand_GetCV_One(valCv, LogStickParameter.Slave[ch].CorrectionValue.HUMI);//湿度
                            return true;
                        }
                    }
                }
            }

            return false;
        }
        /// <summary>
        /// スレーブの補正値　A1　取得
        /// </summary>
        /// <param name="InfoNumber"></param>
        /// <param name="InfoList"></param>
        /// <param name="ch"></param>
        /// <returns></returns>
        private bool SlaveInfo_CorrA1(int InfoNumber, List<string> InfoList, int ch)
        {
            for (int i = 0; i < InfoList.Count; i++)
            {
                string val = Class_sakura_io.ExtractValueFromBlock(InfoList[i]);

                if (val != "")
                {
                    if (val.Length >= 4 * 4)
                    {
                        if (Convert.ToInt32(val.Substring(0, 2), 16) == InfoNumber)
                        {
                            // Correction for analog channel A1, matched by info number 6.
                            string valCv = val.Substring(2 * 4, 8);//補正値
                            CommandACL10CTH_71.InCommand_GetCV_One(valCv, LogStickParameter.Slave[ch].CorrectionValue.ACM1);//A1
                            return true;
                        }
                    }
                }
            }

            return false;
        }
        /// <summary>
        /// スレーブの補正値　A2　取得
        /// </summary>
        /// <param name="InfoNumber"></param>
        /// <param name="InfoList"></param>
        /// <param name="ch"></param>
        /// <returns></returns>
        private bool SlaveInfo_CorrA2(int InfoNumber, List<string> InfoList, int ch)
        {
            for (int i = 0; i < InfoList.Count; i++)
            {
                string val = Class_sakura_io.ExtractValueFromBlock(InfoList[i]);

                if (val != "")
                {
                    if (val.Length >= 4 * 4)
                    {
                        if (Convert.ToInt32(val.Substring(0, 2), 16) == InfoNumber)
                        {
                            // Correction for analog channel A2, matched by info number 7.
                            string valCv = val.Substring(2 * 4, 8);//補正値
                            CommandACL10CTH_71.InCommand_GetCV_One(valCv, LogStickParameter.Slave[ch].CorrectionValue.ACM2);//A2
                            return true;
                        }
                    }
                }
            }

            return false;
        }
        /// <summary>
        /// スレーブの補正値　A3　取得
        /// </summary>
        /// <param name="InfoNumber"></param>
        /// <param name="InfoList"></param>
        /// <param name="ch"></param>
        /// <returns></returns>
        private bool SlaveInfo_CorrA3(int InfoNumber, List<string> InfoList, int ch)
        {
            for (int i = 0; i < InfoList.Count; i++)
            {
                string val = Class_sakura_io.ExtractValueFromBlock(InfoList[i]);

                if (val != "")
                {
                    if (val.Length >= 4 * 4)
                    {
                        if (Convert.ToInt32(val.Substring(0, 2), 16) == InfoNumber)
                        {
                            // Correction for analog channel A3, matched by info number 8.
                            string valCv = val.Substring(2 * 4, 8);//補正値
                            CommandACL10CTH_71.InCommand_GetCV_One(valCv, LogStickParameter.Slave[ch].CorrectionValue.ACM3);//A3
                            return true;
                        }
                    }
                }
            }

            return false;
        }
        /// <summary>
        /// スレーブの補正値　A4　取得
        /// </summary>
        /// <param name="InfoNumber"></param>
        /// <param name="InfoList"></param>
        /// <param name="ch"></param>
        /// <returns></returns>
        private bool SlaveInfo_CorrA4(int InfoNumber, List<string> InfoList, int ch)
        {
            for (int i = 0; i < InfoList.Count; i++)
            {
                string val = Class_sakura_io.ExtractValueFromBlock(InfoList[i]);

                if (val != "")
                {
                    if (val.Length >= 4 * 4)
                    {
                        if (Convert.ToInt32(val.Substring(0, 2), 16) == InfoNumber)
                        {
                            // Correction for analog channel A4, matched by info number 9.
                            string valCv = val.Substring(2 * 4, 8);//補正値
                            CommandACL10CTH_71.InCommand_GetCV_One(valCv, LogStickParameter.Slave[ch].CorrectionValue.ACM4);//A4
                            return true;
                        }
                    }
                }
            }

            return false;
        }
        /// <summary>
        /// スレーブの補正値　A5　取得
        /// </summary>
        /// <param name="InfoNumber"></param>
        /// <param name="InfoList"></param>
        /// <param name="ch"></param>
        /// <returns></returns>
        private bool SlaveInfo_CorrA5(int InfoNumber, List<string> InfoList, int ch)
        {
            for (int i = 0; i < InfoList.Count; i++)
            {
                string val = Class_sakura_io.ExtractValueFromBlock(InfoList[i]);

                if (val != "")
                {
                    if (val.Length >= 4 * 4)
                    {
                        if (Convert.ToInt32(val.Substring(0, 2), 16) == InfoNumber)
                        {
                            // Correction for analog channel A5, matched by info number 10.
                            string valCv = val.Substring(2 * 4, 8);//補正値
                            CommandACL10CTH_71.InCommand_GetCV_One(valCv, LogStickParameter.Slave[ch].CorrectionValue.ACM5);//A5
                            return true;
                        }
                    }
                }
            }

            return false;
        }
        /// <summary>
        /// スレーブの記録収集情報、雨感知開始間隔、ぬれ日数、カビ日数の取得
        /// </summary>
        /// <param name="InfoNumber"></param>
        /// <param name="InfoList"></param>
        /// <param name="ch"></param>
        /// <returns></returns>
        private bool SlaveInfo_ACMCount(int InfoNumber, List<string> InfoList, int ch)
        {
            for (int i = 0; i < InfoList.Count; i++)
            {
                string val = Class_sakura_io.ExtractValueFromBlock(InfoList[i]);

                if (val != "")
                {
                    if (val.Length >= 4 * 4)
                    {
                        if (Convert.ToInt32(val.Substring(0, 2), 16) == InfoNumber)
                        {
                            // Three 16-bit hex counts fill the rest of the value: characters 4 to
                            // 7, 8 to 11 and 12 to 15.
                            int a = Convert.ToInt32(val.Substring(1 * 4, 4), 16);//雨感知開始間隔
                            int w = Convert.ToInt32(val.Substring(2 * 4, 4), 16);//ぬれ判定日数
                            int d = Convert.ToInt32(val.Substring(3 * 4, 4), 16);//カビ判定日数

                            LogStickParameter.Slave[ch].RecCondition.ACMCount.Rainfall = a;//雨感知開始間隔
                            LogStickParameter.Slave[ch].RecCondition.ACMCount.Wet = w;//ぬれ判定日数
                            LogStickParameter.Slave[ch].RecCondition.ACMCount.Drying = d;//カビ判定日数

                            return true;
                        }
                    }
                }
            }

            return false;
        }
        /// <summary>
        /// スレーブの現在情報などを取得
        /// </summary>
        /// <param name="setting"></param>
        /// <param name="ch"></param>
        private void GetSlaveInfo(Class_CloudSettingOneParameter setting, int ch)
        {
            // Both flags are cleared before the registration check, so a slot that has become
            // unregistered also reads as not loaded.
            LogStickParameter.Slave[ch].InfoReadFlag = false;
            LogStickParameter.Slave[ch].RecCondition.ReadFlag = false;

            if (!LogStickParameter.SlaveRegistration[ch])
            {
                return;
            }

            try
            {
                // For example ch 3 reads its info from channel 7.
                int Address = GetInfoCloudAddress(ch);

                // Up to 20 entries are fetched, enough room for the twelve info numbers 0 to 11
                // with some repeats.
                string jsonstr = Class_sakura_io.GetDataStoreV1Channels(setting.Token, setting.Module, 20, "", Address);

                if (jsonstr != "")
                {
                    List<string> Rows = Tools.GetRegex(jsonstr, "{", "}");

                    bool LatestFlag = true;
                    DateTime LatestDateTime = new DateTime();
                    List<string> RowsTmp = new List<string>();
                    for (int i = 0; i < Rows.Count; i++)
                    {
                        string val = Class_sakura_io.ExtractValueFromBlock(Rows[i]);
                        if (val != "")
                        {
                            if (val.Length >= 4 * 4)
                            {
                                //newの場合として
                                DateTime date = Class_sakura_io.ExtractUploadDatetimeFromBlock(Rows[i]);
                                if (LatestFlag)
                                {
                                    LatestFlag = false;
                                    LatestDateTime = date;
                                }
                                // Same one-hour window as the master read, but anchored to a local
                                // time so the master's StatusDateTime is left untouched.
                                if (date.Ticks >= LatestDateTime.AddHours(-1).Ticks)
                                {
                                    RowsTmp.Add(Rows[i]);
                                }
                            }
                        }
                    }
                    // Needs at least 11 recent blocks before parsing starts; each of info numbers
                    // 0 to 11 must still be found below, or the method returns with the flags
                    // still cleared.
                    if (11 <= RowsTmp.Count)
                    {
                        //スレーブの現在情報取得
                        if (!SlaveInfo_NowStat(0, RowsTmp, ch))
                        {
                            return;
                        }
                        //スレーブの記録収集情報、インターバル時刻取得
                        if (!SlaveInfo_RecInfo(1, RowsTmp, ch))
                        {
                            return;
                        }
                        //スレーブの記録数情報取得
                        if (!SlaveInfo_RecPoint(2, RowsTmp, ch))
                        {
                            return;
                        }
                        //スレーブの認証ネーム取得
                        if (!SlaveInfo_RecoName(3, RowsTmp, ch))
                        {
                            return;
                        }
                        //スレーブの補正値　温度　取得
                        if (!SlaveInfo_CorrT(4, RowsTmp, ch))
                        {
                            return;
                        }
                        //スレーブの補正値　湿度　取得
                        if (!SlaveInfo_CorrH(5, RowsTmp, ch))
                        {
                            return;
                        }
                        //スレーブの補正値　A1　取得
                        if (!SlaveInfo_CorrA1(6, RowsTmp, ch))
                        {
                            return;
                        }
                        //スレーブの補正値　A2　取得
                        if (!SlaveInfo_CorrA2(7, RowsTmp, ch))
                        {
                            return;
                        }
                        //スレーブの補正値　A3　取得
                        if (!SlaveInfo_CorrA3(8, RowsTmp, ch))
                        {
                            return;
                        }
                        //スレーブの補正値　A4　取得
                        if (!SlaveInfo_CorrA4(9, RowsTmp, ch))
                        {
                            return;
                        }
                        //スレーブの補正値　A5　取得
                        if (!SlaveInfo_CorrA5(10, RowsTmp, ch))
                        {
                            return;
                        }
                        //スレーブの記録収集情報、雨感知開始間隔、ぬれ日数、カビ日数の取得
                        if (!SlaveInfo_ACMCount(11, RowsTmp, ch))
                        {
                            return;
                        }

                        // Both flags are set together and only here, after every info number was
                        // parsed.
                        LogStickParameter.Slave[ch].InfoReadFlag = true;
                        LogStickParameter.Slave[ch].RecCondition.ReadFlag = true;
                    }
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// ダウンロード用データ初期化
        /// </summary>
        /// <param name="ch"></param>
        public void RefreshDownloadData(int ch)
        {
            // Clears this slave's download buffer through the module first, so a failed or partial
            // download never keeps rows from an earlier run.
            ACL30CTHModule.RefreshDownloadData(ch);
            ACL30CTHModule.LogStickParameter.Slave[ch].DownLoadData.DataInfomation.Title = "クラウド　ダウンロードデータ";
        }
        /// <summary>
        /// 全てのデータをダウンロード
        /// </summary>
        /// <param name="setting"></param>
        public bool AllDataDownload(Class_CloudSettingOneParameter setting)
        {
            bool ret = false;
            // Tries all 20 slots in order and returns true if at least one slave produced a
            // series; a failure on one slot does not stop the others.
            for (int ch = 0; ch < 20; ch++)
            {
                if (DataDownload(setting, ch))
                {
                    ret = true;
                }
            }
            return ret;
        }
        /// <summary>
        /// データをダウンロード
        /// </summary>
        /// <param name="setting"></param>
        /// <param name="ch"></param>
        public bool DataDownload(Class_CloudSettingOneParameter setting, int ch)
        {
            // Runs before the registration check, so even an unregistered slot ends up with an
            // empty buffer that carries the cloud title.
            RefreshDownloadData(ch);

            if (!LogStickParameter.SlaveRegistration[ch])
            {
                return false;
            }

            // Record count, start time, interval and corrections all come from the slave's info,
            // so the info is fetched once if it is not loaded and the download is abandoned if it
            // still is not loaded afterwards.
            if (!LogStickParameter.Slave[ch].ReadFlag)
            {
                GetSlaveInfo(setting, ch);

                if (!LogStickParameter.Slave[ch].ReadFlag)
                {
                    return false;
                }
            }

            Class_ACL10CTHReadDataList OriginalReadData = new Class_ACL10CTHReadDataList();
            try
            {
                //ch
                int Address = GetInfoDataAddress(ch);
                // RecPoint decides both how many pages are requested and how many output rows are
                // built.
                int RecPoint = LogStickParameter.Slave[ch].RecCondition.RecPoint;
                DateTime RecStartDateTime = LogStickParameter.Slave[ch].RecCondition.RecStartDateTime;
                Class_Interval Interval = LogStickParameter.Slave[ch].RecCondition.Interval;
                Class_CorrectionValue CorrectionValue = LogStickParameter.Slave[ch].CorrectionValue;
                // Page size equals the record count, capped at 10000 entries per request.
                int LimitCount = RecPoint;

                if (LimitCount > 10000)
                {
                    LimitCount = 10000;
                }

                string cursor = "";
                // Each pass adds LimitCount, and the +10 margin allows one more page when the
                // count lands on a page boundary; for example RecPoint 25000 gives LimitCount
                // 10000 and requests at 0, 10000 and 20000, then stops at 30000.
                for (int Read_RecNumber = 0; Read_RecNumber < RecPoint + 10;)
                {
                    string jsonstr = Class_sakura_io.GetDataStoreV1Channels(setting.Token, setting.Module, LimitCount, cursor, Address);
                    // An empty response ends paging early, meaning nothing is left to read.
                    if (jsonstr == "")
                    {
                        //読み切った
                        break;
                    }
                    List<string> Rows = Tools.GetRegex(jsonstr, "{", "}");
                    // The first block of each page is read only for the cursor that the next
                    // request sends, so row parsing starts at index 1.
                    cursor = Class_sakura_io.ExtractCursorFromBlock(Rows[0]);

                    for (int row = 1; row < Rows.Count; row++)
                    {
                        try
                        {
                            DateTime date = Class_sakura_io.ExtractUploadDatetimeFromBlock(Rows[row]);
                            // Records uploaded before the current recording start belong to an
                            // earlier session and are skipped.
                            if (date.Ticks < RecStartDateTime.Ticks)
                            {
                                continue;
                            }
                            string val = Class_sakura_io.ExtractValueFromBlock(Rows[row]);
                            if (val == "")
                            {
                                continue;
                            }

                            // A null result (value too short or not parseable) drops just that
                            // row, and the catch below does the same for any other per-row
                            // exception.
                            Class_OneACL10CTHReadData data = GetOneCloudReadData(val);
                            if (data == null)
                            {
                                continue;
                            }
                            OriginalReadData += data;
                        }
                        catch (Exception)
                        {
                            continue;
                        }
                    }
                    // Counted by the requested page size, not by the rows actually parsed.
                    Read_RecNumber += LimitCount;
                }

                //番号の整理
                OriginalReadData.Sort(delegate (Class_OneACL10CTHReadData a, Class_OneACL10CTHReadData b) { return a.Number - b.Number; });

                // After sorting by Number (the sort above), the loop walks the records with a read
                // index and fills exactly RecPoint slots, where slot i expects Number i+1.
                int last_Number = 0;
                int read_RecordIndex = 0;

                for (int RecordIndex = 0; RecordIndex < RecPoint; RecordIndex++)
                {
                    // int.MinValue marks that all records were used; it never equals a positive
                    // expected number or last_Number, so the loops below stay finite.
                    int val = read_RecordIndex < OriginalReadData.Count ? OriginalReadData[read_RecordIndex].Number : int.MinValue;
                    // Skips duplicates of the number just placed, for example a second copy of the
                    // same record from an overlapping page.
                    while (val == last_Number)
                    {
                        read_RecordIndex++;
                        val = read_RecordIndex < OriginalReadData.Count ? OriginalReadData[read_RecordIndex].Number : int.MinValue;
                    }

                    Class_OneACL10CTHReadData data = null;
                    // Numbers that match go into their slot; a missing number gets an empty
                    // record, so the series keeps its length. For example, sorted numbers 1, 2, 2,
                    // 4 with RecPoint 4 give records 1, 2, blank, 4.
                    if (val == RecordIndex + 1)
                    {
                        last_Number = val;
                        data = OriginalReadData[read_RecordIndex++];
                    }
                    else
                    {
                        // A blank record still gets a time and is still added, so gaps appear as
                        // empty rows rather than shifting the later rows.
                        data = new Class_OneACL10CTHReadData();
                    }

                    //読込時間修正
                    data.ReadDateTime = RecStartDateTime.AddMinutes(Interval.Value_ * RecordIndex);

                    // Each row is added to the slave's download buffer through the module, using
                    // the correction values from the info read; the time set above comes from the
                    // slot index, for example interval 5 and slot 2 give start time plus 10
                    // minutes.
                    Class_ACL30CTHModule.ACL30CTHAddOneData(CorrectionValue, ACL30CTHModule.LogStickParameter.Slave[ch].DownLoadData, data);
                }
                // Success means the series was rebuilt, even when every row is blank.
                return true;
            }
            catch (Exception)
            {
            }
            return false;
        }
        /// <summary>
        /// クラウドから取得した値から出力用データに変換
        /// </summary>
        /// <param name="val"></param>
        /// <returns></returns>
        private Class_OneACL10CTHReadData GetOneCloudReadData(string val)
        {
            // Turns one cloud value into a record; any parse error gives null, which the caller
            // treats as a row to skip.
            try
            {
                //0001002A001100680001005A004100580001002E000000660001005A000000480001005A004B005A
                if (val.Length < 4 * 4)
                {
                    // Shorter values would make the fixed substrings below throw, so they are
                    // rejected up front.
                    return null;
                }
                // The first four hex characters are the record index counted from zero; adding one
                // below gives the 1-based Number that the rebuild loop expects.
                long Number = Convert.ToInt32(val.Substring(0 * 4, 4), 16);
                // Only the first 16 characters are read: index, temperature, humidity and analog
                // value, each as a raw 16-bit hex reading, with corrections applied later when the
                // record is added.
                return new Class_OneACL10CTHReadData
                {
                    Number = (int)Number + 1,
                    SenTemp = Convert.ToInt32(val.Substring(1 * 4, 4), 16),//温度
                    SenHumi = Convert.ToInt32(val.Substring(2 * 4, 4), 16),//湿度
                    SenACM = Convert.ToInt32(val.Substring(3 * 4, 4), 16),//A1,A2,A3,A4,A5
                    DataType = ENUM_DataListRowType.Value
                };
            }
            catch
            {
            }
            return null;
        }
        #region 情報表示
        /// <summary>
        /// 本体情報表示用テキスト
        /// </summary>
        /// <returns></returns>
        public Class_Infomation Infomation
        {
            // Builds a new row set on every read; the three status rows each depend on their own
            // condition, and the master detail rows follow only when the master was read.
            get
            {
                Class_Infomation Infomation = new Class_Infomation();
                Infomation += OneInfomationRow_InfoDatetime;        //情報更新時刻
                Infomation += OneInfomationRow_NoNetworkAvailable;  //ネットワークに接続されていません。
                Infomation += OneInfomationRow_NoRead;              //情報を取得出来ませんでした。
                Infomation += Class_InfomationRow.Empty;            //空行
                // Without a completed master read, only the status rows and the blank line are
                // added.
                if (LogStickParameter.Readed)
                {
                    Infomation += GetMasterInfomationRow_ModelName();//機種名称  
                    Infomation += ACL30CTHModule.GetMasterInfomationRow_FirmwareVersion();//ファームウェアバージョン
                    Infomation += GetMasterInfomationRow_RadioFieldIntensity();//電波強度
                    Infomation += ACL30CTHModule.GetMasterInfomationRow_BatteryLevel();//電池
                    Infomation += ACL30CTHModule.GetMasterInfomationRow_RecognitionName();//認証ネーム
                    Infomation += ACL30CTHModule.GetMasterInfomationRow_NumberRegisteredSlaveCount();//登録数

                }
                return Infomation;
            }
        }
        /// <summary>
        /// 機種名称
        /// </summary>
        /// <returns></returns>
        public Class_InfomationRow GetMasterInfomationRow_ModelName()
        {
            try
            {
                // Returns null rather than a row when the master is unread; the catch returns an
                // empty row instead.
                if (!LogStickParameter.Readed)
                {
                    return null;
                }

                Class_InfomationCell Col_0 = new Class_InfomationCell("機種名", System.Drawing.Color.Empty, System.Drawing.Color.Black, DataGridViewContentAlignment.MiddleRight);
                Class_InfomationCell Col_1 = new Class_InfomationCell(LogStickParameter.HardInfomation.ModelName, System.Drawing.Color.Empty, System.Drawing.Color.Black, DataGridViewContentAlignment.MiddleLeft);
                return new Class_InfomationRow(Col_0, Col_1);
            }
            catch (Exception)
            {
            }
            return new Class_InfomationRow();
        }
        /// <summary>
        /// 電波強度
        /// </summary>
        /// <returns></returns>
        public Class_InfomationRow GetMasterInfomationRow_RadioFieldIntensity()
        {
            try
            {
                if (!LogStickParameter.Readed)
                {
                    return null;
                }
                Class_InfomationCell Col_0 = new Class_InfomationCell("電波強度", System.Drawing.Color.Empty, System.Drawing.Color.Black, DataGridViewContentAlignment.MiddleRight);
                string val = "";
                // Radio levels 1 to 5 map to labels; any other value, including 0 or a fractional
                // one, shows "--".
                switch (LogStickParameter.RadioFieldIntensity)
                {
                    case 1:
                        val = "非常に弱い";
                        break;
                    case 2:
                        val = "弱い";
                        break;
                    case 3:
                        val = "中くらい";
                        break;
                    case 4:
                        val = "強い";
                        break;
                    case 5:
                        val = "非常に強い";
                        break;
                    default:
                        val = "--";
                        break;
                }
                Class_InfomationCell Col_1 = new Class_InfomationCell(val, System.Drawing.Color.Empty, System.Drawing.Color.Black, DataGridViewContentAlignment.MiddleLeft);
                return new Class_InfomationRow(Col_0, Col_1);
            }
            catch (Exception)
            {
            }

            return new Class_InfomationRow();
        }
        /// <summary>
        /// 情報記録時刻
        /// </summary>
        /// <returns></returns>
        Class_InfomationRow OneInfomationRow_InfoDatetime
        {
            get
            {
                // Zero ticks means StatusDateTime was never set by a master read, so no time row
                // is shown.
                if (StatusDateTime.Ticks == 0)
                {
                    return null;
                }
                if (!LogStickParameter.Readed)
                {
                    return null;
                }
                return new Class_InfomationRow
                (
                        new Class_InfomationCell("", System.Drawing.Color.Empty, System.Drawing.Color.Black, DataGridViewContentAlignment.MiddleRight),
                        new Class_InfomationCell(StatusDateTime.ToString("yyyy/MM/dd HH:mm") + " 時点情報", System.Drawing.Color.Empty, System.Drawing.Color.Black, DataGridViewContentAlignment.MiddleLeft)
                );
            }
        }
        /// <summary>
        /// ネットワークに接続されていません。
        /// </summary>
        Class_InfomationRow OneInfomationRow_NoNetworkAvailable
        {
            get
            {
                // Shown only when the network is unavailable, and then the no-read row stays
                // hidden, so the two messages never appear together.
                if (Class_Network.IsNetworkAvailable)
                {
                    return null;
                }
                return new Class_InfomationRow
                (
                        new Class_InfomationCell("", System.Drawing.Color.Empty, System.Drawing.Color.Black, DataGridViewContentAlignment.MiddleRight),
                        new Class_InfomationCell("ネットワークに接続されていません。", System.Drawing.Color.Empty, System.Drawing.Color.Red, DataGridViewContentAlignment.MiddleLeft)
                );
            }
        }
        /// <summary>
        /// 情報を取得出来ませんでした。
        /// </summary>
        Class_InfomationRow OneInfomationRow_NoRead
        {
            get
            {
                // Appears only with a working network and an unread master, so it points to a
                // cloud read failure rather than a connection failure.
                if (!Class_Network.IsNetworkAvailable)
                {
                    return null;
                }
                if (LogStickParameter.Readed)
                {
                    return null;
                }
                return new Class_InfomationRow
                (
                        new Class_InfomationCell("", System.Drawing.Color.Empty, System.Drawing.Color.Black, DataGridViewContentAlignment.MiddleRight),
                        new Class_InfomationCell("情報を取得出来ませんでした。", System.Drawing.Color.Empty, System.Drawing.Color.Red, DataGridViewContentAlignment.MiddleLeft)
                );
            }
        }
        /// <summary>
        /// スレーブ情報
        /// </summary>
        /// <param name="ch"></param>
        /// <returns></returns>
        public Class_Infomation SlaveInfomation(int ch)
        {
            Class_Infomation Infomation = new Class_Infomation();
            // Three outcomes: detail rows for a registered and loaded slave, a no-data row for a
            // registered slave not yet read, and an unregistered row otherwise.
            if (LogStickParameter.SlaveRegistration[ch])
            {
                if (LogStickParameter.Slave[ch].ReadFlag)
                {
                    Infomation += ACL30CTHModule.GetOneSlaveInfomationRow_FirmwareVersion(ch);  //ファームウェアバージョン
                    Infomation += ACL30CTHModule.GetOneSlaveInfomationRow_RadioFieldIntensity(ch);//電波強度
                    Infomation += ACL30CTHModule.GetOneSlaveInfomationRow_BatteryLevel_External(ch);//外部電池
                    Infomation += ACL30CTHModule.GetOneSlaveInfomationRow_BatteryLevel_Internal(ch);//内部電池
                    Infomation += Class_InfomationRow.Empty;            //空行
                    Infomation += ACL30CTHModule.GetOneSlaveInfomationRow_RecognitionName(ch);//認証ネーム
                    Infomation += Class_InfomationRow.Empty;            //空行
                    Infomation += ACL30CTHModule.Infomation_RecCondition(ch);   //データ初期化後の経過時間
                    Infomation += ACL30CTHModule.GetOneSlaveInfomationRow_Rec_RecReservedInterval(ch);//取得間隔
                    Infomation += ACL30CTHModule.GetOneSlaveInfomationRow_Rec_RecReservedStartDateTime(ch);//記録開始日時
                }
                else
                {
                    Infomation += ACL30CTHModule.GetOneSlaveInfomationRow_NoData(ch);
                }
            }
            else
            {
                Infomation += ACL30CTHModule.GetOneSlaveInfomationRow_Unregistered(ch);
            }
            return Infomation;
        }
        #endregion

        #region アプリケーション
        /// <summary>
        /// クラウドの温度データをパネル上から操作する子画面
        /// </summary>
        Form_ACL30CTHSlaveUnitCloudControlPanel ACL30CTHSlaveUnitCloudControlPanel;


        /// <summary>
        /// データ収集
        /// </summary>
        /// <param name="c_setting"></param>
        public void Download(Class_CloudSettingOneParameter c_setting)
        {
            // The panel is created once and reused, so the setting passed in is used only on the
            // first call until the panel is closed.
            if (ACL30CTHSlaveUnitCloudControlPanel == null)
            {
                ACL30CTHSlaveUnitCloudControlPanel = new Form_ACL30CTHSlaveUnitCloudControlPanel(c_setting);
                // Attached as an MDI child of the main form, and the FormClosed handler below
                // releases it.
                ACL30CTHSlaveUnitCloudControlPanel.MdiParent = Form_Main.LoadedMainForm;//設定
                ACL30CTHSlaveUnitCloudControlPanel.FormClosed += ACL30CTHSlaveUnitCloudControlPanel_FormClosed;
            }
            //呼び出し
            MoveToForeground();
        }

        /// <summary>
        /// Unhooks, disposes and clears the panel field, so the next Download call builds a new
        /// panel with the setting it receives.
        /// </summary>
        private void ACL30CTHSlaveUnitCloudControlPanel_FormClosed(object sender, FormClosedEventArgs e)
        {
            ACL30CTHSlaveUnitCloudControlPanel.FormClosed -= ACL30CTHSlaveUnitCloudControlPanel_FormClosed;
            ACL30CTHSlaveUnitCloudControlPanel.Dispose();
            ACL30CTHSlaveUnitCloudControlPanel = null;
        }

        /// <summary>
        /// 収集アプリケーションを呼び出し
        /// </summary>
        public void MoveToForeground()
        {
            //ダウンロード新規収集画面
            if (ACL30CTHSlaveUnitCloudControlPanel != null)
            {
                // Does nothing when no panel is open, so it is safe to call before Download has
                // created one.
                ACL30CTHSlaveUnitCloudControlPanel.MoveToForeground();
            }
        }
        #endregion

    }

}
