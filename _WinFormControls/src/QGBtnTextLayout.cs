/*
 * Declares four placement values for a button's text: Left, Top, Right and Bottom, numbered 0 to
 * 3.
 */
using System;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
namespace _WinFormControls
{
    /// <summary>
    /// Enum:QG按钮的文字布局方式
    /// </summary>
    public enum QGBtnTextLayout
    {
        Left = 0,
        Top = 1,
        Right = 2,
        Bottom = 3
    }
}
