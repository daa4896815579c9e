/*
 * Builds CL500-TH logger commands and decodes their text replies into the shared
 * Class_LogStickParameter object. Each class supplies the outgoing command string and the expected
 * reply header, and overrides Execution to parse a reply that the base class has already received
 * and classified in ReceivedDataType. The 24 command downloads temperature/humidity samples:
 * Get_Communication_Parameter splits the recorded range into requests of at most 100 points, and
 * each request turns its reply into timestamped readings added to BaseParameter.DownLoadData. The
 * 45, 4A, 4C and 4D commands each read one hex value or status block into BaseParameter fields,
 * and every Execution sets CompletedFlag in its finally block.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace QuaveZa
{
    /// <summary>
    /// CL500-TH コマンドクラス  SHT3x専用
    /// </summary>
    class CommandCL500TH_24 : Class_OneCommunicationParameter
    {
        /// <summary>
        /// Declared with new, so it hides the inherited field of the same name.
        /// ResHeaderFooterCheck uses only this comma separator when it counts the samples in a
        /// reply.
        /// </summary>
        private new readonly char[] rhfc_sepa = new char[] { ',' };               // レスポンスヘッダ検査時 区切り文字列

        /// <summary>
        /// Selects the DownLoadData entry whose DataCount gives the starting record number for
        /// timestamps in GetDataList.
        /// </summary>
        private int DataIndexTemperature;  // 温度のデータリストのインデックス
        private int DataIndexHumidity;     // 湿度のデータリストのインデックス
        /// <summary>
        /// StartNum_ and EndNum_ are 1-based, inclusive record numbers. They are set only through
        /// the object initializer in GetCommand_, and OutCommand and DownloadCount read them.
        /// </summary>
        private int StartNum_;             // 開始番号
        private int EndNum_;               // 終了番号

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="baseParameter"></param>
        /// <param name="data_index_temperature"></param>
        /// <param name="data_index_humidity"></param>
        public CommandCL500TH_24(Class_LogStickParameter baseParameter, int data_index_temperature, int data_index_humidity)
            : base(baseParameter)
        {
            this.DataIndexTemperature = data_index_temperature;
            this.DataIndexHumidity = data_index_humidity;
        }

        #region プロパティ関係

        /// <summary>
        /// ダウンロードデータ個数取得
        /// </summary>
        private int DownloadCount
        {
            get
            {
                // Inclusive count of records in the request: start 101 and end 200 give 200 - 100
                // = 100. If the end is lower than the start, the result is zero or negative.
                return this.EndNum_ - (this.StartNum_ - 1);
            }
        }

        /// <summary>
        /// アウトコマンド
        /// </summary>
        protected override Class_MyByteArray OutCommand
        {
            get
            {
                // "X4" writes four uppercase hex digits with zero padding, so 101 becomes "0065".
                // The field stays four digits wide only for values up to 65535.
                string start_hex = StartNum_.ToString("X4");       // 開始番号
                string end_hex = EndNum_.ToString("X4");           // 終了番号

                // For records 1 to 100 the request is "24 00010064\r": the code, a space, the
                // start and end in hex, then a carriage return.
                return (Class_MyByteArray)("24 " + start_hex + end_hex + "\r");
            }
        }

        /// <summary>
        /// レスポンスヘッダ取得
        /// </summary>
        protected override Class_ListMyByteArray Res_Header
        {
            get
            {
                Class_ListMyByteArray return_ = new Class_ListMyByteArray();
                // The header is three characters including the space, which is why the reply body
                // is read with Substring(3) here and in Execution.
                return_ += (Class_MyByteArray)"24 ";

                return return_;
            }
        }

        /// <summary>
        /// データが取得できたかどうか
        /// </summary>
        /// <param name="CommunicationPort">通信用COMポート</param>
        /// <returns>true=正常、false=異常</returns>
        protected override bool ResHeaderFooterCheck(Interface_CommunicationPort CommunicationPort)
        {
            // 先頭２文字チェック
            if (!base.ResHeaderFooterCheck(CommunicationPort))
                return false;

            // レスポンスの個数チェック
            string[] str_data = InCommand.String_.Substring(3).Replace("\r", "").Split(this.rhfc_sepa, StringSplitOptions.RemoveEmptyEntries);
            // This counts comma-separated entries without the 8-character filter that GetDataList
            // applies. A reply passes only when the count equals DownloadCount, so a reply with
            // too few samples fails the check.
            return str_data.Length == DownloadCount;
        }

        /// <summary>
        /// データ取得が完了しない場合のリトライ回数
        /// </summary>
        protected override int TimeOutCountLimit
        {
            get
            {
                return 10;      // 10回
            }
        }

        #endregion
        #region 本体

        /// <summary>
        /// コマンド取得
        /// </summary>
        /// <param name="baseParameter"></param>
        /// <param name="data_index_temperature"></param>
        /// <param name="data_index_humidity"></param>
        /// <returns></returns>
        public static Class_AllCommunicationParameter Get_Communication_Parameter(Class_LogStickParameter baseParameter, int data_index_temperature, int data_index_humidity)
        {
            Class_AllCommunicationParameter return_ = null;

            // 記録点数0点対策
            if (baseParameter.RecCondition.RecPoint <= 0)
                return null;

            // With no loop count the log is read in one pass from 1 to RecPoint. Otherwise it is
            // read in two passes: first EndPoint+1 to RecMaxPoint, then 1 to EndPoint. For
            // example, RecMaxPoint 8000 and EndPoint 250 give 251–8000 followed by 1–250.
            if (baseParameter.RecCondition.LoopCount <= 0)
            {
                return_ = Get_OneSetCommunication_Parameter(baseParameter, 1, baseParameter.RecCondition.RecPoint, data_index_temperature, data_index_humidity);
            }
            else
            {
                return_ = Get_OneSetCommunication_Parameter(baseParameter, baseParameter.RecCondition.EndPoint + 1, baseParameter.RecCondition.RecMaxPoint, data_index_temperature, data_index_humidity);
                // The second range is appended after the first, so the commands run in the order
                // the ranges are listed.
                return_ += Get_OneSetCommunication_Parameter(baseParameter, 1, baseParameter.RecCondition.EndPoint, data_index_temperature, data_index_humidity);
            }

            return return_;
        }

        /// <summary>
        /// コマンド取得（１セット分）
        /// </summary>
        /// <param name="OneSetStart"></param>
        /// <param name="OneSetEnd"></param>
        /// <param name="data_index_temperature"></param>
        /// <param name="data_index_humidity"></param>
        /// <returns></returns>
        private static Class_AllCommunicationParameter Get_OneSetCommunication_Parameter(Class_LogStickParameter baseParameter, int OneSetStart, int OneSetEnd, int data_index_temperature, int data_index_humidity)
        {
            // The result stays null when OneSetStart is greater than OneSetEnd, so an empty range
            // produces no commands.
            Class_AllCommunicationParameter return_ = null;

            // 100点ずつに分けて送信する
            for (int senimei = OneSetStart; senimei <= OneSetEnd; )
            {
                if (return_ == null)
	                return_ = new Class_AllCommunicationParameter();

                // Each request covers at most 100 records. A range of 1 to 250 becomes 1–100,
                // 101–200 and 201–250.
                int section_end = senimei + 99;
                if (section_end > OneSetEnd)
                    section_end = OneSetEnd;

                // GetCommand_ returns null if construction throws, and that result is still passed
                // to +=.
                return_ += GetCommand_(baseParameter, senimei, section_end, data_index_temperature, data_index_humidity);

                // The next chunk starts right after this one, so chunks never overlap and leave no
                // gaps.
                senimei = section_end + 1;
            }

            return return_;
        }

        /// <summary>
        /// データ取得
        /// </summary>
        /// <param name="baseParameter"></param>
        /// <param name="start_">開始番号</param>
        /// <param name="end_">終了番号</param>
        /// <param name="data_index_temperature"></param>
        /// <param name="data_index_humidity"></param>
        /// <returns>Record文字列</returns>
        private static Class_OneCommunicationParameter GetCommand_(Class_LogStickParameter baseParameter, int start_, int end_, int data_index_temperature, int data_index_humidity)
        {
            try
            {
                // The initializer runs after the constructor, so StartNum_ and EndNum_ are in
                // place before OutCommand or DownloadCount is read.
                return new CommandCL500TH_24(baseParameter, data_index_temperature, data_index_humidity)
                {
                    StartNum_ = start_,
                    EndNum_ = end_,
                };
            }
            catch (Exception)
            {
            }

            return null;
        }

        /// <summary>
        /// 取得実行
        /// </summary>
        protected override void Execution()
        {
            try
            {
                // Only replies the base class marked Normal are parsed. Early returns still reach
                // the finally block.
                if (ReceivedDataType != ENUM_ReceivedDataType.Normal)
                    return;

                // データ取得
                string str_data = InCommand.String_;
                // Removes the three-character "24 " header. Carriage returns are removed next, so
                // only comma-separated hex entries remain.
                str_data = str_data.Substring(3);
                str_data = str_data.Replace("\r", "");
                Class_ACL10CTHReadDataList read_data_list = this.GetDataList(str_data);
                if (read_data_list == null)
                {
                    // GetDataList returns null when the number of valid entries differs from
                    // DownloadCount, or when there are none. That reply is then marked as a data
                    // error.
                    ReceivedDataType = ENUM_ReceivedDataType.DataError;
                    return;
                }

                // データをすべて取得した場合
                if (read_data_list.Count != this.DownloadCount)
                    return;
                
                // データを格納する
                foreach (Class_OneACL10CTHReadData read_data in read_data_list)
                    Class_CL500THModule.ACL20CTHAddOneData_TH_SHT3x(BaseParameter.CorrectionValue, BaseParameter.DownLoadData, read_data);
            }
            catch (Exception)
            {
                // A parse failure, such as a bad hex digit or a short string, ends here and marks
                // the reply as a data error.
                ReceivedDataType = ENUM_ReceivedDataType.DataError;
            }
            finally
            {
                // CompletedFlag is set even on failure or exception, so the caller moves on; a
                // malformed reply is marked as DataError rather than being retried here.
                this.CompletedFlag = true;
            }
        }

        /// <summary>
        /// データ取得
        /// </summary>
        /// <param name="para">Record文字列(*）</param>
        /// <returns>データリスト</returns>
        private Class_ACL10CTHReadDataList GetDataList(string para)
        {
            // 文字列整形
            string[] splitted_data = para.Split(new char[] { ',' });        // 区切り
            List<string> sec_data_list = new List<string>();                // 区切られた文字列
            foreach (string sec_data in splitted_data)
            {
                // Only 8-character entries are kept: four hex digits for temperature followed by
                // four for humidity. Empty or odd-length entries are dropped before the count
                // check.
                if (sec_data == "" || sec_data.Length != 8)
                    continue;

                sec_data_list.Add(sec_data);
            }

            // データ個数チェック
            if (sec_data_list.Count != this.DownloadCount)
                return null;
            
            // Numbering continues from the records already stored for temperature, so later chunks
            // get later timestamps. With 100 stored and a 60-second interval, the first reading of
            // the next chunk falls 6000 s after RecdataFirstDateTime.
            int record_index = this.BaseParameter.DownLoadData[this.DataIndexTemperature].DataCount;   // 温度のDataCountに倣う

            // データ取得
            Class_ACL10CTHReadDataList sec_data_read_list = new Class_ACL10CTHReadDataList();
            for (int i = 0; i < sec_data_list.Count; i++)
            {
                Class_OneACL10CTHReadData one_data = new Class_OneACL10CTHReadData();
                // record_index is incremented after use, so consecutive entries are one interval
                // apart.
                one_data.ReadDateTime = BaseParameter.RecCondition.RecdataFirstDateTime.AddSeconds(BaseParameter.RecCondition.Interval.Sec * (record_index++));
                // The first four hex digits give SenTemp and the last four give SenHumi. For
                // "0A1B2C3D" that is 0x0A1B = 2587 and 0x2C3D = 11325.
                one_data.SenTemp = Convert.ToInt32(sec_data_list[i].Substring(0, 4), 16);
                one_data.SenHumi = Convert.ToInt32(sec_data_list[i].Substring(4), 16);
                one_data.DataType = ENUM_DataListRowType.Value;
                sec_data_read_list += one_data;
            }

            // After the count check this can be reached only when DownloadCount is zero.
            if (sec_data_read_list.Count == 0)
                return null;
            return sec_data_read_list;
        }
        #endregion
    }

    /// <summary>
    /// CL500-TH コマンドクラス　　　外部バッテリ残量取得
    /// </summary>
    class CommandCL500TH_45 : Class_OneCommunicationParameter
    {
        /// <summary>
        /// コマンド取得
        /// </summary>
        /// <param name="baseParameter"></param>
        /// <returns></returns>
        public static Class_OneCommunicationParameter GetCommand_(Class_LogStickParameter baseParameter)
        {
            // If construction throws, the exception is swallowed and the caller receives null
            // instead.
            try
            {
                return new CommandCL500TH_45(baseParameter);
            }
            catch (Exception)
            {
            }

            return null;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="baseParameter"></param>
        public CommandCL500TH_45(Class_LogStickParameter baseParameter)
            : base(baseParameter)
        {
        }

        /// <summary>
        /// アウトコマンド
        /// </summary>
        protected override Class_MyByteArray OutCommand
        {
            get
            {
                // The request is the two-character code, a space, and a carriage return, with no
                // arguments.
                return (Class_MyByteArray)("45" + " " + "\r");
            }
        }

        /// <summary>
        /// レスポンスヘッダ取得
        /// </summary>
        protected override Class_ListMyByteArray Res_Header
        {
            get
            {
                Class_ListMyByteArray return_ = new Class_ListMyByteArray();
                // The three-character header ("45 ") matches the Substring(3) in Execution.
                return_ += (Class_MyByteArray)("45" + " ");

                return return_;
            }
        }

        /// <summary>
        /// 取得実行
        /// </summary>
        protected override void Execution()
        {
            try
            {
                if (ReceivedDataType != ENUM_ReceivedDataType.Normal)
                    return;

                // データをデコードする
                string str_data = InCommand.String_;
                str_data = str_data.Substring(3);
                str_data = str_data.Replace("\r", "");
                // The body is read as one hex number. A non-hex body throws into the empty catch,
                // which leaves BatteryLevel and ReceivedDataType unchanged.
                int receiced_data = Convert.ToInt32(str_data, 16);

                // Class_CL500THModule.GetExternalBatteryVoltage turns the raw value into the
                // stored battery level.
                BaseParameter.BatteryLevel = Class_CL500THModule.GetExternalBatteryVoltage(receiced_data);
            }
            catch (Exception)
            {
            }
            finally
            {
                this.CompletedFlag = true;
            }
        }
    }

    /// <summary>
    /// CL500-TH コマンドクラス　　　内部バッテリ残量取得
    /// </summary>
    class CommandCL500TH_4A : Class_OneCommunicationParameter
    {
        /// <summary>
        /// コマンド取得
        /// </summary>
        /// <param name="baseParameter"></param>
        /// <returns></returns>
        public static Class_OneCommunicationParameter GetCommand_(Class_LogStickParameter baseParameter)
        {
            try
            {
                // As with command 45, a construction failure is swallowed and null is returned.
                return new CommandCL500TH_4A(baseParameter);
            }
            catch (Exception)
            {
            }

            return null;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="baseParameter"></param>
        public CommandCL500TH_4A(Class_LogStickParameter baseParameter)
            : base(baseParameter)
        {
        }

        /// <summary>
        /// アウトコマンド
        /// </summary>
        protected override Class_MyByteArray OutCommand
        {
            get
            {
                return (Class_MyByteArray)("4A" + " " + "\r");
            }
        }

        /// <summary>
        /// レスポンスヘッダ取得
        /// </summary>
        protected override Class_ListMyByteArray Res_Header
        {
            get
            {
                Class_ListMyByteArray return_ = new Class_ListMyByteArray();
                return_ += (Class_MyByteArray)("4A" + " ");

                return return_;
            }
        }

        /// <summary>
        /// 取得実行
        /// </summary>
        protected override void Execution()
        {
            try
            {
                if (ReceivedDataType != ENUM_ReceivedDataType.Normal)
                    return;

                // データをデコードする
                string str_data = InCommand.String_;
                str_data = str_data.Substring(3);
                str_data = str_data.Replace("\r", "");
                // Parsed the same way as command 45. The result goes to the internal battery field
                // through GetInternalBatteryVoltage.
                int receiced_data = Convert.ToInt32(str_data, 16);

                BaseParameter.BatteryLevel_Internal = Class_CL500THModule.GetInternalBatteryVoltage(receiced_data);
            }
            catch (Exception)
            {
            }
            finally
            {
                this.CompletedFlag = true;
            }
        }
    }

    /// <summary>
    /// CL500-TH コマンドクラス　　　アップロード機能取得
    /// </summary>
    class CommandCL500TH_4C : Class_OneCommunicationParameter
    {
        /// <summary>
        /// コマンド取得
        /// </summary>
        /// <param name="baseParameter"></param>
        /// <returns></returns>
        public static Class_OneCommunicationParameter GetCommand_(Class_LogStickParameter baseParameter)
        {
            try
            {
                // A construction failure yields null.
                return new CommandCL500TH_4C(baseParameter);
            }
            catch (Exception)
            {
            }

            return null;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="baseParameter"></param>
        public CommandCL500TH_4C(Class_LogStickParameter baseParameter)
            : base(baseParameter)
        {
        }

        /// <summary>
        /// アウトコマンド
        /// </summary>
        protected override Class_MyByteArray OutCommand
        {
            get
            {
                return (Class_MyByteArray)("4C" + " "  + "\r");
            }
        }

        /// <summary>
        /// レスポンスヘッダ取得
        /// </summary>
        protected override Class_ListMyByteArray Res_Header
        {
            get
            {
                Class_ListMyByteArray return_ = new Class_ListMyByteArray();
                return_ += (Class_MyByteArray)("4C" + " ");

                return return_;
            }
        }

        /// <summary>
        /// 取得実行
        /// </summary>
        protected override void Execution()
        {
            try
            {
                if (ReceivedDataType != ENUM_ReceivedDataType.Normal)
                    return;

                // データをデコードする
                string str_data = InCommand.String_;
                str_data = str_data.Substring(3);
                str_data = str_data.Replace("\r", "");
                int receiced_data = Convert.ToInt32(str_data, 16);

                // 0, 1 and 2 select the three upload modes. Any other value, including 3 or above,
                // sets Off. A hex parse failure leaves the mode unchanged.
                switch (receiced_data) 
                {
                    case 0:
                        BaseParameter.CloudUploadMode = Enum_CloudUploadMode.Every24H;
                        break;
                    case 1:
                        BaseParameter.CloudUploadMode = Enum_CloudUploadMode.Every32points;
                        break;
                    case 2:
                        BaseParameter.CloudUploadMode = Enum_CloudUploadMode.Every1H;
                        break;
                    default:
                        BaseParameter.CloudUploadMode = Enum_CloudUploadMode.Off;
                        break;
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                this.CompletedFlag = true;
            }
        }
    }

    /// <summary>
    /// CL500-TH コマンドクラス　　　アップロード状態取得
    /// </summary>
    class CommandCL500TH_4D : Class_OneCommunicationParameter
    {

        /// <summary>
        /// コマンド取得
        /// </summary>
        /// <param name="baseParameter"></param>
        /// <returns></returns>
        public static Class_OneCommunicationParameter GetCommand_(Class_LogStickParameter baseParameter)
        {
            try
            {
                return new CommandCL500TH_4D(baseParameter);
            }
            catch (Exception)
            {
            }

            return null;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="baseParameter"></param>
        public CommandCL500TH_4D(Class_LogStickParameter baseParameter)
            : base(baseParameter)
        {
        }

        /// <summary>
        /// 無通信タイムアウト
        /// </summary>
        protected override int TimeOutInterval
        {
            get
            {
                // 5000 × 60 = 300000 ms, which overrides the base no-communication timeout for
                // this command only.
                return 5000 * 60;  // 5000ms × 60(MAX300秒なので5分)
            }
        }

        /// <summary>
        /// アウトコマンド
        /// </summary>
        protected override Class_MyByteArray OutCommand
        {
            get
            {
                return (Class_MyByteArray)("4D" + " " + "\r");
            }
        }

        /// <summary>
        /// レスポンスヘッダ取得
        /// </summary>
        protected override Class_ListMyByteArray Res_Header
        {
            get
            {
                Class_ListMyByteArray return_ = new Class_ListMyByteArray();
                // Unlike the other headers, this one has no trailing space, yet Execution still
                // removes three characters from the reply.
                return_ += (Class_MyByteArray)"4D";

                return return_;
            }
        }

        /// <summary>
        /// 取得実行
        /// </summary>
        protected override void Execution()
        {
            try
            {
                if (ReceivedDataType != ENUM_ReceivedDataType.Normal)
                    return;

                // データをデコードする
                string str_data = InCommand.String_;
                str_data = str_data.Substring(3);
                str_data = str_data.Replace("\r", "");

                // A BUSY reply sets only the Busy flag. TransmissionResult, ConnectionStatus and
                // ElectricFieldIntensity keep their previous values.
                if (str_data.Contains("BUSY"))
                {
                    BaseParameter.LTE_Status.Busy = true;
                    return;
                }

                // The body must be six hex characters, meaning three bytes. Any other length is
                // marked as a data error without updating the status.
                if (str_data.Length != 3 * 2)
                {
                    ReceivedDataType = ENUM_ReceivedDataType.DataError;
                    return;
                }

                // For "010214": result 0x01, status 0x02, intensity 0x14 = 20.
                int Transmission_result = Convert.ToInt32(str_data.Substring(0, 2), 16);
                int Connection_status = Convert.ToInt32(str_data.Substring(2, 2), 16);
                int Electric_field_intensity = Convert.ToInt32(str_data.Substring(4, 2), 16);

                // Only a value of exactly 1 counts as a successful transmission. Every other byte
                // value is stored as false.
                BaseParameter.LTE_Status.TransmissionResult = (Transmission_result == 1 ? true : false);
                BaseParameter.LTE_Status.ConnectionStatus = Connection_status;
                BaseParameter.LTE_Status.ElectricFieldIntensity = Electric_field_intensity;
            }
            catch (Exception)
            {
            }
            finally
            {
                this.CompletedFlag = true;
            }
        }
    }
}
