/*
 * Builds the URLs and form bodies that the rest of the program sends to Baidu's login, ad console
 * and search pages, and to separate authorization and data-center services. Each method is a pure
 * string builder with no state, so a new DefinedVar can be created wherever one is needed, as
 * ChangePriceNew does. Several console methods return the same request.ajax address, and what they
 * ask for is set by the matching Post… body, which carries userid, token and a params JSON. Some
 * bodies URL-encode their JSON and some append it raw, and callers pass them to HttpClass.PostData
 * unchanged.
 */
using System;
using System.Text;
using System.Web;

namespace Business
{
    /// <summary>
    /// 地址定义类
    /// </summary>
    public class DefinedVar
    {
        /// <summary>
        /// 首页
        /// </summary>
        /// <returns></returns>
        public string Main_url()
        {
            // This is the console home address, and it is returned as a fixed string.
            string MainUrl = "http://www2.baidu.com";
            return MainUrl;
        }
        /// <summary>
        /// 验证码获取地址
        /// </summary>
        /// <returns></returns>
        public string Verification_url()
        {
            // This is the address of the login page's verification image.
            string VerificationUrl = "http://cas.baidu.com/?action=image";
            return VerificationUrl;
        }
        /// <summary>
        /// 用户授权信息获取地址
        /// </summary>
        public string Auth_url( string username)
        {
            // The username is appended raw as the last path segment. It is not encoded.
            string Auth_url = "http://203.0.113.10/Web/Admin/index.php/Baidu/serverinfo/id/";
            return Auth_url + username;
        }

        /// <summary>
        /// 用户授权域名
        /// </summary>
        /// <param name="username"></param>
        /// <returns></returns>
        public string Auth_Domain(string username)
        {

            // This builds the same kind of address as Auth_url, for the domain authorization
            // record. The username is again appended raw.
            string Auth_url = "http://203.0.113.10/Web/Admin/index.php/Baidu/domaininfo/id/";
            return Auth_url + username;
        }

        /// <summary>
        /// login.php
        /// </summary>
        /// <returns></returns>
        public string Login_url()
        {
            // This is the login form's submit address, over HTTPS.
            string LoginUrl = "https://cas.baidu.com/?action=login";
            return LoginUrl;
        }
        /// <summary>
        /// uid.php
        /// </summary>
        /// <returns></returns>
        public string Login_uid()
        {
            // The u parameter holds the console home, percent-encoded once, as the redirect target
            // after the check.
            string LoginUrl = "http://cas.baidu.com/?action=check&appid=3&u=http%3A%2F%2Fwww2.baidu.com%2F&fromLogin=1";
            return LoginUrl;
        }
        /// <summary>
        /// 密保问题获取地址
        /// </summary>
        /// <returns></returns>
        public string Quest_url()
        {
            // The redirect target is nested two levels deep. Each level is percent-encoded once
            // more, so a ':' in the innermost URL appears as %253A.
            string QuestUrl = "https://cas.baidu.com/?module=front&controller=sc&action=scQuestion&appid=3&u=http%3A%2F%2Fcas.baidu.com%2F%3Faction%3Dcheck%26appid%3D3%26u%3Dhttp%253A%252F%252Fwww2.baidu.com%252F%26fromLogin%3D1";
            return QuestUrl;
        }
        /// <summary>
        /// 手机验证发送短信
        /// </summary>
        /// <returns></returns>
        public string Quest_phone_sms_url()
        {
            // The fixed query, including the numbered flag, is sent as given.
            string Quest_phone_sms_url = "https://cas.baidu.com/?modules=front&controller=sc&action=smsSend&b1358178853867=1";
            return Quest_phone_sms_url;
        }
        /// <summary>
        /// 手机验证
        /// </summary>
        /// <param name="userid"></param>
        /// <returns></returns>
        public string Quest_phone_html_url(string userid)
        {
            // The userid is appended raw at the end of the innermost encoded redirect. A userid
            // containing '&' or '%' would change that nesting.
            string QuestUrl = "https://cas.baidu.com/?module=front&controller=sc&action=smsValidate&appid=3&u=http%3A%2F%2Fcas.baidu.com%2F%3Faction%3Dcheck%26appid%3D3%26u%3Dhttp%253A%252F%252Ffengchao.baidu.com%252Fnirvana%252Fmain.html%253Fuserid%253D" + userid;
            return QuestUrl;
        }
        /// <summary>
        /// 短信验证提交地址
        /// </summary>
        /// <returns></returns>
        public string Quest_phone_sms_auth_url()
        {
            // This is the SMS code submit address. Its redirect is nested like Quest_url's.
            string Quest_phone_sms_auth_url = "https://cas.baidu.com/?module=front&controller=sc&action=smsValidate&appid=3&u=http%3A%2F%2Fcas.baidu.com%2F%3Faction%3Dcheck%26appid%3D3%26u%3Dhttp%253A%252F%252Fwww2.baidu.com%252F%26fromLogin%3D1";
            return Quest_phone_sms_auth_url;
        }
        /// <summary>
        /// 查询关键词
        /// </summary>
        /// <returns></returns>
        public string RequestKeyWord_url()
        {
            // This is the keyword research endpoint. It is used with PostRequestKeyWord.
            string RequestKeyWordUrl = "http://fengchao.baidu.com/nirvana/request.ajax?path=GET/kr/word";
            return RequestKeyWordUrl;
        }
        /// <summary>
        /// 普通用户或者推广大师
        /// </summary>
        /// <param name="userid"></param>
        /// <returns></returns>
        public string Usertype_url(string userid)
        {
            // The same userid is placed in both the uid and userid parameters.
            string Usertype_url = "http://fengchao.baidu.com/indexAction.do?uid=";
            string Userid = "&userid=";
            return Usertype_url + userid + Userid + userid;
        }
        /// <summary>
        /// 账户余额
        /// </summary>
        /// <returns></returns>
        public string Balance_url()
        {
            // Balance_url, Totalpaysum_url, SyncInfo, IPBlack and Advancedipblack all return this
            // same address. The request body decides which fields come back.
            string Balance_url = "http://fengchao.baidu.com/nirvana/request.ajax?path=GET/material";
            return Balance_url;
        }
        /// <summary>
        /// 当天该账户总消费
        /// </summary>
        /// <returns></returns>
        public string Totalpaysum_url()
        {
            string Totalpaysum_url = "http://fengchao.baidu.com/nirvana/request.ajax?path=GET/material";
            return Totalpaysum_url;
        }
        /// <summary>
        /// 后台排名URL
        /// </summary>
        /// <returns></returns>
        public string BackSearch_url()
        {
            // ChangePriceNew.GetBackRank posts its preview query to this address.
            string BackSearch_url = "http://fengchao.baidu.com/nirvana/request.ajax?path=GET/Preview";
            return BackSearch_url;
        }
        /// <summary>
        /// 前台排名URL
        /// </summary>
        /// <returns></returns>
        public string FrontSearch_url(string keyword)
        {
            // The keyword must already be URL-encoded. GetRank encodes it as GB2312 before
            // calling.
            string FrontSearch_url = "http://www.baidu.com/s?wd=" + keyword;
            return FrontSearch_url;
        }
        /// <summary>
        /// 同步计划单元
        /// </summary>
        public string SyncPlanUnit()
        {
            // This is the account tree endpoint for plans and units.
            string PlanUnitUrl = "http://fengchao.baidu.com/nirvana/request.ajax?path=GET/accounttree/childrennodes";
            return PlanUnitUrl;
        }
        /// <summary>
        /// 同步账户信息
        /// </summary>
        /// <returns></returns>
        public string SyncInfo()
        {
            string SyncInfo = "http://fengchao.baidu.com/nirvana/request.ajax?path=GET/material";
            return SyncInfo;
        }
        /// <summary>
        /// 同步监控文件夹ID
        /// </summary>
        /// <returns></returns>
        public string SyncMonitorID()
        {
            // This is paired with PostMonitorID.
            string SyncInfo = "http://fengchao.baidu.com/nirvana/request.ajax?path=GET/avatar/monifolders";
            return SyncInfo;
        }
        /// <summary>
        /// 监控文件夹中关键词
        /// </summary>
        /// <returns></returns>
        public string SyncMonitorItem()
        {
            // This is paired with PostMonitorItem.
            string SyncInfo = "http://fengchao.baidu.com/nirvana/request.ajax?path=GET/avatar/moniwords";
            return SyncInfo;
        }
        /// <summary>
        /// 域名授权
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        public string domain_auth(string userId)
        {
            // The userId is appended raw.
            string auth_url = "http://www2.baidu.com/user/user_edit.php?fromFC=1&uid=" + userId;
            return auth_url;
        }
        /// <summary>
        /// 向数据中心获取用户名的验证信息
        /// </summary>
        /// <returns></returns>
        public string Odsuser_auth(string userName)
        {
            // The userName is appended raw as the last path segment.
            string odsuser = "http://www.datacenter.example/HD/index.php/Odsuserlogin/getuserlogin/baidu_user/" + userName;
            return odsuser;
        }
        /// <summary>
        /// 数据中心的接口
        /// </summary>
        /// <returns></returns>
        public string Odsuser()
        {
            // This is the data-center callback address. PostOdsuser builds its body.
            string odsuser = " http://www.datacenter.example/HD/Index.php/Odsuserchangeinfo/callback";
            return odsuser;
        }

        #region IPBlack
        /// <summary>
        /// IP黑名单添加
        /// </summary>
        /// <returns></returns>
        public string IPBlack()
        {
            // This is read with the PostIp body.
            string interface_url = "http://fengchao.baidu.com/nirvana/request.ajax?path=GET/material";
            return interface_url;
        }
        /// <summary>
        /// IPBlack更新接口
        /// </summary>
        /// <returns></returns>
        public string IPBlackUpdate()
        {
            // IPBlackUpdate and the advanced blacklist update share this account-modify address.
            // The body names the field that changes.
            string interface_url = "http://fengchao.baidu.com/nirvana/request.ajax?path=MOD/account";
            return interface_url;
        }
        /// <summary>
        /// 反作弊
        /// </summary>
        /// <returns></returns>
        public string Advancedipblack()
        {
            // This is read with the Postadvancedipblack body.
            string interface_url = "http://fengchao.baidu.com/nirvana/request.ajax?path=GET/material";
            return interface_url;
        }
        #endregion


        #region 黑类信息获取
        /// <summary>
        /// 用户名是否在排斥用户名内
        /// </summary>
        /// <param name="userName"></param>
        /// <returns></returns>
        public string IfExcludeIP(string userName)
        {
            // The userName is appended raw.
            string interface_url = "http://www.datacenter.example/HD/index.php/Dwmalice/getstatus/baidu_user/" + userName;
            return interface_url;
        }
        /// <summary>
        /// 信息返回
        /// </summary>
        /// <returns></returns>
        public string ErrorsMessage()
        {
            // This is paired with the PostErrors body.
            string interface_url = "http://www.datacenter.example/HD/index.php/Error/sendmsg";
            return interface_url;
        }

        #endregion
        /// <summary>
        /// 验证码URL
        /// </summary>
        /// <returns></returns>
        public string GetCode()
        {
            // This is the console's verification image address.
            string interface_url = "http://fengchao.baidu.com/nirvana/vcode";
            return interface_url;
        }

        #region 验证码
        /// <summary>
        /// 存放验证码的地址
        /// </summary>
        public string PostCodeURL()
        {
            // This is the same address as BackSearch_url. The preview request is sent again with a
            // vcode added by PostCode.
            string interface_url = "http://fengchao.baidu.com/nirvana/request.ajax?path=GET/Preview";
            return interface_url;
        }
        #endregion
 
        /// <summary>
        /// Builds a preview request carrying the typed verification code. Only the JSON part is
        /// URL-encoded. keyword and vcode go into it as given, so a keyword already encoded by the
        /// caller ends up encoded twice, as in GetBackRank.
        /// </summary>
        public string PostCode(string keyword, string userId, string token, string area, string vcode)
        {
            string postdata, postdata1;
            postdata = @"path=GET%2FPreview&userid="
                      + userId + "&token=" + token + "&params=";
            postdata1 = @"{""area"":" + area + @",""pageNo"":0,""keyword"":""" + keyword + @""",""device"":1,""vcode"":""" + vcode + @"""}";

            postdata1 = HttpUtility.UrlEncode(postdata1, System.Text.Encoding.GetEncoding("utf-8"));
            return postdata + postdata1;
        }
        /// <summary>
        /// The result starts with '&amp;', so it is meant to be appended after other parameters.
        /// Only error_msg is URL-encoded, while baidu_user, flag and SystemType go in raw.
        /// </summary>
        public string PostErrors(string baidu_user, string error_msg, string flag, string SystemType )
        {
            string postErrors; 
             postErrors = "&baidu_user=" + baidu_user + "&error_msg=" + HttpUtility.UrlEncode(error_msg, System.Text.Encoding.GetEncoding("utf-8")) + "&flag=" + flag + "&system=" + SystemType;
            return postErrors;
        }
        #region 用到的POST接口
        /// <summary>
        /// 查询IP地址是否写入
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="token"></param>
        /// <returns></returns>
        public string PostIp(string userid, string token)
        {
            // The params JSON, which asks for the account's ipblack field, is appended without URL
            // encoding.
            string postIp, postIp1;
            postIp = @"path=GET%2Fmaterial&userid="
                     + userid + "&token=" + token + "&params=";
            postIp1 = @"{""level"":""useracct"",""fields"":[""ipblack""]}";
            return postIp + postIp1;
        }
        /// <summary>
        /// IP黑名单更新
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="token"></param>
        /// <param name="IP"></param>
        /// <returns></returns>
        public string UpdatePostIp(string userid, string token, string IP)
        {
            // The IP value is placed verbatim inside a quoted JSON string, and the JSON is not
            // URL-encoded.
            string postIp, postIp1;
            postIp = @"path=MOD%2Faccount&userid="
                     + userid + "&token=" + token + "&params=";
            postIp1 = @"{""items"":{""ipblack"":" + @"""" + IP + @"""}}";
            return postIp + postIp1;
        }

        #region 反作弊
        /// <summary>
        /// 添加反作弊
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="token"></param>
        /// <returns></returns>
        public string Postadvancedipblack(string userid, string token)
        {
            // Unlike PostIp, this body has no path= prefix, so the path comes only from the
            // address's query string.
            string postadvancedipblack, postadvancedipblack1;
            postadvancedipblack = @"userid="
                      + userid + "&token=" + token + "&params=";
            postadvancedipblack1 = @"{""level"":""useracct"",""fields"":[""advancedipblack""]}";
            return postadvancedipblack + postadvancedipblack1;
        }
        /// <summary>
        /// 反作弊更新
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="token"></param>
        /// <param name="IP"></param>
        /// <returns></returns>
        public string UpdatePostadvancedIp(string userid, string token, string IP)
        {
            // This is the same shape as UpdatePostIp, but it sets advancedipblack.
            string postUpdate, postUpdate1;
            postUpdate = @"path=MOD%2Faccount&userid="
                     + userid + "&token=" + token + "&params=";
            postUpdate1 = @"{""items"":{""advancedipblack"":" + @"""" + IP + @"""}}";
            return postUpdate + postUpdate1;

        }
        #endregion

        /// <summary>
        /// 数据发送
        /// </summary>
        /// <param name="baidu_user"></param>
        /// <param name="change_count"></param>
        /// <param name="change_time"></param>
        /// <param name="time"></param>
        /// <param name="chang_type"></param>
        /// <returns></returns>
        public string PostOdsuser(string baidu_user, string change_count, string change_time, string time, string chang_type)
        {
            // The fields are joined with '@' after "content=" and none is encoded. For example,
            // ("u", "3", "10", "t", "1") gives "content=u@3@10@t@1".
            string odsuser;
             odsuser = "content=" + baidu_user + "@" + change_count + "@" + change_time + "@" + time + "@" + chang_type;

            return odsuser;
        }
        #endregion


        #region 同步相关参数
        /// <summary>
        /// 以计划ID方式获取当前账户所有的关键词信息
        /// </summary>
        public string PostSyncWordInfo_PlanId(string userid, string token, string planid)
        {
            // The planid is inserted between brackets, so a comma-separated list such as "11,12"
            // becomes [11,12]. The limit is sent as the string "100000", the times are left empty,
            // and the whole JSON is URL-encoded as UTF-8.
            string postSyncWordInfo, postSyncWordInfo1;
            postSyncWordInfo = @"userid="
                    + userid + "&token=" + token + "&params=";
            postSyncWordInfo1 = @"{""limit"":""100000"",""endtime"":""""," +
                              @"""starttime"":""""," +
                              @"""level"":""wordinfo"",""condition"":{""planid"":"
                              + "[" + planid + "]" + @"},""fields"":[""showword"",""wordstat"",""bid"",""showqstat"",""clks"",""paysum"",""shows"",""winfoid"",""unitid"",""planid"",""unitbid"",""wordid"",""trans"",""wmatch"",""pausestat""]}";

            postSyncWordInfo1 = HttpUtility.UrlEncode(postSyncWordInfo1, System.Text.Encoding.GetEncoding("utf-8"));
            string postSyncWordInfo_total = postSyncWordInfo + postSyncWordInfo1;
            return postSyncWordInfo_total;
        }
        /// <summary>
        /// 以单元ID方式获取当前账户所有的关键词信息
        /// </summary>
        public string PostSyncWordInfo_UnitId(string userid, string token, string unitid)
        {
            // This is the same request as PostSyncWordInfo_PlanId, filtered by unitid instead.
            string postSyncWordInfo, postSyncWordInfo1;
            postSyncWordInfo = @"userid="
                    + userid + "&token=" + token + "&params=";
            postSyncWordInfo1 = @"{""limit"":""100000"",""endtime"":""""," +
                              @"""starttime"":""""," +
                              @"""level"":""wordinfo"",""condition"":{""unitid"":"
                              + "[" + unitid + "]" + @"},""fields"":[""showword"",""wordstat"",""bid"",""showqstat"",""clks"",""paysum"",""shows"",""winfoid"",""unitid"",""planid"",""unitbid"",""wordid"",""trans"",""wmatch"",""pausestat""]}";

            postSyncWordInfo1 = HttpUtility.UrlEncode(postSyncWordInfo1, System.Text.Encoding.GetEncoding("utf-8"));
            string postSyncWordInfo_total = postSyncWordInfo + postSyncWordInfo1;
            return postSyncWordInfo_total;
        }
        /// <summary>
        /// 获取账户的推广单元信息
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="token"></param>
        /// <returns></returns>
        public string PostSyncUnitInfo(string userid, string token)
        {
            // There is no condition, so units across the whole account are requested.
            string postSyncUnitInfo, postSyncUnitInfo1;
            postSyncUnitInfo = @"userid="
                      + userid + "&token=" + token + "&params=";
            postSyncUnitInfo1 = @"{""limit"":""100000"",""endtime"":""""," +
                              @"""starttime"":""""," +
                              @"""level"":""unitinfo"",""fields"":[""unitname"",""unitid"",""planid""]}";


            postSyncUnitInfo1 = HttpUtility.UrlEncode(postSyncUnitInfo1, System.Text.Encoding.GetEncoding("utf-8"));
            string postSyncUnitInfo_total = postSyncUnitInfo + postSyncUnitInfo1;
            return postSyncUnitInfo_total;
        }
        /// <summary>
        /// 获取推广计划信息
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="token"></param>
        /// <returns></returns>
        public string PostSyncPlanInfo(string userid, string token)
        {
            // This request has no limit field, unlike the word and unit requests.
            string postSyncPlanInfo, postSyncPlanInfo1;
            postSyncPlanInfo = @"userid="
                       + userid + "&token=" + token + "&params=";
            postSyncPlanInfo1 = @"{""endtime"":""""," +
                              @"""starttime"":""""," +
                              @"""level"":""planinfo"",""fields"":[""planname"",""planid"",""deviceprefer""]}";


            postSyncPlanInfo1 = HttpUtility.UrlEncode(postSyncPlanInfo1, System.Text.Encoding.GetEncoding("utf-8"));
            string postSyncPlanInfo_total = postSyncPlanInfo + postSyncPlanInfo1;
            return postSyncPlanInfo_total;
        }
        /// <summary>
        /// 计划ID方式获取指定计划下所有关键词信息
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="token"></param>
        /// <param name="planid"></param>
        /// <returns></returns>
        public string PostSearchPriceWordInfo(string userid, string token, string planid)
        {
            // Only wordstat and winfoid are asked for, for every word in the given plans.
            string postPostSearchPriceWordInfo, postPostSearchPriceWordInfo1;
            postPostSearchPriceWordInfo = @"userid="
                      + userid + "&token=" + token + "&params=";
            postPostSearchPriceWordInfo1 = @"{""limit"":""100000"",""endtime"":""""," +
              @"""starttime"":""""," +
              @"""level"":""wordinfo"",""condition"":{""planid"":"
              + "[" + planid + "]" + @"},""fields"":[""wordstat"",""winfoid""]}";

            postPostSearchPriceWordInfo1 = HttpUtility.UrlEncode(postPostSearchPriceWordInfo1, System.Text.Encoding.GetEncoding("utf-8"));
            string postSyncWordInfo_total = postPostSearchPriceWordInfo + postPostSearchPriceWordInfo1;
            return postSyncWordInfo_total;
        }
        /// <summary>
        /// 获取账户详细信息
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="token"></param>
        /// <returns></returns>
        public string PostUserAcct(string userid, string token)
        {
            // This JSON is appended without URL encoding.
            string postUseracct, postUseracct1, postUseracct2;
            postUseracct = @"userid="
                                  + userid + "&token=" + token + "&params=";
            postUseracct1 = @"{""level"":""useracct"",""fields"":[""userstat"",""balance"",""daysconsumable"",""todaypaysum"","
                + @"""bgttype"",""wbudget"",""weekbudget"",""wregion""]}";

            postUseracct2 = postUseracct + postUseracct1;
            return postUseracct2;
        }
        /// <summary>
        /// 同步监控文件夹ID
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="token"></param>
        /// <returns></returns>
        public string PostMonitorID(string userid, string token)
        {
            // The condition is empty, so all monitor folders are listed. The JSON is not
            // URL-encoded.
            string postMonitorID, postMonitorID1, postMonitorID3;
            postMonitorID = @"userid="
                                  + userid + "&token=" + token + "&params=";
            postMonitorID1 = @"{""endtime"":"""",""starttime"":"""",""condition"":{},""fields"":[""folderid"",""foldername"",""fstat"",""moniwordcount"","
                + @"""clks"",""shows"",""paysum""]}";

            postMonitorID3 = postMonitorID + postMonitorID1;
            return postMonitorID3;
        }
        /// <summary>
        /// 以folderid方式获取监控文件夹关键词
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="token"></param>
        /// <param name="folderid"></param>
        /// <returns></returns>
        public string PostMonitorItem(string userid, string token, string folderid)
        {
            // folderid is inserted between brackets, so a comma-separated list selects several
            // folders. The JSON is not URL-encoded.
            string postMonitorID, postMonitorID1, postMonitorID3;
            postMonitorID = @"userid="
                                  + userid + "&token=" + token + "&params=";
            postMonitorID1 = @"{""endtime"":"""",""starttime"":"""",""condition"":{""folderid"":[" + folderid + "]" + @"},""fields"":[""showword"",""unitname"",""planname"",""wordstat"",""bid"",""wmatch"",""showqstat"",""clks"",""paysum"","
                + @"""shows"",""trans"",""avgprice"",""clkrate"",""showpay"",""wurl"",""winfoid"",""unitid"",""planid"",""unitbid"",""wordid"",""pausestat"",""shadow_wurl"",""wctrl""]}";

            postMonitorID3 = postMonitorID + postMonitorID1;
            return postMonitorID3;
        }
        /// <summary>
        /// 查询关键词
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="token"></param>
        /// <param name="keyword"></param>
        /// <returns></returns>
        public string PostRequestKeyWord(string userid, string token, string keyword)
        {
            // Only the keyword is encoded, and the JSON around it stays raw. This is the reverse
            // of the sync builders, which encode the whole JSON.
            keyword = HttpUtility.UrlEncode(keyword, System.Text.Encoding.GetEncoding("utf-8"));
            string postRequestKeyWord, postRequestKeyWord1, postRequestKeyWord2;
            postRequestKeyWord = @"userid="
                                  + userid + "&token=" + token + "&params=";
            postRequestKeyWord1 = @"{""entry"":""kr_tools"",""query"":""" + keyword + @""",""rgfilter"":1,""device"":0,""querytype"":1}";

            postRequestKeyWord2 = postRequestKeyWord + postRequestKeyWord1;
            return postRequestKeyWord2;
        }
        #endregion

    }
}
