/*
 * Helpers that give each test its own database, named with a fresh GUID, fill it with a small
 * account and read it back. Rows are set through static Info fields and then stored by Insert
 * calls that take no row, so each set of fields must be followed by its Insert before the next set
 * overwrites it. The current database is also static, in UserInfo.UserDB, and the assembly turns
 * off parallel test runs.
 */
using System;
using System.Data;
using Business;
using DataAccess;
using Models;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// A fresh user database made by Login.CreatDate, filled through the sync classes: two plans,
    /// two units, three keywords and one monitor folder holding keyword 1002.
    /// </summary>
    static class Account
    {
        public static string NewDatabase()
        {
            // The "N" format gives 32 hex digits without dashes, so every call makes a new
            // database name.
            Login.CreatDate("test" + Guid.NewGuid().ToString("N"));
            // Query reads its path from UserInfo.UserDB, so it must follow each new database.
            UserInfo.UserDB = Login.user_db;
            return Login.user_db;
        }

        public static void Fill()
        {
            PlanData plans = new PlanData();
            Assert.True(plans.OpenDataBase());
            plans.Insert("11", "计划A", "1");
            plans.Insert("12", "计划B", "2");
            Assert.True(plans.CloseDataBase());

            UnitBLL units = new UnitBLL();
            Unit("21", "单元A", "11");
            // Each Insert follows the fields of its own row, since the next Unit call overwrites
            // them; only the last insert of each batch passes true.
            units.Insert(false);
            Unit("22", "单元B", "12");
            units.Insert(true);

            WordData words = new WordData();
            Word("1001", "鲜花", "1.5", "11", "21", "0", "63", "11");
            words.Insert(false);
            Word("1002", "鲜花速递", "2.5", "11", "21", "1", "15", "21");
            words.Insert(false);
            Word("1003", "蛋糕", "0.8", "12", "22", "0", "31", "30");
            words.Insert(true);

            // The folder and its item are set the same way; the item repeats plan 11 and unit 21
            // of keyword 1002.
            MfolderInfo.FOLDERID = "31";
            MfolderInfo.FOLDERNAME = "关注";
            new SyncMonitorFolderIDBLL().Insert(true);
            MfolderitemInfo.FOLDERID = "31";
            MfolderitemInfo.WINFOID = "1002";
            MfolderitemInfo.PLANID = "11";
            MfolderitemInfo.UNITID = "21";
            new SyncMonitorFolderItemBLL().Insert(true);
        }

        static void Unit(string id, string name, string planId)
        {
            UnitInfo.UNITID = id;
            UnitInfo.UNITNAME = name;
            UnitInfo.PLANID = planId;
        }

        static void Word(string id, string word, string bid, string planId, string unitId, string wordStat, string match, string quality)
        {
            WordInfo.WINFOID = id;
            WordInfo.SHOWWORD = word;
            WordInfo.BID = bid;
            WordInfo.UNITBID = "1";
            WordInfo.PAYSUM = "3.2";
            WordInfo.PLANID = planId;
            WordInfo.UNITID = unitId;
            WordInfo.TRANS = "0";
            WordInfo.CLKS = "4";
            WordInfo.SHOWS = "100";
            WordInfo.WORDSTAT = wordStat;
            WordInfo.PAUSESTAT = "0";
            WordInfo.WMATCH = match;
            WordInfo.SHOWQSTAT = quality;
        }

        /// <summary>
        /// Values come back in row order as strings; a DBNull gives an empty string and an empty
        /// table an empty array.
        /// </summary>
        public static string[] Column(DataTable dt, string name)
        {
            string[] values = new string[dt.Rows.Count];
            for (int i = 0; i < values.Length; i++) values[i] = dt.Rows[i][name].ToString();
            return values;
        }

        /// <summary>
        /// Connects to whatever UserInfo.UserDB holds, so NewDatabase must run first.
        /// </summary>
        public static DataTable Query(string sql)
        {
            SqliteConnect sc = new SqliteConnect(UserInfo.UserDB);
            return sc.select(sql);
        }
    }
}
