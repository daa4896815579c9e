/*
 * Downloads the logger's recorded readings. Get_Communication_Parameter splits the recorded point
 * range into requests of at most 100 points each, makes one CommandACL10CTH_24 per block, and
 * joins them into one Class_AllCommunicationParameter. Each request sends its own
 * StartNum_/EndNum_ as the "24" command and accepts the reply only if it holds exactly that many
 * comma-separated entries. Execution turns each 8-hex-digit entry into a timestamped
 * temperature/humidity reading. It then hands each reading to Class_ACL10CTHModule together with
 * BaseParameter's correction values and DownLoadData. Timestamps continue from the current
 * DataCount of the temperature series.
 */
using System;
using System.Collections.Generic;

namespace QuaveZa
{
    /// <summary>
    /// ACL-10CTH 通信コマンド
    /// </summary>
    class CommandACL10CTH_24 : Class_OneCommunicationParameter
    {
        /// <summary>
        /// 温度データのインデックス
        /// </summary>
        int DataIndexTemperature = 0;
        /// <summary>
        /// 湿度データのインデックス
        /// </summary>
        int DataIndexHumidity = 0;

        /// <summary>
        /// Returns null when RecPoint &lt;= 0. Without loop mode it reads points 1..RecPoint. With
        /// LoopCount &gt; 0 it reads EndPoint+1..RecMaxPoint first and then 1..EndPoint. Example:
        /// RecMaxPoint 1000 and EndPoint 300 give 301..1000 followed by 1..300.
        /// </summary>
        public static Class_AllCommunicationParameter Get_Communication_Parameter(Class_LogStickParameter baseParameter, int data_index_temperature, int data_index_humidity)
        {
            Class_AllCommunicationParameter allCom = null;
            if (baseParameter.RecCondition.RecPoint <= 0)
            {
                // 読み込みデータがない
                return null;
            }
            if (baseParameter.RecCondition.LoopCount <= 0)
            {
                // ループ回数が0回(ループなしの通常モード)
                allCom = Get_OneSetCommunication_Parameter(baseParameter,
                    1, baseParameter.RecCondition.RecPoint,
                    data_index_temperature,
                    data_index_humidity);
            }
            else
            {
                // ループありのモードの時はLog_stop時の時刻から読み込まないと
                // データの時刻がずれる可能性がある
                allCom = Get_OneSetCommunication_Parameter(baseParameter,
                    baseParameter.RecCondition.EndPoint + 1,
                    baseParameter.RecCondition.RecMaxPoint,
                    data_index_temperature,
                    data_index_humidity);
                // When EndPoint equals RecMaxPoint, the first range is empty and yields null
                // before this addition.
                allCom += Get_OneSetCommunication_Parameter(baseParameter,
                    1,
                    baseParameter.RecCondition.EndPoint,
                    data_index_temperature,
                    data_index_humidity);
            }
            
            return allCom;
        }

        /// <summary>
        /// Walks OneSetStart..OneSetEnd in blocks of at most 100 points, Index to Index+99 clipped
        /// to OneSetEnd. Example: 1..250 gives 1-100, 101-200 and 201-250. Returns null when
        /// OneSetStart &gt; OneSetEnd, because the loop never runs and the collection is created
        /// lazily inside it.
        /// </summary>
        static Class_AllCommunicationParameter Get_OneSetCommunication_Parameter(Class_LogStickParameter baseParameter, int OneSetStart, int OneSetEnd, int data_index_temperature, int data_index_humidity)
        {
            Class_AllCommunicationParameter allCom = null;

            int Index = OneSetStart;
            while (Index <= OneSetEnd)
            {
                if (allCom == null)
                {
                    allCom = new Class_AllCommunicationParameter();
                }

                int EndIndex = Index + 99;
                if (EndIndex > OneSetEnd)
                {
                    EndIndex = OneSetEnd;
                }
                allCom += GetCommand_(baseParameter, Index, EndIndex,
                    data_index_temperature, data_index_humidity);


                Index = EndIndex + 1;
            }

            return allCom;
        }

        /// <summary>
        /// 受信データのチェック
        /// </summary>
        /// <returns>True:正常 False:異常</returns>
        protected override bool ResHeaderFooterCheck(Interface_CommunicationPort CommunicationPort)
        {
            // After the base header/footer check, strips the three-character "24 " header and
            // carriage returns, then splits on commas and drops empty items. The reply is accepted
            // only if the item count equals DownloadCount; the 8-character length of each entry is
            // checked later in GetDataList.
            if (!base.ResHeaderFooterCheck(CommunicationPort))
            {
                return false;
            }

            // データを解析
            string[] sepaS = InCommand.String_.Substring(3).Replace("\r", "").Split(rhfc_sepa, StringSplitOptions.RemoveEmptyEntries);
            if (sepaS.Length != DownloadCount)
            {
                return false;
            }
            return true;
        }
        // 毎回解析するのは大変かも
        readonly char[] rhfc_sepa = new char[] { ',' };

        /// <summary>
        /// 時間切れ回数上限
        /// </summary>
        protected override int TimeOutCountLimit { get { return 10; } }

        public CommandACL10CTH_24(Class_LogStickParameter baseParameter, int data_index_temperature, int data_index_humidity)
            : base(baseParameter)
        {
            DataIndexTemperature = data_index_temperature;
            DataIndexHumidity = data_index_humidity;
        }

        /// <summary>
        /// Inclusive point range of this request, set by GetCommand_ through the object
        /// initializer. DownloadCount is EndNum_ - StartNum_ + 1, so 201..250 gives 50.
        /// </summary>
        int StartNum_ = 0;
        int EndNum_ = 0;
        int DownloadCount { get { return EndNum_ - (StartNum_ - 1); } }

        /// <summary>
        /// コマンドを要求する 
        /// </summary>
        static Class_OneCommunicationParameter GetCommand_(Class_LogStickParameter baseParameter, int start_, int end_, int data_index_temperature, int data_index_humidity)
        {
            // Returns null if construction throws. Otherwise the range is assigned right after the
            // constructor runs, so OutCommand and DownloadCount see start_ and end_.
            Class_OneCommunicationParameter com = null;
            try
            {
                com = new CommandACL10CTH_24(baseParameter, data_index_temperature, data_index_humidity)
                {
                    StartNum_ = start_,
                    EndNum_ = end_,
                };
            }
            catch (Exception ex)
            {

            }
            return com;
        }

        /// <summary>
        /// 送信コマンド
        /// </summary>
        protected override Class_MyByteArray OutCommand
        {
            get
            {
                // Both bounds are sent as four uppercase hex digits with no separator between
                // them. Example: 101..200 gives "24 006500C8\r".
                string start_c = StartNum_.ToString("X4");
                string end_c = EndNum_.ToString("X4");

                return "24 " + start_c + end_c + "\r";
            }
        }

        /// <summary>
        /// 応答ヘッダー
        /// </summary>
        protected override Class_ListMyByteArray Res_Header
        {
            get
            {
                Class_ListMyByteArray header = new Class_ListMyByteArray();
                // Replies must begin with the same three characters "24 ", which is what
                // Substring(3) removes when parsing.
                header += "24 ";
                return header;
            }
        }

        protected override void Execution()
        {
            // 受信データの処理
            try
            {
                // Only a reply marked Normal is parsed. The finally block sets CompletedFlag on
                // every path, including this early return and any exception.
                if (ReceivedDataType != ENUM_ReceivedDataType.Normal)
                {
                    return;
                }
                string Interpret_str = InCommand.String_;
                Interpret_str = Interpret_str.Substring(3);
                Interpret_str = Interpret_str.Replace("\r", "");

                // データ取得
                Class_ACL10CTHReadDataList readDataList = GetDataList(Interpret_str);
                // A null list, meaning the wrong number of valid entries, marks the reply as
                // DataError. The count check that follows returns without storing anything.
                if (readDataList == null) { ReceivedDataType = ENUM_ReceivedDataType.DataError; return; }
                if (readDataList.Count != DownloadCount) return;

                foreach (var vv in readDataList)
                {
                    Class_ACL10CTHModule.ACL10CTHAddOneData_TH_SHT1x(
                        this.BaseParameter.CorrectionValue, this.BaseParameter.DownLoadData, vv);
                }
            }
            catch (Exception ex)
            {
                // 解析に失敗
                ReceivedDataType = ENUM_ReceivedDataType.DataError;
            }
            finally
            {
                CompletedFlag = true;
            }
        }

        /// <summary>
        /// コマンドを解釈し一つづつのデータリストを生成する
        /// </summary>
        /// <param name="para">解釈対象の文字列</param>
        Class_ACL10CTHReadDataList GetDataList(string para)
        {
            // Keeps only items exactly 8 characters long and requires exactly DownloadCount of
            // them; otherwise it returns null.
            string[] sepaS = para.Split(',');
            List<string> ss = new List<string>();
            foreach (var str in sepaS)
            {
                if (str != "")
                {
                    // 中途半端なデータは無視する
                    if (str.Length == 8)
                    {
                        ss.Add(str);
                    }
                }
            }

            if (ss.Count != DownloadCount) return null;

            Class_ACL10CTHReadDataList readDataList = new Class_ACL10CTHReadDataList();
            // Reading x gets RecdataFirstDateTime + Interval.Sec * (DataCount + x), with DataCount
            // read once before the loop. Example: DataCount 200 and Interval.Sec 60 put the first
            // reading at +12000 s and the next at +12060 s.
            int DataCount = BaseParameter.DownLoadData[this.DataIndexTemperature].DataCount;
            for (int x = 0; x < ss.Count; x++)
            {
                Class_OneACL10CTHReadData data = new Class_OneACL10CTHReadData();
                // 現在の日付を計算
                data.ReadDateTime = this.BaseParameter.RecCondition.RecdataFirstDateTime
                    .AddSeconds(this.BaseParameter.RecCondition.Interval.Sec * DataCount++);
                // Each item holds two 16-bit hex fields. For example, "1A2B3C4D" gives SenTemp
                // 0x1A2B = 6699 and SenHumi 0x3C4D = 15437. A non-hex item throws, and Execution
                // then marks DataError.
                data.SenTemp = Convert.ToInt32(ss[x].Substring(0, 4), 16);    // Sensor Signal（温度）
                data.SenHumi = Convert.ToInt32(ss[x].Substring(4, 4), 16);    // Sensor Signal（湿度）
                data.DataType = ENUM_DataListRowType.Value;

                readDataList += data;
            }
            if (readDataList.Count == 0)
            {
                return null;
            }
            return readDataList;
        }
    }
}
