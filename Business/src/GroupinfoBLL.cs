/*
 * Passes group operations straight to one GroupinfoData instance, created with each GroupinfoBLL
 * object and shared by all its calls, without checking or changing any argument or result.
 */
using DataAccess;
using System.Data;

namespace Business
{
    public class GroupinfoBLL
    {

        GroupinfoData groupinfoData=new GroupinfoData ();
        /// <summary>
        /// Returns the data layer's result string unchanged.
        /// </summary>
        public string AddData(string groupName, string parentId)
        {
            return groupinfoData.AddData( groupName, parentId);
        }
        /// <summary>
        /// No result comes back here, so the caller cannot tell from this call whether a group with
        /// that id existed.
        /// </summary>
        public void DelData(string id)
        {
            groupinfoData.DelData(id);
        }
        public void update(string gid, string gname)
        {
             groupinfoData.update(gid, gname);
        }
        public DataTable Selecte()
        {
            return groupinfoData.Selecte ();
        }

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
