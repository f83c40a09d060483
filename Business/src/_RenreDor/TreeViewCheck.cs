/*
 * Keeps the check boxes of a WinForms TreeView consistent after a user changes one node: the new
 * state is pushed down to every descendant and re-evaluated up through each ancestor. CheckControl
 * is the entry point and takes the TreeViewEventArgs of a check change; the two private helpers
 * recurse downward and upward respectively.
 */
using System;
using System.Windows.Forms;

namespace _RenreDor
{
    /// <summary>
    /// TreeViewCheck 的摘要说明。
    /// 功能:选择子节点时,选中全部父节点,或者选择父节点时,选中所有子节点
    /// </summary>
    public static class TreeViewCheck
    {
        /// <summary>
        /// 子节点的递归选择
        /// </summary>
        /// <param name="e"></param>
        public static void CheckControl(TreeViewEventArgs e)
        {
            // TreeViewAction.Unknown is what programmatic Checked changes report, so the cascade
            // below never retriggers itself from its own writes.
            if (e.Action != TreeViewAction.Unknown && e.Node != null && System.Convert.IsDBNull(e.Node) == false)
            {
                // Ancestors are updated first, from the node's new state and that of its siblings.
                CheckParentNode(e.Node);
                if (e.Node.Nodes.Count > 0)
                {
                    CheckAllChildNodes(e.Node, e.Node.Checked);
                }
            }
        }

        /// <summary>
        /// 将所有子节点（递归）设置为与父节点相同的选中状态
        /// </summary>
        /// <param name="pn"></param>
        /// <param name="IsChecked"></param>
        private static void CheckAllChildNodes(TreeNode pn, bool IsChecked)
        {
            // Depth-first: every descendant at any depth ends up in the same state as pn.
            foreach (TreeNode tn in pn.Nodes)
            {
                tn.Checked = IsChecked;
                if (tn.Nodes.Count > 0)
                {
                    CheckAllChildNodes(tn, IsChecked);
                }
            }
        }
        /// <summary>
        /// 选择子节点时,选中父节点，其他兄弟子节点未选中，则父节点不选中。
        /// </summary>
        /// <param name="curNode"></param>
        private static void CheckParentNode(TreeNode curNode)
        {
            // A parent stays checked while at least one of its children, the current node
            // included, is checked; e.g. unchecking one of two checked children leaves the parent
            // checked, and unchecking the last one clears it.
            bool siblingChecked = false;
            if (curNode.Parent != null)
            {
                foreach (TreeNode tn in curNode.Parent.Nodes)
                {
                    if (tn.Checked)
                    {
                        siblingChecked = true;
                        break;
                    }
                }
                if (siblingChecked)
                {
                    curNode.Parent.Checked = true;
                    // Recursion climbs to the root, re-evaluating each ancestor against its own
                    // children, and stops once Parent is null.
                    CheckParentNode(curNode.Parent);
                }
                else
                {
                    curNode.Parent.Checked = false;
                    CheckParentNode(curNode.Parent);
                }
            }
        }
    }
}
