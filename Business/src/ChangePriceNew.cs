/*
 * Changes a keyword's bid on Baidu's ad console and measures where the account's ad sits among the
 * paid results for that keyword. ModifyPrice posts the new bid and reads a status code out of the
 * reply. Both GetRank overloads read a result page (or, in sync mode, ask a remote server over
 * TCP), keep only the result tables that isleft accepts, and report the 1-based position of the
 * first table containing the target domain together with the count of kept tables. GetBackRank
 * does the same with the console's preview reply. The keyword-taking methods also write
 * CurrentRank and BNoWantRank back onto the KeyWordStartInfo they receive. They read the session
 * user id, token and cookie from UserInfo's static members.
 */
using System;
using System.Text;
using Models;
using System.Web;
using System.Text.RegularExpressions;
using System.Collections;
using System.Net;
using System.Net.Sockets;
using Winista.Text.HtmlParser;
namespace Business
{
    public static class ChangePriceNew
    {
        //新的修改出价接口
        public static bool ModifyPrice(KeyWordStartInfo wordInfo)
        {
            HttpClass hc = new HttpClass();
            string ModifyPriceUrl = "http://fengchao.baidu.com/nirvana/request.ajax?path=MOD/keyword";
            // The params JSON is appended without URL encoding, unlike GetBackRank's. winfoid is
            // sent as a one-element array, and bid is sent as a quoted string taken from
            // CurrentPrice.
            string modifyPostData = @"path=MOD%2Fkeyword&userid="
                     + UserInfo.UserID + "&token=" + UserInfo.Token + @"&params={""winfoid"":[""" + wordInfo.KeyID + @"""],""items"":{""bid"":""" + wordInfo.CurrentPrice + @"""}}";
            // PostData returns four slots: cookie container, body, cookie header sent, and status
            // name. Index 1 is the body text.
            ArrayList alist = hc.PostData(modifyPostData, ModifyPriceUrl, UserInfo.Cookie);
            // Quotes are stripped so that a body containing "status":200 reads status:200. The
            // case-insensitive split on "status:" then leaves the code at the start of the second
            // part, and its first three characters are taken. If the body has no "status:",
            // statusParts[1] throws out of the method, and so does Substring when fewer than three
            // characters follow.
            string sEval = Regex.Replace(alist[1].ToString(), "\"", string.Empty);
            string[] statusParts = Regex.Split(sEval, "status:", RegexOptions.IgnoreCase);
            string status = statusParts[1].Substring(0, 3);
            // Any code other than the text "200" reports failure. No exception is raised in that
            // case.
            if (status != "200")
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Returns [rank, ad count] as boxed ints, where rank 0 means the URL was not found. Apart
        /// from that return value, it also updates wordInfo.CurrentRank and wordInfo.BNoWantRank.
        /// </summary>
        public static ArrayList GetRank(KeyWordStartInfo wordInfo)
        {
            DateTime dt_start = System.DateTime.Now;
            System.Console.WriteLine(dt_start.ToString() + "\tGetRankStart\t"+wordInfo.KeyWordName);
            DefinedVar defVar = new DefinedVar();
            HttpClass hc = new HttpClass();
            int MinRank = 0;
            int count_ads = 0;
            CookieContainer c = new CookieContainer();
            ArrayList rec = new ArrayList();
            ArrayList Alist = new ArrayList();
            ArrayList frontReply = new ArrayList();

            // In sync mode a remote server at UserInfo.SyncIP does the lookup, and the public page
            // is not fetched.
            if (UserInfo.IsSync)
            {
                try
                {
                    // Only one Receive into a 1024-byte buffer is made, so a longer reply is cut
                    // at 1024 bytes.
                    byte[] RecvBytes = new byte[1024];
                    Int32 bytes;
                    Socket tcpSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);

                    //连接服务器
                    string ip = UserInfo.SyncIP;
                    int port = 60000;
                    IPEndPoint endPoint = new IPEndPoint(IPAddress.Parse(ip), port);
                    // A failed connect is swallowed; the following Send then throws and the outer
                    // catch hands the exception to the caller.
                    try
                    {
                        tcpSocket.Connect(endPoint);
                    }
                    catch (Exception)
                    {
                    }
                    //发送数据
                    string request = wordInfo.KeyWordName + "^" + UserInfo.GetRankUrl;
                    // The request is the keyword and the rank URL joined by '^', sent as UTF-8.
                    tcpSocket.Send(Encoding.UTF8.GetBytes(request));

                    //接收数据
                    RecvBytes = new byte[1024];
                    bytes = 0;
                    try
                    {
                        // A failed receive leaves bytes at 0, so strs becomes empty and the
                        // conversions below throw.
                        bytes = tcpSocket.Receive(RecvBytes);
                    }
                    catch (Exception)
                    {
                    }
                    string strs = Encoding.UTF8.GetString(RecvBytes, 0, bytes);
                    // The reply is read as "rank^ads". For example, "3^8" gives MinRank 3 and
                    // count_ads 8.
                    string[] data_rank = strs.Split('^');
                    string rank = "";
                    string ads = "";
                    try
                    {
                        rank = data_rank[0];
                        // A reply without '^' leaves ads empty rather than failing here.
                        ads = data_rank[1];
                    }
                    catch (Exception)
                    {
                    }
                    tcpSocket.Close();
                    // An empty or missing field makes ToInt32 throw, which the outer catch also
                    // hands to the caller.
                    MinRank = Convert.ToInt32(rank);
                    count_ads = Convert.ToInt32(ads);

                    // Alist receives the server's values before the 0-to-10 substitution below, so
                    // a caller sees 0 where CurrentRank gets 10.
                    Alist.Add(MinRank);
                    Alist.Add(count_ads);
                }
                catch
                {
                    // The bare throw passes any exception on to the caller with its original
                    // stack.
                    throw;
                }
            }
            else
            {
                //本地排名
                //先把中文转化成url编码。然后访问百度得到返回值。
                string PostWord;
                // The keyword is encoded as GB2312 before being placed in the search URL.
                PostWord = System.Web.HttpUtility.UrlEncode(wordInfo.KeyWordName, System.Text.Encoding.GetEncoding("gb2312"));
                frontReply = hc.GetHtmlData(defVar.FrontSearch_url(PostWord), c);
                // The page is lowercased and newlines are removed. Without the removal, the '.' in
                // the table pattern, which does not match '\n', could not span a multi-line table.
                string frontHtml = frontReply[1].ToString().ToLower();
                frontHtml = frontHtml.Replace("\n", "");
                // The lazy match pairs each "<table " with the nearest following "</table>", so a
                // nested table ends its outer match early.
                Regex reg = new Regex("<table .*?</table>", RegexOptions.IgnoreCase);

                MatchCollection tables = reg.Matches(frontHtml, 0);
                //tables[i]<===拿到<table>中的内容
                for (int i = 0; i < tables.Count; i++)
                {
                    // Only tables whose id attribute starts with four digits are kept. See isleft.
                    if (isleft(tables[i].ToString()))
                    {
                        rec.Add(tables[i].ToString());
                    }

                }
                for (int i = 0; i < rec.Count; i++)
                {
                    // The URL is escaped so that its dots match literally. A split yielding more
                    // than one part means the URL occurs in that table.
                    string[] result = System.Text.RegularExpressions.Regex.Split(rec[i].ToString(), Regex.Escape(UserInfo.GetRankUrl), RegexOptions.IgnoreCase);
                    if (result.Length > 1)
                    {
                        // The position is counted among kept tables only. A match in the third
                        // kept table gives 3, even if other tables came before it on the page.
                        MinRank = i + 1;
                        break;
                    }
                }
                Alist.Add(MinRank);
                Alist.Add(rec.Count);
                count_ads = rec.Count;
                //判断返回的前台关键字信息是否可用
                if (frontReply[3].ToString() != "OK")
                {
                    MinRank = -1;
                    wordInfo.CurrentRank = MinRank;
                }    
            }

            // Not found (0) is stored as rank 10. The -1 set above is left as it is.
            if (MinRank == 0) { MinRank = 10; }
            //若是竞价中，则要比较排名情况
            if ((RunStatus)(wordInfo.RunStatus) == RunStatus.价格暂停)
            {
                if (wordInfo.CurrentRank < MinRank)
                {
                    wordInfo.CurrentRank = MinRank;
                }
            }
            else
            {
                wordInfo.CurrentRank = MinRank;
            }
            // This is true when the wanted position is beyond the number of ads shown. For
            // example, WantRankLeft 5 with 3 ad tables gives true.
            wordInfo.BNoWantRank = wordInfo.WantRankLeft > count_ads; //说明关键词排序靠前了，可以优先提高对应暂停关键词及计划
            System.Console.WriteLine(DateTime.Now.ToString() + "\tGetRankEnd\t" + wordInfo.KeyWordName +"\t"+MinRank);
            return Alist;
        }

        /// <summary>
        /// Accepts a table whose first "id=" is followed, after one more character, by four
        /// characters Convert.ToInt32 can parse. For example, id="3001" passes and
        /// id="content_left" fails on "cont". A missing "id=" makes IndexOf return -1, so Substring
        /// throws. A too-short tail also throws. Both cases return false.
        /// </summary>
        public static bool isleft(string nodes)
        {
            string node;
            try
            {
                node = nodes.Substring(nodes.IndexOf("id=", 0));
                Convert.ToInt32(node.Substring(4, 4));
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// This is the same page scan as the keyword overload, with the domain passed in. It writes
        /// nothing back, does no 0-to-10 substitution and does no status check, so an unfound
        /// domain returns rank 0.
        /// </summary>
        public static ArrayList GetRank(string keyword, string domain)
        {
            DefinedVar defVar = new DefinedVar();
            HttpClass hc = new HttpClass();
            int MinRank = 0;
            CookieContainer c = new CookieContainer();
            ArrayList Alist = new ArrayList();

            //本地排名
            //先把中文转化成url编码。然后访问百度得到返回值。
            string PostWord;
            PostWord = System.Web.HttpUtility.UrlEncode(keyword, System.Text.Encoding.GetEncoding("gb2312"));
            ArrayList frontReply = hc.GetHtmlData(defVar.FrontSearch_url(PostWord), c);
            string frontHtml = frontReply[1].ToString().ToLower();
            frontHtml = frontHtml.Replace("\n", "");

            ArrayList rec = new ArrayList();
            Regex reg = new Regex("<table .*?</table>", RegexOptions.IgnoreCase);
 
            MatchCollection tables = reg.Matches(frontHtml, 0);
            //tables[i]<===拿到<table>中的内容
            for (int i = 0; i < tables.Count; i++)
            {
                if (isleft(tables[i].ToString()))
                {
                    rec.Add(tables[i].ToString());
                }

            }

            for (int i = 0; i < rec.Count; i++)
            {
                // The domain is escaped, so "a.com" matches only a literal dot.
                string[] result = System.Text.RegularExpressions.Regex.Split(rec[i].ToString(), Regex.Escape(domain), RegexOptions.IgnoreCase);
                if (result.Length > 1)
                {
                    MinRank = i + 1;
                    break;
                }
            }
            Alist.Add(MinRank);
            Alist.Add(rec.Count);
            return Alist;
        }
        /// <summary>
        /// 获取后台排名信息
        /// </summary>
        /// <param name="wordInfo"></param>
        /// <returns></returns>
        public static ArrayList GetBackRank(KeyWordStartInfo wordInfo)
        {
            // This works like the front-page scan but reads the console's preview reply for the
            // keyword's area, using the session token and cookie.
            DateTime dt_start = System.DateTime.Now;
            System.Console.WriteLine(dt_start.ToString() + "\tStartGetBackRank\t" + wordInfo.KeyWordName);
            DefinedVar defVar = new DefinedVar();
            HttpClass hc = new HttpClass();
            int MinRank = 0;
            int count_ads = 0;
            ArrayList recIndex_Res = new ArrayList();
            ArrayList previewReply = new ArrayList();
            ArrayList newlist = new ArrayList();
            //后台排名
            //先把中文转化成url编码。然后访问百度得到返回值。
            string PostWord;
            // The keyword is UTF-8 URL-encoded here and encoded again with the whole JSON below. A
            // space therefore arrives as %2B, the encoded '+'.
            PostWord = HttpUtility.UrlEncode(wordInfo.KeyWordName, System.Text.Encoding.GetEncoding("utf-8"));
            // area is inserted unquoted as a number. pageNo is fixed at 0 and device at 1.
            string sParm = @"{""keyword"":""" + PostWord + @""",""area"":" + wordInfo.AreaID + @",""pageNo"":0,""device"":1}";
            sParm = HttpUtility.UrlEncode(sParm, System.Text.Encoding.GetEncoding("utf-8"));
            // The path value is already percent-encoded. params carries the encoded JSON, and
            // userid and token follow it.
            string postdata = @"path=GET%2FPreview&params=" + sParm + @"&userid="
                + UserInfo.UserID + "&token=" + UserInfo.Token;
            previewReply = hc.PostData(postdata, defVar.BackSearch_url(), UserInfo.Cookie);
            string previewHtml = previewReply[1].ToString().ToLower();
            previewHtml = previewHtml.Replace("\n", "");
            Regex ieReg = new Regex("<table .*?</table>", RegexOptions.IgnoreCase);
            MatchCollection ieMatches = ieReg.Matches(previewHtml, 0);
            for (int i = 0; i < ieMatches.Count; i++)
            {
                if (isleft(ieMatches[i].ToString()))
                {
                    newlist.Add(ieMatches[i].ToString());
                }
            }
            //计算排名
            for (int i = 0; i < newlist.Count; i++)
            {
                string[] result = System.Text.RegularExpressions.Regex.Split(newlist[i].ToString(), Regex.Escape(UserInfo.GetRankUrl), RegexOptions.IgnoreCase);
                if (result.Length > 1)
                {
                    MinRank = i + 1;
                    break;
                }
            }
            recIndex_Res.Add(MinRank);
            recIndex_Res.Add(newlist.Count);
            count_ads = newlist.Count;

            // This check runs before the 0-to-10 substitution, so -1 survives it. The chained
            // assignment stores -1 on wordInfo at once.
            if (previewReply[3].ToString() != "OK")
            {
                MinRank = wordInfo.CurrentRank = -1;
            }
            if (MinRank == 0) { MinRank = 10; }

            //若是竞价中，则要比较排名情况
            if ((RunStatus)(wordInfo.RunStatus) == RunStatus.价格暂停)
            {
                if (wordInfo.CurrentRank < MinRank)
                {
                    wordInfo.CurrentRank = MinRank;
                }
            }
            else
            {
                wordInfo.CurrentRank = MinRank;
            }
            // The comparison uses the number of preview ad tables kept, not the rank.
            wordInfo.BNoWantRank = wordInfo.WantRankLeft > count_ads; //说明关键词排序靠前了，可以优先提高对应暂停关键词及计划
            System.Console.WriteLine(DateTime.Now.ToString() + "\tEndGetBackRank\t" + wordInfo.KeyWordName);
            return recIndex_Res;
        }

    }
}
