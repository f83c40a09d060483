/*
 * Gives the update windows a fixed look: a blue diagonal gradient, a translucent white body and a
 * grey button bar along the bottom, with FrmBase drawing the title strip and border on top.
 * Dragging by the title is done in OnMouseDown, which starts the system move loop because every
 * hit test reports client area. Closing is intercepted at the message level: WM_CLOSE asks for
 * confirmation, fades the window out and sends WM_DESTROY itself.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.ComponentModel;
using System.Threading;

namespace Update
{
    public class FrmUpdateBase : FrmBase
    {
        #region Windows API

        [DllImport("user32.dll")]
        public static extern bool ReleaseCapture();

        [DllImport("user32.dll")]
        public static extern int SendMessage(IntPtr hWnd, uint uMsg, IntPtr wParam, IntPtr lParam);

        public const uint HTCLIENT = 0x01;

        public const uint HTCAPTION = 0x02;

        public const uint SC_MOVE = 0xF010;

        public const uint WM_SYSCOMMAND = 0x0112;

        public const uint WM_CLOSE = 0x0010;

        public const uint WM_DESTROY = 0x0002;

        #endregion

        #region OnOtherEvent

        public FrmUpdateBase()
        {
            InitializeComponent();
            // The designer turns off the maximize and minimize boxes, so by default FrmBase lays
            // out only the close button and, if enabled, the menu button.
            StartPosition = FormStartPosition.CenterParent;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;

            // The gradient runs diagonally from the top-right corner to the bottom-left corner
            // across the client area.
            using (LinearGradientBrush brush = new LinearGradientBrush(new Point(this.Width, 0), new Point(0, this.Height), Color.FromArgb(255, 7, 118, 174),
                Color.FromArgb(3, 159, 216)))
            {
                g.FillRectangle(brush, this.ClientRectangle);
            }

            // A 30-pixel band from y 25 to 55 fades from transparent to translucent white,
            // blending the title area into the body.
            using (LinearGradientBrush brush =
                new LinearGradientBrush(new Point(0, 25), new Point(0, 55), Color.Transparent, Color.FromArgb(200, 255, 255, 255)))
            {
                g.FillRectangle(brush, new Rectangle(0, 25, this.Width, 30));
            }

            using (SolidBrush sb = new SolidBrush(Color.FromArgb(200, 255, 255, 255)))
            {
                // 界面主体部分
                g.FillRectangle(sb, 0, 55, this.Width, this.Height - 85);

                // 设置按钮镶嵌栏
                sb.Color = Color.FromArgb(200, 169, 169, 169);
                // Worked example for Height 300: the body fills y 55 to 270, the button bar fills
                // y 270 to 300, and the separator lines are at y 268 and 269.
                g.FillRectangle(sb, 0, this.Height - 30, this.Width, 30);
            }

            // 按钮镶嵌栏按线
            g.DrawLine(Pens.White, 0, this.Height - 32, this.Width, this.Height - 32);
            g.DrawLine(Pens.Gray, 0, this.Height - 31, this.Width, this.Height - 31);

            // base.OnPaint runs last, so the title strip and border are drawn over this
            // background.
            base.OnPaint(e);
        }

        protected override IntPtr OnNcHitTest()
        {
            // Every point reports client area, so the system never drags from the title itself.
            // OnMouseDown starts the move instead, and the caption buttons keep receiving mouse
            // messages.
            return (IntPtr)HTCLIENT;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (m_rectTitle.Contains(e.Location))
            {
                // Mouse capture is released first so the system can take over the drag. SC_MOVE
                // plus HTCAPTION is 0xF012, and SendMessage returns only when the drag ends.
                ReleaseCapture();
                SendMessage(this.Handle, WM_SYSCOMMAND, (IntPtr)(SC_MOVE + HTCAPTION), IntPtr.Zero);
            }

            base.OnMouseDown(e);
        }

        protected override void WndProc(ref Message m)
        {
            if (m.Msg == WM_CLOSE)
            {
                // Every WM_CLOSE shows the confirmation. On No the message is dropped and the
                // window stays open.
                if (DialogResult.Yes ==
                    MessageBox.Show("是否退出程序？", "询问", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    // The fade runs synchronously on the UI thread, taking 0.1 opacity and 20
                    // pixels each 25 ms, before the window is destroyed.
                    if (Visible)
                    {
                        while (Opacity > 0)
                        {
                            Opacity -= 0.1;
                            this.Left -= 20;
                            Thread.Sleep(25);
                        }
                    }

                    SendMessage(this.Handle, WM_DESTROY, IntPtr.Zero, IntPtr.Zero);
                }
            }
            else
            {
                base.WndProc(ref m);
            }
        }

        #endregion

        #region 自动生成

        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes this class's own designer container and then lets FrmBase dispose its own.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // FrmUpdateBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(300, 300);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmUpdateBase";
            this.Padding = new System.Windows.Forms.Padding(3, 26, 3, 3);
            this.Text = "FrmUpdateBase";
            this.TitleColor = System.Drawing.Color.White;
            this.TitleFont = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,
                134);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
