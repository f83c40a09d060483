/*
 * Mirrors RunBaseBLL's insert, delete, select and start queries against RunMicroData, with a fresh
 * data object per call and no stored state. It has no counterpart to Update_Run.
 */
using DataAccess;
using System.Data;

namespace Business
{
    public class RunMicroBLL
    {
        public void Insert_winfoIdlist(string winfoIdlist)
        {
            RunMicroData runMicroData = new RunMicroData();
            runMicroData.Insert_winfoIdlist(winfoIdlist);
        }

        public void Del_winfoIdlist(string winfoIdlist)
        {
            RunMicroData runMicroData = new RunMicroData();
            runMicroData.Del_winfoIdlist(winfoIdlist);
        }

        public DataTable SelBaseData_Goup()
        {
            RunMicroData runMicroData = new RunMicroData();
            return runMicroData.SelBaseData_Goup();
        }
        public DataTable Update_Start()
        {
            RunMicroData runMicroData = new RunMicroData();
            return runMicroData.Update_Start();
        }
    }
}
