/*
 * Checks the helper classes that need no database: theme CSS links, the top banner, the DES and
 * Cipher round trips and the connection strings that Init_Db builds.
 */
using System;
using System.Text.RegularExpressions;
using SECURITY;
using Xunit;

namespace Security.Tests
{
	public class LibraryTests
	{
		[Fact]
		public void CssLinkGivesTheThemeSheetAndNothingForAnUnknownTheme()
		{
			CssLink css = new CssLink();
			Assert.Equal("<LINK href=\"../CssPub/MainMicrosoftBlue.css\" type=\"text/css\" rel=\"stylesheet\"> \n", css.BuildCssLinkMainFrame("1"));
			Assert.Equal("../HtmlEditControlResource/CssStyle/GreenStyle.css", css.CssUrlFile("5"));
			// A theme number with no sheet, or null, gives an empty string.
			Assert.Equal("", css.BuildCssLinkBrowse("7"));
			Assert.Equal("", css.BuildCssLinkMenuTree(null));
		}

		[Fact]
		public void TopBannerShowsTheDateTheWelcomeAndEncodedUserAndDepartment()
		{
			// The user holds markup and a newline and the department an ampersand, to check how
			// each is encoded.
			string page = new StyleSettingTop().BuildPage("<b>王\n", "A&B", "欢迎使用", "<div>N</div>");
			DateTime today = DateTime.Today;
			Assert.Contains("今天是：" + today.Year + "年" + today.Month + "月" + today.Day + "日", page);
			Assert.Contains("<span class=style1>欢迎使用</span>", page);
			Assert.Contains("当前用户：&lt;b&gt;王\\n</span>", page);
			Assert.Contains("所属部门：A&amp;B</span>", page);
			Assert.Contains("<DIV id='AllNews'> \n<div>N</div></DIV>", page);
		}

		[Fact]
		public void DesEncryptThenDecryptGivesTheTextBack()
		{
			string secret = Security.security.Encrypt("口令 pass-1");
			Assert.NotEqual("口令 pass-1", secret);
			Assert.Equal("口令 pass-1", Security.security.Decrypt(secret));
			// Text that isn't base64 decrypts to an empty string instead of throwing.
			Assert.Equal("", Security.security.Decrypt("not base64!"));
		}

		[Fact]
		public void CipherTurnsPrintableTextIntoOtherPrintableTextTheSameEachTime()
		{
			string once = Security.HIS.Encrypt.Cipher("Password1");
			Assert.NotEqual("Password1", once);
			Assert.Matches(new Regex("^[\\x20-\\x7e]+$"), once);
			Assert.Equal(once, Security.HIS.Encrypt.Cipher("Password1"));
			// Every printable first character gives a two-character result, so Cipher keeps the
			// length.
			for (char first = ' '; first <= '~'; first++)
				Assert.Equal(2, Security.HIS.Encrypt.Cipher(first + "x").Length);
		}

		[Fact]
		public void InitDbFillsTheSixConnectionStringsFromTheSettings()
		{
			new Security.SECClass().Init_Db();
			// All six share the uid=sa; start; only the main one is compared in full.
			foreach (string db in new[] { Security.SECClass.MainDb, Security.SECClass.SysDb, Security.SECClass.UserDb, Security.SECClass.MrpDb, Security.SECClass.HistDb, Security.SECClass.AssDb })
				Assert.StartsWith("uid=sa;", db);
			Assert.Equal("uid=sa;pwd=stand-in;server=127.0.0.1,14331;database=SFXDB", Security.SECClass.MainDb);
		}
	}
}
