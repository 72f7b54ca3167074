/*
 * Reads, steps through, adds to and clears rows of the ErrorLog table through the command, adapter
 * and connection objects inherited from AccessBase. SelectErrorLog and Getid build the same
 * filtered query: each non-empty filter adds a parameterized clause ending in "and", the last
 * "and" is trimmed, and a sort clause is appended only when IsSafeSort accepts it, otherwise rows
 * come newest first. Getid then walks that ordered result to find the neighbour of a given id.
 * SaveErrorLog sets up the adapter's commands and inserts one new row through
 * sqlDataAdapter1.Update. Every method opens the database before running its command and closes it
 * in finally, even when the command throws.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Text.RegularExpressions;
using AccessDataLibrary;

namespace SECURITY
{
	/// <summary>
	/// ErrorLogClass 表示从数据库检索数据并对数据库
	/// 执行 Transact-SQL 语句或存储过程的类。
	/// </summary>
	public class ErrorLogClass : AccessDataLibrary.AccessBase
	{
		
	/// <summary>
		///  Public Function DeleteErrorLog
		/// </summary>
		public void DeleteErrorLog()
		{
			// There is no WHERE clause, so every row in ErrorLog is removed; an error still
			// reaches the caller, and finally closes the connection on both paths.
			sqlSelectCommand1.CommandText = "DELETE FROM ErrorLog ";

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
	///  Public Function Getid
	/// </summary>
	public int Getid(bool up,string id,string ExceptionTime1, string ExceptionTime2, string IpAddres, string RequestPath, string ExceptionMessage, string ExceptionStackTrace,string SORT)
	{
	// Returns the id of the row just before (up true) or just after (up false) the row whose ID
	// equals id, in the same filtered and sorted order SelectErrorLog uses but without its id
	// filter. Returns 0 when id is not found, or when it is the first row and up is true, or the
	// last row and up is false.
	ErrorLogData objDataSet = new ErrorLogData ();

	string ls_Where_SQL ="";	
	string ls_Select_SQL = "SELECT id "+
				" FROM ErrorLog ";

	 // Each filter is skipped only for an empty string. DateTime.Parse runs before the try block,
	 // so unparsable text throws before any connection is opened.
	 if (ExceptionTime1 !=string.Empty)
	 {
		 // As in SelectErrorLog, the times are compared by day, so the same inputs select the
		 // same rows as the list shows.
		 ExceptionTime1 = System.DateTime.Parse(ExceptionTime1).ToString("yyyy-MM-dd");
		 // Style 120 renders ExceptionTime as yyyy-mm-dd hh:mi:ss, and varchar(10) keeps only
		 // yyyy-mm-dd, so plain string comparison with the reformatted parameter orders by
		 // calendar day.
		 ls_Where_SQL+=" (convert(varchar(10),ExceptionTime,120) >= @ExceptionTime1) and ";
		 sqlSelectCommand1.Parameters.Add(new SqlParameter("@ExceptionTime1", SqlDbType.VarChar));
		 sqlSelectCommand1.Parameters["@ExceptionTime1"].Value =ExceptionTime1 ;

	 }

	 // The upper bound is inclusive: <= on the day string keeps every row logged on that day,
	 // whatever its time.
	 if (ExceptionTime2 !=string.Empty)
	 {
		 ExceptionTime2 = System.DateTime.Parse(ExceptionTime2).ToString("yyyy-MM-dd");
		 ls_Where_SQL+=" (convert(varchar(10),ExceptionTime,120) <= @ExceptionTime2) and ";
		 sqlSelectCommand1.Parameters.Add(new SqlParameter("@ExceptionTime2", SqlDbType.VarChar));
		 sqlSelectCommand1.Parameters["@ExceptionTime2"].Value =ExceptionTime2 ;

	 }

	 if (IpAddres !=string.Empty)
	 {
		 // The value is bound as a parameter and wrapped in % by SQL, so it matches anywhere in
		 // the column; a % or _ inside the value still acts as a LIKE wildcard.
		 ls_Where_SQL+=" (IpAddres LIKE '%' + @IpAddres + '%') and ";
		 sqlSelectCommand1.Parameters.Add(new SqlParameter("@IpAddres", SqlDbType.VarChar));
		 sqlSelectCommand1.Parameters["@IpAddres"].Value =IpAddres ;

	 }

	 if (RequestPath !=string.Empty)
	 {
		 ls_Where_SQL+=" (RequestPath LIKE '%' + @RequestPath + '%') and ";
		 sqlSelectCommand1.Parameters.Add(new SqlParameter("@RequestPath", SqlDbType.VarChar));
		 sqlSelectCommand1.Parameters["@RequestPath"].Value =RequestPath ;

	 }

	 if (ExceptionMessage !=string.Empty)
	 {
		 ls_Where_SQL+=" (ExceptionMessage LIKE '%' + @ExceptionMessage + '%') and ";
		 sqlSelectCommand1.Parameters.Add(new SqlParameter("@ExceptionMessage", SqlDbType.VarChar));
		 sqlSelectCommand1.Parameters["@ExceptionMessage"].Value =ExceptionMessage ;

	 }

	 if (ExceptionStackTrace !=string.Empty)
	 {
		 ls_Where_SQL+=" (ExceptionStackTrace LIKE '%' + @ExceptionStackTrace + '%') and ";
		 sqlSelectCommand1.Parameters.Add(new SqlParameter("@ExceptionStackTrace", SqlDbType.VarChar));
		 sqlSelectCommand1.Parameters["@ExceptionStackTrace"].Value =ExceptionStackTrace ;

	 }

	if (ls_Where_SQL !="")
	{
	// Every clause ends in ") and ", so cutting the last four characters removes "and " and leaves
	// ") "; for example " (IpAddres LIKE ...) and " becomes " (IpAddres LIKE ...) ". A new clause
	// must keep that ending.
	ls_Where_SQL=ls_Where_SQL.Remove(ls_Where_SQL.Length -4 ,4);
	ls_Select_SQL =ls_Select_SQL+" where "+ls_Where_SQL;

	}
	// SORT is joined into the SQL text, not bound, so it is used only when IsSafeSort accepts it;
	// an empty or rejected value falls back to ExceptionTime desc. The neighbours found below
	// follow whichever order is chosen.
	if(SORT != string.Empty && IsSafeSort(SORT))
		 ls_Select_SQL += " order by "  + SORT;
	else
		ls_Select_SQL += " order by ExceptionTime desc"  ;

			 

	sqlSelectCommand1.CommandText = ls_Select_SQL;

	try
	{
	int itemp=0;
	// 打开数据库
	this.OpenDatabase();

	//填充数据。
	sqlDataAdapter1.Fill(objDataSet);  
	int iCount=objDataSet.Rows.Count-1;
	for(int k=objDataSet.Rows.Count,i=0;i<k;i++)
	{
		// IDs are compared as text, so "05" does not match a stored 5. With rows ordered 7, 5, 3:
		// id "5" with up gives 7 and without up gives 3; id "7" with up finds no earlier row, the
		// loop keeps scanning and 0 is returned.
		if(objDataSet.Rows[i]["ID"].ToString()==id)
		{
			if(up && i>0)
			{
				// int.Parse throws for an ID outside int range; the exception leaves through the
				// catch and finally still closes the connection.
				itemp=int.Parse(objDataSet.Rows[i-1]["ID"].ToString());
				break;
			}
			else if(!up && i<iCount)
			{
				itemp=int.Parse(objDataSet.Rows[i+1]["ID"].ToString());
				break;
			}

		}
	}

	return itemp;          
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
	///  Public Function SaveErrorLog
	/// </summary>
	public void SaveErrorLog(string RequestPath, string ExceptionMessage, string IpAddres, string ExceptionStackTrace,string Qtxx)
	{	
	//初始化更新数据队列。
	ErrorLogData  objDataSet= new ErrorLogData();
	// NewRow gives a row with ErrorLogData's columns; after Rows.Add it is in the Added state, so
	// the Update below sends it through the insert command. id is not set here because the insert
	// reads it back.
	DataRow Row=objDataSet.NewRow();

	Row["RequestPath"]=RequestPath;
	Row["ExceptionMessage"]=ExceptionMessage;
	Row["IpAddres"]=IpAddres;
	Row["ExceptionStackTrace"]=ExceptionStackTrace;
	Row["Qtxx"]=Qtxx;
	// The time comes from the server clock as a culture-formatted time-of-day string, not from the
	// caller.
	Row["ExceptionTime"]=System.DateTime.Now.ToLongTimeString();
	

	objDataSet.Rows.Add(Row);

	sqlDataAdapter1.DeleteCommand       = sqlDeleteCommand1;
	sqlDataAdapter1.InsertCommand       = sqlInsertCommand1;
	sqlDataAdapter1.SelectCommand       = sqlSelectCommand1;
	sqlDataAdapter1.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
	new System.Data.Common.DataTableMapping("Table", "ErrorLog", new System.Data.Common.DataColumnMapping[] {
	new System.Data.Common.DataColumnMapping("id", "id"),
	new System.Data.Common.DataColumnMapping("RequestPath", "RequestPath"),
	new System.Data.Common.DataColumnMapping("ExceptionMessage", "ExceptionMessage"),
	new System.Data.Common.DataColumnMapping("IpAddres", "IpAddres"),
	new System.Data.Common.DataColumnMapping("ExceptionStackTrace", "ExceptionStackTrace"),
	new System.Data.Common.DataColumnMapping("Qtxx", "Qtxx"),
	new System.Data.Common.DataColumnMapping("ExceptionTime", "ExceptionTime")})});
	sqlDataAdapter1.UpdateCommand       = sqlUpdateCommand1;
	// 
	// sqlSelectCommand1
	// 
	this.sqlSelectCommand1.CommandText = "SELECT id, RequestPath, ExceptionMessage, IpAddres, ExceptionStackTrace, Qtxx, ExceptionTime FROM ErrorLog";
	this.sqlSelectCommand1.Connection = this.sqlConnection1;
	// 
	// sqlInsertCommand1
	// 
	this.sqlInsertCommand1.CommandText = "INSERT INTO ErrorLog(RequestPath, ExceptionMessage, IpAddres, ExceptionStackTrace, Qtxx" +
	", ExceptionTime) VALUES (@RequestPath, @ExceptionMessage, @IpAddres, @ExceptionStackTrace," +
	" @Qtxx, @ExceptionTime); SELECT id, RequestPath, ExceptionMessage, IpAddres, Excepti" +
	"onStackTrace, Qtxx, ExceptionTime FROM ErrorLog WHERE (id = @@IDENTITY)";
	// The insert is followed by a SELECT of the row whose id is @@IDENTITY, so Update can copy the
	// database-assigned id and stored values back into the Added row.
	this.sqlInsertCommand1.Connection = this.sqlConnection1;
	// Each parameter takes its value from the row column named in its last argument, and its Size
	// caps what is sent, so a RequestPath over 200 characters or an IpAddres over 30 is cut to
	// that length.
	this.sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RequestPath", System.Data.SqlDbType.VarChar, 200, "RequestPath"));
	this.sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ExceptionMessage", System.Data.SqlDbType.VarChar, 3500, "ExceptionMessage"));
	this.sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IpAddres", System.Data.SqlDbType.VarChar, 30, "IpAddres"));
	this.sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ExceptionStackTrace", System.Data.SqlDbType.VarChar, 2147483647, "ExceptionStackTrace"));
	this.sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Qtxx", System.Data.SqlDbType.VarChar, 3500, "Qtxx"));
	this.sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ExceptionTime", System.Data.SqlDbType.DateTime, 8, "ExceptionTime"));
	// 
	// sqlUpdateCommand1
	// 
	this.sqlUpdateCommand1.CommandText = @"UPDATE ErrorLog SET RequestPath = @RequestPath, ExceptionMessage = @ExceptionMessage, IpAddres = @IpAddres, ExceptionStackTrace = @ExceptionStackTrace, Qtxx = @Qtxx, ExceptionTime = @ExceptionTime WHERE (id = @Original_id) AND (ExceptionMessage = @Original_ExceptionMessage OR @Original_ExceptionMessage IS NULL AND ExceptionMessage IS NULL) AND (ExceptionTime = @Original_ExceptionTime OR @Original_ExceptionTime IS NULL AND ExceptionTime IS NULL) AND (IpAddres = @Original_IpAddres OR @Original_IpAddres IS NULL AND IpAddres IS NULL) AND (Qtxx = @Original_Qtxx OR @Original_Qtxx IS NULL AND Qtxx IS NULL) AND (RequestPath = @Original_RequestPath OR @Original_RequestPath IS NULL AND RequestPath IS NULL); SELECT id, RequestPath, ExceptionMessage, IpAddres, ExceptionStackTrace, Qtxx, ExceptionTime FROM ErrorLog WHERE (id = @id)";
	// Update and delete use optimistic concurrency: the row is matched by its original id and
	// every original column value except ExceptionStackTrace, with two NULLs counted as equal.
	// They run only for Modified or Deleted rows, so the single Added row saved here never reaches
	// them.
	this.sqlUpdateCommand1.Connection = this.sqlConnection1;
	this.sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RequestPath", System.Data.SqlDbType.VarChar, 200, "RequestPath"));
	this.sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ExceptionMessage", System.Data.SqlDbType.VarChar, 3500, "ExceptionMessage"));
	this.sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IpAddres", System.Data.SqlDbType.VarChar, 30, "IpAddres"));
	this.sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ExceptionStackTrace", System.Data.SqlDbType.VarChar, 2147483647, "ExceptionStackTrace"));
	this.sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Qtxx", System.Data.SqlDbType.VarChar, 3500, "Qtxx"));
	this.sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ExceptionTime", System.Data.SqlDbType.DateTime, 8, "ExceptionTime"));
	// Original_ parameters read DataRowVersion.Original, the values the row had when loaded; the
	// unprefixed ones read current values.
	this.sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_id", System.Data.SqlDbType.BigInt, 8, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "id", System.Data.DataRowVersion.Original, null));
	this.sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_ExceptionMessage", System.Data.SqlDbType.VarChar, 3500, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "ExceptionMessage", System.Data.DataRowVersion.Original, null));
	this.sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_ExceptionTime", System.Data.SqlDbType.DateTime, 8, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "ExceptionTime", System.Data.DataRowVersion.Original, null));
	this.sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_IpAddres", System.Data.SqlDbType.VarChar, 30, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "IpAddres", System.Data.DataRowVersion.Original, null));
	this.sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_Qtxx", System.Data.SqlDbType.VarChar, 3500, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "Qtxx", System.Data.DataRowVersion.Original, null));
	this.sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_RequestPath", System.Data.SqlDbType.VarChar, 200, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "RequestPath", System.Data.DataRowVersion.Original, null));
	this.sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@id", System.Data.SqlDbType.BigInt, 8, "id"));
	// 
	// sqlDeleteCommand1
	// 
	this.sqlDeleteCommand1.CommandText = @"DELETE FROM ErrorLog WHERE (id = @Original_id) AND (ExceptionMessage = @Original_ExceptionMessage OR @Original_ExceptionMessage IS NULL AND ExceptionMessage IS NULL) AND (ExceptionTime = @Original_ExceptionTime OR @Original_ExceptionTime IS NULL AND ExceptionTime IS NULL) AND (IpAddres = @Original_IpAddres OR @Original_IpAddres IS NULL AND IpAddres IS NULL) AND (Qtxx = @Original_Qtxx OR @Original_Qtxx IS NULL AND Qtxx IS NULL) AND (RequestPath = @Original_RequestPath OR @Original_RequestPath IS NULL AND RequestPath IS NULL)";
	this.sqlDeleteCommand1.Connection = this.sqlConnection1;
	this.sqlDeleteCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_id", System.Data.SqlDbType.BigInt, 8, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "id", System.Data.DataRowVersion.Original, null));
	this.sqlDeleteCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_ExceptionMessage", System.Data.SqlDbType.VarChar, 3500, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "ExceptionMessage", System.Data.DataRowVersion.Original, null));
	this.sqlDeleteCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_ExceptionTime", System.Data.SqlDbType.DateTime, 8, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "ExceptionTime", System.Data.DataRowVersion.Original, null));
	this.sqlDeleteCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_IpAddres", System.Data.SqlDbType.VarChar, 30, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "IpAddres", System.Data.DataRowVersion.Original, null));
	this.sqlDeleteCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_Qtxx", System.Data.SqlDbType.VarChar, 3500, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "Qtxx", System.Data.DataRowVersion.Original, null));
	this.sqlDeleteCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_RequestPath", System.Data.SqlDbType.VarChar, 200, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "RequestPath", System.Data.DataRowVersion.Original, null));



	

	// Nothing reaches the database until Update runs here; an insert error propagates to the
	// caller and finally closes the connection.
	try
	{
		// 打开数据库
		this.OpenDatabase();   

		//更新数据。
		sqlDataAdapter1.Update(objDataSet);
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
	///  Public Function SelectErrorLog
	/// </summary>
	public ErrorLogData SelectErrorLog(string id,string ExceptionTime1, string ExceptionTime2, string IpAddres, string RequestPath, string ExceptionMessage, string ExceptionStackTrace,string SORT)
	{
		// Returns the ErrorLog rows that match every non-empty filter, sorted by SORT when
		// IsSafeSort accepts it and newest first otherwise; with all filters empty it returns the
		// whole table. Getid builds the same query without the id filter, so a change to one
		// filter list belongs in the other too.
		ErrorLogData objDataSet = new ErrorLogData ();

		string ls_Where_SQL ="";	
		string ls_Select_SQL = "SELECT * "+
									" FROM ErrorLog ";

		if (id !=string.Empty)
		{
			// id is compared with =, not LIKE, and is bound as VarChar, so SQL Server converts it
			// to the column's type and text that is not a number makes the query fail.
			ls_Where_SQL+=" (id = @id) and ";
			sqlSelectCommand1.Parameters.Add(new SqlParameter("@id", SqlDbType.VarChar));
			sqlSelectCommand1.Parameters["@id"].Value =id ;

		}

		if (ExceptionTime1 !=string.Empty)
		{
			ExceptionTime1 = System.DateTime.Parse(ExceptionTime1).ToString("yyyy-MM-dd");
			ls_Where_SQL+=" (convert(varchar(10),ExceptionTime,120) >= @ExceptionTime1) and ";
			sqlSelectCommand1.Parameters.Add(new SqlParameter("@ExceptionTime1", SqlDbType.VarChar));
			sqlSelectCommand1.Parameters["@ExceptionTime1"].Value =ExceptionTime1 ;

		}

		if (ExceptionTime2 !=string.Empty)
		{
			ExceptionTime2 = System.DateTime.Parse(ExceptionTime2).ToString("yyyy-MM-dd");
			ls_Where_SQL+=" (convert(varchar(10),ExceptionTime,120) <= @ExceptionTime2) and ";
			sqlSelectCommand1.Parameters.Add(new SqlParameter("@ExceptionTime2", SqlDbType.VarChar));
			sqlSelectCommand1.Parameters["@ExceptionTime2"].Value =ExceptionTime2 ;

		}

		if (IpAddres !=string.Empty)
		{
			ls_Where_SQL+=" (IpAddres LIKE '%' + @IpAddres + '%') and ";
			sqlSelectCommand1.Parameters.Add(new SqlParameter("@IpAddres", SqlDbType.VarChar));
			sqlSelectCommand1.Parameters["@IpAddres"].Value =IpAddres ;

		}

		if (RequestPath !=string.Empty)
		{
			ls_Where_SQL+=" (RequestPath LIKE '%' + @RequestPath + '%') and ";
			sqlSelectCommand1.Parameters.Add(new SqlParameter("@RequestPath", SqlDbType.VarChar));
			sqlSelectCommand1.Parameters["@RequestPath"].Value =RequestPath ;

		}

		if (ExceptionMessage !=string.Empty)
		{
			ls_Where_SQL+=" (ExceptionMessage LIKE '%' + @ExceptionMessage + '%') and ";
			sqlSelectCommand1.Parameters.Add(new SqlParameter("@ExceptionMessage", SqlDbType.VarChar));
			sqlSelectCommand1.Parameters["@ExceptionMessage"].Value =ExceptionMessage ;

		}

		if (ExceptionStackTrace !=string.Empty)
		{
			ls_Where_SQL+=" (ExceptionStackTrace LIKE '%' + @ExceptionStackTrace + '%') and ";
			sqlSelectCommand1.Parameters.Add(new SqlParameter("@ExceptionStackTrace", SqlDbType.VarChar));
			sqlSelectCommand1.Parameters["@ExceptionStackTrace"].Value =ExceptionStackTrace ;

		}

		if (ls_Where_SQL !="")
		{
			ls_Where_SQL=ls_Where_SQL.Remove(ls_Where_SQL.Length -4 ,4);
			ls_Select_SQL =ls_Select_SQL+" where "+ls_Where_SQL;

		}
		if(SORT != string.Empty && IsSafeSort(SORT))
			ls_Select_SQL += " order by "  + SORT;
		else
			ls_Select_SQL += " order by ExceptionTime desc"  ;

			 

		sqlSelectCommand1.CommandText = ls_Select_SQL;

		try
		{
			// 打开数据库
			this.OpenDatabase();

			//填充数据。
			sqlDataAdapter1.Fill(objDataSet);  
			// The filled table is returned to the caller, and the finally block closes the
			// connection before control gets back.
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
	/// 排序子句只允许列名、ASC/DESC、逗号和空格。
	/// </summary>
	private static bool IsSafeSort(string SORT)
	{
		// Null is turned away here because Regex.IsMatch throws on null input. The pattern is
		// anchored, so the whole string must be a comma-separated list of terms: "ExceptionTime
		// desc, id" passes, "id; x" fails on the semicolon, and "id desc desc" fails because a
		// term takes one direction.
		if (SORT == null)
			return false;
		// \w also matches non-ASCII letters, so column names in other scripts pass. Each term is
		// one column name (dotted or bracketed parts) with an optional ASC or DESC.
		const string term = @"(\w+|\[\w+\])(\.(\w+|\[\w+\]))*(\s+(asc|desc))?";
		// IgnoreCase lets "ASC", "Desc" and other spellings match; an empty string fails because
		// at least one term is required.
		return Regex.IsMatch(SORT, @"^\s*" + term + @"(\s*,\s*" + term + @")*\s*$", RegexOptions.IgnoreCase);
	}


	}
	}
