/*
 * Inserts, reads and updates rows of the ZMSZ table keyed by RYBH through the command, adapter and
 * connection inherited from AccessBase. Each method puts its parameter values and SQL text on
 * sqlSelectCommand1, even for insert and update, then opens the database, runs the command and
 * closes the connection in finally. Insert and update take the same seven values, and SelectZmsz
 * returns them in a ZmszData table.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;
using AccessDataLibrary;

namespace SECURITY 
{
	/// <summary>
	/// ZMSZClass 表示从数据库检索数据并对数据库
	/// 执行 Transact-SQL 语句或存储过程的类。
	/// </summary>
	public class ZmszClass : AccessDataLibrary.AccessBase
	{

		/// <summary>
		///  Public Function InsertZmsz
		/// </summary>
		public void InsertZmsz(string RYBH,string JMFG,string YMHS,string SYXSHS,string KJCDXS,string KJCDSZ,string ZMXXSZ)
		{
			string ls_Insert_SQL="";
			 ls_Insert_SQL=	" INSERT INTO ZMSZ (RYBH,JMFG,YMHS,SYXSHS,KJCDXS,KJCDSZ,ZMXXSZ) "+
							" VALUES(@RYBH,@JMFG,@YMHS,@SYXSHS,@KJCDXS,@KJCDSZ,@ZMXXSZ)" 
				;

			// All seven values are bound as parameters. YMHS and SYXSHS arrive as strings but are
			// declared Int, so they are converted only when the command runs, inside the try: a
			// non-numeric string fails there, and finally still closes the connection.
			sqlSelectCommand1.Parameters.Add(new SqlParameter("@RYBH", SqlDbType.VarChar));
			sqlSelectCommand1.Parameters["@RYBH"].Value = RYBH;


			sqlSelectCommand1.Parameters.Add(new SqlParameter("@JMFG", SqlDbType.VarChar));
			sqlSelectCommand1.Parameters["@JMFG"].Value = JMFG;


			sqlSelectCommand1.Parameters.Add(new SqlParameter("@YMHS", SqlDbType.Int));
			sqlSelectCommand1.Parameters["@YMHS"].Value = YMHS;


			sqlSelectCommand1.Parameters.Add(new SqlParameter("@SYXSHS", SqlDbType.Int));
			sqlSelectCommand1.Parameters["@SYXSHS"].Value = SYXSHS;


			sqlSelectCommand1.Parameters.Add(new SqlParameter("@KJCDXS", SqlDbType.Char));
			sqlSelectCommand1.Parameters["@KJCDXS"].Value = KJCDXS;


			sqlSelectCommand1.Parameters.Add(new SqlParameter("@KJCDSZ", SqlDbType.VarChar));
			sqlSelectCommand1.Parameters["@KJCDSZ"].Value = KJCDSZ;


			sqlSelectCommand1.Parameters.Add(new SqlParameter("@ZMXXSZ", SqlDbType.VarChar));
			sqlSelectCommand1.Parameters["@ZMXXSZ"].Value = ZMXXSZ;


			// The text is set only after the parameters so the command is complete before
			// OpenDatabase and ExecuteNonQuery run.
			sqlSelectCommand1.CommandText = ls_Insert_SQL;

			try
			{
				// 打开数据库
				this.OpenDatabase();   

				//更新数据。
				sqlSelectCommand1.ExecuteNonQuery();
			}
			catch
			{
				// 对异常进行处理。
				// 本例中只是抛出异常。
				throw;
			}
			finally
			{
				// 关闭数据库连接。
				this.CloseDatabase();
			}
		}



		/// <summary>
		///  Public Function SelectZmsz
		/// </summary>
		public ZmszData SelectZmsz(string RYBH)
		{
			ZmszData objDataSet = new ZmszData ();

			// RYBH is matched exactly, so an unknown RYBH yields an empty table rather than an
			// error; the returned ZmszData is keyed on RYBH.
			string ls_Select_SQL = " SELECT * FROM ZMSZ WHERE RYBH = @RYBH ";

			sqlSelectCommand1.Parameters.Add(new SqlParameter("@RYBH", SqlDbType.VarChar));
			sqlSelectCommand1.Parameters["@RYBH"].Value = RYBH;


			sqlSelectCommand1.CommandText = ls_Select_SQL;

			try
			{
				// 打开数据库
				this.OpenDatabase();

				//填充数据。
				sqlDataAdapter1.Fill(objDataSet);  
				return objDataSet;          
			}
			catch
			{
				// 对异常进行处理。
				// 本例中只是抛出异常。 
				throw;  
			}
			finally
			{
				// 关闭数据库连接。
				this.CloseDatabase();  
			}
		} 


		/// <summary>
		///  Public Function UpdateZmsz
		/// </summary>
		public void UpdateZmsz(string RYBH,string JMFG,string YMHS,string SYXSHS,string KJCDXS,string KJCDSZ,string ZMXXSZ)
		{
			string ls_Update_SQL="";
			// Every column except RYBH is overwritten, and RYBH only selects the row. If no row
			// has that RYBH nothing changes and no error is raised, because the count returned by
			// ExecuteNonQuery is ignored.
			ls_Update_SQL = " UPDATE ZMSZ SET JMFG=@JMFG,YMHS=@YMHS,SYXSHS=@SYXSHS,KJCDXS=@KJCDXS,KJCDSZ=@KJCDSZ,ZMXXSZ=@ZMXXSZ "+																	
				" WHERE (RYBH = @RYBH) ";
			sqlSelectCommand1.Parameters.Add(new SqlParameter("@RYBH", SqlDbType.VarChar));
			sqlSelectCommand1.Parameters["@RYBH"].Value = RYBH;


			sqlSelectCommand1.Parameters.Add(new SqlParameter("@JMFG", SqlDbType.VarChar));
			sqlSelectCommand1.Parameters["@JMFG"].Value = JMFG;


			sqlSelectCommand1.Parameters.Add(new SqlParameter("@YMHS", SqlDbType.Int));
			sqlSelectCommand1.Parameters["@YMHS"].Value = YMHS;


			sqlSelectCommand1.Parameters.Add(new SqlParameter("@SYXSHS", SqlDbType.Int));
			sqlSelectCommand1.Parameters["@SYXSHS"].Value = SYXSHS;


			sqlSelectCommand1.Parameters.Add(new SqlParameter("@KJCDXS", SqlDbType.Char));
			sqlSelectCommand1.Parameters["@KJCDXS"].Value = KJCDXS;


			sqlSelectCommand1.Parameters.Add(new SqlParameter("@KJCDSZ", SqlDbType.VarChar));
			sqlSelectCommand1.Parameters["@KJCDSZ"].Value = KJCDSZ;


			sqlSelectCommand1.Parameters.Add(new SqlParameter("@ZMXXSZ", SqlDbType.VarChar));
			sqlSelectCommand1.Parameters["@ZMXXSZ"].Value = ZMXXSZ;


			// The same Int conversion of YMHS and SYXSHS as in InsertZmsz happens when this
			// command runs.
			sqlSelectCommand1.CommandText = ls_Update_SQL;

			try
			{
				// 打开数据库
				this.OpenDatabase();   

				//更新数据。
				sqlSelectCommand1.ExecuteNonQuery();
			}
			catch
			{
				// 对异常进行处理。
				// 本例中只是抛出异常。
				throw;
			}
			finally
			{
				// 关闭数据库连接。
				this.CloseDatabase();
			}
		}



	}
}
