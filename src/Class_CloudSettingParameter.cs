/*
 * Holds the serializable cloud connection settings as a list of entries; each entry carries the
 * name, token, module and remarks, which all start as empty strings.
 */
using System;
using System.Collections.Generic;

namespace QuaveZa {
	[Serializable]//シリアル化できるようにする
	public class Class_CloudSettingParameter : List<Class_CloudSettingOneParameter> {
		public Class_CloudSettingParameter() { }
	}

	[Serializable]//シリアル化できるようにする
	public class Class_CloudSettingOneParameter {
		public string Name {//名称
			get;
			set;
		}
		public string Token {//トークン
			get;
			set;
		}
		public string Module {//モジュール
			get;
			set;
		}
		public string Remarks {//備考
			get;
			set;
		}

		public Class_CloudSettingOneParameter() {
			Name = "";
			Token = "";
			Module = "";
			Remarks = "";
		}

		/// <summary>
		/// Each copy has its own try, so a failing field does not stop the others; a null value
		/// leaves all four unchanged.
		/// </summary>
		public void SetValue(Class_CloudSettingOneParameter value) {
			try { Name = value.Name; }
			catch { }
			try { Token = value.Token; }
			catch { }
			try { Module = value.Module; }
			catch { }
			try { Remarks = value.Remarks; }
			catch { }
		}

		public override string ToString() {
			return Name;
		}
	}
}
