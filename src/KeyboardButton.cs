/*
 * Draws a button by hand in three visual states, driven by two flags that the mouse overrides set
 * and clear. Each override calls Invalidate, so OnPaint repaints with the colour set for the
 * current state. OnPaint fills a vertical gradient, draws a one-pixel border, lays out the text
 * from TextAlign's bits, and adds a focus rectangle when one is enabled.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Zenrolor.Action.Compressor
{
    /// <summary>
    /// 软键盘按钮：按设定的颜色自绘渐变背景和边框。悬停时用 MouseEnter 颜色，按下或 Checked 时用
    /// MouseDown 颜色。
    /// </summary>
    public class KeyboardButton : Button
    {
        /// <summary>
        /// Set and cleared by OnMouseEnter and OnMouseLeave, and read only in OnPaint.
        /// </summary>
        private bool _hover = false;
        private bool _pressed = false;

        public bool AntiAlias { get; set; }
        public bool Checked { get; set; }
        public bool ShowFocusRectangle { get; set; }
        public int VKCode { get; set; }

        public Color DefaultBorderColor { get; set; }
        public Color DefaultStartColor { get; set; }
        public Color DefautEndColor { get; set; }
        public Color MouseEnterBorderColor { get; set; }
        public Color MouseEnterStartColor { get; set; }
        public Color MouseEnterEndColor { get; set; }
        public Color MouseDownStartColor { get; set; }
        public Color MouseDownEndColor { get; set; }

        protected override void OnMouseEnter(EventArgs e)
        {
            _hover = true;
            // Without Invalidate, the new colours would not show until some other repaint.
            Invalidate();
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            _hover = false;
            Invalidate();
            base.OnMouseLeave(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            _pressed = true;
            Invalidate();
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            _pressed = false;
            Invalidate();
            base.OnMouseUp(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            Rectangle rect = ClientRectangle;
            // A zero-size client area, such as a collapsed button, is skipped because
            // LinearGradientBrush throws on an empty rectangle.
            if (rect.Width <= 0 || rect.Height <= 0)
                return;
            g.SmoothingMode = AntiAlias ? SmoothingMode.AntiAlias : SmoothingMode.None;

            Color startColor = DefaultStartColor;
            Color endColor = DefautEndColor;
            Color borderColor = DefaultBorderColor;
            // Pressed or Checked wins over hover. There is no MouseDown border colour, so the
            // hover border is reused.
            if (_pressed || Checked)
            {
                startColor = MouseDownStartColor;
                endColor = MouseDownEndColor;
                borderColor = MouseEnterBorderColor;
            }
            else if (_hover)
            {
                startColor = MouseEnterStartColor;
                endColor = MouseEnterEndColor;
                borderColor = MouseEnterBorderColor;
            }

            using (LinearGradientBrush brush = new LinearGradientBrush(rect, startColor, endColor, LinearGradientMode.Vertical))
                g.FillRectangle(brush, rect);
            using (Pen pen = new Pen(borderColor))
                g.DrawRectangle(pen, 0, 0, rect.Width - 1, rect.Height - 1);

            // ContentAlignment: bits 0x111 left, 0x222 centre, 0x444 right; 0x7 top, 0x70 middle,
            // 0x700 bottom.
            int align = (int)TextAlign;
            using (StringFormat format = new StringFormat())
            using (SolidBrush textBrush = new SolidBrush(ForeColor))
            {
                // For example, MiddleCenter (0x20) has no 0x444 or 0x700 bits but matches 0x222
                // and 0x70, giving Center and Center; BottomRight (0x400) matches 0x444 and 0x700,
                // giving Far and Far.
                format.Alignment = (align & 0x444) != 0 ? StringAlignment.Far : (align & 0x222) != 0 ? StringAlignment.Center : StringAlignment.Near;
                format.LineAlignment = (align & 0x700) != 0 ? StringAlignment.Far : (align & 0x70) != 0 ? StringAlignment.Center : StringAlignment.Near;
                g.DrawString(Text, Font, textBrush, rect, format);
            }

            if (ShowFocusRectangle && Focused)
                ControlPaint.DrawFocusRectangle(g, Rectangle.Inflate(rect, -3, -3));
        }
    }
}
