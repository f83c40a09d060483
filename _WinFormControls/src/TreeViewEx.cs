/*
 * TreeView that swallows a double-click landing on a node's state image, returning before the
 * default handling. It also selects the node under a right-button press, so later right-click
 * handling sees it as SelectedNode.
 */
using System;
using System.Windows.Forms;

namespace _WinFormControls
{
    [System.Drawing.ToolboxBitmap(typeof(TreeView))]
    public class TreeViewEx : TreeView
    {
        protected override void WndProc(ref Message m)
        {
            const int WM_LBUTTONDBLCLK = 0x0203;
            const int WM_RBUTTONDOWN = 0x0204;
            switch (m.Msg)
            {
                case WM_LBUTTONDBLCLK:
                    // LParam carries client coordinates, with x in the low word and y in the high
                    // word, which the Point(int) constructor splits.
                    TreeViewHitTestInfo info = HitTest(new System.Drawing.Point((int)m.LParam));
                    if (info != null && info.Location == TreeViewHitTestLocations.StateImage)
                    {
                        m.Result = IntPtr.Zero;
                        return;
                    }
                    break;
                case WM_RBUTTONDOWN:
                    info = HitTest(new System.Drawing.Point((int)m.LParam));
                    if (info != null)
                    {
                        SelectedNode = info.Node;
                    }                  
                    break;
            }
           base.WndProc(ref m);
        }
    }
}
