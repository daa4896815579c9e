/*
 * Builds and handles the "21" read commands that pull stored records from the logger in inclusive
 * ranges of at most 100 records, then turns each reply into timestamped values.
 * Get_Communication_Parameter sets the decimal digit count from the measure mode and splits the
 * record range into chunks. Each chunk becomes one command holding its own start and end numbers.
 * A reply is first checked for the "21 " header and for one comma-separated field per requested
 * record. Execution then parses each 4-character hex field and hands it to
 * Class_ACL10CModule.ACL10CAddOneData.
 */
using System;
using System.Collections.Generic;

namespace QuaveZa
{
    // ACL10Cのデータ再生バイトコマンド
    internal class CommandACL10C_21 : Class_OneCommunicationParameter
    {
        private readonly char[] rhfc_sepa = new char[] { ',' };

        // 読み取り対象データ開始番号(No)
        private int StartNum_;

        // 読み取り対象データ終了番号(No)
        private int EndNum_;

        /// <summary>
        /// Index into BaseParameter.DownLoadData; that entry supplies the running DataCount used
        /// for timestamps.
        /// </summary>
        private int DataIndexCurrent;

        public CommandACL10C_21(Class_LogStickParameter baseParameter
            , int data_index_current)
            : base(baseParameter)
        {
            DataIndexCurrent = data_index_current;
        }

        // コンストラクタ的処理
        public static Class_AllCommunicationParameter Get_Communication_Parameter(
            Class_LogStickParameter baseParameter, int data_index_current)
        {
            Class_AllCommunicationParameter accp = null;

            // 1s記録以上でない場合は取得コマンドを取らない
            if (0 >= baseParameter.RecCondition.RecPoint)
            {
                // A null result means no read commands are produced at all.
                return null; // 記録ポイント数がない(RecPoint <= 0)時は、処理しない
            }

            // 小数点以下桁数
            if (Enum_MeasureMode.emmAUTO == baseParameter.MeasureMode)
            {
                // MinimumDigit is written only for these three modes; any other mode leaves the
                // existing value unchanged.
                baseParameter.DownLoadData[data_index_current].DataInfomation.MinimumDigit = -5;
            }
            else if (Enum_MeasureMode.emmTypeA == baseParameter.MeasureMode)
            {
                baseParameter.DownLoadData[data_index_current].DataInfomation.MinimumDigit = -4;
            }
            else if (Enum_MeasureMode.emmTypeB == baseParameter.MeasureMode)
            {
                baseParameter.DownLoadData[data_index_current].DataInfomation.MinimumDigit = -3;
            }

            // With LoopCount <= 0, records 1..RecPoint are read in one pass. Otherwise the newer
            // tail EndPoint+1..RecMaxPoint is read first, then 1..EndPoint. For example, EndPoint
            // 300 and RecMaxPoint 1000 read 301..1000, then 1..300.
            if (0 >= baseParameter.RecCondition.LoopCount)
            {
                // 周期記録中の場合
                accp = Get_OneSetCommunication_Parameter(baseParameter
                    , 1, baseParameter.RecCondition.RecPoint, data_index_current);
            }
            else
            {
                //直線記録と循環記録の自然数部取得
                accp = Get_OneSetCommunication_Parameter(baseParameter
                    , baseParameter.RecCondition.EndPoint + 1
                    , baseParameter.RecCondition.RecMaxPoint, data_index_current);

                //直線記録と循環記録の直線部
                accp += Get_OneSetCommunication_Parameter(baseParameter
                    , 1, baseParameter.RecCondition.EndPoint, data_index_current);
            }
            return accp;
        }

        // コンストラクタ的処理
        private static Class_AllCommunicationParameter Get_OneSetCommunication_Parameter(
            Class_LogStickParameter baseParameter, int OneSetStart, int OneSetEnd, int data_index_current)
        {
            // Stays null when OneSetStart > OneSetEnd, for example when EndPoint equals
            // RecMaxPoint, so that range adds no command.
            Class_AllCommunicationParameter accp = null;
            for (int OneSetStart_ = OneSetStart; OneSetStart_ <= OneSetEnd; )
            {
                if (null == accp)
                {
                    accp = new Class_AllCommunicationParameter();
                }

                // Each chunk holds at most 100 records, counted inclusively. A range of 1..250
                // yields 1-100, 101-200 and 201-250.
                int num_ = OneSetStart_ + 99;
                if (num_ > OneSetEnd)
                {
                    num_ = OneSetEnd;
                }

                accp += GetCommand_(baseParameter, OneSetStart_, num_, data_index_current);

                OneSetStart_ = num_ + 1;
            }
            return accp;
        }

        // 1コマンド分の生成
        private static Class_OneCommunicationParameter GetCommand_(
            Class_LogStickParameter baseParameter, int start_, int end_, int data_index_current)
        {
            // An exception while creating the command yields null instead of a command.
            try
            {
                CommandACL10C_21 command = new CommandACL10C_21(baseParameter, data_index_current);
                command.StartNum_ = start_;
                command.EndNum_ = end_;
                return command;
            }
            catch (Exception)
            {
            }
            return null;
        }

        /// <summary>
        /// ランダムアクセスそれぞれ1サーチ100件
        /// </summary>
        protected Class_ACL10CTHReadDataList GetDataList(string para)
        {
            char[] splitGap = { ',' };
            string[] buff_list = para.Split(splitGap);
            List<string> data_str = new List<string>();
            Class_ACL10CTHReadDataList ret_list;
            Class_OneACL10CTHReadData item;
            int data_count;

            foreach (string item_ in buff_list)
            {
                if ("" != item_)
                {
                    // Only fields of exactly four characters are kept. If anything else drops the
                    // count below DownloadCount, the whole reply is rejected.
                    if (4 == item_.Length)
                    {
                        data_str.Add(item_);
                    }
                }
            }
            if (data_str.Count != DownloadCount)
            {
                return null;
            }

            ret_list = new Class_ACL10CTHReadDataList();
            // The count is copied here and incremented once per item, so consecutive items get
            // consecutive intervals. With Interval.Sec 60 and DataCount 5, the first item is
            // stamped at RecdataFirstDateTime + 300 s and the next at + 360 s.
            data_count = this.BaseParameter.DownLoadData[DataIndexCurrent].DataCount;
            for (int i = 0; i < data_str.Count; i++)
            {
                item = new Class_OneACL10CTHReadData();
                item.ReadDateTime = BaseParameter.RecCondition.RecdataFirstDateTime.AddSeconds(
                    BaseParameter.RecCondition.Interval.Sec * data_count++);
                // The four hex digits are parsed as base 16, so 0000..FFFF maps to 0..65535 with
                // no sign handling.
                item.SenACM = Convert.ToInt32(data_str[i].Substring(0, 4), 16);
                item.DataType = ENUM_DataListRowType.Value;

                ret_list += item;
            }

            // After the count check above, this happens only when DownloadCount is 0.
            if (0 == ret_list.Count)
            {
                return null;
            }

            return ret_list;
        }

        /// <summary>
        /// ヘッダー、フッターのチェック
        /// </summary>
        protected override bool ResHeaderFooterCheck(Interface_CommunicationPort CommunicationPort)
        {
            if (false == base.ResHeaderFooterCheck(CommunicationPort))
            {
                return false;
            }

            // Substring(3) drops the "21 " header and carriage returns are removed. Empty entries
            // are discarded before counting, but field length is not checked here.
            string str = InCommand.String_.Substring(3).Replace("\r", "");
            string[] str_list = str.Split(rhfc_sepa, StringSplitOptions.RemoveEmptyEntries);
            if (str_list.Length != DownloadCount)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 出力コマンド(OutCommand)生成
        /// </summary>
        protected override Class_MyByteArray OutCommand
        {
            get
            {
                // Start and end are each sent as 4 uppercase hex digits. For records 1..100 the
                // command is "21 00010064\r". Numbers above 0xFFFF would produce more than four
                // digits.
                string num_s_ = StartNum_.ToString("X4");
                string num_e_ = EndNum_.ToString("X4");
                string str = "21 " + num_s_ + num_e_ + "\r";
                return (Class_MyByteArray)str;
            }
        }

        protected override Class_ListMyByteArray Res_Header
        {
            get
            {
                Class_ListMyByteArray clma = new Class_ListMyByteArray();
                clma += (Class_MyByteArray)"21 ";
                return clma;
            }
        }

        /// <summary>
        /// 処理
        /// </summary>
        protected override void Execution()
        {
            try
            {
                //タイムアウトは有効データの取得が出来ればよいので，何もしない．
                if (ReceivedDataType != ENUM_ReceivedDataType.Normal)
                {
                    return;
                }

                //通信データ取得
                string str = InCommand.String_;
                str = str.Substring(3);
                str = str.Replace("\r", "");
                Class_ACL10CTHReadDataList data_list = GetDataList(str);
                if (null == data_list)
                {
                    // A reply whose 4-character fields do not match the requested count is marked
                    // as a data error.
                    ReceivedDataType = ENUM_ReceivedDataType.DataError;
                    return;
                }
                if (data_list.Count != DownloadCount)
                {
                    return;
                }

                //器のないとこにデータ入れる感じ
                foreach (Class_OneACL10CTHReadData item in data_list)
                {
                    // Items are added one by one in reply order, using the shared correction value
                    // and download data.
                    Class_ACL10CModule.ACL10CAddOneData(
                        this.BaseParameter.CorrectionValue, this.BaseParameter.DownLoadData, item);
                }
            }
            catch (Exception)
            {
                ReceivedDataType = ENUM_ReceivedDataType.DataError;
            }
            finally
            {
                // Runs on every path, including the early returns and the exception case, so the
                // command is always marked complete.
                CompletedFlag = true;
            }
        }

        private int DownloadCount
        {
            get
            {
                // Inclusive count of requested records; 101..200 gives 100.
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
    }
}
