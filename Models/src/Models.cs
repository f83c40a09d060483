/*
 * Declares plain data holders with no behaviour of their own. Most groups pair an outer type (a
 * status string, an error code and an untyped data object) with a type whose only member is an
 * untyped listData object, plus a flat record of string fields for plans, units, words, account
 * figures, monitor folders and items, search results or IP blacklists. Because data and listData
 * are typed object, whatever fills them can store any value, and readers must cast or convert it
 * to the expected shape. A per-keyword pricing record, three enums and static classes holding
 * process-wide settings, session values and the current word, unit and folder complete the set.
 */
using System.Net;
using System.Net.Cache;

namespace Models
{
    //数据库同步序列类
    public class SyncInfoVarClass
    {
    }
    //planinfo
    public class PlanInfoLevelone
    {
        /// <summary>
        /// status and errorCode are text, so a caller testing them compares strings rather than
        /// numbers; both stay null until assigned.
        /// </summary>
        public string status { get; set; }
        public string errorCode { get; set; }
        /// <summary>
        /// data is object, so it accepts any value; a reader must cast it before use, and an
        /// explicit cast to the wrong type throws InvalidCastException at run time.
        /// </summary>
        public object data { get; set; }
    }

    /// <summary>
    /// No element type is fixed for listData, so a list of any record type, or any other value, can
    /// be stored in it.
    /// </summary>
    public class PlanInfoDataLeveltwo
    {
        public object listData { get; set; }
    }

    /// <summary>
    /// Every field is a string, including counts, rates and money values such as clks, clkrate and
    /// paysum; arithmetic needs parsing first, and an empty or non-numeric value makes double.Parse
    /// throw FormatException.
    /// </summary>
    public class PlanInfoListDataLevelthree
    {
        public string planstat { get; set; }
        public string trans { get; set; }
        public string cprostat { get; set; }
        public string avgprice { get; set; }
        public string allnegativecnt { get; set; }

        public string wregion { get; set; }

        public string planid { get; set; }
        public string wbudget { get; set; }

        public string clkrate { get; set; }

        public string shows { get; set; }


        public string cproprice { get; set; }
        public string allipblackcnt { get; set; }
        public string planname { get; set; }
        public string paysum { get; set; }
        public string pausestat { get; set; }
        public string showpay { get; set; }
        public string clks { get; set; }
        public string showprob { get; set; }
        public string deviceprefer { get; set; }
    }
    //unitinfo
    public class UnitInfoLevelone
    {
        public string status { get; set; }
        public string errorCode { get; set; }
        public object data { get; set; }
    }

    /// <summary>
    /// Has the same single untyped listData member as the plan holder, so the same casting applies
    /// before its contents can be read.
    /// </summary>
    public class UnitInfoDataLeveltwo
    {
        public object listData { get; set; }
    }

    /// <summary>
    /// Uses the same string-only layout as the plan record, carrying both unitid and planid as
    /// text.
    /// </summary>
    public class UnitInfoListDataLevelthree
    {
        public string unitid { get; set; }
        public string clks { get; set; }
        public string planname { get; set; }
        public string paysum { get; set; }
        public string clkrate { get; set; }
        public string allnegativecnt { get; set; }
        public string unitname { get; set; }
        public string planid { get; set; }
        public string unitstat { get; set; }
        public string showpay { get; set; }
        public string unitbid { get; set; }
        public string pausestat { get; set; }
        public string shows { get; set; }
        public string avgprice { get; set; }
        public string trans { get; set; }

    }
    //WORDINFO
    public class WordInfoLevelone
    {
        public string status { get; set; }
        public string errorCode { get; set; }
        public object data { get; set; }
    }

    public class WordInfoDataLeveltwo
    {
        public object listData { get; set; }
    }

    /// <summary>
    /// Carries wordid, winfoid, unitid and planid side by side, all as strings, so matching against
    /// unit or plan records means comparing text, where "12" and "012" are unequal.
    /// </summary>
    public class WordInfoListDataLevelthree
    {
        public string activestat { get; set; }

        public string showpay { get; set; }
        public string wordstat { get; set; }
        public string wordid { get; set; }
        public string clks { get; set; }
        public string trans { get; set; }
        public string pausestat { get; set; }
        public string planname { get; set; }
        public string paysum { get; set; }
        public string wctrl { get; set; }
        public string unitname { get; set; }
        public string unitid { get; set; }
        public string clkrate { get; set; }
        public string showqstat { get; set; }
        public string wmatch { get; set; }
        public string shows { get; set; }
        public string planid { get; set; }
        public string winfoid { get; set; }
        public string avgprice { get; set; }
        public string unitbid { get; set; }
        public string bid { get; set; }
        public string showword { get; set; }
        public string wurl { get; set; }

    }

    //useracct
    public class UserAcctLevelone
    {
        public string status { get; set; }
        public string errorCode { get; set; }
        public object data { get; set; }
    }

    public class UserAcctDataLeveltwo
    {
        public object listData { get; set; }
    }

    /// <summary>
    /// Budget, balance and spend values are strings; weekbudget and wbudget are separate fields,
    /// and nothing here relates them.
    /// </summary>
    public class UserAcctListDataLevelthree
    {
        public string weekbudget { get; set; }
        public string bgttype { get; set; }
        public string userstat { get; set; }
        public string balance { get; set; }
        public string daysconsumable { get; set; }
        public string wbudget { get; set; }
        public string wregion { get; set; }
        public string todaypaysum { get; set; }
    }

    //monifolders, moniwords
    public class MonitorIDLevelone
    {
        public string status { get; set; }
        public string errorCode { get; set; }
        public object data { get; set; }
    }

    public class MonitorIDDataLeveltwo
    {
        public object listData { get; set; }
    }

    /// <summary>
    /// moniwordcount is a string, so a count of 5 arrives as "5" and must be parsed before it can
    /// be summed or compared.
    /// </summary>
    public class MonitorIDListDataLevelthree
    {
        public string moniwordcount { get; set; }
        public string shows { get; set; }
        public string paysum { get; set; }
        public string fstat { get; set; }
        public string foldername { get; set; }
        public string folderid { get; set; }
        public string clks { get; set; }

        

    }

    /// <summary>
    /// Has the same three-member layout as the other outer types, so values from one cannot be
    /// assigned to another without copying field by field.
    /// </summary>
    public class MonitorItemLevelone
    {
        public string status { get; set; }
        public string errorCode { get; set; }
        public object data { get; set; }
    }

    public class MonitorItemDataLeveltwo
    {
        public object listData { get; set; }
    }

    /// <summary>
    /// Has the same fields as the word record except activestat, in a different order; as a
    /// separate type it cannot stand in for that record.
    /// </summary>
    public class MonitorItemListDataLevelthree
    {
        public string showword { get; set; }
        public string bid { get; set; }
        public string avgprice { get; set; }
        public string unitname { get; set; }
        public string paysum { get; set; }
        public string trans { get; set; }
        public string pausestat { get; set; }
        public string unitbid { get; set; }
        public string wmatch { get; set; }
        public string wurl { get; set; }
        public string wordstat { get; set; }
        public string shows { get; set; }
        public string winfoid { get; set; }
        public string showqstat { get; set; }
        public string clks { get; set; }
        public string wctrl { get; set; }
        public string unitid { get; set; }
        public string clkrate { get; set; }
        public string wordid { get; set; }
        public string planname { get; set; }
        public string planid { get; set; }
        public string showpay { get; set; }

    }

    //SearchKeyWord

    //搜索关键词相关数据
    public class SearchKeyWordLevelone
    {
        public string status { get; set; }
        public string errorCode { get; set; }
        public object data { get; set; }
    }

    /// <summary>
    /// group and attr are object like the other untyped holders, while query, logid and the two
    /// query-type fields are text.
    /// </summary>
    public class SearchKeyWordLeveltwo
    {
        public object group { get; set; }
        public string query { get; set; }
        public object attr { get; set; }
        public string actaulquerytype { get; set; }
        public string logid { get; set; }
        public string recquerytype { get; set; }
    }

    public class SearchKeyWordLevelthree
    {
        public object resultitem { get; set; }
    }

    /// <summary>
    /// index, pv and total_weight are strings, so sorting by them directly gives text order,
    /// placing "100" before "20".
    /// </summary>
    public class SearchKeyWordLevelfour
    {
        public string index { get; set; }
        public object attr_index { get; set; }
        public string word { get; set; }
        public string pv_trend_month { get; set; }
        public string wordid { get; set; }
        public string kwc { get; set; }
        public string total_weight { get; set; }
        public string pv { get; set; }
    }

    //合作伙伴用户登陆相关類

    //GetInfo
    public class OdsuserloginLevellone
    {
        public string status { get; set; }
        public string info { get; set; }
        public object data { get; set; }
    }

    /// <summary>
    /// Login details such as end_time, point and lastlogion_time are all strings, so date or number
    /// checks need parsing first.
    /// </summary>
    public class OdsuserloginLeveltwo
    {
        public string baidu_user { get; set; }
        public string userstatus { get; set; }
        public string lastlogin_ip { get; set; }
        public string lastlogion_time { get; set; }
        public string end_time { get; set; }
        public string point { get; set; }
    }

    //UpdateLoginTime
    public class MoblieLevellone
    {
        /// <summary>
        /// Unlike the other outer types, data is a string and the message field is errmsg rather
        /// than errorCode or info, so this response cannot be handled by code written for those
        /// types.
        /// </summary>
        public string status { get; set; }
        public string errmsg { get; set; }
        public string data { get; set; }
    }

    //ifExcludeIP
    public class IfExcludeIPlone
    {
        /// <summary>
        /// Puts info before status and keeps data untyped, matching the login holder's member names
        /// but not their order.
        /// </summary>
        public string info { get; set; }
        public string status { get; set; }
        public object data { get; set; }
    }

    public class IfExcludeIPtwo
    {
        public string baidu_user { get; set; }
        public string status { get; set; }
        /// <summary>
        /// update_time is object rather than string, so its stored form is not fixed here and must
        /// be checked when read.
        /// </summary>
        public object update_time { get; set; }
    }

    
    public class IPblackLevelone
    {
        public string status { get; set; }
        public string errorCode { get; set; }
        public object data { get; set; }

    }

    /// <summary>
    /// Besides the untyped listData it carries sum as a string, separate from the list itself;
    /// nothing here keeps the two consistent.
    /// </summary>
    public class IPblackLeveltwo
    {
        public object listData { get; set; }
        public string sum { get; set; }
    }

    /// <summary>
    /// ipblack is the only member and is untyped, so the blacklist entries it holds must be cast to
    /// their actual type before use.
    /// </summary>
    public class IPblackLevelthree
    {
        public object ipblack { get; set; }
    }

    public class AdvancedipblackLevelone
    {
        public string status { get; set; }
        public string errorCode { get; set; }
        public object data { get; set; }

    }

    /// <summary>
    /// Mirrors the IP blacklist holder with its own listData and sum, as a distinct type.
    /// </summary>
    public class AdvancedipblackLeveltwo
    {
        public object listData { get; set; }
        public string sum { get; set; }
    }

    /// <summary>
    /// advancedipblack, like ipblack, is untyped and must be cast before reading.
    /// </summary>
    public class AdvancedipblackLevelthree
    {
        public object advancedipblack { get; set; }
    }



    //存储每个关键词的起始参数，开始之前存点书，关闭之前全部恢复为进入前的存储前的数据，很重要

    public class KeyWordStartInfo
    {
        /// <summary>
        /// A new instance starts with null strings, zero numbers, false flags and the first member
        /// of each enum: ModifyType Base, KeyStatus Stop, RunStatus None. Code that relies on those
        /// values therefore needs every field set before use.
        /// </summary>
        public string KeyID;

        //关键词名称，如果是带有词的绝对匹配，则带有转义符[]""
        public string KeyWordName;

        //现在的调价方式（普通，省钱，抢位置）（这个会动态调整）
        public ModifyType ModifyType;

        //推广对象状态
        public KeyStatus KeyStatus;

        //当前运行状态
        public RunStatus RunStatus;

        //小数字调价
        public bool BSmall;

        //不要指定排名调价
        public bool BNoWantRank;

        //优先排名调价
        public bool BPriorityRan;

        //优先排名
        public int PriorityWantRank;

        //想要的排名
        public int WantRankLeft;

        //想要试试的排名
        public int TryRank;

        //之前排名
        public int CurrentRank;

        //调价幅度
        public double StepPrice;

        //最大出价
        public double MaxPrice;

        //最小出价
        public double MinPrice;

        //当前单价
        public double CurrentPrice;

        //原始出价
        public double OriginalPrice;

        //地区
        public int AreaID;

        //上次调价是正调价还是负调价
        public bool BUpPrice;

        //跳过调价次数
        public int SkipCount;

    }

    //当前关键词的状态
    public enum KeyStatus
    {
        //关键词已紧急暂停推广
        Stop,
        //关键词推广等待中
        Waiting,
        //关键词推广进行中
        Runing,
        //关键词推广超过最高限价
        OutOfMaxPrice,
        //关键词推广低于最低限价
        OutOfMinPrice,
        //关键词推广无设置
        NoSetting,
        //关键词无推广
        NoTuiGuang,
        //关键词在广告中没有
        Ad,
        //关键词检索超时
        TimeOut,
        //关键词已完成
        Finished

    }

    //关键词调价模式
    public enum ModifyType
    {
        /// <summary>
        /// Base is value 0 and so is the default for any uninitialised ModifyType field.
        /// </summary>
        Base,
        SaveMoney,
        PriorityRank,
    }

    //关键词运行状态
    public enum RunStatus
    {
        /// <summary>
        /// None is value 0 and the default; members are numbered 0 to 9 in declared order, so
        /// inserting or reordering members changes any numeric value that has been stored or
        /// compared.
        /// </summary>
        None,
        StartWork,
        ModifyPrice,
        FirstWait,
        FirstGetRank,
        WaitAgain,
        GetRankAgain,
        ProcessResult,
        Finished,
        价格暂停
    }

    //关键词信息的通用配置
    public static class KeyWordSetInfo
    {
        //最高出价
        public static string MaxPrice;
        //指定排名
        public static string LeftRank;
        //调价幅度
        public static string StepPrice;
        //微调方式
        public static string MicroType;
        //超过最高限价暂停推广
        public static bool OutofMaxPrice;
        //低于最低限价暂停推广
        public static bool OutofMinPrice;
        //检索次数
        public static string GetRankSubTime;
        //额度%
        public static string UPPERCENT;
        //地区
        public static string Area;
    }

    //用户信息
    public static class UserInfo
    {
        /// <summary>
        /// Static fields hold a single process-wide copy: every reader sees the last value written,
        /// strings start null and IsSync and IsURL start false. No locking is done here, so
        /// concurrent writers can interleave.
        /// </summary>
        public static string UserID;
        public static string UserName;
        public static string UserDB;
        public static string ReUserDB;
        public static string Point;
        public static string EndTime;
        public static string UserIP;
        public static string GetRankUrl;
        /// <summary>
        /// Cookie stays null until a CookieContainer is assigned, and because it is static, every
        /// request given it shares the same stored cookies.
        /// </summary>
        public static CookieContainer Cookie;
        public static string Token;
        public static string YuPay;
        public static string toDayPay;
        public static bool IsSync;
        public static string SyncIP;
        public static bool IsURL;
    }

    //关键词信息
    public static class WordInfo
    {
        /// <summary>
        /// Holds one word's values at a time; setting them for a second word overwrites the first,
        /// and every field starts null.
        /// </summary>
        public static string WINFOID;
        public static string SHOWWORD;
        public static string BID;
        public static string UNITBID;
        public static string PAYSUM;
        public static string PLANID;
        public static string UNITID;
        public static string TRANS;
        public static string CLKS;
        public static string SHOWS;
        public static string WORDSTAT;
        public static string PAUSESTAT;
        public static string WMATCH;
        public static string SHOWQSTAT;
    }

    //创意信息
    public static class UnitInfo
    {
        /// <summary>
        /// Shares the one-at-a-time static pattern of the word values, holding a single unit's id,
        /// name and plan id.
        /// </summary>
        public static string UNITID;
        public static string UNITNAME;
        public static string PLANID;
    }

    //推广组信息
    public static class MfolderInfo
    {
        /// <summary>
        /// Holds one folder's id and name process-wide; assigning another folder replaces both.
        /// </summary>
        public static string FOLDERID;
        public static string FOLDERNAME;
    }

    //推广组内容配置信息
    public static class MfolderitemInfo
    {
        /// <summary>
        /// Links one folder to a word, plan and unit through four static strings; with only one
        /// copy, a folder holding several words can represent just one of them at a time.
        /// </summary>
        public static string FOLDERID;
        public static string WINFOID;
        public static string PLANID;
        public static string UNITID;
    }
}
