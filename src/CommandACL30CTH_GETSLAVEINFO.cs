/*
 * Reads a status record for each of 20 slave channels from the master and fills the matching Slave
 * entries of the shared master parameter. The reply body is split on tabs into exactly 20 records,
 * and each record goes to SetOnePara. SetOnePara splits a record on commas into NAME_value fields,
 * picks the slave from the CH field, and decodes the other fields into that slave's settings,
 * battery levels and correction values. It marks the slave as read only if every field parses.
 * CompletedFlag is set on every exit of Execution.
 */
namespace QuaveZa
{
    internal class CommandACL30CTH_GETSLAVEINFO : Class_MasterCommunicationParameter
    {
        /// <summary>
        /// Any exception thrown while constructing is swallowed and null is returned, so callers
        /// must check for null.
        /// </summary>
        public static new Class_MasterCommunicationParameter GetCommand_(Class_WirelessMasterParameter baseParameter)
        {
            try
            {
                return (new CommandACL30CTH_GETSLAVEINFO(baseParameter));
            }
            catch (System.Exception)
            {
            }
            return null;
        }

        public CommandACL30CTH_GETSLAVEINFO(Class_WirelessMasterParameter baseParameter) : base(baseParameter)
        {
        }

        protected override int TimeOutCountLimit
        {
            get { return 2; }
        }

        protected override int TimeOutInterval
        {
            get { return 500; }
        }

        protected override Class_MyByteArray OutCommand
        {
            get { return "GETSLAVEINFO\r"; }
        }

        protected override Class_ListMyByteArray Res_Header
        {
            get { return new Class_ListMyByteArray() + "GETSLAVEINFO "; }
        }

        public static string pdf_model_name { get; private set; }

        protected override void Execution()
        {

            try
            {
                    #region Error Case

                    // A status other than Normal skips all records and leaves every slave
                    // unchanged.
                    if (this.ReceivedDataType != ENUM_ReceivedDataType.Normal) return;

                    #endregion

                    #region Real Process : Response Message Length Check

                    #endregion

                    #region Real Process : Get Content

                    //--------------------------------------------------------------Get Value
                    string inCommand = this.InCommand.String_;
                    
                    // Removes the "GETSLAVEINFO " header wherever it occurs before the records are
                    // split.
                    for (int count = 0; count < this.Res_Header.Count;count++)
                    {
                        inCommand = inCommand.Replace((string)this.Res_Header[count], "");
                    }

                    inCommand = inCommand.Replace("\n", "");
                    inCommand = inCommand.Replace("\r","");
                    // Records are tab-separated; RemoveEmptyEntries means consecutive tabs do not
                    // add empty records.
                    string[] res = inCommand.Split(new string[]{"\t"},System.StringSplitOptions.RemoveEmptyEntries);
                    
                    // Exactly 20 records are required; any other count rejects the whole reply
                    // before any slave is touched.
                    if (res.Length != 20)
                    {
                        this.ReceivedDataType = ENUM_ReceivedDataType.DataError;
                        return;
                    }
                    
                    for (int c = 0; c < 20; c++)
	                {
                        // Records are applied in order. An exception escaping SetOnePara lands in
                        // the outer catch and stops the remaining records.
                        this.SetOnePara(res[c]);
	                }
                    
                    //--------------------------------------------------------------Get Value

                    #endregion

                    #region Real Process : Response Message Filter Check 

                    #endregion
                }
                #region Exception
                catch (System.Exception)
                {
                }
                finally
                {
                    // Completion is flagged on every path, including the count rejection.
                    this.CompletedFlag = true;
                }
                #endregion
        }

        /// <summary>
        /// Applies one comma-separated record such as "CH_3,RSSI_2A,..." to a slave. The slave is
        /// chosen by the CH field, so CH must come before the other fields; a field read before any
        /// CH fails on the null slave, and the loop skips it. A parse failure after the slave is
        /// known clears InfoReadFlag and RecCondition.ReadFlag and stops. Only a record whose
        /// fields all parse sets both flags true.
        /// </summary>
        private void SetOnePara(string comm_res)
        {
            Class_LogStickParameter slave = null;
            string[] res = comm_res.Split(new string[]{","},System.StringSplitOptions.RemoveEmptyEntries);
            // Records with fewer than five fields are ignored entirely, and no slave flags change.
            if (res.Length < 5) return;

            for (int j = 0; j < res.Length; j++)
            {
                // Only the part before the first underscore and the part between the first and
                // second underscores are used, so "RN_A_B" stores the name "A".
                string[] res2 = res[j].Split(new string[]{"_"},System.StringSplitOptions.RemoveEmptyEntries);
                // A field without "_" or with an empty value is read with an empty value.
                string para = res2.Length > 0 ? res2[0] : "";
                
                #region Res 2
                string value = res2.Length > 1 ? res2[1] : "";
                int tempInt = 0;
                #endregion

                #region Set parameter Regular 
                try
                {
                    switch (para)
                    {
                        #region Basic
                        case "CH":
                            // CH is one-based: "CH_3" selects Slave[2]. A channel outside the list
                            // throws before any slave is chosen, so no flags are changed for that
                            // record.
                            slave = this.BaseParameter.Slave[System.Convert.ToInt32(value)-1];
                            break;
                        case "RSSI":
                            // RSSI is hexadecimal: "2A" gives 42.
                            slave.RSSI = System.Convert.ToInt32(value, 16);
                            break;
                        case "VER":
                            // The version is two hex digits, major then minor. "1A" gives 1 +
                            // 10/100 = 1.10; a value shorter than two characters throws.
                            string VERH = value.Substring(0, 1);
                            string VERL = value.Substring(1, 1);

                            slave.HardInfomation.Version_ = System.Convert.ToInt32(VERH, 16) + (System.Convert.ToInt32(VERL, 16) / 100m);
                            break;
                        #endregion

                        #region Parameter
                        case "RN":
                            slave.RecognitionName = value;
                            break;
                        case "SDT":
                            // Convert.ToDateTime parses with the current culture's date format.
                            slave.RecCondition.RecStartDateTime = System.Convert.ToDateTime(value);
                            break;
                        case "RP":
                            // Hexadecimal, as are RC, WC, DC and LI below; "0A" gives 10.
                            slave.RecCondition.EndPoint = System.Convert.ToInt32(value, 16);
                            break;
                        case "RC":
                            slave.RecCondition.ACMCount.Rainfall = System.Convert.ToInt32(value, 16);
                            break;
                        case "WC":
                            slave.RecCondition.ACMCount.Wet = System.Convert.ToInt32(value, 16);
                            break;
                        case "DC":
                            slave.RecCondition.ACMCount.Drying = System.Convert.ToInt32(value, 16);
                            break;
                        case "LI":
                            slave.RecCondition.Interval.Value_ = System.Convert.ToInt32(value, 16);
                            break;
                        #endregion

                        #region Battery
                        case "VI":
                            tempInt = System.Convert.ToInt32(value, 16);
                            // Battery counts are hex and converted with the Class_ACL20CTHModule
                            // helpers, not the ACL30 module.
                            slave.BatteryLevel_Internal = Class_ACL20CTHModule.GetInternalBatteryVoltage(tempInt);
                            break;
                        case "VM":
                            tempInt = System.Convert.ToInt32(value, 16);
                            slave.BatteryLevel = Class_ACL20CTHModule.GetExternalBatteryVoltage(tempInt);
                            break;
                        #endregion

                        #region Correction Value
                        case "CVA1":
                            // Each correction value field is decoded by the shared helper into the
                            // matching ACM, TEMP or HUMI object of the slave.
                            CommandACL10CTH_71.InCommand_GetCV_One(value, slave.CorrectionValue.ACM1);
                            break;
                        case "CVA2":
                            CommandACL10CTH_71.InCommand_GetCV_One(value, slave.CorrectionValue.ACM2);
                            break;
                        case "CVA3":
                            CommandACL10CTH_71.InCommand_GetCV_One(value, slave.CorrectionValue.ACM3);
                            break;
                        case "CVA4":
                            CommandACL10CTH_71.InCommand_GetCV_One(value, slave.CorrectionValue.ACM4);
                            break;
                        case "CVA5":
                            CommandACL10CTH_71.InCommand_GetCV_One(value, slave.CorrectionValue.ACM5);
                            break;
                        case "CVT":
                            CommandACL10CTH_71.InCommand_GetCV_One(value, slave.CorrectionValue.TEMP);
                            break;
                        case "CVH":
                            CommandACL10CTH_71.InCommand_GetCV_One(value, slave.CorrectionValue.HUMI);
                            break;
                            #endregion
                    }
                }
                catch
                {
                    // If no slave has been chosen yet, the failure is ignored and the next field
                    // is read.
                    if (slave != null)
                    {
                        // A failure after the slave is known marks it unread and abandons the rest
                        // of this record.
                        slave.InfoReadFlag = slave.RecCondition.ReadFlag = false;
                        return;
                    }
                }
                #endregion
            }

            // Reached only when no field failed after a slave was chosen; a record with no CH
            // changes no flags.
            if (slave != null)
            {
                slave.InfoReadFlag = slave.RecCondition.ReadFlag = true;
            }
        }
    }
}
