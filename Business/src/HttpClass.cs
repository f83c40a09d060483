/*
 * Sends GET and POST requests with fixed browser-like headers and returns each reply as a
 * four-slot ArrayList. The slots are the cookie container, the body text, the cookie header sent
 * before the request, and the status name. The caller's CookieContainer is filled with the reply's
 * cookies, so a shared container, such as UserInfo.Cookie, keeps a login session across calls.
 * Each method makes up to three attempts, five seconds apart, and throws the last failure to the
 * caller.
 */
using System;
using System.Text;
using System.Net;
using System.IO;
using System.Windows.Forms;
using System.Web;
using System.Collections;
using System.Drawing.Drawing2D;
using Winista.Text.HtmlParser;
using Winista.Text.HtmlParser.Util;
using Winista.Text.HtmlParser.Filters;
using System.Threading;
using System.Net.Sockets;

namespace Business
{
    public class HttpClass
    {
        /// <summary>
        /// Get发送请求并返回HTML
        /// </summary>
        /// <param name="postUrl"></param>
        /// <param name="cookie"></param>
        /// <returns></returns>
        public ArrayList GetHtmlData(string postUrl, CookieContainer cookie)
        {
            ArrayList arr = new ArrayList();
            // Any failure, a reply other than 200 included, waits five seconds and tries again;
            // the third failure is thrown to the caller.
            int tries = 0;
            while (true)
            {
                try
                {
                    // A full garbage collection is forced before every attempt.
                    System.GC.Collect();
                    HttpWebRequest request = WebRequest.Create(postUrl) as HttpWebRequest;
                    request.AllowAutoRedirect = true;
                    request.Proxy = null;
                    request.Accept = "*/*";
                    request.ContentType = "application/x-www-form-urlencoded; charset=UTF-8";
                    request.Referer = "";
                    // The timeout is 5000 ms per attempt, so one call can take about 25 seconds
                    // before it throws: three timeouts plus two sleeps.
                    request.Timeout = 5000;
                    request.UserAgent = "Mozilla/4.0 (compatible; MSIE 7.0; Windows NT 6.1; Trident/5.0; SLCC2; .NET CLR 2.0.50727; .NET CLR 3.5.30729; .NET CLR 3.0.30729; Media Center PC 6.0)";
                    request.Method = "GET";
                    request.KeepAlive = false;
                    // HTTP/1.0 with keep-alive off opens a new connection for each request.
                    request.ProtocolVersion = HttpVersion.Version10;
                    request.CookieContainer = cookie;
                    // The cookie header is read before sending, so slot 2 shows what went out, not
                    // what came back.
                    string cookieheader_before = request.CookieContainer.GetCookieHeader(request.RequestUri);

                    HttpWebResponse response = (HttpWebResponse)request.GetResponse();
                    // GetResponse already throws for error statuses. This check also rejects other
                    // success codes, such as 204, and sends them into the retry loop.
                    if (response.StatusCode != HttpStatusCode.OK)
                    {
                        response.Close();
                        throw new WebException(response.StatusDescription);
                    }
                    string html_status = response.StatusCode.ToString();
                    // The body is always decoded as UTF-8, whatever charset the reply declares.
                    StreamReader resultstream = new StreamReader(response.GetResponseStream(), Encoding.UTF8);

                    // The reply's cookies go into the caller's own container, so later requests
                    // that share it send them too.
                    cookie.Add(response.Cookies);

                    arr.Clear();
                    arr.Add(cookie);
                    arr.Add(resultstream.ReadToEnd());
                    arr.Add(cookieheader_before);
                    arr.Add(html_status);
                    resultstream.Close();
                    response.Close();
                    request.Abort();
                }
                catch
                {
                    // The first and second failures sleep and retry. The third rethrows with its
                    // original stack.
                    if (++tries == 3) throw;
                    Thread.Sleep(5000);
                    continue;
                }
                break;
            }
            return arr;
        }
        /// <summary>
        /// post发送请求并返回HTML
        /// </summary>
        /// <param name="postData"></param>
        /// <param name="postUrl"></param>
        /// <param name="cookie"></param>
        /// <returns></returns>
        public ArrayList PostData(string postData, string postUrl, CookieContainer cookie)
        {
            // Same four-slot result layout and retries as GetHtmlData: cookie, body, cookie
            // header sent, status name.
            ArrayList arr = new ArrayList();
            int tries = 0;
        //发送请求：

                ASCIIEncoding encoding = new ASCIIEncoding();
                
            while (true)
            {
                try
                {  HttpWebRequest request = WebRequest.Create(postUrl) as HttpWebRequest;
                    request.AllowAutoRedirect = true;
                        request.Proxy = null;
                        byte[] postBytes = encoding.GetBytes(postData);
                        request.Accept = "*/*";
                        request.ContentType = "application/x-www-form-urlencoded; charset=UTF-8";
                        request.Referer = "";
                        request.Timeout = 5000;
                        request.UserAgent = "Mozilla/4.0 (compatible; MSIE 7.0; Windows NT 6.1; Trident/5.0; SLCC2; .NET CLR 2.0.50727; .NET CLR 3.5.30729; .NET CLR 3.0.30729; Media Center PC 6.0)";
                        request.Method = "POST";
                        request.KeepAlive = false;
                        request.ProtocolVersion = HttpVersion.Version10;
                        request.CookieContainer = cookie;
                        // ContentLength has to be set before GetRequestStream. The byte count
                        // equals the character count because of the ASCII encoding.
                        request.ContentLength = postBytes.Length;
                        Stream requestStream = request.GetRequestStream();//创建一个Stream，赋值是写入HttpWebRequest对象提供的一个stream里面
                        requestStream.Write(postBytes, 0, postBytes.Length);
                      
                        string cookieheader_before = request.CookieContainer.GetCookieHeader(request.RequestUri);

                        HttpWebResponse response = request.GetResponse() as HttpWebResponse;
                        if (response.StatusCode != HttpStatusCode.OK)
                        {
                            requestStream.Close();
                            response.Close();
                            throw new WebException(response.StatusDescription);
                        }
                        string html_status = response.StatusCode.ToString();
              //读取返回：
                        StreamReader resultstream = new StreamReader(response.GetResponseStream(), Encoding.UTF8);

                        arr.Clear();
                        // The cookies are merged only when the reply set some.
                        if (response.Cookies.Count > 0)
                        {
                            cookie.Add(response.Cookies);
                        }
                        arr.Add(cookie);
                        arr.Add(resultstream.ReadToEnd());
                        arr.Add(cookieheader_before);
                        arr.Add(html_status);
                        // The request stream stays open until the reply has been read.
                        requestStream.Close();
                        response.Close();
                        request.Abort();
                    }
                catch
                {
                    if (++tries == 3) throw;
                    Thread.Sleep(5000);
                    continue;
                }
                break;
            }
            
            return arr;
        }
    }
}
