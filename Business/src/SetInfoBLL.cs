/*
 * Forwards each update to a new SetInfoData created for that call, passing the arguments through
 * unchanged and returning nothing. Group moves, tree updates and price changes all go through
 * here, so no ids or price strings are checked at this level.
 */
using DataAccess;

namespace Business
{
    public class SetInfoBLL
    { 
         public void UpdateData(string ListWinfoid)
        {
            SetInfoData setInfoData = new SetInfoData();
            setInfoData.UpdateData( ListWinfoid);
        }

        public void Update_dataGV(string GroupId,string winfoidList)
        {
            SetInfoData setInfoData = new SetInfoData();
            setInfoData.Update_dataGV(GroupId, winfoidList);
        }

        public void Update_treeBase(string GroupId, string unitIDList)
        {
            SetInfoData setInfoData = new SetInfoData();
            setInfoData.Update_treeBase(GroupId, unitIDList);
        }
        public void Update_treefenzu(string upGroupId, string GroupId)
        {
            SetInfoData setInfoData = new SetInfoData();
            setInfoData.Update_treefenzu(upGroupId, GroupId);
        }
        /// <summary>
        /// Prices arrive as strings and are not parsed or range-checked before being passed on.
        /// </summary>
        public void Update_Price(string winfoid, string binNow)
        {
            SetInfoData setInfoData = new SetInfoData();
            setInfoData.Update_Price(winfoid, binNow);
        }
        public void Update_StratPrice(string winfoid, string stratPrice)
        {
            SetInfoData setInfoData = new SetInfoData();
            setInfoData.Update_StratPrice(winfoid, stratPrice);
        }
       
    }
}
