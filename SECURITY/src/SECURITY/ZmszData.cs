/*
 * Defines a DataTable named ZMSZ whose string constants name the table and its seven columns. The
 * constructor adds the columns, YMHS and SYXSHS as Int16 and the rest as strings, and makes RYBH
 * the primary key, so the table refuses a second row with the same RYBH and Rows.Find can look a
 * row up by it.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Xml.Serialization;

namespace SECURITY {
	
	/// <summary>
	/// 表示 ZMSZ 表结构的类型化数据表。
	/// </summary>
	[Serializable(), DesignerCategoryAttribute("Code")]
	public class ZmszData : DataTable {
		public const string RYBH = "RYBH";
		public const string JMFG = "JMFG";
		public const string YMHS = "YMHS";
		public const string SYXSHS = "SYXSHS";
		public const string KJCDXS = "KJCDXS";
		public const string KJCDSZ = "KJCDSZ";
		public const string ZMXXSZ = "ZMXXSZ";
		public const string ZMSZ = "ZMSZ";
		public ZmszData() {
			BuildData();
		}

		/// <summary>
		/// 建立并初始化数据。
		/// </summary>
		private void BuildData() {
			try {
				Columns.Add(RYBH, typeof(System.String));
				Columns.Add(JMFG, typeof(System.String));
				Columns.Add(YMHS, typeof(System.Int16));
				Columns.Add(SYXSHS, typeof(System.Int16));
				Columns.Add(KJCDXS, typeof(System.String));
				Columns.Add(KJCDSZ, typeof(System.String));
				Columns.Add(ZMXXSZ, typeof(System.String));
				System.Data.DataColumn[] PrimaryKeyColumns = new System.Data.DataColumn[1];
				PrimaryKeyColumns[0] = Columns[RYBH];
				PrimaryKey = PrimaryKeyColumns;
				TableName = ZMSZ;
			} catch {
				throw;
			}
		}

	}
}
