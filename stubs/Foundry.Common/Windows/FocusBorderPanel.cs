// Replacement for the maker's Foundry.Common library: a panel whose border shows that a child has the focus.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Foundry.Common.Windows
{
    /// <summary>
    /// A panel with a 1px border, grey normally and in the highlight colour while a child has the
    /// focus. The children sit inside the Padding.
    /// </summary>
    public class FocusBorderPanel : Panel
    {
        public FocusBorderPanel()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            e.Control.GotFocus += Child_FocusChanged;
            e.Control.LostFocus += Child_FocusChanged;
        }

        protected override void OnControlRemoved(ControlEventArgs e)
        {
            e.Control.GotFocus -= Child_FocusChanged;
            e.Control.LostFocus -= Child_FocusChanged;
            base.OnControlRemoved(e);
        }

        private void Child_FocusChanged(object sender, EventArgs e)
        {
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            using (var pen = new Pen(ContainsFocus ? SystemColors.Highlight : SystemColors.ControlDark))
            {
                e.Graphics.DrawRectangle(pen, 0, 0, Width - 1, Height - 1);
            }
        }
    }
}
