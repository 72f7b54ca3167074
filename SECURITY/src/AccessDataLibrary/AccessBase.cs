using System.Configuration;
using System.Data.SqlClient;

namespace AccessDataLibrary
{
	/// <summary>
	/// 数据访问基类：连接、命令和适配器由派生类共用。
	/// 连接字符串取自调用程序配置文件 appSettings 中的 SqlConnectionString。
	/// </summary>
	public class AccessBase
	{
		protected SqlConnection sqlConnection1;
		protected SqlCommand sqlSelectCommand1;
		protected SqlCommand sqlInsertCommand1;
		protected SqlCommand sqlUpdateCommand1;
		protected SqlCommand sqlDeleteCommand1;
		protected SqlDataAdapter sqlDataAdapter1;

		public AccessBase()
		{
			sqlConnection1 = new SqlConnection(Setting("SqlConnectionString"));
			sqlSelectCommand1 = new SqlCommand("", sqlConnection1);
			sqlInsertCommand1 = new SqlCommand("", sqlConnection1);
			sqlUpdateCommand1 = new SqlCommand("", sqlConnection1);
			sqlDeleteCommand1 = new SqlCommand("", sqlConnection1);
			sqlDataAdapter1 = new SqlDataAdapter(sqlSelectCommand1);
		}

		/// <summary>
		/// 调用程序配置文件 appSettings 中的一项；没有该项时为 null。
		/// </summary>
		public static string Setting(string key)
		{
			// Under Mono, a System.Web call in a non-default AppDomain swaps the configuration
			// system and AppSettings then comes back empty; the program's own file still holds it.
			string value = ConfigurationManager.AppSettings[key];
			if (string.IsNullOrEmpty(value))
			{
				KeyValueConfigurationElement element = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None).AppSettings.Settings[key];
				value = element == null ? null : element.Value;
			}
			return value;
		}

		/// <summary>
		/// 打开数据库连接（已打开时不再重复打开）。
		/// </summary>
		protected void OpenDatabase()
		{
			if (sqlConnection1.State != System.Data.ConnectionState.Open)
				sqlConnection1.Open();
		}

		/// <summary>
		/// 关闭数据库连接。
		/// </summary>
		protected void CloseDatabase()
		{
			sqlConnection1.Close();
		}
	}
}
