using System;
using System.Text.RegularExpressions;
using System.Web;
using jallaria.BLL;
using jallaria.Model;
using System.IO;
using System.Text;




namespace jallaria.Web.UI
{
    /// <summary>
    /// Renders an HTML template by expanding its {…} labels against site settings and the database.
    /// </summary>
    public class Template : BasePage
    {
        #region get template
        public string GetTemplate(string strPage)
        {
           string strhtml = "";
            // The key must have a '|' after its second character. The first part must decrypt to
            // exactly the request host and the second to a date that has not yet passed. Otherwise
            // a fetched notice page is returned instead, with its placeholder address rewritten to
            // the current host.
            string mysqstr = webset.SecKey;

            string hosturl = System.Web.HttpContext.Current.Request.Url.Host;

            string strurl = "http://www.license-server.example";
           

            if (mysqstr != null)
            {
                if (mysqstr.IndexOf("|") > 1)
                {
                    string[] key = mysqstr.Split('|');

                    if (jallaria.Common.DESEncrypt.Decrypt(key[0]) != hosturl)
                    {
                        strhtml = jallaria.Common.GetHttp.GetHttpData(strurl + "/KeyMsg/w.html").Replace("http://www.xxx.net/", hosturl);
                        return strhtml;
                    }
                    // An unparsable date throws here and is not caught in this method.
                    if (DateTime.Parse(jallaria.Common.DESEncrypt.Decrypt(key[1])) < DateTime.Now)
                    {
                        strhtml = jallaria.Common.GetHttp.GetHttpData(strurl + "/KeyMsg/g.html").Replace("http://www.xxx.net/", hosturl);
                        return strhtml;
                    }
                   
                  

                }
                else
                {
                    strhtml = jallaria.Common.GetHttp.GetHttpData(strurl + "/KeyMsg/w.html").Replace("http://www.xxx.net/", hosturl);
                    return strhtml;
                }
            }
            else
            {

                strhtml = jallaria.Common.GetHttp.GetHttpData(strurl + "/KeyMsg/w.html").Replace("http://www.xxx.net/", hosturl);
                return strhtml;
            }
            strhtml = "页面生成出错";
            // For example, page "index" resolves to Templates/{TemplateName}/index.html under the
            // application base directory.
            string strTemPath = "Templates/" + webset.TemplateName + "/" + strPage + ".html";
            string TemFilePath = AppDomain.CurrentDomain.BaseDirectory.ToString() + strTemPath;
            strhtml = GetTemStr(TemFilePath);

            return strhtml;
        }
        #endregion

        private string GetTemStr(string Path)
        {
            string strErr = "";
            try
            {
                // Reads with the system's default ANSI code page, not UTF-8.
                using (StreamReader sr = new StreamReader(Path, Encoding.Default))
                {
                    StringBuilder sb = new StringBuilder();
                    sb.Append(sr.ReadToEnd());
                    sr.Close();
                    strErr = Hope_htmlAll(sb.ToString());

                }
            }
            catch (Exception err)
            {
                // Any read or render failure returns the exception message as the page text.
                return err.Message;
            }
            return strErr;
        }
      
        private string Hope_htmlAll(string str)
        {

            string temp = str;

            Regex[] reg = new Regex[6];

            RegexOptions options = RegexOptions.IgnoreCase | RegexOptions.Singleline;

            // Matches labels with two letters from W/S then S/Y, such as SY_ and WS_. Those are
            // expanded last, after all other kinds.
            reg[0] = new Regex("{[WS][SY]_\\w+}", options);
            reg[1] = new Regex("{PB_\\w+([\\(]+(\\b[,0-9]+\\b)?[\\)]+)?}", options);
            reg[2] = new Regex("{PR_\\w+([\\(]+(\\b[,0-9]+\\b)?[\\)]+)?}", options);
            reg[3] = new Regex("../../../", options);
            reg[4] = new Regex("{INCLUDE_\\w+.html}", options);
            reg[5] = new Regex("{PRC_\\w+([\\(]+(\\b[,0-9]+\\b)?[\\)]+)?}", options);



            // Each label kind is collected into one '|'-terminated string. After splitting, the
            // last element is always empty, so the loops stop at Length - 1. A label that occurs
            // twice is listed twice, but the first Replace already covers every occurrence.
            string strinclude = "";
            // Includes are expanded first. Each included file is rendered completely by its own
            // GetTemplate call before the outer labels are processed. An include that leads back
            // to itself keeps recursing.
            foreach (Match match in reg[4].Matches(temp))
            {
                strinclude = strinclude + match.Value + "|";
            }
            if (strinclude != "")
            {
                //把 {INCLUDE_top.html}| {INCLUDE_top.html}分开成一条数组
                string[] inclist = strinclude.Split('|');
                for (int i = 0; i < inclist.Length - 1; i++)
                {
                    //替换页面的String点
                    temp = temp.Replace(inclist[i], GetTemplate(inclist[i].Substring(9, inclist[i].Length - 9 - 6)));

                }
            }
            string strfun = "";
            foreach (Match match in reg[1].Matches(temp))
            {
                strfun = strfun + match.Value + "|";
            }
            if (strfun != "")
            {
                temp = PBFunction(temp, strfun);

            }
            string strlev = "";
            foreach (Match match in reg[2].Matches(temp))
            {
                strlev = strlev + match.Value + "|";
            }
            if (strlev != "")
            {
                temp = PRFunction(temp, strlev);
            }

            string strrc = "";
            foreach (Match match in reg[5].Matches(temp))
            {
                strrc = strrc + match.Value + "|";
            }
            if (strrc != "")
            {
                temp = PRCFunction(temp, strrc);
            }

            string strin = "";
            foreach (Match match in reg[0].Matches(temp))
            {
                strin = strin + match.Groups[0].ToString() + "|";
            }

            string[] sttin = strin.Split('|');
            for (int i = 0; i < sttin.Length - 1; i++)
            {

                // Braces are stripped before lookup, so the database is searched by the bare name.
                temp = temp.Replace(sttin[i], eval(staticTitle(sttin[i].ToString())));

            }



            return temp;
        }
        #region eval
        private string eval(string str)
        {
            string eval = "";
            jallaria.Model.SystemLable Temp;
            jallaria.BLL.SystemLable sl = new jallaria.BLL.SystemLable();
            try
            {
                // WS_ labels render as empty text. Other matching prefixes leave eval empty too.
                switch (str.Substring(0, 3).ToUpper())
                {
                    case "WS_":
                        eval = "";
                        break;
                    case "SY_":
                        Temp = sl.GetModelByName(str);
                        if (Temp == null)
                        {
                            // A missing SY_ label renders as its own text in braces, because the
                            // exception message becomes the output.
                            throw new Exception("{" + str + "}");
                        }
                        eval = SYFunction(Temp);
                        break;

                }
            }
            catch (Exception err)
            {
                eval = err.Message.ToString();

            }
            return eval;
        }
        private string SYFunction(jallaria.Model.SystemLable Temp)
        {
            string strinfo = "";
            LableReplace lr = new LableReplace();
            switch (Temp.Title.ToString().ToUpper())
            {

                case "SY_NEWSLIST_STR":
                    strinfo = lr.SY_NewsList_Str(Temp);
                    break;
                case "SY_NEWSLIST":
                    strinfo = lr.SY_NewsList(Temp);
                    break;
                case "SY_NEWSINFO":
                    strinfo = lr.DIY_NewsInfo(Temp);
                    break;
                case "SY_CONTENTS_STR":
                    strinfo = lr.DIY_Contents_Str(Temp);
                    break;
                case "SY_CONTENTSINFO":
                    strinfo = lr.DIY_ContentsInfo(Temp);
                    break;
                case "SY_PRODUCTSLIST_STR":
                    strinfo = lr.SY_ProductList_Str(Temp);
                    break;
                case "SY_PRODUCTSINFO":
                    strinfo = lr.SY_ProductInfo(Temp);
                    break;
                case "SY_PRODUCTSLIST":
                    strinfo = lr.SY_ProductList(Temp);
                    break;
                default:
                    // Unknown titles render this fixed message in place of the label.
                    strinfo = "不存在此类型标签";
                    break;
            }

            return strinfo;

        }
        #endregion

        #region Pb replace
        private string PBFunction(string strinfo, string str)
        {
            string[] PB;
            PB = str.Split('|');
            for (int i = 0; i < PB.Length - 1; i++)
            {
                try
                {
                    // The whole token, braces included, is compared case-insensitively.
                    switch (PB[i].ToUpper())
                    {
                        //读取网站信息
                        case "{PB_WEBNAME}":
                            strinfo = strinfo.Replace(PB[i].ToString(), webset.WebName);
                            break;
                        case "{PB_WEBCOPYRIGHT}":
                            strinfo = strinfo.Replace(PB[i].ToString(), webset.WebCopyright);
                            break;
                        case "{PB_WEBLOGO}":
                            strinfo = strinfo.Replace(PB[i].ToString(), webset.WebLogo);
                            break;
                        case "{PB_WEBTEL}":
                            strinfo = strinfo.Replace(PB[i].ToString(), webset.WebTel);
                            break;
                        case "{PB_WEBFAX}":
                            strinfo = strinfo.Replace(PB[i].ToString(), webset.WebFax);
                            break;
                        case "{PB_WEBADDRESS}":
                            strinfo = strinfo.Replace(PB[i].ToString(), webset.WebAddress);
                            break;
                        case "{PB_WEBKEYWORDS}":
                            strinfo = strinfo.Replace(PB[i].ToString(), webset.WebKeywords);
                            break;
                        case "{PB_WEBDESCRIPTION}":
                            strinfo = strinfo.Replace(PB[i].ToString(), webset.WebDescription);
                            break;
                        case "{PB_NAVMENU}":
                            strinfo = strinfo.Replace(PB[i].ToString(), new LableReplace().NavMenu());
                            break;
                        case "{PB_CLASSMENU}":
                            strinfo = strinfo.Replace(PB[i].ToString(), new LableReplace().ClassMenu(0, "Products"));
                            break;
                        case "{PB_NAVBYCID}":
                            strinfo = strinfo.Replace(PB[i].ToString(), new LableReplace().GetSite("Channel"));
                            break;
                        case "{PB_NAVBYNID}":
                            strinfo = strinfo.Replace(PB[i].ToString(), new LableReplace().GetSite("Article"));
                            break;
                        case "{PB_LINKSTITLE}":
                            strinfo = strinfo.Replace(PB[i].ToString(), new LableReplace().GetLinks(0, " IsImage=0", " SortId asc,id desc"));
                            break;
                        case "{PB_LINKSPIC}":
                            strinfo = strinfo.Replace(PB[i].ToString(), new LableReplace().GetLinks(0, " IsImage=1", " SortId asc,id desc"));
                            break;
                        case "{PB_WEBTEM}":
                            strinfo = strinfo.Replace(PB[i].ToString(), "Templates/" + webset.TemplateName);
                            break;
                        case "{PB_LISTMSG}":
                            strinfo = strinfo.Replace(PB[i].ToString(), new LableReplace().GetListMsg());
                            break;
                        default:
                            // Unknown PB_ labels are replaced by "NOT FIND".
                            strinfo = strinfo.Replace(PB[i].ToString(), "NOT FIND");
                            break;
                    }

                }
                catch (Exception errmark)
                {
                    // A failure returns only the exception message, which discards the rest of the
                    // page.
                    return errmark.Message;
                }
            }
            return strinfo;
        }
        #endregion
        #region Pr replace
        private string PRFunction(string strinfo, string str)
        {
            int ID = 0;
            // A missing ID converts to 0. A non-numeric ID throws, and the exception surfaces as
            // the page text through GetTemStr.
            ID = Convert.ToInt32(HttpContext.Current.Request.QueryString["ID"]);

            string fpath = Request.FilePath.ToString();
            string fname = fpath.Substring(fpath.LastIndexOf("/") + 1);

            jallaria.Model.Article art;

            // On Contents.aspx the ID is a class id, not an article id.
            if (fname == "Contents.aspx")
            {
                 art = new jallaria.BLL.Article().GetModelByClassId(ID);
            }
            else { art = new jallaria.BLL.Article().GetModel(ID); }           

            string[] PR;
            PR = str.Split('|');

            // If no article is found, every PR_ label stays in the page unchanged.
            if (art != null)
            {


                for (int i = 0; i < PR.Length - 1; i++)
                {
                    try
                    {
                        switch (PR[i].ToUpper())
                        {
                            case "{PR_DESCRIPTION}":
                                strinfo = strinfo.Replace(PR[i].ToString(), art.Zhaiyao);
                                break;
                            case "{PR_KEYWORD}":

                                strinfo = strinfo.Replace(PR[i].ToString(), art.Keyword);

                                break;
                            case "{PR_TITLE}":
                                strinfo = strinfo.Replace(PR[i].ToString(), art.Title);
                                break;
                            default:
                                // Unknown PR_ labels are replaced with themselves, so they stay
                                // visible.
                                strinfo = strinfo.Replace(PR[i].ToString(), PR[i]);
                                break;
                        }

                    }
                    catch (Exception errmark)
                    {
                        return errmark.Message;
                    }
                }
            }
            return strinfo;
        }
        #endregion

        #region prc replace
        private string PRCFunction(string strinfo, string str)
        {

            string[] PRC;
            PRC = str.Split('|');
            for (int i = 0; i < PRC.Length - 1; i++)
            {
                try
                {
                    switch (PRC[i].ToUpper())
                    {

                        case "{PRC_CHANNEL}":
                            // The query-string ID is read here inside the try, so a bad value
                            // returns only the error message.
                            strinfo = strinfo.Replace(PRC[i].ToString(), new jallaria.BLL.Channel().GetChannelTitle(Convert.ToInt32(HttpContext.Current.Request.QueryString["ID"])));
                            break;
                        default:
                            strinfo = strinfo.Replace(PRC[i].ToString(), PRC[i]);
                            break;
                    }

                }
                catch (Exception errmark)
                {
                    return errmark.Message;
                }
            }
            return strinfo;
        }
        #endregion
        private string staticTitle(string str)
        {
            // Drops the first and last character. For example, "{SY_NewsList}" (13 characters)
            // becomes Substring(1, 11) = "SY_NewsList".
            int index = str.Length - 2;
            return str.Substring(1, index);

        }

    }
}
