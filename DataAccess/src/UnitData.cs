/*
 * Reads, clears and bulk-loads the unitinfo table. Insert writes one unit per call from the shared
 * Models.UnitInfo values. Calls are grouped into one transaction on a field connection: the first
 * call of a batch opens it, and the call with ifEnd true commits and closes it.
 */
using System.Data;
using System.Data.SQLite;

namespace DataAccess
{
    public class UnitData
    {
        /// <summary>
        /// 查找单元数据
        /// </summary>
        public DataTable SelecteData()
        {
            SqliteConnect sc = new SqliteConnect(Models.UserInfo.UserDB);
            DataTable dt = sc.select("select planID,unitID,unitName from unitinfo");
            sc.conn.Close();
            return dt;
        }
        /// <summary>
        /// 单元数据插入
        /// </summary>
        /// <param name="ifEnd">是否为最后一条</param>
        private int transactionCount = 0;
        /// <summary>
        /// Shared by every Insert in a batch. It is closed at the end of a batch and opened again
        /// by the next one.
        /// </summary>
        SQLiteConnection conn = new SQLiteConnection("Data Source=" + Models.UserInfo.UserDB);
        SQLiteTransaction tran;
        public void Insert(bool ifEnd)
        {
            // Starts a batch. The counter is set to 1 so that later calls reuse the open
            // transaction.
            if (transactionCount == 0)
            {
                conn.Open();
                tran = conn.BeginTransaction();
                transactionCount++;
            }

            string sql = "insert into UNITINFO(UNITID,UNITNAME,PLANID) values(@unitid,@unitname,@planid)";
            SQLiteCommand cmd = new SQLiteCommand(sql, conn);
            cmd.Parameters.AddWithValue("@unitid", Models.UnitInfo.UNITID ?? "");
            cmd.Parameters.AddWithValue("@unitname", Models.UnitInfo.UNITNAME ?? "");
            cmd.Parameters.AddWithValue("@planid", Models.UnitInfo.PLANID ?? "");
            cmd.ExecuteNonQuery();
            if (ifEnd)
            {
                // Nothing written in the batch is committed until this point.
                tran.Commit();
                conn.Close();
                transactionCount = 0;
            }

        }
        /// <summary>
        /// 删除单元数据
        /// </summary>
        public void DelData()
        {
            SqliteConnect sc = new SqliteConnect(Models.UserInfo.UserDB);
            sc.delete("delete from unitinfo");
            sc.conn.Close();
        }
    }
}
