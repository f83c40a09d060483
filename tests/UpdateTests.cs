/*
 * Exercises FrmUpdate, the form of Update.exe, against the files under stubs/update. GetServerInfo
 * is called directly, and the form is driven in-process through the Forms helpers. Full update
 * runs go through RunDriver, which starts Tests.exe under mono so UpdateDriver hosts the form in
 * its own process; the tests then assert on its printed output. The static unreachable flag and
 * the Unreachable creator registered for the server prefix let one test make every request fail.
 * Once registered, the creator serves all later requests in this process and passes them through
 * while the flag is false.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Windows.Forms;
using Update;
using Xunit;

namespace Tests
{
    /// <summary>Update.exe's jobs against the update server stand-in, run under stubs/run and Xvfb.</summary>
    public class UpdateTests
    {
        /// <summary>
        /// Folder of the files the server is expected to serve, resolved relative to the test
        /// binary's folder. Tests compare hashes and bytes against it.
        /// </summary>
        static readonly string ServerFiles = Path.Combine(Application.StartupPath, "../../../../stubs/update/Soft_Intelligent");
        /// <summary>
        /// Static because Unreachable is reached only through WebRequest's registered creator and
        /// has no other link to the test.
        /// </summary>
        static bool unreachable;

        /// <summary>Makes the update server unreachable while the flag is set.</summary>
        class Unreachable : IWebRequestCreate
        {
            public WebRequest Create(Uri uri)
            {
                // Throws the same WebException a failed connection would, so GetServerInfo's
                // failure path runs without touching the network.
                if (unreachable) throw new WebException("unreachable", WebExceptionStatus.ConnectFailure);
                return WebRequest.CreateDefault(uri);
            }
        }

        [Fact]
        public void GetServerInfo_ListsVersionsFromTheGivenOneAndEveryFile()
        {
            // Given 1.0.1, VersionInfo lists that version and every later one in order. DownList
            // has two columns, URL and file hash, with one row per file (two here).
            FrmUpdate.UpdateInfo info = FrmUpdate.GetServerInfo("1.0.1");
            Assert.Equal(new[] { "1.0.1", "1.0.2", "1.1.0" }, Array.ConvertAll(info.VersionInfo, v => v.Version));
            Assert.Equal("2026-05-18", info.VersionInfo[0].VersionTime);
            Assert.StartsWith("- 修正前台排名", info.VersionInfo[0].VersionInfo);
            Assert.Equal(2, info.DownList.GetLength(0));
            Assert.Equal("http://www.vendor.example/ziyuan/Soft_Intelligent/Data/init_db.db", info.DownList[1, 0]);
            Assert.Equal(HashFileHelper.GetHashFileString(Path.Combine(ServerFiles, "Data/init_db.db")), info.DownList[1, 1]);

            // A string that is not on the server, like this failure text, yields all four
            // versions. The unknown 0.9 yields no VersionInfo but still the download list.
            Assert.Equal(4, FrmUpdate.GetServerInfo("获取当前版本失败").VersionInfo.Length);
            info = FrmUpdate.GetServerInfo("0.9");
            Assert.Null(info.VersionInfo);
            Assert.Equal(2, info.DownList.GetLength(0));

            // From here every request to this prefix goes through Unreachable. The flag is cleared
            // right after the call so that later requests pass through.
            WebRequest.RegisterPrefix("http://www.vendor.example/", new Unreachable());
            unreachable = true;
            info = FrmUpdate.GetServerInfo("1.0.1");
            unreachable = false;
            // A failed connection comes back as two null arrays rather than an escaping exception.
            Assert.Null(info.VersionInfo);
            Assert.Null(info.DownList);
        }

        [Fact]
        public void ShownForm_ListsTheVersionNotesAndScrollsThemWithTheWheel()
        {
            FrmUpdate form = new FrmUpdate(new[] { "1.0.0" });
            string notes = null;
            int scrolled = -1, back = -1;
            // The message-box answer does not matter here. The callback runs once the form is
            // shown, and it closes the form itself.
            Forms.Run(form, text => "Yes", () =>
            {
                notes = Forms.Field<string>(form, "m_strVersionInfo");
                CtrlVScroll scroll = Forms.Field<CtrlVScroll>(form, "m_ctrlVScroll");
                form.Refresh();
                // Each send puts -120 (120 further down) in the high 16 bits of the second
                // argument and 60 in both halves of the third. Two downward sends must leave
                // ThumbTop at 60 with Value past it, and two upward ones bring Value back to 0.
                Forms.Send(form, 0x020A, -120 << 16, (60 << 16) | 60);
                Forms.Send(form, 0x020A, -120 << 16, (60 << 16) | 60);
                scrolled = scroll.ThumbTop;
                Assert.True(scroll.Value > scrolled);
                Forms.Send(form, 0x020A, 120 << 16, (60 << 16) | 60);
                Forms.Send(form, 0x020A, 120 << 16, (60 << 16) | 60);
                back = scroll.Value;
                form.Close();
            });
            Assert.StartsWith("版本:1.0.0\r\n更新时间:2026-03-02\r\n首个版本：", notes);
            Assert.Contains("版本:1.1.0\r\n更新时间:2026-11-20\r\n- 数据库结构更新", notes);
            Assert.Equal(60, scrolled);
            Assert.Equal(0, back);
        }

        [Fact]
        public void Close_AsksAndFadesOnlyOnYes()
        {
            // The cancel button asks before closing. No leaves the form open; Yes fades Opacity to
            // 0 and releases the handle.
            FrmUpdate form = new FrmUpdate(new[] { "1.0.1" });
            string answer = "No";
            int asked = 0;
            bool openAfterNo = false;
            Forms.Run(form, text =>
            {
                Assert.Equal("是否退出程序？", text);
                asked++;
                return answer;
            }, () =>
            {
                QButton cancel = Forms.Field<QButton>(form, "qbtn_cancel");
                // Waits up to 200 × 10 ms = 2 s for the opening fade-in to reach full opacity,
                // pumping messages so the fade can advance.
                for (int i = 0; i < 200 && form.Opacity < 1; i++)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(10);
                }
                Forms.Call(cancel, "OnClick", EventArgs.Empty);
                openAfterNo = form.Visible && form.IsHandleCreated;
                // Switching the answer before the second click makes the same prompt return Yes,
                // so asked ends at 2.
                answer = "Yes";
                Forms.Call(cancel, "OnClick", EventArgs.Empty);
            });
            Assert.True(openAfterNo);
            Assert.Equal(2, asked);
            Assert.Equal(0, form.Opacity);
            Assert.False(form.IsHandleCreated);
        }

        [Fact]
        public void Update_DownloadsWhatDiffersResetsDataAndFinishes()
        {
            // A fresh folder keeps this test's files apart. It holds an outdated template and a
            // user database that a successful update must remove.
            string dir = Path.Combine(Path.GetTempPath(), "update-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(dir, "Data"));
            File.WriteAllText(Path.Combine(dir, "Data/init_db.db"), "old template");
            File.WriteAllText(Path.Combine(dir, "Data/xianhua.db"), "user data");

            // In the tampered run, ChangeLog.txt is fetched from init_db.db's address, so its hash
            // does not match. The update stops at file 1 of 2 and leaves no ChangeLog.txt, so its
            // hash comes back null.
            string output = RunDriver(dir, "1.0.1", true);
            Assert.Contains("当前下载: ChangeLog.txt [1/2]\n[ChangeLog.txt] 校验失败! 更新失败!\n", output);
            Assert.DoesNotContain("更新完成!", output);
            Assert.Null(HashFileHelper.GetHashFileString(Path.Combine(dir, "ChangeLog.txt")));

            // A normal run downloads both files, ending with the progress bar at the template's
            // byte count. It deletes xianhua.db and leaves both files byte-identical to the
            // server's.
            output = RunDriver(dir, "1.0.1");
            Assert.Contains("当前下载: ChangeLog.txt [1/2]\n当前下载: " + Path.Combine("Data", "init_db.db") + " [2/2]\n更新完成!\n", output);
            long size = new FileInfo(Path.Combine(ServerFiles, "Data/init_db.db")).Length;
            Assert.Contains("progress " + size + "/" + size, output);
            Assert.False(File.Exists(Path.Combine(dir, "Data/xianhua.db")));
            foreach (string file in new[] { "ChangeLog.txt", "Data/init_db.db" })
                Assert.Equal(File.ReadAllBytes(Path.Combine(ServerFiles, file)), File.ReadAllBytes(Path.Combine(dir, file)));

            // A third run finds nothing that differs, so nothing is downloaded, yet it still
            // reports completion.
            output = RunDriver(dir, "1.0.1");
            Assert.DoesNotContain("当前下载", output);
            Assert.Contains("更新完成!", output);
        }

        [Fact]
        public void Load_EndsQuietlyOnTheNewestVersionAndTellsOfAnUnknownOne()
        {
            // The newest version prints nothing. For 0.9, which the server lacks, the run prints
            // the message asking for a fresh download.
            string dir = Path.GetTempPath();
            Assert.Equal("", RunDriver(dir, "1.1.0"));
            Assert.StartsWith("版本 [0.9] 服务器不存在\n请重新下载文件!\n", RunDriver(dir, "0.9"));
        }

        /// <summary>Runs UpdateDriver in dir; tampered makes it fetch ChangeLog.txt from another file's address.</summary>
        static string RunDriver(string dir, string version, bool tampered = false)
        {
            // Tests.exe is started with the version as its only argument, its path quoted in case
            // it contains spaces.
            ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + Path.Combine(Application.StartupPath, "Tests.exe") + "\" " + version)
            {
                WorkingDirectory = dir,
                UseShellExecute = false,
                RedirectStandardOutput = true,
            };
            // Only the variable's presence matters, since UpdateDriver checks that it is set and
            // ignores its value.
            if (tampered) start.EnvironmentVariables["TAMPERED"] = "1";
            using (Process process = Process.Start(start))
            {
                // Reading all output before WaitForExit keeps a full pipe from stalling the child.
                // Normalising line endings lets the assertions use \n.
                string output = process.StandardOutput.ReadToEnd().Replace("\r\n", "\n");
                process.WaitForExit();
                // A non-zero exit code fails the test even when the output matches.
                Assert.Equal(0, process.ExitCode);
                return output;
            }
        }
    }
}
