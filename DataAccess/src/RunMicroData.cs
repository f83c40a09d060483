/*
 * Mirrors the RunBaseData flow for the RUNMICRO table and the V_RUNMICRO view. Keywords listed by
 * WINFOID are copied in from V_BASEDATAGV with both prices set to their BID, can be removed by the
 * same kind of list, and are read back through the view. Each write method uses its own connection
 * and transaction.
 */
using System.Data;
using System.Data.SQLite;

namespace DataAccess
{
    public class RunMicroData
    {
        public void Insert_winfoIdlist(string winfoIdlist)
        {
            SQLiteConnection conn = new SQLiteConnection("Data Source=" + Models.UserInfo.UserDB);
            conn.Open();
            SQLiteTransaction tran = conn.BeginTransaction();

            // Ids already in RUNMICRO are skipped, so the same list can be submitted twice without
            // duplicating rows.
            string sql = "INSERT INTO RUNMICRO (WINFOID, SOURCEPRICE, NOWPRICE, STATUS)" +
                                    "SELECT WINFOID , BID, BID, 0 FROM V_BASEDATAGV t1 " +
                                    "WHERE WINFOID IN (" + winfoIdlist + ") AND NOT EXISTS " +
                                    "(SELECT 1 FROM RUNMICRO t2 WHERE t1.winfoid = t2.winfoid);";
            SQLiteCommand cmd = new SQLiteCommand(sql, conn);
            cmd.ExecuteNonQuery();

            tran.Commit();
            conn.Close();
        }

        public void Del_winfoIdlist(string winfoIdlist)
        {
            SQLiteConnection conn = new SQLiteConnection("Data Source=" + Models.UserInfo.UserDB);
            conn.Open();
            SQLiteTransaction tran = conn.BeginTransaction();

            // winfoIdlist is comma-separated text, such as "11,12", placed inside IN (...).
            string sql = "delete FROM RUNMICRO WHERE WINFOID in (" + winfoIdlist + ")";
            SQLiteCommand cmd = new SQLiteCommand(sql, conn);
            cmd.ExecuteNonQuery();

            tran.Commit();
            conn.Close();
        }

        public DataTable SelBaseData_Goup()
        {
            SqliteConnect sc = new SqliteConnect(Models.UserInfo.UserDB);

            DataTable dt = sc.select("select * from V_RUNMICRO ");

            sc.conn.Close();
            return dt;
        }

        public DataTable Update_Start()
        {
            SqliteConnect sc = new SqliteConnect(Models.UserInfo.UserDB);

            // Resets every row: the last NOWPRICE becomes SOURCEPRICE and STATUS returns to 0,
            // after which the view is returned.
            sc.update("update RUNMICRO  set SOURCEPRICE = NOWPRICE ,STATUS = 0");

            DataTable dt = sc.select("select * from V_RUNMICRO ");

            sc.conn.Close();
            return dt;
        }
    }
}
