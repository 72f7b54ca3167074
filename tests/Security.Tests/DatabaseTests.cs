using System;
using System.Data;
using SECURITY;
using Xunit;

namespace Security.Tests
{
	/// <summary>
	/// Tests in one xUnit collection run one at a time, which these need because they clear and
	/// fill the same tables.
	/// </summary>
	[Collection("database")]
	public class DatabaseTests
	{
		static readonly string[] None = { "", "", "", "", "", "" };

		/// <summary>
		/// Sets only the message filter (sixth argument) and the sort (eighth); the other filters
		/// stay empty.
		/// </summary>
		static ErrorLogData List(string message, string sort)
		{
			return new ErrorLogClass().SelectErrorLog("", "", "", "", "", message, "", sort);
		}

		/// <summary>
		/// The asserts below show the result: the id after id in id order when up is false, the one
		/// before it when up is true, and 0 when there is none.
		/// </summary>
		static int Neighbour(bool up, object id)
		{
			return new ErrorLogClass().Getid(up, id.ToString(), "", "", "", "", "", "", "id");
		}

		[Fact]
		public void DesktopSettingsAreInsertedReadBackAndUpdated()
		{
			new ZmszClass().InsertZmsz("s1", "2", "10", "8", "1", "grrz;", "dbsy;tzgg;xw;dzyj");
			new ZmszClass().UpdateZmsz("s1", "3", "12", "6", "0", "zmsz;", "xw;tzgg;dbsy;dzyj");
			// An update for a key with no row leaves the table without one, as the last assert
			// shows.
			new ZmszClass().UpdateZmsz("nobody", "4", "1", "1", "1", "", "");

			ZmszData settings = new ZmszClass().SelectZmsz("s1");
			Assert.Single(settings.Rows);
			DataRow row = settings.Rows[0];
			Assert.Equal("3", row[ZmszData.JMFG]);
			// The count was passed as the string "6" but reads back as a short.
			Assert.Equal((short)6, row[ZmszData.SYXSHS]);
			Assert.Equal("0", row[ZmszData.KJCDXS]);
			Assert.Equal("xw;tzgg;dbsy;dzyj", row[ZmszData.ZMXXSZ]);
			Assert.Empty(new ZmszClass().SelectZmsz("nobody").Rows);
		}

		[Fact]
		public void ErrorsAreSavedListedWalkedAndDeleted()
		{
			new ErrorLogClass().DeleteErrorLog();
			new ErrorLogClass().SaveErrorLog("/a.aspx", "first", "10.0.0.1", "at A", "q");
			new ErrorLogClass().SaveErrorLog("/b.aspx", "second", "10.0.0.2", "at B", "q");
			new ErrorLogClass().SaveErrorLog("/c.aspx", "third", "10.0.0.3", "at C", "q");

			ErrorLogData all = List("", "id");
			Assert.Equal(3, all.Rows.Count);
			Assert.Equal("first", all.Rows[0][ErrorLogData.ExceptionMessage]);
			Assert.Equal(DateTime.Today, ((DateTime)all.Rows[0][ErrorLogData.ExceptionTime]).Date);
			object first = all.Rows[0]["id"], second = all.Rows[1]["id"], third = all.Rows[2]["id"];

			// With ids first < second < third: after first comes second, before second comes
			// first, and nothing lies before first or after third.
			Assert.Equal(Convert.ToInt32(second), Neighbour(false, first));
			Assert.Equal(Convert.ToInt32(first), Neighbour(true, second));
			Assert.Equal(0, Neighbour(true, first));
			Assert.Equal(0, Neighbour(false, third));
			string today = DateTime.Today.ToString("yyyy-MM-dd");
			// A today-to-today range keeps all three rows, so the neighbour stays the same.
			Assert.Equal(Convert.ToInt32(second), new ErrorLogClass().Getid(false, first.ToString(), today, today, "", "", "", "", "id"));

			new ErrorLogClass().DeleteErrorLog();
			Assert.Empty(List("", "").Rows);
		}

		[Fact]
		public void ErrorListFiltersAndFallsBackToNewestFirstOnAnUnsafeSort()
		{
			new ErrorLogClass().DeleteErrorLog();
			// Written directly so ExceptionTime can be set: today at 09:00 for /new.aspx and three
			// days back for /old.aspx.
			SqlServerStandIn.Execute("INSERT INTO ErrorLog (RequestPath, ExceptionMessage, IpAddres, ExceptionStackTrace, Qtxx, ExceptionTime) VALUES (@p0, @p1, @p2, '', '', @p3)",
				"/new.aspx", "disk full", "192.0.2.7", DateTime.Today.AddHours(9));
			SqlServerStandIn.Execute("INSERT INTO ErrorLog (RequestPath, ExceptionMessage, IpAddres, ExceptionStackTrace, Qtxx, ExceptionTime) VALUES (@p0, @p1, @p2, '', '', @p3)",
				"/old.aspx", "timeout", "198.51.100.1", DateTime.Today.AddDays(-3));

			// A sort holding ; is not used: the list falls back to newest first, and both rows are
			// still there.
			ErrorLogData list = List("", "ExceptionTime asc; DELETE FROM ErrorLog");
			Assert.Equal(2, list.Rows.Count);
			Assert.Equal("/new.aspx", list.Rows[0][ErrorLogData.RequestPath]);

			Assert.Equal("/old.aspx", List("", "ExceptionTime").Rows[0][ErrorLogData.RequestPath]);
			Assert.Equal("/new.aspx", List("", "ExceptionTime oldest").Rows[0][ErrorLogData.RequestPath]);
			Assert.Equal("/old.aspx", List("", "IpAddres DESC, ExceptionTime").Rows[0][ErrorLogData.RequestPath]);
			// The message filter matches part of a message: "out" finds only "timeout".
			Assert.Equal("/old.aspx", ((DataRow)Assert.Single(List("out", "").Rows))[ErrorLogData.RequestPath]);
			string today = DateTime.Today.ToString("yyyy-MM-dd");
			ErrorLogData byDayAndAddress = new ErrorLogClass().SelectErrorLog("", today, today, "2.7", "new", "", "", "");
			Assert.Equal("/new.aspx", ((DataRow)Assert.Single(byDayAndAddress.Rows))[ErrorLogData.RequestPath]);
		}

		static void ClearDesktop()
		{
			foreach (string table in new[] { "RCAP", "TZGG", "TZGGQX", "XWGL" })
				SqlServerStandIn.Execute("DELETE FROM " + table);
		}

		/// <summary>
		/// Adds a notice posted now; scope "0" is shown to everyone in these tests, while "1"
		/// limits it to the people and departments in its TZGGQX row.
		/// </summary>
		static void Notice(int id, string title, string scope)
		{
			SqlServerStandIn.Execute("INSERT INTO TZGG (ID, BT, FBSJ, XSTS, TZFW, SHZT) VALUES (@p0, @p1, @p2, 5, @p3, '1')", id, title, DateTime.Now, scope);
		}

		[Fact]
		public void DesktopPageShowsStoredScheduleNoticeAndNews()
		{
			ClearDesktop();
			SqlServerStandIn.Execute("INSERT INTO RCAP (ID, RCZT, KSRQ, JSRQ, DQZT, LRR) VALUES (7, @p0, @p1, @p2, 1, 'u1')", "周会", DateTime.Today.AddDays(-1), DateTime.Today.AddDays(2));
			Notice(3, "停电通知", "0");
			SqlServerStandIn.Execute("INSERT INTO XWGL (XXBH, XXBT, FBSJ, XXDJCS, SHJB) VALUES (5, @p0, @p1, 12, 1)", "<喜讯>", DateTime.Today);

			// The fifth argument is the row count of a panel (see the next test); the last one
			// orders the panels.
			string page = new MainDesktop().BuildHtmlPage("1", "u1", "d1", "", "8", "1", "grrz;", "dbsy;tzgg;xw;dzyj");

			Assert.Contains("RcapCk2.aspx?id=7'  target=\"_blank\" class='mainList'>周会</a>[" + DateTime.Today.AddDays(-1).ToString("yyyy-MM-dd") + "至" + DateTime.Today.AddDays(2).ToString("yyyy-MM-dd") + "]", page);
			Assert.Contains("Tzggck.aspx?id=3'  target=\"_blank\" class='mainList'>停电通知</a>[" + DateTime.Today.ToString("yyyy-MM-dd") + "]", page);
			Assert.Contains("Xwglck.aspx?id=5'  target=\"_blank\" class='mainList'>&lt;喜讯&gt;</a>[" + DateTime.Today.ToString("yyyy-MM-dd") + "]&nbsp;点击12次", page);
			Assert.Contains("../Grrz/Grrz.aspx", page);
		}

		[Fact]
		public void PanelWithMoreRowsThanFitEndsInItsMoreRow()
		{
			ClearDesktop();
			for (int i = 1; i <= 4; i++)
				SqlServerStandIn.Execute("INSERT INTO XWGL (XXBH, XXBT, FBSJ, XXDJCS, SHJB) VALUES (@p0, @p1, @p2, 0, 1)", i, "news" + i, DateTime.Today.AddDays(-i));

			for (int i = 1; i <= 4; i++)
				Notice(10 + i, "notice" + i, "0");

			// With three rows a panel holds two items and its more row, so of news dated one to
			// four days back only news1 and news2 appear.
			string page = new MainDesktop().BuildHtmlPage("1", "u1", "d1", "", "3", "0", "", "xw;tzgg;x;x");

			Assert.Contains("news1</a>", page);
			Assert.Contains("news2</a>", page);
			Assert.DoesNotContain("news3</a>", page);
			Assert.Contains("moreinformation.aspx?id=2'  target=\"_blank\" class='mainList'>更多新闻......", page);
			Assert.Contains("moreinformation.aspx?id=1'  target=\"_blank\" class='mainList'>更多通知......", page);
		}

		[Fact]
		public void NoticeForSomePeopleIsShownToThemAndHiddenFromOthers()
		{
			ClearDesktop();
			Notice(1, "to-u1", "1");
			// People and departments are kept between semicolons; notice 1 names person u1 and
			// department d9, notice 2 only department d2.
			SqlServerStandIn.Execute("INSERT INTO TZGGQX (TZGGBH, RYBH, BMBH) VALUES (1, @p0, @p1)", ";u1;", ";d9;");
			Notice(2, "to-d2", "1");
			SqlServerStandIn.Execute("INSERT INTO TZGGQX (TZGGBH, RYBH, BMBH) VALUES (2, @p0, @p1)", ";", ";d2;");

			// u1 is in d1, so sees notice 1 by name; u2 is in d2, so sees notice 2 by department.
			string forU1 = new MainDesktop().BuildHtmlPage("1", "u1", "d1", "", "8", "0", "", "tzgg;x;x;x");
			string forU2 = new MainDesktop().BuildHtmlPage("1", "u2", "d2", "", "8", "0", "", "tzgg;x;x;x");

			Assert.Contains("to-u1", forU1);
			Assert.DoesNotContain("to-d2", forU1);
			Assert.Contains("to-d2", forU2);
			Assert.DoesNotContain("to-u1", forU2);
		}
	}
}
