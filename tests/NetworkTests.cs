/*
 * Exercises sign-in, SMS verification, bid changes, rank lookup, HTTP retries and search-page
 * parsing against local services that write the captcha and SMS codes they issue into the
 * STUBS_STATE directory. SignIn resets the login cookies, fetches a captcha image and then calls
 * MethLogin. MethLogin returns 0 when signed in, 1 when an SMS code is still needed and 2 when
 * refused, and publishes the account through the static UserInfo. Tests that need an account
 * therefore sign in first, and values they set on UserInfo stay for later calls.
 */
using System;
using System.Collections;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using Business;
using Models;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Run under stubs/run: the sign-in, API, results page, sync peer and data center stand-ins.
    /// </summary>
    public class NetworkTests
    {
        static string Issued(string kind)
        {
            // Reads the last code issued of the given kind, "captcha" or "sms", from a file of
            // that name.
            return File.ReadAllText(Path.Combine(Environment.GetEnvironmentVariable("STUBS_STATE"), kind));
        }

        static int SignIn(string name, string password, bool rightCaptcha = true)
        {
            // A new cookie container starts a fresh session, so the captcha fetched next is the
            // one this login must answer.
            Login.imagecookie = new CookieContainer();
            using (var captcha = Login.Pic())
                Assert.True(captcha.Width > 20);
            // "0000x" stands for a wrong captcha answer.
            return Login.MethLogin(name, password, rightCaptcha ? Issued("captcha") : "0000x");
        }

        static KeyWordStartInfo Word(string id, string keyword, double price = 0)
        {
            return new KeyWordStartInfo { KeyID = id, KeyWordName = keyword, CurrentPrice = price, WantRankLeft = 2 };
        }

        [Fact]
        public void MethLogin_DirectAccountIsSignedInAndPublished()
        {
            Assert.Equal(0, SignIn("xianhua", "xianhua123"));
            Assert.Equal("3001001", UserInfo.UserID);
            Assert.Equal("xianhua", UserInfo.UserName);
            Assert.Equal("xianhua.example", UserInfo.GetRankUrl);
            Assert.Equal(new[] { "1234.56", "78.90" }, new[] { UserInfo.YuPay, UserInfo.toDayPay });
            Assert.True(UserInfo.Token.Length >= 20);
            // The database path is built with backslash separators.
            Assert.EndsWith(@"\Data\xianhua.db", UserInfo.UserDB);
            Assert.True(File.Exists(UserInfo.UserDB.Replace('\\', '/')));
        }

        [Fact]
        public void MethLogin_RefusesAWrongPasswordOrCaptcha()
        {
            // A wrong password, a wrong captcha and an unknown name all give 2.
            Assert.Equal(2, SignIn("xianhua", "wrong"));
            Assert.Equal(2, SignIn("xianhua", "xianhua123", false));
            Assert.Equal(2, SignIn("nobody", "xianhua123"));
        }

        [Fact]
        public void MethLogin_SmsAccountPassesOnlyWithTheBoundPhoneAndCode()
        {
            // Code 1 means SMS is still required, though the user database already exists.
            Assert.Equal(1, SignIn("dangao", "dangao123"));
            Assert.True(File.Exists(Login.user_db.Replace('\\', '/')));
            // Only the bound number is accepted (0); another number gives 2.
            Assert.Equal(2, Login.SendPhonen("13900000000"));
            Assert.Equal(0, Login.SendPhonen("13800000002"));
            Assert.False(Login.SMSLogin("x" + Issued("sms")));
            Assert.True(Login.SMSLogin(Issued("sms")));
            Assert.Equal("3001002", UserInfo.UserID);
            Assert.Equal("dangao.example", UserInfo.GetRankUrl);
            Assert.Equal("88.00", UserInfo.YuPay);
        }

        [Fact]
        public void Odsuserlogin_ReportsTheDataCentersRefusal()
        {
            Assert.Equal(2, Login.Odsuserlogin("xianhua"));
        }

        [Fact]
        public void ModifyPrice_StoresTheBidAndMovesTheRank()
        {
            SignIn("xianhua", "xianhua123");
            Assert.True(ChangePriceNew.ModifyPrice(Word("1002", "鲜花速递", 0.5)));
            Assert.Equal(new ArrayList { 2, 2 }, ChangePriceNew.GetRank("鲜花速递", "xianhua.example"));
            // Raising the bid from 0.5 to 2.5 moves the first rank from 2 to 1.
            Assert.True(ChangePriceNew.ModifyPrice(Word("1002", "鲜花速递", 2.5)));
            Assert.Equal(new ArrayList { 1, 2 }, ChangePriceNew.GetRank("鲜花速递", "xianhua.example"));
            // Fails for a keyword id not held by this account, and for an unknown token.
            Assert.False(ChangePriceNew.ModifyPrice(Word("2001", "蛋糕", 9)));
            UserInfo.Token = "unknown-token-unknown-token";
            Assert.False(ChangePriceNew.ModifyPrice(Word("1002", "鲜花速递", 2.5)));
        }

        [Fact]
        public void GetRank_ReadsThePublicPageOrTheSyncPeer()
        {
            SignIn("xianhua", "xianhua123");
            // The same ranks must come back from the public page (IsSync false) and from the sync
            // peer at SyncIP.
            foreach (bool sync in new[] { false, true })
            {
                UserInfo.IsSync = sync;
                UserInfo.SyncIP = "127.0.0.1";
                KeyWordStartInfo word = Word("1001", "鲜花");
                Assert.Equal(new ArrayList { 3, 4 }, ChangePriceNew.GetRank(word));
                Assert.Equal(3, word.CurrentRank);
                Assert.False(word.BNoWantRank);

                word = Word("0", "礼品");
                Assert.Equal(new ArrayList { 0, 0 }, ChangePriceNew.GetRank(word));
                // An unranked keyword returns 0,0, is recorded as rank 10 and gets BNoWantRank
                // set.
                Assert.Equal(10, word.CurrentRank);
                Assert.True(word.BNoWantRank);

                word = Word("1001", "鲜花");
                // With this status a stored rank of 4 stays 4, while a stored rank of 1 is
                // replaced by the found 3.
                word.RunStatus = RunStatus.价格暂停;
                word.CurrentRank = 4;
                ChangePriceNew.GetRank(word);
                Assert.Equal(4, word.CurrentRank);
                word.CurrentRank = 1;
                ChangePriceNew.GetRank(word);
                Assert.Equal(3, word.CurrentRank);
            }
            KeyWordStartInfo unanswered = Word("1001", "鲜花");
            unanswered.CurrentRank = 3;
            UserInfo.SyncIP = "127.0.0.2";
            Assert.ThrowsAny<SocketException>(() => ChangePriceNew.GetRank(unanswered));
            Assert.Equal(3, unanswered.CurrentRank);
            UserInfo.IsSync = false;
            Assert.Equal(new ArrayList { 2, 4 }, ChangePriceNew.GetRank("鲜花", "lily.example"));
            // The second number stays 4 for either domain; the first is the domain's own position,
            // 0 when it is absent.
            Assert.Equal(new ArrayList { 0, 4 }, ChangePriceNew.GetRank("鲜花", "dangao.example"));
        }

        [Fact]
        public void HttpClass_GivesUpOnTheThirdReplyOtherThan200()
        {
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:8123/");
            listener.Start();
            int requests = 0;
            new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        // Each request is answered 204, which the client treats as a failure.
                        HttpListenerContext context = listener.GetContext();
                        context.Request.InputStream.CopyTo(Stream.Null);
                        // The counter is written on the listener thread and read only after both
                        // tasks have finished.
                        requests++;
                        context.Response.StatusCode = 204;
                        context.Response.Close();
                    }
                }
                catch (HttpListenerException)
                {
                }
            }) { IsBackground = true }.Start();
            HttpClass http = new HttpClass();
            // The task runs under a 30-second limit, so a retry loop that never ends fails the
            // test instead of hanging it.
            Task<Exception> get = Task.Run(() => Record.Exception(() => http.GetHtmlData("http://127.0.0.1:8123/", new CookieContainer())));
            Assert.True(get.Wait(30000));
            Assert.IsType<WebException>(get.Result);
            Task<Exception> post = Task.Run(() => Record.Exception(() => http.PostData("a=1", "http://127.0.0.1:8123/", new CookieContainer())));
            Assert.True(post.Wait(30000));
            Assert.IsType<WebException>(post.Result);
            // Three GET and three POST attempts make 6, so each call stops after its third non-200
            // reply.
            Assert.Equal(6, requests);
            // Closing makes GetContext throw HttpListenerException, which ends the listener
            // thread.
            listener.Close();
        }

        [Fact]
        public void GetBackRank_ReadsThePreview()
        {
            SignIn("xianhua", "xianhua123");
            KeyWordStartInfo word = Word("1003", "蛋糕");
            Assert.Equal(new ArrayList { 3, 3 }, ChangePriceNew.GetBackRank(word));
            Assert.Equal(3, word.CurrentRank);
            word = Word("0", "礼品");
            // An unranked keyword again gives 0,0 and a stored rank of 10.
            Assert.Equal(new ArrayList { 0, 0 }, ChangePriceNew.GetBackRank(word));
            Assert.Equal(10, word.CurrentRank);
        }

        [Fact]
        public void SearchKeyword_RanksInTablesOrInTheHeadDivs()
        {
            SignIn("xianhua", "xianhua123");
            SearchKeyword search = new SearchKeyword();
            ArrayList front = search.FrontSearch(0, 0, "鲜花", "xianhua.example");
            Assert.Contains("www.xianhua.example", (string)front[0]);
            Assert.Equal(3, front[1]);
            // With a first argument of 1 the page is not kept; "notusebrowse" takes its place
            // before the rank.
            Assert.Equal(new ArrayList { "notusebrowse", 3 }, search.FrontSearch(1, 1, "鲜花", "xianhua.example"));
            Assert.Equal(new ArrayList { "notusebrowse", 0 }, search.FrontSearch(1, 0, "鲜花", "dangao.example"));
            // AllFrontSearch adds a third number, and a second argument of 1 turns it from 4 to 0.
            Assert.Equal(new ArrayList { "notusebrowse", 2, 4 }, search.AllFrontSearch(1, 0, "鲜花", "lily.example"));
            Assert.Equal(new ArrayList { "notusebrowse", 2, 0 }, search.AllFrontSearch(1, 1, "鲜花", "lily.example"));

            ArrayList back = search.BackSearch(0, 0, "蛋糕", UserInfo.UserID, UserInfo.Token, "xianhua.example", UserInfo.Cookie);
            Assert.Contains("www.lily.example", (string)back[0]);
            Assert.Equal(3, back[1]);
            Assert.Equal(new ArrayList { "notusebrowse", 2 }, search.BackSearch(1, 1, "蛋糕", UserInfo.UserID, UserInfo.Token, "dangao.example", UserInfo.Cookie));

            Assert.Contains("<table id=\"3003\"", search.onlyFrontSearch("鲜花"));
            Assert.Contains("www.dangao.example", search.onlyBackSearch("蛋糕", 0, 1, UserInfo.UserID, UserInfo.Token, "", UserInfo.Cookie));
            // The keyword is percent-encoded as lowercase UTF-8 bytes: 鲜 gives e9 b2 9c and 花
            // gives e8 8a b1.
            Assert.Equal("%e9%b2%9c%e8%8a%b1", search.changName("鲜花"));
        }
    }
}
