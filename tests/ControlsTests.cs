/*
 * Tests the skinned controls by hosting them on a shown form, calling their protected paint and
 * input methods through Forms.Call, and checking single pixels of what they draw. A skin is
 * matched by sampling its embedded resource bitmap at (16,16) and comparing that colour with the
 * pixel painted at the test point. Paint and Draw render into offscreen bitmaps, while Screenshot
 * copies the screen for borders a control draws on its window. Each test builds its controls first
 * and hands Show or Forms.Run a script that runs once the form is shown and then closes it.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using _WinFormControls;
using Xunit;

namespace Tests
{
    /// <summary>The skinned controls of _WinFormControls, shown under Xvfb with the user32/gdi32 stand-in.</summary>
    public class ControlsTests
    {
        /// <summary>
        /// Resources is reached by reflection because its properties are not public; the bitmap is
        /// disposed once its one pixel is read.
        /// </summary>
        static int Skin(string name)
        {
            PropertyInfo resource = typeof(QButton).Assembly.GetType("_WinFormControls.Properties.Resources")
                .GetProperty(name, BindingFlags.Static | BindingFlags.NonPublic);
            using (Bitmap bmp = (Bitmap)resource.GetValue(null))
                return bmp.GetPixel(16, 16).ToArgb();
        }

        /// <summary>
        /// OnPaint gets a PaintEventArgs over the client rectangle; any other method, such as
        /// DrawTabPageTitles, is handed the Graphics itself. The bitmap has the control's full size
        /// and the caller owns it.
        /// </summary>
        static Bitmap Paint(Control control, string method = "OnPaint")
        {
            return Draw(control.Size, g => Forms.Call(control, method, method == "OnPaint" ? (object)new PaintEventArgs(g, control.ClientRectangle) : g));
        }

        static Bitmap Draw(Size size, Action<Graphics> draw)
        {
            Bitmap bmp = new Bitmap(size.Width, size.Height);
            using (Graphics g = Graphics.FromImage(bmp))
                draw(g);
            return bmp;
        }

        /// <summary>
        /// Sends one click and no wheel delta; the default button None stands for a plain move.
        /// </summary>
        static void Mouse(Control control, string method, int x, int y, MouseButtons button = MouseButtons.None)
        {
            Forms.Call(control, method, new MouseEventArgs(button, 1, x, y, 0));
        }

        /// <summary>
        /// The move comes first so the control knows which part is under the pointer when the press
        /// and the click arrive; no mouse-up is sent.
        /// </summary>
        static void Click(Control control, int x, int y)
        {
            Mouse(control, "OnMouseMove", x, y);
            Mouse(control, "OnMouseDown", x, y, MouseButtons.Left);
            Forms.Call(control, "OnClick", EventArgs.Empty);
        }

        /// <summary>
        /// Packs the point into lParam as mouse messages do, x in the low 16 bits and y in the high
        /// 16: for (30, 12) that is 12 * 65536 + 30 = 786462. A negative or wider x would spill
        /// into y.
        /// </summary>
        static void Message(Control control, int msg, int x, int y)
        {
            Forms.Send(control, msg, 0, (y << 16) | x);
        }

        /// <summary>Shows the controls on a form and runs script once it is shown.</summary>
        static void Show(Action script, params Control[] controls)
        {
            // 600 by 400 holds every control these tests place.
            Form host = new Form { ClientSize = new Size(600, 400) };
            host.Controls.AddRange(controls);
            Forms.Run(host, text => "OK", () =>
            {
                // Lets pending layout and paint messages run before the script reads sizes or
                // pixels.
                Application.DoEvents();
                script();
                // Closing the host ends Forms.Run.
                host.Close();
            });
        }

        [Fact]
        public void FrmBase_DrawsTitleButtonsAndBorderAndAnswersItsButtons()
        {
            ContextMenuStrip menu = new ContextMenuStrip();
            menu.Items.Add("菜单");
            FrmBase form = new FrmBase { Text = "标题", ControlBoxColor = Color.SteelBlue, MenuBox = true, TitleMenuStrip = menu, ShowIcon = false };
            form.Size = new Size(400, 300);
            // Starts at 1 so the check after Run fails if the script never records an opacity.
            double openingOpacity = 1;
            Forms.Run(form, text => "OK", () =>
            {
                // Read as soon as the form is shown, before the fade-in is waited out.
                openingOpacity = form.Opacity;
                // Waits at most 200 rounds of 10 ms, about two seconds, and stops as soon as the
                // opacity reaches 1.
                for (int i = 0; i < 200 && form.Opacity < 1; i++)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(10);
                }
                // A 26-pixel title band on top and a 3-pixel border on the other sides.
                Assert.Equal(new Padding(3, 26, 3, 3), form.Padding);
                // The corner pixel lies outside the window region, so the corners are cut, while
                // the middle stays inside.
                Assert.False(form.Region.IsVisible(0, 0));
                Assert.True(form.Region.IsVisible(200, 150));

                Bitmap bmp = Paint(form);
                // The title buttons sit 35 pixels apart from the right: close at x 381, then
                // maximize, minimize and menu, all at y 10 inside the band.
                Assert.Equal(Skin("close"), bmp.GetPixel(381, 10).ToArgb());
                Assert.Equal(Skin("max"), bmp.GetPixel(346, 10).ToArgb());
                Assert.Equal(Skin("min"), bmp.GetPixel(311, 10).ToArgb());
                Assert.Equal(Skin("menu"), bmp.GetPixel(276, 10).ToArgb());
                // y 24 is still in the 26-pixel band, filled with ControlBoxColor; (2,2) and
                // (397,297) lie in the border, which carries the form background skin.
                Assert.Equal(Color.SteelBlue.ToArgb(), bmp.GetPixel(200, 24).ToArgb());
                Assert.Equal(Skin("form_bkg"), bmp.GetPixel(2, 2).ToArgb());
                Assert.Equal(Skin("form_bkg"), bmp.GetPixel(397, 297).ToArgb());
                Mouse(form, "OnMouseMove", 381, 10);
                // Hover alone, with no press, switches the close button to its hover skin.
                Assert.Equal(Skin("close_hover"), Paint(form).GetPixel(381, 10).ToArgb());

                Click(form, 346, 10);
                Assert.Equal(FormWindowState.Maximized, form.WindowState);
                // The pointer still rests on the button after the click, so the restore skin shows
                // in its hover form.
                Assert.Equal(Skin("restore_hover"), Paint(form).GetPixel(346, 10).ToArgb());
                Click(form, 346, 10);
                Assert.Equal(FormWindowState.Normal, form.WindowState);
                Click(form, 311, 10);
                Assert.Equal(FormWindowState.Minimized, form.WindowState);
                // Back to normal so the menu button is clicked on a shown window.
                form.WindowState = FormWindowState.Normal;
                Click(form, 276, 10);
                Assert.True(menu.Visible);
                // 259 is the left edge of the 35-pixel menu button centred near 276, and 26 the
                // foot of the title band, so the menu drops right under the button.
                Assert.Equal(form.PointToScreen(new Point(259, 26)), menu.Location);
                menu.Close();
                // A click in the body, away from the title buttons, must leave the form open.
                Mouse(form, "OnMouseMove", 10, 150);
                Click(form, 200, 150);
                Assert.True(form.Visible);
                // The close button goes through FormClosing, so cancelling the event keeps the
                // form shown.
                FormClosingEventHandler keep = (s, e) => e.Cancel = true;
                form.FormClosing += keep;
                Click(form, 381, 10);
                Assert.True(form.Visible);
                form.FormClosing -= keep;
                // This close goes through, which ends Run and disposes the form, as the checks
                // after Run expect.
                Click(form, 381, 10);
            });
            // The form starts below full opacity and fades in.
            Assert.True(openingOpacity < 1);
            Assert.True(form.IsDisposed);
        }

        [Fact]
        public void Buttons_PickTheirSkinsAndLayOutIconAndText()
        {
            Bitmap icon = new Bitmap(16, 16);
            using (Graphics g = Graphics.FromImage(icon)) g.Clear(Color.Red);
            QButton button = new QButton { Text = "按钮", IcoImage = icon, Size = new Size(100, 30) };
            QButton disabled = new QButton { Text = "禁用", Enabled = false, Size = new Size(100, 30) };
            DrawerButton drawer = new DrawerButton { Text = "抽屉", Size = new Size(120, 30), Location = new Point(0, 40) };
            ButtonCu plain = new ButtonCu { Text = "普通", Size = new Size(80, 30), Location = new Point(0, 80) };
            Show(() =>
            {
                // Each state has its own skin: normal, gray when disabled, high on hover, down
                // while pressed.
                Assert.Equal(Skin("QBtn_Normal"), Paint(button).GetPixel(2, 2).ToArgb());
                Assert.Equal(Skin("Qbtn_Gray"), Paint(disabled).GetPixel(2, 2).ToArgb());
                Forms.Call(button, "OnMouseEnter", EventArgs.Empty);
                Assert.Equal(Skin("QBtn_High"), Paint(button).GetPixel(2, 2).ToArgb());
                Mouse(button, "OnMouseDown", 5, 5, MouseButtons.Left);
                Assert.Equal(Skin("QBtn_Down"), Paint(button).GetPixel(2, 2).ToArgb());
                Mouse(button, "OnMouseUp", 5, 5, MouseButtons.Left);
                Forms.Call(button, "OnMouseLeave", EventArgs.Empty);
                // The press gave the button focus, so after the pointer leaves it shows the focus
                // skin rather than the normal one.
                Assert.True(button.ContainsFocus);
                Bitmap bmp = Paint(button);
                Assert.Equal(Skin("QBtn_Focus"), bmp.GetPixel(2, 2).ToArgb());
                int textWidth = TextRenderer.MeasureText(button.Text, button.Font).Width;
                // Icon and text are centred as one block: with a text width of 30 the icon starts
                // at (100 - 16 - 30) / 2 = 27 and, centred in the 30-pixel height, spans y 7 to
                // 22.
                int iconLeft = (100 - 16 - textWidth) / 2;
                Assert.Equal(Color.Red.ToArgb(), bmp.GetPixel(iconLeft, 7).ToArgb());
                // The pixel just left of the icon and the icon's far corner pin both its position
                // and its 16-pixel size.
                Assert.NotEqual(Color.Red.ToArgb(), bmp.GetPixel(iconLeft - 1, 7).ToArgb());
                Assert.Equal(Color.Red.ToArgb(), bmp.GetPixel(iconLeft + 15, 22).ToArgb());

                Forms.Call(drawer, "OnMouseEnter", EventArgs.Empty);
                bmp = Paint(drawer);
                // Both end columns of the 120-pixel drawer carry the hover skin, so the skin spans
                // the full width.
                Assert.Equal(Skin("QBtn_High"), bmp.GetPixel(0, 15).ToArgb());
                Assert.Equal(Skin("QBtn_High"), bmp.GetPixel(119, 15).ToArgb());
                bmp = Paint(plain);
                // The first and last pixels, (0,0) and (79,29), show the plain button's DodgerBlue
                // edge.
                Assert.Equal(Color.DodgerBlue.ToArgb(), bmp.GetPixel(0, 0).ToArgb());
                Assert.Equal(Color.DodgerBlue.ToArgb(), bmp.GetPixel(79, 29).ToArgb());
            }, button, disabled, drawer, plain);
        }

        [Fact]
        public void QGButton_SizesItselfFromImageAndText()
        {
            QGButton button = new QGButton { Text = "搜索", Size = new Size(200, 90) };
            // Without an image the button drops the size it was given and takes 75 by 25.
            Assert.Equal(new Size(75, 25), button.Size);
            Size text = Size.Round(TextRenderer.MeasureText(button.Text, button.Font));
            button.Image = new Bitmap(32, 20);
            // The default layout puts image and text side by side: widths add, and the height
            // stays the image's 20.
            Assert.Equal(new Size(32 + text.Width, 20), button.Size);
            button.TextLayout = QGBtnTextLayout.Right;
            Assert.Equal(new Size(32 + text.Width, 20), button.Size);
            button.TextLayout = QGBtnTextLayout.Top;
            // Top stacks text over image: the width is the wider of the two and the heights add.
            Assert.Equal(new Size(Math.Max(32, text.Width), 20 + text.Height), button.Size);
            button.TextLayout = QGBtnTextLayout.Bottom;
            button.Text = "";
            // Empty text leaves only the image's size; removing the image too returns to 75 by 25.
            Assert.Equal(new Size(32, 20), button.Size);
            button.Image = null;
            Assert.Equal(new Size(75, 25), button.Size);

            bool invalidated = false;
            Show(() =>
            {
                // The handler is added only once shown, so it catches just the repaint from the
                // text change.
                button.Invalidated += (s, e) => invalidated = true;
                button.Text = "查询";
            }, button);
            Assert.True(invalidated);
        }

        [Fact]
        public void CheckBoxAndRadioButton_DrawTheirStateImagesAndText()
        {
            CheckBoxEx check = new CheckBoxEx { Text = "复选", Size = new Size(100, 23), ForeColor = Color.Black };
            RadioButtonEx radio = new RadioButtonEx { Text = "单选", Size = new Size(100, 23), Location = new Point(0, 30) };
            RadioButtonEx disabled = new RadioButtonEx { Text = "禁用", Size = new Size(100, 23), Location = new Point(0, 60), Enabled = false };
            Show(() =>
            {
                // (7,11) falls inside the state image at the left of the 23-pixel row; its skin
                // follows unchecked, hover and checked in turn.
                Assert.Equal(Skin("CheckBox_UnCheck"), Paint(check).GetPixel(7, 11).ToArgb());
                Forms.Call(check, "OnMouseEnter", EventArgs.Empty);
                Assert.Equal(Skin("CheckBox_MouseOn"), Paint(check).GetPixel(7, 11).ToArgb());
                check.Checked = true;
                Bitmap bmp = Paint(check);
                Assert.Equal(Skin("CheckBox_Checked"), bmp.GetPixel(7, 11).ToArgb());
                // Text appears somewhere right of x 15, while the top 4 rows of the box column
                // stay fully transparent, ARGB 0, the bitmap's starting value.
                Assert.Contains(Pixels(bmp, new Rectangle(15, 0, 85, 23)), p => p != 0);
                Assert.DoesNotContain(Pixels(bmp, new Rectangle(0, 0, 15, 4)), p => p != 0);

                Assert.Equal(Skin("Radio_UnCheck"), Paint(radio).GetPixel(7, 11).ToArgb());
                Forms.Call(radio, "OnMouseEnter", EventArgs.Empty);
                Assert.Equal(Skin("Radio_MouseOn"), Paint(radio).GetPixel(7, 11).ToArgb());
                radio.Checked = true;
                Assert.Equal(Skin("Radio_Checked"), Paint(radio).GetPixel(7, 11).ToArgb());
                bmp = Paint(disabled);
                Assert.Equal(Color.Gray.ToArgb(), bmp.GetPixel(0, 0).ToArgb());
                Assert.Equal(125, bmp.GetPixel(50, 1).A);
            }, check, radio, disabled);
        }

        /// <summary>
        /// Reads the area row by row: with a width of 85, index 86 is (X + 1, Y + 1). An empty area
        /// gives an empty array.
        /// </summary>
        static int[] Pixels(Bitmap bmp, Rectangle area)
        {
            int[] pixels = new int[area.Width * area.Height];
            for (int i = 0; i < pixels.Length; i++)
                pixels[i] = bmp.GetPixel(area.X + i % area.Width, area.Y + i / area.Width).ToArgb();
            return pixels;
        }

        [Fact]
        public void TextBoxEx_BorderFollowsHoverAndFocusAndRoundRadiusRoundsIt()
        {
            TextBoxEx box = new TextBoxEx { Text = "关键词", Location = new Point(20, 20), Size = new Size(150, 23), BorderHighColor = Color.Orange };
            Button other = new Button { Location = new Point(20, 60) };
            Show(() =>
            {
                other.Focus();
                // The border is the box's outer pixel, so it is read from the screen; with refresh
                // false the test sees only what the box repainted by itself.
                Func<bool, int> border = refresh =>
                {
                    using (Bitmap bmp = Screenshot(box, refresh))
                        return bmp.GetPixel(0, 0).ToArgb();
                };
                Assert.Equal(Color.Gray.ToArgb(), border(true));
                Forms.Call(box, "OnMouseEnter", EventArgs.Empty);
                // Hover repaints the border in the high colour with no explicit refresh.
                Assert.Equal(Color.Orange.ToArgb(), border(false));
                Forms.Call(box, "OnMouseLeave", EventArgs.Empty);
                Assert.Equal(Color.Gray.ToArgb(), border(false));
                box.BorderDefaultColor = Color.Green;
                // A new default colour shows at once, without focus or hover.
                Assert.Equal(Color.Green.ToArgb(), border(false));
                box.Focus();
                // Focus keeps the high colour with the pointer gone.
                Assert.Equal(Color.Orange.ToArgb(), border(true));

                // With the default radius the corner is inside the region; a radius of 8 cuts it
                // off while the centre (75,11) stays.
                Assert.True(box.Region.IsVisible(0, 0));
                box.RoundRadius = 8;
                Assert.False(box.Region.IsVisible(0, 0));
                Assert.True(box.Region.IsVisible(75, 11));
            }, box, other);
        }

        [Fact]
        public void PanelEx_OpensAndClosesByIsOpenAndByItsStrip()
        {
            PanelEx panel = new PanelEx { OpenWidth = 180, Height = 200 };
            System.Collections.Generic.List<bool> slides = new System.Collections.Generic.List<bool>();
            panel.SlideChanging += (s, e) => slides.Add(e.IsOpen);
            int moves = 0, leaves = 0, resizes = 0;
            panel.MouseMove += (s, e) => moves++;
            panel.MouseLeave += (s, e) => leaves++;
            panel.Resize += (s, e) => resizes++;
            Show(() =>
            {
                // Closed, the panel is a 10-pixel strip and ignores width changes.
                Assert.Equal(10, panel.Width);
                panel.Width = 300;
                Assert.Equal(10, panel.Width);
                panel.IsOpen = true;
                Assert.Equal(180, panel.Width);
                // A width set while open becomes the new OpenWidth.
                panel.Width = 220;
                Assert.Equal(220, panel.OpenWidth);
                panel.IsOpen = false;
                Assert.Equal(10, panel.Width);

                // A click on the strip at x 5 opens the panel to the kept width of 220; a click at
                // x 100, inside the open body, leaves it open.
                Mouse(panel, "OnMouseMove", 5, 100);
                Forms.Call(panel, "OnClick", EventArgs.Empty);
                Assert.True(panel.IsOpen);
                Assert.Equal(220, panel.Width);
                Mouse(panel, "OnMouseMove", 100, 100);
                Forms.Call(panel, "OnClick", EventArgs.Empty);
                Assert.True(panel.IsOpen);
                // Moves and leaves still reach the panel's own handlers, once each.
                int moved = moves, left = leaves;
                Mouse(panel, "OnMouseMove", 101, 100);
                Forms.Call(panel, "OnMouseLeave", EventArgs.Empty);
                Assert.Equal(new[] { moved + 1, left + 1 }, new[] { moves, leaves });
                // x 215 lies near the right edge of the 220-pixel panel, where the close button
                // shows its hover skin; clicking there closes the panel.
                Mouse(panel, "OnMouseMove", 215, 100);
                Assert.Equal(Skin("pnl_close_hover"), Paint(panel).GetPixel(215, 100).ToArgb());
                Forms.Call(panel, "OnClick", EventArgs.Empty);
                Assert.False(panel.IsOpen);
                Assert.Equal(10, panel.Width);
                int resized = resizes;
                // A height change raises Resize exactly once.
                panel.Height = 150;
                Assert.Equal(resized + 1, resizes);
            }, panel);
            // SlideChanging carries the new state on every change, by property and by click alike:
            // open, close, open, close.
            Assert.Equal(new[] { true, false, true, false }, slides);
        }

        [Fact]
        public void TabControlEx_DrawsBandBodyAndTabSkinsOnEverySide()
        {
            TabControlEx tabs = new TabControlEx { Size = new Size(400, 300), TitleBackColor = Color.Gainsboro, BodyBackColor = Color.Honeydew };
            tabs.TabPages.Add("一");
            tabs.TabPages.Add("二");
            Show(() =>
            {
                // The pointer is parked at the screen corner so no tab is hovered during these
                // checks; the titles follow the real cursor, as the hover check below shows.
                Cursor.Position = new Point(0, 0);
                foreach (TabAlignment alignment in new[] { TabAlignment.Top, TabAlignment.Left, TabAlignment.Right, TabAlignment.Bottom })
                {
                    // Layout must settle after each change of side before tab rectangles and
                    // pixels are read.
                    tabs.Alignment = alignment;
                    Application.DoEvents();
                    Bitmap bmp = Paint(tabs, "DrawTabPageTitles");
                    Rectangle selected = tabs.GetTabRect(0), other = tabs.GetTabRect(1);
                    // The middle of tab 0 shows the selected skin and the middle of tab 1 the
                    // plain one.
                    Assert.Equal(Skin("tab_check"), bmp.GetPixel(selected.X + selected.Width / 2, selected.Y + selected.Height / 2).ToArgb());
                    Assert.Equal(Skin("tab_bkg"), bmp.GetPixel(other.X + other.Width / 2, other.Y + other.Height / 2).ToArgb());
                    // Each point lies at the far end of the tab band, past both tabs, so it shows
                    // the band colour.
                    Point band = alignment == TabAlignment.Top ? new Point(398, 5) : alignment == TabAlignment.Bottom ? new Point(398, 295)
                        : alignment == TabAlignment.Left ? new Point(5, 298) : new Point(395, 298);
                    Assert.Equal(Color.Gainsboro.ToArgb(), bmp.GetPixel(band.X, band.Y).ToArgb());
                    // The body point sits on the side away from the tabs.
                    Point body = alignment == TabAlignment.Left ? new Point(300, 150) : alignment == TabAlignment.Right ? new Point(100, 150) : new Point(200, 150);
                    Assert.Equal(Color.Honeydew.ToArgb(), bmp.GetPixel(body.X, body.Y).ToArgb());
                }
                tabs.Alignment = TabAlignment.Top;
                Application.DoEvents();
                Rectangle hover = tabs.GetTabRect(1);
                // Placing the real cursor over the middle of tab 1 makes it draw the highlight
                // skin.
                Cursor.Position = tabs.PointToScreen(new Point(hover.X + hover.Width / 2, hover.Y + hover.Height / 2));
                Assert.Equal(Skin("tab_highlight"), Paint(tabs, "DrawTabPageTitles").GetPixel(hover.X + hover.Width / 2, hover.Y + hover.Height / 2).ToArgb());
                Cursor.Position = new Point(0, 0);
            }, tabs);
        }

        [Fact]
        public void DataGridViewEx_PaintsHeadersAndSelectionAndKeepsOverlayScrollBars()
        {
            DataGridViewEx grid = new DataGridViewEx { Location = new Point(10, 10), Size = new Size(300, 200), SelectedColor = Color.Khaki };
            grid.Columns.Add("WORD", "关键词");
            grid.Columns.Add("BID", "出价");
            for (int i = 0; i < 40; i++) grid.Rows.Add("关键词" + i, i);
            Panel host = new Panel { Size = new Size(400, 300) };
            host.Controls.Add(grid);
            Show(() =>
            {
                // The grid puts two canvases, one per scroll bar, into its parent.
                DgvScrollBarCanvas[] canvases = host.Controls.OfType<DgvScrollBarCanvas>().ToArray();
                Assert.Equal(2, canvases.Length);
                DgvScrollBarCanvas vertical = canvases.Single(c => Forms.Field<ScrollBar>(c, "m_scrBar") is VScrollBar);
                ScrollBar bar = Forms.Field<ScrollBar>(vertical, "m_scrBar");
                // 40 rows overflow the 200-pixel grid so the vertical canvas shows, while two
                // columns fit and the horizontal one stays hidden.
                Assert.True(vertical.Visible);
                Assert.False(canvases.Single(c => c != vertical).Visible);
                // The canvas covers the grid's bar exactly, in the host's coordinates.
                Assert.Equal(host.RectangleToClient(grid.RectangleToScreen(bar.Bounds)), vertical.Bounds);
                int sliderTop = Forms.Field<Rectangle>(vertical, "m_rcSlider").Top;
                // Scrolling half way moves the drawn slider down; scrolling back to 0 puts row 1
                // on screen for the paint checks.
                bar.Value = bar.Maximum / 2;
                Assert.True(Forms.Field<Rectangle>(vertical, "m_rcSlider").Top > sliderTop);
                bar.Value = 0;

                grid.ClearSelection();
                grid.Rows[1].Selected = true;
                using (Bitmap bmp = Screenshot(grid))
                {
                    Rectangle header = grid.GetCellDisplayRectangle(0, -1, false), selected = grid.GetCellDisplayRectangle(0, 1, false);
                    // The header shades from near white at the top to a colour still lighter than
                    // LightBlue at the bottom, so red falls steadily downwards.
                    Color top = bmp.GetPixel(header.Right - 5, header.Top + 2), bottom = bmp.GetPixel(header.Right - 5, header.Bottom - 3);
                        Assert.True(Color.White.R > top.R && top.R > bottom.R && bottom.R > Color.LightBlue.R);
                    // The selected row fills with SelectedColor; half a row below its bottom, the
                    // next row is white.
                    Assert.Equal(Color.Khaki.ToArgb(), bmp.GetPixel(selected.Right - 5, selected.Top + selected.Height / 2).ToArgb());
                    Assert.Equal(Color.White.ToArgb(), bmp.GetPixel(selected.Right - 5, selected.Bottom + selected.Height / 2).ToArgb());
                }
            }, host);
        }

        /// <summary>The control as it stands on the screen, border included.</summary>
        static Bitmap Screenshot(Control control, bool refresh = true)
        {
            // Refreshes first unless told not to; DoEvents then lets the paint reach the screen
            // before it is copied.
            if (refresh) control.Refresh();
            Application.DoEvents();
            Bitmap bmp = new Bitmap(control.Width, control.Height);
            // Copies from the control's screen position, so the control needs a parent.
            using (Graphics g = Graphics.FromImage(bmp))
                g.CopyFromScreen(control.Parent.PointToScreen(control.Location), Point.Empty, control.Size);
            return bmp;
        }

        [Fact]
        public void TreeViewEx_RightClickSelectsAndCheckBoxDoubleClickKeepsExpansion()
        {
            TreeViewEx tree = new TreeViewEx { CheckBoxes = true, Location = new Point(10, 10), Size = new Size(200, 150) };
            for (int i = 0; i < 6; i++) tree.Nodes.Add("计划" + i).Nodes.AddRange(new[] { new TreeNode("单元a"), new TreeNode("单元b"), new TreeNode("单元c") });
            TvScrollBarCanvas canvas = new TvScrollBarCanvas(tree, "v");
            Show(() =>
            {
                Rectangle node = tree.Nodes[2].Bounds;
                // 0x0204 is WM_RBUTTONDOWN: a right press selects the node under it.
                Message(tree, 0x0204, node.X + 5, node.Y + 3);
                Assert.Same(tree.Nodes[2], tree.SelectedNode);

                int y = node.Y + node.Height / 2;
                // Finds the check box by scanning x from 0 towards the node's text until the hit
                // test reports the state image.
                int box = Enumerable.Range(0, node.X).First(x => tree.HitTest(x, y).Location == TreeViewHitTestLocations.StateImage);
                // 0x0203 is WM_LBUTTONDBLCLK: a double click on the check box leaves the node
                // collapsed, one on its text expands it.
                Message(tree, 0x0203, box, y);
                Assert.False(tree.Nodes[2].IsExpanded);
                Message(tree, 0x0203, node.X + 5, y);
                Assert.True(tree.Nodes[2].IsExpanded);

                // Expanded, 6 plans with 3 units each make 24 rows, more than the 150-pixel tree
                // shows.
                foreach (TreeNode plan in tree.Nodes) plan.Expand();
                // The bar is taken from the tree's child controls, else from its private vbar
                // field.
                ScrollBar bar = tree.Controls.OfType<VScrollBar>().FirstOrDefault() ?? Forms.Field<ScrollBar>(tree, "vbar");
                Assert.True(bar.Visible && canvas.Visible);
                // The canvas takes the bar's bounds in the coordinates of the tree's parent.
                Assert.Equal(tree.Parent.RectangleToClient(tree.RectangleToScreen(bar.Bounds)), canvas.Bounds);
                foreach (TreeNode plan in tree.Nodes) plan.Collapse();
                Assert.False(bar.Visible);
                // When the bar hides, the canvas shrinks to at most 1 by 1.
                Assert.True(canvas.Width <= 1 && canvas.Height <= 1);
            }, tree, canvas);
        }

        [Fact]
        public void ProgressBarCu_KeepsValueWithinMaxValueAndFillsItsShare()
        {
            ProgressBarCu bar = new ProgressBarCu { Size = new Size(200, 20), Value = 50 };
            // At 50 of 100 the pixel at x 50 lies in the filled share and the one at x 150 does
            // not.
            foreach (Control control in new Control[] { bar, new Update.ProgressBarCu { Size = new Size(200, 20) } })
                using (Bitmap bmp = Paint(control))
                    Assert.NotEqual(bmp.GetPixel(150, 10).ToArgb(), bmp.GetPixel(50, 10).ToArgb());
            // Value must lie in 0..MaxValue and MaxValue must be above 0; anything else throws
            // ArgumentException.
            Assert.Throws<ArgumentException>(() => bar.Value = 101);
            Assert.Throws<ArgumentException>(() => bar.Value = -1);
            Assert.Throws<ArgumentException>(() => bar.MaxValue = 0);
            bar.Value = 80;
            // Lowering MaxValue below Value pulls Value down with it, 80 to 60; raising MaxValue
            // leaves Value alone.
            bar.MaxValue = 60;
            Assert.Equal(60, bar.Value);
            bar.MaxValue = 200;
            Assert.Equal(60, bar.Value);
            bar.Value = 200;
            Assert.Equal(200, bar.Value);
        }

        [Fact]
        public void ToolStripRendererEx_DrawsMarginSelectionAndSeparators()
        {
            ContextMenuStrip menu = new ContextMenuStrip { Renderer = new ToolStripRendererEx() };
            ToolStripItem open = menu.Items.Add("打开"), about;
            ToolStripSeparator separator = new ToolStripSeparator();
            menu.Items.Add(separator);
            about = menu.Items.Add("关于");
            Show(() =>
            {
                // The menu is shown and an item selected so the renderer works on a live, selected
                // item.
                menu.Show(new Point(100, 100));
                open.Select();
                Bitmap bmp = Draw(menu.Size, g => menu.Renderer.DrawToolStripBackground(new ToolStripRenderEventArgs(g, menu)));
                // Across the background, x 12 lies in the light-gray image margin, x 40 in the
                // WhiteSmoke body and x 0 on the DodgerBlue border.
                Assert.Equal(Color.LightGray.ToArgb(), bmp.GetPixel(12, 5).ToArgb());
                Assert.Equal(Color.WhiteSmoke.ToArgb(), bmp.GetPixel(40, 5).ToArgb());
                Assert.Equal(Color.DodgerBlue.ToArgb(), bmp.GetPixel(0, 5).ToArgb());

                bmp = Draw(open.Size, g => menu.Renderer.DrawMenuItemBackground(new ToolStripItemRenderEventArgs(g, open)));
                // Rendering the unselected item into a throwaway bitmap is what sets its
                // ForeColor; selected items get a DodgerBlue fill with white text, others gray
                // text.
                menu.Renderer.DrawMenuItemBackground(new ToolStripItemRenderEventArgs(Graphics.FromImage(new Bitmap(1, 1)), about));
                Assert.Equal(Color.DodgerBlue.ToArgb(), bmp.GetPixel(open.ContentRectangle.X + 30, open.ContentRectangle.Y + 3).ToArgb());
                Assert.Equal(new[] { Color.White, Color.Gray }, new[] { open.ForeColor, about.ForeColor });

                bmp = Draw(separator.Size, g => menu.Renderer.DrawSeparator(new ToolStripSeparatorRenderEventArgs(g, separator, false)));
                Rectangle line = separator.ContentRectangle;
                // The separator line starts past the margin: x + 20 stays untouched and x + 30 is
                // on the DodgerBlue line.
                Assert.Equal(0, bmp.GetPixel(line.X + 20, line.Y + line.Height / 2).ToArgb());
                Assert.Equal(Color.DodgerBlue.ToArgb(), bmp.GetPixel(line.X + 30, line.Y + line.Height / 2).ToArgb());
                menu.Close();
            });
        }
    }
}
