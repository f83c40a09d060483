using System;
using System.Runtime.InteropServices;

namespace Update
{
    public class Win32
    {
        /// <summary>
        /// 关闭对话框
        /// </summary>
        public const UInt32 WM_CLOSE = 0x0010;
        /// <summary>
        /// 重画窗口
        /// </summary>
        public const UInt32 WM_PAINT = 0x000F;
        /// <summary>
        /// 非客户区绘制
        /// </summary>
        public const UInt32 WM_NCPAINT = 0x0085;
        /// <summary>
        /// 改变非客户区标题栏或者图标状态
        /// </summary>
        public const UInt32 WM_NCACTIVATE = 0x0086;
        /// <summary>
        /// 客户区改变
        /// </summary>
        public const UInt32 WM_NCCALCSIZE = 0x0083;
        /// <summary>
        /// 测试鼠标落在哪个区域(半透明或者不透明)
        /// </summary>
        public const UInt32 WM_NCHITTEST = 0x0084;
        /// <summary>
        /// 鼠标左键按下
        /// </summary>
        public const UInt32 WM_LBUTTONDOWN = 0x0201;
        /// <summary>
        /// 鼠标左键放开
        /// </summary>
        public const UInt32 WM_LBUTTONUP = 0x0202;
        /// <summary>
        /// 鼠标左键双击
        /// </summary>
        public const UInt32 WM_LBUTTONDBLCLK = 0x0203;
        /// <summary>
        /// 鼠标右键按下
        /// </summary>
        public const UInt32 WM_RBUTTONDOWN = 0x0204;
        /// <summary>
        /// 非客户区鼠标移动
        /// </summary>
        public const UInt32 WM_NCMOUSEMOVE = 0x00A0;
        /// <summary>
        /// 非客户区鼠标左键按下
        /// </summary>
        public const UInt32 WM_NCLBUTTONDOWN = 0x00A1;
        /// <summary>
        /// 非客户区鼠标左键放开
        /// </summary>
        public const UInt32 WM_NCLBUTTONUP = 0x00A2;
        /// <summary>
        /// 处于客户区
        /// </summary>
        public const UInt32 HTCLIENT = 0x0001;
        /// <summary>
        /// 处于标题栏
        /// </summary>
        public const UInt32 HTCAPTION = 0x0002;
        /// <summary>
        /// 处于系统菜单
        /// </summary>
        public const UInt32 HTSYSMENU = 0x0003;
        /// <summary>
        /// 横向滚动条
        /// </summary>
        public const UInt32 HTHSCROLL = 0x0006;
        /// <summary>
        /// 纵向滚动条
        /// </summary>
        public const UInt32 HTVSCROLL = 0x0007;
        /// <summary>
        /// 最小化按钮
        /// </summary>
        public const UInt32 HTMINBUTTON = 0x0008;
        /// <summary>
        /// 最大化按钮
        /// </summary>
        public const UInt32 HTMAXBUTTON = 0x0009;
        /// <summary>
        /// 左边
        /// </summary>
        public const UInt32 HTLEFT = 0x000A;
        /// <summary>
        /// 右边
        /// </summary>
        public const UInt32 HTRIGHT = 0x000B;
        /// <summary>
        /// 上边
        /// </summary>
        public const UInt32 HTTOP = 0x000C;
        /// <summary>
        /// 左上角
        /// </summary>
        public const UInt32 HTTOPLEFT = 0x000D;
        /// <summary>
        /// 右上角
        /// </summary>
        public const UInt32 HTTOPRIGHT = 0x000E;
        /// <summary>
        /// 下边
        /// </summary>
        public const UInt32 HTBOTTOM = 0x000F;
        /// <summary>
        /// 左下角
        /// </summary>
        public const UInt32 HTBOTTOMLEFT = 0x0010;
        /// <summary>
        /// 右下角
        /// </summary>
        public const UInt32 HTBOTTOMRIGHT = 0x0011;
        /// <summary>
        /// 关闭按钮
        /// </summary>
        public const UInt32 HTCLOSE = 0x0014;
        /// <summary>
        /// 改变窗体大小和位置
        /// </summary>
        public const UInt32 WM_GETMINMAXINFO = 0x0024;
        /// <summary>
        /// wParam 滚动条
        /// </summary>
        public const UInt32 OBJID_HSCROLL = 0xFFFFFFFA;
        /// <summary>
        /// wParam 滚动条
        /// </summary>
        public const UInt32 OBJID_VSCROLL = 0xFFFFFFFB;
        /// <summary>
        /// wParam 客户区
        /// </summary>
        public const UInt32 OBJID_CLIENT = 0xFFFFFFFC;

        /// <summary>
        /// Extended window styles for use with SetWindowLong and the GWL_EXSTYLE index; none of
        /// them is applied anywhere in these files.
        /// </summary>
        public const int WS_EX_TRANSPARENT = 0x20;
        public const int WS_EX_LAYERED = 0x80000;
        /// <summary>
        /// Negative index, so SetWindowLong addresses the extended style and not a window word at a
        /// positive byte offset.
        /// </summary>
        public const int GWL_EXSTYLE = (-20);
        /// <summary>
        /// 取得指定窗体设备上下文
        /// </summary>
        [DllImport("user32.dll")]
        public static extern IntPtr GetWindowDC(IntPtr hWnd);
        /// <summary>
        /// 取得窗体坐标
        /// </summary>
        [DllImport("user32.dll")]
        public static extern bool GetWindowRect(IntPtr hWnd, ref LPRECT lpRect);
        /// <summary>
        /// 发送消息
        /// </summary>
        [DllImport("user32.dll")]
        public static extern int SendMessage(IntPtr hWnd, UInt32 uMsg, IntPtr wParam, IntPtr lParam);
        /// <summary>
        /// 创建一个圆角矩形区域
        /// </summary>
        [DllImport("gdi32.dll")]
        public static extern IntPtr CreateRoundRectRgn(int nLeft, int nTop, int nRight, int nBottom, int nWidth, int nHeight);
        /// <summary>
        /// 设置窗体区域
        /// </summary>
        [DllImport("user32.dll")]
        public static extern int SetWindowRgn(IntPtr hWnd, IntPtr hRgh, bool bReDraw);
        /// <summary>
        /// 获得指定窗体滚动条信息
        /// </summary>
        [DllImport("user32.dll", SetLastError = true)]
        public static extern bool GetScrollBarInfo(IntPtr hWnd, UInt32 idObject, ref SCROLLBARINFO psbi);
        /// <summary>
        /// 设置窗体
        /// </summary>
        [DllImport("user32.dll")]
        public static extern uint SetWindowLong(IntPtr hWnd, int nIndex, uint dwNewLong);

        /// <summary>
        /// The point is passed in screen coordinates and is rewritten in place to client
        /// coordinates of hWnd.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern bool ScreenToClient(IntPtr hWnd, ref LPPOINT lpPt);

        /// <summary>
        /// Field order and width match the Win32 RECT layout, which lets it be passed by ref to
        /// GetWindowRect; Right and Bottom are edges, not width and height.
        /// </summary>
        public struct LPRECT
        {
            public int Left;
            public int Top;
            public int Right;
            public int Bottom;
        }
        /// <summary>
        /// Matches the Win32 POINT layout; MINMAXINFO and ScreenToClient depend on it staying two
        /// 32-bit ints in this order.
        /// </summary>
        public struct LPPOINT
        {
            public int X;
            public int Y;
        }
        /// <summary>
        /// Five points in the order Windows uses for WM_GETMINMAXINFO; reordering the fields would
        /// shift every value the system reads or writes.
        /// </summary>
        public struct MINMAXINFO
        {
            public LPPOINT ptReserved;
            public LPPOINT ptMaxSize;
            public LPPOINT ptMaxPosition;
            public LPPOINT ptMinTrackSize;
            public LPPOINT ptMaxTrackSize;
        }
        /// <summary>
        /// Before calling GetScrollBarInfo, cbSize must be set to the marshalled size of this
        /// struct, and rgstate must hold exactly six entries for the layout to match.
        /// </summary>
        public struct SCROLLBARINFO
        {
            public int cbSize;
            public LPRECT rcScrollBar;
            public int dxyLineButton;
            public int xyThumbTop;
            public int xyThumbBottom;
            public int reserved;
            /// <summary>
            /// SizeConst keeps the array inline in the struct, so its length is part of the
            /// marshalled size and cannot be changed.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public Int32[] rgstate;
        }
    }
}
