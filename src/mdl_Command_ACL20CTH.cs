/*
 * Defines the command objects for one logger model. Each is a Class_OneCommunicationParameter
 * subclass that supplies the text to send (OutCommand), the reply prefix to expect (Res_Header)
 * and the handling of the reply (Execution). A reply starts with the three-character echo of the
 * code and a space, carries hexadecimal data, and ends with a carriage return. Execution methods
 * therefore drop three characters and parse the rest as hex. Results are written into the shared
 * Class_LogStickParameter passed to every constructor. Each Execution sets CompletedFlag in
 * finally, so the command counts as finished whether it succeeded, was rejected or threw.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace QuaveZa
{
    #region CommandACL20CTH_24

    /// <summary>
    /// コマンド：24コマンド
    /// </summary>
    class CommandACL20CTH_24 : Class_OneCommunicationParameter
    {
        /// <summary>指数：温度</summary>
        private int DataIndexTemperature;
        /// <summary>指数：湿度</summary>
        private int DataIndexHumidity;

        /// <summary>開始番号</summary>
        private int StartNum_;
        /// <summary>終了番号</summary>
        private int EndNum_;

        #region Get_Communication_Parameter

        /// <summary>
        /// 通信パラメータの取得
        /// </summary>
        /// <param name="baseParameter">基本パラメータ</param>
        /// <param name="data_index_temperature">データ指数：温度</param>
        /// <param name="data_index_humidity">データ指数：湿度</param>
        public static Class_AllCommunicationParameter Get_Communication_Parameter(
            Class_LogStickParameter baseParameter, int data_index_temperature, int data_index_humidity)
        {
            Class_AllCommunicationParameter res = null;
            // With no recorded points there is nothing to download, so null is returned rather
            // than an empty set.
            if (baseParameter.RecCondition.RecPoint <= 0) { return null; }

            // With LoopCount zero or less, records run in order from 1 to RecPoint. Otherwise the
            // buffer has wrapped, so EndPoint+1 to RecMaxPoint is requested first, then 1 to
            // EndPoint. GetDataList assigns timestamps in arrival order, so this order matters.
            // For example, EndPoint 30 and RecMaxPoint 250 give ranges 31–250 and then 1–30.
            if (baseParameter.RecCondition.LoopCount <= 0)
            {
                res = Get_OneSetCommunication_Parameter(baseParameter, 1, baseParameter.RecCondition.RecPoint, data_index_temperature, data_index_humidity);
            }
            else
            {
                res = Get_OneSetCommunication_Parameter(baseParameter, (baseParameter.RecCondition.EndPoint + 1), baseParameter.RecCondition.RecMaxPoint, data_index_temperature, data_index_humidity);
                res += Get_OneSetCommunication_Parameter(baseParameter, 1, (baseParameter.RecCondition.EndPoint), data_index_temperature, data_index_humidity);
            }
            return res;
        }

        /// <summary>
        /// 通信パラメータの取得
        /// </summary>
        /// <param name="baseParameter">基本パラメータ</param>
        /// <param name="data_index_temperature">データ指数：温度</param>
        /// <param name="data_index_humidity">データ指数：湿度</param>
        private static Class_AllCommunicationParameter Get_OneSetCommunication_Parameter(
            Class_LogStickParameter baseParameter, int OneSetStart, int OneSetEnd, int data_index_temperature, int data_index_humidity)
        {
            Class_AllCommunicationParameter res = null;
            int o_start_no = OneSetStart;
            // res stays null when the range is empty (start greater than end), so a caller can
            // receive null here.
            while (o_start_no <= OneSetEnd)
            {
                if (res == null) { res = new Class_AllCommunicationParameter(); }
                // Each command covers at most 100 records. For example, range 1–250 becomes 1–100,
                // 101–200 and 201–250.
                int o_end_no = o_start_no + 99;
                if (o_end_no > OneSetEnd) { o_end_no = OneSetEnd; }

                // Appends each block's command to the set with the + operator, in range order.
                res += GetCommand_(baseParameter, o_start_no, o_end_no, data_index_temperature, data_index_humidity);
                o_start_no = o_end_no + 1;
            }

            return res;
        }


        #endregion


        #region Communication

        /// <summary>応答ヘッダー、応答フッターの判定</summary>
        /// <returns>true：一致、false：不一致</returns>
        protected override bool ResHeaderFooterCheck(Interface_CommunicationPort CommunicationPort)
        {
            //基本の応答ﾍｯﾀﾞｰ/ﾌｯﾀﾞｰﾁｪｯｸ
            if (base.ResHeaderFooterCheck(CommunicationPort) == false) { return false; }

            // Runs only after the base header and footer check passes. Drops the three-character
            // echo and carriage returns, then counts comma-separated fields, ignoring empty ones.
            // The reply must hold exactly DownloadCount fields. For example, StartNum_ 101 and
            // EndNum_ 200 need 200 - 100 = 100 fields.
            string s = this.InCommand.String_.Substring(3).Replace("\r", "");
            string[] ss = s.Split(rhfc_sepa, StringSplitOptions.RemoveEmptyEntries);

            //データ数が指定された値と一致するかをﾁｪｯｸ
            if (ss.Length != DownloadCount) { return false; }

            return true;
        }

        /// <summary>タイムアウト回数の上限</summary>
        protected override int TimeOutCountLimit { get { return 10; } }

        /// <summary>受信文字列分割に使用する区切り文字</summary>
        private readonly char[] rhfc_sepa = new char[] { ',' };

        /// <summary>コンストラクタ</summary>
        public CommandACL20CTH_24(Class_LogStickParameter baseParameter, int data_index_temperature, int data_index_humidity)
            : base(baseParameter)
        {
            // GetDataList uses DataIndexTemperature to choose the DownLoadData series whose
            // DataCount sets the first timestamp.
            DataIndexTemperature = data_index_temperature;
            DataIndexHumidity = data_index_humidity;
        }

        /// <summary>データ数</summary>
        private int DownloadCount { get { return EndNum_ - (StartNum_ - 1); } }

        /// <summary>コマンド送信</summary>
        private static Class_OneCommunicationParameter GetCommand_(Class_LogStickParameter baseParameter, int start_, int end_, int data_index_temperature, int data_index_humidity)
        {
            // Each GetCommand_ in this file swallows any construction exception and returns null
            // instead.
            try
            {
                // The range is set through the object initializer before the object is returned,
                // so OutCommand and the reply checks always see both ends.
                return new CommandACL20CTH_24(baseParameter, data_index_temperature, data_index_humidity) { StartNum_ = start_, EndNum_ = end_ };
            }
            catch (Exception)
            {
            }

            return null;
        }


        /// <summary>送信コマンド</summary>
        protected override Class_MyByteArray OutCommand
        {
            get
            {
                // Both ends are sent as four uppercase hex digits. For example, records 1–100 send
                // "24 00010064" followed by a carriage return.
                string SNum = StartNum_.ToString("X4");
                string ENum = EndNum_.ToString("X4");
                return (Class_MyByteArray)("24 " + SNum + ENum + "\r");
            }
        }

        /// <summary>受信ﾍｯﾀﾞｰ</summary>
        protected override Class_ListMyByteArray Res_Header { get { return new Class_ListMyByteArray() + (Class_MyByteArray)"24 "; } }



        /// <summary>1.ﾌﾗｸﾞ＝OFF,2.受信確認、3.通信回数ﾁｪｯｸ、4.計算、不応答</summary>
        protected override void Execution()
        {
            try
            {
                //正常受信以外の場合、処理を終了
                if (this.ReceivedDataType != ENUM_ReceivedDataType.Normal) { return; }


                // Performs the same trimming as ResHeaderFooterCheck: removes the "24 " echo and
                // every carriage return.
                string s = this.InCommand.String_;
                s = s.Substring(3);
                s = s.Replace("\r", "");

                Class_ACL10CTHReadDataList dl = this.GetDataList(s);

                // A null list means the field count did not match DownloadCount, or the list came
                // out empty. Either case is reported as DataError.
                if (dl == null) { ReceivedDataType = ENUM_ReceivedDataType.DataError; return; }
                if (dl.Count != this.DownloadCount) { return; }

                foreach (Class_OneACL10CTHReadData data in dl)
                {
                    // Each reading is passed with the correction values to Class_ACL20CTHModule,
                    // which adds it to the shared DownLoadData. The chained 24 commands accumulate
                    // their results there.
                    Class_ACL20CTHModule.ACL20CTHAddOneData_TH_SHT3x(this.BaseParameter.CorrectionValue, this.BaseParameter.DownLoadData, data);
                }

                return;
            }
            catch (Exception)
            {
                // Any exception, such as non-hex text in a field, marks the reply as DataError.
                // The finally block still marks the command complete.
                ReceivedDataType = ENUM_ReceivedDataType.DataError;
            }
            finally
            {
                this.CompletedFlag = true;     //終了
            }
        }


        /// <summary>データ一覧取得</summary>
        private Class_ACL10CTHReadDataList GetDataList(string para)
        {

            //データ分割を行う
            string[] s = para.Split(new char[] { ',' });
            // Fields that are not eight characters long are skipped rather than rejected. If any
            // were dropped, the count check below then fails.
            List<string> ss = new List<string>();
            foreach (string data in s)
            {
                //8文字でない場合、処理終了　＜8文字とは温度と湿度がPです＞
                if (data == "") { continue; }
                if (data.Length != 8) { continue; }

                ss.Add(data);
            }

            //受信したデータ数と、必要なデータ数をﾁｪｯｸを行う
            if (ss.Count != this.DownloadCount)
            {
                //受信したデータ数が不正な場合、処理終了
                return null;
            }

            Class_ACL10CTHReadDataList rdl = new Class_ACL10CTHReadDataList();
            // The starting count is read once per reply and then advanced locally for each field.
            // Timestamps therefore continue from the points already stored, which is why blocks
            // must arrive in sequence.
            int data_count = this.BaseParameter.DownLoadData[DataIndexTemperature].DataCount;
            for (int i = 0; i < ss.Count; i++)
            {
                Class_OneACL10CTHReadData data = new Class_OneACL10CTHReadData();
                int sec = this.BaseParameter.RecCondition.Interval.Sec;

                // For example, with a 60-second interval and 100 points already stored, the first
                // field gets RecdataFirstDateTime plus 6000 seconds and the next plus 6060.
                data.ReadDateTime = this.BaseParameter.RecCondition.RecdataFirstDateTime.AddSeconds(sec * data_count++);
                // The first four hex digits are temperature and the last four are humidity. For
                // example, "0A1B0C2D" gives SenTemp 2587 and SenHumi 3117.
                data.SenTemp = Convert.ToInt32(ss[i].Substring(0, 4), 16);
                data.SenHumi = Convert.ToInt32(ss[i].Substring(4, 4), 16);
                data.DataType = ENUM_DataListRowType.Value;
                rdl += data;
            }
            // An empty list, possible only when DownloadCount is zero, is returned as null.
            if (rdl.Count == 0) { return null; }
            return rdl;
        }

        #endregion
    }

    #endregion

    #region CommandACL20CTH_35

    /// <summary>
    /// コマンド：35コマンド
    /// </summary>
    class CommandACL20CTH_35 : Class_OneCommunicationParameter
    {
        #region Get_Communication_Parameter

        /// <summary>
        /// 通信パラメータの取得
        /// </summary>
        /// <param name="baseParameter">基本パラメータ</param>
        public static Class_OneCommunicationParameter GetCommand_(Class_LogStickParameter baseParameter)
        {
            try
            {
                return new CommandACL20CTH_35(baseParameter);
            }
            catch (Exception)
            {
            }

            return null;
        }

        #endregion

        #region Communication

        /// <summary>コンストラクタ</summary>
        public CommandACL20CTH_35(Class_LogStickParameter baseParameter) : base(baseParameter) { }

        /// <summary>送信コマンド</summary>
        protected override Class_MyByteArray OutCommand
        {
            get
            {
                // The ACM4 correction is reverse-converted from 0.01 and passed to
                // GetSenVal_Microampere_Value with second argument 3. For example, a result of
                // 1234 is sent as "35 04D2".
                int sen_val = Class_ACL10CTHModule.GetSenVal_Microampere_Value(this.BaseParameter.CorrectionValue.ACM4.GetReConvValue(0.01), 3);

                // sen_val must lie between 0 and 0xFFFF to fill the four-digit field. X4 pads
                // short values but never truncates long or negative ones.
                string s = sen_val.ToString("X4");
                return (Class_MyByteArray)("35 " + s + "\r");
            }
        }

        /// <summary>受信ﾍｯﾀﾞｰ</summary>
        protected override Class_ListMyByteArray Res_Header { get { return new Class_ListMyByteArray() + (Class_MyByteArray)"35"; } }



        /// <summary>1.ﾌﾗｸﾞ＝OFF,2.受信確認、3.通信回数ﾁｪｯｸ、4.計算、不応答</summary>
        protected override void Execution()
        {
            // Nothing is read from the reply. A Normal reply with the "35" header is the whole
            // confirmation, and CompletedFlag is then set.
            try
            {
                //正常受信以外の場合、処理を終了
                if (this.ReceivedDataType != ENUM_ReceivedDataType.Normal) { return; }

            }
            catch (Exception)
            {
            }
            finally
            {
                this.CompletedFlag = true;     //終了
            }
        }

        #endregion
    }

    #endregion

    #region CommandACL20CTH_39

    /// <summary>
    /// コマンド：39コマンド
    /// </summary>
    class CommandACL20CTH_39 : Class_OneCommunicationParameter
    {

        #region Get_Communication_Parameter

        /// <summary>
        /// 通信パラメータの取得
        /// </summary>
        /// <param name="baseParameter">基本パラメータ</param>
        public static Class_OneCommunicationParameter GetCommand_(Class_LogStickParameter baseParameter)
        {
            try
            {
                return new CommandACL20CTH_39(baseParameter);
            }
            catch (Exception)
            {
            }

            return null;
        }

        #endregion

        #region Communication

        /// <summary>コンストラクタ</summary>
        public CommandACL20CTH_39(Class_LogStickParameter baseParameter) : base(baseParameter) { }

        /// <summary>送信コマンド</summary>
        protected override Class_MyByteArray OutCommand
        {
            get
            {
                // Works like command 35, but uses ACM3 reverse-converted from 1 and second
                // argument 2.
                int sen_val = Class_ACL10CTHModule.GetSenVal_Microampere_Value(this.BaseParameter.CorrectionValue.ACM3.GetReConvValue(1), 2);

                string s = sen_val.ToString("X4");
                return (Class_MyByteArray)("39 " + s + "\r");
            }
        }

        /// <summary>受信ﾍｯﾀﾞｰ</summary>
        protected override Class_ListMyByteArray Res_Header { get { return new Class_ListMyByteArray() + (Class_MyByteArray)"39"; } }

        /// <summary>1.ﾌﾗｸﾞ＝OFF,2.受信確認、3.通信回数ﾁｪｯｸ、4.計算、不応答</summary>
        protected override void Execution()
        {
            // As with command 35, only the reply's arrival and header matter.
            try
            {
                //正常受信以外の場合、処理を終了
                if (this.ReceivedDataType != ENUM_ReceivedDataType.Normal) { return; }

            }
            catch (Exception)
            {
            }
            finally
            {
                this.CompletedFlag = true;     //終了
            }
        }

        #endregion
    }

    #endregion

    #region CommandACL20CTH_3B

    /// <summary>
    /// コマンド：3Bコマンド
    /// </summary>
    class CommandACL20CTH_3B : Class_OneCommunicationParameter
    {

        #region Get_Communication_Parameter

        /// <summary>
        /// 通信パラメータの取得
        /// </summary>
        /// <param name="baseParameter">基本パラメータ</param>
        public static Class_OneCommunicationParameter GetCommand_(Class_LogStickParameter baseParameter)
        {
            try
            {
                return new CommandACL20CTH_3B(baseParameter);
            }
            catch (Exception)
            {
            }

            return null;
        }

        #endregion


        #region Communication

        /// <summary>コンストラクタ</summary>
        public CommandACL20CTH_3B(Class_LogStickParameter baseParameter)
            : base(baseParameter)
        {
        }



        /// <summary>送信コマンド</summary>
        protected override Class_MyByteArray OutCommand
        {
            get
            {
                // The ACM2 value reverse-converted from 1 is the one passed on with second
                // argument 1 and sent as four hex digits.
                double reset = this.BaseParameter.CorrectionValue.ACM2.GetReConvValue(1);
                double reset2 = this.BaseParameter.CorrectionValue.ACM2.GetConvValue(reset);

                int sen_val = Class_ACL10CTHModule.GetSenVal_Microampere_Value(reset, 1);

                string s = sen_val.ToString("X4");
                return (Class_MyByteArray)("3B " + s + "\r");
            }
        }


        /// <summary>受信ﾍｯﾀﾞｰ</summary>
        protected override Class_ListMyByteArray Res_Header { get { return new Class_ListMyByteArray() + (Class_MyByteArray)"3B"; } }

        /// <summary>1.ﾌﾗｸﾞ＝OFF,2.受信確認、3.通信回数ﾁｪｯｸ、4.計算、不応答</summary>
        protected override void Execution()
        {
            // As with command 35, only the reply's arrival and header matter.
            try
            {
                //正常受信以外の場合、処理を終了
                if (this.ReceivedDataType != ENUM_ReceivedDataType.Normal) { return; }

            }
            catch (Exception)
            {
            }
            finally
            {
                this.CompletedFlag = true;     //終了
            }
        }


        #endregion
    }

    #endregion

    #region CommandACL20CTH_3D

    /// <summary>
    /// コマンド：3Dコマンド
    /// </summary>
    class CommandACL20CTH_3D : Class_OneCommunicationParameter
    {

        #region Get_Communication_Parameter

        /// <summary>
        /// 通信パラメータの取得
        /// </summary>
        /// <param name="baseParameter">基本パラメータ</param>
        public static Class_OneCommunicationParameter GetCommand_(Class_LogStickParameter baseParameter)
        {
            try
            {
                return new CommandACL20CTH_3D(baseParameter);
            }
            catch (Exception)
            {
            }

            return null;
        }

        #endregion
        #region Communication

        /// <summary>コンストラクタ</summary>
        public CommandACL20CTH_3D(Class_LogStickParameter baseParameter)
            : base(baseParameter)

        {
        }


        /// <summary>送信コマンド</summary>
        protected override Class_MyByteArray OutCommand
        {
            get
            {
                // Query commands carry no argument: only the code, a space and a carriage return
                // are sent.
                return (Class_MyByteArray)("3D " + "\r");
            }
        }

        /// <summary>受信ﾍｯﾀﾞｰ</summary>
        protected override Class_ListMyByteArray Res_Header { get { return new Class_ListMyByteArray() + (Class_MyByteArray)"3D "; } }


        /// <summary>1.ﾌﾗｸﾞ＝OFF,2.受信確認、3.通信回数ﾁｪｯｸ、4.計算、不応答</summary>
        protected override void Execution()
        {
            try
            {
                //正常受信以外の場合、処理を終了
                if (this.ReceivedDataType != ENUM_ReceivedDataType.Normal) { return; }

                // For example, the reply "3D 0012" parses to 18, so Drying becomes 18. Masking
                // keeps only the low 16 bits. A malformed reply throws, is caught without changing
                // ReceivedDataType, and leaves Drying as it was.
                int drying = Convert.ToInt32(this.InCommand.String_.Substring(3).Replace("\r", ""), 16);
                this.BaseParameter.RecCondition.ACMCount.Drying = drying & 0xFFFF;

            }
            catch (Exception)
            {
            }
            finally
            {
                this.CompletedFlag = true;     //終了
            }
        }


        #endregion
    }

    #endregion

    #region CommandACL20CTH_3E

    /// <summary>
    /// コマンド：3Eコマンド
    /// </summary>
    class CommandACL20CTH_3E : Class_OneCommunicationParameter
    {

        #region Get_Communication_Parameter

        /// <summary>
        /// 通信パラメータの取得
        /// </summary>
        /// <param name="baseParameter">基本パラメータ</param>
        public static Class_OneCommunicationParameter GetCommand_(Class_LogStickParameter baseParameter)
        {
            try
            {
                return new CommandACL20CTH_3E(baseParameter);
            }
            catch (Exception)
            {
            }

            return null;
        }

        #endregion
        #region Communication

        /// <summary>コンストラクタ</summary>
        public CommandACL20CTH_3E(Class_LogStickParameter baseParameter)
            : base(baseParameter)

        {
        }


        /// <summary>送信コマンド</summary>
        protected override Class_MyByteArray OutCommand
        {
            get
            {
                return (Class_MyByteArray)("3E " + "\r");
            }
        }

        /// <summary>受信ﾍｯﾀﾞｰ</summary>
        protected override Class_ListMyByteArray Res_Header { get { return new Class_ListMyByteArray() + (Class_MyByteArray)"3E "; } }


        /// <summary>1.ﾌﾗｸﾞ＝OFF,2.受信確認、3.通信回数ﾁｪｯｸ、4.計算、不応答</summary>
        protected override void Execution()
        {
            try
            {
                //正常受信以外の場合、処理を終了
                if (this.ReceivedDataType != ENUM_ReceivedDataType.Normal) { return; }

                // Parses the reply the same way as command 3D and stores the low 16 bits in
                // ACMCount.Wet.
                int wet = Convert.ToInt32(this.InCommand.String_.Substring(3).Replace("\r", ""), 16);
                this.BaseParameter.RecCondition.ACMCount.Wet = wet & 0xFFFF;

            }
            catch (Exception)
            {
            }
            finally
            {
                this.CompletedFlag = true;     //終了
            }
        }


        #endregion
    }

    #endregion

    #region CommandACL20CTH_3F

    /// <summary>
    /// コマンド：3Fコマンド
    /// </summary>
    class CommandACL20CTH_3F : Class_OneCommunicationParameter
    {

        #region Get_Communication_Parameter

        /// <summary>
        /// 通信パラメータの取得
        /// </summary>
        /// <param name="baseParameter">基本パラメータ</param>
        public static Class_OneCommunicationParameter GetCommand_(Class_LogStickParameter baseParameter)
        {
            try
            {
                return new CommandACL20CTH_3F(baseParameter);
            }
            catch (Exception)
            {
            }

            return null;
        }

        #endregion
        #region Communication

        /// <summary>コンストラクタ</summary>
        public CommandACL20CTH_3F(Class_LogStickParameter baseParameter)
            : base(baseParameter)

        {
        }


        /// <summary>送信コマンド</summary>
        protected override Class_MyByteArray OutCommand
        {
            get
            {
                return (Class_MyByteArray)("3F " + "\r");
            }
        }

        /// <summary>受信ﾍｯﾀﾞｰ</summary>
        protected override Class_ListMyByteArray Res_Header { get { return new Class_ListMyByteArray() + (Class_MyByteArray)"3F "; } }


        /// <summary>1.ﾌﾗｸﾞ＝OFF,2.受信確認、3.通信回数ﾁｪｯｸ、4.計算、不応答</summary>
        protected override void Execution()
        {
            try
            {
                //正常受信以外の場合、処理を終了
                if (this.ReceivedDataType != ENUM_ReceivedDataType.Normal) { return; }

                // Parses the reply the same way as command 3D and stores the low 16 bits in
                // ACMCount.Rainfall.
                int rainfall = Convert.ToInt32(this.InCommand.String_.Substring(3).Replace("\r", ""), 16);
                this.BaseParameter.RecCondition.ACMCount.Rainfall = rainfall & 0xFFFF;

            }
            catch (Exception)
            {
            }
            finally
            {
                this.CompletedFlag = true;     //終了
            }
        }


        #endregion
    }

    #endregion

    #region CommandACL20CTH_45

    /// <summary>
    /// コマンド：45コマンド
    /// </summary>
    class CommandACL20CTH_45 : Class_OneCommunicationParameter
    {

        #region Get_Communication_Parameter

        /// <summary>
        /// 通信パラメータの取得
        /// </summary>
        /// <param name="baseParameter">基本パラメータ</param>
        public static Class_OneCommunicationParameter GetCommand_(Class_LogStickParameter baseParameter)
        {
            try
            {
                return new CommandACL20CTH_45(baseParameter);
            }
            catch (Exception)
            {
            }

            return null;
        }

        #endregion

        #region Communication

        /// <summary>コンストラクタ</summary>
        public CommandACL20CTH_45(Class_LogStickParameter baseParameter) : base(baseParameter) { }

        /// <summary>送信コマンド</summary>
        protected override Class_MyByteArray OutCommand
        {
            get
            {
                // Query with no argument, like 3D, 3E and 3F.
                return (Class_MyByteArray)("45 " + "\r");
            }
        }

        /// <summary>受信ﾍｯﾀﾞｰ</summary>
        protected override Class_ListMyByteArray Res_Header { get { return new Class_ListMyByteArray() + (Class_MyByteArray)"45 "; } }



        /// <summary>1.ﾌﾗｸﾞ＝OFF,2.受信確認、3.通信回数ﾁｪｯｸ、4.計算、不応答</summary>
        protected override void Execution()
        {
            try
            {
                //正常受信以外の場合、処理を終了
                if (this.ReceivedDataType != ENUM_ReceivedDataType.Normal) { return; }

                // The raw hex value is converted by GetExternalBatteryVoltage and stored in
                // BatteryLevel. A parse failure leaves BatteryLevel unchanged.
                int raw_value = Convert.ToInt32(this.InCommand.String_.Substring(3).Replace("\r", ""), 16);
                this.BaseParameter.BatteryLevel = Class_ACL20CTHModule.GetExternalBatteryVoltage(raw_value);
                return;
            }
            catch (Exception)
            {
            }
            finally
            {
                this.CompletedFlag = true;     //終了
            }
        }
        #endregion
    }

    #endregion

    #region CommandACL20CTH_4A

    /// <summary>
    /// コマンド：4Aコマンド
    /// </summary>
    class CommandACL20CTH_4A : Class_OneCommunicationParameter
    {

        #region Get_Communication_Parameter

        /// <summary>
        /// 通信パラメータの取得
        /// </summary>
        /// <param name="baseParameter">基本パラメータ</param>
        public static Class_OneCommunicationParameter GetCommand_(Class_LogStickParameter baseParameter)
        {
            try
            {
                return new CommandACL20CTH_4A(baseParameter);
            }
            catch (Exception)
            {
            }

            return null;
        }

        #endregion

        #region Communication
        /// <summary>コンストラクタ</summary>
        public CommandACL20CTH_4A(Class_LogStickParameter baseParameter)
            : base(baseParameter)
        {
        }

        /// <summary>送信コマンド</summary>
        protected override Class_MyByteArray OutCommand
        {
            get
            {
                return (Class_MyByteArray)("4A " + "\r");
            }
        }

        /// <summary>受信ﾍｯﾀﾞｰ</summary>
        protected override Class_ListMyByteArray Res_Header { get { return new Class_ListMyByteArray() + (Class_MyByteArray)"4A "; } }



        /// <summary>1.ﾌﾗｸﾞ＝OFF,2.受信確認、3.通信回数ﾁｪｯｸ、4.計算、不応答</summary>
        protected override void Execution()
        {
            try
            {
                //正常受信以外の場合、処理を終了
                if (this.ReceivedDataType != ENUM_ReceivedDataType.Normal) { return; }

                // Works like command 45, but converts with GetInternalBatteryVoltage and stores
                // the result in BatteryLevel_Internal.
                int raw_value = Convert.ToInt32(this.InCommand.String_.Substring(3).Replace("\r", ""), 16);
                this.BaseParameter.BatteryLevel_Internal = Class_ACL20CTHModule.GetInternalBatteryVoltage(raw_value);
                return;
            }
            catch (Exception)
            {
            }
            finally
            {
                this.CompletedFlag = true;     //終了
            }
        }

        #endregion
    }

    #endregion
    #region CommandACL20CTH_4C

    /// <summary>
    /// コマンド：4Cコマンド
    /// </summary>
    class CommandACL20CTH_4C : Class_OneCommunicationParameter
    {

        #region Get_Communication_Parameter

        /// <summary>
        /// 通信パラメータの取得
        /// </summary>
        /// <param name="baseParameter">基本パラメータ</param>
        public static Class_OneCommunicationParameter GetCommand_(Class_LogStickParameter baseParameter)
        {
            try
            {
                return new CommandACL20CTH_4C(baseParameter);
            }
            catch (Exception)
            {
            }

            return null;
        }

        #endregion

        #region Communication
        /// <summary>コンストラクタ</summary>
        public CommandACL20CTH_4C(Class_LogStickParameter baseParameter)
            : base(baseParameter)
        {
        }

        /// <summary>送信コマンド</summary>
        protected override Class_MyByteArray OutCommand
        {
            get
            {
                // Query with no argument. The reply value selects the cloud upload mode.
                return (Class_MyByteArray)("4C " + "\r");
            }
        }

        /// <summary>受信ﾍｯﾀﾞｰ</summary>
        protected override Class_ListMyByteArray Res_Header { get { return new Class_ListMyByteArray() + (Class_MyByteArray)"4C "; } }



        /// <summary>1.ﾌﾗｸﾞ＝OFF,2.受信確認、3.通信回数ﾁｪｯｸ、4.計算、不応答</summary>
        protected override void Execution()
        {
            try
            {
                //正常受信以外の場合、処理を終了
                if (this.ReceivedDataType != ENUM_ReceivedDataType.Normal) { return; }

                int raw_value = Convert.ToInt32(this.InCommand.String_.Substring(3).Replace("\r", ""), 16);
                // 0 selects Every24H and 1 selects Every32points. Any other value falls back to
                // Every1H. For example, "4C 0002" parses to 2 and gives Every1H.
                switch (raw_value)
                {
                    case 0:
                        this.BaseParameter.CloudUploadMode = Enum_CloudUploadMode.Every24H;
                        break;
                    case 1:
                        this.BaseParameter.CloudUploadMode = Enum_CloudUploadMode.Every32points;
                        break;
                    default:
                        this.BaseParameter.CloudUploadMode = Enum_CloudUploadMode.Every1H;
                        break;
                }
                return;
            }
            catch (Exception)
            {
            }
            finally
            {
                this.CompletedFlag = true;     //終了
            }
        }

        #endregion
    }

    #endregion
}
