/*
 * Finds where a domain ranks on a search results page for a keyword, by fetching the page through
 * HttpClass and scanning its HTML with the Winista parser. The back-search methods POST a
 * URL-encoded JSON request with a user id and token to the address from DefinedVar.BackSearch_url.
 * The front-search methods GET the address that DefinedVar.FrontSearch_url builds from the
 * gb2312-encoded keyword. Each ranking method returns an ArrayList holding the page source or the
 * "notusebrowse" marker, then the 1-based rank, which is 0 when the domain is not found. The area
 * argument chooses between scanning the tables accepted by isleft and scanning numbered divs
 * inside the first table.
 */
using System;
using System.Collections;
using System.Text;
using System.Net;
using System.Web;
using Winista.Text.HtmlParser;
using Winista.Text.HtmlParser.Util;
using Winista.Text.HtmlParser.Filters;
using System.Text.RegularExpressions;


namespace Business
{
    public class SearchKeyword
    {

        /// <summary>
        /// Shared by every method here to supply the request addresses.
        /// </summary>
        DefinedVar definedVar = new DefinedVar();
        /// <summary>
        /// Performs the requests; every caller reads item 1 of the ArrayList it returns as the
        /// response body.
        /// </summary>
        HttpClass http = new HttpClass();

        /// <summary>
        /// Returns the raw back-search response body without ranking; unlike BackSearch, area and
        /// device are sent in the request from the arguments.
        /// </summary>
        public string onlyBackSearch(string keyword, int area, int device, string userId, string token, string domain, CookieContainer cookie)
        {
          
            keyword = HttpUtility.UrlEncode(keyword, Encoding.GetEncoding("utf-8"));
            string str = "{\"keyword\":\"" + keyword + "\",\"area\":" + area + ",\"pageNo\":0,\"device\":" + device + "}";
            // The JSON, which already holds the encoded keyword, is encoded again so it travels as
            // a single form field, so the keyword ends up encoded twice.
            str = HttpUtility.UrlEncode(str, Encoding.GetEncoding("utf-8"));
            string postParams = "path=GET%2FPreview&params=" + str + "&userid=" + userId + "&token=" + token;
            ArrayList backSearchArr = http.PostData(postParams, definedVar.BackSearch_url(), cookie);
            // Item 1 of the PostData result is used as the body; the other items are not read
            // here.
            return backSearchArr[1].ToString();
        }

        /// <summary>
        /// Ranks domain in the back-search results; here area only chooses the parsing strategy,
        /// because the request itself is built with fixed values.
        /// </summary>
        public ArrayList BackSearch(int isbrowse, int area, string keyword, string userId, string token, string domain, CookieContainer cookie)
        {
           
            int rank = 0;
            ArrayList backSearchResult = new ArrayList();
            Parser htmlParser = new Parser();
            NodeList nodelist = new NodeList();

            keyword = HttpUtility.UrlEncode(keyword, Encoding.GetEncoding("utf-8"));
            // Area 0, page 0 and device 1 are fixed in the request whatever arguments are passed.
            string str = "{\"keyword\":\"" + keyword + "\",\"area\":0,\"pageNo\":0,\"device\":1}";
            str = HttpUtility.UrlEncode(str, Encoding.GetEncoding("utf-8"));
            string postParams = "path=GET%2FPreview&params=" + str + "&userid=" + userId + "&token=" + token;
            ArrayList backSearchArr = http.PostData(postParams, definedVar.BackSearch_url(), cookie);

            // isbrowse 0 keeps the full source as item 0 so the caller can show it; any other
            // value stores the marker string instead, so the rank lands at index 1 in both cases.
            if (isbrowse == 0)
            {
                string srcHtml = backSearchArr[1].ToString();
                backSearchResult.Add(srcHtml);
            }
            else
            {
                backSearchResult.Add("notusebrowse");
            }
            // Parsing works on a lower-cased copy, while any source stored above keeps its
            // original case.
            string html = backSearchArr[1].ToString().ToLower();
            htmlParser = Parser.CreateParser(html, null);
            nodelist = htmlParser.ExtractAllNodesThatMatch(new TagNameFilter("table"));

            ArrayList resultList = new ArrayList();

            if (area == 0)
            {
                // Index 0 is skipped, so the first table is never a candidate in this branch;
                // tables passing isleft are kept in page order, so their positions become ranks.
                for (int i = 1; i < nodelist.Count; i++)
                {
                    if (isleft(nodelist[i].ToString()))
                    {
                        resultList.Add(nodelist[i].ToHtml());
                    }
                }

                // The first kept table that contains domain sets the rank; e.g. if kept tables 1
                // and 2 lack it and table 3 has it, rank is 3 and the loop stops.
                for (int j = 0; j < resultList.Count; j++)
                {
                    // A split with more than one piece means the domain occurs in that table.
                    string[] strList = Regex.Split(resultList[j].ToString(), Regex.Escape(domain), RegexOptions.IgnoreCase);
                    if (strList.Length > 1)
                    {
                        rank = j + 1;
                        break;
                    }
                }
            }
            else if (nodelist.Count > 0)
            {
                // This branch searches only inside the first table; a page with no table ranks 0.
                string firstTable = nodelist[0].ToHtml().ToLower();
                // Re-parsing the first table alone keeps the div search from picking up divs
                // outside it.
                htmlParser = Parser.CreateParser(firstTable, null);
                nodelist = htmlParser.ExtractAllNodesThatMatch(new TagNameFilter("div"));
                ArrayList divlist = new ArrayList();
                for (int l = 0; l < nodelist.Count; l++)
                {
                    // Only the first 50 characters of each div are examined.
                    String divHead = nodelist[l].ToString().Substring(0, Math.Min(50, nodelist[l].ToString().Length));
                    // The split yields more than one piece only when id="bdfs occurs within the
                    // div's first 50 characters.
                    string[] idParts = Regex.Split(divHead, "id=\"bdfs", RegexOptions.IgnoreCase);
                    if (idParts.Length > 1)
                    {
                        try
                        {
                            // The character right after id="bdfs must be a digit; when it is not,
                            // that div is skipped.
                            Convert.ToInt32(idParts[1].Substring(0, 1));
                            divlist.Add(nodelist[l].ToString());
                        }
                        catch (Exception)
                        {
                            continue;
                        }
                    }
                }
                // Kept divs are in page order, so index m maps to rank m + 1; e.g. a match in the
                // second kept div gives rank 2, and no match leaves rank at 0.
                for (int m = 0; m < divlist.Count; m++)
                {
                    string[] divstrlist = Regex.Split(divlist[m].ToString(), Regex.Escape(domain), RegexOptions.IgnoreCase);
                    if (divstrlist.Length > 1)
                    {
                        rank = m + 1;
                        break;
                    }
                }
            }
            // The rank is always the second item, at index 1, after the source or the marker.
            backSearchResult.Add(rank);

            //释放对象
            htmlParser = null;
            nodelist = null;

            return backSearchResult;
        }

        /// <summary>
        /// Returns the raw front-search page for keyword; each call uses a new CookieContainer, so
        /// no cookies carry over between searches.
        /// </summary>
        public string onlyFrontSearch(string keyword)
        {
            CookieContainer cookie = new CookieContainer();
            // The keyword is URL-encoded as gb2312 here, unlike the utf-8 used for the back-search
            // request.
            keyword = HttpUtility.UrlEncode(keyword, Encoding.GetEncoding("gb2312"));
            string url = definedVar.FrontSearch_url(keyword);
            ArrayList htmlData = http.GetHtmlData(url, cookie);
            return htmlData[1].ToString();

        }

        /// <summary>
        /// Ranks domain like BackSearch, but on a page fetched by GET from the front-search address
        /// with no user id or token; the result has the same two items.
        /// </summary>
        public ArrayList FrontSearch(int isbrowse, int area, string keyword, string domain)
        {
            int rank = 0;
            CookieContainer cookie = new CookieContainer();
            ArrayList frontSearchResult = new ArrayList();

            keyword = HttpUtility.UrlEncode(keyword, Encoding.GetEncoding("gb2312"));
            string url = definedVar.FrontSearch_url(keyword);

            //取得html源码
            ArrayList htmlData = http.GetHtmlData(url, cookie);
            // Same layout rule as BackSearch: item 0 holds the source when isbrowse is 0, the
            // marker otherwise.
            if (isbrowse == 0)
            {
                string srcHtml = htmlData[1].ToString();
                frontSearchResult.Add(srcHtml);
            }
            else
            {
                frontSearchResult.Add("notusebrowse");
            }

            string html = htmlData[1].ToString().ToLower();
            //获得源码里的所有<table>标签所对应的数据


            Parser htmlParser = Parser.CreateParser(html, null);
            NodeList nodelist = htmlParser.ExtractAllNodesThatMatch(new TagNameFilter("table"));

            ArrayList resultList = new ArrayList();

            //判断是否有左边的结果
            if (area == 0)
            {
                // Same rules as BackSearch: table 0 is skipped, isleft filters the rest, and the
                // first table containing domain sets a 1-based rank.
                for (int i = 1; i < nodelist.Count; i++)
                {
                    if (isleft(nodelist[i].ToString()))
                    {
                        resultList.Add(nodelist[i].ToHtml());
                    }
                }

                for (int j = 0; j < resultList.Count; j++)
                {
                    string[] strList = Regex.Split(resultList[j].ToString(), Regex.Escape(domain), RegexOptions.IgnoreCase);
                    if (strList.Length > 1)
                    {
                        rank = j + 1;
                        break;
                    }
                }
            }
            else if (nodelist.Count > 0)
            {
                // Only numbered divs in the first table are searched; a page with no tables leaves
                // rank at 0.
                string firstTable = nodelist[0].ToHtml().ToLower();
                htmlParser = Parser.CreateParser(firstTable, null);
                nodelist = htmlParser.ExtractAllNodesThatMatch(new TagNameFilter("div"));
                ArrayList divlist = new ArrayList();
                for (int l = 0; l < nodelist.Count; l++)
                {
                    String divHead = nodelist[l].ToString().Substring(0, Math.Min(50, nodelist[l].ToString().Length));
                    string[] idParts = Regex.Split(divHead, "id=\"bdfs", RegexOptions.IgnoreCase);
                    if (idParts.Length > 1)
                    {
                        try
                        {
                            Convert.ToInt32(idParts[1].Substring(0, 1));
                            divlist.Add(nodelist[l].ToString());
                        }
                        catch (Exception)
                        {
                            continue;
                        }
                    }
                }
                for (int m = 0; m < divlist.Count; m++)
                {
                    string[] divstrlist = Regex.Split(divlist[m].ToString(), Regex.Escape(domain), RegexOptions.IgnoreCase);
                    if (divstrlist.Length > 1)
                    {
                        rank = m + 1;
                        break;
                    }
                }
            }
            frontSearchResult.Add(rank);
            return frontSearchResult;
        }


        /// <summary>
        /// Works like FrontSearch but appends a third item, the number of tables accepted by
        /// isleft.
        /// </summary>
        public ArrayList AllFrontSearch(int isbrowse, int area, string keyword, string domain)
        {
            int rank = 0;
            CookieContainer cookie = new CookieContainer();
            ArrayList frontSearchResult = new ArrayList();

            keyword = HttpUtility.UrlEncode(keyword, Encoding.GetEncoding("gb2312"));
            string url = definedVar.FrontSearch_url(keyword);

            //取得html源码
            ArrayList htmlData = http.GetHtmlData(url, cookie);
            if (isbrowse == 0)
            {
                string srcHtml = htmlData[1].ToString();
                frontSearchResult.Add(srcHtml);
            }
            else
            {
                frontSearchResult.Add("notusebrowse");
            }

            string html = htmlData[1].ToString().ToLower();
            //获得源码里的所有<table>标签所对应的数据


            Parser htmlParser = Parser.CreateParser(html, null);
            NodeList nodelist = htmlParser.ExtractAllNodesThatMatch(new TagNameFilter("table"));

            ArrayList leftList = new ArrayList();

            //判断是否有左边的结果
            if (area == 0)
            {
                // leftList is filled only in this branch, so its count stays 0 whenever area is
                // not 0.
                for (int i = 1; i < nodelist.Count; i++)
                {
                    if (isleft(nodelist[i].ToString()))
                    {
                        leftList.Add(nodelist[i].ToHtml());
                    }
                }

                for (int j = 0; j < leftList.Count; j++)
                {
                    string[] strList = Regex.Split(leftList[j].ToString(), Regex.Escape(domain), RegexOptions.IgnoreCase);
                    if (strList.Length > 1)
                    {
                        rank = j + 1;
                        break;
                    }
                }
            }
            else if (nodelist.Count > 0)
            {
                string firstTable = nodelist[0].ToHtml().ToLower();
                htmlParser = Parser.CreateParser(firstTable, null);
                nodelist = htmlParser.ExtractAllNodesThatMatch(new TagNameFilter("div"));
                ArrayList divlist = new ArrayList();
                for (int l = 0; l < nodelist.Count; l++)
                {
                    String divHead = nodelist[l].ToString().Substring(0, Math.Min(50, nodelist[l].ToString().Length));
                    string[] idParts = Regex.Split(divHead, "id=\"bdfs", RegexOptions.IgnoreCase);
                    if (idParts.Length > 1)
                    {
                        try
                        {
                            Convert.ToInt32(idParts[1].Substring(0, 1));
                            divlist.Add(nodelist[l].ToString());
                        }
                        catch (Exception)
                        {
                            continue;
                        }
                    }
                }
                for (int m = 0; m < divlist.Count; m++)
                {
                    string[] divstrlist = Regex.Split(divlist[m].ToString(), Regex.Escape(domain), RegexOptions.IgnoreCase);
                    if (divstrlist.Length > 1)
                    {
                        rank = m + 1;
                        break;
                    }
                }
            }
            frontSearchResult.Add(rank);
            // Together with a rank of 0, this count tells the caller whether any candidate tables
            // were found at all.
            frontSearchResult.Add(leftList.Count);

            return frontSearchResult;
        }

        /// <summary>
        /// 判断表格是否为左侧所需的数据：
        /// 第31个字符为数字时返回 true。
        /// </summary>
        /// <param name="nodes"></param>
        /// <returns></returns>
        public bool isleft(string nodes)
        {
            // Only the single character at index 30 is tested; a string shorter than 31 characters
            // makes Substring throw, so it returns false just like a non-digit, and e.g. a '7' at
            // index 30 returns true.
            try
            {
                Convert.ToInt32(nodes.Substring(30, 1));
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// 将传入的名称按 UTF8 进行 URL 编码
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public string changName(string name)
        {
            // Same utf-8 encoding used for the back-search keyword.
            string tempName = HttpUtility.UrlEncode(name, Encoding.GetEncoding("utf-8"));
            return tempName;
        }
    }
}
