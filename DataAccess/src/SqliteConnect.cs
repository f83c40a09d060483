/*
 * Wraps one SQLite connection that opens as soon as the object is built. The insert, update and
 * delete methods are identical and run any statement that returns no rows. select fills a
 * DataTable and then closes the connection, so select has to be the last call made on an instance.
 */
using System.Data;
using System.Data.SQLite;

namespace DataAccess
{
    public class SqliteConnect
    {
        public SQLiteConnection conn;
        public string ConnString;

        /**
         *用于新建立用户的构造函数
         ***/
        public SqliteConnect(string Dbpath)
        {
            // Dbpath is a file path appended to "Data Source=".
            ConnString = "Data Source=";
            ConnString += Dbpath;
            conn = new SQLiteConnection(ConnString);
            conn.Open();
        }
        /// <summary>
        /// 插入
        /// </summary>
        /// <param name="sql"></param>
        public void insert(string sql)
        {
            SQLiteCommand cmd = new SQLiteCommand(sql, conn);
            cmd.ExecuteNonQuery();
        }
        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="sql"></param>
        public void update(string sql)
        {
            SQLiteCommand cmd = new SQLiteCommand(sql, conn);
            cmd.ExecuteNonQuery();
        }
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="sql"></param>
        public void delete(string sql)
        {
            SQLiteCommand cmd = new SQLiteCommand(sql, conn);
            cmd.ExecuteNonQuery();
        }
        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="sql"></param>
        public DataTable select(string sql)
        {
            SQLiteCommand cmd = new SQLiteCommand(sql, conn);
            // The adapter reads all rows into memory before the connection is closed, so the
            // returned table stays usable afterwards.
            SQLiteDataAdapter sda = new SQLiteDataAdapter(cmd);
            DataTable dt = new DataTable();
            sda.Fill(dt);
            conn.Close();
            return dt;
        }
        /// <summary>
        /// 关闭数据库连接conn.Close()
        /// </summary>
        public void Close()
        {
            // Callers may also close through the public conn field directly.
            conn.Close();
        }


    }
}
