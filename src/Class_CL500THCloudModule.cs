/*
 * Reads a CL500TH logger's state and records from the sakura.io data store through
 * Class_sakura_io, and turns them into information rows and a downloaded data set.
 * InfomationUpdate runs GetRecInfo (channel 64, then GetRecPoint on channel 0) and GetStatus
 * (channel 65, then the name on channel 69 and the counts on channel 70). The Readed flags and
 * properties these fill decide which Infomation rows appear. DataDownload repeats that update,
 * reads correction values from channels 66 to 69, pages through channel 0 and rebuilds
 * DownLoadData in record-number order. Each reader resets its own fields first and swallows
 * exceptions, so a failed read leaves defaults and a false flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using System.Drawing;

namespace QuaveZa {
	public class Class_CL500THCloudModule : Interface_CloudModule {
		Class_CL500THModule CL500THModule;

		/// <summary>
		/// Set only after a channel 64 value has been fully parsed; it gates GetRecPoint,
		/// DataDownload and the record rows of Infomation.
		/// </summary>
		bool RecInfoReaded = false;
		bool StatusReaded = false; 
		bool CorrectionValueReaded = false;

		/// <summary>
		/// True when either the recording info or the status could be read, so partial success
		/// still counts as read.
		/// </summary>
		public bool ParameterReaded { get { return RecInfoReaded || StatusReaded; } }

		string RecognitionName = "";

		public DateTime RecStartDateTime { get; set; }
		public Class_Interval Interval { get; set; }
		public int RecPoint { get; set; }
		public DateTime RecEndDateTime {
			get {
				// A record count of zero or less has no last record, so the zero DateTime is
				// returned. With Interval 10 minutes and RecPoint 3, the result is the start plus
				// 20 minutes, because the first record sits at the start time itself.
				if (RecPoint <= 0) return new DateTime();
				return RecStartDateTime.AddMinutes(Interval.Value_ * (RecPoint - 1));
			}
		}

		public DateTime StatusDateTime { get; set; }
		public decimal CloudVersion { get; set; }
		public decimal RadioFieldIntensity { get; set; }
		public decimal InternalBatteryVoltage { get; set; }
		public decimal ExternalBatteryVoltage { get; set; }

		public Class_ACMCount ACMCount { get; set; }
		public Class_CorrectionValue CorrectionValue { get; set; }
		public Class_AllData DownLoadData { get; set; }

		const int Index_Current = 0;      //電流入力
		const int Index_Temperature = 1;  //温度
		const int Index_Humidity = 2;     //湿度
		const int MeasuringDataTypeCount = 3;

		public const int MinimumDigit_ACM = -5;
		public const int MinimumDigit_TH = -2;

		#region データ表示用
		public void Form_DownloadData_Show() {
			// The form is only opened when the last download produced at least one row.
			if (DownLoadData.DataCount <= 0) return;
			CL500THModule.GetDataForm(DownLoadData).Show();
		}
		#endregion

		public Class_CL500THCloudModule() {
			CL500THModule = new Class_CL500THModule();
		}

		private string TempValueUnit {
			get {
				if (Class_LogStickSetting.FahrenheitEnabled) return "°F";
				else return "℃";
			}
		}

		bool BatteryOK { get { return ExternalBatteryVoltage > 2.5m; } }
		public bool InternalBatteryOK { get { return InternalBatteryVoltage > 4.5m; } }

		/// <summary>
		/// Replaces DownLoadData with the object GetNewAllData returns, so the rows DataDownload
		/// appends go to a new object, not to a previous download's data.
		/// </summary>
		private void RefreshDownloadData() {
			Class_DataInfomation info = new Class_DataInfomation();
			info.Title = "クラウド　ダウンロードデータ";
			info.RecognitionName = RecognitionName;
			info.ModelNeme = CL500THModule.MODEL_NAME;
			info.Version = CloudVersion.ToString("0.00");
			info.Interval = Interval;
			info.LoopCount = 0;
			info.RecStartDateTime = RecStartDateTime;
			DownLoadData = CL500THModule.GetNewAllData(info, CL500THModule.ValueUnit);
		}

		const string DateTimeFormat = "yyyy/MM/dd HH:mm:ss";

		/// <summary>
		/// The recording info is read before the status, so when both succeed StatusDateTime ends
		/// up holding the status upload time.
		/// </summary>
		public void InfomationUpdate(Class_CloudSettingOneParameter setting) {
			GetRecInfo(setting);
			GetStatus(setting);
			// When nothing could be read, the time is zeroed so the "time of information" row is
			// hidden instead of showing a stale time.
			if (!RecInfoReaded && !StatusReaded) StatusDateTime = new DateTime();
		}

		/// <summary>
		/// Resets the start time, interval and point count, then parses the first non-empty value
		/// on channel 64 (2 hex digits of interval minutes followed by a 14-digit yyyyMMddHHmmss
		/// start time).
		/// </summary>
		private void GetRecInfo(Class_CloudSettingOneParameter setting) {
			RecInfoReaded = false;
			RecStartDateTime = new DateTime();
			Interval = new Class_Interval(0, Class_DateTimeUnit.Minute);
			RecPoint = 0;
			try {
				string body = Class_sakura_io.GetDataStoreV1Channels(setting.Token, setting.Module, 10, ""
					, new int[] { 64 });
				if (body == "") return;

				List<string> blockList = Tools.GetRegex(body, "{", "}");
				for (int i = 0; i < blockList.Count; i++) {
					string val = Class_sakura_io.ExtractValueFromBlock(blockList[i]);
					if (val == "") continue;
					// A value that is too short ends the whole read with the flag still false,
					// rather than trying older blocks.
					if (val.Length < 16) return;

					StatusDateTime = Class_sakura_io.ExtractUploadDatetimeFromBlock(blockList[i]);

					string strInterval = val.Substring(0, 2);
					string strDateTime = val.Substring(2, 14);
					// For example, "0A" gives an interval of 10 minutes; the unit is always forced
					// to minutes.
					Interval.Value_ = Convert.ToInt32(strInterval, 16);
					Interval.Unit_ = Class_DateTimeUnit.Minute;
					string[] formats = { "yyyyMMddHHmmss" };
					RecStartDateTime = DateTime.ParseExact(strDateTime, formats
						, System.Globalization.DateTimeFormatInfo.InvariantInfo
						, System.Globalization.DateTimeStyles.None);
					RecInfoReaded = true;
					break;
				}
			} catch { }
			// GetRecPoint compares upload times against RecStartDateTime, so it can only run after
			// the start time has been parsed.
			if (RecInfoReaded) GetRecPoint(setting);
		}

		/// <summary>
		/// Resets the status values, then parses the first non-empty value on channel 65. The name
		/// and count reads that follow depend on StatusReaded and CloudVersion, so they must stay
		/// after this parse.
		/// </summary>
		private void GetStatus(Class_CloudSettingOneParameter setting) {
			StatusReaded = false;
			CloudVersion = decimal.Zero;
			RadioFieldIntensity = decimal.Zero;
			InternalBatteryVoltage = decimal.Zero;
			ExternalBatteryVoltage = decimal.Zero;
			try {
				string body = Class_sakura_io.GetDataStoreV1Channels(setting.Token, setting.Module, 10, ""
					, new int[] { 65 });
				if (body == "") return;

				List<string> blockList = Tools.GetRegex(body, "{", "}");
				for (int i = 0; i < blockList.Count; i++) {
					string val = Class_sakura_io.ExtractValueFromBlock(blockList[i]);
					if (val == "") continue;
					if (val.Length < 16) return;

					StatusDateTime = Class_sakura_io.ExtractUploadDatetimeFromBlock(blockList[i]);

					//バージョン
					string strV1 = val.Substring(0, 1);
					string strV2 = val.Substring(1, 1);
					// The first two hex digits are the major version and the hundredths; for
					// example "21" gives 2 + 1/100 = 2.01.
					decimal version = Convert.ToInt32(strV1, 16) + (decimal)Convert.ToInt32(strV2, 16) / 100;

					// Characters 6–7 hold the radio level, 8–11 the raw external battery value and
					// 12–15 the raw internal battery value, all in hex.
					int rfi = Convert.ToInt32(val.Substring(6, 2), 16);
					int extBat = Convert.ToInt32(val.Substring(8, 4), 16);
					int intBat = Convert.ToInt32(val.Substring(12, 4), 16);

					CloudVersion = version;
					RadioFieldIntensity = rfi;
					InternalBatteryVoltage = Class_ACL20CTHModule.GetInternalBatteryVoltage(intBat);
					ExternalBatteryVoltage = Class_ACL20CTHModule.GetExternalBatteryVoltage(extBat);

					StatusReaded = true;
					break;
				}
			} catch { }

			// Both are called even after a failed status read, but each one returns early when
			// StatusReaded is false.
			GetRecognitionName(setting);
			GetACMCount(setting);
		}

		/// <summary>
		/// Returns false when the recording info, the correction values or a positive point count
		/// is missing, or when an exception escapes the merge. Otherwise DownLoadData holds exactly
		/// RecPoint rows.
		/// </summary>
		public bool DataDownload(Class_CloudSettingOneParameter setting) {
			InfomationUpdate(setting);
			if (!RecInfoReaded) return false;

			GetCorrectionValue(setting);
			if (!CorrectionValueReaded) return false;

			if (RecPoint <= 0) return false;
			RefreshDownloadData();

			Class_ACL10CTHReadDataList tempList = new Class_ACL10CTHReadDataList();
			try {
				int get = RecPoint;
				// Each page request asks for at most 10000 records.
				if (get > 10000) get = 10000;

				string cursor = "";
				// i counts requested records, not received ones, and the loop also stops on an
				// empty body. For example, RecPoint 25000 gives get 10000 and pages at i = 0,
				// 10000 and 20000, because 30000 is not below 25010.
				for (int i = 0; i < RecPoint + 10; ) {
					string body = Class_sakura_io.GetDataStoreV1Channels(setting.Token, setting.Module, get, cursor, new int[] { 0 });
					if (body == "") break;
					List<string> blockList = Tools.GetRegex(body, "{", "}");
					// Block 0 of each page carries the cursor for the next page, so the records
					// start at index 1.
					cursor = Class_sakura_io.ExtractCursorFromBlock(blockList[0]);
					for (int j = 1; j < blockList.Count; j++) {
						try {
							DateTime dt = Class_sakura_io.ExtractUploadDatetimeFromBlock(blockList[j]);
							// Uploads older than the recording start belong to earlier recordings
							// and are skipped.
							if (dt.Ticks < RecStartDateTime.Ticks) {
								//記録開始日時よりも古い記録だ	//一致する記録が出てくるまで続ける
								continue;
							}
							string val = Class_sakura_io.ExtractValueFromBlock(blockList[j]);
							if (val == "") continue;
							Class_OneACL10CTHReadData oneData = GetOneCloudReadData(val);
							if (oneData == null) continue;
							tempList += oneData;
						} catch (Exception) { }
					}
					i += get;
				}

				//記録番号を探して回り、その記録番号の順番で取り出すことで、記録時間順

				tempList.Sort(delegate(Class_OneACL10CTHReadData a, Class_OneACL10CTHReadData b) {
					return a.Number - b.Number;
				});
				// searchNumber is the last record number already taken. The while loop skips
				// duplicates of it, so only the first copy of each number is used. For example,
				// with numbers [1,2,2,4] and RecPoint 4: slots 1 and 2 take their records, slot 3
				// skips the second 2 and sees 4, so it gets an empty record, and slot 4 takes
				// record 4.
				int searchNumber = 0;
				for (int i = 0, j = 0; j < RecPoint; j++) {
					//tempListの先頭要素の記録番号が、探している番号と合致するか、で決める
					int tempListNumber = i < tempList.Count ? tempList[i].Number : int.MinValue;
					//同じ番号の記録がtempリストにあれば、一番若いやつを取れば良い
					while (tempListNumber == searchNumber) {
						i++;	//一番若いやつ以外は使わない
						tempListNumber = i < tempList.Count ? tempList[i].Number : int.MinValue;
					}

					Class_OneACL10CTHReadData access = null;
					//次の番号の記録がtempリストにあれば、それを取れば良い
					if (tempListNumber == (j + 1)) {
						searchNumber = tempListNumber;
						access = tempList[i++];
					}
					else {
						//そうでなければ、なんとかする（記録抜け出力対策）
						access = new Class_OneACL10CTHReadData();
					}
					// Times come from the slot index, not from upload times, so gap-filling empty
					// records still land on their proper time.
					access.ReadDateTime = RecStartDateTime.AddMinutes(Interval.Value_ * j);
					Class_CL500THModule.ACL20CTHAddOneData(CorrectionValue, DownLoadData, access);
				}
				return true;
			} catch { }
			return false;
		}

		/// <summary>
		/// Takes the newest channel 0 record uploaded at or after the start time and sets RecPoint
		/// to its record index plus 1. It stays 0 when there is no such record or the read fails.
		/// </summary>
		private void GetRecPoint(Class_CloudSettingOneParameter setting) {
			RecPoint = 0;
			try {
				string body = Class_sakura_io.GetDataStoreV1Channels(setting.Token, setting.Module, 10, ""
					, new int[] { 0 });
				if (body == "") return;

				List<string> blockList = Tools.GetRegex(body, "{", "}");
				for (int i = 1; i < blockList.Count; i++) {
					DateTime dt = Class_sakura_io.ExtractUploadDatetimeFromBlock(blockList[i]);
					if (dt.Ticks < RecStartDateTime.Ticks) {
						//記録開始日時よりも古い記録だ
						break;//データは新しいものから古いものの順に並んでいるので、これより後のデータはチェックしない
					}
					string val = Class_sakura_io.ExtractValueFromBlock(blockList[i]);
					if (val == "") continue;
					if (val.Length < 16) return;

					// For example, "0063" gives index 99, so RecPoint is 100.
					int pt = Convert.ToInt32(val.Substring(0, 4), 16) + 1;
					RecPoint = pt;

					break;
				}
			} catch { }
		}
		private void GetRecognitionName(Class_CloudSettingOneParameter setting) {
			RecognitionName = "";
			// The name is only read for a module whose status could be read.
			if (!StatusReaded) return;
			try {
				string body = Class_sakura_io.GetDataStoreV1Channels(setting.Token, setting.Module, 10, ""
					, new int[] { 69 });
				if (body == "") return;

				List<string> blockList = Tools.GetRegex(body, "{", "}");
				for (int i = 0; i < blockList.Count; i++) {
					string val = Class_sakura_io.ExtractValueFromBlock(blockList[i]);
					if (val == "") continue;
					if (val.Length < 16) return;

					// The first 8 characters of the channel 69 value are passed on for conversion
					// into the name.
					string recObj = val.Substring(0, 8);
					RecognitionName = CommandACL10CTH_47.ConvRecognitionName(recObj);

					break;
				}
			} catch { }
		}

		/// <summary>
		/// Collects two 8-character values per channel from channels 66 to 69 and parses them into
		/// a new CorrectionValue. CorrectionValueReaded is set only when all 4 channels gave a
		/// usable value.
		/// </summary>
		private void GetCorrectionValue(Class_CloudSettingOneParameter setting) {
			CorrectionValueReaded = false;
			CorrectionValue = new Class_CorrectionValue();
			try {
				List<string> valList = new List<string>();
				for (int i = 66; i <= 69; i++) {
					//ここでは答えがLittle Endianのまま。
					string body = Class_sakura_io.GetDataStoreV1Channels(setting.Token, setting.Module, 10, ""
						, new int[] { i });
					// An empty body stops the channel loop, which leaves fewer than 8 values, so
					// the read fails.
					if (body == "") break;
					List<string> blockList = Tools.GetRegex(body, "{", "}");
					for (int j = 0; j < blockList.Count; j++) {
						string val = Class_sakura_io.ExtractValueFromBlock(blockList[j]);
						if (val == "") continue;
						if (val.Length < 16) continue;

						//1つのチャンネルにCV2つが詰められている
						valList.Add(val.Substring(8, 8));
						// The second half is added first, so within each channel the even index
						// holds characters 8–15 and the odd index holds characters 0–7.
						valList.Add(val.Substring(0, 8));

						break;
					}
				}
				// A channel with no value of at least 16 characters adds nothing, so this check
				// also catches a missing channel.
				if (valList.Count < 8) return;

				// Channel 66 gives TEMP from its first half and HUMI from its second half;
				// channels 67 to 69 give ACM1 to ACM5 in the order of the list.
				CommandACL10CTH_71.InCommand_GetCV_One(valList[1], CorrectionValue.TEMP);
				CommandACL10CTH_71.InCommand_GetCV_One(valList[0], CorrectionValue.HUMI);
				CommandACL10CTH_71.InCommand_GetCV_One(valList[2], CorrectionValue.ACM1);
				CommandACL10CTH_71.InCommand_GetCV_One(valList[3], CorrectionValue.ACM2);
				CommandACL10CTH_71.InCommand_GetCV_One(valList[4], CorrectionValue.ACM3);
				CommandACL10CTH_71.InCommand_GetCV_One(valList[5], CorrectionValue.ACM4);
				CommandACL10CTH_71.InCommand_GetCV_One(valList[6], CorrectionValue.ACM5);

				CorrectionValueReaded = true;
			} catch { }
		}
		private void GetACMCount(Class_CloudSettingOneParameter setting) {
			ACMCount = null;
			if (!StatusReaded) return;
			// The counts are only read when the firmware version is 2.00 or higher; for older
			// versions ACMCount stays null.
			if (CloudVersion < 2) return;
			try {
				string body = Class_sakura_io.GetDataStoreV1Channels(setting.Token, setting.Module, 10, ""
					, new int[] { 70 });
				if (body == "") return;

				List<string> blockList = Tools.GetRegex(body, "{", "}");
				for (int i = 0; i < blockList.Count; i++) {
					string val = Class_sakura_io.ExtractValueFromBlock(blockList[i]);
					if (val == "") continue;
					if (val.Length < 16) return;

					ACMCount = new Class_ACMCount();

					string rain = val.Substring(12, 4);	//also_01 , 雨量カウント
					string wet = val.Substring(8, 4);	//also_02 , 水露カウント
					string dry = val.Substring(4, 4);	//also_03 , 乾燥カウント

					ACMCount.Drying = Convert.ToInt32(rain, 16);
					ACMCount.Wet = Convert.ToInt32(wet, 16);
					ACMCount.Rainfall = Convert.ToInt32(dry, 16);

					break;
				}
			} catch { }
		}

		/// <summary>
		/// Parses one channel 0 value as four 4-digit hex fields: record index, temperature,
		/// humidity and ACM. For example, "0000..." gives Number 1. It returns null on a short or
		/// malformed value, so DataDownload skips that record.
		/// </summary>
		private Class_OneACL10CTHReadData GetOneCloudReadData(string val) {
			try {
				if (val.Length < 16) return null;
				int num = Convert.ToInt32(val.Substring(0, 4), 16);
				Class_OneACL10CTHReadData access = new Class_OneACL10CTHReadData();
				access.Number = num + 1;
				access.SenTemp = Convert.ToInt32(val.Substring(4, 4), 16);
				access.SenHumi = Convert.ToInt32(val.Substring(8, 4), 16);
				access.SenACM = Convert.ToInt32(val.Substring(12, 4), 16);
				access.DataType = ENUM_DataListRowType.Value;
				return access;
			} catch { }
			return null;
		}

		/// <summary>
		/// The rows are listed in display order. Each getter returns null when its data was not
		/// read, and blank rows separate the groups.
		/// </summary>
		public Class_Infomation Infomation {
			get {
				return new Class_Infomation()
					+ OneInfomationRow_InfoDatetime
					+ OneInfomationRow_NoNetworkAvailable
					+ OneInfomationRow_NoRead
					+ Class_InfomationRow.Empty
					+ OneInfomationRow_ModelName
					+ OneInfomationRow_FirmwareVersion
					+ OneInfomationRow_RadioFieldIntensity
					+ OneInfomationRow_BatteryLevel_Internal
					+ Class_InfomationRow.Empty
					+ OneInfomationRow_RecognitionName
					+ Class_InfomationRow.Empty
					+ OneInfomationRow_RecData_Interval
					+ OneInfomationRow_RecData_RecPoint
					+ OneInfomationRow_RecData_RecDateTime
					+ Class_InfomationRow.Empty
					+ OneInfomationRow_RecEndDateTime
					+ Class_InfomationRow.Empty
				;
			}
		}

		private Class_InfomationRow OneInfomationRow_RecognitionName {
			get {
				try {
					if (!StatusReaded) return null;
					// An empty name after a successful status read also hides the row.
					if (RecognitionName == "") return null;
					Class_InfomationCell title = new Class_InfomationCell("認識名称"
							, Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleRight);
					Class_InfomationCell val = new Class_InfomationCell(RecognitionName
							, Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleLeft);
					return new Class_InfomationRow(new Class_InfomationCell[] { title, val });
				} catch (Exception) { }
				return new Class_InfomationRow(new Class_InfomationCell[] { });
			}
		}
		private Class_InfomationRow OneInfomationRow_RecEndDateTime {
			get {
				try {
					if (RecPoint <= 0) return null;
					if (!RecInfoReaded) return null;

					Class_InfomationCell title = new Class_InfomationCell("最終記録日時"
							, Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleRight);
					string strData = "";
					if (RecEndDateTime.Ticks == 0) strData = "--/--/-- --:--:--";
					else strData = RecEndDateTime.ToString(DateTimeFormat);
					Class_InfomationCell val = new Class_InfomationCell(strData
							, Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleLeft);
					return new Class_InfomationRow(new Class_InfomationCell[] { title, val });
				} catch (Exception) { }
				return new Class_InfomationRow(new Class_InfomationCell[] { });
			}
		}
		private Class_InfomationRow OneInfomationRow_ModelName {
			get {
				try {
					if (!StatusReaded && !RecInfoReaded) return null;
					Class_InfomationCell title = new Class_InfomationCell("機種名"
							, Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleRight);
					Class_InfomationCell val = new Class_InfomationCell(CL500THModule.MODEL_NAME
							, Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleLeft);
					return new Class_InfomationRow(new Class_InfomationCell[] { title, val });
				} catch (Exception) { }
				return new Class_InfomationRow(new Class_InfomationCell[] { });
			}
		}
		private Class_InfomationRow OneInfomationRow_FirmwareVersion {
			get {
				try {
					if (!StatusReaded) return null;
					Class_InfomationCell title = new Class_InfomationCell("ﾌｧｰﾑｳｪｱﾊﾞｰｼﾞｮﾝ"
							, Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleRight);
					Class_InfomationCell val = new Class_InfomationCell("v" + CloudVersion.ToString("0.00")
							, Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleLeft);
					return new Class_InfomationRow(new Class_InfomationCell[] { title, val });
				} catch (Exception) { }
				return new Class_InfomationRow(new Class_InfomationCell[] { });
			}
		}
		private Class_InfomationRow OneInfomationRow_RecData_RecPoint {
			get {
				if (!RecInfoReaded) return null;
				Class_InfomationCell title = new Class_InfomationCell("記録点数"
						, Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleRight);
				Class_InfomationCell val = new Class_InfomationCell(RecPoint.ToString() + "点"
						, Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleLeft);
				return new Class_InfomationRow(new Class_InfomationCell[] { title, val });
			}
		}
		private Class_InfomationRow OneInfomationRow_RecData_Interval {
			get {
				if (!RecInfoReaded) return null;
				Class_InfomationCell title = new Class_InfomationCell("記録間隔"
						, Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleRight);
				Class_InfomationCell val = new Class_InfomationCell(Interval.String_J
						, Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleLeft);
				return new Class_InfomationRow(new Class_InfomationCell[] { title, val });
			}
		}
		private Class_InfomationRow OneInfomationRow_RecData_RecDateTime {
			get {
				try {
					if (!RecInfoReaded) return null;
					Class_InfomationCell title = new Class_InfomationCell("記録開始日時"
							, Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleRight);
					string strData = "";
					if (RecStartDateTime.Ticks == 0) strData = "--/--/-- --:--:--";
					else strData = RecStartDateTime.ToString(DateTimeFormat);
					Class_InfomationCell val = new Class_InfomationCell(strData
							, Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleLeft);
					return new Class_InfomationRow(new Class_InfomationCell[] { title, val });
				} catch (Exception) { }
				return new Class_InfomationRow(new Class_InfomationCell[] { });
			}
		}
		private Class_InfomationRow OneInfomationRow_RadioFieldIntensity {
			get {
				try {
					if (!StatusReaded) return null;
					Class_InfomationCell title = new Class_InfomationCell("電波強度"
							, Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleRight);
					string strData = "";
					// Levels 1 to 5 map to labels from "very weak" to "very strong"; any other
					// value, including the reset value 0, shows "--".
					if (RadioFieldIntensity == 1) strData = "非常に弱い";
					else if (RadioFieldIntensity == 2) strData = "弱い";
					else if (RadioFieldIntensity == 3) strData = "中くらい";
					else if (RadioFieldIntensity == 4) strData = "強い";
					else if (RadioFieldIntensity == 5) strData = "非常に強い";
					else strData = "--";
					Class_InfomationCell val = new Class_InfomationCell(strData
							, Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleLeft);
					return new Class_InfomationRow(new Class_InfomationCell[] { title, val });
				} catch (Exception) { }
				return new Class_InfomationRow(new Class_InfomationCell[] { });
			}
		}
		private Class_InfomationRow OneInfomationRow_BatteryLevel_Internal {
			get {
				try {
					if (!StatusReaded) return null;
					Class_InfomationCell title = new Class_InfomationCell("電源電圧"
							, Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleRight);
					string strLevel = InternalBatteryVoltage.ToString("0.0") + "V";
					// At 4.5 V or below the value turns red and a request to replace the batteries
					// is added.
					if (!InternalBatteryOK) strLevel += " 電池を交換してください";
					Class_InfomationCell val = new Class_InfomationCell(strLevel
							, Color.Empty, InternalBatteryOK ? Color.Black : Color.Red, DataGridViewContentAlignment.MiddleLeft);
					return new Class_InfomationRow(new Class_InfomationCell[] { title, val });
				} catch (Exception) { }
				return new Class_InfomationRow(new Class_InfomationCell[] { });
			}
		}

		/// <summary>
		/// This row and the NoRead row split on network availability, so at most one of them
		/// appears, and only when neither read succeeded.
		/// </summary>
		private Class_InfomationRow OneInfomationRow_NoNetworkAvailable {
			get {
				if (Class_Network.IsNetworkAvailable) return null;
				if (StatusReaded) return null;
				if (RecInfoReaded) return null;
				Class_InfomationCell title = new Class_InfomationCell(""
						, Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleRight);
				Class_InfomationCell val = new Class_InfomationCell("ネットワークに接続されていません。"
						, Color.Empty, Color.Red, DataGridViewContentAlignment.MiddleLeft);
				return new Class_InfomationRow(new Class_InfomationCell[] { title, val });
			}
		}
		private Class_InfomationRow OneInfomationRow_NoRead {
			get {
				if (!Class_Network.IsNetworkAvailable) return null;
				if (StatusReaded) return null;
				if (RecInfoReaded) return null;
				Class_InfomationCell title = new Class_InfomationCell(""
						, Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleRight);
				Class_InfomationCell val = new Class_InfomationCell("情報を取得出来ませんでした。"
						, Color.Empty, Color.Red, DataGridViewContentAlignment.MiddleLeft);
				return new Class_InfomationRow(new Class_InfomationCell[] { title, val });
			}
		}
		private Class_InfomationRow OneInfomationRow_InfoDatetime {
			get {
				// Zero ticks means no time is known (see InfomationUpdate), so the row is hidden.
				if (StatusDateTime.Ticks == 0) return null;
				Class_InfomationCell title = new Class_InfomationCell(""
						, Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleRight);
				Class_InfomationCell val = new Class_InfomationCell(StatusDateTime.ToString("yyyy/MM/dd HH:mm") + " 時点情報"
						, Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleLeft);
				return new Class_InfomationRow(new Class_InfomationCell[] { title, val });
			}
		}

		#region Interface_CloudModule メンバ
		/// <summary>
		/// Disables the control panel and shows the wait message around the download. The finally
		/// block re-enables both on every path, including the early returns.
		/// </summary>
		public void Download(Class_CloudSettingOneParameter c_setting) {
			Form_CloudControlPanel.OperationEnabled = false;	//この段階では切り替えじゃだめだ、自分で = false、を使おう
			Form_WaitMessage.CommunicationStart_DataDownload();
			try {
				if (!DataDownload(c_setting)) {
					// The error box is only shown when NetworkAvailableCheck returns true.
					if (!Form_CloudControlPanel.NetworkAvailableCheck()) return;
					MessageBox.Show("ダウンロードできませんでした", "ダウンロード"
							, MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}
				Form_DownloadData_Show();
			} catch { } finally {
				Form_WaitMessage.CommunicationEnd();
				Form_CloudControlPanel.OperationEnabled = true;
			}
		}

		public void MoveToForeground() {
		}
		#endregion
	}
}
