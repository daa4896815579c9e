/*
 * Models one current logger reached over a serial port, keeping all its state in a single
 * Class_LogStickParameter that the constructor creates through GetNewParameter and that every
 * other member reads or fills. ConectCheck opens the port at 115200 baud and runs the model-name
 * command directly, keeping the port settings only when that command completes normally. The
 * AddQueue_ methods each build a pack of device commands from that parameter, attach the caller's
 * completion handler when given, and queue the pack. GetNewAllData shapes the real-time and
 * download tables with one column, or three in inspection mode, and Infomation assembles the rows
 * shown on the information grid from the same parameter.
 */
using System;
using System.Drawing;
using System.Windows.Forms;



//================================================================================
namespace QuaveZa
//================================================================================
{

//********************************************************************************
public class Class_ACL22C_Module : Interface_ControlModule
//********************************************************************************
{

    /// <summary>コマンドの本体</summary>
    private Class_LogStickParameter __LogStickParameter = null;

    /// <summary>コマンドの本体読み取り専用プロパティ</summary>
    public Class_LogStickParameter LogStickParameter { get { return __LogStickParameter; } }

    /// <summary>ポート番号等のＣｏｍポートの各情報</summary>
    Class_SerialPortSettings ComSettings = null;

    /// <summary>機種名を文字列で返す読み取り専用プロパティ==型名(NAME)をパラメータに併用している</summary>
    public virtual string MODEL_NAME { get { return "BELRILIX･MS ACMﾛｶﾞｰ"; } }

    /// <summary>機種名を文字列で返す読み取り専用プロパティ==型名(NAME)をパラメータに併用している</summary>
    protected virtual string PDF_MODEL_NAME { get { return MODEL_NAME; } }

    /// <summary>デバイスドライバに直接接続して応答を待っている状態の機種名ごとに切り替える文字列を返す読み取り専用プロパティ</summary>
    protected virtual string COMMAND_MODEL_NAME { get { return "ACL22-C"; } }



    /// <summary>最少表示桁数=５桁。ロガー装置の読み取り精度。</summary>
    public const int MinimumDigit_ACM = -5;

    /// <summary>最少表示桁数=２桁。ロガー装置の読み取り精度。</summary>
    public const int MinimumDigit_TH = -2;

    /// <summary>測定用電池の最低必須電池電圧=2.5V</summary>
    public static readonly decimal ExternalVoltageLimit = 2.5M;
    /// <summary>内部電池の最低必須電池電圧=4.5V</summary>
    public static readonly decimal InternalVoltageLimit = 4.5M;




    /// <summary>
    /// Table 0 of RealTimeData and DownLoadData is the corrected current column. It always exists,
    /// because GetNewAllData creates at least one table and fills index 0 unconditionally.
    /// </summary>
    static readonly int Index_Current         = 0;                            //電流
    /// <summary>
    /// Table 1, the range column, exists only when ValueUnit returned three entries, which happens
    /// in inspection mode. ACL20CTHAddOneData_ACM touches it under the same InspectionMode test, so
    /// reading it outside that mode would index past the end.
    /// </summary>
    static readonly int Index_ACMRANGE        = 1;                            //ＡＣＭレンジ
    /// <summary>
    /// Table 2 holds the current before correction and exists under the same inspection-mode
    /// condition as table 1. These three indexes must keep the order GetNewAllData uses when it
    /// sets up tables 0, 1 and 2.
    /// </summary>
    static readonly int Index_OriginalCurrent     = 2;                        //補正計算前の本来の電流




    //==========================================
    /// <summary>
    /// コンストラクタ
    /// </summary>
    //==========================================
    public Class_ACL22C_Module()
    //==========================================
    {
	    //----------------------
	    SetNewParameter();
	    //----------------------
    }


    //==========================================
    /// <summary>摂氏、華氏をプロパティで返します</summary>
    //==========================================
    string TempValueUnit
    //==========================================
    {
	    //------------------------------
	    get { return ( ! Class_LogStickSetting.FahrenheitEnabled ) ? "℃" : "°F"; }
	    //------------------------------
    }

    //==========================================
    /// <summary>この機種の単位を配列で返します</summary>
    //==========================================
    public string[] ValueUnit
    //==========================================
    {
	// GetNewAllData uses only the length of this array to decide how many tables to create: 3 in
	// inspection mode and 1 otherwise. Units and names come from its own hard-coded values, so
	// changing the strings here changes no column. Changing the count must stay in step with the
	// Index_ fields and with the "1 < Length" branch.
	get 
	{
        //--------------------------------
        if( Class_AppStatus.InspectionMode ) return new string[] { "uA", "", "uA" };
        //--------------------------------
        else                                 return new string[] { "uA" };
        //--------------------------------
	}
    }


    //==========================================
    /// <summary>クラウド対応機能が有るかどうかのプロパティを返します[ true=有る、false=なし ]。</summary>
    //==========================================
    public bool CloudFunction
    //==========================================
    {
        //--------------------------------
        get { return true; }
        //--------------------------------
    }

    //==========================================
    /// <summary>無線対応機能が有るかどうかのプロパティを返します[ true=有る、false=なし ]。</summary>
    //==========================================
    public bool WirelessFunction
    //==========================================
    {
        //--------------------------------
        get { return false; }
        //--------------------------------
    }
    //==========================================
    /// <summary>記録モードの対応機能が有るかどうかのプロパティを返します[ true=有る、false=なし ]。</summary>
    //==========================================
    public bool RecModeEnabled
    //==========================================
    {
        //--------------------------------
        get { return false; }
        //--------------------------------
    }

    //==========================================
    /// <summary>測定用電池の状態</summary>
    //==========================================
    bool BatteryOK { get { return ( LogStickParameter.BatteryLevel          > ExternalVoltageLimit ); } }
    /// <summary>内部電池の状態</summary>
    public bool InternalBatteryOK { get { return ( LogStickParameter.BatteryLevel_Internal > InternalVoltageLimit ); } }

    //==========================================
    /// <summary>測定開始条件が揃ってるかどうかを返す読み取り専用プロパティ</summary>
    //==========================================
    public bool RecStartOK
    //==========================================
    {
        //--------------------------------
        get { return ( BatteryOK && InternalBatteryOK && ( ! LogStickParameter.Status_.LowVoltage ) ); }
        //--------------------------------
    }


    //==========================================
    /// <summary>LTE電池の状態</summary>
    public bool LTEBatteryOK { get { return false; } }



    //==========================================
    /// <summary>ダウンロード実行以降かデータが空かどうかを取得する</summary>
    //==========================================
    public bool DownloadOK
    //------------------------------
    {
	//----------------------------------------------------
	get { return ( LogStickParameter.RecCondition.DownLoaded || LogStickParameter.RecCondition.RecPoint <= 0 ); }
	//----------------------------------------------------
    }






    //--------------------------------------------------------------------------
    /// <summary>このクラスに必要な新規パラメーターを格納したインスタンスをプロパティで返します</summary>
    //--------------------------------------------------------------------------
    public void SetNewParameter() { __LogStickParameter = GetNewParameter(); }
    //--------------------------------------------------------------------------
    public Class_LogStickParameter GetNewParameter()
    //--------------------------------------------------------------------------
    {
	    //--------------------------------------------
	    return new Class_LogStickParameter()
	    {
		    MinIntervalSec = 2,

		    RecCondition   = { RecMaxPoint = 60000 },

		    Alarm          = null,
		    HardInfomation = { PDF_Save = false }
	    };
	    //--------------------------------------------
    }


    //--------------------------------------------------------------------------
    /// <summary>「リアルタイム」データを逐次取り出し、もしくは作成する</summary>
    //--------------------------------------------------------------------------
    public void RefreshRealTimeData( Class_Interval interval ,Class_Parameter_Alarm alarm )
    //--------------------------------
    {
	    //------------------------------
        LogStickParameter.RealTimeData                 = GetNewAllDataWithInfo( interval ,System.DateTime.Now ,0 );
        // This line has a precondition: GetNewAllData returns null unless HardInfomation.ModelName
        // equals MODEL_NAME, and the title is set on the returned table without a check. Real-time
        // tables start at the current time with loop count 0, so their rows are numbered from now,
        // not from the device's recording start.
        LogStickParameter.RealTimeData.DataInfomation.Title = "リアルタイムデータ";
	    //------------------------------
    }


    //--------------------------------------------------------------------------
    /// <summary>「ダウンロード」データを逐次取り出し、もしくは作成する</summary>
    //--------------------------------------------------------------------------
    void RefreshDownloadData()
    //------------------------------
    {
	    //------------------------------
        LogStickParameter.DownLoadData                 = GetNewAllDataWithInfo( LogStickParameter.RecCondition.Interval ,LogStickParameter.RecCondition.RecStartDateTime ,LogStickParameter.RecCondition.LoopCount );
        // Unlike the real-time table, the download table is based on the recording's own interval,
        // start time and loop count as held in RecCondition. AddQueue_DownLoad calls this before
        // queuing the download command, so these values must already have been read from the
        // device. The same MODEL_NAME precondition as the real-time table applies before the title
        // is set.
        LogStickParameter.DownLoadData.DataInfomation.Title = "ダウンロードデータ";
	    //------------------------------
    }

    //--------------------------------------------------------------------------
    Class_AllData GetNewAllDataWithInfo( Class_Interval interval ,DateTime recstart_datetime ,int loopcount )
    //--------------------------------------------------------------------------
    {
	//-----------------------
	//ＡＬＬデータを作成
	//-----------------------
	Class_DataInfomation d_info    = new Class_DataInfomation();
	//--------------------------------
	d_info.RecognitionName         = (string)LogStickParameter.RecognitionName;
	// GetNewAllData compares this value with MODEL_NAME and builds nothing when they differ. So a
	// module whose HardInfomation.ModelName has not been filled with the matching name gets no
	// table.
	d_info.ModelNeme               = LogStickParameter.HardInfomation.ModelName;
	// The firmware version string is copied into the table header, so each exported table records
	// the version it was read from.
	d_info.Version                 = LogStickParameter.HardInfomation.VersionStr;
	//--------------------------------
	d_info.Interval                = interval;
	// A loop count of 0 is passed for real-time data. For download data this is
	// RecCondition.LoopCount, the same value that controls whether the loop-count and first-record
	// rows appear on the information grid.
	d_info.LoopCount               = loopcount;
	// This is the timestamp base for the table: DateTime.Now for real-time data, or the device's
	// recording start for downloads.
	d_info.RecStartDateTime        = recstart_datetime;
	//--------------------------------
	return GetNewAllData( d_info ,ValueUnit );
	//--------------------------------
    }




    //--------------------------------------------------------------------------
    /// <summary>実際にプリントデータを作成します</summary>
    //--------------------------------------------------------------------------
    public Class_AllData GetNewAllData( Class_DataInfomation d_info ,string[] value_unit_titile )
    //--------------------------------------------------------------------------
    {
	//------------------------
	if( d_info.ModelNeme != MODEL_NAME ) return null;
	//------------------------
	d_info.FileSaveMode = ( LogStickParameter.HardInfomation.PDF_Save )? 
		Enum_FileSaveMode.PDF : 
		Enum_FileSaveMode.CSV;
	//------------------------
	d_info.NumberTitle       = "番号";
	// The titles of the date-and-time and remarks columns are set once on d_info, so every table
	// cloned from it below shares them.
	d_info.DateAndTimeTitle  = "日時";
	// These title fields, together with FileSaveMode chosen from HardInfomation.PDF_Save, must be
	// set before the deep copies below are taken. Otherwise the copies would not carry them.
	d_info.ReferenceTitle    = "備考";
	//------------------------
	//Ａｌｌ・Ｄａｔａを作成
	//------------------------
	Class_AllData all_data = new Class_AllData( d_info.GetDeepCopy() );
	//------------------------
	for( int i=0; i<value_unit_titile.Length; i++ ) { all_data.Add( new Class_Data( d_info.GetDeepCopy() ) ); }
	//------------------------
	all_data[0].DataInfomation.SetValue( d_info );
	// The per-column fields are assigned after SetValue(d_info), so these values are the ones that
	// remain on table 0 whatever d_info carried. Table 0 is always the corrected current, in uA.
	all_data[0].DataInfomation.ValueUnit      = "uA";
	all_data[0].DataInfomation.ValueName      = "電流";
	// The current column's display range runs from -120 to +120. The "* 1" leaves the value
	// unchanged: 120 * 1 = 120.
	all_data[0].DataInfomation.MaxValue       = (decimal)(  120 * 1 );
	all_data[0].DataInfomation.MinValue       = (decimal)( -120 * 1 );
	// MinimumDigit_ACM is -5, while the range column uses 0 and the uncorrected column uses -8.
	// Each column keeps its own digit setting.
	all_data[0].DataInfomation.MinimumDigit   = MinimumDigit_ACM;
	//------------------------
	if( 1 < value_unit_titile.Length )
	{
	    // Tables 1 and 2 are filled only when three units were requested. The same ordering rule
	    // applies here: SetValue first, then the column-specific fields that must win.
	    all_data[1].DataInfomation.SetValue( d_info );
	    all_data[2].DataInfomation.SetValue( d_info );
	    //--------------------------
	    all_data[1].DataInfomation.ValueUnit    = "";
	    // The range column has no unit, because it holds a range step, not a current.
	    all_data[2].DataInfomation.ValueUnit    = "uA";
	    //--------------------------
	    all_data[1].DataInfomation.ValueName    = "ＡＣＭレンジ";
	    // The uncorrected current is shown next to the corrected one in table 0, so both can be
	    // compared in inspection mode.
	    all_data[2].DataInfomation.ValueName    = "電流補正前";
	    //--------------------------
	    all_data[1].DataInfomation.MaxValue     = 4M;
	    // The range column is bounded from 1 to 4. Values the device reports outside that span
	    // would fall outside the column's stated limits.
	    all_data[1].DataInfomation.MinValue     = 1M;
	    //--------------------------
	    all_data[2].DataInfomation.MaxValue     = (decimal)(  120 * 1 );
	    // The uncorrected current uses the same -120 to +120 span as table 0, so both current
	    // columns share one scale.
	    all_data[2].DataInfomation.MinValue     = (decimal)( -120 * 1 );
	    //--------------------------
	    all_data[1].DataInfomation.MinimumDigit = 0;
	    // With -8, the uncorrected current is kept at a finer digit setting than the corrected
	    // current's -5.
	    all_data[2].DataInfomation.MinimumDigit = -8;
	    //--------------------------
	}
	//------------------------
	return all_data;
	//------------------------
    }







    //--------------------------------------------------------------------------
    /// <summary>保持されているデータをＤｏｗｎｌｏａｄデータフォームに表示する</summary>
    //--------------------------------------------------------------------------
    public void Form_DownloadData_Show()
    //--------------------------------
    {
        //------------------------------------
        if( LogStickParameter.DownLoadData.DataCount <= 0 ) return;
        //------------------------------------
        ( GetDataForm( LogStickParameter.DownLoadData ) as Form_DataNormal ).Show();
        //------------------------------------
    }






    //--------------------------------------------------------------------------
    /// <summary>受け取ったデータを各データテーブルに加える。大量のデータには避ける</summary>
    //--------------------------------------------------------------------------
    public static void ACL20CTHAddOneData( Class_CorrectionValue CorrectionValue ,Class_AllData ACMData ,Class_OneACL10CTHReadData r_data )
    //--------------------------------
    {
	//-----------------------
	ACL20CTHAddOneData_ACM( CorrectionValue ,ACMData ,r_data );
	//-----------------------
    }


    //--------------------------------------------------------------------------
    /// <summary>受け取った電流データを電流データテーブルに加える。大量のデータには避ける</summary>
    //--------------------------------------------------------------------------
    public static void ACL20CTHAddOneData_ACM( Class_CorrectionValue CorrectionValue ,Class_AllData ACMData ,Class_OneACL10CTHReadData r_data )
    //--------------------------------
    {
	//-----------------------
	//電流
	Class_ACL10CTHModule.AddOneData_ACM( CorrectionValue ,ACMData[Index_Current] ,r_data );
	//-----------------------
	if( Class_AppStatus.InspectionMode )
	{
	    //-----------------------
	    //レンジ
	    Class_ACL10CTHModule.AddOneData_ACMRange( ACMData[Index_ACMRANGE] ,r_data );
	    //-----------------------
	    //補正計算前の本来の値
	    Class_ACL10CTHModule.AddOneData_OriginalACM( ACMData[Index_OriginalCurrent] ,r_data );
	    //-----------------------
	}
	//-----------------------
    }



    //--------------------------------------------------------------------------
    /// <summary>通信エラーに備えて、通信前と同じ部分がどこまで有効なのかチェックしておく</summary>
    //--------------------------------------------------------------------------
    /// <returns><para>成功パターン</para>
    /// <para>=true=ポートに接続され、何某かの装置が存在した。</para>
    /// <para>=false=指定のポートに傾倒、もしくは何某かの装置が見つからなかった</para></returns>
    //--------------------------------------------------------------------------
    public bool ConectCheck( Class_FT232R_Status fs ,bool pdf_enabled )
    //--------------------------------
    {
	    //------------------------------
	    LogStickParameter.HardInfomation.PDF_Save = pdf_enabled;
	    //--------------
	    try
	    {
	        //--------------
	        Class_SerialPortSettings comsettings = (Class_SerialPortSettings)fs.PortNumber;
		    //--------------
	        Class_CommunicationUnit.PortOpen( comsettings.GetCommunicationSerialPort(115200) );                 //Communication側で生成した通信クラス（シリアルポート）を使う
	        //--------------
	        if( ! Class_CommunicationUnit.PortIsOpen ) { return false; }
		    //--------------
		    //ポートが開かれているかをチェックしたあとに機種名を取得
		    //--------------------------------
		    if( Compulsion_GetConnectHardName() )
		    {
			    //--------------------------------
			    ComSettings = comsettings;                      //ポート番号
			    //--------------------------------
			    return true;
			    //--------------------------------
		    }
	        //--------------
	        Class_CommunicationUnit.PortClose();                //Communication側で生成した通信クラス（シリアルポート）を使う
	        //--------------
	    }
	    catch(System.Exception) {}
		    //--------------
		    return false;
	    //------------------------------
    }


    //--------------------------------------------------------------------------
    /// <summary>指定のＣＯＭポート内に通信できる同種の周辺機器が存在するかどうか</summary>
    //--------------------------------------------------------------------------
    /// <returns><para>成功パターン</para>
    /// <para>=true=指定のＣＯＭポート内に通信できる同種の周辺機器が存在しる。</para>
    /// <para>=false=指定のＣＯＭポートは存在しない(一旦抜けた)、もしくは指定した何某かの装置が存在しない(ログイン失敗)</para></returns>
    //--------------------------------------------------------------------------
    public bool DetachCheck()
    //------------------------------
    {
        //------------------------------
        if( ComSettings == null ) return true;  //初回のみは抜けたパターンとして正常および終了させる
        //--------------
        bool return_value = Control_SafeSerialPort.ComPortExistCheck( (string)ComSettings );
        //--------------
        //抜けた場合はポート情報をクリアする
        if( return_value == false ) ComSettings = null;
        //-------------------------------
        return ( return_value == false );
	    //------------------------------
    }



    //--------------------------------------------------------------------------
    /// <summary>機種名を簡易に取得する。指定のＣＯＭポートに対する初回確認用</summary>
    //--------------------------------------------------------------------------
    public virtual bool Compulsion_GetConnectHardName()
    //--------------------------------
    {
        //--------------------------
        #region " ・機種名を取り出す。ＣＯＭポートの存在確認 "
        //--------------------------
        Class_AllCommunicationParameter cmdparam = (Class_AllCommunicationParameter)(Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_00.GetCommand_( LogStickParameter ,MODEL_NAME ,PDF_MODEL_NAME ,COMMAND_MODEL_NAME );
        // The result is read right after this call, so the call is relied on to finish the
        // exchange before it returns, unlike the AddQueue_ methods, which only enqueue.
        // ConectCheck depends on this: a false result makes it close the port and return false.
        Class_CommunicationUnit.Start_Compulsion( cmdparam );
	    //--------------------------
	    return ( cmdparam as Class_AllCommunicationParameter ).CompletedNormally;
	    //--------------------------
        #endregion
        //--------------------------
    }

    //--------------------------------------------------------------------------
    /// <summary>Communication側で直に実行し、直に結果を出して挿入する</summary>
    //--------------------------------------------------------------------------
    public void Compulsion_AddRealData( System.DateTime MeasurementTime )
    //--------------------------------
    {
	//--------------------------------
	Class_OneACL10CTHReadData r_data = new Class_OneACL10CTHReadData();
	//------------------------
	r_data.ReadDateTime = MeasurementTime;
	//------------------------
	Class_AllCommunicationParameter cmdparam = new Class_AllCommunicationParameter();
	//------------------------
        cmdparam += (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_31.GetCommand_( r_data );
        // Commands 31, 32 and 33 all write into the same r_data, so one reading is assembled from
        // three replies. They run as one pack in a single Start_Compulsion call.
        cmdparam += (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_32.GetCommand_( r_data );
        // If the pack does not complete normally, the reading is still appended to RealTimeData
        // but marked Invalid instead of being dropped. The timeline therefore keeps one row per
        // call, with MeasurementTime as its time.
        cmdparam += (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_33.GetCommand_( r_data );
	//--------------------------
	Class_CommunicationUnit.Start_Compulsion( cmdparam );
	//------------------------
	r_data.DataType = ( cmdparam.CompletedNormally )? ENUM_DataListRowType.Value : ENUM_DataListRowType.Invalid;
	//------------------------
	ACL20CTHAddOneData( LogStickParameter.CorrectionValue ,LogStickParameter.RealTimeData ,r_data );
	//--------------------------------
    }










    //--------------------------------------------------------------------------
    /// <summary>各イベント処理後の移動した次のキューイメソッドに紐付けされる処理。情報取得用キューをキューブロックの最後尾に加える</summary>
    //--------------------------------------------------------------------------
    public void AddQueue_GetInfomation( ComminicationCompletedEventHandler _EventHandler_ ,Enum_Priority pri )
    //--------------------------------
    {
        //--------------------------------
        {
            //------------------------
            Class_AllCommunicationParameter cmdpack = GetCommandPack_Infomation( LogStickParameter );
            //------------------------------
            if( _EventHandler_ != null ) cmdpack.ComminicationCompleted += _EventHandler_;
            //------------------------------
            CommunicationQueue.AddQueue( cmdpack ,pri );
            //------------------------
        }
	//--------------------------------
    }
    //--------------------------------------------------------------------------
    /// <summary>各イベント処理後の移動した次のキューイメソッドに紐付けされる処理。ダウンロード用キューをキューブロックの最後尾に加える</summary>
    //--------------------------------------------------------------------------
    public void AddQueue_DownLoad( ComminicationCompletedEventHandler _EventHandler_ )
    //--------------------------------
    {
	//--------------------------------
        {
            //-----------------------
            RefreshDownloadData();
            //-----------------------
            Class_AllCommunicationParameter cmdpack = new Class_AllCommunicationParameter();
            //-----------------------
            cmdpack += CommandACL10C_21.Get_Communication_Parameter( LogStickParameter ,0 );
            //------------------------------
            if( _EventHandler_ != null ) cmdpack.ComminicationCompleted += _EventHandler_;
            //------------------------------
            CommunicationQueue.AddQueueWithProgress( cmdpack ,"ダウンロード" );
            //-----------------------
	}
	//--------------------------------
    }
    //--------------------------------------------------------------------------
    /// <summary>各イベント処理後の移動した次のキューイメソッドに紐付けされる処理。ダウンロード成功後、フラグを立てるキューをキューブロックの最後尾に加える</summary>
    //--------------------------------------------------------------------------
    public void AddQueue_SetDownloadedFlag( ComminicationCompletedEventHandler _EventHandler_ )
    //--------------------------------
    {
        //--------------------------------
        {
            //------------------------
            //置き換えるだけだから足し算は不要
            Class_AllCommunicationParameter cmdpack = (Class_AllCommunicationParameter)(Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_48.GetCommand_( LogStickParameter );
            //------------------------------
            if( _EventHandler_ != null ) cmdpack.ComminicationCompleted += _EventHandler_;
            //------------------------------
            CommunicationQueue.AddQueue( cmdpack ,Enum_Priority.High );
            //------------------------
        }
	//--------------------------------
    }


    //--------------------------------------------------------------------------
    /// <summary>記録停止用キューをキューブロックの最後尾に加える</summary>
    //--------------------------------------------------------------------------
    public void AddQueue_RecStop( ComminicationCompletedEventHandler _EventHandler_ )
    //--------------------------------
    {
	//--------------------------------
        {
            //------------------------
            Class_AllCommunicationParameter cmdpack = new Class_AllCommunicationParameter();
            //------------------------
            cmdpack  = (Class_AllCommunicationParameter)(Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_17.GetCommand_( LogStickParameter );              //記録停止
            // The first assignment replaces the new instance created just above with the stop
            // command's pack. Appending the information pack after it makes the device state be
            // read back once the stop has run, so the status and recording fields reflect the
            // stopped device when the handler fires.
            cmdpack += GetCommandPack_Infomation( LogStickParameter );                                                    //情報再取得
            //------------------------------
            if( _EventHandler_ != null ) cmdpack.ComminicationCompleted += _EventHandler_;
            //------------------------------
            CommunicationQueue.AddQueue( cmdpack ,Enum_Priority.High );
            //------------------------
        }
	//--------------------------------
    }

    //--------------------------------------------------------------------------
    /// <summary>時計用キューをキューブロックの最後尾に加える</summary>
    //--------------------------------------------------------------------------
    public void AddQueue_SetClock( Class_LogStickParameter _SetParameter_ ,ComminicationCompletedEventHandler _EventHandler_ )
    //--------------------------------
    {
	    //--------------------------------
	    {
		    //-----------------------
		    Class_AllCommunicationParameter cmdpack = new Class_AllCommunicationParameter();
		    //-----------------------
            cmdpack += (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_01.GetCommand_( LogStickParameter, _SetParameter_ );
            //------------------------------
            if( _EventHandler_ != null ) cmdpack.ComminicationCompleted += _EventHandler_;
            //------------------------------
            CommunicationQueue.AddQueue( cmdpack ,Enum_Priority.High );
            //-----------------------
		}
	    //--------------------------------
    }

    //--------------------------------------------------------------------------
    /// <summary>認識記号用キューをキューブロックの最後尾に加える</summary>
    //--------------------------------------------------------------------------
    public void AddQueue_SetIdentificationName( Class_LogStickParameter _SetParameter_ ,ComminicationCompletedEventHandler _EventHandler_ )
    //--------------------------------
    {
	    //--------------------------------
	    {
		    //-----------------------
		    Class_AllCommunicationParameter cmdpack =  new Class_AllCommunicationParameter();
		    //-----------------------
            cmdpack += (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_46.GetCommand_( LogStickParameter, _SetParameter_ );
            //------------------------------
            if( _EventHandler_ != null ) cmdpack.ComminicationCompleted += _EventHandler_;
            //------------------------------
            CommunicationQueue.AddQueue( cmdpack ,Enum_Priority.High );
            //-----------------------
		}
	    //--------------------------------
    }

    //--------------------------------------------------------------------------
    /// <summary>記録用キューをキューブロックの最後尾に加える</summary>
    //--------------------------------------------------------------------------
    public void AddQueue_SetRecMode( Class_LogStickParameter _SetParameter_ ,ComminicationCompletedEventHandler _EventHandler_ )
    //--------------------------------
    {
	    //--------------------------------
	    {
		    //-----------------------
		    Class_AllCommunicationParameter cmdpack = new Class_AllCommunicationParameter();
		    //-----------------------
            cmdpack += (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_43.GetCommand_( LogStickParameter, _SetParameter_ );
            //------------------------------
            if( _EventHandler_ != null ) cmdpack.ComminicationCompleted += _EventHandler_;
            //------------------------------
            CommunicationQueue.AddQueue( cmdpack ,Enum_Priority.High );
            //-----------------------
		}
	    //--------------------------------
    }

    //--------------------------------------------------------------------------
    /// <summary>受け取った設定情報から即実行用の２種類のコマンドキューをキューブロックの最後尾に加える</summary>
    //--------------------------------------------------------------------------
    public void AddQueue_RecStart( Class_LogStickParameter _SetParameter_ ,ComminicationCompletedEventHandler _EventHandler_ )
    //--------------------------------
    {
	//--------------------------------
        {
            //------------------------
            Class_AllCommunicationParameter cmdpack = new Class_AllCommunicationParameter();
            //------------------------
            cmdpack += (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_46.GetCommand_( LogStickParameter, _SetParameter_ );
            // Commands 46 and 43 are the same ones AddQueue_SetIdentificationName and
            // AddQueue_SetRecMode queue alone. Here they are sent in one pack ahead of the start,
            // with the same _SetParameter_ values.
            cmdpack += (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_43.GetCommand_( LogStickParameter, _SetParameter_ );
            // Command 7E is built from the same pair of parameters as the settings around it. It
            // also appears in the same position in AddQueue_ReserveStart, so both start paths send
            // identical settings before they diverge.
            cmdpack += (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_7E.GetCommand_( LogStickParameter, _SetParameter_ );
            // Command 01 is the one AddQueue_SetClock queues alone, so the clock is set within the
            // same pack, before the start command that follows.
            cmdpack += (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_01.GetCommand_( LogStickParameter, _SetParameter_ );
            //------------------------
            cmdpack += (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_11.GetCommand_( LogStickParameter, _SetParameter_ );
            //------------------------
            cmdpack += (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_42.GetCommand_( LogStickParameter );
            // Commands 42 and 13 take only the module's own parameter and are both also part of
            // GetCommandPack_Infomation. This pack re-reads just those two after starting, whereas
            // AddQueue_ReserveStart re-reads the whole information set.
            cmdpack += (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_13.GetCommand_( LogStickParameter );
            //------------------------------
            if( _EventHandler_ != null ) cmdpack.ComminicationCompleted += _EventHandler_;
            //------------------------------
            CommunicationQueue.AddQueue( cmdpack ,Enum_Priority.High );
            //------------------------
        }
	//--------------------------------
    }


    //--------------------------------------------------------------------------
    /// <summary>受け取った設定情報から予約用２種類のコマンドキューをキューブロックの最後尾に加える</summary>
    //--------------------------------------------------------------------------
    public void AddQueue_ReserveStart( Class_LogStickParameter _SetParameter_ ,ComminicationCompletedEventHandler _EventHandler_ )
    //--------------------------------
    {
	//--------------------------------
        {
            //------------------------
            Class_AllCommunicationParameter cmdpack = new Class_AllCommunicationParameter();
            //------------------------
            cmdpack += (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_46.GetCommand_( LogStickParameter, _SetParameter_ );
            // The reserve path sends the same four settings commands, in the same order, as
            // AddQueue_RecStart. Keep the two lists aligned when adding a setting.
            cmdpack += (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_43.GetCommand_( LogStickParameter, _SetParameter_ );
            // Command 7E is sent here too, from the same pair of parameters, so a reserved start
            // carries the same settings as an immediate one.
            cmdpack += (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_7E.GetCommand_( LogStickParameter, _SetParameter_ );
            // The clock is set before the reservation commands, as in the immediate start.
            cmdpack += (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_01.GetCommand_( LogStickParameter, _SetParameter_ );
            //------------------------
            cmdpack += (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_14.GetCommand_( LogStickParameter, _SetParameter_ );
            // In place of command 11, the reserve path sends commands 14 and 16. It then appends
            // the full information pack, so everything shown by Infomation is refreshed once the
            // reservation is queued.
            cmdpack += (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_16.GetCommand_( LogStickParameter, _SetParameter_ );
            //------------------------
            cmdpack += GetCommandPack_Infomation( LogStickParameter );
            //------------------------------
            if( _EventHandler_ != null ) cmdpack.ComminicationCompleted += _EventHandler_;
            //------------------------------
            CommunicationQueue.AddQueue( cmdpack ,Enum_Priority.High );
            //------------------------
	    }
	    //--------------------------------
    }

    /// <summary>スマート継電器での個別コマンドは使わない</summary>
    public void AddQueue_RecStart( Class_LogStickParameter _SetParameter_ ,ComminicationCompletedEventHandler _EventHandler_ ,int ch ) { AddQueue_RecStart( _SetParameter_ ,_EventHandler_ ); }
    /// <summary>スマート継電器での個別コマンドは使わない</summary>
    public void AddQueue_ReserveStart( Class_LogStickParameter _SetParameter_ ,ComminicationCompletedEventHandler _EventHandler_ ,int ch ) { AddQueue_ReserveStart( _SetParameter_ ,_EventHandler_ ); }

    //--------------------------------------------------------------------------
    /// <summary>クラウド設定の始動用キューをキューブロックの最後尾に加える</summary>
    //--------------------------------------------------------------------------
    public void AddQueue_SetCloudMode( Class_LogStickParameter _SetParameter_ ,ComminicationCompletedEventHandler _EventHandler_ )
    //--------------------------------
    {
	    //--------------------------------
	    {
		    //-----------------------
		    Class_AllCommunicationParameter cmdpack = new Class_AllCommunicationParameter();
		    //-----------------------
            cmdpack += (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL20CTH_4B.GetCommand_( LogStickParameter, _SetParameter_ );
            //------------------------------
            if( _EventHandler_ != null ) cmdpack.ComminicationCompleted += _EventHandler_;
            //------------------------------
            CommunicationQueue.AddQueue( cmdpack ,Enum_Priority.High );
            //-----------------------
		}
	    //--------------------------------
    }

    //--------------------------------------------------------------------------
    /// <summary>無線クリア用キューをキューブロックの最後尾に加える</summary>
    //--------------------------------------------------------------------------
    public void AddQueue_WLClearRegistration( ComminicationCompletedEventHandler _EventHandler_ )
    //--------------------------------
    {
    //使わないメソッド
    }
    //--------------------------------------------------------------------------
    /// <summary>直ちにアップロード用キューをキューブロックの最後尾に加える</summary>
    //--------------------------------------------------------------------------
    public void AddQueue_RightAwayUpload( ComminicationCompletedEventHandler _EventHandler_ )
    //--------------------------------
    {
    //使わないメソッド
    }
    //--------------------------------------------------------------------------
    /// <summary>PANID設定用キューをキューブロックの最後尾に加える</summary>
    //--------------------------------------------------------------------------
    public void AddQueue_SetPANID( Class_LogStickParameter _SetParameter_ ,ComminicationCompletedEventHandler _EventHandler_ )
    //--------------------------------
    {
    //使わないメソッド
    }

    //--------------------------------------------------------------------------
    /// <summary>同期データから電源リセットを実行する</summary>
    //--------------------------------------------------------------------------
    public void AddQueue_InitAll()
    //--------------------------------
    {
	    //--------------------------------
        CommunicationQueue.AddQueue( new Class_AllCommunicationParameter() + (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_INITALL.GetCommand_( LogStickParameter ) ,Enum_Priority.High );
	    //--------------------------------
    }

    //--------------------------------------------------------------------------
    /// <summary>補正設定用キューをキューブロックの最後尾に加える</summary>
    //--------------------------------------------------------------------------
    public void AddQueue_SetCorrectionValue( Class_LogStickParameter _SetParameter_ ,ComminicationCompletedEventHandler _EventHandler_ )
    //--------------------------------
    {
	    //--------------------------------
	    {
		    //-----------------------
		    Class_AllCommunicationParameter cmdpack = new Class_AllCommunicationParameter();
		    //-----------------------
            cmdpack += (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_70.GetCommand_( LogStickParameter ,_SetParameter_ );
            // The correction settings are written with commands 70, 72, 74, 76, 7A and 7C, all
            // from the same pair of parameters. The information pack reads commands 71, 73, 75,
            // 77, 79, 7B and 7D, so a later AddQueue_GetInfomation picks up correction values from
            // the device.
            cmdpack += (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_72.GetCommand_( LogStickParameter ,_SetParameter_ );
            // As with every High-priority pack here, all six correction commands travel in one
            // queue entry, so the completion handler fires once for the whole set.
            cmdpack += (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_74.GetCommand_( LogStickParameter ,_SetParameter_ );
            // The order of the writes is kept as listed. The pack is built with += in sequence.
            cmdpack += (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_76.GetCommand_( LogStickParameter ,_SetParameter_ );
            //--------------
            cmdpack += (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_7A.GetCommand_( LogStickParameter ,_SetParameter_ );
            // Commands 7A and 7C are separated from the first four by a divider but go in the same
            // pack.
            cmdpack += (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_7C.GetCommand_( LogStickParameter ,_SetParameter_ );
            //------------------------------
            if( _EventHandler_ != null ) cmdpack.ComminicationCompleted += _EventHandler_;
            //------------------------------
            CommunicationQueue.AddQueue( cmdpack ,Enum_Priority.High );
            //-----------------------
		}
	    //--------------------------------
    }




    //--------------------------------------------------------------------------
    /// <summary>自動ゼロ点補正用キューをキューブロックの最後尾に加える</summary>
    //--------------------------------------------------------------------------
    public void AddQueue_AutomaticZeroCorrection( int ch ,ComminicationCompletedEventHandler _EventHandler_ )
    //--------------------------------
    {
    //使わないメソッド
    }



    //--------------------------------------------------------------------------
    /// <summary>電池履歴書き込み用キューをキューブロックの最後尾に加える</summary>
    //--------------------------------------------------------------------------
    public void AddQueue_SetBatteryCount( Class_LogStickParameter _SetParameter_ ,ComminicationCompletedEventHandler _EventHandler_ )
    //--------------------------------
    {
	    //--------------------------------
	    {
		    //-----------------------
		    Class_AllCommunicationParameter cmdpack = new Class_AllCommunicationParameter();
		    //-----------------------
            cmdpack += (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_51.GetCommand_( LogStickParameter ,_SetParameter_ );
            //------------------------------
            if( _EventHandler_ != null ) cmdpack.ComminicationCompleted += _EventHandler_;
            //------------------------------
            CommunicationQueue.AddQueue( cmdpack ,Enum_Priority.High );
            //-----------------------
		}
	    //--------------------------------
    }






    //--------------------------------------------------------------------------
    /// <summary>情報取得用通信キネーの一連のコマンドパックを取得</summary>
    //--------------------------------------------------------------------------
    /// <returns>受け取ったコマンド全てをパッキングしたキューデータ</returns>
    //--------------------------------------------------------------------------
    private Class_AllCommunicationParameter GetCommandPack_Infomation( Class_LogStickParameter BaseParameter )
    //--------------------------------
    {
	    //--------------------------------
	    return      new Class_AllCommunicationParameter()
			    //------------------------
                + (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_00.GetCommand_( BaseParameter ,MODEL_NAME ,PDF_MODEL_NAME ,COMMAND_MODEL_NAME )
			    + (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_02.GetCommand_( BaseParameter )
			    + (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_12.GetCommand_( BaseParameter )
			    + (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_13.GetCommand_( BaseParameter )
			    + (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_15.GetCommand_( BaseParameter )
			    + (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_23.GetCommand_( BaseParameter )
			    + (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_42.GetCommand_( BaseParameter )
			    + (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_44.GetCommand_( BaseParameter )
			    + (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL20CTH_45.GetCommand_( BaseParameter )
			    + (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_47.GetCommand_( BaseParameter )
			    + (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_49.GetCommand_( BaseParameter )
			    + (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_50.GetCommand_( BaseParameter )
			    + (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_7F.GetCommand_( BaseParameter )
			    + (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL20CTH_4A.GetCommand_( BaseParameter )              //クラウド情報
				//----------------------
			    + (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_52.GetCommand_( BaseParameter )              //測定用電池の電池使用回数
			    + (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_71.GetCommand_( BaseParameter ) 
			    + (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_73.GetCommand_( BaseParameter ) 
			    + (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_75.GetCommand_( BaseParameter ) 
			    + (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_77.GetCommand_( BaseParameter )
			    + (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_79.GetCommand_( BaseParameter ) 
			    + (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_7B.GetCommand_( BaseParameter ) 
			    + (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL10CTH_7D.GetCommand_( BaseParameter ) 
			    + (Class_abstract_OneCommunicationUnit_ResHeaderFooter)CommandACL20CTH_4C.GetCommand_( BaseParameter );   //補正情報
            //----------------------
	    //--------------------------------
    }



    //================================================================================
    /// <summary>情報登録用クラス Infomation を取得するプロパティ</summary>
    public Class_Infomation Infomation
    //================================================================================
    {
        //--------------------------------
        get
        //--------------------------------
        {
            // The rows are summed in display order, and Class_InfomationRow.Empty entries separate
            // the groups. Several row getters return null when ReadFlag is false or their
            // condition does not hold. The recording-condition block and the two reserved-setting
            // rows cover opposite states: the block returns null while a reservation is pending,
            // and the reserved rows return null while recording, on standby or halted.
            return new Class_Infomation() +

                    OneInfomationRow_ModelName +
                    OneInfomationRow_FirmwareVersion +
                    OneInfomationRow_BatteryLevel_External +
                    OneInfomationRow_BatteryLevel_Internal +
                    OneInfomationRow_BatteryError +
                    OneInfomationRow_BatteryCount +
                    OneInfomationRow_Status +
                    Class_InfomationRow.Empty +
                    OneInfomationRow_RecognitionName +
                    Class_InfomationRow.Empty +

                    //--------------------------
                    //記録開始状態に関わらず
                    //    ・記録開始されていないのにはまったく意味のないデータと思われている。
                    //    ⇒　以下３つは着いてなくても表示することにする(2012/02/07)。
                    //        ・記録間隔      
                    //        ・記録点数      
                    //        ・記録開始日時   
                    //--------------------------

                    Infomation_RecCondition +
                    OneInfomationRow_Rec_RecReservedInterval +
                    OneInfomationRow_Rec_RecReservedStartDateTime;
        }
    }
    //================================================================================
    //プロセス プロパティ
    //================================================================================
    //--------------------------------
    #region " ・記録条件の取得 "
    //--------------------------------
    Class_Infomation Infomation_RecCondition
    //--------------------------------
    {
	    //--------------------------------
	    get
	    //--------------------------------
	    {
		    //--------------------------------
		    if ( ! LogStickParameter.ReadFlag ) return null;
		    //--------------------------------
		    switch( (int)LogStickParameter.Status_ )
		    {
			    //----------------------
			    //予約待機中は記録条件を表示しない
			    //----------------------
			    case Class_ParameterStat.Reservation_:   //=4=>予約待機中
				    //----------------------
				    return null;
				    //----------------------
		    }
		    //--------------------------------
		    return 	    new Class_Infomation()
				    //--------------------------
				    + OneInfomationRow_RecData_Interval
				    + OneInfomationRow_RecData_RecPoint
				    + OneInfomationRow_RecData_RecDateTime
				    //--------------------------
				    + Class_InfomationRow.Empty
				    //--------------------------
				    + OneInfomationRow_LoopCount
				    + OneInfomationRow_RecdataFirstDateTime
				    + OneInfomationRow_RecEndDateTime
				    + OneInfomationRow_RecData_Warning
				    //--------------------------
				    ;
		    //--------------------------------
	    }
    }
    #endregion （記録条件の取得）



    //================================================================================
    #region " ＞＞＞＞＞＞＞＞＞＞＞＞＞＞＞ 機種情報行 ＜＜＜＞＞＞＞＜<＜＜＜＜＜＜＜＜＜＜＜＜ "
    //================================================================================
    #region " ・機種名"
    //--------------------------------
    /// <summary>機種名</summary>
    //--------------------------------
    Class_InfomationRow OneInfomationRow_ModelName
    //--------------------------------
    {
	//--------------------------------
	get
	//--------------------------------
	{
	    //--------------------------------
	    try
	    {
		//--------------------------------
		if ( ! LogStickParameter.ReadFlag ) return null;
		//--------------------------------
		Class_InfomationCell    cell_OfItem     = new Class_InfomationCell( "機種名" ,Color.Empty ,Color.Black ,DataGridViewContentAlignment.MiddleRight );
		// The value comes from HardInfomation.ModelName as read from the device, not from
		// MODEL_NAME, so a mismatch between the two shows up here. If building the row throws, an
		// empty Class_InfomationRow is returned, so the grid keeps a blank line instead of
		// failing.
		Class_InfomationCell    cell_OfValue    = new Class_InfomationCell( LogStickParameter.HardInfomation.ModelName ,Color.Empty ,Color.Black ,DataGridViewContentAlignment.MiddleLeft );
		//--------------------------------
		return new Class_InfomationRow( cell_OfItem ,cell_OfValue );
		//--------------------------------
	    }
	    catch( Exception ) {}
		//--------------------------------
		return new Class_InfomationRow();
		//--------------------------------
	}
    }
    #endregion （機種名）

    //--------------------------------
    #region " ・ファームウェアバージョン"
    //--------------------------------
    /// <summary>ファームウェアバージョン◇◆◇◆＜クラウド用共通化＞◇◆◇◆◇◆</summary>
    //--------------------------------
    Class_InfomationRow OneInfomationRow_FirmwareVersion
    //--------------------------------
    {
	//--------------------------------
	get
	//--------------------------------
	{
	    //--------------------------------
	    try
	    {
		//--------------------------------
		if ( ! LogStickParameter.ReadFlag ) return null;
		//--------------------------------
		Class_InfomationCell    cell_OfItem     = new Class_InfomationCell( "ﾌｧｰﾑｳｪｱﾊﾞｰｼﾞｮﾝ" ,Color.Empty ,Color.Black ,DataGridViewContentAlignment.MiddleRight );
		// This shows HardInfomation.VersionStr, the same string copied into every data table's
		// header by GetNewAllDataWithInfo.
		Class_InfomationCell    cell_OfValue    = new Class_InfomationCell( LogStickParameter.HardInfomation.VersionStr ,Color.Empty ,Color.Black ,DataGridViewContentAlignment.MiddleLeft );
		//--------------------------------
		return new Class_InfomationRow( cell_OfItem ,cell_OfValue );
		//--------------------------------
	    }
	    catch( Exception ) {}
		//--------------------------------
		return new Class_InfomationRow();
		//--------------------------------
	}
    }
    #endregion （ファームウェアのバージョン）

    //--------------------------------
    #region " ・外部ﾊﾞｯﾃﾘﾚﾍﾞﾙ"
    //--------------------------------
    /// <summary>外部バッテリーレベル</summary>
    //--------------------------------
    Class_InfomationRow OneInfomationRow_BatteryLevel_External
    //--------------------------------
    {
	//--------------------------------
	get
	//--------------------------------
	{
	    //--------------------------------
	    try
	    {
		//--------------------------------
		if ( ! LogStickParameter.ReadFlag ) return null;
		//--------------------------------
		Class_InfomationCell    cell_OfItem     = new Class_InfomationCell( "測定用電池電圧" ,Color.Empty ,Color.Black ,DataGridViewContentAlignment.MiddleRight );
		// The voltage is formatted to one decimal, for example 2.73 becomes "2.7V". The text turns
		// red when BatteryOK is false, that is when BatteryLevel is not strictly above
		// ExternalVoltageLimit, so exactly 2.5V is already shown in red.
		Class_InfomationCell    cell_OfValue    = new Class_InfomationCell( LogStickParameter.BatteryLevel.ToString("0.0") +"V" ,Color.Empty ,( BatteryOK )? Color.Black : Color.Red    ,DataGridViewContentAlignment.MiddleLeft );
		//--------------------------------
		return new Class_InfomationRow( cell_OfItem ,cell_OfValue );
		//--------------------------------
	    }
	    catch( Exception ) {}
		//--------------------------------
		return new Class_InfomationRow();
		//--------------------------------
	}
    }
    #endregion （外部ﾊﾞｯﾃﾘﾚﾍﾞﾙ）

    //--------------------------------
    #region " ・内部ﾊﾞｯﾃﾘﾚﾍﾞﾙ"
    //--------------------------------
    /// <summary>内部バッテリーレベル</summary>
    //--------------------------------
    Class_InfomationRow OneInfomationRow_BatteryLevel_Internal
    //--------------------------------
    {
	//--------------------------------
	get
	//--------------------------------
	{
	    //--------------------------------
	    try
	    {
		//--------------------------------
		if ( ! LogStickParameter.ReadFlag ) return null;
		//--------------------------------
		Class_InfomationCell    cell_OfItem     = new Class_InfomationCell( "内部電池電圧" ,Color.Empty ,Color.Black ,DataGridViewContentAlignment.MiddleRight );
		// The same rule applies against InternalVoltageLimit: 4.5V or less is red, and 4.6V is
		// black. InternalBatteryOK is also one of the three conditions of RecStartOK.
		Class_InfomationCell    cell_OfValue    = new Class_InfomationCell( LogStickParameter.BatteryLevel_Internal.ToString("0.0") +"V" ,Color.Empty ,( InternalBatteryOK )? Color.Black : Color.Red    ,DataGridViewContentAlignment.MiddleLeft );
		//--------------------------------
		return new Class_InfomationRow( cell_OfItem ,cell_OfValue );
		//--------------------------------
	    }
	    catch( Exception ) {}
		//--------------------------------
		return new Class_InfomationRow();
		//--------------------------------
	}
    }
    #endregion （内部ﾊﾞｯﾃﾘﾚﾍﾞﾙ）

    //--------------------------------
    #region " ・バッテリー"
    //--------------------------------
    /// <summary>バッテリー</summary>
    //--------------------------------
    Class_InfomationRow OneInfomationRow_BatteryError
    //--------------------------------
    {
	//--------------------------------
	get
	//--------------------------------
	{
	    //--------------------------------
	    try
	    {
		//--------------------------------
		if ( ! LogStickParameter.ReadFlag ) return null;
		//--------------------------------
		if( RecStartOK ) return null;
		//--------------------------------
		Class_InfomationCell    cell_OfItem     = new Class_InfomationCell( "" ,Color.Empty ,Color.Black ,DataGridViewContentAlignment.MiddleRight );
		// This row appears only when RecStartOK is false: either battery at or below its limit, or
		// Status_.LowVoltage set. So it always agrees with the red voltage text above, except when
		// only LowVoltage is the cause.
		Class_InfomationCell    cell_OfValue    = new Class_InfomationCell( "電池異常を検出しました。電池を交換してください。" ,Color.Empty ,Color.Red ,DataGridViewContentAlignment.MiddleLeft );
		//--------------------------------
		return new Class_InfomationRow( cell_OfItem ,cell_OfValue );
		//--------------------------------
	    }
	    catch( Exception ) {}
		//--------------------------------
		return new Class_InfomationRow();
		//--------------------------------
	}
    }
    #endregion （バッテリー）
    //--------------------------------
    #region " ・電池交換回数"
    //--------------------------------
    /// <summary>電池交換回数</summary>
    //--------------------------------
    Class_InfomationRow OneInfomationRow_BatteryCount
    //--------------------------------
    {
	    //--------------------------------
	    get
	    //--------------------------------
	    {
		    //--------------------------------
		    if ( ! LogStickParameter.ReadFlag ) return null;
		    //--------------------------------
		    if ( ! Class_AppStatus.InspectionMode ) return null;
		    //--------------------------------
		    Color corol_itemvalue_data_of_text_row = Color.DarkViolet;
		    //--------------------------------
		    Class_InfomationCell    cell_OfItem     = new Class_InfomationCell( "電圧使用回数" ,Color.Empty ,corol_itemvalue_data_of_text_row ,DataGridViewContentAlignment.MiddleRight );
		    // This row is shown only in inspection mode and lists the count as a plain integer, in
		    // dark violet to mark it apart. This getter has no try/catch, so an exception here
		    // reaches the Infomation getter instead of becoming an empty row.
		    Class_InfomationCell    cell_OfValue    = new Class_InfomationCell( LogStickParameter.CountOfInternalBattery.ToString() ,Color.Empty ,corol_itemvalue_data_of_text_row ,DataGridViewContentAlignment.MiddleLeft );
		    //--------------------------------
		    return new Class_InfomationRow( cell_OfItem ,cell_OfValue );
		    //--------------------------------
	    }
    }
    #endregion （バッテリー）

    //--------------------------------
    #region " ・ループ回数"
    //--------------------------------
    Class_InfomationRow OneInfomationRow_LoopCount
    //--------------------------------
    {
	//--------------------------------
	get
	//--------------------------------
	{
	    //--------------------------------
	    try
	    {
		//--------------------------------
		if ( LogStickParameter.RecCondition.LoopCount <= 0 ) return null;
		//--------------------------------
		Class_InfomationCell    cell_OfItem     = new Class_InfomationCell( "ループ回数" ,Color.Empty ,Color.Black ,DataGridViewContentAlignment.MiddleRight );
		// The loop count is shown only when it is above zero, for example "3回". This getter does
		// not test ReadFlag; it depends only on RecCondition.LoopCount.
		Class_InfomationCell    cell_OfValue    = new Class_InfomationCell( LogStickParameter.RecCondition.LoopCount.ToString()+"回" ,Color.Empty ,Color.Black ,DataGridViewContentAlignment.MiddleLeft );
		//--------------------------------
		return new Class_InfomationRow( cell_OfItem ,cell_OfValue );
		//--------------------------------
	    }
	    catch( Exception ) {}
		//--------------------------------
		return new Class_InfomationRow();
		//--------------------------------
	}
    }
    #endregion （ループ回数）

    #region " ・記録開始日時（過去最古のデータ）"
    /// <summary>記録開始日時（過去最古のデータ）</summary>
    Class_InfomationRow OneInfomationRow_RecdataFirstDateTime
    {
	//--------------------------------
	get
	//--------------------------------
	{
	    //--------------------------------
	    try
	    {
		//--------------------------------
		if ( LogStickParameter.RecCondition.LoopCount <= 0 ) return null;
		//--------------------------------
		Class_InfomationCell    cell_OfItem     = new Class_InfomationCell( "先頭記録日時" ,Color.Empty ,Color.Black ,DataGridViewContentAlignment.MiddleRight );
                //--------------------------------
                string recstart_datetime = "";
                //--------------------------------
                if( LogStickParameter.RecCondition.RecdataFirstDateTime.Ticks == 0 ) {
                    // A DateTime with zero ticks is the default, unset value, so a dashed
                    // placeholder replaces "0001/01/01 00:00:00".
                    recstart_datetime = "--/--/-- --:--:--";
                } else {
                    // In a .NET custom format, "/" becomes the current culture's date separator,
                    // and "HH" is a 24-hour clock. Like the loop-count row, this row appears only
                    // when LoopCount is above zero.
                    recstart_datetime = LogStickParameter.RecCondition.RecdataFirstDateTime.ToString("yyyy/MM/dd HH:mm:ss");
                }
		//--------------------------------
		Class_InfomationCell    cell_OfValue    = new Class_InfomationCell( recstart_datetime ,Color.Empty ,Color.Black ,DataGridViewContentAlignment.MiddleLeft );
		//--------------------------------
		return new Class_InfomationRow( cell_OfItem ,cell_OfValue );
		//--------------------------------
	    }
	    catch( Exception ) {}
		//--------------------------------
		return new Class_InfomationRow();
		//--------------------------------
	}
    }
    #endregion （記録開始日時（過去最古のデータ））
    #region " ・記録終了日時（過去最新のデータ）"
    /// <summary>記録終了日時（過去最新のデータ）</summary>
    Class_InfomationRow OneInfomationRow_RecEndDateTime
    {
	//--------------------------------
	get
	//--------------------------------
	{
	    //--------------------------------
	    try
	    {
		//--------------------------------
		if ( LogStickParameter.RecCondition.RecPoint <= 0 ) return null;
		//--------------------------------
		Class_InfomationCell    cell_OfItem     = new Class_InfomationCell( "最終記録日時" ,Color.Empty ,Color.Black ,DataGridViewContentAlignment.MiddleRight );
                //--------------------------------
                string rec_enddatetime = "";
                //--------------------------------
                if( LogStickParameter.RecCondition.RecEndDateTime.Ticks == 0 ) {
                    // The same zero-tick rule gives the dashed placeholder. The row itself is
                    // gated on RecPoint above zero, not on LoopCount.
                    rec_enddatetime = "--/--/-- --:--:--";
                } else {
                    // The format matches the first-record row, so both ends of the recorded span
                    // read alike on the grid.
                    rec_enddatetime = LogStickParameter.RecCondition.RecEndDateTime.ToString("yyyy/MM/dd HH:mm:ss");
                }
		//--------------------------------
		Class_InfomationCell    cell_OfValue    = new Class_InfomationCell( rec_enddatetime ,Color.Empty ,Color.Black ,DataGridViewContentAlignment.MiddleLeft );
		//--------------------------------
		return new Class_InfomationRow( cell_OfItem ,cell_OfValue );
		//--------------------------------
	    }
	    catch( Exception ) {}
		//--------------------------------
		return new Class_InfomationRow();
		//--------------------------------
	}
    }
    #endregion （記録終了日時（過去最新のデータ））
    #region " ・記録状態"
    /// <summary>記録状態</summary>
    Class_InfomationRow OneInfomationRow_Status
    //--------------------------------
    {
	//--------------------------------
	get
	//--------------------------------
	{
	    //--------------------------------
	    try
	    {
		//--------------------------------
		string item_infomation_status = "";
		//--------------------------------
		switch( (int)LogStickParameter.Status_ )
		{
		    // While recording, the label cell is left empty and only the status text in the value
		    // cell appears. In every other state the label "動作状態" is shown beside it.
		    case Class_ParameterStat.Recording_ :		item_infomation_status = ""; break;
		    // The default branch covers every state other than Recording_, including reservation,
		    // standby and halt. This row does not test ReadFlag.
		    default :        		item_infomation_status = "動作状態"; break;
		}
		//--------------------------------
		Class_InfomationCell    cell_OfItem     = new Class_InfomationCell( item_infomation_status ,Color.Empty ,Color.Black ,DataGridViewContentAlignment.MiddleRight );
                //--------------------------------
                Color recost_forecolor = Color.Black;
                //--------------------------------
                switch( (int)LogStickParameter.Status_ )
                {
                    // Both branches take the colour from Status_.StatForeColor, so the status text
                    // colour always follows the status object, whatever the state. A different
                    // colour for recording would have to be set in this branch.
                    case Class_ParameterStat.Recording_ :
                        recost_forecolor = LogStickParameter.Status_.StatForeColor;
                        // Recording_ breaks out with the status object's colour.
                        break;
                    // The default branch takes the same colour source as Recording_.
                    default :
                        recost_forecolor = LogStickParameter.Status_.StatForeColor;
                        // The colour is applied only to the value cell; the label cell stays
                        // black.
                        break;
                }
		//--------------------------------
		Class_InfomationCell    cell_OfValue    = new Class_InfomationCell( LogStickParameter.Status_.StarInfo ,Color.Empty ,recost_forecolor ,DataGridViewContentAlignment.MiddleLeft );
		//--------------------------------
		return new Class_InfomationRow( cell_OfItem ,cell_OfValue );
		//--------------------------------
	    }
	    catch( Exception ) {}
		//--------------------------------
		return new Class_InfomationRow();
		//--------------------------------
	}
    }
    #endregion 状態
    #region " ・認識名称"
    /// <summary>認識名称</summary>
    Class_InfomationRow OneInfomationRow_RecognitionName
    //--------------------------------
    {
	//--------------------------------
	get
	//--------------------------------
	{
	    //--------------------------------
	    try
	    {
		//--------------------------------
		if ( ! LogStickParameter.ReadFlag ) return null;
		//--------------------------------
		Class_InfomationCell    cell_OfItem     = new Class_InfomationCell( "認識名称" ,Color.Empty ,Color.Black ,DataGridViewContentAlignment.MiddleRight );
		// RecognitionName goes through the same explicit string cast used when it is copied into
		// the data tables' headers.
		Class_InfomationCell    cell_OfValue    = new Class_InfomationCell( (string)LogStickParameter.RecognitionName ,Color.Empty ,Color.Black ,DataGridViewContentAlignment.MiddleLeft );
		//--------------------------------
		return new Class_InfomationRow( cell_OfItem ,cell_OfValue );
		//--------------------------------
	    }
	    catch( Exception ) {}
		//--------------------------------
		return new Class_InfomationRow();
		//--------------------------------
	}
    }
    #endregion （認識名称）
    #region " ・記録開始"
    /// <summary>記録開始</summary>
    Class_InfomationRow OneInfomationRow_Rec_RecReservedStartDateTime
    //--------------------------------
    {
	//--------------------------------
	get
	//--------------------------------
	{
	    //--------------------------------
	    try
	    {
		//--------------------------------
		if( ! LogStickParameter.ReadFlag ) return null;
		//--------------------------------
		switch( (int)LogStickParameter.Status_ )
		{
		    //----------------------
		    case Class_ParameterStat.Recording_:    //＝1=>記録開始中
		    // The reserved start time is hidden while recording, stopped or force-stopped. It is
		    // shown in every other state, including Reservation_, where Infomation_RecCondition
		    // hides its block instead.
		    case Class_ParameterStat.StandBy:   //＝2=>一時停止中
		    // Stacked case labels in C# share the one body below, so Recording_, StandBy and Halt
		    // all hide this row.
		    case Class_ParameterStat.Halt: //＝3=>強制停止中
			//----------------------
			return null;
			//----------------------
		}
		//--------------------------------
		Class_InfomationCell    cell_OfItem     = new Class_InfomationCell( "記録開始日時" ,Color.Empty ,Color.Black ,DataGridViewContentAlignment.MiddleRight );
		// Only the day, hour and minute are shown, with no month or year. The Japanese characters
		// are copied into the output as literals by the custom format.
		Class_InfomationCell    cell_OfValue    = new Class_InfomationCell( LogStickParameter.ReservedDateTime.ToString("dd日　HH時　mm分") ,Color.Empty ,Color.Black ,DataGridViewContentAlignment.MiddleLeft );
		//--------------------------------
		return new Class_InfomationRow( cell_OfItem ,cell_OfValue );
		//--------------------------------
	    }
	    catch( Exception ) {}
		//--------------------------------
		return new Class_InfomationRow();
		//--------------------------------
	}
    }
    #endregion （記録開始）
    #region " ・記録間隔設定データ"
    /// <summary>記録間隔設定データ</summary>
    Class_InfomationRow OneInfomationRow_Rec_RecReservedInterval
    //--------------------------------
    {
	//--------------------------------
	get
	//--------------------------------
	{
	    //--------------------------------
	    if ( ! LogStickParameter.ReadFlag ) return null;
	    //--------------------------------
	    switch( (int)LogStickParameter.Status_ )
	    {
		//----------------------
		case Class_ParameterStat.Recording_:    //＝1=>記録開始中
		// These state labels must match those in OneInfomationRow_Rec_RecReservedStartDateTime, so
		// the reserved interval and the reserved start always appear or disappear together.
		case Class_ParameterStat.StandBy:   //＝2=>一時停止中
		// Halt hides the reserved interval as well. Outside these three states the row shows
		// ReservedInterval, not the interval of the current recording.
		case Class_ParameterStat.Halt: //＝3=>強制停止中
		    //----------------------
		    return null;
		    //----------------------
	    }
	    //--------------------------------
	    Class_InfomationCell    cell_OfItem     = new Class_InfomationCell( "記録間隔" ,Color.Empty ,Color.Black ,DataGridViewContentAlignment.MiddleRight );
	    // String_J is the interval's display text. The recording-condition block shows
	    // RecCondition.Interval the same way, so the two interval rows can differ while one
	    // setting is pending and another is recorded.
	    Class_InfomationCell    cell_OfValue    = new Class_InfomationCell( LogStickParameter.ReservedInterval.String_J ,Color.Empty ,Color.Black ,DataGridViewContentAlignment.MiddleLeft );
	    //--------------------------------
	    return new Class_InfomationRow( cell_OfItem ,cell_OfValue );
	    //--------------------------------
	}
    }
    #endregion （記録間隔設定データ）
    #region " ・記録間隔データ"
    /// <summary>記録間隔データ</summary>
    Class_InfomationRow OneInfomationRow_RecData_Interval
    //--------------------------------
    {
	//--------------------------------
	get
	//--------------------------------
	{
	//--------------------------------
            if( LogStickParameter.RecCondition.RecStartDateTime.Ticks == 0 ) return null;
	//--------------------------------
	Class_InfomationCell    cell_OfItem     = new Class_InfomationCell( "記録間隔" ,Color.Empty ,Color.Black ,DataGridViewContentAlignment.MiddleRight );
                // This row and the record-count row are skipped when RecStartDateTime has zero
                // ticks. The start-date row, however, is still shown, with dashes instead of a
                // date. Neither of these two getters has a try/catch.
                Class_InfomationCell    cell_OfValue    = new Class_InfomationCell( LogStickParameter.RecCondition.Interval.String_J ,Color.Empty ,Color.Black ,DataGridViewContentAlignment.MiddleLeft );
	//--------------------------------
	return new Class_InfomationRow( cell_OfItem ,cell_OfValue );
	//--------------------------------
	}
    }
    #endregion （記録間隔データ）
    #region " ・記録開始日時データ"
    /// <summary>記録開始日時データ</summary>
    Class_InfomationRow OneInfomationRow_RecData_RecDateTime
    //--------------------------------
    {
	//--------------------------------
	get
	//--------------------------------
	{
	    //--------------------------------
	    try
	    {
		//--------------------------------
		Class_InfomationCell    cell_OfItem     = new Class_InfomationCell( "記録開始日時" ,Color.Empty ,Color.Black ,DataGridViewContentAlignment.MiddleRight );
		//--------------------------------
                string cell_OfValue_Str = "";
                //--------------------------------
                if( LogStickParameter.RecCondition.RecStartDateTime.Ticks == 0 ) {
                    //--------------------------------
                    cell_OfValue_Str = "--/--/-- --:--:--";
                    //--------------------------------
                } else {
                    //--------------------------------
                    cell_OfValue_Str = LogStickParameter.RecCondition.RecStartDateTime.ToString("yyyy/MM/dd HH:mm:ss");
                    //--------------------------------
                }
		//--------------------------------
		Class_InfomationCell    cell_OfValue    = new Class_InfomationCell( cell_OfValue_Str ,Color.Empty ,Color.Black ,DataGridViewContentAlignment.MiddleLeft );
		//--------------------------------
		return new Class_InfomationRow( cell_OfItem ,cell_OfValue );
            //--------------------------------
            }
            catch( Exception ) {}
		//--------------------------------
		return new Class_InfomationRow();
		//--------------------------------
	}
    }
    #endregion 記録開始日時データ
    #region " ・記録点数データ"
    /// <summary>記録点数(Max)</summary>
    Class_InfomationRow OneInfomationRow_RecData_RecPoint
    //--------------------------------
    {
	//--------------------------------
	get
	//--------------------------------
	{
	//--------------------------------
            if( LogStickParameter.RecCondition.RecStartDateTime.Ticks == 0 ) return null;
	//--------------------------------
	Class_InfomationCell    cell_OfItem     = new Class_InfomationCell( "記録点数" ,Color.Empty ,Color.Black ,DataGridViewContentAlignment.MiddleRight );

                // The count shown is RecCondition.RecPoint. RecMaxPoint, set to 60000 in
                // GetNewParameter, is not used in this row.
                int data_index = LogStickParameter.RecCondition.RecPoint;

                // For example, a RecPoint of 1234 produces "1234点". Zero or negative values are
                // printed as they are, because only the start time gates this row.
                string cell_OfValue_Str = data_index.ToString() + "点";

                // The value cell uses the same black, left-aligned style as the other
                // recording-condition rows.
                Class_InfomationCell    cell_OfValue    = new Class_InfomationCell( cell_OfValue_Str ,Color.Empty ,Color.Black ,DataGridViewContentAlignment.MiddleLeft );
	//--------------------------------
	return new Class_InfomationRow( cell_OfItem ,cell_OfValue );
	//--------------------------------
	}
    }
    #endregion （記録点数(Max)）
    #region " ・記録条件"
    /// <summary>記録条件(バッテリーエラーによる記録停止の注釈表示のみ)</summary>
    Class_InfomationRow OneInfomationRow_RecData_Warning
    //--------------------------------
    {
	//--------------------------------
	get
	//--------------------------------
	{
	    //--------------------------------
	    if( ! LogStickParameter.Status_.BatteryErrorStopFlag ) return null;
	    //--------------------------------
	    Class_InfomationCell    cell_OfItem     = new Class_InfomationCell( "" ,Color.Empty ,Color.Black ,DataGridViewContentAlignment.MiddleRight );
	    // This note appears whenever Status_.BatteryErrorStopFlag is set, regardless of ReadFlag.
	    // It is the last row of the recording-condition block, which itself is hidden before
	    // ReadFlag or during a reservation.
	    Class_InfomationCell    cell_OfValue    = new Class_InfomationCell( "電圧異常により記録終了" ,Color.Empty ,Color.Red ,DataGridViewContentAlignment.MiddleLeft );
	    //--------------------------------
	    return new Class_InfomationRow( cell_OfItem ,cell_OfValue );
	    //--------------------------------
	}
    }
    #endregion （記録条件）
    //================================================================================
    #endregion （＞＞＞＞＞＞＞＞＞＞＞＞＞＞＞ 機種情報行 ＜＜＜＞＞＞＞＜＜＜＜＜＜＜＜＜＜＜＜＜）








    //--------------------------------
    #region " =========== ＣＡＬ２２－Ｃ 専用タブ ============ "
    //--------------------------------
    /// <summary>内部電池電圧（Value）を求めています（0.1V単位）※元計算式は四捨五入されていない為、ここでは強制的に四捨五入をかける</summary>
    //--------------------------------
    public static decimal GetInternalBatteryVoltage( int sen_val ) {
        // The reading is scaled by 1.225 / 1023 * 9.2 and rounded to one decimal with ties away
        // from zero. For example, 500 gives 612.5 / 1023 * 9.2 ≈ 5.508, shown as 5.5, which is
        // above InternalVoltageLimit. A result that lands exactly on x.x5 rounds up, not to even.
        // The external version below works the same way: 20000 * 1.17 / 65535 * 23 / 3 ≈ 2.737,
        // which becomes 2.7.
        return Math.Round( ( (decimal)sen_val * 1.225M / 1023.0M * 9.2M ), 1, MidpointRounding.AwayFromZero);  //0.1V単位に修正(2012/02/07)
    }

    //--------------------------------
    /// <summary>外部バッテリー電圧（Value）を求めています（0.1V単位）※元計算式は四捨五入されていない為、ここでは強制的に四捨五入をかける</summary>
    //--------------------------------
    public static decimal GetExternalBatteryVoltage( int sen_val ) {
        //計算式：Sen * 1.17 / 65535.0 * 23.0 / 3.0
        return Math.Round( ( (decimal)sen_val * 1.17M / 65535.0M * 23.0M / 3.0M ) ,1 ,MidpointRounding.AwayFromZero );
    }




    //=========================================================================================
    //＜データフォーム呼び出し＞
    /// <summary>該当のデータフォームを返す</summary>
    //=========================================================================================
    public From_Data GetDataForm( Class_AllData all_data )
        //=========================================================================================
    {
        //------------------------------
        if ( all_data.DataInfomation.ModelNeme != MODEL_NAME )    return null;
        //------------------------------
        return new Form_DataNormal( all_data ) { MdiParent = Form_Main.LoadedMainForm as Form_Main };
        //------------------------------
    }
    //--------------------------------
    #endregion （ =========== ＣＡＬ２２－Ｃ 専用タブ ============ ）
    //--------------------------------
}
//********************************************************************************
}
//********************************************************************************
