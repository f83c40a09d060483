/*
 * Replaces most of DataGridView's painting with custom drawing. Column headers get a vertical
 * gradient from HeaderUpColor to HeaderDownColor, a bottom line and a SeparatorColor divider. Row
 * headers get the same gradient with a right border. Selected cells and rows are filled with
 * SelectedColor, and other cells are filled white with bottom and right lines in GridColor.
 * Changing a colour property invalidates the control, except for SelectedColor. When the control
 * is created it wraps each built-in scroll bar in a DgvScrollBarCanvas and adds both to the
 * parent's Controls, so a parent must exist by then.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace _WinFormControls
{
    public class DataGridViewEx : DataGridView
    {
        public DataGridViewEx()
        {
            // Painting happens only in WM_PAINT through an off-screen buffer, which avoids the
            // flicker of a separate background erase; ResizeRedraw repaints everything on every
            // resize.
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            _HeaderUpColor = Color.White;
            _HeaderDownColor = Color.LightBlue;
            _SelectedColor = Color.LightBlue;
            _SeparatorColor = Color.SteelBlue;
            this.BorderStyle = BorderStyle.None;
            this.BackgroundColor = Color.White;
            // Body grid lines are drawn in GridColor over a white fill, so by default they are
            // invisible until GridColor is changed.
            this.GridColor = Color.White;
            // Clicking any cell selects the whole row, which matches the full-row fill in
            // OnRowPrePaint.
            this.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
        }

        #region Member variable
        private Color _HeaderUpColor, _HeaderDownColor;
        private Color _SelectedColor;
        private Color _SeparatorColor;
        
        #endregion

        #region Property
        public Color HeaderUpColor
        {
            get { return _HeaderUpColor; }
            set
            {
                // An unchanged value returns early, so no repaint is queued.
                if (_HeaderUpColor == value)
                {
                    return;
                }
                _HeaderUpColor = value;
                this.Invalidate();
            }
        }
        public Color HeaderDownColor
        {
            get { return _HeaderDownColor; }
            set
            {
                if (_HeaderDownColor == value)
                {
                    return;
                }
                _HeaderDownColor = value;
                this.Invalidate();
            }
        }
        public Color SelectedColor
        {
            get { return _SelectedColor; }
            // No Invalidate here, so a new colour appears only on the next repaint.
            set { _SelectedColor = value; }
        }

        public Color SeparatorColor
        {
            get { return _SeparatorColor; }
            set
            {
                if (_SeparatorColor == value)
                {
                    return;
                }
                _SeparatorColor = value;
                this.Invalidate();
            }
        }
        #endregion

        #region ScrollBar
        private DgvScrollBarCanvas m_hScrollBar;
        private DgvScrollBarCanvas m_vScrollBar;
        /// <summary>
        /// this.Parent is read unguarded, so the grid must already sit in a container when its
        /// control is created; otherwise a NullReferenceException is thrown.
        /// </summary>
        protected override void OnCreateControl()
        {
            this.m_hScrollBar = new DgvScrollBarCanvas(this.HorizontalScrollBar);
            this.m_vScrollBar = new DgvScrollBarCanvas(this.VerticalScrollBar);
            this.Parent.Controls.Add(this.m_hScrollBar);
            this.Parent.Controls.Add(this.m_vScrollBar);
            base.OnCreateControl();
        }
        
        #endregion

        #region Painting
        protected override void OnCellPainting(DataGridViewCellPaintingEventArgs e)
        {
            Graphics g = e.Graphics;
            // The top-left corner cell has both indices at -1, and because this test comes first
            // it is drawn as a column header.
            if (e.RowIndex == -1)
            {
                this.DrawUpHeader(e);
            }
            else if (e.ColumnIndex == -1)
            {
                this.DrawLeftHeader(e);
            }
            else if ((e.State & DataGridViewElementStates.Selected) != 0)
            {
                using (SolidBrush brush = new SolidBrush(_SelectedColor))
                {
                    g.FillRectangle(brush, e.CellBounds);
                }
                e.PaintContent(e.CellBounds);
                // Handled = true stops the grid's default painting of this cell.
                e.Handled = true;
            }
            else
            {
                g.FillRectangle(Brushes.White, e.CellBounds);
                Rectangle bkg = e.CellBounds;
                // The copy shifted up and left makes bkg.Bottom equal CellBounds.Bottom - 1, the
                // row of the bottom grid line. For bounds at Y 20 with height 22 that is row 41.
                bkg.Offset(-1, -1);
                using (Pen p = new Pen(this.GridColor))
                {
                    g.DrawLine(p, e.CellBounds.Left, e.CellBounds.Bottom - 1, e.CellBounds.Right, e.CellBounds.Bottom - 1);
                    g.DrawLine(p, e.CellBounds.Right - 1, e.CellBounds.Top, e.CellBounds.Right - 1, e.CellBounds.Bottom - 1);
                    // For the last column the bottom line is carried on to the control's right
                    // edge, so the empty area right of the columns still shows row lines.
                    if (e.ColumnIndex == this.Columns.Count - 1)
                    {
                        g.DrawLine(p, bkg.Right, bkg.Bottom, this.Width, bkg.Bottom);
                    }
                }
                e.PaintContent(e.CellBounds);
                e.Handled = true;
            }
            // Called after drawing, so CellPainting subscribers still run but see Handled already
            // set.
            base.OnCellPainting(e);
        }

        protected virtual void DrawUpHeader(DataGridViewCellPaintingEventArgs e)
        {
            Graphics g = e.Graphics;
            // The gradient runs from 10 px above the cell to 10 px below it, so the cell shows
            // only the middle of the blend, not the pure end colours.
            using (LinearGradientBrush brush = new LinearGradientBrush(new Point(0, e.CellBounds.Top - 10), new Point(0, e.CellBounds.Bottom + 10), _HeaderUpColor, _HeaderDownColor))
            using (Pen p = new Pen(this._HeaderDownColor))
            {
                if (e.ColumnIndex == this.Columns.Count - 1)
                {
                    // Fill width = Width - Right + cell width reaches the control's right edge.
                    // With Left 300, Right 400 and Width 500 that is 200 px, covering 300 to 500.
                    // The fill also starts at y 0 rather than at Top.
                    g.FillRectangle(brush, e.CellBounds.Left, 0, this.Width - e.CellBounds.Right + e.CellBounds.Width, e.CellBounds.Height);
                    g.DrawLine(p, e.CellBounds.Left, e.CellBounds.Bottom - 1, this.Width, e.CellBounds.Bottom - 1);
                }
                else
                {
                    g.FillRectangle(brush, e.CellBounds);
                }
                g.DrawLine(p, e.CellBounds.Left, e.CellBounds.Bottom - 1, e.CellBounds.Right, e.CellBounds.Bottom - 1);
                // The same pen is recoloured for the divider, which runs down the cell's right
                // edge from y 4 to 4 px above the bottom.
                p.Color = this._SeparatorColor;
                g.DrawLine(p, e.CellBounds.Right - 1, 4, e.CellBounds.Right - 1, e.CellBounds.Bottom - 4);
            }
            e.PaintContent(e.CellBounds);
            e.Handled = true;
        }

        protected virtual void DrawLeftHeader(DataGridViewCellPaintingEventArgs e)
        {
            Graphics g = e.Graphics;
            // The gradient extends 15 px beyond each edge of the row header, and the right-edge
            // line then separates it from the data cells.
            using (LinearGradientBrush brush = new LinearGradientBrush(new Point(0, e.CellBounds.Top - 15), new Point(0, e.CellBounds.Bottom + 15), _HeaderUpColor, _HeaderDownColor))
                g.FillRectangle(brush, e.CellBounds);
            using (Pen p = new Pen(_HeaderDownColor))
                g.DrawLine(p, e.CellBounds.Right - 1, e.CellBounds.Top, e.CellBounds.Right - 1, e.CellBounds.Bottom);

            e.PaintContent(e.CellBounds);
            e.Handled = true;
        }

        protected override void OnRowPrePaint(DataGridViewRowPrePaintEventArgs e)
        {
            if ((e.State & DataGridViewElementStates.Selected) != 0)
            {
                using (SolidBrush brush = new SolidBrush(_SelectedColor))
                {
                    e.Graphics.FillRectangle(brush, e.RowBounds);

                    // Only cell contents are painted here, not their backgrounds, so the
                    // SelectedColor fill shows behind the text.
                    e.PaintCellsContent(e.ClipBounds);

                    e.PaintHeader(true);
                    // Handled = true tells the grid that the selected row is already painted.
                    e.Handled = true;
                }
            }
            base.OnRowPrePaint(e);
        }
        #endregion

        #region Override Methods
        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
        }
        #endregion
    }
}
