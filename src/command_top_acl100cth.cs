/*
 * Builds and decodes the text commands exchanged with an ACL100CTH device, one class per command
 * code. Each class derives from Class_OneCommunicationParameter and supplies three things: the
 * outgoing command string, the expected reply header, and an Execution step that applies a Normal
 * reply. Static GetCommand_ factories create instances and turn any constructor exception into a
 * null result. Commands 11, 16 and 17 change recording state in BaseParameter. Commands 21 and 24
 * download stored records in chunks of at most 100 points, and 31 to 33 fill a caller-supplied
 * reading object. Commands 61 to 73 load correction slopes and intercepts through the shared
 * parser on command 71, after dropping the first three reply characters and every carriage return.
 */
using System;
using System.Collections.Generic;

namespace QuaveZa {
    /// <summary>
    /// Starts recording on one channel by sending the interval held in SetParameter; on a Normal
    /// reply that interval is copied into BaseParameter.
    /// </summary>
    internal class CommandACL100CTH_11 : Class_OneCommunicationParameter {
        /// <summary>
        /// Returns null instead of throwing when construction fails, so callers must check the
        /// result before queuing it.
        /// </summary>
        static public Class_OneCommunicationParameter GetCommand_(
            Class_LogStickParameter baseParameter,
            Class_LogStickParameter setParameter, int ch) {
            try {
                return new CommandACL100CTH_11(baseParameter, setParameter) { CH = ch };
            } catch (Exception) { }
            return null;
        }
        /// <summary>
        /// Zero-based channel, sent as CH + 1. If an instance is built through the public
        /// constructor without the initializer, CH stays -1 and the channel field goes out as 0.
        /// </summary>
        int CH = -1;
        public CommandACL100CTH_11(
            Class_LogStickParameter baseParameter,
            Class_LogStickParameter setParameter)
            : base(baseParameter, setParameter) {
        }
        protected override Class_MyByteArray OutCommand {
            get {
                // The unit flag is "00" when the unit cast to int equals 1 and "01" for any other
                // unit; the interval value and channel follow, each formatted by
                // Tools.GetTwoByteHexString.
                string comm = ((int)SetParameter.RecCondition.Interval.Unit_ == 1) ? "00" : "01";
                comm += Tools.GetTwoByteHexString(SetParameter.RecCondition.Interval.Value_);
                comm += Tools.GetTwoByteHexString(CH + 1);
                return ("11 " + comm + "\r");
            }
        }
        protected override Class_ListMyByteArray Res_Header {
            // Matched against "11" plus a carriage return with no trailing space, as in command
            // 16.
            get { return new Class_ListMyByteArray() + "11\r"; }
        }
        protected override void Execution() {
            try {
                // Only a Normal reply updates BaseParameter; the finally block still marks the
                // command completed on every path, including this early return and any swallowed
                // exception.
                if (ReceivedDataType != ENUM_ReceivedDataType.Normal) return;
                BaseParameter.Status_ = Class_ParameterStat.ACL100CTH_REC_START;
                BaseParameter.RecCondition.Interval.Unit_ = SetParameter.RecCondition.Interval.Unit_;
                BaseParameter.RecCondition.Interval.Value_ = SetParameter.RecCondition.Interval.Value_;
                // EndPoint is cleared to 0; the download builders on commands 21 and 24 split
                // their ranges at EndPoint when LoopCount is positive.
                BaseParameter.RecCondition.EndPoint = 0;
            } catch (Exception) { } finally {
                CompletedFlag = true;
            }
        }
    }
    /// <summary>
    /// Same shape as command 11, but works on ReservedInterval and sets the ACL100CTH_SET_START
    /// status.
    /// </summary>
    internal class CommandACL100CTH_16 : Class_OneCommunicationParameter {
        static public Class_OneCommunicationParameter GetCommand_(
            Class_LogStickParameter baseParameter,
            Class_LogStickParameter setParameter, int ch) {
            try {
                return new CommandACL100CTH_16(baseParameter, setParameter) { CH = ch };
            } catch (Exception) { }
            return null;
        }
        int CH = -1;
        public CommandACL100CTH_16(
            Class_LogStickParameter baseParameter,
            Class_LogStickParameter setParameter)
            : base(baseParameter, setParameter) {

        }
        protected override Class_MyByteArray OutCommand {
            get {
                // The unit flag is "00" for Class_DateTimeUnit.Second and "01" for any other unit.
                string comm =
                    (SetParameter.ReservedInterval.Unit_ == Class_DateTimeUnit.Second)
                    ? "00" : "01";
                comm += Tools.GetTwoByteHexString(SetParameter.ReservedInterval.Value_);
                comm += Tools.GetTwoByteHexString(CH + 1);
                return ("16 " + comm + "\r");
            }
        }
        protected override Class_ListMyByteArray Res_Header {
            get { return new Class_ListMyByteArray() + "16\r"; }
        }
        protected override void Execution() {
            try {
                if (ReceivedDataType != ENUM_ReceivedDataType.Normal) return;
                BaseParameter.Status_ = Class_ParameterStat.ACL100CTH_SET_START;
                BaseParameter.ReservedInterval.Unit_ = SetParameter.ReservedInterval.Unit_;
                BaseParameter.ReservedInterval.Value_ = SetParameter.ReservedInterval.Value_;
            } catch (Exception) { } finally {
                CompletedFlag = true;
            }
        }
    }
    /// <summary>
    /// Command with no arguments; a Normal reply sets BaseParameter.Status_ to CL500TH_REC_STOP.
    /// </summary>
    internal class CommandACL100CTH_17 : Class_OneCommunicationParameter {
        static public Class_OneCommunicationParameter
            GetCommand_(Class_LogStickParameter baseParameter) {
            try {
                return new CommandACL100CTH_17(baseParameter);
            } catch (Exception) { }
            return null;
        }
        public CommandACL100CTH_17(Class_LogStickParameter baseParameter)
            : base(baseParameter) {
        }
        /// <summary>
        /// Overrides the timeout interval with 10000 and the timeout count limit with 3; the base
        /// class decides how these are applied.
        /// </summary>
        protected override int TimeOutInterval {
            get {
                return 10000;
            }
        }
        protected override int TimeOutCountLimit {
            get {
                return 3;
            }
        }
        protected override Class_MyByteArray OutCommand {
            get { return ("17 " + "\r"); }
        }
        protected override Class_ListMyByteArray Res_Header {
            get { return new Class_ListMyByteArray() + "17 "; }
        }
        protected override void Execution() {
            try {
                if (ReceivedDataType != ENUM_ReceivedDataType.Normal) return;
                BaseParameter.Status_ = Class_ParameterStat.CL500TH_REC_STOP;
            } catch (Exception) { } finally {
                CompletedFlag = true;
            }
        }
    }
    /// <summary>
    /// Downloads stored multichannel records for the point range named in the command and decodes
    /// eight six-digit hex values per record.
    /// </summary>
    internal class CommandACL100CTH_21 : Class_OneCommunicationParameter {
        /// <summary>
        /// Index into BaseParameter.DownLoadData whose DataCount gives the timestamp offset of the
        /// decoded records.
        /// </summary>
        private int DataIndexCurrent;

        /// <summary>
        /// Returns null when RecPoint is 0 or less. With LoopCount 0 or less the range is
        /// 1..RecPoint. Otherwise the range runs from EndPoint+1 to RecMaxPoint first, then 1 to
        /// EndPoint. Example: RecMaxPoint 250 and EndPoint 30 give chunks 31-130, 131-230, 231-250,
        /// then 1-30.
        /// </summary>
        static public Class_AllCommunicationParameter Get_Communication_Parameter(
                            Class_LogStickParameter baseParameter, int data_index_current) {
            Class_AllCommunicationParameter ret = null;
            if (baseParameter.RecCondition.RecPoint <= 0) return null;

            if (baseParameter.RecCondition.LoopCount <= 0)
                ret = Get_OneSetCommunication_Parameter(
                    baseParameter, 1, baseParameter.RecCondition.RecPoint, data_index_current);
            else {
                ret = Get_OneSetCommunication_Parameter(
                  baseParameter,
                  baseParameter.RecCondition.EndPoint + 1,
                  baseParameter.RecCondition.RecMaxPoint, data_index_current);
                ret += Get_OneSetCommunication_Parameter(
                    baseParameter, 1, baseParameter.RecCondition.EndPoint, data_index_current);
            }
            return ret;
        }

        /// <summary>
        /// Splits OneSetStart..OneSetEnd into commands of at most 100 points each, so 1..250 gives
        /// 1-100, 101-200 and 201-250. Returns null when the start is already past the end, as when
        /// EndPoint is 0 in the second set.
        /// </summary>
        private static Class_AllCommunicationParameter Get_OneSetCommunication_Parameter(
            Class_LogStickParameter baseParameter, int OneSetStart, int OneSetEnd,
                 int data_index_current) {
            Class_AllCommunicationParameter ret = null;
            int position = OneSetStart;
            while (position <= OneSetEnd) {
                if (ret == null) ret = new Class_AllCommunicationParameter();
                int endpoint = position + 99;
                if (endpoint > OneSetEnd) endpoint = OneSetEnd;
                ret += GetCommand_(baseParameter, position, endpoint, data_index_current);
                position = endpoint + 1;
            }
            return ret;
        }

        /// <summary>
        /// Accepts a reply only if the base check passes and the reply has exactly DownloadCount
        /// entries. Entries are counted after the three-character header, with carriage returns
        /// dropped and empty entries skipped.
        /// </summary>
        protected override bool ResHeaderFooterCheck(Interface_CommunicationPort CommunicationPort) {
            if (!base.ResHeaderFooterCheck(CommunicationPort)) return false;
            return InCommand.String_.Substring(3)
                .Replace("\r", "")
                .Split(rhfc_sepa, StringSplitOptions.RemoveEmptyEntries).Length == DownloadCount;
        }
        protected override int TimeOutCountLimit { get { return 10; } }

        readonly char[] rhfc_sepa = ",".ToCharArray();


        public CommandACL100CTH_21(Class_LogStickParameter baseParameter, int data_index_current)
            : base(baseParameter) {
            DataIndexCurrent = data_index_current;
        }
        /// <summary>
        /// Inclusive point count of this chunk: StartNum_ 101 and EndNum_ 200 give 200 - 100 = 100.
        /// </summary>
        int DownloadCount { get { return (EndNum_ - (StartNum_ - 1)); } }

        private int StartNum_;
        private int EndNum_;

        static private Class_OneCommunicationParameter
            GetCommand_(Class_LogStickParameter baseParameter, int start_, int end_,
                 int data_index_current) {
            try {
                return new CommandACL100CTH_21(baseParameter, data_index_current) {
                    StartNum_ = start_,
                    EndNum_ = end_,
                };
            } catch (Exception) { }
            return null;
        }
        protected override Class_MyByteArray OutCommand {
            get {
                // Start and end each go out as four uppercase hex digits with no separator, so 101
                // to 200 becomes "21 006500C8" followed by a carriage return.
                string comm = StartNum_.ToString("X4");
                string end = EndNum_.ToString("X4");
                return ("21 " + comm + end + "\r");
            }
        }
        protected override Class_ListMyByteArray Res_Header {
            get { return new Class_ListMyByteArray() + "21 "; }
        }
        protected override void Execution() {
            try {
                if (ReceivedDataType != ENUM_ReceivedDataType.Normal) return;
                string receive_str = InCommand.String_;
                receive_str = receive_str.Substring(3);
                receive_str = receive_str.Replace("\r", "");
                Class_ACL100CTHReadDataList datas = GetDataList(receive_str);

                // A null list means the entry count or format did not match and is flagged
                // DataError. Any exception during parsing or adding also becomes DataError, and
                // completion is still set in finally.
                if (datas == null) { ReceivedDataType = ENUM_ReceivedDataType.DataError; return; }
                if (datas.Count != DownloadCount) return;
                // Each record is handed to Class_ACL100CTHModule.ACL100CTHAddOneData_ACM together
                // with the eight-channel correction values and the download store.
                foreach (var data in datas)
                    Class_ACL100CTHModule.ACL100CTHAddOneData_ACM(
                        BaseParameter.CorrectionValue8ch, BaseParameter.DownLoadData, data);
            } catch (Exception) { ReceivedDataType = ENUM_ReceivedDataType.DataError; } finally {
                CompletedFlag = true;
            }
        }

        protected Class_ACL100CTHReadDataList GetDataList(string para) {
            string[] sep = { "," };
            // Empty entries are kept by this split and removed by the filter below, which also
            // drops any entry that is not exactly 48 characters, eight channels of six hex digits.
            string[] str = para.Split(sep, StringSplitOptions.None);
            var strs = new List<string>();
            foreach (var s in str)
                if (s != "" && s.Length == 48) strs.Add(s);
            // A count different from DownloadCount rejects the whole chunk rather than keeping
            // part of it.
            if (strs.Count != DownloadCount) return null;

            var recs = new Class_ACL100CTHReadDataList();
            // Timestamps continue from the DataCount the target entry holds when this reply is
            // parsed, not from StartNum_. With DataCount 200 and Interval.Sec 60, the first record
            // is RecdataFirstDateTime plus 12000 seconds, and each later record adds 60.
            int dat_cnt = BaseParameter.DownLoadData[DataIndexCurrent].DataCount;
            for (int i = 0; i < strs.Count; i++) {
                var a_value_rec = new Class_OneACL100CTHReadData();
                a_value_rec.ReadDateTime = BaseParameter.RecCondition.RecdataFirstDateTime
                    .AddSeconds(BaseParameter.RecCondition.Interval.Sec * (dat_cnt++));
                for (int j = 0; j < 8; j++) {
                    // Channel j occupies characters 6j to 6j+5, so "00012C" parses to 300.
                    string data_15 = strs[i].Substring(j * 6, 6);
                    a_value_rec.SenACM[j] = Convert.ToInt32(data_15, 16);
                }
                a_value_rec.DataType = ENUM_DataListRowType.Value;
                recs += a_value_rec;
            }
            if (recs.Count == 0) return null;
            return recs;
        }
    }
    /// <summary>
    /// Same chunked download as command 21, but each record is eight hex digits carrying one
    /// temperature and one humidity value.
    /// </summary>
    internal class CommandACL100CTH_24 : Class_OneCommunicationParameter {
        private int DataIndexTemperature;
        private int DataIndexHumidity;
        /// <summary>
        /// Chooses ranges exactly as command 21 does and passes both data indexes to every chunk.
        /// </summary>
        static public Class_AllCommunicationParameter Get_Communication_Parameter(
                            Class_LogStickParameter baseParameter,
                                  int data_index_temperature, int data_index_humidity) {
            Class_AllCommunicationParameter ret = null;
            if (baseParameter.RecCondition.RecPoint <= 0) return null;

            if (baseParameter.RecCondition.LoopCount <= 0)
                ret = Get_OneSetCommunication_Parameter(
                    baseParameter, 1, baseParameter.RecCondition.RecPoint,
                    data_index_temperature, data_index_humidity);
            else {
                ret = Get_OneSetCommunication_Parameter(
                  baseParameter,
                  baseParameter.RecCondition.EndPoint + 1,
                  baseParameter.RecCondition.RecMaxPoint,
                  data_index_temperature, data_index_humidity);
                ret += Get_OneSetCommunication_Parameter(
                    baseParameter, 1, baseParameter.RecCondition.EndPoint,
                    data_index_temperature, data_index_humidity);
            }
            return ret;
        }

        /// <summary>
        /// Builds commands of at most 100 points each, as in command 21, and returns null for an
        /// empty range.
        /// </summary>
        private static Class_AllCommunicationParameter Get_OneSetCommunication_Parameter(
            Class_LogStickParameter baseParameter, int OneSetStart, int OneSetEnd,
            int data_index_temperature, int data_index_humidity) {
            Class_AllCommunicationParameter ret = null;
            int position = OneSetStart;
            while (position <= OneSetEnd) {
                if (ret == null) ret = new Class_AllCommunicationParameter();
                int endpoint = position + 99;
                if (endpoint > OneSetEnd) endpoint = OneSetEnd;
                ret += GetCommand_(
                    baseParameter, position, endpoint,
                    data_index_temperature, data_index_humidity);
                position = endpoint + 1;
            }
            return ret;
        }

        /// <summary>
        /// Same entry-count check as command 21, applied to the temperature and humidity reply.
        /// </summary>
        protected override bool ResHeaderFooterCheck(Interface_CommunicationPort CommunicationPort) {
            if (!base.ResHeaderFooterCheck(CommunicationPort)) return false;
            return InCommand.String_.Substring(3)
                .Replace("\r", "")
                .Split(rhfc_sepa, StringSplitOptions.RemoveEmptyEntries).Length == DownloadCount;
        }
        protected override int TimeOutCountLimit { get { return 10; } }

        readonly char[] rhfc_sepa = ",".ToCharArray();

        public CommandACL100CTH_24(Class_LogStickParameter baseParameter,
                                        int data_index_temperature, int data_index_humidity)
            : base(baseParameter) {
            DataIndexTemperature = data_index_temperature;
            DataIndexHumidity = data_index_humidity;
        }

        int DownloadCount { get { return (EndNum_ - (StartNum_ - 1)); } }

        private int StartNum_;
        private int EndNum_;

        static private Class_OneCommunicationParameter
            GetCommand_(Class_LogStickParameter baseParameter, int start_, int end_,
                                        int data_index_temperature, int data_index_humidity) {
            try {
                return new CommandACL100CTH_24(
                    baseParameter, data_index_temperature, data_index_humidity) {
                    StartNum_ = start_,
                    EndNum_ = end_,
                };
            } catch (Exception) { }
            return null;
        }
        protected override Class_MyByteArray OutCommand {
            get {
                string comm = StartNum_.ToString("X4");
                string end = EndNum_.ToString("X4");
                // Formatted like command 21 with code "24", start and end as four hex digits each.
                return ("24 " + comm + end + "\r");
            }
        }
        protected override Class_ListMyByteArray Res_Header {
            get { return new Class_ListMyByteArray() + "24 "; }
        }
        protected override void Execution() {
            try {
                if (ReceivedDataType != ENUM_ReceivedDataType.Normal) return;
                string receive_str = InCommand.String_;
                receive_str = receive_str.Substring(3);
                receive_str = receive_str.Replace("\r", "");
                Class_ACL100CTHReadDataList datas = GetDataList(receive_str);

                if (datas == null) { ReceivedDataType = ENUM_ReceivedDataType.DataError; return; }
                if (datas.Count != DownloadCount) return;
                // Records are passed to ACL100CTHAddOneData_TH_SHT3x with the correction values
                // and the download store.
                foreach (var data in datas)
                    Class_ACL100CTHModule.ACL100CTHAddOneData_TH_SHT3x(
                        BaseParameter.CorrectionValue8ch,
                        BaseParameter.DownLoadData, data);
            } catch (Exception) { ReceivedDataType = ENUM_ReceivedDataType.DataError; } finally {
                CompletedFlag = true;
            }
        }

        /// <summary>
        /// Keeps only entries of exactly 8 characters and rejects the chunk with null if their
        /// count differs from DownloadCount.
        /// </summary>
        Class_ACL100CTHReadDataList GetDataList(string para) {
            string[] sep = { "," };
            string[] str = para.Split(sep, StringSplitOptions.None);
            var strs = new List<string>();
            foreach (var s in str)
                if (s != "" && s.Length == 8) strs.Add(s);
            if (strs.Count != DownloadCount) return null;

            var recs = new Class_ACL100CTHReadDataList();
            // Timestamps offset from the DataCount of the DataIndexTemperature entry, using the
            // same arithmetic as command 21.
            int dat_cnt = BaseParameter.DownLoadData[DataIndexTemperature].DataCount;
            for (int i = 0; i < strs.Count; i++) {
                var a_value_rec = new Class_OneACL100CTHReadData();
                a_value_rec.ReadDateTime = BaseParameter.RecCondition.RecdataFirstDateTime
                    .AddSeconds(BaseParameter.RecCondition.Interval.Sec * (dat_cnt++));
                // Characters 0-3 give temperature and 4-7 humidity as raw hex integers, so
                // "0A1F1388" yields 2591 and 5000.
                a_value_rec.SenTemp = Convert.ToInt32(strs[i].Substring(0, 4), 16);
                a_value_rec.SenHumi = Convert.ToInt32(strs[i].Substring(4, 4), 16);
                a_value_rec.DataType = ENUM_DataListRowType.Value;
                recs += a_value_rec;
            }
            if (recs.Count == 0) return null;
            return recs;
        }
    }
    /// <summary>
    /// Reads one value into SenTemp of the object given to GetCommand_. It is built with a null
    /// BaseParameter, so the caller reads the result from its own object.
    /// </summary>
    internal class CommandACL100CTH_31 : Class_OneCommunicationParameter {
        /// <summary>
        /// Reading object owned by the caller and written to on a Normal reply.
        /// </summary>
        private Class_OneACL100CTHReadData __SenData;

        static public Class_OneCommunicationParameter GetCommand_(
            Class_OneACL100CTHReadData SenData) {
            try {
                return new CommandACL100CTH_31(null) {
                    __SenData = SenData
                };
            } catch (Exception) { }
            return null;
        }

        public CommandACL100CTH_31(Class_LogStickParameter baseParameter)
            : base(baseParameter) {
        }
        /// <summary>
        /// Rejects a reply whose text after the three-character header, with carriage returns
        /// removed, does not parse as a hex Int32. Execution then only receives replies that parse.
        /// </summary>
        protected override bool ResHeaderFooterCheck(Interface_CommunicationPort CommunicationPort) {
            if (!base.ResHeaderFooterCheck(CommunicationPort)) return false;
            string receive_str = InCommand.String_;
            receive_str = receive_str.Substring(3);
            receive_str = receive_str.Replace("\r", "");
            try {
                Convert.ToInt32(receive_str, 16);
            } catch { return false; }
            return true;
        }
        protected override int TimeOutCountLimit { get { return 10; } }

        protected override Class_MyByteArray OutCommand {
            get { return ("31 " + "\r"); }
        }
        protected override Class_ListMyByteArray Res_Header {
            get { return new Class_ListMyByteArray() + "31 "; }
        }
        protected override void Execution() {
            try {
                if (ReceivedDataType != ENUM_ReceivedDataType.Normal) return;
                string receive_str = InCommand.String_;
                receive_str = receive_str.Substring(3);
                receive_str = receive_str.Replace("\r", "");
                __SenData.SenTemp = Convert.ToInt32(receive_str, 16);
            } catch (Exception) { } finally {
                CompletedFlag = true;
            }
        }
    }
    /// <summary>
    /// Same as command 31, but the parsed value is stored in SenHumi.
    /// </summary>
    internal class CommandACL100CTH_32 : Class_OneCommunicationParameter {
        private Class_OneACL100CTHReadData __SenData;

        static public Class_OneCommunicationParameter GetCommand_(
            Class_OneACL100CTHReadData SenData) {
            try {
                return new CommandACL100CTH_32(null) {
                    __SenData = SenData
                };
            } catch (Exception) { }
            return null;
        }

        public CommandACL100CTH_32(Class_LogStickParameter baseParameter)
            : base(baseParameter) {
        }
        protected override bool ResHeaderFooterCheck(Interface_CommunicationPort CommunicationPort) {
            if (!base.ResHeaderFooterCheck(CommunicationPort)) return false;
            string receive_str = InCommand.String_;
            receive_str = receive_str.Substring(3);
            receive_str = receive_str.Replace("\r", "");
            try {
                Convert.ToInt32(receive_str, 16);
            } catch { return false; }
            return true;
        }
        protected override int TimeOutCountLimit { get { return 10; } }

        protected override Class_MyByteArray OutCommand {
            get { return ("32 " + "\r"); }
        }
        protected override Class_ListMyByteArray Res_Header {
            get { return new Class_ListMyByteArray() + "32 "; }
        }
        protected override void Execution() {
            try {
                if (ReceivedDataType != ENUM_ReceivedDataType.Normal) return;
                string receive_str = InCommand.String_;
                receive_str = receive_str.Substring(3);
                receive_str = receive_str.Replace("\r", "");
                __SenData.SenHumi = Convert.ToInt32(receive_str, 16);
            } catch (Exception) { } finally {
                CompletedFlag = true;
            }
        }
    }
    /// <summary>
    /// Reads eight six-digit hex values into SenACM of the caller's object. It adds no reply check
    /// beyond the base one, so a reply too short for all eight fields throws inside Substring and
    /// leaves the later channels unchanged.
    /// </summary>
    internal class CommandACL100CTH_33 : Class_OneCommunicationParameter {
        private Class_OneACL100CTHReadData __SenData;

        static public Class_OneCommunicationParameter GetCommand_(
            Class_OneACL100CTHReadData SenData) {
            try {
                return new CommandACL100CTH_33(null) {
                    __SenData = SenData
                };
            } catch (Exception) { }
            return null;
        }

        public CommandACL100CTH_33(Class_LogStickParameter baseParameter)
            : base(baseParameter) {
        }
        /// <summary>
        /// Overrides the timeout interval with 60000 for this command.
        /// </summary>
        protected override int TimeOutInterval {
            get {
                return 60000;
            }
        }
        protected override Class_MyByteArray OutCommand {
            get { return ("33 " + "\r"); }
        }
        protected override Class_ListMyByteArray Res_Header {
            get { return new Class_ListMyByteArray() + "33 "; }
        }
        protected override void Execution() {
            try {
                if (ReceivedDataType != ENUM_ReceivedDataType.Normal) return;
                string receive_str = InCommand.String_;
                receive_str = receive_str.Substring(3);
                receive_str = receive_str.Replace("\r", "");
                // Channel i uses characters 6i to 6i+5, so all eight channels need 48 characters.
                for (int i = 0; i < 8; i++) {
                    string dat_1 = receive_str.Substring(i * 6, 6);
                    __SenData.SenACM[i] = Convert.ToInt32(dat_1, 16);
                }
            } catch (Exception) { } finally {
                CompletedFlag = true;
            }
        }
    }
    /// <summary>
    /// Reads the humidity correction pair into CorrectionValue8ch.CV_HUMI, using the parser on
    /// command 71.
    /// </summary>
    internal class CommandACL100CTH_61 : Class_OneCommunicationParameter {
        static public Class_OneCommunicationParameter GetCommand_(
            Class_LogStickParameter baseParameter) {
            try {
                return new CommandACL100CTH_61(baseParameter);
            } catch (Exception) { }
            return null;
        }
        public CommandACL100CTH_61(Class_LogStickParameter baseParameter)
            : base(baseParameter) {
        }

        protected override Class_MyByteArray OutCommand {
            get { return ("61 " + "\r"); }
        }
        protected override Class_ListMyByteArray Res_Header {
            get { return new Class_ListMyByteArray() + "61 "; }
        }
        protected override void Execution() {
            try {
                if (ReceivedDataType != ENUM_ReceivedDataType.Normal) return;
                string receive_str = InCommand.String_;
                receive_str = receive_str.Substring(3);
                receive_str = receive_str.Replace("\r", "");
                CommandACL100CTH_71
                    .InCommand_GetCV_One(
                        receive_str, BaseParameter.CorrectionValue8ch.CV_HUMI);
            } catch (Exception) { } finally {
                CompletedFlag = true;
            }
        }
    }

    /// <summary>
    /// Same as command 61, but the pair is stored in CorrectionValue8ch.CV_TEMP.
    /// </summary>
    internal class CommandACL100CTH_63 : Class_OneCommunicationParameter {
        static public Class_OneCommunicationParameter
            GetCommand_(Class_LogStickParameter baseParameter) {
            try {
                return new CommandACL100CTH_63(baseParameter);
            } catch (Exception) { }
            return null;
        }
        public CommandACL100CTH_63(Class_LogStickParameter baseParameter)
            : base(baseParameter) {
        }

        protected override Class_MyByteArray OutCommand {
            get { return ("63 " + "\r"); }
        }
        protected override Class_ListMyByteArray Res_Header {
            get { return new Class_ListMyByteArray() + "63 "; }
        }
        protected override void Execution() {
            try {
                if (ReceivedDataType != ENUM_ReceivedDataType.Normal) return;
                string receive_str = InCommand.String_;
                receive_str = receive_str.Substring(3);
                receive_str = receive_str.Replace("\r", "");
                CommandACL100CTH_71
                    .InCommand_GetCV_One(
                        receive_str, BaseParameter.CorrectionValue8ch.CV_TEMP);
            } catch (Exception) { } finally {
                CompletedFlag = true;
            }
        }
    }
    /// <summary>
    /// Reads the first correction pair, ACM1, of one channel.
    /// </summary>
    internal class CommandACL100CTH_71 : Class_OneCommunicationParameter {
        int CH;
        static public Class_OneCommunicationParameter GetCommand_(
            Class_LogStickParameter baseParameter, int ch) {
            try {
                return new CommandACL100CTH_71(baseParameter) {
                    CH = ch
                };
            } catch (Exception) { }
            return null;
        }
        public CommandACL100CTH_71(Class_LogStickParameter baseParameter)
            : base(baseParameter) {
        }

        protected override Class_MyByteArray OutCommand {
            // CH is zero-based and is sent as two uppercase hex digits of CH + 1, so CH 9 sends
            // "71 0A".
            get { return ("71 " + (CH + 1).ToString("X2") + "\r"); }
        }
        protected override Class_ListMyByteArray Res_Header {
            get { return new Class_ListMyByteArray() + "71 "; }
        }
        protected override void Execution() {
            try {
                if (ReceivedDataType != ENUM_ReceivedDataType.Normal) return;
                string receive_str = InCommand.String_;
                receive_str = receive_str.Substring(3);
                receive_str = receive_str.Replace("\r", "");
                InCommand_GetCV_One(receive_str, BaseParameter.CorrectionValue8ch.ACM(CH).ACM1);
            } catch (Exception) { } finally {
                CompletedFlag = true;
            }
        }

        /// <summary>
        /// Parses a reply holding two four-hex-digit fields, slope then intercept, after removing
        /// carriage returns and spaces. Returns false and leaves cv_ untouched unless exactly 8
        /// characters remain. Each field is scaled by its own decimal-place count, so "00640000"
        /// with two slope decimals gives slope 1.00 and intercept 0.
        /// </summary>
        static public bool InCommand_GetCV_One(string Comm, Class_CV_One cv_) {
            string mojiretsu = Comm;
            mojiretsu = mojiretsu.Replace("\r", "");
            mojiretsu = mojiretsu.Replace(" ", "");
            // 2バイト×2(Slope & Intercept)
            // 1バイト = 2文字 なので4文字が1セットになっているはず。
            if (mojiretsu.Length != 8) return false;
            string pieces = "";
            double[] value = new double[2];
            for (int i = 0; i <= 1; i++) {
                //文字列を切り出し
                pieces = mojiretsu.Substring(0, 4);
                //使われた分を切り取る
                mojiretsu = (mojiretsu.Substring(4, mojiretsu.Length - 4));
                if (i == 0)
                    value[i] = ConvCVValue(pieces, cv_.CV_Slope_DecimalPlace);
                else
                    value[i] = ConvCVValue(pieces, cv_.CV_Intercept_DecimalPlace);
            }
            // Both values are written only after both fields have been converted. A non-hex digit
            // throws from ConvCVValue before cv_ changes.
            cv_.CV_Slope = value[0];
            cv_.CV_Intercept = value[1];
            return true;
        }

        /// <summary>
        /// Reads the field as a signed 16-bit number divided by 10^decimal_place: any value above
        /// 0x7FFF/scale has 65536/scale subtracted. With 2 places, "FFFF" is 655.35, which is above
        /// 327.67, so it becomes -(655.36 - 655.35) = -0.01; "0064" stays 1.00.
        /// </summary>
        static double ConvCVValue(string valstr, int decimal_place) {
            double scale = System.Math.Pow(10d, decimal_place);
            double boader = (double)(0x7FFF / scale);
            // 0x1000 * 16 is 65536, the full 16-bit range, divided by the same scale as the value.
            double to_hex = (double)(0x1000 / scale) * 16;
            double value = (double)(System.Convert.ToInt64(valstr.Replace("\r", "").Replace(" ", ""), 16) / scale);
            if (value > boader) value = -(to_hex - value);
            return value;
        }
    }
    /// <summary>
    /// Same as command 71, but the pair is stored in ACM2 of the channel.
    /// </summary>
    internal class CommandACL100CTH_73 : Class_OneCommunicationParameter {
        int CH;
        static public Class_OneCommunicationParameter GetCommand_(
            Class_LogStickParameter baseParameter, int ch) {
            try {
                return new CommandACL100CTH_73(baseParameter) {
                    CH = ch
                };
            } catch (Exception) { }
            return null;
        }
        public CommandACL100CTH_73(Class_LogStickParameter baseParameter)
            : base(baseParameter) {
        }

        protected override Class_MyByteArray OutCommand {
            get { return ("73 " + (CH + 1).ToString("X2") + "\r"); }
        }
        protected override Class_ListMyByteArray Res_Header {
            get { return new Class_ListMyByteArray() + "73 "; }
        }
        protected override void Execution() {
            try {
                if (ReceivedDataType != ENUM_ReceivedDataType.Normal) return;
                string receive_str = InCommand.String_;
                receive_str = receive_str.Substring(3);
                receive_str = receive_str.Replace("\r", "");
                CommandACL100CTH_71.InCommand_GetCV_One(
                    receive_str, BaseParameter.CorrectionValue8ch.ACM(CH).ACM2);
            } catch (Exception) { } finally {
                CompletedFlag = true;
            }
        }
    }
}
