using System;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using Xunit;

namespace Security.Tests
{
	/// <summary>
	/// Starts the SQL Server stand-in (stubs/SqlServer) on the port of App.config, with a fresh
	/// database and the library's schema, for the tests of the "database" collection.
	/// </summary>
	public sealed class SqlServerStandIn : IDisposable
	{
		readonly Process server;
		readonly string database = Path.GetTempFileName();

		public SqlServerStandIn()
		{
			string bin = AppDomain.CurrentDomain.BaseDirectory;
			// The folder above the output folder is taken as the build configuration, so the stub
			// is loaded from the same configuration.
			string configuration = new DirectoryInfo(bin).Parent.Name;
			string root = bin;
			while (!File.Exists(Path.Combine(root, "Security.sln")))
				root = Path.GetDirectoryName(root.TrimEnd('/'));
			string stub = Path.Combine(root, "stubs", "SqlServer", "bin", configuration, "net10.0", "SqlServer.dll");
			string schema = Path.Combine(root, "SECURITY", "sql", "schema.sql");
			server = Process.Start(new ProcessStartInfo("dotnet", "\"" + stub + "\" 14331 \"" + database + "\" \"" + schema + "\"") { UseShellExecute = false });
			// Polls up to 301 times, 100 ms apart (about 30 seconds), and gives up early if the
			// process exits.
			for (int i = 0; ; i++)
			{
				try
				{
					using (new TcpClient("127.0.0.1", 14331))
						return;
				}
				catch (SocketException)
				{
					if (i == 300 || server.HasExited)
						throw new InvalidOperationException("the SQL Server stand-in did not start");
					Thread.Sleep(100);
				}
			}
		}

		/// <summary>Runs one statement with its values as parameters @p0, @p1, ...</summary>
		public static void Execute(string sql, params object[] values)
		{
			using (SqlConnection connection = new SqlConnection(AccessDataLibrary.AccessBase.Setting("SqlConnectionString")))
			using (SqlCommand command = new SqlCommand(sql, connection))
			{
				for (int i = 0; i < values.Length; i++)
					command.Parameters.AddWithValue("@p" + i, values[i]);
				connection.Open();
				command.ExecuteNonQuery();
			}
		}

		public void Dispose()
		{
			// Pooled connections are cleared before the server is killed.
			SqlConnection.ClearAllPools();
			if (!server.HasExited)
				server.Kill();
			// Waiting for exit comes before deleting the database file the process was using.
			server.WaitForExit();
			File.Delete(database);
		}
	}

	[CollectionDefinition("database")]
	public class DatabaseCollection : ICollectionFixture<SqlServerStandIn>
	{
	}
}
