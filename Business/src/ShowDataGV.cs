/*
 * Builds display-ready copies of keyword DataTables and a fixed table of area choices. ConverImage
 * and ConverImage_Run each clone the input schema and swap some code columns for text columns, or
 * for byte[] columns that hold PNG images. They then copy each input row into a new row, turning
 * numeric codes into fixed labels or images. GetImageByte turns the embedded bitmaps into PNG
 * bytes, and each conversion call does this again before its loop. AreaDT is separate: it returns
 * a fresh two-column table of area IDs and names in a fixed order. The class keeps no fields, so
 * calls can be made in any order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using System.IO;


namespace Business
{
    /// <summary>
    /// Holds no state: every method builds and returns a new DataTable, and the input tables passed
    /// in are only read, never changed.
    /// </summary>
    public class ShowDataGV
    {


        #region  图片
        /// <summary>
        /// 生成Image图片存在内存里
        /// </summary>
        public DataTable ConverImage(DataTable dtInto)
        {
              // The images are encoded once per call, before the row loop, so every row that
              // shares a quality code points at the same byte array. Every image used below must
              // be loaded here first.
              byte[] greenPerfect1 = GetImageByte(Properties.Resources.quality_green_1);
            byte[] greenPerfect3 = GetImageByte(Properties.Resources.quality_green_3);
            byte[] greenGood = GetImageByte(Properties.Resources.quality_green_2);
            byte[] yellowGood = GetImageByte(Properties.Resources.quality_yellow_2);
            byte[] lowQuality1 = GetImageByte(Properties.Resources.quality_yellow_3);
            byte[] lowQuality2 = GetImageByte(Properties.Resources.quality_yellow_1);

            byte[] statusNotStart = GetImageByte(Properties.Resources.changePrice_status_notStart);
            byte[] statusFinished = GetImageByte(Properties.Resources.changePrice_status_finished);
            byte[] statusRun = GetImageByte(Properties.Resources.changePrice_status_run);
            byte[] statusOutMax = GetImageByte(Properties.Resources.changePrice_status_outofMax);
            byte[] statusOutMin = GetImageByte(Properties.Resources.changePrice_status_outofMin);
            byte[] statusNoSetting = GetImageByte(Properties.Resources.changePrice_status_noSetting);
            byte[] statusNoTui = GetImageByte(Properties.Resources.changePrice_status_noTuiguang);
            byte[] statusStop = GetImageByte(Properties.Resources.changePrice_status_stop);
            // Clone copies only the column schema and constraints, not the rows, so the result
            // starts empty.
            DataTable dtContain = dtInto.Clone();
            // A cloned column keeps its source type, so these code columns are removed and added
            // again as string columns that can hold text labels. Re-added columns go to the end,
            // in the order they are added below. Remove throws if the input lacks any of these
            // columns.
            dtContain.Columns.Remove("WORDSTAT");
            dtContain.Columns.Remove("PAUSESTAT");
            dtContain.Columns.Remove("WMATCH");
            dtContain.Columns.Remove("MICROTYPE");
            dtContain.Columns.Remove("SHOWQSTAT");
            dtContain.Columns.Remove("DEVICEPREFER");
            dtContain.Columns.Add("DEVICEPREFER");
            dtContain.Columns.Add("MICROTYPE");
            // SHOWQSTAT becomes a byte[] column so each cell can hold the PNG bytes of a quality
            // image instead of the raw code.
            dtContain.Columns.Add("SHOWQSTAT", typeof(byte[]));
            dtContain.Columns.Add("WORDSTAT");
            dtContain.Columns.Add("PAUSESTAT");
            dtContain.Columns.Add("WMATCH");
            // Row order is kept: row i of the result comes from row i of the input, and an empty
            // input gives an empty table with the changed schema.
            for (int i = 0; i < dtInto.Rows.Count; i++)
            {
                // NewRow only creates a row with the cloned schema; it is not part of the table
                // until Rows.Add at the end of the loop.
                DataRow dr = dtContain.NewRow();
                // These columns are copied as they are, by name. Each name must exist in the
                // input, or the indexer throws. Any cloned column that is not assigned here stays
                // DBNull.
                dr["WINFOID"] = dtInto.Rows[i]["WINFOID"];
                dr["SHOWWORD"] = dtInto.Rows[i]["SHOWWORD"];
                dr["BID"] = dtInto.Rows[i]["BID"];
                dr["PAYSUM"] = dtInto.Rows[i]["PAYSUM"];
                dr["SHOWS"] = dtInto.Rows[i]["SHOWS"];
                dr["CLKS"] = dtInto.Rows[i]["CLKS"];
                dr["MAXPRICE"] = dtInto.Rows[i]["MAXPRICE"];
                dr["TRANS"] = dtInto.Rows[i]["TRANS"];
                dr["FOLDERID"] = dtInto.Rows[i]["FOLDERID"];
                dr["PERPRICE"] = dtInto.Rows[i]["PERPRICE"];
                dr["LEFTRANK"] = dtInto.Rows[i]["LEFTRANK"];
                dr["groupid"] = dtInto.Rows[i]["groupid"];
                dr["unitid"] = dtInto.Rows[i]["unitid"];
                // Codes are compared through ToString, so both numeric and string source values
                // match. DBNull gives an empty string and matches nothing. A value other than 0, 1
                // or 2 leaves the new DEVICEPREFER cell DBNull.
                if (dtInto.Rows[i]["DEVICEPREFER"].ToString() == "1")
                {
                    dr["DEVICEPREFER"] = "计算机";
                }
                if (dtInto.Rows[i]["DEVICEPREFER"].ToString() == "2")
                {
                    dr["DEVICEPREFER"] = "移动设备";
                }
                if (dtInto.Rows[i]["DEVICEPREFER"].ToString() == "0")
                {
                    dr["DEVICEPREFER"] = "所有设备";
                }

  

                // Only codes 0, 1 and 3 get a label. Any other value, including 2, leaves WORDSTAT
                // empty (DBNull) in the output.
                if (dtInto.Rows[i]["WORDSTAT"].ToString() == "0")
                {
                    dr["WORDSTAT"] = "正常";
                }
                if (dtInto.Rows[i]["WORDSTAT"].ToString() == "1")
                {
                    dr["WORDSTAT"] = "暂停";
                }
                if (dtInto.Rows[i]["WORDSTAT"].ToString() == "3")
                {
                    dr["WORDSTAT"] = "搜索无效";
                }

                
                if (dtInto.Rows[i]["PAUSESTAT"].ToString() == "0")
                {
                    dr["PAUSESTAT"] = "正常";
                }
                if (dtInto.Rows[i]["PAUSESTAT"].ToString() == "1")
                {
                    dr["PAUSESTAT"] = "暂停";
                }

                // Match types are keyed by the codes 63, 15 and 31. Any other value is left unset
                // instead of being passed through.
                if (dtInto.Rows[i]["WMATCH"].ToString() == "63")
                {
                    dr["WMATCH"] = "精确";
                }
                if (dtInto.Rows[i]["WMATCH"].ToString() == "15")
                {
                    dr["WMATCH"] = "广泛";
                }
                if (dtInto.Rows[i]["WMATCH"].ToString() == "31")
                {
                    dr["WMATCH"] = "短语";
                }

                if (dtInto.Rows[i]["MICROTYPE"].ToString() == "0")
                {
                    dr["MICROTYPE"] = "省钱";
                }
                if (dtInto.Rows[i]["MICROTYPE"].ToString() == "1")
                {
                    dr["MICROTYPE"] = "优化排名";
                }
                // Code -1 is written as an empty string, but an unmatched or null code stays
                // DBNull. A grid shows both as blank, but they differ when you filter or compare.
                if (dtInto.Rows[i]["MICROTYPE"].ToString() == "-1")
                {
                    dr["MICROTYPE"] = "";
                }
                // Unlike the label mappings above, this is an else-if chain with a catch-all. Any
                // code not listed, including null or empty, gets greenPerfect3. Several codes
                // share one image: "12" and "13" both give lowQuality2, and "21" and "22" both
                // give greenGood.
                if (dtInto.Rows[i]["SHOWQSTAT"].ToString() == "11")
                {
                    dr["SHOWQSTAT"] = greenPerfect1;
                }
                else if (dtInto.Rows[i]["SHOWQSTAT"].ToString() == "12")
                {
                    dr["SHOWQSTAT"] = lowQuality2;
                }
                else if (dtInto.Rows[i]["SHOWQSTAT"].ToString() == "13")
                {
                    dr["SHOWQSTAT"] = lowQuality2;
                }
                else if (dtInto.Rows[i]["SHOWQSTAT"].ToString() == "21")
                {
                    dr["SHOWQSTAT"] = greenGood;
                }
                else if (dtInto.Rows[i]["SHOWQSTAT"].ToString() == "22")
                {
                    dr["SHOWQSTAT"] = greenGood;
                }
                else if (dtInto.Rows[i]["SHOWQSTAT"].ToString() == "23")
                {
                    dr["SHOWQSTAT"] = yellowGood;
                }
                else if (dtInto.Rows[i]["SHOWQSTAT"].ToString() == "30")
                {
                    dr["SHOWQSTAT"] = lowQuality1;
                }
                else
                {
                    dr["SHOWQSTAT"] = greenPerfect3;
                }
                // The row is added only after every column is set, so a throw partway through the
                // loop leaves earlier rows in the returned-to-be table and skips the rest.
                dtContain.Rows.Add(dr);

            }
            // The caller gets the new table; dtInto is left as it was.
            return dtContain;

        }



        /// <summary>
        /// 新超价查看
        /// </summary>
        public DataTable ConverImage_Run(DataTable dtInto, bool isBase)
        {
          // This method builds the same quality images as ConverImage, plus the status images,
          // which it uses for the imageStat column.
          byte[] greenPerfect1 = GetImageByte(Properties.Resources.quality_green_1);
            byte[] greenPerfect3 = GetImageByte(Properties.Resources.quality_green_3);
            byte[] greenGood = GetImageByte(Properties.Resources.quality_green_2);
            byte[] yellowGood = GetImageByte(Properties.Resources.quality_yellow_2);
            byte[] lowQuality1 = GetImageByte(Properties.Resources.quality_yellow_3);
            byte[] lowQuality2 = GetImageByte(Properties.Resources.quality_yellow_1); 

            byte[] statusNotStart = GetImageByte(Properties.Resources.changePrice_status_notStart);
            byte[] statusFinished = GetImageByte(Properties.Resources.changePrice_status_finished);
            byte[] statusRun = GetImageByte(Properties.Resources.changePrice_status_run);
            byte[] statusOutMax = GetImageByte(Properties.Resources.changePrice_status_outofMax);
            byte[] statusOutMin = GetImageByte(Properties.Resources.changePrice_status_outofMin);
            byte[] statusNoSetting = GetImageByte(Properties.Resources.changePrice_status_noSetting);
            byte[] statusNoTui = GetImageByte(Properties.Resources.changePrice_status_noTuiguang);
            byte[] statusStop = GetImageByte(Properties.Resources.changePrice_status_stop);

          
            DataTable dtContain = dtInto.Clone();
            // MICROTYPE becomes a text column only when isBase is false. When isBase is true the
            // column keeps its cloned type and is never assigned below.
            if (!isBase)
            {
                dtContain.Columns.Remove("MICROTYPE");
                dtContain.Columns.Add("MICROTYPE");
            }
            // STATUS is rebuilt as a string column so the numeric status code can be replaced by
            // its text label. The code's image goes into the separate imageStat column.
            dtContain.Columns.Remove("WORDSTAT");
            dtContain.Columns.Remove("WMATCH");
            dtContain.Columns.Remove("SHOWQSTAT");
            dtContain.Columns.Remove("STATUS");
            dtContain.Columns.Add("STATUS");
            dtContain.Columns.Add("SHOWQSTAT", typeof(byte[]));
            dtContain.Columns.Add("WORDSTAT");
            dtContain.Columns.Add("WMATCH");
            // imageStat is a new column that is not in the input. It holds the PNG bytes of the
            // status image next to the STATUS label.
            dtContain.Columns.Add("imageStat", typeof(byte[]));
            for (int i = 0; i < dtInto.Rows.Count; i++)
            {
                DataRow dr = dtContain.NewRow();
                dr["WINFOID"] = dtInto.Rows[i]["WINFOID"];
                dr["SHOWWORD"] = dtInto.Rows[i]["SHOWWORD"];
                dr["SOURCEPRICE"] = dtInto.Rows[i]["SOURCEPRICE"];
                dr["NOWPRICE"] = dtInto.Rows[i]["NOWPRICE"];
                dr["PAYSUM"] = dtInto.Rows[i]["PAYSUM"];
                dr["SHOWS"] = dtInto.Rows[i]["SHOWS"];
                dr["CLKS"] = dtInto.Rows[i]["CLKS"];
                dr["MAXPRICE"] = dtInto.Rows[i]["MAXPRICE"];
                dr["STARTPRICE"] = dtInto.Rows[i]["STARTPRICE"];
                dr["PERPRICE"] = dtInto.Rows[i]["PERPRICE"];
                dr["LEFTRANK"] = dtInto.Rows[i]["LEFTRANK"];
                dr["DEVICEPREFER"] = dtInto.Rows[i]["DEVICEPREFER"];
               dr["AREANAME"] = dtInto.Rows[i]["AREANAME"];
                dr["AREAID"] = dtInto.Rows[i]["AREAID"];
                if (!isBase)
                {
                    double dMaxPrice = Convert.ToDouble(dtInto.Rows[i]["MAXPRICE"]);
                    double dUpPercent = Convert.ToDouble(Models.KeyWordSetInfo.UPPERCENT);
                    double dUpMaxPrice = Math.Round(dMaxPrice + dMaxPrice * dUpPercent / 100, 2);

                    // Every row gets the same global percentage, so the grid can show the rate
                    // that was used for the raised limit.
                    dr["UPPERCENT"] = Convert.ToDecimal(Models.KeyWordSetInfo.UPPERCENT);

                    if (dtInto.Rows[i]["MICROTYPE"].ToString() == "0")
                    {
                        dr["MICROTYPE"] = "省钱";
                        dr["MAXPRICE"] = dtInto.Rows[i]["MAXPRICE"];
                    }
                    if (dtInto.Rows[i]["MICROTYPE"].ToString() == "1")
                    {
                        // The raised limit is used only for code 1. Code 0 keeps the original
                        // MAXPRICE, and other codes keep the value copied earlier in the loop, so
                        // the percentage changes the price for code-1 rows alone.
                        dr["MAXPRICE"] = Convert.ToDecimal(dUpMaxPrice);
                        dr["MICROTYPE"] = "优化排名";
                    }
                    if (dtInto.Rows[i]["MICROTYPE"].ToString() == "-1")
                    {
                        dr["MICROTYPE"] = "";
                    }
                }
                else
                {
                    // With isBase true there is no percentage step, and MAXPRICE is the input
                    // value unchanged.
                    dr["MAXPRICE"] = dtInto.Rows[i]["MAXPRICE"];
                }

                if (dtInto.Rows[i]["WORDSTAT"].ToString() == "0")
                {
                    dr["WORDSTAT"] = "正常";
                }
                if (dtInto.Rows[i]["WORDSTAT"].ToString() == "1")
                {
                    dr["WORDSTAT"] = "暂停";
                }
                if (dtInto.Rows[i]["WORDSTAT"].ToString() == "3")
                {
                    dr["WORDSTAT"] = "搜索无效";
                }

                if (dtInto.Rows[i]["WMATCH"].ToString() == "63")
                {
                    dr["WMATCH"] = "精确";
                }
                if (dtInto.Rows[i]["WMATCH"].ToString() == "15")
                {
                    dr["WMATCH"] = "广泛";
                }
                if (dtInto.Rows[i]["WMATCH"].ToString() == "31")
                {
                    dr["WMATCH"] = "短语";
                }

                // Each status code sets both a label and an image, so the two columns stay in
                // step. Codes 2 and 5 share the same image but get different labels. A code not
                // listed here, such as a null value, leaves STATUS and imageStat both DBNull.
                if (dtInto.Rows[i]["STATUS"].ToString() == "0")
                {
                    dr["imageStat"] = statusNotStart;
                    dr["STATUS"] = "未开始";
                }
                if (dtInto.Rows[i]["STATUS"].ToString() == "1")
                {
                    dr["imageStat"] = statusRun;
                    dr["STATUS"] = "运行中";
                }
                if (dtInto.Rows[i]["STATUS"].ToString() == "2")
                {
                    dr["imageStat"] = statusNoSetting;
                    dr["STATUS"] = "未配置";
                }
                if (dtInto.Rows[i]["STATUS"].ToString() == "3")
                {
                    dr["imageStat"] = statusFinished;
                    dr["STATUS"] = "正常完毕";


                }
                if (dtInto.Rows[i]["STATUS"].ToString() == "4")
                {
                    dr["imageStat"] = statusOutMax;
                    dr["STATUS"] = "超出限价";


                }
                if (dtInto.Rows[i]["STATUS"].ToString() == "6")
                {
                    dr["imageStat"] = statusOutMin;
                    dr["STATUS"] = "低于起拍价";
                }

                if (dtInto.Rows[i]["STATUS"].ToString() == "7")
                {
                    dr["imageStat"] = statusNoTui;
                    dr["STATUS"] = "暂未推广";
                }
                if (dtInto.Rows[i]["STATUS"].ToString() == "8")
                {
                    dr["imageStat"] = statusStop;
                    dr["STATUS"] = "强制停止";
                }

                if (dtInto.Rows[i]["STATUS"].ToString() == "5")
                {
                    dr["imageStat"] = statusNoSetting;
                    dr["STATUS"] = "无期望排名";
                }

                // This uses the same else-if chain as ConverImage, so the quality codes map to the
                // same images in both tables, with greenPerfect3 as the fallback.
                if (dtInto.Rows[i]["SHOWQSTAT"].ToString() == "11")
                {
                    dr["SHOWQSTAT"] = greenPerfect1;
                }
                else if (dtInto.Rows[i]["SHOWQSTAT"].ToString() == "12")
                {
                    dr["SHOWQSTAT"] = lowQuality2;
                }
                else if (dtInto.Rows[i]["SHOWQSTAT"].ToString() == "13")
                {
                    dr["SHOWQSTAT"] = lowQuality2;
                }
                else if (dtInto.Rows[i]["SHOWQSTAT"].ToString() == "21")
                {
                    dr["SHOWQSTAT"] = greenGood;
                }
                else if (dtInto.Rows[i]["SHOWQSTAT"].ToString() == "22")
                {
                    dr["SHOWQSTAT"] = greenGood;
                }
                else if (dtInto.Rows[i]["SHOWQSTAT"].ToString() == "23")
                {
                    dr["SHOWQSTAT"] = yellowGood;
                }
                else if (dtInto.Rows[i]["SHOWQSTAT"].ToString() == "30")
                {
                    dr["SHOWQSTAT"] = lowQuality1;
                }
                else
                {
                    dr["SHOWQSTAT"] = greenPerfect3;
   
                }
                // Rows go in input order, one output row for each input row.
                dtContain.Rows.Add(dr);

            }
            return dtContain;

        }
        /// <summary>
        /// 转化Image对象的二进制数据
        /// </summary>
        private byte[] GetImageByte(Bitmap bmp)
        {
            // The bitmap is encoded as PNG into an in-memory stream. ToArray then copies out
            // exactly the bytes that were written, whatever the size of the stream's buffer.
            MemoryStream ms = new MemoryStream();
            // The using block disposes the bitmap passed in once it is saved, so a caller must not
            // use that instance again. Each resource above is read fresh for each call.
            using (bmp)
                bmp.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
            // The returned array is independent of the stream, so it stays valid after the method
            // returns.
            return ms.ToArray();
        }
        #endregion



        /// <summary>
        /// Returns a new table with two string columns, AreaID and AreaName, each time it is
        /// called. The rows are added in display order rather than sorted by ID.
        /// </summary>
        public DataTable AreaDT()
        {

            DataTable dt = new DataTable();
            dt.Columns.Add("AreaID");
            dt.Columns.Add("AreaName");
            DataRow r = dt.NewRow();
            // ID "0" comes first, so it is the first entry in any list bound to this table.
            r["AreaID"] = "0";
            r["AreaName"] = "当前区域";
            dt.Rows.Add(r);
            DataRow r1 = dt.NewRow();
            r1["AreaID"] = "1";
            r1["AreaName"] = "北京";
            dt.Rows.Add(r1);

            DataRow r2 = dt.NewRow();
            r2["AreaID"] = "2";
            r2["AreaName"] = "上海";
            dt.Rows.Add(r2);

            DataRow r3 = dt.NewRow();
            r3["AreaID"] = "3";
            r3["AreaName"] = "天津";
            dt.Rows.Add(r3);

            DataRow r4 = dt.NewRow();
            r4["AreaID"] = "4";
            r4["AreaName"] = "广东";
            dt.Rows.Add(r4);

            DataRow r5 = dt.NewRow();
            r5["AreaID"] = "5";
            r5["AreaName"] = "福建";
            dt.Rows.Add(r5);

            DataRow r6 = dt.NewRow();
            r6["AreaID"] = "8";
            r6["AreaName"] = "海南";
            dt.Rows.Add(r6);

            DataRow r7 = dt.NewRow();
            r7["AreaID"] = "9";
            r7["AreaName"] = "安微";
            dt.Rows.Add(r7);
            DataRow r8 = dt.NewRow();
            r8["AreaID"] = "10";
            r8["AreaName"] = "贵州";
            dt.Rows.Add(r8);



            DataRow r9 = dt.NewRow();
            r9["AreaID"] = "11";
            r9["AreaName"] = "甘肃";
            dt.Rows.Add(r9);

            DataRow r10 = dt.NewRow();
            r10["AreaID"] = "12";
            r10["AreaName"] = "广西";
            dt.Rows.Add(r10);

            DataRow r11 = dt.NewRow();
            r11["AreaID"] = "13";
            r11["AreaName"] = "河北";
            dt.Rows.Add(r11);

            DataRow r12 = dt.NewRow();
            r12["AreaID"] = "14";
            r12["AreaName"] = "河南";
            dt.Rows.Add(r12);

            DataRow r13 = dt.NewRow();
            r13["AreaID"] = "15";
            r13["AreaName"] = "黑龙江";
            dt.Rows.Add(r13);
            DataRow r14 = dt.NewRow();
            r14["AreaID"] = "16";
            r14["AreaName"] = "湖北";
            dt.Rows.Add(r14);

            DataRow r15 = dt.NewRow();
            r15["AreaID"] = "17";
            r15["AreaName"] = "湖南";
            dt.Rows.Add(r15);

            DataRow r16 = dt.NewRow();
            r16["AreaID"] = "18";
            r16["AreaName"] =  "吉林";
            dt.Rows.Add(r16);

            DataRow r17 = dt.NewRow();
            r17["AreaID"] = "19";
            r17["AreaName"] = "江苏";
            dt.Rows.Add(r17);
            DataRow r18 = dt.NewRow();
            r18["AreaID"] = "20";
            r18["AreaName"] = "江西";
            dt.Rows.Add(r18);

            DataRow r19 =dt.NewRow();
            r19["AreaID"] = "21";
            r19["AreaName"] = "辽宁";
            dt.Rows.Add(r19);
            DataRow r20 =dt.NewRow();
            r20["AreaID"] = "22";
            r20["AreaName"] = "内蒙古";
            dt.Rows.Add(r20);

            DataRow r21 = dt.NewRow();
            r21["AreaID"] = "23";
            r21["AreaName"] = "宁夏";
            dt.Rows.Add(r21);

            DataRow r22 = dt.NewRow();
            r22["AreaID"] = "24";
            r22["AreaName"] = "青海";
            dt.Rows.Add(r22);

            DataRow r23 = dt.NewRow();
            r23["AreaID"] = "25";
            r23["AreaName"] = "山东";
            dt.Rows.Add(r23);
            DataRow r24 = dt.NewRow();
            r24["AreaID"] = "26";
            r24["AreaName"] = "山西";
            dt.Rows.Add(r24);

            DataRow r25 = dt.NewRow();
            r25["AreaID"] = "27";
            r25["AreaName"] = "陕西";
            dt.Rows.Add(r25);

            DataRow r26 = dt.NewRow();
            r26["AreaID"] = "28";
            r26["AreaName"] = "四川";
            dt.Rows.Add(r26);
            DataRow r27 = dt.NewRow();
            r27["AreaID"] = "29";
            r27["AreaName"] = "西藏";
            dt.Rows.Add(r27);

            DataRow r28 = dt.NewRow();
            r28["AreaID"] = "30";
            r28["AreaName"] = "新疆";
            dt.Rows.Add(r28);
            DataRow r29 = dt.NewRow();
            r29["AreaID"] = "31";
            r29["AreaName"] = "云南";
            dt.Rows.Add(r29);

            DataRow r30 = dt.NewRow();
            r30["AreaID"] = "32";
            r30["AreaName"] = "浙江";
            dt.Rows.Add(r30);


            DataRow r31 = dt.NewRow();
            r31["AreaID"] = "33";
            r31["AreaName"] = "重庆";
            dt.Rows.Add(r31);
            DataRow r32 = dt.NewRow();
            r32["AreaID"] = "34";
            r32["AreaName"] = "香港";
            dt.Rows.Add(r32);

            DataRow r33 = dt.NewRow();
            r33["AreaID"] = "35";
            r33["AreaName"] = "台湾";
            dt.Rows.Add(r33);

            DataRow r34 = dt.NewRow();
            r34["AreaID"] = "36";
            r34["AreaName"] = "澳门";
            dt.Rows.Add(r34);
            DataRow r35 = dt.NewRow();
            // ID "7" is added here, near the end and out of numeric order, and no row uses ID "6".
            // Code that looks up an area by ID must search the table rather than use the ID as a
            // row index.
            r35["AreaID"] = "7";
            r35["AreaName"] = "日本";
            dt.Rows.Add(r35);

            DataRow r36 = dt.NewRow();
            // ID "37" is the last row added.
            r36["AreaID"] = "37";
            r36["AreaName"] = "其它国家";
            dt.Rows.Add(r36);
            // The table has 37 rows, and each AreaID value is used once.
            return dt;
        }
    }
}
