/*
 * Wraps one UnitData instance per UnitBLL object and keeps the last selected table in the public
 * Unitinfo field.
 */
using System;
using DataAccess;
using System.Data;

namespace Business
{
    public class UnitBLL
    {
        /// <summary>
        /// Starts empty and is replaced by the new table on each SelecteData call.
        /// </summary>
        public DataTable Unitinfo=new DataTable ();
        SyncClass sync = new SyncClass();
        UnitData unitData = new UnitData();

        public DataTable SelecteData()
        {
            Unitinfo = unitData.SelecteData();
            return Unitinfo;
        }

        public void DelData()
        {
            unitData.DelData();
        }

        public void Insert(Boolean ifEnd)
        {
            unitData.Insert(ifEnd);
        }
    }
}
