/*
 * Reads, clears and bulk-loads the WORDINFO keyword table. SelePlanName picks active keywords of
 * plans chosen by name, and SelecteData returns the V_BASEDATAGV view. The two delete methods
 * clear keywords by plan or by unit, each in one transaction. Insert loads keywords in batches
 * from the shared Models.WordInfo values: the first call opens a field connection and a
 * transaction, and the call with ifEnd true commits and closes.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;

namespace DataAccess
{
    public class WordData
    {
        /// <summary>
        /// 查询程序主界面推广组中的关键词
        /// </summary>
        /// <param name="listplanName">计划名称集合</param>
        public DataTable SelePlanName(List<string> listplanName)
        {
            DataTable dt = new DataTable();
            SqliteConnect sc = new SqliteConnect(Models.UserInfo.UserDB);
            SQLiteCommand cmd = new SQLiteCommand(sc.conn);
            List<string> names = new List<string>();
            // Each name gets its own parameter, so ["A","B"] gives "IN ( @planname0,@planname1)".
            // Null names are bound as empty strings.
            for (int i = 0; i < listplanName.Count; i++)
            {
                names.Add("@planname" + i);
                cmd.Parameters.AddWithValue("@planname" + i, listplanName[i] ?? "");
            }
            // Only keywords with wordstat 0 are returned, sorted by plan. Each row gets two added
            // constant columns, WORDSTAT '3' and STRATPRICE '0.4'.
            cmd.CommandText = "SELECT SHOWWORD , PLANID , BID , WINFOID , '3' AS WORDSTAT , '0.4' AS STRATPRICE FROM WORDINFO WHERE PLANID IN ( SELECT PLANID FROM PLANINFO WHERE PLANNAME IN ( " + string.Join(",", names) + ")) and wordstat = 0 ORDER BY PLANID";
            new SQLiteDataAdapter(cmd).Fill(dt);

            sc.conn.Close();
            return dt;
        }
        /// <summary>
        /// 查询关键词数据
        /// </summary>
        public DataTable SelecteData()
        {
            SqliteConnect sc = new SqliteConnect(Models.UserInfo.UserDB);
            DataTable dt = sc.select("select * from V_BASEDATAGV");
            sc.conn.Close();
            return dt;
        }

        /// <summary>
        /// 删除（计划中）关键词数据
        /// </summary>
        /// <param name="planID">计划id</param>
        public void DelData(List<string> planID)
        {
            SQLiteConnection conn = new SQLiteConnection("Data Source=" + Models.UserInfo.UserDB);
            conn.Open();
            SQLiteTransaction tran = conn.BeginTransaction();
            // Runs one parameterized delete per plan id, all committed together. An empty list
            // commits no change.
            for (int i = 0; i < planID.Count; i++)
            {
                string sql = "delete from wordinfo where planID=@planid";
                SQLiteCommand cmd = new SQLiteCommand(sql, conn);
                cmd.Parameters.AddWithValue("@planid", planID[i] ?? "");
                cmd.ExecuteNonQuery();
            }

            tran.Commit();
            conn.Close();
        }
        public void DelData_Unit(System.Collections.ArrayList unitID)
        {
            SQLiteConnection conn = new SQLiteConnection("Data Source=" + Models.UserInfo.UserDB);
            conn.Open();
            SQLiteTransaction tran = conn.BeginTransaction();
            for (int i = 0; i < unitID.Count; i++)
            {
                string sql = "delete from wordinfo where unitID=@unitid";
                SQLiteCommand cmd = new SQLiteCommand(sql, conn);
                // Each element is converted with ToString, so no element may be null.
                cmd.Parameters.AddWithValue("@unitid", unitID[i].ToString());
                cmd.ExecuteNonQuery();
            }

            tran.Commit();
            conn.Close();
        }


        /// <summary>
        /// 插入关键词数据
        /// </summary>
        private int transactionCount = 0;
        /// <summary>
        /// Field connection shared across one Insert batch and opened by its first call.
        /// </summary>
        SQLiteConnection conn = new SQLiteConnection("Data Source=" + Models.UserInfo.UserDB);
        SQLiteTransaction tran;
        public void Insert(bool ifEnd)
        {
            if (transactionCount == 0)
            {
                conn.Open();
                tran = conn.BeginTransaction();
                transactionCount++;
            }

            // Only the four text fields are bound as parameters. The numeric fields from BID to
            // SHOWQSTAT are spliced in as SQL text, so each must render as a valid numeric
            // literal.
            string sql = "insert into WORDINFO(WINFOID,SHOWWORD,BID,UNITBID,PAYSUM,PLANID,UNITID,TRANS,CLKS,SHOWS,WORDSTAT,PAUSESTAT,WMATCH,SHOWQSTAT) values("
                 + "@winfoid,"
                 + "@showword,"
                 + Models.WordInfo.BID + ","
                 + Models.WordInfo.UNITBID + ","
                 + Models.WordInfo.PAYSUM + ","
                 + "@planid,"
                 + "@unitid,"
                 + Models.WordInfo.TRANS + ","
                 + Models.WordInfo.CLKS + ","
                 + Models.WordInfo.SHOWS + ","
                 + Models.WordInfo.WORDSTAT + ","
                 + Models.WordInfo.PAUSESTAT + ","
                 + Models.WordInfo.WMATCH + ","
                 + Models.WordInfo.SHOWQSTAT
                 + ")";
            SQLiteCommand cmd = new SQLiteCommand(sql, conn);
            cmd.Parameters.AddWithValue("@winfoid", Models.WordInfo.WINFOID ?? "");
            cmd.Parameters.AddWithValue("@showword", Models.WordInfo.SHOWWORD ?? "");
            cmd.Parameters.AddWithValue("@planid", Models.WordInfo.PLANID ?? "");
            cmd.Parameters.AddWithValue("@unitid", Models.WordInfo.UNITID ?? "");
            cmd.ExecuteNonQuery();
            if (ifEnd)
            {
                // The batch becomes visible only here. The reset counter makes the next Insert
                // open a new transaction.
                tran.Commit();
                conn.Close();
                transactionCount = 0;
            }

        }
    }
}
