/*
 * Reads the state and recorded measurements of one cloud-connected logger from a channel-based
 * data store, and turns them into information rows and a download data set. InfomationUpdate reads
 * the recording settings from channel 64 and the record count from channel 0. It then reads the
 * status from channel 65, and with it the recognition name on 69 and the counts on 70. Each read
 * sets a flag that later steps and the display rows check. DataDownload runs that update, reads
 * the correction values on channels 66 to 69, pages through channel 0, sorts the records by
 * number, fills gaps with blank records and feeds every slot into DownLoadData. Values are
 * fixed-width strings, mostly hex, cut at character offsets; the read methods swallow their
 * exceptions and report failure only through flags or reset values.
 */
using System;
using System.Collections.Generic;

namespace QuaveZa
{
    /// <summary>
    /// CL500-TH クラウドモジュール
    /// </summary>
    public class Class_ACL20CTHCloudModule : Interface_CloudModule
    {
        /// <summary>
        /// CL500-TH のロガーモジュール
        /// </summary>
        private Class_ACL20CTHModule ACL20CTHModule;

        /// <summary>
        /// 記録情報の読み出しを実施したかどうか
        /// </summary>
        private bool RecInfoReaded;

        /// <summary>
        /// ステータスの読み出しを実施したかどうか
        /// </summary>
        private bool StatusReaded;

        /// <summary>
        /// 補正値の読み出し実施したかどうか
        /// </summary>
        private bool CorrectionValueReaded;

        /// <summary>
        /// ローカル データのインデックス - 電流
        /// </summary>
        private const int Index_Current = 0;

        /// <summary>
        /// ローカル データのインデックス - 温度
        /// </summary>
        private const int Index_Temperature = 1;

        /// <summary>
        /// ローカル データのインデックス - 湿度
        /// </summary>
        private const int Index_Humidity = 2;

        /// <summary>
        /// 測定データの種類
        /// </summary>
        private const int MeasuringDataTypeCount = 3;

        /// <summary>
        /// 電流の最小表示桁 (-15～43)
        /// </summary>
        public const int MinimumDigit_ACM = -5;
        
        /// <summary>
        /// 温度/湿度の最小表示桁 (-50～130、-20～100)
        /// </summary>
        public const int MinimumDigit_TH = -2;

        /// <summary>
        /// 日時の表示形式
        /// </summary>
        private const string DateTimeFormat = "yyyy/MM/dd HH:mm:ss";
        
        #region プロパティ
        
        /// <summary>
        /// 情報を読み込み済みかどうかを返します。
        /// </summary>
        public bool ParameterReaded
        {
            // True once either the recording settings or the status came back from the data store.
            // GetRecInfo and GetStatus each clear their own flag before reading, so this turns
            // false again after an update in which both channel reads fail.
            get
            {
                return this.RecInfoReaded || this.StatusReaded;
            }
        }
        
        /// <summary>
        /// 記録開始日時
        /// 2000年1月1日に、記録開始していたら、(2000年1月1日 0時0分0秒)が返される。
        /// </summary>
        public DateTime RecStartDateTime { get; set; }

        /// <summary>
        /// 記録間隔
        /// </summary>
        public Class_Interval Interval { get; set; }

        /// <summary>
        /// 記録点数
        /// </summary>
        public int RecPoint { get; set; }

        /// <summary>
        /// 最後に記録した日時
        /// </summary>
        public DateTime RecEndDateTime
        {
            get
            {
                // With no records the default DateTime is returned; its Ticks is 0, which the
                // end-time row shows as dashes. This guard also keeps Interval, which is null
                // until GetRecInfo runs, from being read. Otherwise the last record lies RecPoint
                // - 1 intervals after the start, with Interval.Value_ taken as minutes: a
                // 10-minute interval and 4 records put the end 30 minutes after the start.
                if ( this.RecPoint <= 0 )
                {
                    return new DateTime();
                }
                return this.RecStartDateTime.AddMinutes((double)(this.Interval.Value_ * ( this.RecPoint - 1 ) ) );
            }
        }
        
        /// <summary>
        /// ステータス読出し 日時
        /// </summary>
        public DateTime StatusDateTime { get; set; }

        /// <summary>
        /// [ステータス] 1.ファームウェアバージョン
        /// </summary>
        public decimal CloudVersion { get; set; }
        
        /// <summary>
        /// [ステータス] 2.電波強度
        /// </summary>
        public decimal RadioFieldIntensity { get; set; }

        /// <summary>
        /// [ステータス] 4.内部電池電圧
        /// </summary>
        public decimal InternalBatteryVoltage { get; set; }

        /// <summary>
        /// [ステータス] 5.測定用電池電圧
        /// </summary>
        public decimal ExternalBatteryVoltage { get; set; }
        
        /// <summary>
        /// [ステータス] 6.ACMカウント
        /// </summary>
        public Class_ACMCount ACMCount { get; set; }
        
        /// <summary>
        /// 補正値
        /// </summary>
        public Class_CorrectionValue CorrectionValue { get; set; }
        
        /// <summary>
        /// クラウド ロガーの ダウンロード データ
        /// 
        /// 3チャンネル分がある。
        /// ローカル データから構成される
        /// 
        /// [0] = 電流
        /// [1] = 温度
        /// [2] = 湿度
        /// </summary>
        public Class_AllData DownLoadData { get; set; }
        /// <summary>
        /// ダウンロードデータ表示用のフォーム表示
        /// </summary>
        public void Form_DownloadData_Show()
        {
            // Nothing is shown for an empty data set. DownLoadData is assigned only in
            // RefreshDownloadData, so this must run after DataDownload has built the set, as
            // Download does.
            if ( this.DownLoadData.DataCount <= 0 )
            {
                return;
            }
            // The logger module builds the form around this data set; this object only shows it.
            var frm = this.ACL20CTHModule.GetDataForm(DownLoadData);
            frm.Show();
        }
        
        #endregion

        #region 追加プロパティ

        /// <summary>
        /// 温度の表示単位を返す (℃/℉)
        /// </summary>
        private string TempValueUnit
        {
            get
            {
                // The label is chosen from the global Fahrenheit setting on every read, so a
                // change of that setting takes effect without re-reading the logger.
                return Class_LogStickSetting.FahrenheitEnabled ? "°F" : "℃";
            }
        }

        /// <summary>
        /// (外部)電池電圧が十分か
        /// </summary>
        private bool BatteryOK
        {
            get
            {
                // The test is strictly greater: a measuring battery reading of exactly 2.5 V
                // counts as low and turns the external battery row red with the replace note.
                return this.ExternalBatteryVoltage > ( (decimal)2.5 );
            }
        }

        /// <summary>
        /// 内部電池電圧が十分か
        /// </summary>
        public bool InternalBatteryOK
        {
            get
            {
                // The internal battery follows the same rule with a 4.5 V limit, so 4.5 V is low
                // and 4.6 V passes. Before any status read the voltage is 0 and this is false.
                return this.InternalBatteryVoltage > ( (decimal)4.5 );
            }
        }
        
        #endregion

        /// <summary>
        /// 認識名称
        /// </summary>
        private string RecognitionName = "";
        
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public Class_ACL20CTHCloudModule()
        {
            // Only the logger module is created here. Interval, DownLoadData, CorrectionValue and
            // ACMCount stay null until the read methods or DataDownload assign them.
            this.ACL20CTHModule = new Class_ACL20CTHModule();
        }
        
        /// <summary>
        /// DownLoadData をリフレッシュする
        /// </summary>
        private void RefreshDownloadData()
        {
            // Builds the header for a fresh data set from the values the current update read, so
            // it must run after InfomationUpdate. The version string uses two decimals, for
            // example 2.01, and LoopCount is fixed at 0.
            Class_DataInfomation info = new Class_DataInfomation();
            info.Title = "クラウド　ダウンロードデータ";
            info.RecognitionName = this.RecognitionName;
            info.ModelNeme = this.ACL20CTHModule.MODEL_NAME;
            info.Version = this.CloudVersion.ToString( "0.00" );
            info.Interval = this.Interval;
            info.LoopCount = 0;
            info.RecStartDateTime = this.RecStartDateTime;

            // Replaces any earlier data set with a new, empty one in the module's value unit;
            // DataDownload then adds one row per expected record to it.
            this.DownLoadData = this.ACL20CTHModule.GetNewAllData( info, this.ACL20CTHModule.ValueUnit );
        }

        #region 読み出しメソッド
        
        /// <summary>
        /// クラウド上の ロガー情報 を取得して 自分自身に反映する
        /// </summary>
        public void InfomationUpdate( Class_CloudSettingOneParameter setting )
        {
            // The order matters for StatusDateTime. Both reads store the upload time of the block
            // they used, and GetStatus runs second, so its time wins when both succeed.
            this.GetRecInfo( setting );
            this.GetStatus( setting );

            // When neither read succeeded, a time left from an earlier update would be stale. It
            // is cleared to Ticks 0, which hides the time row in Infomation.
            if ( !this.RecInfoReaded && !this.StatusReaded )
            {
                this.StatusDateTime = new DateTime( 0L );
            }
        }

        /// <summary>
        /// 記録情報を取得して、このオブジェクトに値を設定する
        /// 記録情報はユーザーが ロガーに設定した値
        /// </summary>
        private void GetRecInfo( Class_CloudSettingOneParameter setting )
        {
            // Flags and values are reset first, so a failed read leaves a zero start time, a
            // 0-minute interval and no records rather than values from an earlier read.
            this.RecInfoReaded = false;

            this.RecStartDateTime = new DateTime( 0L );
            this.Interval = new Class_Interval( 0, Class_DateTimeUnit.Minute );
            this.RecPoint = 0;

            try
            {
                // (ch = 64) 記録間隔 (2桁 HEX 分) + 記録開始日時 (14桁 yyyyMMddHHmmss)

                // データストア取得
                string ret = Class_sakura_io.GetDataStoreV1Channels( setting.Token, setting.Module, 10, "", 64 );
                // Channel 64 is requested with a count of 10 and no cursor; an empty reply leaves
                // the reset values and RecInfoReaded false.
                if ( ret == "" )
                {
                    return;
                }

                // ( { ～ } ) で囲まれているのが 1つの オブジェクト 溜まっているデータが すべて押し込まれているわけではない
                List<string> ret_list = Tools.GetRegex( ret, "{", "}" );
                // Each brace-delimited piece of the reply is one block. Only the first block with
                // a non-empty value is used, and the loop breaks after it.
                for ( int i = 0; i < ret_list.Count; i++ )
                {
                    // 記録数
                    string val = Class_sakura_io.ExtractValueFromBlock( ret_list[ i ] );
                    if ( val == "" )
                    {
                        continue;
                    }
                    // The value needs 2 interval characters plus 14 date characters. A shorter one
                    // ends the read at once instead of trying later blocks.
                    if ( val.Length < ( 2 + 14 ) )
                    {
                        return; // 区切り文字が足りていない
                    }

                    // 取得日時 (2023-07-10 追加)
                    this.StatusDateTime = Class_sakura_io.ExtractUploadDatetimeFromBlock( ret_list[ i ] );

                    // 記録間隔
                    string rec_interval = val.Substring( 0, 2 );

                    // 記録開始日時
                    string rec_start_datetime = val.Substring( 2, 14 );

                    // int 変換
                    this.Interval.Value_ = System.Convert.ToInt32( rec_interval, 16 );
                    // The first two characters are hex minutes, so "0A" gives a 10-minute
                    // interval. The unit is always stored as minutes, which RecEndDateTime and
                    // DataDownload rely on when they add minutes.
                    this.Interval.Unit_ = Class_DateTimeUnit.Minute;
                    // The next 14 characters must match yyyyMMddHHmmss exactly in invariant
                    // culture. A bad date throws, the catch below swallows it and RecInfoReaded
                    // stays false, though Interval keeps the value already parsed.
                    this.RecStartDateTime = DateTime.ParseExact( rec_start_datetime, new string[] { "yyyyMMddHHmmss" }, System.Globalization.DateTimeFormatInfo.InvariantInfo, System.Globalization.DateTimeStyles.None );

                    // The flag is set only after both fields parsed. It gates GetRecPoint below,
                    // the download in DataDownload and the recording rows.
                    this.RecInfoReaded = true;
                    break;
                }
            }
            catch
            {
                // 参照エラー
            }

            // 記録数は 記録情報が取得できたら
            if ( this.RecInfoReaded )
            {
                // 記録件数を取得する
                this.GetRecPoint( setting );
            }
        }

        /// <summary>
        /// ロガー の ステータス を取得して、このオブジェクトに値を設定する
        /// ステータスは ロガー が自動生成した値
        /// </summary>
        private void GetStatus( Class_CloudSettingOneParameter setting )
        {
            // Reset before reading, so a failed status read leaves zeros and StatusReaded false,
            // which hides the status rows.
            this.StatusReaded = false;

            this.CloudVersion = 0;
            this.RadioFieldIntensity = 0;
            this.InternalBatteryVoltage = 0;
            this.ExternalBatteryVoltage = 0;

            try
            {
                // (ch = 65) ステータス

                string ret = Class_sakura_io.GetDataStoreV1Channels( setting.Token, setting.Module, 10, "", 65 );
                // An empty reply from channel 65 returns from the whole method, so the recognition
                // name and count reads at its end do not run on this path.
                if ( ret == "" )
                {
                    return;
                }

                // ( { ～ } ) で囲まれているのが 1つの オブジェクト 溜まっているデータが すべて押し込まれているわけではない
                List<string> ret_list = Tools.GetRegex( ret, "{", "}" );
                for ( int i = 0; i < ret_list.Count; i++ )
                {
                    // 記録数
                    string val = Class_sakura_io.ExtractValueFromBlock( ret_list[ i ] );
                    if ( val == "" )
                    {
                        continue;
                    }
                    // A status value needs 16 characters. A shorter one also returns and skips the
                    // two reads at the end of the method.
                    if ( val.Length < ( 16 ) )
                    {
                        return; // 区切り文字が足りていない
                    }

                    // 取得日時 (2023-07-10 追加)
                    this.StatusDateTime = Class_sakura_io.ExtractUploadDatetimeFromBlock( ret_list[ i ] );

                    // バージョン
                    string ver_major = val.Substring( 0, 1 );
                    // Character 0 is the major and character 1 the minor version digit, both hex,
                    // and the version is major plus minor / 100: "21" gives 2.01 and "2A" gives
                    // 2.10. Characters 2 to 5 are not read.
                    string ver_minor = val.Substring( 1, 1 );

                    // 電波強度
                    string radio_intensity = val.Substring( 6, 2 );

                    // 外部電池残量
                    string exBatteryVol = val.Substring( 8, 4 );
                    // Characters 8 to 11 hold the measuring battery and 12 to 15 the internal
                    // battery as raw hex counts; the logger module converts them to volts.
                    string inBatteryVol = val.Substring( 12, 4 );

                    // バージョン
                    decimal ver = System.Convert.ToInt32( ver_major, 16 ) + ( System.Convert.ToInt32( ver_minor, 16 ) / 100.0m );

                    // 値を記録
                    this.CloudVersion = ver;
                    // Radio strength is the hex pair at characters 6 and 7. The display row names
                    // levels 1 to 5 and shows dashes for any other value.
                    this.RadioFieldIntensity = System.Convert.ToInt32( radio_intensity, 16 );
                    this.InternalBatteryVoltage = Class_ACL20CTHModule.GetInternalBatteryVoltage( System.Convert.ToInt32( inBatteryVol, 16 ) );
                    this.ExternalBatteryVoltage = Class_ACL20CTHModule.GetExternalBatteryVoltage( System.Convert.ToInt32( exBatteryVol, 16 ) );
                    // Set only after every field converted. An invalid hex digit throws before
                    // this line and leaves the flag false, while fields assigned before the throw
                    // keep their values.
                    this.StatusReaded = true;
                    break;
                }
            }
            catch
            {
                // 参照エラー
            }

            // 認識名称の取得
            this.GetRecognitionName( setting );

            // 開閉回数の取得
            this.GetACMCount( setting );
        }
        
        /// <summary>
        /// 認識名称を取得して、このオブジェクトに値を設定する
        /// </summary>
        private void GetRecognitionName( Class_CloudSettingOneParameter setting )
        {
            // Cleared first, so the name row stays hidden unless this read succeeds; the name is
            // read only when the status read succeeded.
            this.RecognitionName = "";

            if ( this.StatusReaded == false )
            {
                return;
            }

            try
            {
                // Channel 69 carries the name in its first 8 characters; GetCorrectionValue reads
                // the second half of the same channel.
                string ret = Class_sakura_io.GetDataStoreV1Channels( setting.Token, setting.Module, 10, "", 69 );
                if ( ret == "" )
                {
                    return;
                }

                // ( { ～ } ) で囲まれているのが 1つの オブジェクト 溜まっているデータが すべて押し込まれているわけではない
                List<string> ret_list = Tools.GetRegex( ret, "{", "}" );
                for ( int i = 0; i < ret_list.Count; i++ )
                {
                    // 記録数
                    string val = Class_sakura_io.ExtractValueFromBlock( ret_list[ i ] );
                    if ( val == "" )
                    {
                        continue;
                    }
                    // Only the first 8 characters are used, but the value must still be 16 long; a
                    // shorter one ends the read with an empty name.
                    if ( val.Length < ( 16 ) )
                    {
                        return; // 区切り文字が足りていない
                    }


                    string name = val.Substring( 0, 8 );
                    // The first 8 characters go through CommandACL10CTH_47.ConvRecognitionName to
                    // become the displayed name.
                    this.RecognitionName = CommandACL10CTH_47.ConvRecognitionName( name );

                    break;
                }
            }
            catch
            {
                // 参照エラー
            }
        }

        /// <summary>
        /// 補正値を取得して、このオブジェクトに値を設定する
        /// </summary>
        private void GetCorrectionValue( Class_CloudSettingOneParameter setting )
        {
            // Reset so that DataDownload, which checks CorrectionValueReaded right after this
            // call, never uses correction values from an earlier read.
            this.CorrectionValueReaded = false;

            this.CorrectionValue = new Class_CorrectionValue();

            try
            {
                // Collects two 8-character fields from each of channels 66 to 69, so a full read
                // yields 8 entries.
                List<string> texts = new List<string>();

                // (2023-08-30 修正)
                // 補正値は、同じブロックの中にある 2列なので
                // それぞれ書き出しブロックを上書きしていく

                for ( int ch = 66; ch <= 69; ch++ )
                {
                    // An empty reply for any channel stops the loop. The later channels are then
                    // not requested, and the count check below fails.
                    string ret = Class_sakura_io.GetDataStoreV1Channels( setting.Token, setting.Module, 10, "", ch );
                    if ( ret == "" ) break;

                    // ( { ～ } ) で囲まれているのが 1つの オブジェクト 溜まっているデータが すべて押し込まれているわけではない
                    List<string> ret_list = Tools.GetRegex( ret, "{", "}" );
                    for ( int i = 0; i < ret_list.Count; i++ )
                    {
                        // 記録数
                        string val = Class_sakura_io.ExtractValueFromBlock( ret_list[ i ] );
                        if ( val == "" )
                        {
                            continue;
                        }
                        // Unlike the other readers, a short value here moves on to the next block
                        // of the same channel instead of ending the read.
                        if ( val.Length < ( 16 ) )
                        {
                            continue; // 区切り文字が足りていない
                        }

                        // 温度湿度 → チャンネル順で反転
                        string val1 = val.Substring( 8, 8 );
                        // The second half (characters 8 to 15) is added before the first half (0
                        // to 7), so for channel 66 texts[0] is its second half and texts[1] its
                        // first.
                        string val2 = val.Substring( 0, 8 );
                        texts.Add( val1 );
                        texts.Add( val2 );
                        break;
                    }
                }

                // 補正値が足りていない
                if ( texts.Count < ( 2 * 4 ) )
                {
                    // Fewer than 8 fields leaves CorrectionValueReaded false, which makes
                    // DataDownload return false before any record is fetched.
                    return;
                }

                // Field mapping: texts[1], the first half of channel 66, goes to TEMP and
                // texts[0], its second half, goes to HUMI. Channels 67 and 68 fill ACM1 to ACM4,
                // second half first. texts[6], the second half of channel 69, fills ACM5.
                CommandACL10CTH_71.InCommand_GetCV_One( texts[ 1 ], this.CorrectionValue.TEMP );
                CommandACL10CTH_71.InCommand_GetCV_One( texts[ 0 ], this.CorrectionValue.HUMI );
                CommandACL10CTH_71.InCommand_GetCV_One( texts[ 2 ], this.CorrectionValue.ACM1 );
                CommandACL10CTH_71.InCommand_GetCV_One( texts[ 3 ], this.CorrectionValue.ACM2 );
                CommandACL10CTH_71.InCommand_GetCV_One( texts[ 4 ], this.CorrectionValue.ACM3 );
                CommandACL10CTH_71.InCommand_GetCV_One( texts[ 5 ], this.CorrectionValue.ACM4 );
                CommandACL10CTH_71.InCommand_GetCV_One( texts[ 6 ], this.CorrectionValue.ACM5 );

                // Reached only when all seven parses returned without throwing.
                this.CorrectionValueReaded = true;
            }
            catch
            {
                // 参照エラー
            }
        }
        #endregion


        /// <summary>
        /// ダウンロードする
        /// </summary>
        public bool DataDownload( Class_CloudSettingOneParameter setting )
        {
            // この情報を取得する
            this.InfomationUpdate( setting );

            // 共通情報が取得できない -> 通信エラー
            if ( !this.RecInfoReaded )
            {
                // Without recording settings there is no start time, interval or record count, so
                // the download stops before the correction values are requested.
                return false;
            }


            // 補正値が取得できない -> 通信エラー
            this.GetCorrectionValue( setting );

            if ( this.CorrectionValueReaded == false )
            {
                return false;
            }

            // 記録データがない -> エラー扱いにする
            if ( this.RecPoint <= 0 )
            {
                return false;
            }

            // DownLoadData を新規作成する
            this.RefreshDownloadData();

            // 記録データ
            Class_ACL10CTHReadDataList ACL10CTH_DataList = new Class_ACL10CTHReadDataList();

            // Any exception in the paging, sorting or assembly below reaches the outer catch, and
            // the method returns false. DownLoadData may by then already hold some rows.
            try
            {
                // ロガーから記録データすべてのデータを取得する

                // 取得件数
                int get_count = this.RecPoint;
                // Each request asks for at most 10000 blocks, and the loop runs while read_count
                // stays below RecPoint + 10. So 25000 records give requests at 0, 10000 and 20000,
                // and 5 records give three requests of 5, at 0, 5 and 10.
                if ( get_count > 10000 )
                {
                    get_count = 10000;
                }

                // ページャー
                string range = "";

                // (ch = 0) ロガーセンサデータ
                for ( int read_count = 0; read_count < this.RecPoint + 10; read_count += get_count )
                {
                    // https://sakura.io/doc/docs/reference/api/data/show-all-status-v1-products-id-datastore-channels-list
                    // データストア取得
                    string ret = Class_sakura_io.GetDataStoreV1Channels( setting.Token, setting.Module, get_count, range, 0 );
                    // The first request has an empty range. Each later one passes the cursor taken
                    // from the previous reply, so it continues where that reply ended. An empty
                    // reply ends the paging early.
                    if ( ret == "" )
                    {
                        break;
                    }

                    // ( { ～ } ) で囲まれているのが 1つの オブジェクト 溜まっているデータが すべて押し込まれているわけではない
                    List<string> ret_list = Tools.GetRegex( ret, "{", "}" );

                    // サーバーの参照位置 取得
                    range = Class_sakura_io.ExtractCursorFromBlock( ret_list[ 0 ] );

                    // Block 0 of each reply is read only for its cursor, so record blocks start at
                    // index 1.
                    for ( int i = 1; i < ret_list.Count; i++ )
                    {
                        try
                        {
                            // データストアに登録された日時 ( UTC )
                            DateTime upload_datetime = Class_sakura_io.ExtractUploadDatetimeFromBlock( ret_list[ i ] );

                            // 記録開始日時よりも前なら無視する
                            if ( upload_datetime.Ticks < RecStartDateTime.Ticks )
                            {
                                // Blocks uploaded before the recording start belong to an earlier
                                // recording and are skipped.
                                continue;
                            }

                            // 日時よりも 記録番号 のほうが正確
                            string val = Class_sakura_io.ExtractValueFromBlock( ret_list[ i ] );
                            if ( val == "" )
                            {
                                continue;
                            }

                            // データ種別を指定して取得する
                            Class_OneACL10CTHReadData one_cloud_readdata = GetOneCloudReadData( val );
                            // GetOneCloudReadData returns null for a value that is too short or
                            // not hex, so that block is skipped. The inner try keeps one bad block
                            // from ending the whole download.
                            if ( one_cloud_readdata == null )
                            {
                                continue;
                            }

                            // 記録データ一覧に追加する
                            ACL10CTH_DataList += one_cloud_readdata;
                        }
                        catch ( Exception )
                        {
                            // データ個々の参照エラー
                        }
                    }
                }

                // 記録番号順に並べ替える
                ACL10CTH_DataList.Sort( ( a, b ) => a.Number - b.Number );

                // ACL10CTH_DataList から記録番号順にデータを取り出して DownLoadData を組み立てる
                int normalCount = 0;
                // After sorting by Number, position walks the list and normalCount holds the last
                // Number taken. For Numbers 1, 1, 2, 4 and RecPoint 4: record 1 is taken and the
                // duplicate 1 skipped, then 2 is taken. Slot 3 gets a blank record because the
                // next Number is 4, and 4 fills the last slot.
                int position = 0;

                // ACL10CTH_DataList に含まれる記録データを 1件ずつ処理していく
                for ( int rec_no = 0; rec_no < this.RecPoint; rec_no++ )
                {
                    // 取り込み済みの記録番号と重複するデータを読み飛ばす
                    while ( ( position < ACL10CTH_DataList.Count ) ? ( ACL10CTH_DataList[ position ].Number == normalCount ) : false )
                    {
                        // Skips entries that repeat the Number just used, so a record uploaded
                        // twice is added once. At the start normalCount is 0, which no record has,
                        // since Numbers start at 1.
                        position++;
                    }

                    // 次の記録番号
                    int get_rec_no = ( ( position < ACL10CTH_DataList.Count ) ? ACL10CTH_DataList[ position ].Number : int.MinValue );

                    // ロガーに記録してあるデータを反映する
                    Class_OneACL10CTHReadData one_data_temp = null;
                    // Slot rec_no expects Number rec_no + 1. Once the list is used up, get_rec_no
                    // is int.MinValue, which never matches, so every remaining slot gets a blank
                    // record.
                    if ( get_rec_no == ( rec_no + 1 ) )
                    {
                        normalCount = get_rec_no;
                        one_data_temp = ACL10CTH_DataList[ position++ ];
                    }
                    else
                    {
                        // A blank record stands in for a missing number so that the time series
                        // keeps one row per slot; its sensor fields are whatever a new
                        // Class_OneACL10CTHReadData holds.
                        one_data_temp = new Class_OneACL10CTHReadData();
                    }

                    // 番号1 と 記録日時は対応している rec_no は0～ / Number は この機器の 記録番号 1～
                    one_data_temp.ReadDateTime = this.RecStartDateTime.AddMinutes( this.Interval.Value_ * rec_no );

                    // The time stamp comes from the slot, not from the upload time: slot 3 with a
                    // 10-minute interval is 30 minutes after the start. The record is then passed
                    // with the correction values to ACL20CTHAddOneData for DownLoadData.
                    Class_ACL20CTHModule.ACL20CTHAddOneData( this.CorrectionValue, this.DownLoadData, one_data_temp );
                }

                // Reached once every slot from 0 to RecPoint - 1 has been passed to
                // ACL20CTHAddOneData.
                return true;
            }
            catch
            {
                // 処理失敗
            }

            // 失敗
            return false;
        }

        #region 読み出しメソッド 補助

        /// <summary>
        /// 記録点数を取得して、このオブジェクトに値を設定する
        /// </summary>
        private void GetRecPoint( Class_CloudSettingOneParameter setting )
        {
            // 記録点数だけなら 0 なので 別メソッドで取得する
            this.RecPoint = 0;

            // Zeroed first, so a failed or empty read gives 0 records, which DataDownload treats
            // as failure.
            try
            {
                // (ch = 0) 最新の記録データの記録番号から記録点数を求める
                string ret = Class_sakura_io.GetDataStoreV1Channels( setting.Token, setting.Module, 10, "", 0 );
                // Channel 0 holds the records themselves; up to 10 blocks are requested without a
                // cursor.
                if ( ret == "" )
                {
                    return;
                }

                // ( { ～ } ) で囲まれているのが 1つの オブジェクト 溜まっているデータが すべて押し込まれているわけではない
                List<string> ret_list = Tools.GetRegex( ret, "{", "}" );
                // Index 0 is the cursor block, as in DataDownload, so data blocks start at 1.
                for ( int i = 1; i < ret_list.Count; i++ )
                {
                    // 記録データ 取得日時 ( UTC ) 今回の記録開始日時より前なら終了
                    DateTime upload_datetime = Class_sakura_io.ExtractUploadDatetimeFromBlock( ret_list[ i ] );
                    // If the first data block was uploaded before the recording start, no record
                    // of the current recording has arrived, and RecPoint stays 0.
                    if ( ( upload_datetime.Ticks < this.RecStartDateTime.Ticks ) )
                    {
                        break;
                    }

                    // 記録数
                    string val = Class_sakura_io.ExtractValueFromBlock( ret_list[ i ] );
                    if ( val == "" )
                    {
                        continue;
                    }
                    // A short value ends the read with RecPoint 0 instead of trying the next
                    // block.
                    if ( val.Length < ( 16 ) )
                    {
                        return; // 区切り文字が足りていない
                    }

                    // 記録件数
                    this.RecPoint = System.Convert.ToInt32( val.Substring( 0, 4 ), 16 ) + 1;
                    // The first 4 hex characters are the zero-based record number, so "0063" (99)
                    // gives 100 records. Only the first qualifying block is used.
                    break;
                }
            }
            catch
            {
                // 参照エラー
            }
        }

        /// <summary>
        /// 開閉回数を取得する
        /// </summary>
        private void GetACMCount( Class_CloudSettingOneParameter setting )
        {
            // Cleared first, so the three count rows stay hidden unless this read succeeds.
            this.ACMCount = null;
            
            // ステータスが取得出来ている
            if ( this.StatusReaded == false ) return;

            // 4) CloudLogger以上
            if ( this.CloudVersion < 2.0m ) return;

            // Counts are read only after a successful status read and from version 2.00 up. A
            // version of 1.99, or 0 after a failed status read, leaves ACMCount null.
            try
            {
                // (ch = 70) [4～8] 降雨回数 / [8～12] 湿り回数 / [12～16] 乾燥回数
                string ret = Class_sakura_io.GetDataStoreV1Channels( setting.Token, setting.Module, 10, "", 70 );
                // Channel 70 holds the counts. As in the other readers, only the first block with
                // a value is used.
                if ( ret == "" ) return;

                // ( { ～ } ) で囲まれているのが 1つの オブジェクト 溜まっているデータが すべて押し込まれているわけではない
                List<string> ret_list = Tools.GetRegex( ret, "{", "}" );
                for ( int i = 0; i < ret_list.Count; i++ )
                {
                    // 記録数
                    string val = Class_sakura_io.ExtractValueFromBlock( ret_list[ i ] );
                    if ( val == "" ) continue;

                    // All 16 characters are needed, since the last field ends at character 15.
                    if ( val.Length < ( 16 ) )
                    {
                        return; // 区切り文字が足りていない
                    }

                    // 値を記録
                    this.ACMCount = new Class_ACMCount();

                    // Characters 4 to 7, 8 to 11 and 12 to 15 are hex counts for rainfall, wet and
                    // drying; characters 0 to 3 are not read. "0000000A00050003" gives rainfall
                    // 10, wet 5 and drying 3.
                    string drying = val.Substring( 12, 4 );
                    string wet = val.Substring( 8, 4 );
                    string rainfall = val.Substring( 4, 4 );

                    this.ACMCount.Drying = System.Convert.ToInt32( drying, 16 );
                    this.ACMCount.Wet = System.Convert.ToInt32( wet, 16 );
                    this.ACMCount.Rainfall = System.Convert.ToInt32( rainfall, 16 );

                    break;
                }
            }
            catch
            {
                // 参照エラー
            }
        }

        /// <summary>
        /// Cloud データからローカル データを作成する
        /// </summary>
        private Class_OneACL10CTHReadData GetOneCloudReadData( string val )
        {
            // Turns one channel-0 value into a record. Any conversion failure returns null, which
            // DataDownload skips.
            try
            {
                if ( val.Length < ( 16 ) )
                {
                    return null; // 区切り文字が足りていない
                }

                // 記録数
                int rec_no = System.Convert.ToInt32( val.Substring( 0, 4 ), 16 );

                // Record numbers in the value are zero-based and Number is one-based, so "0000"
                // becomes record 1, which DataDownload expects in slot 0.
                Class_OneACL10CTHReadData data = new Class_OneACL10CTHReadData();
                data.Number = rec_no + 1;
                // Characters 4 to 7, 8 to 11 and 12 to 15 are raw hex readings for temperature,
                // humidity and current. They are stored as plain integers; no correction is
                // applied here.
                data.SenTemp = Convert.ToInt32( val.Substring( 4, 4 ), 16 );
                data.SenHumi = Convert.ToInt32( val.Substring( 8, 4 ), 16 );
                data.SenACM = Convert.ToInt32( val.Substring( 12, 4 ), 16 );
                // Marks the record as a measured value; the blank records that DataDownload
                // creates for gaps are not built here.
                data.DataType = ENUM_DataListRowType.Value;
                return data;
            }
            catch
            {
                // 変換失敗
            }
            return null;
        }
        #endregion

        #region 情報表示
        /// <summary>
        /// 情報表示 取得
        /// </summary>
        public Class_Infomation Infomation
        {
            get
            {
                // Each access builds a new table from the current state. Rows are joined with the
                // + operator in display order: time and failure notices, device status,
                // recognition name, recording settings, last record time and the three counts.
                // Class_InfomationRow.Empty separates the groups, and a row property gives null
                // when its data is missing.
                return new Class_Infomation()
                    + OneInfomationRow_InfoDatetime
                    + OneInfomationRow_NoNetworkAvailable
                    + OneInfomationRow_NoRead
                    + Class_InfomationRow.Empty

                    + OneInfomationRow_ModelName    // 機種名
                    + OneInfomationRow_FirmwareVersion // ファームウェア バージョン
                    + OneInfomationRow_RadioFieldIntensity // RF強度
                    + OneInfomationRow_BatteryLevel_External // 外部電池電圧
                    + OneInfomationRow_BatteryLevel_Internal // 内部電池電圧
                    + Class_InfomationRow.Empty

                    + OneInfomationRow_RecognitionName // 認識名称
                    + Class_InfomationRow.Empty
                    + OneInfomationRow_RecData_Interval // 記録間隔
                    + OneInfomationRow_RecData_RecPoint // 記録点数
                    + OneInfomationRow_RecData_RecDateTime // 記録開始日時
                    + Class_InfomationRow.Empty
                    + OneInfomationRow_RecEndDateTime // 最終記録日時
                    + Class_InfomationRow.Empty
                    + OneInfomationRow_ACMCount_Drying
                    + OneInfomationRow_ACMCount_Wet
                    + OneInfomationRow_ACMCount_Rainfall;
            }
        }
        
        /// <summary>
        /// 表示用の情報 開閉回数 乾燥
        /// </summary>
        private Class_InfomationRow OneInfomationRow_ACMCount_Drying
        {
            get
            {
                try
                {
                    // ACMCount is null when the status was not read, the version is below 2.0 or
                    // channel 70 gave nothing; then no row is given.
                    if ( this.ACMCount == null )
                    {
                        return null;
                    }
                    
                    // 左の文字列
                    Class_InfomationCell cell_left = new Class_InfomationCell( "乾燥状態", System.Drawing.Color.Empty, System.Drawing.Color.Black, System.Windows.Forms.DataGridViewContentAlignment.MiddleRight );
                    
                    // 右の文字列
                    string str = this.ACMCount.Drying.ToString() + "回";
                    System.Drawing.Color color_right = System.Drawing.Color.Black;
                    Class_InfomationCell cell_right = new Class_InfomationCell( str, System.Drawing.Color.Empty, System.Drawing.Color.Black, System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft );
                    
                    return new Class_InfomationRow( cell_left, cell_right );
                }
                catch
                {
                    // キャストエラー
                }
                // An exception yields a row with no cells rather than null.
                return new Class_InfomationRow( new Class_InfomationCell[ 0 ] );
            }
        }

        /// <summary>
        /// 表示用の情報 開閉回数 湿り
        /// </summary>
        private Class_InfomationRow OneInfomationRow_ACMCount_Wet
        {
            get
            {
                try
                {
                    // Same rule as the drying row, showing the wet count.
                    if ( this.ACMCount == null )
                    {
                        return null;
                    }
                    
                    // 左の文字列
                    Class_InfomationCell cell_left = new Class_InfomationCell( "湿り状態", System.Drawing.Color.Empty, System.Drawing.Color.Black, System.Windows.Forms.DataGridViewContentAlignment.MiddleRight );
                    
                    // 右の文字列
                    string str = this.ACMCount.Wet.ToString() + "回";
                    System.Drawing.Color color_right = System.Drawing.Color.Black;
                    Class_InfomationCell cell_right = new Class_InfomationCell( str, System.Drawing.Color.Empty, System.Drawing.Color.Black, System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft );
                    
                    return new Class_InfomationRow( cell_left, cell_right );
                }
                catch
                {
                    // キャストエラー
                }
                return new Class_InfomationRow( new Class_InfomationCell[ 0 ] );
            }
        }

        /// <summary>
        /// 表示用の情報 開閉回数 雨
        /// </summary>
        private Class_InfomationRow OneInfomationRow_ACMCount_Rainfall
        {
            get
            {
                try
                {
                    // Same rule as the drying row, showing the rainfall count.
                    if ( this.ACMCount == null )
                    {
                        return null;
                    }
                    
                    // 左の文字列
                    Class_InfomationCell cell_left = new Class_InfomationCell( "降雨状態", System.Drawing.Color.Empty, System.Drawing.Color.Black, System.Windows.Forms.DataGridViewContentAlignment.MiddleRight );
                    
                    // 右の文字列
                    string str = this.ACMCount.Rainfall.ToString() + "回";
                    System.Drawing.Color color_right = System.Drawing.Color.Black;
                    Class_InfomationCell cell_right = new Class_InfomationCell( str, System.Drawing.Color.Empty, System.Drawing.Color.Black, System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft );
                    
                    return new Class_InfomationRow( cell_left, cell_right );
                }
                catch
                {
                    // キャストエラー
                }
                return new Class_InfomationRow( new Class_InfomationCell[ 0 ] );
            }
        }

        /// <summary>
        /// 表示用の情報 認識名称
        /// </summary>
        private Class_InfomationRow OneInfomationRow_RecognitionName
        {
            get
            {
                try
                {
                    // Shown only when the status read succeeded and a non-empty name was
                    // converted.
                    if ( this.StatusReaded == false ) return null;
                    if ( this.RecognitionName == "" ) return null;
                    
                    // 左の文字列
                    Class_InfomationCell cell_left = new Class_InfomationCell( "認識名称", System.Drawing.Color.Empty, System.Drawing.Color.Black, System.Windows.Forms.DataGridViewContentAlignment.MiddleRight );
                    
                    // 右の文字列
                    string str = this.RecognitionName;
                    System.Drawing.Color color_right = System.Drawing.Color.Black;
                    Class_InfomationCell cell_right = new Class_InfomationCell( str, System.Drawing.Color.Empty, color_right, System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft );
                    
                    return new Class_InfomationRow( cell_left, cell_right );
                }
                catch
                {
                    // キャストエラー
                }
                return new Class_InfomationRow( new Class_InfomationCell[ 0 ] );
            }
        }

        /// <summary>
        /// 表示用の情報 最終記録日時
        /// </summary>
        private Class_InfomationRow OneInfomationRow_RecEndDateTime
        {
            get
            {
                try
                {
                    // Requires at least one record and a successful settings read; with RecPoint 0
                    // the end time would be the default value.
                    if ( this.RecPoint <= 0 )
                    {
                        return null;
                    }
                    if ( !this.RecInfoReaded )
                    {
                        return null;
                    }
                    
                    // 左の文字列
                    Class_InfomationCell cell_left = new Class_InfomationCell( "最終記録日時", System.Drawing.Color.Empty, System.Drawing.Color.Black, System.Windows.Forms.DataGridViewContentAlignment.MiddleRight );
                    
                    // 右の文字列
                    string str = "";
                    // Ticks 0 shows dashes instead of a year-1 date.
                    if ( this.RecEndDateTime.Ticks == 0 )
                    {
                        str = "--/--/-- --:--:--";
                    }
                    else
                    {
                        str = this.RecEndDateTime.ToString( DateTimeFormat );
                    }

                    System.Drawing.Color color_right = System.Drawing.Color.Black;
                    Class_InfomationCell cell_right = new Class_InfomationCell( str, System.Drawing.Color.Empty, color_right, System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft );
                    
                    return new Class_InfomationRow( cell_left, cell_right );
                }
                catch
                {
                    // キャストエラー
                }
                return new Class_InfomationRow( new Class_InfomationCell[ 0 ] );
            }
        }

        /// <summary>
        /// 機種名
        /// </summary>
        private Class_InfomationRow OneInfomationRow_ModelName
        {
            get
            {
                try
                {
                    // The model name comes from the module, not from the data store, so it is
                    // shown when either read succeeded.
                    if ( ( this.StatusReaded == false ) && ( this.RecInfoReaded == false ) )
                    {
                        return null;
                    }
                    
                    // 左の文字列
                    Class_InfomationCell cell_left = new Class_InfomationCell( "機種名", System.Drawing.Color.Empty, System.Drawing.Color.Black, System.Windows.Forms.DataGridViewContentAlignment.MiddleRight );
                    
                    // 右の文字列
                    string str = this.ACL20CTHModule.MODEL_NAME;
                    System.Drawing.Color color_right = System.Drawing.Color.Black;
                    Class_InfomationCell cell_right = new Class_InfomationCell( str, System.Drawing.Color.Empty, color_right, System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft );
                    
                    return new Class_InfomationRow( cell_left, cell_right );
                }
                catch
                {
                    // キャストエラー
                }
                return new Class_InfomationRow( new Class_InfomationCell[ 0 ] );
            }
        }

        /// <summary>
        /// ファームウェア バージョン
        /// </summary>
        private Class_InfomationRow OneInfomationRow_FirmwareVersion
        {
            get
            {
                try
                {
                    // Hidden without status; otherwise the version appears as v plus two decimals,
                    // for example v2.01.
                    if ( this.StatusReaded == false )
                    {
                        return null;
                    }
                    
                    // 左の文字列
                    Class_InfomationCell cell_left = new Class_InfomationCell( "ﾌｧｰﾑｳｪｱﾊﾞｰｼﾞｮﾝ", System.Drawing.Color.Empty, System.Drawing.Color.Black, System.Windows.Forms.DataGridViewContentAlignment.MiddleRight );
                    
                    // 右の文字列
                    string str = "v" + this.CloudVersion.ToString( "0.00" );
                    System.Drawing.Color color_right = System.Drawing.Color.Black;
                    Class_InfomationCell cell_right = new Class_InfomationCell( str, System.Drawing.Color.Empty, color_right, System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft );
                    
                    return new Class_InfomationRow( cell_left, cell_right );
                }
                catch
                {
                    // キャストエラー
                }
                return new Class_InfomationRow( new Class_InfomationCell[ 0 ] );
            }
        }

        /// <summary>
        /// 記録データ 記録点数
        /// </summary>
        private Class_InfomationRow OneInfomationRow_RecData_RecPoint
        {
            get
            {
                // Recording rows depend only on RecInfoReaded, so a successful settings read with
                // a failed count read shows 0 points.
                if ( this.RecInfoReaded == false )
                {
                    return null;
                }
                
                // 左の文字列
                Class_InfomationCell cell_left = new Class_InfomationCell( "記録点数", System.Drawing.Color.Empty, System.Drawing.Color.Black, System.Windows.Forms.DataGridViewContentAlignment.MiddleRight );
                
                // 右の文字列
                string str = this.RecPoint.ToString() + "点";
                System.Drawing.Color color_right = System.Drawing.Color.Black;
                Class_InfomationCell cell_right = new Class_InfomationCell( str, System.Drawing.Color.Empty, color_right, System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft );
                
                return new Class_InfomationRow( cell_left, cell_right );
            }
        }

        /// <summary>
        /// 記録データ 記録間隔
        /// </summary>
        private Class_InfomationRow OneInfomationRow_RecData_Interval
        {
            get
            {
                // The text comes from String_J of the interval read from channel 64.
                if ( this.RecInfoReaded == false )
                {
                    return null;
                }
                
                // 左の文字列
                Class_InfomationCell cell_left = new Class_InfomationCell( "記録間隔", System.Drawing.Color.Empty, System.Drawing.Color.Black, System.Windows.Forms.DataGridViewContentAlignment.MiddleRight );
                
                // 右の文字列
                string str = this.Interval.String_J;
                System.Drawing.Color color_right = System.Drawing.Color.Black;
                Class_InfomationCell cell_right = new Class_InfomationCell( str, System.Drawing.Color.Empty, color_right, System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft );
                
                return new Class_InfomationRow( cell_left, cell_right );
            }
        }

        /// <summary>
        /// 記録データ 記録開始日時
        /// </summary>
        private Class_InfomationRow OneInfomationRow_RecData_RecDateTime
        {
            get
            {
                try
                {
                    if ( this.RecInfoReaded == false )
                    {
                        return null;
                    }
                    
                    // 左の文字列
                    Class_InfomationCell cell_left = new Class_InfomationCell( "記録開始日時", System.Drawing.Color.Empty, System.Drawing.Color.Black, System.Windows.Forms.DataGridViewContentAlignment.MiddleRight );
                    
                    // 右の文字列
                    string str = "";
                    // A start time of Ticks 0 shows dashes.
                    if ( this.RecStartDateTime.Ticks == 0 )
                    {
                        str = "--/--/-- --:--:--";
                    }
                    else
                    {
                        str = this.RecStartDateTime.ToString( DateTimeFormat );
                    }

                    System.Drawing.Color color_right = System.Drawing.Color.Black;
                    Class_InfomationCell cell_right = new Class_InfomationCell( str, System.Drawing.Color.Empty, color_right, System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft );
                    
                    return new Class_InfomationRow( cell_left, cell_right );
                }
                catch
                {
                    // キャストエラー
                }
                return new Class_InfomationRow( new Class_InfomationCell[ 0 ] );
            }
        }

        /// <summary>
        /// RF強度
        /// </summary>
        private Class_InfomationRow OneInfomationRow_RadioFieldIntensity
        {
            get
            {
                try
                {
                    if ( this.StatusReaded == false )
                    {
                        return null;
                    }
                    
                    // 左の文字列
                    Class_InfomationCell cell_left = new Class_InfomationCell( "電波強度", System.Drawing.Color.Empty, System.Drawing.Color.Black, System.Windows.Forms.DataGridViewContentAlignment.MiddleRight );
                    
                    // 右の文字列
                    string str = "";
                    // Values 1 to 5 map to five strength labels, from very weak to very strong.
                    // Zero, which the status reset leaves, and any other value show dashes.
                    switch ( this.RadioFieldIntensity )
                    {
                        case 1: str = "非常に弱い"; break;
                        case 2: str = "弱い"; break;
                        case 3: str = "中くらい"; break;
                        case 4: str = "強い"; break;
                        case 5: str = "非常に強い"; break;
                        default: str = "--"; break;
                    }
                    
                    System.Drawing.Color color_right = System.Drawing.Color.Black;
                    Class_InfomationCell cell_right = new Class_InfomationCell( str, System.Drawing.Color.Empty, color_right, System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft );
                    
                    return new Class_InfomationRow( cell_left, cell_right );
                }
                catch
                {
                    // キャストエラー
                }
                return new Class_InfomationRow( new Class_InfomationCell[ 0 ] );
            }
        }

        /// <summary>
        /// 外部電池の残量
        /// </summary>
        private Class_InfomationRow OneInfomationRow_BatteryLevel_External
        {
            get
            {
                try
                {
                    if ( this.StatusReaded == false )
                    {
                        return null;
                    }
                    
                    // 左の文字列
                    Class_InfomationCell cell_left = new Class_InfomationCell( "測定用電池電圧", System.Drawing.Color.Empty, System.Drawing.Color.Black, System.Windows.Forms.DataGridViewContentAlignment.MiddleRight );
                    
                    // 右の文字列
                    string str = this.ExternalBatteryVoltage.ToString( "0.0" ) + "V";

                    // At 2.5 V or below, the replace-battery note is added and the cell turns red.
                    if ( this.BatteryOK == false )
                    {
                        str += " 電池を交換してください";
                    }

                    System.Drawing.Color color_right = ( this.BatteryOK ) ? System.Drawing.Color.Black : System.Drawing.Color.Red;
                    Class_InfomationCell cell_right = new Class_InfomationCell( str, System.Drawing.Color.Empty, color_right, System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft );
                    
                    return new Class_InfomationRow( cell_left, cell_right );
                }
                catch
                {
                    // キャストエラー
                }
                return new Class_InfomationRow( new Class_InfomationCell[ 0 ] );
            }
        }

        /// <summary>
        /// 内部電池の残量
        /// </summary>
        private Class_InfomationRow OneInfomationRow_BatteryLevel_Internal
        {
            get
            {
                try
                {
                    if ( this.StatusReaded == false )
                    {
                        return null;
                    }
                    
                    // 左の文字列
                    Class_InfomationCell cell_left = new Class_InfomationCell( "内部電池電圧", System.Drawing.Color.Empty, System.Drawing.Color.Black, System.Windows.Forms.DataGridViewContentAlignment.MiddleRight );
                    
                    // 右の文字列
                    string str = this.InternalBatteryVoltage.ToString( "0.0" ) + "V";
                    // The same happens at 4.5 V or below for the internal battery.
                    if ( this.InternalBatteryOK == false )
                    {
                        str += " 電池を交換してください";
                    }

                    System.Drawing.Color color_right = ( this.InternalBatteryOK ) ? System.Drawing.Color.Black : System.Drawing.Color.Red;
                    Class_InfomationCell cell_right = new Class_InfomationCell( str, System.Drawing.Color.Empty, color_right, System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft );
                    
                    return new Class_InfomationRow( cell_left, cell_right );
                }
                catch
                {
                    // キャストエラー
                }
                return new Class_InfomationRow( new Class_InfomationCell[ 0 ] );
            }
        }

        /// <summary>
        /// ネットワークに接続されていません
        /// </summary>
        private Class_InfomationRow OneInfomationRow_NoNetworkAvailable
        {
            // Shown only when the network is down and neither read succeeded. NoRead covers the
            // same failure with the opposite network state.
            get
            {
                // ネットワークが切断されているかどうか
                if ( Class_Network.IsNetworkAvailable )
                {
                    return null;
                }

                // 情報が0または取得できているので 表示しない
                if ( this.StatusReaded )
                {
                    return null;
                }
                if ( this.RecInfoReaded )
                {
                    return null;
                }

                // 左の文字列
                Class_InfomationCell cell_left = new Class_InfomationCell( "", System.Drawing.Color.Empty, System.Drawing.Color.Black, System.Windows.Forms.DataGridViewContentAlignment.MiddleRight );

                // 右の文字列
                string str = "ネットワークに接続されていません。";
                System.Drawing.Color color_right = System.Drawing.Color.Red;
                Class_InfomationCell cell_right = new Class_InfomationCell( str, System.Drawing.Color.Empty, color_right, System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft );

                return new Class_InfomationRow( cell_left, cell_right );
            }
        }

        /// <summary>
        /// 情報の読み出しに失敗しました
        /// </summary>
        private Class_InfomationRow OneInfomationRow_NoRead
        {
            // Shown only when the network is up but neither the settings nor the status could be
            // read.
            get
            {
                // ネットワークが切断されているかどうか
                if ( !Class_Network.IsNetworkAvailable )
                {
                    return null;
                }

                // 情報が0または取得できているので 表示しない
                if ( this.StatusReaded )
                {
                    return null;
                }
                if ( this.RecInfoReaded )
                {
                    return null;
                }

                // 左の文字列
                Class_InfomationCell cell_left = new Class_InfomationCell( "", System.Drawing.Color.Empty, System.Drawing.Color.Black, System.Windows.Forms.DataGridViewContentAlignment.MiddleRight );

                // 右の文字列
                string str = "情報を取得出来ませんでした。";
                System.Drawing.Color color_right = System.Drawing.Color.Red;
                Class_InfomationCell cell_right = new Class_InfomationCell( str, System.Drawing.Color.Empty, color_right, System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft );

                return new Class_InfomationRow( cell_left, cell_right );
            }
        }

        /// <summary>
        /// 時刻
        /// </summary>
        private Class_InfomationRow OneInfomationRow_InfoDatetime
        {
            // Hidden when StatusDateTime has Ticks 0, as InfomationUpdate sets when both reads
            // failed. Otherwise the upload time of the last block read is shown to the minute.
            get
            {
                // 時刻が取得できていないので 表示しない
                if ( this.StatusDateTime.Ticks == 0 )
                {
                    return null;
                }

                // 左の文字列
                Class_InfomationCell cell_left = new Class_InfomationCell( "", System.Drawing.Color.Empty, System.Drawing.Color.Black, System.Windows.Forms.DataGridViewContentAlignment.MiddleRight );

                // 右の文字列
                string str = this.StatusDateTime.ToString( "yyyy/MM/dd HH:mm" ) + " 時点情報";
                System.Drawing.Color color_right = System.Drawing.Color.Black;
                Class_InfomationCell cell_right = new Class_InfomationCell( str, System.Drawing.Color.Empty, color_right, System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft );

                return new Class_InfomationRow( cell_left, cell_right );
            }
        }

        #endregion
        
        #region Interface_CloudModule メンバー
        /// <summary>
        /// 表示/記録データを Cloud から取得
        /// </summary>
        public void Download( Class_CloudSettingOneParameter c_setting )
        {
            // The control panel is locked and the wait message shown before the download. The
            // finally block below undoes both on every path, including the early returns.
            Form_CloudControlPanel.OperationEnabled = false;

            Form_WaitMessage.CommunicationStart_DataDownload();
            try
            {
                // DataDownload returns false for a failed settings, correction or count read, for
                // zero records or for any exception during paging; true leads to the data form.
                bool result = this.DataDownload( c_setting );
                if ( !result )
                {
                    // クラウド 操作 -> ネットワーク必須
                    if ( !Form_CloudControlPanel.NetworkAvailableCheck() )
                    {
                        // When the network check fails, the method returns without the
                        // download-failed box.
                        return;
                    }

                    // The error box appears while the wait message is still up, since
                    // CommunicationEnd runs only in finally.
                    System.Windows.Forms.MessageBox.Show( "ダウンロードできませんでした", "ダウンロード", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error, System.Windows.Forms.MessageBoxDefaultButton.Button1 );
                }
                else
                {
                    // ロガー情報表示画面
                    this.Form_DownloadData_Show();
                }
                return;
            }
            catch
            {
                // 失敗
            }
            finally
            {
                Form_WaitMessage.CommunicationEnd();

                Form_CloudControlPanel.OperationEnabled = true;
            }
        }

        /// <summary>
        /// 最前面に表示
        /// </summary>
        public void MoveToForeground()
        {
        }
        #endregion
    }
}
