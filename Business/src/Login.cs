/*
 * Drives a multi-step web login whose session data all lives in static fields, so one process
 * holds one login session. The caller first downloads the captcha with Pic, whose cookies
 * MethLogin then posts along with the credentials. MethLogin returns 0 once the session token is
 * found, 1 when a phone check is needed, and 2 when no user id cookie came back. After a 1,
 * SendPhonen and then SMSLogin continue with the cookie containers the earlier step left behind.
 * On success GetUrl, UserPire and GetDate fill the remaining fields and copy them into UserInfo.
 */
using System;
using System.Windows.Forms;
using DataAccess;
using System.Collections;
using System.Drawing;
using System.Net;
using System.IO;
using System.Text;
using System.Threading;
using System.Web;
using Winista.Text.HtmlParser;
using Models;


namespace Business
{
    public class Login
    {
        /// <summary>
        /// Each container holds the cookies returned by one step and is handed to the next step's
        /// request, so the steps work only in the order Pic, MethLogin, SendPhonen, SMSLogin.
        /// </summary>
        public static CookieContainer nullcookie = new CookieContainer();
        public static CookieContainer imagecookie = new CookieContainer();
        public static CookieContainer logincookie = new CookieContainer();
        public static CookieContainer loginidcookie = new CookieContainer();
        public static CookieContainer smssendcookie = new CookieContainer();
        public static CookieContainer alreadysmssendcookie = new CookieContainer();
        public static CookieContainer tokencookie = new CookieContainer();

        public static string userName;
        public static string userId;
        public static string tToken;
        public static string user_db;
        public static string ReUser_db;
        public static string ip;
        public static string endtime; //最后到期时间
        public static string point; //当前积分
        public static string URL;
        public static CookieContainer cookie;
        public static string YuPay;
        public static string toDayPay;

        /// <summary>
        /// 用户登录 
        /// </summary>
        /// <param name="name">用户名</param>
        /// <param name="pwd">密码</param>
        /// <param name="coder">验证码</param>
        public static int MethLogin(string name, string pwd, string coder)
        {
            HttpClass httpClass = new HttpClass();
            DefinedVar getUrl = new DefinedVar();
            userName = name;
            string encodedName = HttpUtility.UrlEncode(name, Encoding.GetEncoding("utf-8"));
            // Name and password are URL-encoded as UTF-8, but the captcha text is appended exactly
            // as the user typed it.
            string formDataStr = "entered_login=" + encodedName + "&entered_password=" + HttpUtility.UrlEncode(pwd, Encoding.GetEncoding("utf-8")) + "&entered_imagecode=" + coder +
                "&charset=utf-8&appid=3&fromu=http%253A%252F%252Fwww2.baidu.com%252F";
            //登录百度网盟
            ArrayList reply = httpClass.PostData(formDataStr, getUrl.Login_url(), imagecookie);


            // In each reply, element 0 is taken as the cookie container after the request, and
            // element 2 is read as the response's cookie string that CheckLogin scans.
            logincookie = (CookieContainer) reply[0];
            reply = httpClass.GetHtmlData(getUrl.Login_uid(), logincookie);
            loginidcookie = (CookieContainer) reply[0];
            string cookies_str = (string) reply[2];
            // With flag 0 CheckLogin looks for the user id cookie; without it userId stays unset
            // and 2 is returned before any further request.
            if (CheckLogin(cookies_str, 0))
            {
                reply = httpClass.GetHtmlData(getUrl.Usertype_url(userId), loginidcookie);
                string usertype_str = (string) reply[2];
                cookie = (CookieContainer) reply[0];
                // Flag 1 succeeds only with a token of at least 20 characters. Otherwise the
                // user's database file is still created and the phone check page is fetched,
                // leaving smssendcookie for SendPhonen.
                if (CheckLogin(usertype_str, 1))
                {
                    // Order matters: UserPire needs tToken and cookie, and GetDate copies the
                    // fields that GetUrl and UserPire set, so it runs last.
                    CreatDate(userName);
                    GetUrl();
                    UserPire();
                    GetDate();
                    return 0;
                }
                CreatDate(userName);
                reply = httpClass.GetHtmlData(getUrl.Quest_phone_html_url(userId), loginidcookie);
                smssendcookie = (CookieContainer) reply[0];
                return 1;
            }
            return 2;
        }


        //手机号不匹配重新发送手机验证码
        public static int SendPhonen(string Phonen)
        {
            HttpClass httpClass = new HttpClass();
            DefinedVar getUrl = new DefinedVar();
            SyncClass sync = new SyncClass();
            string formdataStr = "mobile=" + Phonen;
            ArrayList reply = httpClass.PostData(formdataStr, getUrl.Quest_phone_sms_url(), smssendcookie);
            string resData = reply[1].ToString();
            // If the sync check rejects the response text, alreadysmssendcookie keeps its earlier
            // value and 2 is returned, so SMSLogin should not be called yet.
            if (!sync.moblieBak(resData))
            {
                return 2;
            }
            alreadysmssendcookie = (CookieContainer) reply[0];

            return 0;
        }

        /// <summary>
        /// 发送手机验证码
        /// </summary>
        /// <param name="smsNo">验证码</param>
        public static bool SMSLogin(string smsNo)
        {
            HttpClass httpClass = new HttpClass();
            DefinedVar getUrl = new DefinedVar();
            string formdataStr = "isSubmit=1&code=" + smsNo;
            ArrayList smsReply = httpClass.PostData(formdataStr, getUrl.Quest_phone_sms_auth_url(),
                alreadysmssendcookie);
            tokencookie = (CookieContainer) smsReply[0];
            // The status page is requested twice with the same cookies: cookie is taken from the
            // first reply, while the token check reads the second reply's cookie string.
            ArrayList reply = httpClass.GetHtmlData(getUrl.Usertype_url(userId), tokencookie);
            ArrayList secondReply = httpClass.GetHtmlData(getUrl.Usertype_url(userId), tokencookie);
            string smsRes = (string) secondReply[2];
            cookie = (CookieContainer) reply[0];
            if (CheckLogin(smsRes, 1))
            {
                GetUrl();
                UserPire();
                GetDate();
                return true;
            }
            return false;
        }

        #region 获取推广链接 方法 -GetUrl()

        public static string GetUrl()
        {
            HttpClass httpClass = new HttpClass();
            DefinedVar getUrl = new DefinedVar();
            // The page is requested twice, the second time with the cookies from the first reply,
            // and element 1 of the second reply is parsed as HTML.
            ArrayList firstReply = httpClass.GetHtmlData(getUrl.domain_auth(userId), cookie);
            ArrayList reply = httpClass.GetHtmlData(getUrl.domain_auth(userId), (CookieContainer) firstReply[0]);
            string html = (string) reply[1];
            string urlStr = html.Substring(html.LastIndexOf("URL:"));
            string linkStr = urlStr.Substring(urlStr.IndexOf("http://"));
            URL = linkStr.Substring(11, linkStr.IndexOf("<br>") - 17);

            return URL;
        }

        #endregion 获取推广链接 方法 -GetUrl()

        /// <summary>
        /// 验证码下载
        /// </summary>
        public static Bitmap Pic()
        {
            HttpClass http = new HttpClass();
            DefinedVar verifyUrl = new DefinedVar();
            // The returned Bitmap reads from a copy of the response stream, which stays open with it.
            GC.Collect();
            HttpWebRequest request = (HttpWebRequest) WebRequest.Create(verifyUrl.Verification_url());
            request.Proxy = null;
            request.Accept = "*/*";
            request.ContentType = "application/x-www-form-urlencoded; charset=UTF-8";
            request.Referer = "";
            request.Timeout = 300000;
            request.UserAgent =
                "Mozilla/4.0 (compatible; MSIE 7.0; Windows NT 6.1; Trident/5.0; SLCC2; .NET CLR 2.0.50727; .NET CLR 3.5.30729; .NET CLR 3.0.30729; Media Center PC 6.0)";
            request.Method = "GET";
            request.KeepAlive = false;
            request.ProtocolVersion = HttpVersion.Version10;
            // Cookies from the captcha response land in imagecookie, the container MethLogin posts
            // with, which ties the typed code to this download.
            request.CookieContainer = imagecookie;
            HttpWebResponse response = (HttpWebResponse) request.GetResponse();
            //取状态码
            if (response.StatusCode != HttpStatusCode.OK)
            {
                // Any status other than 200 closes the response and yields null instead of an
                // image.
                response.Close();
                return null;
            }
            Stream imageStream = response.GetResponseStream();
            //读取流  
            MemoryStream codeStream = new MemoryStream();
            imageStream.CopyTo(codeStream);
            Bitmap codeBitmap = new Bitmap(codeStream);
            response.Close();
            imageStream.Close();
            request.Abort();
            return codeBitmap;
        }

        /// <summary>
        /// 检查是否登录
        /// </summary>
        public static bool CheckLogin(string cookiesStr, int flag)
        {
            // Splits the text on ';' and each pair on '=', comparing names without regard to case.
            // Every pair is checked, so the last match decides the result. Example: "a=1;
            // LoginUid=42" with flag 0 sets userId to "42" and returns true. Flags other than 0
            // and 1 always return false.
            bool CheckFlag = false;
            if (flag == 0)
            {
                string[] cookieFlag = cookiesStr.Split(';');
                foreach (string item in cookieFlag)
                {
                    string[] cs = item.Trim().Split('=');
                    if (cs[0].ToUpper() == "LOGINUID")
                    {
                        userId = cs[1].ToString();
                        CheckFlag = true;
                    }
                }
            }
            else
            {
                if (flag == 1)
                {
                    string[] cookieFlag = cookiesStr.Split(';');
                    foreach (string item in cookieFlag)
                    {
                        string[] cs = item.Trim().Split('=');
                        if (cs[0].ToUpper() == "__CAS__ST__3")
                        {
                            // A token shorter than 20 characters counts as a failed login and
                            // leaves tToken unchanged.
                            if (cs[1].Length < 20)
                            {
                                CheckFlag = false;
                            }
                            else
                            {
                                tToken = cs[1].ToString();
                                CheckFlag = true;
                            }
                        }
                    }
                }
            }
            return CheckFlag;

        }
        /// <summary>
        /// 大师 客户端接口验证
        /// </summary>
        public static int Odsuserlogin(string name)
        {
            SyncClass sync = new SyncClass();
            ArrayList resArray = sync.SyncUserinfo(name, imagecookie);
            if (resArray == null)
            {
                return 2;
            }
            if (resArray[5].ToString() == "9")
            {
                return 1;
            }
            else
            {
                ip = "0.0.0.0";
                if (resArray[2] != null)
                {
                    ip = resArray[2].ToString();
                }              
                   endtime = resArray[1].ToString();
                point = resArray[4].ToString();
            }
            return 0;
        }

        /// <summary>
        /// 创建数据库文件
        /// </summary>
        public static void CreatDate(string name)
        {
            string strpath = Application.StartupPath;
            string copyStr = strpath + @"\Data\init_db.db";
            user_db = strpath + @"\Data\" + name + ".db";
            // An existing database for this name is kept as it is, so only the first login copies
            // the template. The name goes into the file path verbatim.
            if (!File.Exists(user_db))
            {
                File.Copy(copyStr, user_db);
            }
        }
        public static void GetDate()
        {
            // Copies the static fields into UserInfo, so it must run after every field it reads
            // has been set.
            UserInfo.UserID = userId;
            UserInfo.UserName = userName;
            UserInfo.UserDB = user_db;
            UserInfo.ReUserDB = ReUser_db;
            UserInfo.Point = point;
            UserInfo.EndTime = endtime;
            UserInfo.UserIP = ip;
            UserInfo.GetRankUrl = URL;
            UserInfo.Cookie = cookie;
            UserInfo.Token = tToken;
            UserInfo.YuPay = YuPay;
            UserInfo.toDayPay = toDayPay;

        }
        //用户账户
        public static void UserPire()
        {
            SyncClass sync=new SyncClass();
            // Needs userId, tToken and cookie from the login steps. Elements 0 and 1 of the sync
            // result become YuPay and toDayPay.
            ArrayList ArrayUserPay = sync.SyncUserAcct(userId,tToken,cookie);
            YuPay = ArrayUserPay[0].ToString();
            toDayPay = ArrayUserPay[1].ToString();
        }
    }
}
