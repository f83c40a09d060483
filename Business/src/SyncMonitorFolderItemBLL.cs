/*
 * Wraps SyncMonitorFolderItemData's select, delete and insert for keywords inside monitor folders,
 * caching the last selected table.
 */
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using DataAccess;
using Models;
 
namespace Business
{
    public class SyncMonitorFolderItemBLL
    {

        private SyncClass sync = new SyncClass();
        private SyncMonitorFolderItemData syncMonitorFolderItemData = new SyncMonitorFolderItemData();

        public DataTable MonitorItem = new DataTable();
        public DataTable Selet_ID = new DataTable();

        public DataTable SelecteData(string user_db)
        {
            // MonitorItem is replaced on each call, so after a call it holds the table for the
            // last user_db queried.
            MonitorItem = syncMonitorFolderItemData.SelecteData(user_db);

            return MonitorItem;
        }


        public void DelData()
        {
            syncMonitorFolderItemData.DelData();


        }

        public void Insert(bool ifEnd)
        {
            // The ifEnd flag is passed through unchanged.
            syncMonitorFolderItemData.Insert(ifEnd);

        }
    }
}
