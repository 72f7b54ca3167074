/*
 * Defines a DataTable named DESKTOP whose constructor adds six columns named by the string
 * constants: RQ1 and RQ2 hold DateTime values and XH, LB, BT and CD hold strings, so code can
 * reach columns by these constants instead of literals.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Xml.Serialization;

namespace SECURITY {
	
	/// <summary>
	/// 表示 DESKTOP 表结构的类型化数据表。
	/// </summary>
	[Serializable(), DesignerCategoryAttribute("Code")]
	public class MainDesktopData : DataTable {
		public const string XH = "XH";
		public const string LB = "LB";
		public const string BT = "BT";
		public const string CD = "CD";
		public const string RQ1 = "RQ1";
		public const string RQ2 = "RQ2";
		public const string DESKTOP = "DESKTOP";
		public const string ID = "ID";
		public MainDesktopData() {
			BuildData();
		}

		/// <summary>
		/// 建立并初始化数据。
		/// </summary>
		private void BuildData() {
			Columns.Add(XH, typeof(System.String));
			Columns.Add(LB, typeof(System.String));
			Columns.Add(BT, typeof(System.String));
			Columns.Add(CD, typeof(System.String));
			Columns.Add(RQ1, typeof(System.DateTime));
			Columns.Add(RQ2, typeof(System.DateTime));
			TableName = DESKTOP;
		}

	}
}
