/*
 * Starts a WinForms app whose one window derives from FrmBase and lays out one of each skinned
 * control at fixed positions, with sample rows that make the tree and the grid overflow. The
 * constructor sets the title skin and title menu first, then adds the controls row by row. The
 * tree's scroll-bar canvas goes onto the form after the tree, since it covers the tree's own bar
 * and shows only while that bar shows.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using _WinFormControls;

namespace Controls
{
    /// <summary>
    /// Example: a FrmBase window holding one of each skinned control of _WinFormControls.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// WinForms needs a single-threaded apartment on the UI thread for its message loop and for
        /// OLE features such as the clipboard and drag and drop.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.Run(new ExampleForm());
        }
    }

    class ExampleForm : FrmBase
    {
        public ExampleForm()
        {
            Text = "皮肤控件示例";
            ClientSize = new Size(760, 520);
            // Manual makes the form use the Location below instead of a position chosen by the
            // system.
            StartPosition = FormStartPosition.Manual;
            Location = new Point(220, 40);
            ControlBoxColor = Color.SteelBlue;
            TitleColor = Color.White;
            // With MenuBox on, the title band gets a menu button that drops TitleMenuStrip just
            // below it.
            MenuBox = true;
            ContextMenuStrip menu = new ContextMenuStrip { Renderer = new ToolStripRendererEx() };
            menu.Items.Add("打开");
            menu.Items.Add(new ToolStripSeparator());
            menu.Items.Add("关于");
            TitleMenuStrip = menu;

            // A solid 16x16 bitmap serves as the icon, so the sample needs no image files.
            Bitmap icon = new Bitmap(16, 16);
            using (Graphics g = Graphics.FromImage(icon)) g.Clear(Color.OrangeRed);

            Controls.Add(new QButton { Text = "QButton", IcoImage = icon, Location = new Point(20, 40), Size = new Size(110, 30) });
            Controls.Add(new QButton { Text = "禁用", Enabled = false, Location = new Point(140, 40), Size = new Size(80, 30) });
            Controls.Add(new DrawerButton { Text = "DrawerButton", Location = new Point(230, 40), Size = new Size(120, 30) });
            // No Size is set because QGButton sizes itself: with Bottom layout it is as wide as
            // the wider of icon and text and as high as both stacked.
            Controls.Add(new QGButton { Text = "QGButton", Image = icon, TextLayout = QGBtnTextLayout.Bottom, Location = new Point(360, 36) });
            // With neither image nor size it takes 75 by 25.
            Controls.Add(new QGButton { Text = "无图标", Location = new Point(440, 40) });
            Controls.Add(new ButtonCu { Text = "ButtonCu", Location = new Point(530, 40), Size = new Size(90, 30) });

            Controls.Add(new CheckBoxEx { Text = "CheckBoxEx", Checked = true, Location = new Point(20, 85), Size = new Size(120, 23) });
            Controls.Add(new RadioButtonEx { Text = "RadioButtonEx", Checked = true, Location = new Point(150, 85), Size = new Size(130, 23) });
            Controls.Add(new RadioButtonEx { Text = "禁用", Enabled = false, Location = new Point(290, 85), Size = new Size(80, 23) });
            Controls.Add(new TextBoxEx { Text = "TextBoxEx", RoundRadius = 4, Location = new Point(380, 85), Size = new Size(150, 23) });
            Controls.Add(new ProgressBarCu { Value = 35, Location = new Point(540, 89), Size = new Size(200, 15) });

            TabControlEx tabs = new TabControlEx { Location = new Point(20, 120), Size = new Size(330, 180), TitleBackColor = Color.Gainsboro, BodyBackColor = Color.White };
            tabs.TabPages.Add("关键词");
            tabs.TabPages.Add("分组");
            foreach (TabPage page in tabs.TabPages) page.BackColor = tabs.BodyBackColor;
            Controls.Add(tabs);

            TreeViewEx tree = new TreeViewEx { CheckBoxes = true, Location = new Point(370, 120), Size = new Size(170, 180) };
            for (int i = 1; i <= 4; i++)
            {
                TreeNode plan = tree.Nodes.Add("计划 " + i);
                for (int j = 1; j <= 4; j++) plan.Nodes.Add("单元 " + i + "-" + j);
            }
            Controls.Add(tree);
            // The canvas is added to the form, not the tree, and brought to the front so it lies
            // over the tree's vertical bar, whose bounds it takes in form coordinates.
            TvScrollBarCanvas treeBar = new TvScrollBarCanvas(tree, "v");
            Controls.Add(treeBar);
            treeBar.BringToFront();
            // Expanding the 4 plans gives 20 rows, more than the 180-pixel tree shows at once, so
            // the bar and its canvas appear.
            Shown += (s, e) =>
            {
                foreach (TreeNode plan in tree.Nodes) plan.Expand();
            };

            // Docked right, the panel stays a 10-pixel strip until opened, then widens to
            // OpenWidth.
            PanelEx panel = new PanelEx { Dock = DockStyle.Right, BackColor = Color.AliceBlue, OpenWidth = 190 };
            panel.Controls.Add(new Label { Text = "PanelEx", Location = new Point(10, 10) });
            Controls.Add(panel);

            DataGridViewEx grid = new DataGridViewEx { Location = new Point(20, 310), Size = new Size(520, 190) };
            grid.Columns.Add("SHOWWORD", "关键词");
            grid.Columns.Add("BID", "出价");
            grid.Columns.Add("RANK", "排名");
            // Bids run from 0.60 for row 1 to 3.50 for row 30, and ranks cycle 1 to 9, then 0.
            for (int i = 1; i <= 30; i++) grid.Rows.Add("关键词 " + i, (0.5 + i * 0.1).ToString("F2"), i % 10);
            Controls.Add(grid);
        }
    }
}
