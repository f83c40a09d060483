/*
 * Tests the grid-preparation methods of ShowDataGV. ConverImage and ConverImage_Run turn code
 * columns of a DataTable into display labels and quality or status icon bytes, and AreaDT builds
 * the region list. Each test builds a string-typed table with Table, passes it in, and checks the
 * returned table column by column. Icons pulls the byte[] cells out for comparison.
 * ConverImage_Run also reads the static Models.KeyWordSetInfo.UPPERCENT, which the test sets
 * before the call, so its expectations depend on that shared state.
 */
using System;
using System.Data;
using Business;
using Xunit;
using static Tests.Account;

namespace Tests
{
    public class ShowDataGVTests
    {
        /// <summary>
        /// Every column gets the default string type, so each cell added later holds exactly the
        /// text passed to Rows.Add.
        /// </summary>
        static DataTable Table(params string[] columns)
        {
            DataTable dt = new DataTable();
            foreach (string c in columns) dt.Columns.Add(c);
            return dt;
        }

        [Fact]
        public void ConverImage_TurnsCodesIntoLabelsAndQualityIcons()
        {
            // Rows.Add fills cells by position, so each row's 19 values must line up with these 19
            // names in this order.
            DataTable dt = Table("WINFOID", "SHOWWORD", "BID", "PAYSUM", "SHOWS", "CLKS", "MAXPRICE", "TRANS", "FOLDERID", "PERPRICE",
                "LEFTRANK", "groupid", "unitid", "DEVICEPREFER", "WORDSTAT", "PAUSESTAT", "WMATCH", "MICROTYPE", "SHOWQSTAT");
            // The rows differ only in DEVICEPREFER, WORDSTAT, PAUSESTAT, WMATCH, MICROTYPE and
            // SHOWQSTAT. The last row carries codes with no label: DEVICEPREFER 5, WMATCH 1 and
            // MICROTYPE 5.
            dt.Rows.Add("1", "鲜花", "1.5", "0", "0", "0", "3", "0", "7", "0.1", "2", "9", "8", "1", "0", "1", "63", "1", "11");
            dt.Rows.Add("2", "花店", "1.5", "0", "0", "0", "3", "0", "7", "0.1", "2", "9", "8", "2", "3", "0", "15", "-1", "12");
            dt.Rows.Add("3", "礼品", "1.5", "0", "0", "0", "3", "0", "7", "0.1", "2", "9", "8", "0", "2", "0", "31", "0", "13");
            dt.Rows.Add("4", "蛋糕", "1.5", "0", "0", "0", "3", "0", "7", "0.1", "2", "9", "8", "5", "1", "0", "1", "5", "99");

            DataTable res = new ShowDataGV().ConverImage(dt);

            // The result's schema differs from the input's: SHOWQSTAT becomes a byte[] column and
            // WMATCH ends up last.
            Assert.Equal(typeof(byte[]), res.Columns["SHOWQSTAT"].DataType);
            Assert.Equal("WMATCH", res.Columns[res.Columns.Count - 1].ColumnName);
            // Traced per row, DEVICEPREFER 1, 2 and 0 give the three device labels and 5 gives an
            // empty cell. WORDSTAT 0, 3, 2 and 1 show that code 2 maps to nothing.
            Assert.Equal(new[] { "计算机", "移动设备", "所有设备", "" }, Column(res, "DEVICEPREFER"));
            Assert.Equal(new[] { "正常", "搜索无效", "", "暂停" }, Column(res, "WORDSTAT"));
            // PAUSESTAT acts as a flag: 1 means paused and 0 means normal. WMATCH 63, 15 and 31
            // give the three match labels, and 1 is blank.
            Assert.Equal(new[] { "暂停", "正常", "正常", "正常" }, Column(res, "PAUSESTAT"));
            Assert.Equal(new[] { "精确", "广泛", "短语", "" }, Column(res, "WMATCH"));
            Assert.Equal(new[] { "优化排名", "", "省钱", "" }, Column(res, "MICROTYPE"));
            // Column shows both row 1 and row 3 as empty. These direct reads separate them: the
            // unknown MICROTYPE 5 leaves DBNull, while -1 gives an empty string.
            Assert.Equal(DBNull.Value, res.Rows[3]["MICROTYPE"]);
            Assert.Equal("", res.Rows[1]["MICROTYPE"]);
            // Columns with no mapping, such as FOLDERID, pass through unchanged.
            Assert.Equal("7", res.Rows[0]["FOLDERID"]);

            // SHOWQSTAT 12 and 13 must share one icon, while 11 and 99 each get a different one.
            // Assert.Equal on arrays compares contents, not references.
            byte[][] icons = Icons(res, "SHOWQSTAT");
            Assert.Equal(icons[1], icons[2]);
            Assert.NotEqual(icons[0], icons[1]);
            Assert.NotEqual(icons[0], icons[3]);
            Assert.NotEqual(icons[1], icons[3]);
            // Decoding the bytes into a Bitmap shows they form a loadable image and are not just
            // distinct blobs.
            using (var bmp = new System.Drawing.Bitmap(new System.IO.MemoryStream(icons[0])))
                Assert.True(bmp.Width > 0);
        }

        [Fact]
        public void ConverImage_Run_LabelsStatusAndRaisesTheCeilingOnlyForRankMode()
        {
            DataTable dt = Table("WINFOID", "SHOWWORD", "SOURCEPRICE", "NOWPRICE", "PAYSUM", "SHOWS", "CLKS", "MAXPRICE", "STARTPRICE",
                "PERPRICE", "LEFTRANK", "DEVICEPREFER", "AREANAME", "AREAID", "MICROTYPE", "UPPERCENT", "WORDSTAT", "WMATCH", "STATUS", "SHOWQSTAT");
            // MICROTYPE runs 1, 0, -1, 0 and STATUS runs 1, 2, 5, 9. SHOWQSTAT is 21, 22, 30, 23,
            // and MAXPRICE is 2.5 in every row.
            dt.Rows.Add("1", "鲜花", "1", "1", "0", "0", "0", "2.5", "0.4", "0.1", "2", "1", "北京", "1", "1", "0", "0", "63", "1", "21");
            dt.Rows.Add("2", "花店", "1", "1", "0", "0", "0", "2.5", "0.4", "0.1", "2", "1", "北京", "1", "0", "0", "1", "15", "2", "22");
            dt.Rows.Add("3", "礼品", "1", "1", "0", "0", "0", "2.5", "0.4", "0.1", "2", "1", "北京", "1", "-1", "0", "3", "31", "5", "30");
            dt.Rows.Add("4", "蛋糕", "1", "1", "0", "0", "0", "2.5", "0.4", "0.1", "2", "1", "北京", "1", "0", "0", "3", "31", "9", "23");
            // ConverImage_Run reads this static setting, so the rank-mode row's ceiling becomes
            // 2.5 × 1.10 = 2.75.
            Models.KeyWordSetInfo.UPPERCENT = "10";

            // With false, only the row with MICROTYPE 1 has MAXPRICE raised by UPPERCENT percent.
            // Every row's UPPERCENT cell is overwritten with the setting's 10.
            DataTable micro = new ShowDataGV().ConverImage_Run(dt, false);

            Assert.Equal(new[] { "2.75", "2.5", "2.5", "2.5" }, Column(micro, "MAXPRICE"));
            Assert.Equal(new[] { "10", "10", "10", "10" }, Column(micro, "UPPERCENT"));
            Assert.Equal(new[] { "优化排名", "省钱", "", "省钱" }, Column(micro, "MICROTYPE"));
            Assert.Equal(new[] { "运行中", "未配置", "无期望排名", "" }, Column(micro, "STATUS"));
            Assert.Equal(new[] { "正常", "暂停", "搜索无效", "搜索无效" }, Column(micro, "WORDSTAT"));
            Assert.Equal("北京", micro.Rows[0]["AREANAME"]);
            // ConverImage_Run adds imageStat as a byte[] column. STATUS 2 and 5 share an icon and
            // 1 has its own. The unknown 9 leaves no bytes, so the as-cast yields null.
            byte[][] status = Icons(micro, "imageStat");
            Assert.Equal(status[1], status[2]);
            Assert.NotEqual(status[0], status[1]);
            Assert.Null(status[3]);
            // This method uses its own quality codes: 21 and 22 share an icon, and 30 and 23 each
            // get a different one.
            byte[][] quality = Icons(micro, "SHOWQSTAT");
            Assert.Equal(quality[0], quality[1]);
            Assert.NotEqual(quality[0], quality[2]);
            Assert.NotEqual(quality[2], quality[3]);

            // With true, no ceiling is raised and MICROTYPE is blanked in every row, including the
            // row coded 1.
            DataTable runBase = new ShowDataGV().ConverImage_Run(dt, true);
            Assert.Equal(new[] { "2.5", "2.5", "2.5", "2.5" }, Column(runBase, "MAXPRICE"));
            Assert.Equal(new[] { "", "", "", "" }, Column(runBase, "MICROTYPE"));
        }

        [Fact]
        public void AreaDT_ListsRegionsInDisplayOrder()
        {
            // AreaDT takes no input and returns 37 rows. IDs do not follow row order: row 6 has ID
            // 8 and row 35 has ID 7.
            DataTable dt = new ShowDataGV().AreaDT();
            Assert.Equal(37, dt.Rows.Count);
            Assert.Equal(new[] { "0", "当前区域" }, new[] { dt.Rows[0]["AreaID"], dt.Rows[0]["AreaName"] });
            Assert.Equal(new[] { "7", "日本" }, new[] { dt.Rows[35]["AreaID"], dt.Rows[35]["AreaName"] });
            Assert.Equal(new[] { "37", "其它国家" }, new[] { dt.Rows[36]["AreaID"], dt.Rows[36]["AreaName"] });
            Assert.Equal("8", dt.Rows[6]["AreaID"]);
        }

        /// <summary>
        /// Collects one column's cells, one per row. Any cell that is not a byte[], DBNull
        /// included, becomes null.
        /// </summary>
        static byte[][] Icons(DataTable dt, string name)
        {
            byte[][] values = new byte[dt.Rows.Count][];
            for (int i = 0; i < values.Length; i++) values[i] = dt.Rows[i][name] as byte[];
            return values;
        }
    }
}
