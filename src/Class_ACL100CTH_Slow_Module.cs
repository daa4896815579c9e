/*
 * Serial-port module that reuses Class_ACL100CTHModule and only overrides its baud rate to 115200.
 */
using System.Security.Cryptography;

namespace QuaveZa
{
	public class Class_ACL100CTH_Slow_Module:Class_ACL100CTHModule
	{

		// シリアルポートボーレート
		protected override int BAUDRATE   {get{return 115200;}}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public Class_ACL100CTH_Slow_Module ()
		{
		}
	}
}
