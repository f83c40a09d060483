/*
 * Wraps SyncMonitorFolderIDData's select, delete and insert for monitor-folder ids and keeps the
 * last selected table in a public field.
 */
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using DataAccess;
using Models;
 
namespace Business
{
    public class SyncMonitorFolderIDBLL
    {

        private SyncClass sync = new SyncClass();
        private SyncMonitorFolderIDData syncMonitorFolderIDData = new SyncMonitorFolderIDData();
        public DataTable monitorID = new DataTable();
         


       public DataTable SelecteData()
        {
           // monitorID is replaced on each call, so it holds the most recent result. Before the
           // first call it is an empty table.
           monitorID= syncMonitorFolderIDData.SelecteData();
           return monitorID;
        }


       public void DelData()
       {
           syncMonitorFolderIDData.DelData();


       }

       public void Insert(bool ifEnd)
       {
           // The ifEnd flag is passed through unchanged.
           syncMonitorFolderIDData.Insert(ifEnd);
        
       }

    }
}
