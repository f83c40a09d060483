using System;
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
        static void Main(string[] args)
        {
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
