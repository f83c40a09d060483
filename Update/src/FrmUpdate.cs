/*
 * Runs the updater window. On load it finds the installed version from the first argument or the
 * main executable's file version, then fetches an XML manifest of versions and downloadable files.
 * It shows the version header and a scrollable change log painted directly on the form, scrolled
 * by CtrlVScroll via the mouse wheel. The update button kills the running main program and starts
 * a background thread. That thread downloads each listed file unless its MD5 already matches,
 * verifies each download, then relaunches the program. Most failures show a message and end the
 * whole process with Environment.Exit.
 */
using System;
using System.Drawing;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using System.Xml;

namespace Update
{
    public class FrmUpdate : FrmUpdateBase
    {
        /// <summary>
        /// Manifest location. The code reads Update/VersionInfo/VersionList entries with Version,
        /// Time and Content children, and Update/DownLoadInfo/DownLoadList entries with
        /// DownLoadLink and HashCode children.
        /// </summary>
        private const string UPDATEINFOURL = "http://www.vendor.example/ziyuan/Update.xml";
        private System.ComponentModel.IContainer components;
        private QButton qbtn_update;
        private QButton qbtn_cancel;
        private ProgressBarCu progressBarCu1;
        ///<summary>
        /// 启动参数
        ///</summary>
        string[] m_strArgs;

        /// <summary>
        /// Created at the end of FrmUpdate_Load; OnMouseWheel and OnPaint both dereference it.
        /// </summary>
        CtrlVScroll m_ctrlVScroll;

        /// <summary>
        /// Change-log area; OnPaint shifts it temporarily and restores it, so its stored value is
        /// always the unscrolled layout.
        /// </summary>
        Rectangle m_rectContent;

        /// <summary>
        /// Both fields null means the manifest could not be fetched or parsed; only VersionInfo
        /// null means the current version was not listed.
        /// </summary>
        public struct UpdateInfo
        {
            /// <summary>
            /// 版本信息
            /// </summary>
            public ServerVersionInfo[] VersionInfo;
            /// <summary>
            /// 下载信息
            /// </summary>
            public string[,] DownList;
        }
        public struct ServerVersionInfo
        {
            public string Version;
            public string VersionTime;
            public string VersionInfo;
        }
        UpdateInfo m_stUpdateInfo;

        /// <summary>
        /// Built once in FrmUpdate_Load by concatenating one block per listed version.
        /// </summary>
        string m_strVersionInfo;

        /// <summary>
        /// Written by the download thread and drawn by OnPaint under the progress bar.
        /// </summary>
        string m_strDownLoadInfo;

        /// <summary>
        /// True when started without arguments; the version is then read from disk and an
        /// up-to-date result shows a message instead of a silent exit.
        /// </summary>
        bool m_bRunByNullArgs;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 窗体构造
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmUpdate));
            this.qbtn_update = new QButton();
            this.qbtn_cancel = new QButton();
            this.progressBarCu1 = new ProgressBarCu();
            this.SuspendLayout();
            // 
            // qbtn_update
            // 
            this.qbtn_update.BackColor = System.Drawing.Color.Transparent;
            this.qbtn_update.IcoImage = null;
            this.qbtn_update.Location = new System.Drawing.Point(235, 265);
            this.qbtn_update.Name = "qbtn_update";
            this.qbtn_update.Size = new System.Drawing.Size(75, 23);
            this.qbtn_update.TabIndex = 0;
            this.qbtn_update.Text = "更新";
            this.qbtn_update.Click += new System.EventHandler(this.qbtn_update_Click);
            // 
            // qbtn_cancel
            // 
            this.qbtn_cancel.BackColor = System.Drawing.Color.Transparent;
            this.qbtn_cancel.IcoImage = null;
            this.qbtn_cancel.Location = new System.Drawing.Point(316, 265);
            this.qbtn_cancel.Name = "qbtn_cancel";
            this.qbtn_cancel.Size = new System.Drawing.Size(75, 23);
            this.qbtn_cancel.TabIndex = 1;
            this.qbtn_cancel.Text = "取消";
            // 
            // progressBarCu1
            // 
            this.progressBarCu1.BackColor = System.Drawing.Color.Transparent;
            this.progressBarCu1.Location = new System.Drawing.Point(6, 244);
            this.progressBarCu1.MaxValue = 100;
            this.progressBarCu1.Name = "progressBarCu1";
            this.progressBarCu1.Size = new System.Drawing.Size(385, 15);
            this.progressBarCu1.TabIndex = 2;
            this.progressBarCu1.Text = "progressBarCu1";
            this.progressBarCu1.Value = 0;
            // 
            // FrmUpdate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(397, 292);
            this.Controls.Add(this.progressBarCu1);
            this.Controls.Add(this.qbtn_cancel);
            this.Controls.Add(this.qbtn_update);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FrmUpdate";
            this.Text = "软件更新";
            this.Load += new System.EventHandler(this.FrmUpdate_Load);
            this.ResumeLayout(false);

        }

        public FrmUpdate(string[] args)
        {
            this.InitializeComponent();
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "更新程序";
            m_strArgs = args;
            // Only args[0] is ever used, as the current version string.
            m_bRunByNullArgs = (m_strArgs.Length == 0);
        }
        #endregion

        private void FrmUpdate_Load(object sender, EventArgs e)
        {
            // Centres the window in the primary screen's working area, which excludes the taskbar.
            this.Left = Screen.PrimaryScreen.WorkingArea.X + (Screen.PrimaryScreen.WorkingArea.Width - this.Width) / 2;
            this.Top = Screen.PrimaryScreen.WorkingArea.Y + (Screen.PrimaryScreen.WorkingArea.Height - this.Height) / 2;

            try
            {
                if (m_bRunByNullArgs)
                {
                    // The fallback text is a sentinel that GetServerInfo treats as matching the
                    // first manifest entry, so every version gets listed.
                    if (File.Exists("Intelligent.exe")) m_strArgs = new string[] { FileVersionInfo.GetVersionInfo("Intelligent.exe").FileVersion };
                    else m_strArgs = new string[] { "获取当前版本失败" };
                }
                m_stUpdateInfo = GetServerInfo(m_strArgs[0]);
                if (m_stUpdateInfo.VersionInfo == null && m_stUpdateInfo.DownList == null)
                {
                    MessageBox.Show("无法获取服务器版本信息!");
                    Application.Exit();
                    Environment.Exit(0);
                }
                // The manifest loaded, but no entry equals the current version, so the user is
                // sent to the download page instead.
                if (m_stUpdateInfo.VersionInfo == null)
                {
                    MessageBox.Show("版本 [" + m_strArgs[0] + "] 服务器不存在\r\n请重新下载文件!");
                    Process.Start("http://www.vendor.example/HD/index.php/Index/download");
                    Environment.Exit(0);
                }
                // The last VersionList entry is treated as the newest. With arguments, a match
                // exits quietly; without them a message shows and the window still opens.
                if (m_strArgs[0] == m_stUpdateInfo.VersionInfo[m_stUpdateInfo.VersionInfo.Length - 1].Version)
                {
                    if (m_bRunByNullArgs) MessageBox.Show("当前版本不需要更新");
                    else Environment.Exit(0);
                }
                // Length of the two-dimensional array counts all cells, so it is 0 only when there
                // are no DownLoadList entries.
                if (m_stUpdateInfo.DownList == null || m_stUpdateInfo.DownList.Length == 0)
                {
                    MessageBox.Show("没有可下载的东西!");
                    Environment.Exit(0);
                }
                // The list runs from the current version through the newest, the current one
                // included.
                for (int i = 0, j = m_stUpdateInfo.VersionInfo.Length; i < j; i++)
                {
                    m_strVersionInfo += "版本:" + m_stUpdateInfo.VersionInfo[i].Version
                        + "\r\n更新时间:" + m_stUpdateInfo.VersionInfo[i].VersionTime
                        + "\r\n" + m_stUpdateInfo.VersionInfo[i].VersionInfo + "\r\n\r\n";
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("更新程序获取服务版本信息时出现未知异常\r\n" + ex.Message);
                Environment.Exit(0);
            }

            // The top leaves room for the two-line header drawn at y 30; with a 12 px font it is
            // 64, and the height is the form Height minus 114.
            m_rectContent = new Rectangle(10, (Font.Height << 1) + 40, Width - 23, Height - (Font.Height << 1) - 90);
            // The bar is 2 px wide near the right edge and as tall as the content area. The
            // measured text height is the content height that drives the scale.
            m_ctrlVScroll = new CtrlVScroll(this, new Rectangle(Width - 12, m_rectContent.Top, 2, m_rectContent.Height), m_rectContent, TextRenderer.MeasureText(m_strVersionInfo, Font).Height);
            qbtn_cancel.Click += (s, ex) => this.Close();
        }

        /// <summary>
        /// Returns every manifest version from the first entry whose Version equals
        /// strCurrentVersion onward. For example, with entries 1.0, 1.1, 1.2 and current 1.1 it
        /// returns two entries, since j minus i is 2. With no match VersionInfo is null. Any
        /// exception, including a missing node, yields both fields null.
        /// </summary>
        public static UpdateInfo GetServerInfo(string strCurrentVersion)
        {
            try
            {
                XmlDocument xmldoc = new XmlDocument();
                // No resolver, so loading the manifest fetches no external DTDs or entities.
                xmldoc.XmlResolver = null;
                using (WebClient client = new WebClient())
                using (Stream stream = client.OpenRead(UPDATEINFOURL))
                    xmldoc.Load(stream);

                XmlNodeList nodeData = xmldoc.SelectSingleNode("Update")["VersionInfo"].SelectNodes("VersionList");
                ServerVersionInfo[] VersionInfo = null;
                for (int i = 0, j = nodeData.Count; i < j; i++)
                {
                    if (strCurrentVersion == nodeData[i].SelectSingleNode("Version").InnerText || strCurrentVersion == "获取当前版本失败")
                    {
                        VersionInfo = new ServerVersionInfo[j - i];
                        // Reuses the outer i so copying starts at the matched entry; the break
                        // then ends the outer search.
                        for (int n = 0; i < j; i++, n++)
                        {
                            VersionInfo[n].Version = nodeData[i].SelectSingleNode("Version").InnerText;
                            VersionInfo[n].VersionTime = nodeData[i].SelectSingleNode("Time").InnerText;
                            VersionInfo[n].VersionInfo = nodeData[i].SelectSingleNode("Content").InnerText;
                        }
                        break;
                    }
                }

                nodeData = xmldoc.SelectSingleNode("Update")["DownLoadInfo"].SelectNodes("DownLoadList");
                // Column 0 is the download link and column 1 the expected hash string.
                string[,] stData = new string[nodeData.Count, 2];
                for (int i = 0, j = nodeData.Count; i < j; i++)
                {
                    stData[i, 0] = nodeData[i].SelectSingleNode("DownLoadLink").InnerText;
                    stData[i, 1] = nodeData[i].SelectSingleNode("HashCode").InnerText;
                }
                //返回值赋值
                UpdateInfo updateInfo = new UpdateInfo { VersionInfo = VersionInfo, DownList = stData };
                return updateInfo;
            }
            catch
            {
                UpdateInfo updateInfo = new UpdateInfo { VersionInfo = null, DownList = null };
                return updateInfo;
            }

        }

        /// <summary>
        /// Each wheel event moves the thumb 30 px whatever its Delta size, and the ThumbTop setter
        /// clamps the result.
        /// </summary>
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            if (e.Delta > 0) m_ctrlVScroll.ThumbTop -= 30;
            else m_ctrlVScroll.ThumbTop += 30;
            base.OnMouseWheel(e);
        }


        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            try
            {
                using (SolidBrush sb = new SolidBrush(Color.FromArgb(150, 255, 255, 255)))
                {
                    // Header line pair: the installed version and the last manifest version.
                    string strCurrentVersion = "当前版本: " + m_strArgs[0] + "\r\n服务器最新版本:" + m_stUpdateInfo.VersionInfo[m_stUpdateInfo.VersionInfo.Length - 1].Version;
                    g.DrawString(strCurrentVersion, Font, Brushes.DarkSlateGray, 10, 30);
                    g.FillRectangle(sb, m_rectContent);
                    // Clipping keeps the shifted text from spilling above or below the content
                    // area.
                    g.Clip = new Region(m_rectContent);
                    int nScroll = m_ctrlVScroll.Value;
                    // Moving the top up by the offset and growing the height by the same amount
                    // keeps the bottom edge fixed. For example, Value 120 turns Y 64 into -56 with
                    // the height 120 larger, so wrapped text still reaches the visible bottom.
                    m_rectContent.Y -= nScroll;
                    m_rectContent.Height += nScroll;
                    g.DrawString(m_strVersionInfo, Font, Brushes.SteelBlue, (RectangleF)m_rectContent);
                    // Undo the shift, since the field is reused on every paint.
                    m_rectContent.Y += nScroll;
                    m_rectContent.Height -= nScroll;
                    g.Clip = new Region(ClientRectangle);
                    if (!string.IsNullOrEmpty(m_strDownLoadInfo))
                    {
                        g.DrawString(m_strDownLoadInfo, Font, Brushes.White, new Point(10, progressBarCu1.Bounds.Bottom + 5));
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("更新程序出现未知异常\r\n" + ex.Message);
                Environment.Exit(0);
            }

        }

        ///<summary>   
        ///下载文件   
        ///</summary>   
        ///<param name="URL">下载文件地址</param>   
        ///<param name="filename">存盘地址</param>   
        ///<param name="prog">进度条控件</param>   
        ///<returns></returns>   
        private bool DownloadFile(string URL, string filename, ProgressBarCu prog)
        {
            // Streams the response to the file in 1 KB chunks. The progress bar's maximum is the
            // reported content length and its value the running byte total. It returns false on
            // any exception.
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(URL);
                HttpWebResponse response = (HttpWebResponse)request.GetResponse();
                long totalBytes = response.ContentLength;
                if (prog != null)
                    prog.MaxValue = (int)totalBytes;
                Stream responseStream = response.GetResponseStream();
                Stream fileStream = new FileStream(filename, FileMode.Create);
                long totalDownloadedByte = 0;
                byte[] buffer = new byte[1024];
                int readSize = responseStream.Read(buffer, 0, buffer.Length);
                while (readSize > 0)
                {
                    totalDownloadedByte = readSize + totalDownloadedByte;
                    fileStream.Write(buffer, 0, readSize);
                    if (prog != null)
                        prog.Value = (int)totalDownloadedByte;
                    readSize = responseStream.Read(buffer, 0, buffer.Length);
                }
                fileStream.Close();
                responseStream.Close();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }



        /// <summary>
        /// Kills every process with the main program's name and waits a second so its files can be
        /// replaced. The rest of the work runs on a background thread.
        /// </summary>
        private void qbtn_update_Click(object sender, EventArgs e)
        {
            Process[] ps = Process.GetProcessesByName("Intelligent");
            foreach (Process p in ps)
            {
                p.Kill();
            }
            Thread.Sleep(1000);
            new Thread(()=>
                {
                    // The Data folder must exist before files are written into it.
                    Directory.CreateDirectory("Data");
                    for (int i = 0, j = m_stUpdateInfo.DownList.GetLength(0); i < j; i++)
                    {
                        // The local path is the part of the link after the fixed marker segment
                        // and the slash that follows it, with slashes turned into the platform
                        // separator; for example, a link ending in marker/bin/a.dll becomes
                        // bin\a.dll. mi is only set on the path that exits.
                        MethodInvoker mi = null;
                        //分析下载地址  
                        string fileName = m_stUpdateInfo.DownList[i, 0].Substring(m_stUpdateInfo.DownList[i, 0].LastIndexOf("Soft_Intelligent") + "Soft_Intelligent".Length + 1).Replace('/', Path.DirectorySeparatorChar);
                        //检查文件是否存在 
                        #region 删除旧文件
                        if (File.Exists(fileName))
                        {
                            //对比文件hash值       
                            if (HashFileHelper.GetHashFileString(fileName) == m_stUpdateInfo.DownList[i, 1].Trim()) continue;
                            else
                            {
                                // 删除文件  
                                bool isReDo = true;
                                // Deletion is retried for as long as the user agrees to kill the
                                // processes holding the file.
                                while (isReDo)
                                {
                                    try
                                    {
                                        isReDo = false;
                                        File.Delete(fileName);
                                        // Replacing a file whose path contains init_db also wipes
                                        // and recreates the Data folder.
                                        if (fileName.IndexOf("init_db") != -1)
                                        {
                                            try
                                            {
                                                Directory.Delete("Data", true);
                                            }
                                            catch
                                            {
                                                MessageBox.Show("无法删除Data目录! 更新失败!\r\n请检查目录是否被占用!");
                                                Environment.Exit(0);
                                            }
                                            Directory.CreateDirectory("Data");
                                        }
                                    }
                                    catch
                                    {
                                        //进程为0
                                        Process[] ps1 = Process.GetProcessesByName(Path.GetFileNameWithoutExtension(fileName));
                                        // When no process is named after the file, nothing can be
                                        // closed to release it, so the update stops.
                                        if (ps1.Length == 0)
                                        {
                                            mi = () => MessageBox.Show("无法删除 [" + fileName + "] 更新失败!\r\n请检查文件是否被打开");
                                            Invoke(mi);
                                            Environment.Exit(0);
                                        }
                                        DialogResult dlgResult = DialogResult.No;

                                        // Invoke waits for the dialog on the UI thread, so
                                        // dlgResult is set before it is tested.
                                        Invoke(new MethodInvoker(() =>
                                        {
                                            dlgResult = MessageBox.Show("[" + fileName + "] 无法删除!\r\n发现进程中有" + ps1.Length + "个同名进程是否关闭?", "警告", MessageBoxButtons.YesNo, MessageBoxIcon.Error);
                                        }));
                                        if (dlgResult == DialogResult.Yes)
                                        {
                                            for (int x = 0, y = ps1.Length; x < y; x++)
                                            {
                                                ps1[x].Kill();
                                            }
                                            // The matching processes were killed, so the loop
                                            // tries the delete again.
                                            isReDo = true;
                                        }
                                        else
                                        {
                                            Invoke(new MethodInvoker(() => { MessageBox.Show("更新失败!"); }));
                                            Environment.Exit(0);
                                        }
                                    }
                                }
                            }
                        }
                        #endregion
                        m_strDownLoadInfo = "当前下载: " + fileName + " [" + (i + 1) + "/" + j + "]";

                        // Repaints through the UI thread so the new status text appears.
                        if (mi == null) mi = new MethodInvoker(() => Invalidate());
                        Invoke(mi);
                        //下载文件      
                        if (DownloadFile(m_stUpdateInfo.DownList[i, 0], fileName, progressBarCu1)==false)
                        {
                            MessageBox.Show("无法下载到 [" + fileName + "]");
                            Environment.Exit(0);
                        }
                        //对比下载文件hash值
                        if (HashFileHelper.GetHashFileString(fileName) != m_stUpdateInfo.DownList[i, 1].Trim())
                        {
                            // A download whose hash does not match is removed before the process
                            // ends.
                            File.Delete(fileName);
                            MessageBox.Show("[" + fileName + "] 校验失败! 更新失败!");
                            Environment.Exit(0);
                        }
                    }
                    Invoke(new MethodInvoker(() => { MessageBox.Show("更新完成!"); }));
                    try
                    {
                        // Relaunch failures are ignored; the updater exits either way.
                        Process.Start("Intelligent.exe");
                    }
                    catch
                    {
                    }
                    Environment.Exit(0);
                }){ IsBackground=true }.Start();
        }
    }

}
