/*
 * Runs the data-access and business classes against a fresh user database that NewDatabase
 * prepares at the start of every test; all but the first test then seed it with Fill. The tests
 * cover groups, plans, units, keywords, per-keyword settings, run lists and grid conversion.
 * Several calls read or write static state (Login.userName, the KeyWordSetInfo settings,
 * UserInfo.UserDB), so each test sets the values it needs before the call that reads them.
 */
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using Business;
using DataAccess;
using Models;
using Xunit;
using static Tests.Account;

namespace Tests
{
    public class DatabaseTests
    {
        /// <summary>
        /// CreatDate must not copy the template again for a database that already exists: the group
        /// row added beforehand has to survive the second call.
        /// </summary>
        [Fact]
        public void CreatDate_CopiesTheTemplateOnceAndKeepsItOnTheNextLogin()
        {
            string db = NewDatabase();
            // The returned path uses backslash separators, so they are swapped for '/' before the
            // file system is asked.
            Assert.True(File.Exists(db.Replace('\\', '/')));
            string id = new GroupinfoBLL().AddData("我的分组", "0");
            // The assignment also sets the static Login.userName; the name is the file name
            // without its extension, e.g. "xianhua" for a path ending "\Data\xianhua.db".
            Login.CreatDate(Login.userName = Path.GetFileNameWithoutExtension(db.Replace('\\', '/')));
            Assert.Equal(db, Login.user_db);
            // If the template were copied again, the group returned at the AddData call would be
            // gone and this list would differ.
            Assert.Equal(new[] { id }, Column(new GroupinfoBLL().Selecte(), "GROUPID"));
        }

        [Fact]
        public void Groups_AddRenameDeleteAndCopyFromPlansOrFolders()
        {
            NewDatabase();
            Fill();
            GroupinfoBLL groups = new GroupinfoBLL();
            string first = groups.AddData("分组一", "0");
            string second = groups.AddData("分组二", first);
            // Group ids are handed out in sequence, e.g. a first id of "5" makes the second "6".
            Assert.Equal((int.Parse(first) + 1).ToString(), second);

            groups.update(second, "改名");
            Assert.Equal(new[] { "分组一", "改名" }, Column(groups.Selecte(), "GROUPNAME"));
            Assert.Equal(new[] { "0", first }, Column(groups.Selecte(), "PARENTID"));
            // Deleting the parent leaves its child row in place; only the named id goes.
            groups.DelData(first);
            Assert.Equal(new[] { second }, Column(groups.Selecte(), "GROUPID"));

            // Copying builds plan groups 11 and 12 at the root and unit groups 21 and 22 beneath
            // them. It also points each keyword's SETINFO.GROUPID at its unit: 1001 and 1002 at
            // 21, 1003 at 22.
            groups.CopyBaseGroup();
            Assert.Equal(new[] { second, "11", "12", "21", "22" }, Column(groups.Selecte(), "GROUPID"));
            Assert.Equal(new[] { first, "0", "0", "11", "12" }, Column(groups.Selecte(), "PARENTID"));
            Assert.Equal(new[] { "21", "21", "22" }, Column(Query("select GROUPID from SETINFO order by WINFOID"), "GROUPID"));
            // Renaming a copied id writes to GROUPINFO_COPY, where the copied groups are kept.
            groups.update("21", "单元甲");
            Assert.Equal("单元甲", Query("select GROUPNAME from GROUPINFO_COPY where GROUPID = 21").Rows[0][0]);

            // The folder copy replaces the plan and unit copy. Only 1002, the one keyword in
            // folder 31, keeps a group; the other two get an empty GROUPID.
            groups.CopyDerGroup();
            Assert.Equal(new[] { second, "31" }, Column(groups.Selecte(), "GROUPID"));
            Assert.Equal(new[] { "", "31", "" }, Column(Query("select GROUPID from SETINFO order by WINFOID"), "GROUPID"));
            groups.DelData("31");
            Assert.Equal(new[] { second }, Column(groups.Selecte(), "GROUPID"));
        }

        [Fact]
        public void AccountData_IsStoredReadAndDeleted()
        {
            NewDatabase();
            Fill();
            Assert.Equal(new[] { "1", "2" }, Column(new PlanData().SelecteData(), "DEVICEPREFER"));
            PlanData plans = new PlanData();
            // Insert runs inside an explicit Open/Close pair. The quote in "计划'C" must come back
            // unchanged, as the next assertion checks.
            Assert.True(plans.OpenDataBase());
            plans.Insert("13", "计划'C", "");
            Assert.True(plans.CloseDataBase());
            Assert.Equal(new[] { "计划A", "计划B", "计划'C" }, Column(new PlanData().SelecteData(), "PLANNAME"));
            Assert.Equal(new[] { "11", "12" }, Column(new UnitBLL().SelecteData(), "planID"));
            Assert.Equal(new[] { "关注" }, Column(new SyncMonitorFolderIDBLL().SelecteData(), "foldername"));
            // Folder items are read from the database path passed in, here the signed-in user's.
            Assert.Equal(new[] { "1002" }, Column(new SyncMonitorFolderItemBLL().SelecteData(UserInfo.UserDB), "winfoid"));

            WordData words = new WordData();
            Assert.Equal(new[] { "1001", "1002", "1003" }, Column(words.SelecteData(), "WINFOID"));
            Assert.Equal(new[] { "1.5", "2.5", "0.8" }, Column(words.SelecteData(), "BID"));
            // Keyword 1002 is left out of the result, and every row returned carries WORDSTAT 3.
            DataTable open = words.SelePlanName(new List<string> { "计划A", "计划B", "计划'C" });
            Assert.Equal(new[] { "1001", "1003" }, Column(open, "WINFOID"));
            Assert.Equal(new[] { "3", "3" }, Column(open, "WORDSTAT"));
            // Unit 22 holds only 1003, so deleting by unit removes that one keyword.
            words.DelData_Unit(new ArrayList { "22" });
            Assert.Equal(new[] { "1001", "1002" }, Column(words.SelecteData(), "WINFOID"));
            // Plan 11 owns unit 21, so deleting by plan removes 1001 and 1002 and leaves the table
            // empty.
            words.DelData(new List<string> { "11" });
            Assert.Empty(words.SelecteData().Rows);

            // Called with no argument, each DelData clears its whole table.
            new PlanData().DelData();
            new UnitBLL().DelData();
            new SyncMonitorFolderIDBLL().DelData();
            new SyncMonitorFolderItemBLL().DelData();
            Assert.Empty(new PlanData().SelecteData().Rows);
            Assert.Empty(new UnitBLL().SelecteData().Rows);
            Assert.Empty(new SyncMonitorFolderIDBLL().SelecteData().Rows);
            Assert.Empty(new SyncMonitorFolderItemBLL().SelecteData(UserInfo.UserDB).Rows);
        }

        [Fact]
        public void KeywordGrid_TreeAndFilters()
        {
            NewDatabase();
            Fill();
            RefreshClass refresh = new RefreshClass();
            // The tree puts plans (CLASS 1) and folders (CLASS 3) at parent 0, and units (CLASS 2)
            // under their plan.
            DataTable tree = refresh.RefreshTable();
            Assert.Equal(new[] { "11", "12", "21", "22", "31" }, Column(tree, "ID"));
            Assert.Equal(new[] { "0", "0", "11", "12", "0" }, Column(tree, "PARENTID"));
            Assert.Equal(new[] { "1", "1", "2", "2", "3" }, Column(tree, "CLASS"));

            Assert.Equal(3, refresh.SelBaseData().Rows.Count);
            Assert.Equal(new[] { "1003" }, Column(refresh.SelBaseData_unit("22"), "WINFOID"));
            // Both methods take comma-separated id lists. With "22,31", keyword 1002 joins 1003 in
            // either result.
            Assert.Equal(new[] { "1002", "1003" }, Column(refresh.SelBaseData_unit("22,31"), "WINFOID"));
            Assert.Equal(new[] { "1002" }, Column(refresh.SelBaseData_FOLDER("31"), "WINFOID"));
            Assert.Equal(new[] { "1002", "1003" }, Column(refresh.SelBaseData_FOLDER("22,31"), "WINFOID"));
            // SelBaseData_Goup matches SETINFO.GROUPID, which only CopyBaseGroup fills, so the
            // copy must run first.
            new GroupinfoBLL().CopyBaseGroup();
            Assert.Equal(new[] { "1001", "1002" }, Column(refresh.SelBaseData_Goup("21"), "WINFOID"));

            Assert.Equal(new[] { "1001", "1002" }, Column(refresh.SelSearchData("鲜花", "0,1", "11,21,30", 0, 10), "WINFOID"));
            // Narrowing the second list from "0,1" to "0" drops 1002.
            Assert.Equal(new[] { "1001" }, Column(refresh.SelSearchData("鲜花", "0", "11,21,30", 0, 10), "WINFOID"));
            Assert.Equal(new[] { "1002" }, Column(refresh.SelSearchData("", "0,1", "21", 0, 10), "WINFOID"));
            // The last two arguments bound the bid: with 0.5 to 2, bids 1.5 (1001) and 0.8 (1003)
            // pass and 2.5 (1002) does not.
            Assert.Equal(new[] { "1001", "1003" }, Column(refresh.SelSearchData("", "0,1", "11,21,30", 0.5, 2), "WINFOID"));
            // A quote in the keyword yields an empty table, not an exception.
            Assert.Empty(refresh.SelSearchData("鲜花'", "0,1", "11,21,30", 0, 10).Rows);
        }

        [Fact]
        public void KeywordSettings_AreWrittenAndMoveKeywordsBetweenGroups()
        {
            NewDatabase();
            Fill();
            // UpdateData reads these static values; they stay set after the test.
            KeyWordSetInfo.MaxPrice = "5";
            KeyWordSetInfo.StepPrice = "0.2";
            KeyWordSetInfo.LeftRank = "3";
            KeyWordSetInfo.MicroType = "1";
            KeyWordSetInfo.Area = "2";
            SetInfoBLL setInfo = new SetInfoBLL();
            // Only 1001 and 1003 are written. 1002 shows the unset values: MAXPRICE 0, empty
            // PERPRICE and LEFTRANK, MICROTYPE -1, AREA 0.
            setInfo.UpdateData("1001,1003");
            DataTable grid = new RefreshClass().SelBaseData();
            Assert.Equal(new[] { "5", "0", "5" }, Column(grid, "MAXPRICE"));
            Assert.Equal(new[] { "0.2", "", "0.2" }, Column(grid, "PERPRICE"));
            Assert.Equal(new[] { "3", "", "3" }, Column(grid, "LEFTRANK"));
            Assert.Equal(new[] { "1", "-1", "1" }, Column(grid, "MICROTYPE"));
            Assert.Equal(new[] { "2", "0", "2" }, Column(grid, "AREA"));
            // DATE holds Unix seconds, and the check allows a one-day (86400 s) gap from the
            // current UTC time.
            long date = (long)Query("select DATE from SETINFO where WINFOID = 1001").Rows[0][0];
            Assert.InRange(System.DateTime.UtcNow.Subtract(new System.DateTime(1970, 1, 1)).TotalSeconds - date, -86400, 86400);

            setInfo.Update_dataGV("7", "1001,1002");
            Assert.Equal(new[] { "7", "7", "" }, Column(new RefreshClass().SelBaseData(), "GROUPID"));
            setInfo.Update_treeBase("8", "22");
            Assert.Equal(new[] { "7", "7", "8" }, Column(new RefreshClass().SelBaseData(), "GROUPID"));
            // The move picks 1001 and 1002 by the id 21, even though their GROUPID is 7 at this
            // point.
            setInfo.Update_treefenzu("9", "21");
            Assert.Equal(new[] { "9", "9", "8" }, Column(new RefreshClass().SelBaseData(), "GROUPID"));
            setInfo.Update_StratPrice("1002", "0.4");
            Assert.Equal(new[] { "", "0.4", "" }, Column(new RefreshClass().SelBaseData(), "STARTPRICE"));

            new RunBaseBLL().Insert_winfoIdlist("1001");
            setInfo.Update_Price("1001", "1.8");
            // Update_Price writes the run list's NOWPRICE, so the keyword is added to that list
            // first.
            Assert.Equal(new[] { "1.8" }, Column(new RunBaseBLL().SelBaseData_Goup(), "NOWPRICE"));
        }

        [Fact]
        public void RunLists_AddOnceRemoveResetAndRecordTheRun()
        {
            NewDatabase();
            Fill();
            RunBaseBLL runBase = new RunBaseBLL();
            runBase.Insert_winfoIdlist("1001,1002");
            // 1002 is in both lists but is stored once.
            runBase.Insert_winfoIdlist("1002,1003");
            DataTable list = runBase.SelBaseData_Goup();
            Assert.Equal(new[] { "1001", "1002", "1003" }, Column(list, "WINFOID"));
            // SOURCEPRICE starts at the keyword's bid, and the area name defaults to "当前区域".
            Assert.Equal(new[] { "1.5", "2.5", "0.8" }, Column(list, "SOURCEPRICE"));
            Assert.Equal(new[] { "0", "0", "0" }, Column(list, "STATUS"));
            Assert.Equal(new[] { "当前区域", "当前区域", "当前区域" }, Column(list, "AREANAME"));

            runBase.Update_Run("1002", "2.9", 1);
            list = runBase.SelBaseData_Goup();
            Assert.Equal(new[] { "1.5", "2.9", "0.8" }, Column(list, "NOWPRICE"));
            Assert.Equal(new[] { "0", "1", "0" }, Column(list, "STATUS"));
            // Update_Start carries each NOWPRICE into SOURCEPRICE and resets STATUS to 0, e.g.
            // 1002's 2.9 becomes its source price.
            list = runBase.Update_Start();
            Assert.Equal(new[] { "1.5", "2.9", "0.8" }, Column(list, "SOURCEPRICE"));
            Assert.Equal(new[] { "0", "0", "0" }, Column(list, "STATUS"));
            runBase.Del_winfoIdlist("1001,1003");
            Assert.Equal(new[] { "1002" }, Column(runBase.SelBaseData_Goup(), "WINFOID"));

            // The micro list row takes its area from these settings: Area 7 later shows as AREAID
            // 7, named "日本".
            KeyWordSetInfo.MaxPrice = "5"; KeyWordSetInfo.StepPrice = "0.2"; KeyWordSetInfo.LeftRank = "3";
            KeyWordSetInfo.MicroType = "0"; KeyWordSetInfo.Area = "7";
            new SetInfoBLL().UpdateData("1003");
            RunMicroBLL runMicro = new RunMicroBLL();
            runMicro.Insert_winfoIdlist("1003");
            runMicro.Insert_winfoIdlist("1003");
            // Although 1003 left the base list above, this RunBaseBLL call still updates its micro
            // list row to price 1.1 and status 3.
            runBase.Update_Run("1003", "1.1", 3);
            list = runMicro.SelBaseData_Goup();
            Assert.Equal(new[] { "1003" }, Column(list, "WINFOID"));
            Assert.Equal(new[] { "1.1", "3", "日本", "7" }, new[] { list.Rows[0]["NOWPRICE"].ToString(), list.Rows[0]["STATUS"].ToString(), list.Rows[0]["AREANAME"].ToString(), list.Rows[0]["AREAID"].ToString() });
            Assert.Equal(new[] { "1.1" }, Column(runMicro.Update_Start(), "SOURCEPRICE"));
            runMicro.Del_winfoIdlist("1003");
            Assert.Empty(runMicro.SelBaseData_Goup().Rows);
        }

        [Fact]
        public void ShowDataGV_ConvertsTheViewsRows()
        {
            NewDatabase();
            Fill();
            // ConverImage turns stored codes into labels for match type, device and keyword state.
            DataTable grid = new ShowDataGV().ConverImage(new RefreshClass().SelBaseData());
            Assert.Equal(new[] { "精确", "广泛", "短语" }, Column(grid, "WMATCH"));
            Assert.Equal(new[] { "计算机", "计算机", "移动设备" }, Column(grid, "DEVICEPREFER"));
            Assert.Equal(new[] { "正常", "暂停", "正常" }, Column(grid, "WORDSTAT"));

            new RunBaseBLL().Insert_winfoIdlist("1001");
            // The flag true is used with the base list; status 0 shows as "未开始", and an image
            // column of bytes is added.
            DataTable runBase = new ShowDataGV().ConverImage_Run(new RunBaseBLL().SelBaseData_Goup(), true);
            Assert.Equal(new[] { "未开始", "当前区域" }, new[] { runBase.Rows[0]["STATUS"], runBase.Rows[0]["AREANAME"] });
            Assert.IsType<byte[]>(runBase.Rows[0]["imageStat"]);

            KeyWordSetInfo.MaxPrice = "2"; KeyWordSetInfo.StepPrice = "0.2"; KeyWordSetInfo.LeftRank = "3";
            KeyWordSetInfo.MicroType = "1"; KeyWordSetInfo.Area = "1";
            new SetInfoBLL().UpdateData("1001");
            new RunMicroBLL().Insert_winfoIdlist("1001");
            KeyWordSetInfo.UPPERCENT = "25";
            DataTable runMicro = new ShowDataGV().ConverImage_Run(new RunMicroBLL().SelBaseData_Goup(), false);
            // MAXPRICE 2 raised by UPPERCENT 25 percent gives 2.5; MICROTYPE 1 shows as "优化排名" and
            // Area 1 as "北京".
            Assert.Equal(new[] { "2.5", "25", "优化排名", "北京" }, new[] { runMicro.Rows[0]["MAXPRICE"].ToString(), runMicro.Rows[0]["UPPERCENT"].ToString(), runMicro.Rows[0]["MICROTYPE"], runMicro.Rows[0]["AREANAME"] });
        }
    }
}
