using System;
using System.Collections;
using Business;
using Models;

namespace SignIn
{
    /// <summary>
    /// Example: the licence check, sign-in with the captcha typed on the console, the promoted domain
    /// and balance, a keyword's rank, and a raised bid with the rank it gives.
    /// </summary>
    static class Program
    {
        static void Main()
        {
            const string name = "xianhua";
            Console.WriteLine("数据中心验证: " + (Login.Odsuserlogin(name) == 0 ? "通过" : "拒绝"));

            Login.Pic().Save("captcha.png");
            Console.Write("验证码 (见 captcha.png): ");
            int result = Login.MethLogin(name, "xianhua123", Console.ReadLine().Trim());
            if (result != 0)
            {
                Console.WriteLine("登录失败: " + result);
                return;
            }
            Console.WriteLine("推广域名: " + UserInfo.GetRankUrl + "  余额: " + UserInfo.YuPay + "  今日消费: " + UserInfo.toDayPay);

            KeyWordStartInfo word = new KeyWordStartInfo { KeyID = "1001", KeyWordName = "鲜花", WantRankLeft = 1 };
            ArrayList rank = ChangePriceNew.GetRank(word);
            Console.WriteLine("\"鲜花\" 排名: " + rank[0] + " / " + rank[1]);
            word.CurrentPrice = 2.5;
            Console.WriteLine("出价改为 2.5: " + (ChangePriceNew.ModifyPrice(word) ? "成功" : "失败"));
            Console.WriteLine("\"鲜花\" 新排名: " + ChangePriceNew.GetRank(word)[0]);
        }
    }
}
