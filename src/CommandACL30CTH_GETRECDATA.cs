/*
 * Downloads the recorded readings of one slave channel from the master.
 * Get_Communication_Parameter splits records 1 to RecPoint into commands of at most 600 records
 * each. Each command sends GETRECDATA with a 1-based channel and its record range, and accepts a
 * reply only when the number of comma-separated fields matches that range. Execution strips the
 * header and carriage returns and parses each 12-character hex field into a reading. It then adds
 * the readings to the slave's DownLoadData, numbering and timestamping them from that list's
 * current DataCount.
 */
using System;
using System.Collections.Generic;

namespace QuaveZa
{
    class CommandACL30CTH_GETRECDATA : Class_MasterCommunicationParameter
    {
        /// <summary>
        /// 以下の場合にnullを返す
        /// ①取得条件を満たしていない
        /// </summary>
        public static Class_AllCommunicationParameter Get_Communication_Parameter(Class_WirelessMasterParameter baseParameter, int data_ch)
        {
            // No commands are built when RecPoint is zero or negative, so the caller gets null.
            if (baseParameter.Slave[data_ch].RecCondition.RecPoint <= 0)
                return null;//①
            else
                return Get_OneSetCommunication_Parameter(baseParameter, 1, baseParameter.Slave[data_ch].RecCondition.RecPoint, data_ch);
        }
        private static Class_AllCommunicationParameter Get_OneSetCommunication_Parameter(Class_WirelessMasterParameter baseParameter, int OneSetStart, int OneSetEnd, int data_ch)
        {
            Class_AllCommunicationParameter command_list = null;
            // Example: OneSetEnd 1500 gives ranges 1-600, 601-1200 and 1201-1500, the last end
            // clamped by the check below.
            for (int i = OneSetStart; i <= OneSetEnd; i += 600)
            {
                if (command_list == null)
                    command_list = new Class_AllCommunicationParameter();

                int EndNumber = i + 600 - 1;
                if (EndNumber > OneSetEnd)
                    EndNumber = OneSetEnd;
                command_list += (Class_abstract_OneCommunicationUnit_ResHeaderFooter)GetCommand_(baseParameter, i, EndNumber, data_ch);
            }
            return command_list;
        }

        /// <summary>
        /// Zero-based index into Slave; the command text sends it as DataCH + 1.
        /// </summary>
        private int DataCH { get; set; }
        public CommandACL30CTH_GETRECDATA(Class_WirelessMasterParameter baseParameter, int data_ch) : base(baseParameter)
        {
            DataCH = data_ch;
        }

        /// <summary>
        /// 今回のデータ取得において、何件のデータを取得するか
        /// </summary>
        private int DownloadCount
        {
            get
            {
                // Inclusive count: StartNum_ 601 and EndNum_ 1200 give 1200 - 600 = 600.
                return EndNum_ - (StartNum_ - 1);
            }
        }

        protected override int TimeOutCountLimit
        {
            get
            {
                return 10;
            }
        }
        #region Res_Header_
        private readonly char[] rhfc_sepa = new[] { ',' };
        /// <summary>
        /// After the base check, the first three characters are dropped, carriage returns are
        /// removed and non-empty comma fields are counted, so a reply with fewer or more values
        /// than requested fails.
        /// </summary>
        protected override bool ResHeaderFooterCheck(Interface_CommunicationPort CommunicationPort)
        {
            if (!base.ResHeaderFooterCheck(CommunicationPort))
                return false;

            return InCommand.String_.Substring(3).
                Replace("\r", "").
                Split(rhfc_sepa, StringSplitOptions.RemoveEmptyEntries).Length == DownloadCount;
        }
        #endregion
        #region パラメータ
        /// <summary>
        /// Inclusive 1-based record numbers, set only through the object initializer in
        /// GetCommand_.
        /// </summary>
        private int StartNum_ = 0;
        private int EndNum_ = 0;

        /// <summary>
        /// Returns null instead of throwing if construction fails.
        /// </summary>
        private static Class_MasterCommunicationParameter GetCommand_(Class_WirelessMasterParameter baseParameter, int start_, int end_, int data_ch)
        {
            try
            {
                return new CommandACL30CTH_GETRECDATA(baseParameter, data_ch) { StartNum_ = start_, EndNum_ = end_ };
            }
            catch (Exception) { }
            return null;
        }
        #endregion

        protected override Class_MyByteArray OutCommand
        {
            get
            {
                // Example: DataCH 2 with records 601 to 1200 sends "GETRECDATA 3 601 1200" plus a
                // carriage return.
                string ch_str = (DataCH + 1).ToString();
                string start_str = StartNum_.ToString();
                string end_str = EndNum_.ToString();
                return "GETRECDATA " + ch_str + " " + start_str + " " + end_str + "\r";
            }
        }
        protected override Class_ListMyByteArray Res_Header
        {
            get
            {
                return new Class_ListMyByteArray() +
                    "GETRECDATA ";
            }
        }

        protected override void Execution()
        {
            try
            {
                // Non-normal replies are left unprocessed, but the finally block still marks the
                // command completed.
                if (ReceivedDataType != ENUM_ReceivedDataType.Normal)
                    return;

                string normal_data = InCommand.String_;
                // Replace removes every occurrence of each header string, not only the leading
                // one.
                for (int i = 0; i < Res_Header.Count; i++)
                    normal_data = normal_data.Replace(Res_Header[i], "");
                normal_data = normal_data.Replace("\r", "");

                Class_ACL10CTHReadDataList data_list = GetDataList(normal_data);
                if (data_list == null)
                {
                    ReceivedDataType = ENUM_ReceivedDataType.DataError;
                    return;
                }
                // GetOneReadData can drop fields that fail to parse; a shorter list is then
                // discarded without being marked as a data error.
                if (data_list.Count != DownloadCount)
                    return;

                // Each reading is passed with the slave's CorrectionValue to ACL30CTHAddOneData
                // together with the slave's DownLoadData.
                foreach (Class_OneACL10CTHReadData read_data in data_list)
                    Class_ACL30CTHModule.ACL30CTHAddOneData(BaseParameter.Slave[DataCH].CorrectionValue,
                        BaseParameter.Slave[DataCH].DownLoadData, read_data);
            }
            catch (Exception) { ReceivedDataType = ENUM_ReceivedDataType.DataError; }
            finally
            {
                // Set on every path, including early returns and caught exceptions.
                CompletedFlag = true;
            }
        }

        protected Class_ACL10CTHReadDataList GetDataList(string para)
        {
            string[] rdata_str = para.Split(new[] { ',' });
            List<string> rdatalist_str = new List<string>();
            // Only fields of exactly 12 characters are kept; any others are dropped before the
            // count check.
            foreach (string data in rdata_str)
                if (data != "" && data.Length == 12)
                    rdatalist_str.Add(data);

            // Count mismatch returns null, which Execution turns into DataError.
            if (rdatalist_str.Count != DownloadCount)
                return null;

            Class_ACL10CTHReadDataList datalist = new Class_ACL10CTHReadDataList();

            // Numbering starts at the slave's existing DataCount rather than StartNum_: with
            // DataCount 600, the first reading gets Number 601 and index 600.
            int index = BaseParameter.Slave[DataCH].DownLoadData.DataCount;
            for (int i = 0; i < rdatalist_str.Count; i++)
            {
                Class_OneACL10CTHReadData data = GetOneReadData(rdatalist_str[i], index++);
                if (data != null)
                    datalist.Add(data);
            }
            // If every field failed to parse, null is returned and the reply is marked as a data
            // error.
            if (datalist.Count == 0)
                return null;

            return datalist;
        }

        private Class_OneACL10CTHReadData GetOneReadData(string val, int index)
        {
            try
            {
                if (val.Length != 12)
                    return null;

                // Each 4-character group is parsed as hex: "00FA01F40003" gives SenTemp 250,
                // SenHumi 500, SenACM 3.
                Class_OneACL10CTHReadData ret = new Class_OneACL10CTHReadData()
                {
                    Number = index + 1,
                    SenTemp = Convert.ToInt32(val.Substring(0, 4), 16),
                    SenHumi = Convert.ToInt32(val.Substring(4, 4), 16),
                    SenACM = Convert.ToInt32(val.Substring(8, 4), 16),
                };
                int interval_second = BaseParameter.Slave[DataCH].RecCondition.Interval.Sec;
                // The timestamp is the first record time plus interval times index: a 60-second
                // interval at index 600 is 36000 seconds later.
                ret.ReadDateTime = BaseParameter.Slave[DataCH].RecCondition.RecdataFirstDateTime.AddSeconds(interval_second * index);
                ret.DataType = ENUM_DataListRowType.Value;

                return ret;
            }
            catch { }
            // Any parse failure returns null, so the reading is skipped by GetDataList.
            return null;
        }
    }
}
