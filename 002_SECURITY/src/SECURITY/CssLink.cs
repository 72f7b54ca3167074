namespace SECURITY
{
	/// <summary>
	/// Maps a theme number given as the strings "1" to "6" to stylesheet links or editor resource
	/// paths; every method returns an empty string for any other value, null included, so callers
	/// can write the result without a check.
	/// </summary>
	public class CssLink
	{
		public string BuildCssLinkBrowse(string style)
		{
			// Always empty; the returned link is this empty string plus the tag, so the value
			// returned is exactly the tag text.
			string result = "";
			// Themes 1 and 2 share the sky blue sheet here, and 3 and 6 share green; theme 5
			// points to BrowsemGreen.css, which is a different file from the green sheet.
			switch (style)
			{
				case "1":
					return result + "<LINK href=\"../CssPub/BrowseSkyBlue.css\" type=\"text/css\" rel=\"stylesheet\"> \n";
				case "2":
					return result + "<LINK href=\"../CssPub/BrowseSkyBlue.css\" type=\"text/css\" rel=\"stylesheet\"> \n";
				case "3":
				case "6":
					return result + "<LINK href=\"../CssPub/BrowseGreen.css\" type=\"text/css\" rel=\"stylesheet\"> \n";
				case "4":
					return result + "<LINK href=\"../CssPub/BrowseBrown.css\" type=\"text/css\" rel=\"stylesheet\"> \n";
				case "5":
					return result + "<LINK href=\"../CssPub/BrowsemGreen.css\" type=\"text/css\" rel=\"stylesheet\"> \n";
				default:
					return result;
			}
		}

		/// <summary>
		/// Theme 5 reuses FormGreen.css, so themes 3, 5 and 6 render forms the same way.
		/// </summary>
		public string BuildCssLinkForm(string style)
		{
			string result = "";
			switch (style)
			{
				case "1":
					return result + "<LINK href=\"../CssPub/FormSkyBlue.css\" type=\"text/css\" rel=\"stylesheet\"> \n";
				case "2":
					return result + "<LINK href=\"../CssPub/FormSkyBlue.css\" type=\"text/css\" rel=\"stylesheet\"> \n";
				case "3":
				case "6":
					return result + "<LINK href=\"../CssPub/FormGreen.css\" type=\"text/css\" rel=\"stylesheet\"> \n";
				case "4":
					return result + "<LINK href=\"../CssPub/FormBrown.css\" type=\"text/css\" rel=\"stylesheet\"> \n";
				case "5":
					return result + "<LINK href=\"../CssPub/FormGreen.css\" type=\"text/css\" rel=\"stylesheet\"> \n";
				default:
					return result;
			}
		}

		/// <summary>
		/// Only the main frame tells themes 1 and 2 apart: 1 gets MainMicrosoftBlue.css and 2 gets
		/// MainSkyblue.css.
		/// </summary>
		public string BuildCssLinkMainFrame(string style)
		{
			string result = "";
			switch (style)
			{
				case "1":
					return result + "<LINK href=\"../CssPub/MainMicrosoftBlue.css\" type=\"text/css\" rel=\"stylesheet\"> \n";
				case "2":
					return result + "<LINK href=\"../CssPub/MainSkyblue.css\" type=\"text/css\" rel=\"stylesheet\"> \n";
				case "3":
				case "6":
					return result + "<LINK href=\"../CssPub/MainGreen.css\" type=\"text/css\" rel=\"stylesheet\"> \n";
				case "4":
					return result + "<LINK href=\"../CssPub/MainBrown.css\" type=\"text/css\" rel=\"stylesheet\"> \n";
				case "5":
					return result + "<LINK href=\"../CssPub/MainGreen.css\" type=\"text/css\" rel=\"stylesheet\"> \n";
				default:
					return result;
			}
		}

		public string BuildCssLinkMenuPucker(string style)
		{
			string result = "";
			switch (style)
			{
				case "1":
					return result + "<LINK href=\"../CssPub/MenuPuckerSkyBlue.css\" type=\"text/css\" rel=\"stylesheet\"> \n";
				case "2":
					return result + "<LINK href=\"../CssPub/MenuPuckerSkyBlue.css\" type=\"text/css\" rel=\"stylesheet\"> \n";
				case "3":
				case "6":
					return result + "<LINK href=\"../CssPub/MenuPuckerGreen.css\" type=\"text/css\" rel=\"stylesheet\"> \n";
				case "4":
					return result + "<LINK href=\"../CssPub/MenuPuckerBrown.css\" type=\"text/css\" rel=\"stylesheet\"> \n";
				case "5":
					return result + "<LINK href=\"../CssPub/MenuPuckerGreen.css\" type=\"text/css\" rel=\"stylesheet\"> \n";
				default:
					return result;
			}
		}

		/// <summary>
		/// Every known theme gets the same blue tree sheet; putting default first does not change
		/// matching, since a switch tries every case label before it falls back to default.
		/// </summary>
		public string BuildCssLinkMenuTree(string style)
		{
			string result = "";
			switch (style)
			{
				default:
					return result;
				case "1":
				case "2":
				case "3":
				case "4":
				case "5":
				case "6":
					return result + "<LINK href=\"../CssPub/MenuTreeBlue.css\" type=\"text/css\" rel=\"stylesheet\"> \n";
			}
		}

		public string BuildCssLinkRead(string style)
		{
			string result = "";
			switch (style)
			{
				case "1":
					return result + "<LINK href=\"../CssPub/ReadSkyBlue.css\" type=\"text/css\" rel=\"stylesheet\"> \n";
				case "2":
					return result + "<LINK href=\"../CssPub/ReadSkyBlue.css\" type=\"text/css\" rel=\"stylesheet\"> \n";
				case "3":
				case "6":
					return result + "<LINK href=\"../CssPub/ReadGreen.css\" type=\"text/css\" rel=\"stylesheet\"> \n";
				case "4":
					return result + "<LINK href=\"../CssPub/ReadBrown.css\" type=\"text/css\" rel=\"stylesheet\"> \n";
				case "5":
					return result + "<LINK href=\"../CssPub/ReadGreen.css\" type=\"text/css\" rel=\"stylesheet\"> \n";
				default:
					return result;
			}
		}

		public string BuildCssLinkTopFrame(string style)
		{
			string result = "";
			switch (style)
			{
				case "1":
					return result + "<LINK href=\"../CssPub/TopSkyBlue.css\" type=\"text/css\" rel=\"stylesheet\"> \n";
				case "2":
					return result + "<LINK href=\"../CssPub/TopSkyBlue.css\" type=\"text/css\" rel=\"stylesheet\"> \n";
				case "3":
				case "6":
					return result + "<LINK href=\"../CssPub/TopGreen.css\" type=\"text/css\" rel=\"stylesheet\"> \n";
				case "4":
					return result + "<LINK href=\"../CssPub/TopBrown.css\" type=\"text/css\" rel=\"stylesheet\"> \n";
				case "5":
					return result + "<LINK href=\"../CssPub/TopGreen.css\" type=\"text/css\" rel=\"stylesheet\"> \n";
				default:
					return result;
			}
		}

		/// <summary>
		/// Returns a bare path rather than a link tag, for the editor control; themes 3 to 6 all
		/// share the green editor stylesheet.
		/// </summary>
		public string CssUrlFile(string style)
		{
			string result = "";
			switch (style)
			{
				case "1":
					return result + "../HtmlEditControlResource/CssStyle/MicrosoftBlueStyle.css";
				case "2":
					return result + "../HtmlEditControlResource/CssStyle/SkyblueStyle.css";
				case "3":
				case "4":
				case "5":
				case "6":
					return result + "../HtmlEditControlResource/CssStyle/GreenStyle.css";
				default:
					return result;
			}
		}

		/// <summary>
		/// Returns a folder path with no trailing slash, so callers must add "/" before a file
		/// name; themes 3 to 6 share the green folder.
		/// </summary>
		public string StyleImageUrl(string style)
		{
			string result = "";
			switch (style)
			{
				case "1":
					return result + "../HtmlEditControlResource/Images/MicrosoftBlue";
				case "2":
					return result + "../HtmlEditControlResource/Images/Skyblue";
				case "3":
				case "4":
				case "5":
				case "6":
					return result + "../HtmlEditControlResource/Images/Green";
				default:
					return result;
			}
		}
	}
}
