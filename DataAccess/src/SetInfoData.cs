/*
 * Writes per-keyword settings and grouping into SETINFO, plus bid updates into TOUCHTRI. Each
 * method opens its own connection, runs one UPDATE built by string concatenation, and commits.
 * List arguments are comma-separated ids placed inside IN (...). The grouping methods differ in
 * the column they match: WINFOID for single keywords, UNITID for whole units.
 */
using System.Data.SQLite;

namespace DataAccess
{
    public class SetInfoData
    {
        /// <summary>
        /// 批量设置
        /// </summary>
        /// <param name="ListWinfoid"></param>
        public void UpdateData(string ListWinfoid)
        {
            SQLiteConnection conn = new SQLiteConnection("Data Source=" + Models.UserInfo.UserDB);
            conn.Open();
            SQLiteTransaction tran = conn.BeginTransaction();

            // The settings come from the shared Models.KeyWordSetInfo values, each rendered into
            // the SQL text, so they must already be valid numeric literals; every listed keyword
            // gets the same values. DATE is Unix time in seconds: the ticks since 1970-01-01
            // divided by 10,000,000 ticks per second. For example, one day after that point gives
            // 864,000,000,000 / 10,000,000 = 86,400.
            string sql = "update SETINFO  set MAXPRICE = " + Models.KeyWordSetInfo.MaxPrice
                                + ",PERPRICE = " + Models.KeyWordSetInfo.StepPrice
                                + ",LEFTRANK = " + Models.KeyWordSetInfo.LeftRank
                                + ",MICROTYPE = " + Models.KeyWordSetInfo.MicroType
                                + ",AREA = " + Models.KeyWordSetInfo.Area
                                + ",DATE = " + (System.DateTime.UtcNow.Ticks - System.DateTime.Parse("1970-01-01 00:00:00").Ticks) / 10000000L
                                + " where WINFOID in (" + ListWinfoid + ")";

            SQLiteCommand cmd = new SQLiteCommand(sql, conn);
            cmd.ExecuteNonQuery();

            tran.Commit();
            conn.Close();
        }
        /// <summary>
        /// 更新关键词分组
        /// </summary>
        public void Update_dataGV(string GroupId, string winfoidList)
        {
            SQLiteConnection conn = new SQLiteConnection("Data Source=" + Models.UserInfo.UserDB);
            conn.Open();
            SQLiteTransaction tran = conn.BeginTransaction();

            // Moves the listed keywords, for example winfoidList "5,9", into group GroupId.
            string sql = "update SETINFO  set GROUPID = " + GroupId + "  where WINFOID in (" + winfoidList + ")";

            SQLiteCommand cmd = new SQLiteCommand(sql, conn);
            cmd.ExecuteNonQuery();

            tran.Commit();
            conn.Close();
        }
        /// <summary>
        /// 树形-》树形
        /// </summary>
        public void Update_treeBase(string GroupId, string unitIDList)
        {
            SQLiteConnection conn = new SQLiteConnection("Data Source=" + Models.UserInfo.UserDB);
            conn.Open();
            SQLiteTransaction tran = conn.BeginTransaction();

            // Moves every keyword of the listed units into GroupId.
            string sql = "update SETINFO  set GROUPID = " + GroupId + "  where UNITID in (" + unitIDList + ")";

            SQLiteCommand cmd = new SQLiteCommand(sql, conn);
            cmd.ExecuteNonQuery();

            tran.Commit();
            conn.Close();
        }
        /// <summary>
        /// 树形-》组
        /// </summary>
        public void Update_treefenzu(string upGroupId, string GroupId)
        {
            SQLiteConnection conn = new SQLiteConnection("Data Source=" + Models.UserInfo.UserDB);
            conn.Open();
            SQLiteTransaction tran = conn.BeginTransaction();

            // GroupId here holds the list of unit ids and upGroupId the target group, so all
            // keywords of those units move to upGroupId.
            string sql = "update SETINFO  set GROUPID = " + upGroupId + "  where UNITID in (" + GroupId + ")";

            SQLiteCommand cmd = new SQLiteCommand(sql, conn);
            cmd.ExecuteNonQuery();

            tran.Commit();
            conn.Close();
        }

        /// <summary>
        /// 更新价格
        /// </summary>
        /// <param name="winfoid"></param>
        /// <param name="binNow"></param>
        public void Update_Price(string winfoid, string binNow)
        {
            SQLiteConnection conn = new SQLiteConnection("Data Source=" + Models.UserInfo.UserDB);
            conn.Open();
            SQLiteTransaction tran = conn.BeginTransaction();

            // Updates TOUCHTRI, not SETINFO. Both values go into the SQL text and must be numeric
            // literal strings.
            string sql = "update TOUCHTRI  set BID = " + binNow + "  where winfoid =" + winfoid;
            SQLiteCommand cmd = new SQLiteCommand(sql, conn);
            cmd.ExecuteNonQuery();

            tran.Commit();
            conn.Close();
        }
        /// <summary>
        /// 更新起价
        /// </summary>
        /// <param name="winfoid"></param>
        /// <param name="stratPrice"></param>
        public void Update_StratPrice(string winfoid, string stratPrice)
        {
            SqliteConnect sc = new SqliteConnect(Models.UserInfo.UserDB);
            // SqliteConnect opens the connection on construction; Close shuts it after this single
            // update.
            sc.update("update SETINFO  set STARTPRICE = " + stratPrice + "  where winfoid =" + winfoid);
            sc.Close();
        }
    }
}
