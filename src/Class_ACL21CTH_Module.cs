
/*
 * Supplies one logger model's display, PDF and command names over its base module, and runs a
 * forced communication built from those names.
 */
namespace QuaveZa
{
	public class Class_ACL21CTH_Module : Class_ACL20CTH_Less200_Module
	{
		#region	クラスで共通の処理文定義

		#region モジュール名

		override public string MODEL_NAME
		{
			get
			{
				return	"BELRILIX･MS ACM 温湿度ﾛｶﾞｰ";
			}
		}
		#endregion

		protected	override	string	PDF_MODEL_NAME
		{
			get
			{
				// The PDF name reuses MODEL_NAME, so editing the display name changes both.
				return	MODEL_NAME;
			}
		}
		protected	override	string	COMMAND_MODEL_NAME
		{
			get
			{
				return	"ACL21-CTH";
			}
		}
		#endregion
		#region 機種依存の定数定義

		/*--------------------------------------------------------------
		機器固有の処理文定義
		オーバーライド宣言　ロガーの型番によって固定で表記が異なる場合
		派生先のクラスで関数化して　返値を０、１、-1のみ返すようにする
		プロパティの中で条件分岐しない
		０、１は共通処理のIF文で使用しない　論理値を使用する
		プロパティの型はTrueFalseにする
		継承先のクラスが０、１を返す場合は論理値にキャスティングする
		返値の型を０、１にして　Trueか、Falseで処理しない
		--------------------------------------------------------------*/

		override	public	bool	Compulsion_GetConnectHardName( )
		{
			// The builder gets LogStickParameter and all three names; a returned object of another
			// type makes this cast throw InvalidCastException.
			Class_AllCommunicationParameter AllCommunicationParameter = ( Class_AllCommunicationParameter )CommandACL10CTH_00.GetCommand_( LogStickParameter, MODEL_NAME, PDF_MODEL_NAME, COMMAND_MODEL_NAME ) ;

			Class_CommunicationUnit.Start_Compulsion( AllCommunicationParameter );
			// Success is read from the same parameter object that Start_Compulsion was given.
			return	AllCommunicationParameter.CompletedNormally ;
		}

		#endregion
	}
}
