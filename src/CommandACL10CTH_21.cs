/*
 * Downloads recorded readings in batches of at most 100 points. Get_Communication_Parameter chains
 * one command per batch, covering 1..RecPoint or, when LoopCount is positive,
 * EndPoint+1..RecMaxPoint followed by 1..EndPoint. Each command sends "21 " with the start and end
 * point as four hex digits each. The reply must hold exactly DownloadCount comma-separated
 * four-digit hex values, which both ResHeaderFooterCheck and GetDataList enforce. Parsed values
 * are timestamped from the recording's first time and interval, continuing from the current data
 * set's count, and handed to ACL10CTHAddOneData_ACM.
 */
using System;
namespace QuaveZa
{
    class CommandACL10CTH_21 : Class_OneCommunicationParameter
    {
        #region ★★★★★★★★★ 追加プロパティ ★★★★★★★★★
        /// <summary>
        /// 最終データ算出用
        /// </summary>
        private int DataIndexCurrent;

        #endregion
        #region ★★★★★★★★★ static ★★★★★★★★★
        /// <summary>
        /// ダウンロードコマンド
        /// </summary>
        public static Class_AllCommunicationParameter Get_Communication_Parameter(Class_LogStickParameter baseParameter, int data_index_current)
        {
            // Returns null when nothing is recorded, so callers must handle a null chain.
            Class_AllCommunicationParameter retv = null;

            if (baseParameter.RecCondition.RecPoint <= 0) return null;
            // MinimumDigit is set only for these three modes; any other mode leaves it as it was.
            if (baseParameter.MeasureMode == Enum_MeasureMode.emmAUTO)
            {
                baseParameter.DownLoadData[data_index_current].DataInfomation.MinimumDigit = -5;
            }
            else if (baseParameter.MeasureMode == Enum_MeasureMode.emmTypeA)
            {
                baseParameter.DownLoadData[data_index_current].DataInfomation.MinimumDigit = -4;
            }
            else if (baseParameter.MeasureMode == Enum_MeasureMode.emmTypeB)
            {
                baseParameter.DownLoadData[data_index_current].DataInfomation.MinimumDigit = -3;
            }

            // For example, with RecMaxPoint 1000 and EndPoint 300, the first set is 301..1000 and
            // the second is 1..300.
            if (baseParameter.RecCondition.LoopCount <= 0)
            {
                //普通にダウンロードを行う場合
                retv = Get_OneSetCommunication_Parameter(baseParameter, 1, baseParameter.RecCondition.RecPoint, data_index_current);
            }
            else
            {
                //上書き保存の場合　１セット目
                retv = Get_OneSetCommunication_Parameter(baseParameter, baseParameter.RecCondition.EndPoint + 1, baseParameter.RecCondition.RecMaxPoint, data_index_current);
                //上書き保存の場合　２セット目
                retv += Get_OneSetCommunication_Parameter(baseParameter, 1, baseParameter.RecCondition.EndPoint, data_index_current);
            }
            return retv;

        }
        /// <summary>
        /// １セット分のデータ領域からダウンロードするコマンドを得る
        /// </summary>
        private static Class_AllCommunicationParameter Get_OneSetCommunication_Parameter(Class_LogStickParameter baseParameter, int OneSetStart, int OneSetEnd, int data_index_current)
        {
            Class_AllCommunicationParameter retv = null;
            // For example, a range of 1..250 yields commands for 1-100, 101-200 and 201-250. A
            // start greater than the end yields null.
            int d = OneSetStart;
            while (d <= OneSetEnd)
            {
                if (retv == null)
                {
                    retv = new Class_AllCommunicationParameter();
                }
                // The cap of 99 past d keeps each batch at 100 points or fewer, and the last batch
                // is cut off at OneSetEnd.
                int d_e = d + 99;
                if (d_e > OneSetEnd) d_e = OneSetEnd;
                retv += GetCommand_(baseParameter, d, d_e, data_index_current);
                d = d_e + 1;
            }
            return retv;
        }
        #endregion
        #region ★★★★★★★★★ オーバーライド ★★★★★★★★★
        /// <summary>
        /// Cached so the separator array isn't allocated on every check.
        /// </summary>
        private readonly char[] rhfc_sepa = new char[] { ',' };
        protected override bool ResHeaderFooterCheck(Interface_CommunicationPort CommunicationPort)
        {
            if (!base.ResHeaderFooterCheck(CommunicationPort))
            {
                return false;
            }
            // Substring(3) drops the "21 " header and empty entries are removed. Any non-empty
            // entry counts here, while GetDataList later also requires each entry to be four
            // characters long.
            string[] split_ary = InCommand.String_.Substring(3).Replace("\r", "").Split(rhfc_sepa, StringSplitOptions.RemoveEmptyEntries);
            return split_ary.Length == DownloadCount;
        }
        #endregion
        #region ★★★★★★★★★ Instance ★★★★★★★★★
        public CommandACL10CTH_21(Class_LogStickParameter baseParameter, int data_index_current) : base(baseParameter)
        {
            DataIndexCurrent = data_index_current;
        }
        #endregion
        #region ★★★★★★★★★ フィールド ★★★★★★★★★
        private int StartNum_ = 0;
        private int EndNum_ = 0;
        #endregion
        #region ★★★★★★★★★ プロパティ ★★★★★★★★★
        /// <summary>
        /// ダウンロード数
        /// </summary>
        private int DownloadCount
        {
            // The range is inclusive, so 101..200 gives 200 - 100 = 100.
            get { return (EndNum_ - (StartNum_ - 1)); }
        }
        #endregion
        #region ★★★★★★★★★ private ★★★★★★★★★
        /// <summary>
        /// コマンド取得
        /// </summary>
        private static Class_OneCommunicationParameter GetCommand_(Class_LogStickParameter baseParameter, int start_, int end_, int data_index_current)
        {
            try
            {
                // The object initializer sets the range after the constructor has run, and
                // OutCommand and DownloadCount read it from there.
                return new CommandACL10CTH_21(baseParameter, data_index_current) { StartNum_ = start_, EndNum_ = end_ };
            }
            catch (Exception)
            {
            }
            return null;

        }
        #endregion
        #region ★★★★★★★★★ オーバーライド ★★★★★★★★★
        protected override int TimeOutCountLimit
        {
            get
            {
                return 10;
            }
        }

        protected override Class_MyByteArray OutCommand
        {
            get
            {
                // "X4" gives four upper-case hex digits with no separator between start and end.
                // For example, 101..200 sends "21 006500C8" followed by a carriage return.
                string s = StartNum_.ToString("X4");
                string e = EndNum_.ToString("X4");
                return "21 " + s + e + "\r";
            }
        }
        protected override Class_ListMyByteArray Res_Header
        {
            get
            {
                return new Class_ListMyByteArray() + ("21 ");
            }
        }

        protected override void Execution()
        {
            try
            {
                // Unlike the other commands in this document, any exception while parsing marks
                // the reply DataError.
                if (ReceivedDataType != ENUM_ReceivedDataType.Normal) return;
                string s = InCommand.String_;
                s = s.Substring(3);
                s = s.Replace("\r", "");
                Class_ACL10CTHReadDataList l = GetDataList(s);
                // A null list means the count of well-formed values didn't match the requested
                // range.
                if (l == null) { ReceivedDataType = ENUM_ReceivedDataType.DataError; return; }
                if (l.Count != DownloadCount) return;
                //---------------------------------------------------------
                //データの格納
                //---------------------------------------------------------
                foreach (Class_OneACL10CTHReadData read_data in l)
                {
                    // Readings are added in reply order, corrected with
                    // BaseParameter.CorrectionValue, into the shared DownLoadData collection.
                    Class_ACL10CTHModule.ACL10CTHAddOneData_ACM(BaseParameter.CorrectionValue, BaseParameter.DownLoadData, read_data);
                }
            }
            catch (Exception) { ReceivedDataType = ENUM_ReceivedDataType.DataError; }
            finally
            {
                CompletedFlag = true;
            }
        }

        /// <summary>
        /// ダウンロードのデータリストを得る
        /// </summary>
        protected Class_ACL10CTHReadDataList GetDataList(string para)
        {
            // Entries that aren't exactly four characters are skipped rather than failing the
            // whole reply, and only the remaining entries count toward the check below.
            string[] split_data = para.Split(new char[] { ',' });
            System.Collections.Generic.List<string> data_list = new System.Collections.Generic.List<string>();
            for (int d_index = 0; d_index < split_data.Length; d_index++)
            {
                string value_ = split_data[d_index];
                if (value_ == "" || value_.Length != 4) continue;
                data_list.Add(value_);
            }
            // Too few or too many well-formed values rejects the batch.
            if (data_list.Count != DownloadCount)
            {
                return null;
            }
            Class_ACL10CTHReadDataList retv = new Class_ACL10CTHReadDataList();
            // Timestamps continue from the current data set's count. For example, with DataCount
            // 200 and an interval of 60 seconds, the first value is stamped 12000 seconds after
            // RecdataFirstDateTime, and each further value adds another 60.
            int dataCount = BaseParameter.DownLoadData[DataIndexCurrent].DataCount;
            for (int p_index = 0; p_index < data_list.Count; p_index++)
            {
                //ここでデータを一つオブジェクトにして格納していく
                Class_OneACL10CTHReadData read_data = new Class_OneACL10CTHReadData()
                {
                    ReadDateTime = BaseParameter.RecCondition.RecdataFirstDateTime.AddSeconds(BaseParameter.RecCondition.Interval.Sec * dataCount++),
                    SenACM = Convert.ToInt32(data_list[p_index].Substring(0, 4), 16),
                    DataType = ENUM_DataListRowType.Value,
                };
                // The list is built through Class_ACL10CTHReadDataList's + operator.
                retv += read_data;
            }

            // An empty list is returned as null, so the caller treats it as a data error.
            if (retv.Count == 0) return null;
            return retv;
        }
        #endregion
    }
}
