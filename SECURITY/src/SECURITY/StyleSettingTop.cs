/*
 * Builds the top banner of a web page as one HTML string, and defines a DataTable layout for
 * error-log rows. BuildPage concatenates its pieces in a fixed order. First comes an opening
 * script block with a typing news ticker and a scroller. Then come scroller items for the date,
 * welcome text, user and department. Last are the closing script and the banner markup, which
 * places the caller's notice HTML in a hidden container that the ticker reads from.
 * EncodeScrollText makes the user and department values fit inside JavaScript string literals, and
 * ErrorLogData sets its columns and table name in its constructor.
 */
using System;
using System.Data;



using System.Data.SqlClient;
using System.Web;

namespace SECURITY
{
	public class StyleSettingTop
	{
		public StyleSettingTop()
		{
		}
		
		/// <summary>
		/// The markup is returned rather than written out, so the caller decides where it goes.
		/// notestr is expected to hold child elements that each contain elements with ids Summary
		/// and NewsLink, because the ticker reads their innerText as the text and the link of one
		/// notice.
		/// </summary>
		public string BuildPage(string username,string userssbmname,string WelcomeString,string notestr)
		{
            // The script element is left open so the addItem lines below join the same block. On
            // load, startTicker counts the children of AllNews and AddNews. runTheTicker then
            // shows one notice at a time in the hottext anchor, adding a character every 50 ms;
            // once the full text is shown, it waits 2000 ms before the next notice. CurrentPosion
            // goes back to 0 when it reaches the item total or 5, so no more than five notices
            // rotate.
            string html = "<SCRIPT language=JavaScript  src='../JsPub/dhtmllib.js'></SCRIPT>\n      <SCRIPT language=JavaScript  src='../JsPub/scroller.js'></SCRIPT> \n      <SCRIPT language=JavaScript> \n<!-- \nvar theNewsNum; \nvar theAddNum; \nvar totalNum; \nvar CurrentPosion=0; \nvar theCurrentNews; \nvar theCurrentLength; \nvar theNewsText; \nvar theTargetLink; \nvar theCharacterTimeout; \nvar theNewsTimeout; \nvar theBrowserVersion; \nvar theWidgetOne; \nvar theWidgetTwo; \nvar theSpaceFiller; \nvar theLeadString; \nvar theNewsState; \nfunction startTicker() \n{                \n// ------ 设置初始数值 \ntheCharacterTimeout = 50;//字符间隔时间 \ntheNewsTimeout     = 2000;//新闻间隔时间 \ntheWidgetOne        =  \"_\";//新闻前面下标符1 \ntheWidgetTwo        =  \"-\";//新闻前面下标符 \ntheNewsState       = 1; \ntheNewsNum        = document.body.children.toolbar.children.incoming.children.AllNews.children.length;//新闻总条数 \ntheAddNum        = document.body.children.toolbar.children.incoming.children.AddNews.children.length;//补充条数 \ntotalNum   =theNewsNum+theAddNum; \ntheCurrentNews     = 0; \ntheCurrentLength    = 0; \ntheLeadString       = \" \"; \ntheSpaceFiller      = \" \"; \nrunTheTicker(); \n} \n// --- 基础函数 \nfunction runTheTicker() \n{ \nif(theNewsState == 1) \n{ \nif(CurrentPosion<theNewsNum) \n{  \nsetupNextNews(); \n} \nelse \n{ \nsetupAddNews(); \n} \nCurrentPosion++; \nif(CurrentPosion>=totalNum||CurrentPosion>=5) CurrentPosion=0;  //最多条数不超过5条 \n} \nif(theCurrentLength != theNewsText.length) \n{ \ndrawNews(); \n} \nelse \n{ \ncloseOutNews(); \n} \n} \n// --- 跳转下一条新闻 \nfunction setupNextNews() \n{ \ntheNewsState = 0; \ntheCurrentNews = theCurrentNews % theNewsNum;      \ntheNewsText = document.body.children.toolbar.children.incoming.children.AllNews.children[theCurrentNews].children.Summary.innerText; \ntheTargetLink = document.body.children.toolbar.children.incoming.children.AllNews.children[theCurrentNews].children.NewsLink.innerText;     \ntheCurrentLength = 0; \ndocument.all.hottext.href = theTargetLink; \ntheCurrentNews++; \n} \nfunction setupAddNews() \n{ \ntheNewsState = 0; \ntheCurrentNews = theCurrentNews % theAddNum;      \ntheNewsText = document.body.children.toolbar.children.incoming.children.AddNews.children[theCurrentNews].children.Summary.innerText; \ntheTargetLink = document.body.children.toolbar.children.incoming.children.AddNews.children[theCurrentNews].children.NewsLink.innerText;     \ntheCurrentLength = 0; \ndocument.all.hottext.href = theTargetLink; \ntheCurrentNews++; \n}  \n// --- 滚动新闻 \nfunction drawNews() \n{ \nvar myWidget;        \nif((theCurrentLength % 2) == 1) \n{ \nmyWidget = theWidgetOne; \n} \nelse \n{ \nmyWidget = theWidgetTwo; \n} \ndocument.all.hottext.innerHTML = theLeadString + theNewsText.substring(0,theCurrentLength + myWidget + theSpaceFiller); \ntheCurrentLength++; \nsetTimeout(\"runTheTicker()\", theCharacterTimeout); \n} \n// --- 结束新闻循环 \nfunction closeOutNews() \n{ \ndocument.all.hottext.innerHTML = theLeadString + theNewsText + theSpaceFiller; \ntheNewsState = 1; \nsetTimeout(\"runTheTicker()\", theNewsTimeout); \n}       \n   var myScroller1 = new Scroller(0, 0, 3550, 20, 0, 0); \n   myScroller1.setFont(\"Verdana,Arial,Helvetica\", -2 ); \n   myScroller1.setPause(2200) \n"; 
			string weekDay="";
			// DayOfWeek.ToString returns the enum member name, which does not depend on the
			// current culture, so the English case labels match on any server. All seven days are
			// covered; for example, Wednesday sets weekDay to 三.
			switch(DateTime.Today.DayOfWeek.ToString())
			{
							case "Monday":
								weekDay = "一";
								break;
							case "Tuesday":
								weekDay = "二";
								break;
							case "Wednesday":
								weekDay = "三";
								break;
							case "Thursday":
								weekDay = "四";
								break;
							case "Friday":
								weekDay = "五";
								break;
							case "Saturday":
								weekDay = "六";
								break;
							case "Sunday":
								weekDay = "日";
								break;
			}
            // Year, month and day are joined without padding, so month 3 prints as 3, not 03. Each
            // addItem line sits inside the still-open script block, and every item text goes
            // inside a double-quoted JavaScript string.
            html += "   myScroller1.addItem(\"<span class=style1>今天是："+DateTime.Today.Year+"年"+ DateTime.Today.Month+"月"+ DateTime.Today.Day + "日&nbsp;&nbsp;&nbsp;星期"+weekDay+"</span>\"); \n";
            html += "   myScroller1.addItem(\"<span class=style1>"+WelcomeString+"</span>\"); \n";
            // Username and department pass through EncodeScrollText because a raw line break or
            // backslash would end or change the surrounding JavaScript string literal.
            html += "   myScroller1.addItem(\"<span class=style1>当前用户："+EncodeScrollText(username)+"</span>\"); \n";
            html += "   myScroller1.addItem(\"<span class=style1>所属部门："+EncodeScrollText(userssbmname)+"</span>\"); \n";
			
            // Closes the script and emits the banner. window.onload runs runmikescroll before
            // startTicker, which places the scroller at the position of the Scroll div. The ids
            // incoming, AllNews, AddNews and hottext are the ones the ticker script looks up, so
            // renaming any of them here means changing the script as well. AddNews is emitted
            // empty.
            html += "function runmikescroll() \n  { \n    var layer; \n    var mikex, mikey; \n    layer = getLayer(\"Scroll\"); \n    mikex = getPageLeft(layer); \n    mikey = getPageTop(layer); \n    myScroller1.create(); \n    myScroller1.hide(); \n    myScroller1.moveTo(mikex, mikey); \n    myScroller1.setzIndex(100); \n    myScroller1.show(); \n  } \nfunction onloadfunction() \n  { \n    runmikescroll(); \n    startTicker(); \n  } \n  window.onload=onloadfunction \n//--> \n</SCRIPT> \n<DIV id=Scroll style='WIDTH: 300px; HEIGHT: 18px; position:absolute; right:30px; top:15px;'></DIV> \n<div id='Layer1' style='position:absolute; left:0px; top:0px; width:925px; height:50px; z-index:1'><span class='topgradual'> \n  <object classid='clsid:D27CDB6E-AE6D-11cf-96B8-444553540000' codebase='../CssPub/swflash.cab#version=6,0,0,0' width='346' height='50'> \n    <param name='movie' value='images/arrow.swf'> \n    <param name='quality' value='high'> \n    <param name='Wmode' value='transparent'> \n    <embed src='images/arrow.swf' quality='high' pluginspage='' type='application/x-shockwave-flash' width='346' height='50'></embed> \n  </object> \n  <object classid='clsid:D27CDB6E-AE6D-11cf-96B8-444553540000' codebase='../CssPub/swflash.cab#version=6,0,0,0' width='488' height='50'> \n    <param name='movie' value='images/line.swf'> \n    <param name='quality' value='high'> \n    <param name='Wmode' value='transparent'> \n    <embed src='images/line.swf' quality='high' pluginspage='' type='application/x-shockwave-flash' width='488' height='50'></embed> \n  </object> \n</span></div> \n<TABLE cellSpacing='0' cellPadding='0' width='100%' border='0'> \n  <TBODY> \n  <TR> \n  <TD width='100%' colspan='2'> \n    <TABLE height='52' cellSpacing='0' cellPadding='0' width='100%' border='0'> \n    <TBODY> \n      <TR vAlign='top'> \n        <TD id='msviBrandBanner' class='companybg'><img src='images/blue/company.png'></TD> \n        <TD class='topgradual1' width='100%' valign='middle'></TD> \n      </TR> \n    </TBODY> \n    </TABLE> \n  </TD> \n  </TR> \n<tr> \n<td height='1px' class='topLine01' colspan='2'></td> \n</tr> \n<TR vAlign='top'> \n<TD width='100%'> \n<TABLE height='22' cellSpacing='0' cellPadding='0' width='100%' border='0'> \n<TBODY> \n<TR> \n<TD id='msviRegionIdGraphic' ></TD> \n<TD id='msviRegionGradient1' class='topbg01' width='80%'> \n<TABLE>\n<TBODY >\n<TR>\n<TD >\n<DIV id='visible' class=typewritestyle1>&nbsp;通知公告：<A id='hottext' href='#' target='_blank'></A></DIV>\n</TD>\n</TR>\n</TBODY>\n</TABLE>\n</TD> \n<TD id='msviRegionGradient2' class='topbg01' width='20%'>\n</TD> \n</TR> \n</TBODY> \n</TABLE> \n</TD> \n<TD id='msviGlobalToolbar' dir='ltr' noWrap class='topbg01'> \n<TABLE cellSpacing='0' cellPadding='0' border='0'> \n<TBODY> \n<TR> \n<TD class='topbg01' noWrap><img src='images/blue/DESKTOP.gif' alt='::首页::' width='20' height='20' border='0' style='CURSOR: hand' onclick='JavaScript:parent.window.frames[\"MainFrame\"].location=\"main.aspx\";'></TD> \n<TD class='gtsep'>&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;</TD> \n<TD class='topbg01' noWrap><img src='images/blue/previous.gif' alt='::后退::' width='20' height='20' border='0' style='CURSOR: hand' onclick='JavaScript:window.history.back();'></TD> \n<TD class='gtsep'>&nbsp;&nbsp;</TD> \n<TD class='topbg01' noWrap style='padding-right:25px'><img src='images/blue/next.gif' alt='::前进::' width='20' height='20' border='0' style='CURSOR: hand' onclick='JavaScript:window.history.forward();'></TD> \n</TR> \n</TBODY> \n</TABLE> \n</TD> \n</TR> \n<tr> \n<td height='1px' class='topLine02' colspan='2'></td> \n</tr> \n</TBODY> \n</TABLE> \n<DIV id='incoming' style='DISPLAY: none'> \n<DIV id='AllNews'> \n"+notestr+"</DIV> \n<DIV id='AddNews'></DIV> \n</DIV> \n";
            return html;
		}

		/// <summary>
		/// HTML-encodes first, which turns double quotes into &amp;quot; so they cannot close the
		/// literal. It then escapes backslashes before CR and LF; escaping backslashes last would
		/// double the ones just added. Example: a, line feed, b comes out as a, backslash, n, b.
		/// Null becomes an empty string.
		/// </summary>
		private static string EncodeScrollText(string text)
		{
			string html = HttpUtility.HtmlEncode(text ?? "");
			return html.Replace("\\", "\\\\").Replace("\r", "\\r").Replace("\n", "\\n");
		}
	}
	/// <summary>
	/// A DataTable subclass whose public constants name its table and columns, so callers can reach
	/// cells by these names instead of repeating string literals.
	/// </summary>
	[System.ComponentModel.DesignerCategory("Code")]
	[System.Serializable()]
	public class ErrorLogData : DataTable 
	{
		public const string Errorlog = "Errorlog";
		public const string ExceptionMessage = "ExceptionMessage";
		public const string ExceptionStackTrace = "ExceptionStackTrace";
		public const string ExceptionTime = "ExceptionTime";
		public const string ID = "ID";
		public const string IpAddres = "IpAddres";
		public const string Qtxx = "Qtxx";
		public const string RequestPath = "RequestPath";

		public ErrorLogData() 
		{
			BuildData();
		}

		private void BuildData()
		{
			try
			{
				// Columns are added in this order, so positional indexes follow it: ID is 0 and
				// ExceptionTime is 6. Reordering these lines changes every lookup by ordinal. ID
				// is typed decimal and ExceptionTime DateTime; every other column holds strings.
				this.Columns.Add(ID, typeof(decimal));
				this.Columns.Add(RequestPath, typeof(string));
				this.Columns.Add(ExceptionMessage, typeof(string));
				this.Columns.Add(IpAddres, typeof(string));
				this.Columns.Add(ExceptionStackTrace, typeof(string));
				this.Columns.Add(Qtxx, typeof(string));
				this.Columns.Add(ExceptionTime, typeof(DateTime));


        // TableName is set to the Errorlog constant, so the table carries the same name that
        // callers can refer to through that constant.
        this.TableName = Errorlog;
			}
			catch 
			{
				throw;
			}
		}
	}
}
