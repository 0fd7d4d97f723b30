// Replacement for the maker's Foundry.Common library: a thin horizontal separator.
using System.Drawing;
using System.Windows.Forms;

namespace Foundry.Common.Windows
{
    /// <summary>
    /// A thin etched line (dark over light) across the vertical middle of the control; the Text is
    /// not shown.
    /// </summary>
    public class HorizontalSeparator : Control
    {
        public HorizontalSeparator()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.Selectable, false);
            TabStop = false;
        }

        protected override Size DefaultSize
        {
            get { return new Size(100, 8); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            int y = (Height - 2) / 2;
            using (var dark = new Pen(SystemColors.ControlDark))
            using (var light = new Pen(SystemColors.ControlLightLight))
            {
                e.Graphics.DrawLine(dark, 0, y, Width - 1, y);
                e.Graphics.DrawLine(light, 0, y + 1, Width - 1, y + 1);
            }
        }
    }
}
