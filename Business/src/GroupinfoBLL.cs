using DataAccess;
using System.Data;

namespace Business
{
    /// <summary>
    /// One GroupinfoData instance is shared by all calls on this object.
    /// </summary>
    public class GroupinfoBLL
    {

        GroupinfoData groupinfoData=new GroupinfoData ();
        /// <summary>
        /// Returns the data layer's result string unchanged. The initial empty value is always
        /// replaced.
        /// </summary>
        public string AddData(string groupName, string parentId)
        {
            string Info = "";
            Info = groupinfoData.AddData( groupName, parentId);
            return Info;
        }
        public void DelData(string id)
        {
            groupinfoData.DelData(id);
        }
        public void update(string gid, string gname)
        {
             groupinfoData.update(gid, gname);
        }
        /// <summary>
        /// The new DataTable is discarded and replaced by the data layer's result.
        /// </summary>
        public DataTable Selecte()
        {
            DataTable dt = new DataTable();
             dt = groupinfoData.Selecte ();
            return dt;
        }

        /// <summary>
        /// Copying of the base and derived groups is done entirely in GroupinfoData. This layer
        /// adds no checks.
        /// </summary>
        public void CopyBaseGroup()
        {
            groupinfoData.CopyBaseGroup();
        }
        public void CopyDerGroup()
        {
            groupinfoData.CopyDerGroup();
        }
    }
}
