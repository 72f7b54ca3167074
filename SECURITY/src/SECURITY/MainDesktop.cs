/*
 * Builds the HTML for a desktop page: a two-by-two grid of panels, plus an optional narrow column
 * of shortcut links. BuildHtmlPage splits zmxxsz into panel tokens. For each of the first four,
 * CreateTitle builds a heading through BuildItemTitle, and CreateContent builds the rows through
 * DbsyContent, DzggContent, XwxxContent or WdyjContent. Each query method calls OpenDatabase,
 * reuses the shared sqlSelectCommand1 and sqlDataAdapter1, and calls CloseDatabase in a finally
 * block, so the panels are queried one after another on one instance. BuildHtmlPage sets the
 * maxrowcount field before any panel is built, and that field fixes both how many rows each query
 * fetches and how tall each panel is drawn.
 */
using System;
using System.Web;
using AccessDataLibrary;

namespace SECURITY
{
    /// <summary>
    /// 主桌面控制类
    /// </summary>
    public class MainDesktop : AccessBase
    {
        #region - 私有变量

        /// <summary>
        /// Every query method reads this twice: as the TOP limit (maxrowcount + 1) and as the panel
        /// height. BuildHtmlPage overwrites it whenever firstpagesize is non-empty, and the new
        /// value stays on the instance. A later call with an empty firstpagesize therefore keeps
        /// the last parsed size rather than going back to 8.
        /// </summary>
        private int maxrowcount = 8;                      //首页模块显示最大行数，默认值为8行

        #endregion

        #region - 项目类型常量

        /// <summary>
        /// CreateTitle passes these codes to BuildItemTitle, and BuildItemHead and BuildItemLink
        /// switch on them. They are never compared with the zmxxsz tokens themselves.
        /// </summary>
        private const string item_dbsy = "0";             //待办事宜
        private const string item_tzgg = "1";             //通知公告
        private const string item_xwxx = "2";             //新闻信息
        private const string item_wdyj = "3";             //我的邮件

        #endregion

        #region - 首页模块标题常量

        /// <summary>
        /// CreateTitle hands one of these headings to BuildItemTitle for each item code, and
        /// BuildItemTitle inserts the text into the markup as is.
        /// </summary>
        private const string title_dbsy = "待办事宜";
        private const string title_tzgg = "通知公告";
        private const string title_xwxx = "新 闻";
        private const string title_wdyj = "电子邮件";

        #endregion

        #region - 构造函数
        public MainDesktop()
        {

        }
        #endregion

        #region - 方法


        /// <summary>
        /// 生成试图
        /// </summary>
        public string BuildHtmlPage(string style, string userid, string userssdw, string pass, string firstpagesize, string kjcdxs, string kjcdsz, string zmxxsz)
        {
            // Only an exact empty string keeps the current row count; any other text goes to
            // int.Parse. A null throws ArgumentNullException and non-numeric text throws
            // FormatException, both before any HTML is built. For example "5" makes each query
            // fetch TOP 6 and each panel five rows tall.
            if (firstpagesize != string.Empty)
                maxrowcount = int.Parse(firstpagesize);


            //判断zmxxsz是否有值，若无值则返回空字符串
            if (zmxxsz == string.Empty)
            {
                // Only an empty string stops here. A null zmxxsz passes this check and then fails
                // at the Split below with a NullReferenceException.
                return "";
            }

            //分解zmxxsz有分号定义
            string[] str;
            // The first four tokens fill the grid in reading order: str[0] top-left, str[1]
            // top-right, str[2] bottom-left, str[3] bottom-right. With fewer than four tokens one
            // of those indexes throws IndexOutOfRangeException, and tokens after the fourth are
            // ignored. For example "dbsy;tzgg;xw;dzyj" gives four panels, while a token no switch
            // knows gives a panel with no heading and no rows.
            str = zmxxsz.Split(';');

            string htmldata = "";

            // Each panel is a heading table from CreateTitle followed by a body table whose rows
            // come from CreateContent. The outer row's closing tag is left open here so the
            // optional shortcut column can still be appended as a second cell of the same row.
            htmldata = htmldata +
                "<table width='100%' height='100%' border='0' cellpadding='0' cellspacing='0'> \n" +
                "<tr> \n" +
                "<td  valign=top  class='mainTd3'> \n" +
                "  <table width='100%' border='0' cellpadding='0' cellspacing='0'> \n" +
                "  <tr> \n" +
                "<td  valign=top width='50%' class='mainTd3'> \n" +
                "  <table height='0' width=\"100%\" border=\"0\" cellspacing=\"0\" cellpadding=\"0\">\n<tr> \n<td>" + CreateTitle(str[0], style) + "         </td>\n</tr>\n</table>\n" +
                "<div style='width:100%'> \n" +
                "<table width='100%' border='0' cellpadding='0' cellspacing='0' class='mainBlackText' style='line-height:26px' > \n" +
                CreateContent(str[0], userid, userssdw, pass) +
                "</table> \n" +
                "</div> \n" +
                "</td> \n" +
                "<td  valign=top width='50%'> \n" +
                "  <table height='0' width=\"100%\" border=\"0\" cellspacing=\"0\" cellpadding=\"0\">\n<tr> \n<td>" + CreateTitle(str[1], style) + "         </td>\n</tr>\n</table>\n" +
                "<div style='width:100%'> \n" +
                "<table width='100%' border='0' cellpadding='0' cellspacing='0' class='mainBlackText' style='line-height:26px'> \n" +
                CreateContent(str[1], userid, userssdw, pass) +
                "</table> \n" +
                "</div> \n" +
                "</td> \n  </tr> \n" +
                "  <tr> \n" +
                "<td  valign=top width='50%' class='mainTd3'> \n" +
                "  <table height='0' width=\"100%\" border=\"0\" cellspacing=\"0\" cellpadding=\"0\">\n<tr> \n<td>" + CreateTitle(str[2], style) + "         </td>\n</tr>\n</table>\n" +
                "<div style='width:100%'> \n" +
                "<table width='100%' border='0' cellpadding='0' cellspacing='0' class='mainBlackText' style='line-height:26px'> \n" +
                CreateContent(str[2], userid, userssdw, pass) +
                "</table> \n" +
                "</div> \n" +
                "</td> \n" +
                "<td  valign=top width='50%'> \n" +
                "  <table height='0' width=\"100%\" border=\"0\" cellspacing=\"0\" cellpadding=\"0\">\n<tr> \n<td>" + CreateTitle(str[3], style) + "         </td>\n</tr>\n</table>\n" +
                "<div style='width:100%'> \n" +
                "<table width='100%' border='0' cellpadding='0' cellspacing='0' class='mainBlackText' style='line-height:26px'> \n" +
                CreateContent(str[3], userid, userssdw, pass) +
                "</table> \n" +
                "</div> \n" +
                "  </td> \n" +
                "</tr> \n" +
                "  </table> \n" +
                "</td> \n";

            // Only the exact string "1" adds the 90-pixel shortcut column. Any other value,
            // including null, leaves the outer row with just the grid cell.
            if (kjcdxs == "1")
            {
                htmldata = htmldata +
                "<td width=90  valign=top class='mainTd3'> \n" +
                " <TABLE cellSpacing=0 cellPadding=0 width='100%' border=0> \n" +
                "   <TBODY> \n";
                //判断快捷菜单设置项是否有值，如无值，则退出该循环
                if (kjcdsz != string.Empty)
                {
                    //分解字符串kjcdsz
                    string[] strcdbh;
                    // Tokens are read in order and the first empty one ends the list. So
                    // "grrz;xgmm;" gives two shortcuts, and "grrz;;xgmm" gives only one.
                    strcdbh = kjcdsz.Split(';');
                    for (int i = 0; i < strcdbh.Length; i++)
                    {
                        if (strcdbh[i] == string.Empty)
                        {
                            break;
                        }

                        // Every non-empty token gets a spacer row and a 45-pixel cell, even when
                        // the switch below has no case for it. An unknown token therefore leaves a
                        // blank slot in the column.
                        htmldata = htmldata +
                        "   <TR><TD height=10>&nbsp;</TD></TR> \n" +
                        "   <TR> \n" +
                        "       <TD width='100%' height=45> \n" +
                        "           <TABLE height='100%' cellSpacing=0 cellPadding=0 width='100%'  border=0> \n" +
                        "            <TBODY> \n           " +
                        "            <TR> \n" +
                        "               <TD vAlign=bottom align=middle class='mainTd2'> \n";

                        // Matching is exact and case-sensitive. Each case writes an icon and
                        // caption linked into the MainFrame frame, and a token listed twice
                        // produces its shortcut twice.
                        switch (strcdbh[i])
                        {
                            case "grrz":
                                htmldata += "    <div><A href='../Grrz/Grrz.aspx'target='MainFrame'><IMG style='CURSOR: hand' alt=个人日志 src='images/mydiary.gif' align=absBottom  border=0></div><div>个人日志</div></A>  \n";
                                break;

                            case "jstx":
                                htmldata += "    <div><A href='../JSTX/JstxXx.aspx'target='MainFrame'><IMG style='CURSOR: hand' alt=即时通讯 src='images/myaddress.gif' align=absBottom  border=0></div><div>即时通讯</div></A> \n";
                                break;

                            case "sjdx":
                                htmldata += "    <div><A href='../DX/Sjdx.aspx'target='MainFrame'><IMG style='CURSOR: hand' alt=手机短信 src='images/myfolder.gif' align=absBottom  border=0></div><div>手机短信</div></A>  \n";
                                break;

                            case "zmsz":
                                htmldata += "    <div><A href='../StyleSetting/StyleSetting.aspx'target='MainFrame'><IMG style='CURSOR: hand' alt=桌面设置 src='images/myapply.gif' align=absBottom  border=0></div><div>桌面设置</div></A>  \n";
                                break;

                            case "xyj":
                                htmldata += "    <div><A href='../WebMail/index.aspx?PK=2'target='MainFrame'><IMG style='CURSOR: hand' alt=写新邮件 src='images/sendfile.gif' align=absBottom  border=0></div><div>写新邮件</div></A>  \n";
                                break;

                            case "rcap":
                                htmldata += "    <div><A href='../Rcap/Rcap.aspx'target='MainFrame'><IMG style='CURSOR: hand' alt=日程安排 src='images/myapply.gif' align=absBottom  border=0></div><div>日程安排</div></A>  \n";
                                break;
                            case "gzrz":
                                htmldata += "    <div><A href='../Gzrz/Gzrz.aspx'target='MainFrame'><IMG style='CURSOR: hand' alt=工作日志 src='images/mydiary.gif' align=absBottom  border=0></div><div>工作日志</div></A>  \n";
                                break;
                            case "xgmm":
                                htmldata += "    <div><A href='../Qxgl/AlterPassword.aspx'target='MainFrame'><IMG style='CURSOR: hand' alt=修改密码 src='images/scratchpad.gif' align=absBottom  border=0></div><div>修改密码</div></A>  \n";
                                break;
                        }

                        // Closes the inner table and cell opened before the switch, so every
                        // token, known or not, leaves balanced markup.
                        htmldata = htmldata +
                        "      </TD> \n    </TR> \n           " +
                        "</TBODY> \n       " +
                        "</TABLE> \n       " +
                        "</TD> \n   </TR> \n";
                    }

                }
                // Closes the shortcut column's table and cell. This also runs when kjcdsz is
                // empty, which gives an empty column.
                htmldata = htmldata +
                "    </TBODY> \n " +
                "</TABLE> \n " +
                "</td> \n";
            }


            // Closes the outer row and table begun at the top, after the optional shortcut cell.
            htmldata = htmldata + "</tr> \n" +
            "</table> \n" +
            " \n";

            //返回生成的HTML主页面
            return htmldata;
        }

        /// <summary>
        /// 生成模块Head
        /// </summary>
        private string BuildItemHead(string style, string item)
        {
            // Returns a single header row whose column widths sum to 100 percent for each code.
            // item_dbsy gets four columns (5+10+65+20), item_tzgg and item_xwxx get three
            // (5+15+80), and item_wdyj gets five (5+10+65+10+10).
            string itemhead = "";

            // The item codes are the item_ constants. Any other code returns an empty string.
            switch (item)
            {
                case item_dbsy:
                    itemhead = itemhead + "<tr> \n" +
                    "<td width='5%' align='center' class='mainTableHead'>序号</td> \n" +
                    "<td width='10%' align='center' class='mainTableHead'>分类</td> \n" +
                    "<td width='65%' align='center' class='mainTableHead'>待办事情</td> \n" +
                    "<td width='20%' align='center' class='mainTableHead'>日期</td> \n" +
                    "</tr> \n";
                    break;

                case item_tzgg:
                    itemhead = itemhead + "<tr> \n" +
                    "<td width='5%' align='center' class='mainTableHead'>序号</td> \n" +
                    "<td width='15%' align='center' class='mainTableHead'>分类</td> \n" +
                    "<td width='80%' align='center' class='mainTableHead'>标\u3000题</td> \n" +
                    "</tr> \n";
                    break;

                case item_xwxx:
                    itemhead = itemhead + "<tr> \n" +
                    "<td width='5%' align='center' class='mainTableHead'>序号</td> \n" +
                    "<td width='15%' align='center' class='mainTableHead'>分类</td> \n" +
                    "<td width='80%' align='center' class='mainTableHead'>新闻标题</td> \n" +
                    "</tr> \n";
                    break;

                case item_wdyj:
                    itemhead = itemhead + "<tr> \n" +
                    "<td width='5%' align='center' class='mainTableHead'>序号</td> \n" +
                    "<td width='10%' align='center' class='mainTableHead'>收信日期</td> \n" +
                    "<td width='65%' align='center' class='mainTableHead'>邮件主题</td> \n" +
                    "<td width='10%' align='center' class='mainTableHead'>发信人</td> \n" +
                    "<td width='10%' align='center' class='mainTableHead'>发信日期</td> \n" +
                    "</tr> \n";
                    break;
            }

            return itemhead;
        }

        /// <summary>
        /// 生成模块Link
        /// </summary>
        private string BuildItemLink(string style, string item)
        {
            // All four item codes get the same right-aligned bracketed link whose href is '#', so
            // it names no other page. An unknown code returns an empty string.
            string itemlink = "";

            switch (item)
            {
                case item_dbsy:
                    itemlink = itemlink + "<table width='99%' border='0' cellpadding='0' cellspacing='5' class='mainBlackText'> \n" +
                    "<tr> \n" +
                    "<td align='right'>[<a href='#' class='mainLinks'>更多&gt;&gt;</a>]</td> \n" +
                    "</tr> \n" +
                    "</table> \n";
                    break;

                case item_tzgg:
                    itemlink = itemlink + "<table width='99%' border='0' cellpadding='0' cellspacing='5' class='mainBlackText'> \n" +
                    "<tr> \n" +
                    "<td align='right'>[<a href='#' class='mainLinks'>更多&gt;&gt;</a>]</td> \n" +
                    "</tr> \n" +
                    "</table> \n";
                    break;

                case item_xwxx:
                    itemlink = itemlink + "<table width='99%' border='0' cellpadding='0' cellspacing='5' class='mainBlackText'> \n" +
                    "<tr> \n" +
                    "<td align='right'>[<a href='#' class='mainLinks'>更多&gt;&gt;</a>]</td> \n" +
                    "</tr> \n" +
                    "</table> \n";
                    break;

                case item_wdyj:
                    itemlink = itemlink + "<table width='99%' border='0' cellpadding='0' cellspacing='5' class='mainBlackText'> \n" +
                    "<tr> \n" +
                    "<td align='right'>[<a href='#' class='mainLinks'>更多&gt;&gt;</a>]</td> \n" +
                    "</tr> \n" +
                    "</table> \n";
                    break;
            }


            return itemlink;
        }

        /// <summary>
        /// 生成模块title
        /// </summary>
        private string BuildItemTitle(string style, string item, string itemtitle)
        {
            // The style values "1" through "6" all produce the same markup: a 10-pixel spacer row,
            // a row with an 18-pixel indent and the icon-plus-title cell, then a 4-pixel row whose
            // second cell has class topgradual1. Any other style, including null, falls to default
            // and returns an empty string, so the panel shows no heading.
            string itemtable = "";

            switch (style)
            {
                case "1":
                    itemtable = itemtable + "<TABLE style=\"WIDTH: 100%\" cellSpacing=\"0\" cellPadding=\"0\" border=\"0\"> \n" +
                    "<TR> \n" +
                    "<TD class=\"mainTd3\" noWrap height='10'></TD> \n" +
                    "<TD class=\"mainTd3\" noWrap height='10'></TD> \n" +
                    "</TR> \n" +
                    "<TR> \n" +
                    "<TD class=\"mainTd3\" noWrap width=\"18\"></TD> \n";

                    // The item code picks only the icon image. An unknown code leaves the middle
                    // row with just the indent cell and no title.
                    switch (item)
                    {
                        case item_dbsy:
                            itemtable = itemtable + "<TD class=\"mainTd3\" noWrap><IMG height=19 src='images/wait.gif'  align=absMiddle>" + itemtitle + "</TD> \n";
                            break;

                        case item_tzgg:
                            itemtable = itemtable + "<TD class=\"mainTd3\" noWrap><IMG height=19 src='images/board.gif'  align=absMiddle>" + itemtitle + "</TD> \n";
                            break;

                        case item_xwxx:
                            itemtable = itemtable + "<TD class=\"mainTd3\" noWrap><IMG height=19 src='images/news.gif'  align=absMiddle>" + itemtitle + "</TD> \n";
                            break;

                        case item_wdyj:
                            itemtable = itemtable + "<TD class=\"mainTd3\" noWrap><IMG height=19 src='images/mail.gif'  align=absMiddle>" + itemtitle + "</TD> \n";
                            break;
                    }
                    itemtable = itemtable + "</TR> \n" +
                    "<TR> \n" +
                    "<TD class=\"mainTd3\" noWrap height='4'></TD> \n" +
                    "<TD class=\"topgradual1\" noWrap height='4'></TD> \n" +
                    "</TR> \n" +
                    "</TABLE> \n";
                    break;

                #region
                // Styles "2" to "6" repeat case "1" line for line. A change to the heading layout
                // has to be made in all six branches for the styles to stay alike.
                case "2":
                    itemtable = itemtable +
                    "<TABLE style=\"WIDTH: 100%\" cellSpacing=\"0\" cellPadding=\"0\" border=\"0\"> \n" +
                    "<TR> \n" +
                    "<TD class=\"mainTd3\" noWrap height='10'></TD> \n" +
                    "<TD class=\"mainTd3\" noWrap height='10'></TD> \n" +
                    "</TR> \n" +
                    "<TR> \n" +
                    "<TD class=\"mainTd3\" noWrap width=\"18\"></TD> \n";
                    switch (item)
                    {
                        case item_dbsy:
                            itemtable = itemtable + "<TD class=\"mainTd3\" noWrap><IMG height=19 src='images/wait.gif'  align=absMiddle>" + itemtitle + "</TD> \n";
                            break;

                        case item_tzgg:
                            itemtable = itemtable + "<TD class=\"mainTd3\" noWrap><IMG height=19 src='images/board.gif'  align=absMiddle>" + itemtitle + "</TD> \n";
                            break;

                        case item_xwxx:
                            itemtable = itemtable + "<TD class=\"mainTd3\" noWrap><IMG height=19 src='images/news.gif'  align=absMiddle>" + itemtitle + "</TD> \n";
                            break;

                        case item_wdyj:
                            itemtable = itemtable + "<TD class=\"mainTd3\" noWrap><IMG height=19 src='images/mail.gif'  align=absMiddle>" + itemtitle + "</TD> \n";

                            break;
                    }
                    itemtable = itemtable +
                    "</TR> \n" +
                    "<TR> \n" +
                    "<TD class=\"mainTd3\" noWrap height='4'></TD> \n" +
                    "<TD class=\"topgradual1\" noWrap height='4'></TD> \n" +
                    "</TR> \n" +
                    "</TABLE> \n";
                    break;

                case "3":
                    itemtable = itemtable +
                    "<TABLE style=\"WIDTH: 100%\" cellSpacing=\"0\" cellPadding=\"0\" border=\"0\"> \n" +
                    "<TR> \n" +
                    "<TD class=\"mainTd3\" noWrap height='10'></TD> \n" +
                    "<TD class=\"mainTd3\" noWrap height='10'></TD> \n" +
                    "</TR> \n" +
                    "<TR> \n" +
                    "<TD class=\"mainTd3\" noWrap width=\"18\"></TD> \n";
                    switch (item)
                    {
                        case item_dbsy:
                            itemtable = itemtable + "<TD class=\"mainTd3\" noWrap><IMG height=19 src='images/wait.gif'  align=absMiddle>" + itemtitle + "</TD> \n";
                            break;

                        case item_tzgg:
                            itemtable = itemtable + "<TD class=\"mainTd3\" noWrap><IMG height=19 src='images/board.gif'  align=absMiddle>" + itemtitle + "</TD> \n";
                            break;

                        case item_xwxx:
                            itemtable = itemtable + "<TD class=\"mainTd3\" noWrap><IMG height=19 src='images/news.gif'  align=absMiddle>" + itemtitle + "</TD> \n";
                            break;

                        case item_wdyj:
                            itemtable = itemtable + "<TD class=\"mainTd3\" noWrap><IMG height=19 src='images/mail.gif'  align=absMiddle>" + itemtitle + "</TD> \n";

                            break;
                    }
                    itemtable = itemtable +
                    "</TR> \n" +
                    "<TR> \n" +
                    "<TD class=\"mainTd3\" noWrap height='4'></TD> \n" +
                    "<TD class=\"topgradual1\" noWrap height='4'></TD> \n" +
                    "</TR> \n" +
                    "</TABLE> \n";
                    break;

                case "4":
                    itemtable = itemtable +
                    "<TABLE style=\"WIDTH: 100%\" cellSpacing=\"0\" cellPadding=\"0\" border=\"0\"> \n" +
                    "<TR> \n" +
                    "<TD class=\"mainTd3\" noWrap height='10'></TD> \n" +
                    "<TD class=\"mainTd3\" noWrap height='10'></TD> \n" +
                    "</TR> \n" +
                    "<TR> \n" +
                    "<TD class=\"mainTd3\" noWrap width=\"18\"></TD> \n";
                    switch (item)
                    {
                        case item_dbsy:
                            itemtable = itemtable + "<TD class=\"mainTd3\" noWrap><IMG height=19 src='images/wait.gif'  align=absMiddle>" + itemtitle + "</TD> \n";
                            break;

                        case item_tzgg:
                            itemtable = itemtable + "<TD class=\"mainTd3\" noWrap><IMG height=19 src='images/board.gif'  align=absMiddle>" + itemtitle + "</TD> \n";
                            break;

                        case item_xwxx:
                            itemtable = itemtable + "<TD class=\"mainTd3\" noWrap><IMG height=19 src='images/news.gif'  align=absMiddle>" + itemtitle + "</TD> \n";
                            break;

                        case item_wdyj:
                            itemtable = itemtable + "<TD class=\"mainTd3\" noWrap><IMG height=19 src='images/mail.gif'  align=absMiddle>" + itemtitle + "</TD> \n";

                            break;
                    }
                    itemtable = itemtable +
                    "</TR> \n" +
                    "<TR> \n" +
                    "<TD class=\"mainTd3\" noWrap height='4'></TD> \n" +
                    "<TD class=\"topgradual1\" noWrap height='4'></TD> \n" +
                    "</TR> \n" +
                    "</TABLE> \n";
                    break;

                case "5":
                    itemtable = itemtable +
                    "<TABLE style=\"WIDTH: 100%\" cellSpacing=\"0\" cellPadding=\"0\" border=\"0\"> \n" +
                    "<TR> \n" +
                    "<TD class=\"mainTd3\" noWrap height='10'></TD> \n" +
                    "<TD class=\"mainTd3\" noWrap height='10'></TD> \n" +
                    "</TR> \n" +
                    "<TR> \n" +
                    "<TD class=\"mainTd3\" noWrap width=\"18\"></TD> \n";
                    switch (item)
                    {
                        case item_dbsy:
                            itemtable = itemtable + "<TD class=\"mainTd3\" noWrap><IMG height=19 src='images/wait.gif'  align=absMiddle>" + itemtitle + "</TD> \n";
                            break;

                        case item_tzgg:
                            itemtable = itemtable + "<TD class=\"mainTd3\" noWrap><IMG height=19 src='images/board.gif'  align=absMiddle>" + itemtitle + "</TD> \n";
                            break;

                        case item_xwxx:
                            itemtable = itemtable + "<TD class=\"mainTd3\" noWrap><IMG height=19 src='images/news.gif'  align=absMiddle>" + itemtitle + "</TD> \n";
                            break;

                        case item_wdyj:
                            itemtable = itemtable + "<TD class=\"mainTd3\" noWrap><IMG height=19 src='images/mail.gif'  align=absMiddle>" + itemtitle + "</TD> \n";

                            break;
                    }
                    itemtable = itemtable +
                    "</TR> \n" +
                    "<TR> \n" +
                    "<TD class=\"mainTd3\" noWrap height='4'></TD> \n" +
                    "<TD class=\"topgradual1\" noWrap height='4'></TD> \n" +
                    "</TR> \n" +
                    "</TABLE> \n";
                    break;

                case "6":
                    itemtable = itemtable +
                    "<TABLE style=\"WIDTH: 100%\" cellSpacing=\"0\" cellPadding=\"0\" border=\"0\"> \n" +
                    "<TR> \n" +
                    "<TD class=\"mainTd3\" noWrap height='10'></TD> \n" +
                    "<TD class=\"mainTd3\" noWrap height='10'></TD> \n" +
                    "</TR> \n" +
                    "<TR> \n" +
                    "<TD class=\"mainTd3\" noWrap width=\"18\"></TD> \n";
                    switch (item)
                    {
                        case item_dbsy:
                            itemtable = itemtable + "<TD class=\"mainTd3\" noWrap><IMG height=19 src='images/wait.gif'  align=absMiddle>" + itemtitle + "</TD> \n";
                            break;

                        case item_tzgg:
                            itemtable = itemtable + "<TD class=\"mainTd3\" noWrap><IMG height=19 src='images/board.gif'  align=absMiddle>" + itemtitle + "</TD> \n";
                            break;

                        case item_xwxx:
                            itemtable = itemtable + "<TD class=\"mainTd3\" noWrap><IMG height=19 src='images/news.gif'  align=absMiddle>" + itemtitle + "</TD> \n";
                            break;

                        case item_wdyj:
                            itemtable = itemtable + "<TD class=\"mainTd3\" noWrap><IMG height=19 src='images/mail.gif'  align=absMiddle>" + itemtitle + "</TD> \n";

                            break;
                    }
                    itemtable = itemtable +
                    "</TR> \n" +
                    "<TR> \n" +
                    "<TD class=\"mainTd3\" noWrap height='4'></TD> \n" +
                    "<TD class=\"topgradual1\" noWrap height='4'></TD> \n" +
                    "</TR> \n" +
                    "</TABLE> \n";
                    break;
                #endregion
                // Reached for any style outside "1" to "6"; itemtable stays empty and the caller
                // inserts nothing.
                default:
                    break;
            }

            return itemtable;
        }

        /// <summary>
        /// This maps a zmxxsz entry to the rows of its panel. The entry tokens differ from the
        /// item_ codes that CreateTitle passes on.
        /// </summary>
        private string CreateContent(string item, string userid, string userssdw, string pass)
        {
            // Tokens are matched exactly. An unknown token returns an empty string, which leaves
            // the panel's body table with no rows and no placeholder padding.
            string allcontent = "";
            switch (item)
            {
                case "dbsy":
                    allcontent = allcontent + DbsyContent(userid);
                    break;

                case "tzgg":
                    // Only this panel receives userssdw, which its query matches against a unit
                    // list.
                    allcontent = allcontent + DzggContent(userid, userssdw);
                    break;

                case "xw":
                    allcontent = allcontent + XwxxContent(userid);
                    break;

                case "dzyj":
                    // WdyjContent returns an empty string, so a dzyj panel has a heading but an
                    // empty body.
                    allcontent = allcontent + WdyjContent(userid, pass);
                    break;
            }

            return allcontent;
        }

        /// <summary>
        /// Turns a zmxxsz token into its item code and heading text, then builds the heading with
        /// BuildItemTitle in the given style. The tokens are the same four that CreateContent
        /// accepts, and any other token returns an empty string.
        /// </summary>
        private string CreateTitle(string item, string style)
        {
            string alltitle = "";
            // The style string is passed through unchanged, so it must be "1" to "6" for any token
            // to get a heading.
            switch (item)
            {
                case "dbsy":
                    alltitle = alltitle + BuildItemTitle(style, item_dbsy, title_dbsy);
                    break;

                case "tzgg":
                    alltitle = alltitle + BuildItemTitle(style, item_tzgg, title_tzgg);
                    break;

                case "xw":
                    alltitle = alltitle + BuildItemTitle(style, item_xwxx, title_xwxx);
                    break;

                case "dzyj":
                    alltitle = alltitle + BuildItemTitle(style, item_wdyj, title_wdyj);
                    break;
            }

            return alltitle;
        }



        /// <summary>
        /// 构建待办事宜栏
        /// </summary>
        private string DbsyContent(string userid)
        {
            string alldbsy = "";
            // rownum is the display number of the first row. After the loop it becomes 1 plus the
            // number of fetched rows, and that value drives the padding.
            int rownum = 1;
            int ileaverownum;
            string tmprq;
            string rqrq;

            try
            {

                // The finally block closes the connection on the normal return as well as when the
                // query or a date parse throws.
                OpenDatabase();

                // Fetches one row more than the panel shows, so getting maxrowcount + 1 rows back
                // tells the code there is more to see. convert(varchar(10), ..., 120) turns both
                // the start date and today into yyyy-mm-dd text, so an entry starting later today
                // still counts. Only userid is a parameter; the row limit is an int concatenated
                // into the text.
                sqlSelectCommand1.CommandText = "select TOP " + (maxrowcount + 1) + "  ID,RCZT AS BT,'个人日程' AS LB,KSRQ AS RQ1,JSRQ AS RQ2 from RCAP where DQZT = 1 AND LRR = @userid AND convert(varchar(10),KSRQ,120) <= convert(varchar(10),GETDATE(),120) ";
                // sqlSelectCommand1 is shared by all the query methods, so parameters left by an
                // earlier panel are removed before @userid is added. A null userid is sent as an
                // empty string.
                sqlSelectCommand1.Parameters.Clear();
                sqlSelectCommand1.Parameters.AddWithValue("@userid", userid ?? string.Empty);
                MainDesktopData ds = new MainDesktopData();
                sqlDataAdapter1.Fill(ds);

                //生成表体内容
                for (int i = 0; i < ds.Rows.Count; i++)
                {
                    // ileaverownum is the 1-based number printed before each entry.
                    ileaverownum = rownum + i;
                    alldbsy = alldbsy +
                    "<tr> \n" +
                    "<td class='mainTd3' width='18'></td> \n";

                    // DBNull's string form is an empty string, so this treats both a database null
                    // and an empty value as no date. Anything else goes through DateTime.Parse,
                    // which throws on text it cannot read, and is reformatted as yyyy-MM-dd.
                    if (ds.Rows[i]["RQ1"].ToString() == System.DBNull.Value.ToString())
                        tmprq = "";
                    else
                        tmprq = System.DateTime.Parse(ds.Rows[i]["RQ1"].ToString()).ToString("yyyy-MM-dd");
                    if (ds.Rows[i]["RQ2"].ToString() == System.DBNull.Value.ToString())
                        rqrq = "";
                    else
                        rqrq = System.DateTime.Parse(ds.Rows[i]["RQ2"].ToString()).ToString("yyyy-MM-dd");

                    string rq;
                    // The range text is start, the separator 至, then end. If only one end is known
                    // the other side is blank, and if neither is known the brackets stay empty.
                    if (tmprq == string.Empty && rqrq == string.Empty)
                        rq = "";
                    else
                        rq = tmprq + "至" + rqrq;
                    // The ID is URL-encoded into the query string and the title BT is
                    // HTML-encoded; the row number and date text are inserted as built. The link
                    // opens in a new window.
                    alldbsy = alldbsy + "<td class='mainTd'>&nbsp;" + ileaverownum + "、<a href='../RCAP/RcapCk2.aspx?id=" + HttpUtility.UrlEncode(ds.Rows[i]["ID"].ToString()) + "'  target=\"_blank\" class='mainList'>" + HttpUtility.HtmlEncode(ds.Rows[i]["BT"].ToString()) + "</a>[" + rq + "]</td> \n" +
                       "</tr> \n";

                    // Worked with maxrowcount 8 (TOP 9): if 9 rows came back, the loop stops after
                    // the 7th row, so the more link below becomes the 8th line. If exactly 8 came
                    // back it stops after the 8th, which is the last row anyway; with fewer rows
                    // the loop simply runs out.
                    if ((rownum + ds.Rows.Count > maxrowcount + 1 && ileaverownum == maxrowcount - 1) || (rownum + ds.Rows.Count == maxrowcount + 1 && ileaverownum == maxrowcount))
                    {
                        break;
                    }
                }

                // True only when more rows came back than maxrowcount, which is 9 or more at the
                // default. This panel's link uses id=0 on moreinformation.aspx.
                if (rownum + ds.Rows.Count > maxrowcount + 1)
                {
                    alldbsy = alldbsy + "<tr> \n" +
                    "<td class='mainTd3' width='18'></td> \n" +
                    "<td class='mainTd' align='right' height=24><a href='moreinformation.aspx?id=0'  target=\"_blank\" class='mainList'>更多信息......</a></td> \n" +
                    "</tr> \n";
                }

                // From here rownum is 1 plus the fetched count, not the number of lines actually
                // drawn.
                rownum = rownum + ds.Rows.Count;

                //如果体内容不足八行则补足
                if (rownum < maxrowcount + 1)
                {
                    // Pads with placeholder rows up to maxrowcount. With 8 and 5 fetched rows,
                    // rownum is 6, so 8 - 6 + 1 = 3 placeholders are added. Every panel thus ends
                    // up the same height whether it shows entries, the more link or blanks, and no
                    // fetched rows gives eight placeholders.
                    int filleverownum = maxrowcount - rownum + 1;
                    for (int j = 0; j < filleverownum; j++)
                    {
                        alldbsy = alldbsy + "<tr> \n" +
                        "<td class='mainTd3' width='18'></td> \n" +
                        "<td class='mainTd'><IMG src='images/point.gif' width=20 height=24 align=absMiddle></td> \n" +
                        "</tr> \n";

                    }
                }
                return alldbsy;
            }
            catch
            {
                // Rethrows the exception unchanged, so the caller sees the original error after
                // the finally block has closed the connection.
                throw;
            }
            finally
            {
                CloseDatabase();
            }

        }

        /// <summary>
        /// 构建通知公告栏
        /// </summary>
        private string DzggContent(string userid, string userssdw)
        {
            string alldzgg = "";
            int rownum = 1;
            int ileaverownum;
            string tmprq;

            try
            {



                // Same open, query, close pattern as DbsyContent, with CloseDatabase in the
                // finally block.
                OpenDatabase();

                // UNION merges two approved (SHZT '1') sets and drops duplicate rows. One set is
                // entries with TZFW '0', joined to TZGGQX with *=; the other is entries whose
                // TZGGQX row names the user or the unit. An entry is kept while tomorrow's date is
                // not after FBSJ plus XSTS days, compared as yyyy-mm-dd text: published on day D
                // with XSTS 3, it shows through day D+2. Each half has its own TOP maxrowcount +
                // 1, so the union can return more rows than that.
                sqlSelectCommand1.CommandText =
                    "select TOP " + (maxrowcount + 1) + "  A.ID,A.BT AS BT,'通知公告' AS LB,A.FBSJ AS RQ1 from TZGG A,TZGGQX B where A.ID *= B.TZGGBH  AND A.TZFW = '0' AND A.SHZT = '1' AND convert(char(10),getdate()+1,120) <= convert(char(10),FBSJ+XSTS,120) " +
                    " union select TOP " + (maxrowcount + 1) + "  A.ID,A.BT AS BT,'通知公告' AS LB,A.FBSJ AS RQ1 from TZGG A,TZGGQX B where A.ID = B.TZGGBH AND A.SHZT = '1' AND convert(char(10),getdate()+1,120) <= convert(char(10),FBSJ+XSTS,120)" +
                    " AND ( CHARINDEX(';' + @userid + ';',rybh)<>0 or  CHARINDEX(';' + @userssdw + ';',bmbh)<>0 )";
                // Clears parameters left on the shared command by a previous panel before both
                // names are added again.
                sqlSelectCommand1.Parameters.Clear();
                // Each value is searched as ';' + value + ';' inside rybh or bmbh, so it matches
                // only as a whole semicolon-delimited element: ';12;' is found in ';5;12;' but not
                // in ';123;'. An element at either end of a stored list is found only if that list
                // also begins or ends with ';'. Null values are sent as empty strings.
                sqlSelectCommand1.Parameters.AddWithValue("@userid", userid ?? string.Empty);
                sqlSelectCommand1.Parameters.AddWithValue("@userssdw", userssdw ?? string.Empty);




                MainDesktopData ds = new MainDesktopData();
                sqlDataAdapter1.Fill(ds);

                //生成表体内容
                for (int i = 0; i < ds.Rows.Count; i++)
                {
                    ileaverownum = rownum + i;
                    alldzgg = alldzgg +
                    "<tr> \n" +
                    "<td class='mainTd3' width='18'></td> \n";

                    if (ds.Rows[i]["RQ1"].ToString() == System.DBNull.Value.ToString())
                        tmprq = "";
                    else
                        tmprq = System.DateTime.Parse(ds.Rows[i]["RQ1"].ToString()).ToString("yyyy-MM-dd");

                    // Encoded like the rows in DbsyContent, but the brackets hold only the publish
                    // date, and the link goes to Tzggck.aspx in a new window.
                    alldzgg = alldzgg + "<td class='mainTd'>&nbsp;" + ileaverownum + "、<a href='../TZGG/Tzggck.aspx?id=" + HttpUtility.UrlEncode(ds.Rows[i]["ID"].ToString()) + "'  target=\"_blank\" class='mainList'>" + HttpUtility.HtmlEncode(ds.Rows[i]["BT"].ToString()) + "</a>[" + tmprq + "]</td> \n" +
                       "</tr> \n";
                    // Same cutoff as in DbsyContent. When the union returns far more than
                    // maxrowcount + 1 rows, the first condition still applies and the loop stops
                    // after maxrowcount - 1 entries; for example, with 15 rows and a maxrowcount
                    // of 8 it stops after 7.
                    if ((rownum + ds.Rows.Count > maxrowcount + 1 && ileaverownum == maxrowcount - 1) || (rownum + ds.Rows.Count == maxrowcount + 1 && ileaverownum == maxrowcount))
                    {
                        break;
                    }
                }

                // This panel's link uses id=1 on moreinformation.aspx.
                if (rownum + ds.Rows.Count > maxrowcount + 1)
                {
                    alldzgg = alldzgg + "<tr> \n" +
                    "<td class='mainTd3' width='18'></td> \n" +
                    "<td class='mainTd' align='right' height=24><a href='moreinformation.aspx?id=1'  target=\"_blank\" class='mainList'>更多通知......</a></td> \n" +
                    "</tr> \n";
                }
                rownum = rownum + ds.Rows.Count;

                //如果体内容不足八行则补足
                if (rownum < maxrowcount + 1)
                {
                    // Pads up to maxrowcount exactly as in DbsyContent.
                    int filleverownum = maxrowcount - rownum + 1;
                    for (int j = 0; j < filleverownum; j++)
                    {
                        alldzgg = alldzgg + "<tr> \n" +
                        "<td class='mainTd3' width='18'></td> \n" +
                        "<td class='mainTd'><IMG src='images/point.gif' width=20 height=24 align=absMiddle></td> \n" +
                        "</tr> \n";

                    }
                }
                return alldzgg;
            }
            catch
            {
                throw;
            }
            finally
            {
                CloseDatabase();
            }

        }

        /// <summary>
        /// 构建我的邮件
        /// </summary>
        private string WdyjContent(string userid, string pass)
        {
            // Returns an empty string for any input without opening the database, so the dzyj
            // panel body is an empty table with no placeholder rows.
            return "";

        }

        /// <summary>
        /// 构建新闻栏
        /// </summary>
        private string XwxxContent(string userid)
        {
            string allxwxx = "";
            int rownum = 1;
            int ileaverownum;
            string tmprq;
            string clickcount;

            try
            {

                OpenDatabase();

                // Takes SHJB = 1 entries newest first by fbsj, with TOP maxrowcount + 1 so the
                // extra row signals more. The query has no parameters and no condition on the
                // caller, so every user sees the same list.
                sqlSelectCommand1.CommandText = "select TOP " + (maxrowcount + 1) + " XXBH AS ID,XXBT AS BT,'新闻' AS LB,FBSJ AS RQ1,XXDJCS AS CD from XWGL where SHJB = 1 order by fbsj desc ";


                MainDesktopData ds = new MainDesktopData();
                // Rows are read below by the aliases ID, BT, RQ1 and CD.
                sqlDataAdapter1.Fill(ds);

                //生成表体内容
                for (int i = 0; i < ds.Rows.Count; i++)
                {
                    ileaverownum = rownum + i;
                    allxwxx = allxwxx +
                    "<tr> \n" +
                    "<td class='mainTd3' width='18'></td> \n";

                    if (ds.Rows[i]["RQ1"].ToString() == System.DBNull.Value.ToString())
                        tmprq = "";
                    else
                        tmprq = System.DateTime.Parse(ds.Rows[i]["RQ1"].ToString()).ToString("yyyy-MM-dd");

                    // A null click count, or an empty one since DBNull prints as empty, is shown
                    // as 0.
                    if (ds.Rows[i]["CD"].ToString() == System.DBNull.Value.ToString())
                        clickcount = "0";
                    else
                        clickcount = ds.Rows[i]["CD"].ToString();

                    // The click count is added after the date and HTML-encoded like the title, and
                    // the ID is URL-encoded into the Xwglck.aspx link.
                    allxwxx = allxwxx + "<td class='mainTd'>&nbsp;" + ileaverownum + "、<a href='../XWGL/Xwglck.aspx?id=" + HttpUtility.UrlEncode(ds.Rows[i]["ID"].ToString()) + "'  target=\"_blank\" class='mainList'>" + HttpUtility.HtmlEncode(ds.Rows[i]["BT"].ToString()) + "</a>[" + tmprq + "]&nbsp;点击" + HttpUtility.HtmlEncode(clickcount) + "次</td> \n" +
                       "</tr> \n";

                    // Same cutoff as the other panels: with maxrowcount 8 and 9 rows fetched,
                    // seven news rows are drawn before the more link.
                    if ((rownum + ds.Rows.Count > maxrowcount + 1 && ileaverownum == maxrowcount - 1) || (rownum + ds.Rows.Count == maxrowcount + 1 && ileaverownum == maxrowcount))
                    {
                        break;
                    }
                }

                // This panel's link uses id=2 on moreinformation.aspx.
                if (rownum + ds.Rows.Count > maxrowcount + 1)
                {
                    allxwxx = allxwxx + "<tr> \n" +
                    "<td class='mainTd3' width='18'></td> \n" +
                    "<td class='mainTd' align='right' height=24><a href='moreinformation.aspx?id=2'  target=\"_blank\" class='mainList'>更多新闻......</a></td> \n" +
                    "</tr> \n";
                }
                rownum = rownum + ds.Rows.Count;

                //如果体内容不足八行则补足
                if (rownum < maxrowcount + 1)
                {
                    // Pads to maxrowcount as in the other panels, so an empty result gives eight
                    // placeholder rows at the default size.
                    int filleverownum = maxrowcount - rownum + 1;
                    for (int j = 0; j < filleverownum; j++)
                    {
                        allxwxx = allxwxx + "<tr> \n" +
                        "<td class='mainTd3' width='18'></td> \n" +
                        "<td class='mainTd'><IMG src='images/point.gif' width=20 height=24 align=absMiddle></td> \n" +
                        "</tr> \n";
                    }
                }
                return allxwxx;
            }
            catch
            {
                throw;
            }
            finally
            {
                // Runs after the return value is computed or after the rethrow, so the connection
                // is closed on both paths.
                CloseDatabase();
            }

        }





        #endregion






    }
}
