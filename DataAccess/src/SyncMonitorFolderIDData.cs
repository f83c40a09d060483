/*
 * Reads, clears and bulk-loads the MFOLDERINFO table of monitor folders. Insert works in batches
 * on a connection held in a field: the first call opens it and starts a transaction, and each call
 * writes one row taken from the shared Models.MfolderInfo values. A call with ifEnd true commits
 * and closes. Callers set those values before each Insert, so Insert(false), Insert(false),
 * Insert(true) writes three rows in one transaction.
 */
using System.Data;
using System.Data.SQLite;

namespace DataAccess
{
    public class SyncMonitorFolderIDData
    {
        /// <summary>
        /// 获取关注文件夹id数据
        /// </summary>
        public DataTable SelecteData()
        {
            SqliteConnect sc = new SqliteConnect(Models.UserInfo.UserDB);
            DataTable dt = sc.select("select folderid,foldername from MFOLDERINFO");
            sc.conn.Close();
            return dt;
        }
        /// <summary>
        /// 删除关注文件夹id数据
        /// </summary>
        public void DelData()
        {
            SqliteConnect sc = new SqliteConnect(Models.UserInfo.UserDB);
            sc.delete("delete from MFOLDERINFO");
            sc.conn.Close();
        }
        /// <summary>
        /// 插入关注文件夹id数据
        /// </summary>
        private int transactionCount = 0;
        /// <summary>
        /// Each instance keeps its own connection, which is reopened for every batch.
        /// </summary>
        SQLiteConnection conn = new SQLiteConnection("Data Source=" + Models.UserInfo.UserDB);
        SQLiteTransaction tran;
        public void Insert(bool ifEnd)
        {
            // transactionCount is 0 only between batches, so this block runs once per batch.
            if (transactionCount == 0)
            {
                conn.Open();
                tran = conn.BeginTransaction();
                transactionCount++;
            }

            string sql = "insert into MFOLDERINFO(FOLDERID,FOLDERNAME) values(@folderid,@foldername)";
            SQLiteCommand cmd = new SQLiteCommand(sql, conn);
            cmd.Parameters.AddWithValue("@folderid", Models.MfolderInfo.FOLDERID ?? "");
            cmd.Parameters.AddWithValue("@foldername", Models.MfolderInfo.FOLDERNAME ?? "");
            cmd.ExecuteNonQuery();
            if (ifEnd)
            {
                tran.Commit();
                conn.Close();
                // Resetting the counter lets the next Insert start a new batch.
                transactionCount = 0;
            }

        }
    }
}
