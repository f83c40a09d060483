/*
 * Reads, clears and bulk-loads MFOLDERITEMINFO, which links monitor folders to keywords together
 * with their plan and unit. Insert uses the same batch pattern as the folder table. The first call
 * opens a field connection and a transaction, and each call writes one row from the shared
 * Models.MfolderitemInfo values. The call with ifEnd true commits, closes and resets the counter.
 */
using System.Data;
using System.Data.SQLite;

namespace DataAccess
{
    public class SyncMonitorFolderItemData
    {
        /// <summary>
        /// Holds the table last returned by SelecteData.
        /// </summary>
        public DataTable MonitorItem = new DataTable();
        public DataTable Selet_ID = new DataTable();

        /// <summary>
        /// 获取关注文件夹数据
        /// </summary>
        public DataTable SelecteData(string user_db)
        {
            // Unlike the other methods, this one reads the database at the path passed in rather
            // than at Models.UserInfo.UserDB.
            SqliteConnect sc = new SqliteConnect(user_db);
            MonitorItem = sc.select("select folderid,winfoid,planid,unitid from MFOLDERITEMINFO");
            sc.conn.Close();
            return MonitorItem;
        }
        /// <summary>
        /// 删除关注文件夹数据
        /// </summary>
        public void DelData()
        {
            SqliteConnect sc = new SqliteConnect(Models.UserInfo.UserDB);
            // The delete runs through select: the adapter executes it, fills an empty table and
            // closes the connection.
            sc.select("delete from MFOLDERITEMINFO");
            sc.conn.Close();
        }
        /// <summary>
        /// 插入关注文件夹数据
        /// </summary>
        private int transactionCount = 0;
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

            string sql = "insert into MFOLDERITEMINFO(FOLDERID,WINFOID,PLANID,UNITID) values(@folderid,@winfoid,@planid,@unitid)";
            SQLiteCommand cmd = new SQLiteCommand(sql, conn);
            cmd.Parameters.AddWithValue("@folderid", Models.MfolderitemInfo.FOLDERID ?? "");
            cmd.Parameters.AddWithValue("@winfoid", Models.MfolderitemInfo.WINFOID ?? "");
            cmd.Parameters.AddWithValue("@planid", Models.MfolderitemInfo.PLANID ?? "");
            // Null values are stored as empty strings.
            cmd.Parameters.AddWithValue("@unitid", Models.MfolderitemInfo.UNITID ?? "");
            cmd.ExecuteNonQuery();
            if (ifEnd)
            {
                tran.Commit();
                conn.Close();
                transactionCount = 0;
            }

        }
    }
}
