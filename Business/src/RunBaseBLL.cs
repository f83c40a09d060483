/*
 * Passes run-list and bid status operations to the data layer, building a new RunBaseData for each
 * call so that no state is kept between calls. Lists of ids travel as single strings in whatever
 * format RunBaseData expects, and they are neither split nor checked here.
 */
using DataAccess;
using System.Data;
using Winista.Text.HtmlParser;
using Models;
using System.Web;

namespace Business
{
    public class RunBaseBLL
    {
        public void Insert_winfoIdlist(string winfoIdlist)
        {
            RunBaseData runBaseData = new RunBaseData();
            runBaseData.Insert_winfoIdlist(winfoIdlist);
        }

        public void Del_winfoIdlist(string winfoIdlist)
        {
            RunBaseData runBaseData = new RunBaseData();
            runBaseData.Del_winfoIdlist( winfoIdlist);
        }

        public DataTable SelBaseData_Goup()
        {
            RunBaseData runBaseData = new RunBaseData();
          return runBaseData.SelBaseData_Goup();
        }

        public DataTable Update_Start()
        {
            RunBaseData runBaseData = new RunBaseData();
            return runBaseData.Update_Start();
        }

        /// <summary>
        /// This is the only write in the class that carries a per-row status value; it is passed
        /// through as an integer.
        /// </summary>
        public void Update_Run(string winfoid,string bid,int stat)
        { 
          RunBaseData runBaseData = new RunBaseData();
          runBaseData.Update_Run(winfoid,bid, stat);
        }
}
}
