/*
 * Paints menus and toolstrips flat: a WhiteSmoke background, a LightGray margin strip on the left,
 * a DodgerBlue frame, blue fills for selected items and blue separators. m_nLeftWidth is worked
 * out during background rendering and reused when separators are drawn, so the background must be
 * rendered first.
 */
using System.Windows.Forms;
using System.Drawing;

namespace _WinFormControls
{
    public class ToolStripRendererEx : ToolStripRenderer
    {
        private int m_nLeftWidth;

        protected override void OnRenderToolStripBackground( ToolStripRenderEventArgs e )
        {
            Graphics g = e.Graphics;
            Rectangle rc = e.AffectedBounds;
            Rectangle rcLeft = e.AffectedBounds;
            ToolStripDropDownMenu menu = e.ToolStrip as ToolStripDropDownMenu;
            // Each margin shown adds 25 pixels, so a drop-down with both the image and check
            // margins gets 50. Any strip that is not a drop-down menu gets 0.
            rcLeft.Width = m_nLeftWidth = menu == null ? 0 : (menu.ShowImageMargin ? 25 : 0) + 
                                                                    (menu.ShowCheckMargin ? 25 : 0);
            g.FillRectangle( Brushes.WhiteSmoke, rc );
            g.FillRectangle( Brushes.LightGray, rcLeft );
            g.DrawRectangle( Pens.DodgerBlue, 0, 0, rc.Width - 1, rc.Height - 1 );

            base.OnRenderToolStripBackground( e );
        }

        protected override void OnRenderMenuItemBackground( ToolStripItemRenderEventArgs e )
        {
            Graphics g = e.Graphics;
            ToolStripItem item = e.Item;
            Rectangle rc = item.ContentRectangle;
            rc.X += 1;
            rc.Width -= 1;
            if ( item.Selected )
            {
                g.FillRectangle( Brushes.DodgerBlue, rc );
                // The text colour is set here as each item renders: white when selected, gray
                // otherwise.
                item.ForeColor = Color.White;
            }
            else
                item.ForeColor = Color.Gray;

            base.OnRenderMenuItemBackground( e );
        }

        protected override void OnRenderSeparator( ToolStripSeparatorRenderEventArgs e )
        {
            Rectangle rc = e.Item.ContentRectangle;
            // The separator starts after the left margin strip, so it does not cross it.
            rc.Width -= m_nLeftWidth;
            rc.X += m_nLeftWidth;
            e.Graphics.FillRectangle( Brushes.DodgerBlue, rc );

            base.OnRenderSeparator( e );
        }
    }
}
