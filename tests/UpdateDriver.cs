using System;
using System.Net;
using System.Windows.Forms;
using Update;

namespace Tests
{
    /// <summary>
    /// Run by UpdateTests as `mono Tests.exe ARGS` in a working folder: Update.exe's form started with ARGS
    /// as Program.Main does, 更新 clicked once it is shown, each message box answered OK and printed, as is
    /// each download line the form shows and, at the end, the progress bar.
    /// </summary>
    static class UpdateDriver
    {
        /// <summary>Hands out a request for Data/init_db.db in place of the one asked for.</summary>
        class Swapped : IWebRequestCreate
        {
            public WebRequest Create(Uri uri)
            {
                return WebRequest.CreateDefault(new Uri(uri, "Data/init_db.db"));
            }
        }

        static void Main(string[] args)
        {
            if (Environment.GetEnvironmentVariable("TAMPERED") != null)
                WebRequest.RegisterPrefix("http://www.vendor.example/ziyuan/Soft_Intelligent/ChangeLog.txt", new Swapped());
            FrmUpdate form = new FrmUpdate(args);
            string shown = null;
            form.Invalidated += (s, e) =>
            {
                string info = Forms.Field<string>(form, "m_strDownLoadInfo");
                if (info != null && info != shown) Console.WriteLine(shown = info);
            };
            Forms.Run(form, text =>
            {
                ProgressBarCu progress = Forms.Field<ProgressBarCu>(form, "progressBarCu1");
                Console.WriteLine(text + "\nprogress " + progress.Value + "/" + progress.MaxValue);
                return "OK";
            }, () => Forms.Call(Forms.Field<QButton>(form, "qbtn_update"), "OnClick", EventArgs.Empty));
        }
    }
}
