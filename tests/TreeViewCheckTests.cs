/*
 * Checks TreeViewCheck.CheckControl, which is called after a node's Checked has already been set.
 * It cascades that state down to the node's children and up to its parents, but only for a mouse
 * action.
 */
using System.Windows.Forms;
using _RenreDor;
using Xunit;

namespace Tests
{
    public class TreeViewCheckTests
    {
        [Fact]
        public void CheckControl_CascadesToChildrenAndParents()
        {
            TreeNode root = new TreeNode("root"), a = new TreeNode("a"), b = new TreeNode("b"), a1 = new TreeNode("a1"), a2 = new TreeNode("a2");
            root.Nodes.AddRange(new[] { a, b });
            a.Nodes.AddRange(new[] { a1, a2 });

            // Checking a cascades down to a1 and a2 and up to root, and leaves the sibling b
            // untouched.
            a.Checked = true;
            TreeViewCheck.CheckControl(new TreeViewEventArgs(a, TreeViewAction.ByMouse));
            Assert.True(root.Checked && a1.Checked && a2.Checked);
            Assert.False(b.Checked);

            b.Checked = true;
            TreeViewCheck.CheckControl(new TreeViewEventArgs(b, TreeViewAction.ByMouse));
            // Unchecking a clears its children, yet root stays checked because b is still checked.
            a.Checked = false;
            TreeViewCheck.CheckControl(new TreeViewEventArgs(a, TreeViewAction.ByMouse));
            Assert.True(root.Checked);
            Assert.False(a1.Checked || a2.Checked);

            // With both children unchecked, root clears too.
            b.Checked = false;
            TreeViewCheck.CheckControl(new TreeViewEventArgs(b, TreeViewAction.ByMouse));
            Assert.False(root.Checked);

            a1.Checked = true;
            // With TreeViewAction.Unknown nothing cascades, so a stays unchecked although a1 is
            // now checked.
            TreeViewCheck.CheckControl(new TreeViewEventArgs(a1, TreeViewAction.Unknown));
            Assert.False(a.Checked);
        }
    }
}
