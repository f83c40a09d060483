/*
 * Reads, clears and bulk-loads the planinfo table. Bulk loading uses a connection held in a field:
 * call OpenDataBase once to open it and begin a transaction, call Insert for each plan, then call
 * CloseDataBase to commit and close. Insert does not open the connection itself.
 */
using System.Data;
using System.Data.SQLite;

namespace DataAccess
{
    public class PlanData
    {
        /// <summary>
        /// 查找计划数据
        /// </summary>
        public DataTable SelecteData()
        {
            SqliteConnect sc = new SqliteConnect(Models.UserInfo.UserDB);
            DataTable dt = sc.select("SELECT PLANID,PLANNAME,DEVICEPREFER FROM planinfo ");
            sc.conn.Close();
            return dt;
        }
        /// <summary>
        /// 删除计划数据表
        /// </summary>
        public void DelData()
        {
            SqliteConnect sc = new SqliteConnect(Models.UserInfo.UserDB);
            sc.delete("delete from planinfo");
            sc.conn.Close();
        }
        /// <summary>
        /// Built when the object is created, so it uses the UserDB path that is current at that
        /// moment.
        /// </summary>
        SQLiteConnection conn = new SQLiteConnection("Data Source=" + Models.UserInfo.UserDB);
        SQLiteTransaction tran;
        public void Insert(string planId,string planName,string devicePrefer)
        {
            string sql = "insert into planinfo(PLANID,PLANNAME,DEVICEPREFER) values(@planid,@planname,@deviceprefer)";
            // Null arguments are stored as empty strings.
            SQLiteCommand cmd = new SQLiteCommand(sql, conn);
            cmd.Parameters.AddWithValue("@planid", planId ?? "");
            cmd.Parameters.AddWithValue("@planname", planName ?? "");
            cmd.Parameters.AddWithValue("@deviceprefer", devicePrefer ?? "");
            cmd.ExecuteNonQuery();
        }

        public bool OpenDataBase()
        {
            if (conn == null)
            {
                conn = new SQLiteConnection("Data Source=" + Models.UserInfo.UserDB);
            }
            try
            {
                // A failure to open the connection or begin the transaction is reported as false
                // rather than thrown.
                conn.Open();
                tran = conn.BeginTransaction();
                return true;
            }
            catch
            {
                return false;
            }
        }


        public bool CloseDataBase()
        {
            try
            {
                // Returns false if OpenDataBase was never called, since tran is then null.
                tran.Commit();
                conn.Close();
                return true;
            }
            catch
            {
                return false;
            }
        }
    }
}
