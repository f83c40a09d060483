/*
 * Reads rows from two SQLite views into DataTables: a tree of ID, NAME, CLASS and PARENTID, and
 * the full data view filtered by unit, folder, group or search terms. Each method creates a
 * connection to the current user's database, runs one query and closes it before returning, so
 * calls share no state.
 */
using System;
using System.Linq;
using System.Data;
using Models;
namespace DataAccess
{
    public class RefreshData
    {
        public DataTable SelTreeData()
        {
            SqliteConnect cn = new SqliteConnect(UserInfo.UserDB);
            DataTable dtall = cn.select("select ID,NAME,CLASS,PARENTID from V_BASETREE");
            cn.conn.Close();
            return dtall;
        }
        public DataTable SelBaseData()
        {
            SqliteConnect cn = new SqliteConnect(UserInfo.UserDB);
            DataTable dtall = cn.select("select * from V_BASEDATAGV");
            cn.conn.Close();
            return dtall;
        }

        #region 按单元权限查询数据
        public DataTable SelBaseData_unit(string trs)
        {
            SqliteConnect cn = new SqliteConnect(UserInfo.UserDB);
            // trs goes verbatim into both IN lists, so it must already be a comma-separated SQL
            // list such as 1,2,3; results stop at 6000 rows.
            DataTable dtall = cn.select("select * from V_BASEDATAGV where (UNITID in (" + trs + ") or FOLDERID in (" + trs + ") ) limit 6000");
            cn.conn.Close();
            return dtall;
        }
        public DataTable SelBaseData_FOLDER(string trs)
        {
            SqliteConnect cn = new SqliteConnect(UserInfo.UserDB);
            // Unlike the other filters, this one also matches GROUPID and has no row cap.
            DataTable dtall = cn.select("select * from V_BASEDATAGV where (UNITID in (" + trs + ")or FOLDERID in (" + trs + ") or GROUPID in (" + trs + ") )");
            cn.conn.Close();
            return dtall;
        }
        public DataTable SelBaseData_Goup(string trs)
        {
            SqliteConnect cn = new SqliteConnect(UserInfo.UserDB);
            DataTable dtall = cn.select("select * from V_BASEDATAGV where GROUPID in (" + trs + ") limit 6000");
            cn.conn.Close();
            return dtall;
        } 
        #endregion

        #region 按搜索方式查数据        
        public DataTable SelSearchData(string wordname, string wordstat, string stat,
          double minprice, double maxprice)
        {
            SqliteConnect cn = new SqliteConnect(UserInfo.UserDB);
            // Only wordname gets its quotes doubled, while wordstat and stat go in as ready-made
            // IN lists. Invariant culture keeps '.' as the decimal point in prices. Both bounds
            // are exclusive, so a BID equal to minprice is left out.
            DataTable dtall = cn.select(string.Format(System.Globalization.CultureInfo.InvariantCulture, "select * from V_BASEDATAGV where SHOWWORD like'%{0}%' and "
                + " (WORDSTAT in ({1})) and (BID > {2}  and BID <{3} ) and "
                + "  SHOWQSTAT in ({4})",
               (wordname ?? "").Replace("'", "''"), wordstat, minprice, maxprice, stat));
            cn.conn.Close();
            return dtall;
        } 
        #endregion
    }
}
