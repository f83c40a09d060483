/*
 * Passes tree, base-data and search queries straight through to one RefreshData instance and
 * returns its DataTables unchanged.
 */
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using Models;
using DataAccess;

namespace Business
{
    public class RefreshClass
    {
        /// <summary>
        /// Each RefreshClass owns its own RefreshData, which every query goes through.
        /// </summary>
        RefreshData refresh = new RefreshData(); //连接数据库
        public DataTable RefreshTable()//rereg.使用
        {
            return refresh.SelTreeData();
        }
        public DataTable SelBaseData()//trs.使用
        {
            return refresh.SelBaseData();
        }
        public DataTable SelBaseData_unit(string trs)
        {
            return refresh.SelBaseData_unit(trs);
        }
        public DataTable SelBaseData_FOLDER(string trs)
        {
            return refresh.SelBaseData_FOLDER(trs);
        }
        public DataTable SelBaseData_Goup(string trs)
        {
            return refresh.SelBaseData_Goup(trs);
        }
        /// <summary>
        /// All five filters are passed through unchanged. Price bounds arrive as doubles.
        /// </summary>
        public DataTable SelSearchData(string wordname, string wordstat, string stat, double minprice, double maxprice)
        {
            return refresh.SelSearchData(wordname, wordstat, stat, minprice, maxprice);
        }


    }
}
