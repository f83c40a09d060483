/*
 * Maintains the group tree stored in GROUPINFO and its mirror GROUPINFO_Copy in the user database
 * at Models.UserInfo.UserDB. AddData, DelData and update each open a fresh SqliteConnect, and
 * delete and rename are applied to both tables; Selecte reads the combined view V_GROUPINFO.
 * CopyBaseGroup and CopyDerGroup each rebuild GROUPINFO_Copy from scratch inside one transaction
 * and then reset the GROUPID of every SETINFO row. Because both overwrite the same rows, whichever
 * of the two runs last decides the grouping.
 */
using System;
using System.Data;
using System.Data.SQLite;

namespace DataAccess
{
    public class GroupinfoData
    {
        public String AddData(String groupName, String parentId)
        {
            SqliteConnect sc = new SqliteConnect(Models.UserInfo.UserDB);
            // The group name is bound as a parameter, but parentId is spliced in as SQL text, so
            // it must be a numeric literal string such as "12".
            SQLiteCommand cmd = new SQLiteCommand("INSERT INTO GROUPINFO (groupName,PARENTID) VALUES (@groupName," + parentId + ")", sc.conn);
            cmd.Parameters.AddWithValue("@groupName", groupName ?? "");
            cmd.ExecuteNonQuery();

            // Reads back the largest Groupid as the new row's id. The loop keeps the last row's
            // value and leaves "" when the table is empty.
            DataTable dt = sc.select("select  Groupid  from GROUPINFO order by Groupid desc limit 1 ");
            String groupId = "";
            foreach (DataRow dr in dt.Rows)
            {
                groupId = dr["Groupid"].ToString();
            }
            sc.conn.Close();
            return groupId;
        }

        public void DelData(String id)
        {
            SqliteConnect sc = new SqliteConnect(Models.UserInfo.UserDB);
            // id is a comma-separated list placed inside IN (...), so "3,7" removes groups 3 and 7
            // from both tables.
            sc.insert("delete from GROUPINFO where groupID in (" + id + ")");
            sc.insert("delete from GROUPINFO_Copy where groupID in (" + id + ")");
            sc.conn.Close();
        }

        public void update(String gid, String gname)
        {
            SqliteConnect sc = new SqliteConnect(Models.UserInfo.UserDB);
            // gid is spliced into the SQL text and must be a single numeric id. The name is bound
            // as a parameter, and a null name is stored as empty.
            SQLiteCommand cmd = new SQLiteCommand("update GROUPINFO  set groupName=@groupName where groupID =" + gid, sc.conn);
            cmd.Parameters.AddWithValue("@groupName", gname ?? "");
            cmd.ExecuteNonQuery();
            cmd = new SQLiteCommand("update GROUPINFO_Copy  set groupName=@groupName where groupID =" + gid, sc.conn);
            cmd.Parameters.AddWithValue("@groupName", gname ?? "");
            cmd.ExecuteNonQuery();
            sc.conn.Close();
        }

        public DataTable Selecte()
        {
            SqliteConnect sc = new SqliteConnect(Models.UserInfo.UserDB);
            DataTable dt = sc.select("SELECT GROUPID,PARENTID,GROUPNAME FROM V_GROUPINFO");
            sc.conn.Close();
            return dt;
        }

        /// <summary>
        /// 形成根据基础数据分组
        /// </summary>
        public void CopyBaseGroup()
        {
            SQLiteConnection conn = new SQLiteConnection("Data Source=" + Models.UserInfo.UserDB);
            conn.Open();
            SQLiteTransaction tran = conn.BeginTransaction();

            string sql = "delete from groupinfo_copy;";
            SQLiteCommand cmd = new SQLiteCommand(sql, conn);
            cmd.ExecuteNonQuery();

            // Plans become top-level rows with parent 0. Units are added next with their plan id
            // as parent, which gives a two-level tree.
            sql = "insert into groupinfo_copy select cast(planid as integer),0,planname from planinfo;";
            cmd = new SQLiteCommand(sql, conn);
            cmd.ExecuteNonQuery();

            sql = "insert into groupinfo_copy select cast(unitid as integer),cast(planid as integer),unitname from unitinfo;";
            cmd = new SQLiteCommand(sql, conn);
            cmd.ExecuteNonQuery();

            // Each SETINFO row is assigned its own unit's group, matching the unit rows inserted
            // above.
            sql = "update setinfo set groupid=unitid;";
            cmd = new SQLiteCommand(sql, conn);
            cmd.ExecuteNonQuery();

            tran.Commit();
            conn.Close();
        }

        /// <summary>
        /// 形成根据关注数据分组
        /// </summary>
        public void CopyDerGroup()
        {
            SQLiteConnection conn = new SQLiteConnection("Data Source=" + Models.UserInfo.UserDB);
            conn.Open();
            SQLiteTransaction tran = conn.BeginTransaction();

            string sql = "delete from groupinfo_copy;";
            SQLiteCommand cmd = new SQLiteCommand(sql, conn);
            cmd.ExecuteNonQuery();

            // Monitor folders become a flat, one-level list with parent 0.
            sql = "insert into groupinfo_copy select cast(FOLDERID as integer),0,FOLDERNAME from MFOLDERINFO;";
            cmd = new SQLiteCommand(sql, conn);
            cmd.ExecuteNonQuery();

            // Every SETINFO row takes its folderid as its group, matching the folder rows inserted
            // above.
            sql = "update setinfo set groupid=folderid;";
            cmd = new SQLiteCommand(sql, conn);
            cmd.ExecuteNonQuery();

            tran.Commit();
            conn.Close();
        }
    }
}
