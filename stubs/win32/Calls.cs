// Stand-in for Windows' user32.dll and gdi32.dll under Mono: what the native library win32.c hands on for
// each imported function, done on Mono's own windows.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Win32Stub
{
    public static class Calls
    {
        static readonly Type XplatUI = typeof(Control).Assembly.GetType("System.Windows.Forms.XplatUI");
        static readonly Type Hwnd = typeof(Control).Assembly.GetType("System.Windows.Forms.Hwnd");
        static readonly MethodInfo HwndFromHandle = Hwnd.GetMethod("ObjectFromHandle");
        static readonly PropertyInfo WholeWindow = Hwnd.GetProperty("WholeWindow");
        static readonly Type Msg = typeof(Control).Assembly.GetType("System.Windows.Forms.Msg");
        static readonly MethodInfo XplatSendMessage = XplatUI.GetMethod("SendMessage", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic,
            null, new[] { typeof(IntPtr), Msg, typeof(IntPtr), typeof(IntPtr) }, null);
        static readonly object windowLock = new object();
        static Graphics windowGraphics;

        /// <summary>Delivers the message through Mono's WinForms dispatch.</summary>
        public static int SendMessage(IntPtr hWnd, uint msg, IntPtr wParam, IntPtr lParam)
        {
            return (int)(IntPtr)XplatSendMessage.Invoke(null, new[] { hWnd, Enum.ToObject(Msg, (int)msg), wParam, lParam });
        }

        /// <summary>
        /// A DC on the control's whole window, border included: Mono's HDC is a Graphics, which lives until
        /// ReleaseDC or the next call.
        /// </summary>
        public static IntPtr GetWindowDC(IntPtr hWnd)
        {
            // A second GetWindowDC disposes the Graphics of the first, so only one window DC lives
            // at a time here, where Win32 lets several stay open until each is released.
            lock (windowLock)
            {
                if (windowGraphics != null) windowGraphics.Dispose();
                windowGraphics = Graphics.FromHwnd((IntPtr)WholeWindow.GetValue(HwndFromHandle.Invoke(null, new object[] { hWnd })));
                IntPtr hdc = windowGraphics.GetHdc();
                windowGraphics.ReleaseHdc(hdc);
                return hdc;
            }
        }

        /// <summary>Ends the Graphics behind the last window DC.</summary>
        public static int ReleaseDC(IntPtr hWnd, IntPtr hdc)
        {
            // Both arguments are ignored and whatever the last GetWindowDC made is ended, where
            // Win32 releases the DC it is given.
            lock (windowLock)
            {
                if (windowGraphics != null) windowGraphics.Dispose();
                windowGraphics = null;
                return 1;
            }
        }

        public static int GetWindowRect(IntPtr hWnd, IntPtr rect)
        {
            Control c = Control.FromHandle(hWnd);
            Rectangle r = c.Parent == null ? c.Bounds : c.Parent.RectangleToScreen(c.Bounds);
            WriteRect(rect, r);
            return 1;
        }

        public static int ScreenToClient(IntPtr hWnd, IntPtr point)
        {
            Point p = Control.FromHandle(hWnd).PointToClient(new Point(Marshal.ReadInt32(point), Marshal.ReadInt32(point, 4)));
            Marshal.WriteInt32(point, p.X);
            Marshal.WriteInt32(point, 4, p.Y);
            return 1;
        }

        /// <summary>
        /// The scroll bar itself (OBJID_CLIENT) or the control's own horizontal or vertical bar: its screen
        /// rectangle, arrow size, thumb from its value and range, and its state.
        /// </summary>
        public static int GetScrollBarInfo(IntPtr hWnd, uint idObject, IntPtr info)
        {
            Control c = Control.FromHandle(hWnd);
            // Any idObject other than OBJID_CLIENT and OBJID_HSCROLL is read as the vertical bar
            // here; Win32 answers only the defined object ids.
            ScrollBar bar = idObject == 0xFFFFFFFC ? c as ScrollBar : FindBar(c, idObject == 0xFFFFFFFA ? typeof(HScrollBar) : typeof(VScrollBar));
            if (bar == null) return 0;
            if (!bar.Visible)
            {
                for (int offset = 4; offset < 36; offset += 4) Marshal.WriteInt32(info, offset, 0);
                Marshal.WriteInt32(info, 36, 0x8000);
                return 1;
            }
            bool vertical = bar is VScrollBar;
            int length = vertical ? bar.Height : bar.Width;
            int arrow = Math.Min(length / 2, vertical ? SystemInformation.VerticalScrollBarArrowHeight : SystemInformation.HorizontalScrollBarArrowWidth);
            int track = length - 2 * arrow, range = Math.Max(1, bar.Maximum - bar.Minimum + 1);
            int thumb = Math.Min(track, Math.Max(arrow, track * bar.LargeChange / range));
            int top = arrow + (track - thumb) * (bar.Value - bar.Minimum) / Math.Max(1, range - bar.LargeChange);
            WriteRect(info + 4, bar.Parent == null ? bar.Bounds : bar.Parent.RectangleToScreen(bar.Bounds));
            Marshal.WriteInt32(info, 20, arrow);
            Marshal.WriteInt32(info, 24, top);
            Marshal.WriteInt32(info, 28, top + thumb);
            // Only the first state entry is written, where Win32 fills the states of the arrows,
            // page areas and thumb too.
            Marshal.WriteInt32(info, 36, bar.Enabled ? 0 : 1);
            return 1;
        }

        public static IntPtr CreateRoundRectRgn(int nLeft, int nTop, int nRight, int nBottom, int nWidth, int nHeight)
        {
            GraphicsPath path = new GraphicsPath();
            int w = Math.Max(1, Math.Min(nWidth, nRight - nLeft)), h = Math.Max(1, Math.Min(nHeight, nBottom - nTop));
            path.AddArc(nLeft, nTop, w, h, 180, 90);
            path.AddArc(nRight - w, nTop, w, h, 270, 90);
            path.AddArc(nRight - w, nBottom - h, w, h, 0, 90);
            path.AddArc(nLeft, nBottom - h, w, h, 90, 90);
            path.CloseFigure();
            return GCHandle.ToIntPtr(GCHandle.Alloc(new Region(path)));
        }

        /// <summary>Gives the control the region, which the system then owns.</summary>
        public static int SetWindowRgn(IntPtr hWnd, IntPtr hRgn, int bRedraw)
        {
            GCHandle handle = GCHandle.FromIntPtr(hRgn);
            // bRedraw is ignored; Win32 redraws the window when it is nonzero.
            Control.FromHandle(hWnd).Region = (Region)handle.Target;
            handle.Free();
            return 1;
        }

        static ScrollBar FindBar(Control c, Type kind)
        {
            foreach (Control child in (IEnumerable<Control>)typeof(Control.ControlCollection).GetMethod("GetAllControls",
                BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c.Controls, null))
            {
                if (kind.IsInstanceOfType(child)) return (ScrollBar)child;
            }
            return null;
        }

        static void WriteRect(IntPtr rect, Rectangle r)
        {
            Marshal.WriteInt32(rect, r.Left);
            Marshal.WriteInt32(rect, 4, r.Top);
            Marshal.WriteInt32(rect, 8, r.Right);
            Marshal.WriteInt32(rect, 12, r.Bottom);
        }
    }
}
