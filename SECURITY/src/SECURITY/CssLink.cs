/*
 * Turns a theme code, the strings "1" through "6", into either an HTML LINK tag for a stylesheet
 * or a relative resource path, with one method per page area. The class holds no state, so the
 * methods can be called in any order and on any instance. The same code has to be passed to each
 * method for the pieces of one page to match. Any other value, including null or the empty string,
 * falls to the default branch and yields "".
 */
namespace SECURITY
{
	public class CssLink
	{
		/// <summary>
		/// Codes 1 and 2 give the same sky blue sheet, 3 and 6 share green, and 4 gives brown. Code
		/// 5 gets its own file, BrowsemGreen.css, while the other page areas send 5 to their plain
		/// green sheet. For example, "6" returns the BrowseGreen.css tag.
		/// </summary>
		public string BuildCssLinkBrowse(string style)
		{
			switch (style)
			{
				case "1":
					// Every tag path starts with "../", so it resolves one folder above the page
					// that includes it. The trailing space and newline put tags on separate lines
					// when they are joined.
					return "<LINK href=\"../CssPub/BrowseSkyBlue.css\" type=\"text/css\" rel=\"stylesheet\"> \n";
				case "2":
					return "<LINK href=\"../CssPub/BrowseSkyBlue.css\" type=\"text/css\" rel=\"stylesheet\"> \n";
				case "3":
				case "6":
					return "<LINK href=\"../CssPub/BrowseGreen.css\" type=\"text/css\" rel=\"stylesheet\"> \n";
				case "4":
					return "<LINK href=\"../CssPub/BrowseBrown.css\" type=\"text/css\" rel=\"stylesheet\"> \n";
				case "5":
					return "<LINK href=\"../CssPub/BrowsemGreen.css\" type=\"text/css\" rel=\"stylesheet\"> \n";
				default:
					return "";
			}
		}

		/// <summary>
		/// Uses the same grouping as the browse sheets, except that code 5 reuses FormGreen.css.
		/// </summary>
		public string BuildCssLinkForm(string style)
		{
			switch (style)
			{
				case "1":
					return "<LINK href=\"../CssPub/FormSkyBlue.css\" type=\"text/css\" rel=\"stylesheet\"> \n";
				case "2":
					return "<LINK href=\"../CssPub/FormSkyBlue.css\" type=\"text/css\" rel=\"stylesheet\"> \n";
				case "3":
				case "6":
					return "<LINK href=\"../CssPub/FormGreen.css\" type=\"text/css\" rel=\"stylesheet\"> \n";
				case "4":
					return "<LINK href=\"../CssPub/FormBrown.css\" type=\"text/css\" rel=\"stylesheet\"> \n";
				case "5":
					return "<LINK href=\"../CssPub/FormGreen.css\" type=\"text/css\" rel=\"stylesheet\"> \n";
				default:
					return "";
			}
		}

		/// <summary>
		/// This is the only LINK method where codes 1 and 2 differ. "1" gives MainMicrosoftBlue.css
		/// and "2" gives MainSkyblue.css; the rest follow the usual green and brown grouping.
		/// </summary>
		public string BuildCssLinkMainFrame(string style)
		{
			switch (style)
			{
				case "1":
					return "<LINK href=\"../CssPub/MainMicrosoftBlue.css\" type=\"text/css\" rel=\"stylesheet\"> \n";
				case "2":
					return "<LINK href=\"../CssPub/MainSkyblue.css\" type=\"text/css\" rel=\"stylesheet\"> \n";
				case "3":
				case "6":
					return "<LINK href=\"../CssPub/MainGreen.css\" type=\"text/css\" rel=\"stylesheet\"> \n";
				case "4":
					return "<LINK href=\"../CssPub/MainBrown.css\" type=\"text/css\" rel=\"stylesheet\"> \n";
				case "5":
					return "<LINK href=\"../CssPub/MainGreen.css\" type=\"text/css\" rel=\"stylesheet\"> \n";
				default:
					return "";
			}
		}

		/// <summary>
		/// Same grouping as the form sheets, with 1 and 2 sky blue, 3, 5 and 6 green, and 4 brown.
		/// </summary>
		public string BuildCssLinkMenuPucker(string style)
		{
			switch (style)
			{
				case "1":
					return "<LINK href=\"../CssPub/MenuPuckerSkyBlue.css\" type=\"text/css\" rel=\"stylesheet\"> \n";
				case "2":
					return "<LINK href=\"../CssPub/MenuPuckerSkyBlue.css\" type=\"text/css\" rel=\"stylesheet\"> \n";
				case "3":
				case "6":
					return "<LINK href=\"../CssPub/MenuPuckerGreen.css\" type=\"text/css\" rel=\"stylesheet\"> \n";
				case "4":
					return "<LINK href=\"../CssPub/MenuPuckerBrown.css\" type=\"text/css\" rel=\"stylesheet\"> \n";
				case "5":
					return "<LINK href=\"../CssPub/MenuPuckerGreen.css\" type=\"text/css\" rel=\"stylesheet\"> \n";
				default:
					return "";
			}
		}

		/// <summary>
		/// Every known code gives the one blue tree sheet, so the tree looks the same in every
		/// theme. Listing default first does not change matching in a C# switch, so only unknown
		/// codes get "".
		/// </summary>
		public string BuildCssLinkMenuTree(string style)
		{
			switch (style)
			{
				default:
					return "";
				case "1":
				case "2":
				case "3":
				case "4":
				case "5":
				case "6":
					return "<LINK href=\"../CssPub/MenuTreeBlue.css\" type=\"text/css\" rel=\"stylesheet\"> \n";
			}
		}

		/// <summary>
		/// Same grouping as the form sheets, applied to the Read stylesheets.
		/// </summary>
		public string BuildCssLinkRead(string style)
		{
			switch (style)
			{
				case "1":
					return "<LINK href=\"../CssPub/ReadSkyBlue.css\" type=\"text/css\" rel=\"stylesheet\"> \n";
				case "2":
					return "<LINK href=\"../CssPub/ReadSkyBlue.css\" type=\"text/css\" rel=\"stylesheet\"> \n";
				case "3":
				case "6":
					return "<LINK href=\"../CssPub/ReadGreen.css\" type=\"text/css\" rel=\"stylesheet\"> \n";
				case "4":
					return "<LINK href=\"../CssPub/ReadBrown.css\" type=\"text/css\" rel=\"stylesheet\"> \n";
				case "5":
					return "<LINK href=\"../CssPub/ReadGreen.css\" type=\"text/css\" rel=\"stylesheet\"> \n";
				default:
					return "";
			}
		}

		/// <summary>
		/// Same grouping as the form sheets, applied to the Top stylesheets.
		/// </summary>
		public string BuildCssLinkTopFrame(string style)
		{
			switch (style)
			{
				case "1":
					return "<LINK href=\"../CssPub/TopSkyBlue.css\" type=\"text/css\" rel=\"stylesheet\"> \n";
				case "2":
					return "<LINK href=\"../CssPub/TopSkyBlue.css\" type=\"text/css\" rel=\"stylesheet\"> \n";
				case "3":
				case "6":
					return "<LINK href=\"../CssPub/TopGreen.css\" type=\"text/css\" rel=\"stylesheet\"> \n";
				case "4":
					return "<LINK href=\"../CssPub/TopBrown.css\" type=\"text/css\" rel=\"stylesheet\"> \n";
				case "5":
					return "<LINK href=\"../CssPub/TopGreen.css\" type=\"text/css\" rel=\"stylesheet\"> \n";
				default:
					return "";
			}
		}

		/// <summary>
		/// Returns a bare path rather than a LINK tag. Codes 1 and 2 have distinct sheets, and 3 to
		/// 6 all use GreenStyle.css.
		/// </summary>
		public string CssUrlFile(string style)
		{
			switch (style)
			{
				case "1":
					return "../HtmlEditControlResource/CssStyle/MicrosoftBlueStyle.css";
				case "2":
					return "../HtmlEditControlResource/CssStyle/SkyblueStyle.css";
				case "3":
				case "4":
				case "5":
				case "6":
					return "../HtmlEditControlResource/CssStyle/GreenStyle.css";
				default:
					return "";
			}
		}

		/// <summary>
		/// Returns a folder path with no trailing slash, so a file name added to it needs its own
		/// separator. It groups the codes the same way as CssUrlFile.
		/// </summary>
		public string StyleImageUrl(string style)
		{
			switch (style)
			{
				case "1":
					return "../HtmlEditControlResource/Images/MicrosoftBlue";
				case "2":
					return "../HtmlEditControlResource/Images/Skyblue";
				case "3":
				case "4":
				case "5":
				case "6":
					return "../HtmlEditControlResource/Images/Green";
				default:
					return "";
			}
		}
	}
}
