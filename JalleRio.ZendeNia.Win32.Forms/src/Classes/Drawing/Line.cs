/*
 * A control that paints a horizontal gradient bar across its full width, from StartColor on the
 * left to EndColor on the right. The bar is HeightLine pixels tall from the top edge, and the rest
 * of the control shows through as transparent.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace JalleRio.Lib.UserControls.Drawing
{
    /// <summary>
    /// Horizontale lijn met kleurverloop van StartColor naar EndColor, HeightLine pixels hoog.
    /// </summary>
    public class Line : Control
    {
        public Color StartColor { get; set; } = Color.Black;
        public Color EndColor { get; set; } = Color.Black;
        public int HeightLine { get; set; } = 1;

        public Line()
        {
            // ResizeRedraw repaints the whole control when its width changes, so the gradient is
            // stretched again instead of only the new strip being drawn.
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            BackColor = Color.Transparent;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // A rectangle with zero width or height makes the LinearGradientBrush constructor
            // throw, so painting stops here.
            if (Width <= 0 || HeightLine <= 0)
            {
                return;
            }
            Rectangle rectangle = new Rectangle(0, 0, Width, HeightLine);
            using (LinearGradientBrush brush = new LinearGradientBrush(rectangle, StartColor, EndColor, LinearGradientMode.Horizontal))
            {
                e.Graphics.FillRectangle(brush, rectangle);
            }
        }
    }
}
