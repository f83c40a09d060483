using System.Collections;
using System.Net;
using System.Web.Script.Serialization;
using Models;

namespace Business
{
    /// <summary>
    /// Reads the replies of the sign-in service, the data center and the account API. Each reply is
    /// read as its Levelone class first, then its data again into the matching Leveltwo class.
    /// </summary>
    public class SyncClass
    {
        private JavaScriptSerializer serializer = new JavaScriptSerializer();
        private HttpClass httpClass = new HttpClass();
        private DefinedVar definedVar = new DefinedVar();

        /// <summary>
        /// 短信发送结果：status 为 0 时已发送
        /// </summary>
        public bool moblieBak(string reply)
        {
            try
            {
                MoblieLevellone moblie = serializer.Deserialize<MoblieLevellone>(reply);
                return moblie != null && moblie.status == "0";
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 数据中心用户验证：[0] 用户名 [1] 到期时间 [2] 最后登录IP [3] 最后登录时间 [4] 积分 [5] 用户状态；
        /// 拒绝或无法读取时返回 null
        /// </summary>
        public ArrayList SyncUserinfo(string name, CookieContainer cookie)
        {
            ArrayList reply = httpClass.GetHtmlData(definedVar.Odsuser_auth(name), cookie);
            try
            {
                OdsuserloginLevellone levelone = serializer.Deserialize<OdsuserloginLevellone>(reply[1].ToString());
                if (levelone == null || levelone.status != "1" || levelone.data == null)
                {
                    return null;
                }
                OdsuserloginLeveltwo user = serializer.ConvertToType<OdsuserloginLeveltwo>(levelone.data);
                return new ArrayList { user.baidu_user, user.end_time, user.lastlogin_ip, user.lastlogion_time, user.point, user.userstatus };
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// 账户余额：[0] 余额 [1] 当天消费
        /// </summary>
        public ArrayList SyncUserAcct(string userId, string token, CookieContainer cookie)
        {
            ArrayList reply = httpClass.PostData(definedVar.PostUserAcct(userId, token), definedVar.Balance_url(), cookie);
            UserAcctLevelone levelone = serializer.Deserialize<UserAcctLevelone>(reply[1].ToString());
            UserAcctDataLeveltwo data = serializer.ConvertToType<UserAcctDataLeveltwo>(levelone.data);
            UserAcctListDataLevelthree acct = serializer.ConvertToType<UserAcctListDataLevelthree[]>(data.listData)[0];
            return new ArrayList { acct.balance, acct.todaypaysum };
        }
    }
}
