// Replacement for the maker's Foundry.Common library: a 1px horizontal line.
using System.Drawing;
using System.Windows.Forms;

namespace Foundry.Common.Windows
{
    /// <summary>
    /// A 1px grey line along the top of the control, as wide as the control; the Text is not shown.
    /// </summary>
    public class HorizontalLine : Control
    {
        public HorizontalLine()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.Selectable, false);
            TabStop = false;
        }

        protected override Size DefaultSize
        {
            get { return new Size(100, 1); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            using (var pen = new Pen(SystemColors.ControlDark))
            {
                e.Graphics.DrawLine(pen, 0, 0, Width - 1, 0);
            }
        }
    }
}
