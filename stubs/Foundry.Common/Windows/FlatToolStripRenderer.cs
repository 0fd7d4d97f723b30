// Replacement for the maker's Foundry.Common library: a tool strip renderer without borders or gradients.
using System.Drawing;
using System.Windows.Forms;

namespace Foundry.Common.Windows
{
    /// <summary>
    /// Draws the strip in the colour of the control it sits on, buttons as flat filled rectangles
    /// when hovered or pressed, and separators as one thin line.
    /// </summary>
    public class FlatToolStripRenderer : ToolStripProfessionalRenderer
    {
        private static readonly Color HoverColor = Color.FromArgb(229, 241, 251);
        private static readonly Color PressedColor = Color.FromArgb(204, 228, 247);

        public FlatToolStripRenderer()
        {
            RoundedEdges = false;
        }

        protected override void OnRenderToolStripBackground(ToolStripRenderEventArgs e)
        {
            var parent = e.ToolStrip.Parent;
            using (var brush = new SolidBrush(parent != null ? parent.BackColor : e.BackColor))
            {
                e.Graphics.FillRectangle(brush, e.AffectedBounds);
            }
        }

        protected override void OnRenderToolStripBorder(ToolStripRenderEventArgs e)
        {
        }

        protected override void OnRenderButtonBackground(ToolStripItemRenderEventArgs e)
        {
            var button = e.Item as ToolStripButton;
            bool isChecked = button != null && button.Checked;

            if (e.Item.Pressed || e.Item.Selected || isChecked)
            {
                using (var brush = new SolidBrush(e.Item.Pressed || isChecked ? PressedColor : HoverColor))
                {
                    e.Graphics.FillRectangle(brush, new Rectangle(Point.Empty, e.Item.Size));
                }
            }
        }

        protected override void OnRenderSeparator(ToolStripSeparatorRenderEventArgs e)
        {
            var size = e.Item.Size;
            using (var pen = new Pen(SystemColors.ControlDark))
            {
                if (e.Vertical)
                {
                    int x = size.Width / 2;
                    e.Graphics.DrawLine(pen, x, 4, x, size.Height - 5);
                }
                else
                {
                    int y = size.Height / 2;
                    e.Graphics.DrawLine(pen, 4, y, size.Width - 5, y);
                }
            }
        }
    }
}
