// Replacement for the maker's Foundry.Common library: thread marshalling and enabling for controls and forms.
using System;
using System.Windows.Forms;

namespace Foundry.Common.Windows
{
    public static class ControlExtensions
    {
        /// <summary>
        /// Runs the action on the control's UI thread and waits for it.
        /// </summary>
        public static void InvokeIfRequired(this Control control, Action action)
        {
            if (control.InvokeRequired)
            {
                control.Invoke(action);
            }
            else
            {
                action();
            }
        }

        /// <summary>
        /// Runs the action on the control's UI thread, queued when called from another thread.
        /// </summary>
        public static void BeginInvokeIfRequired(this Control control, Action action)
        {
            if (control.InvokeRequired)
            {
                control.BeginInvoke(action);
            }
            else
            {
                action();
            }
        }

        /// <summary>
        /// Enables or disables the whole window (the managed counterpart of EnableWindow). Under
        /// Mono a shown form whose Enabled goes false and back takes no more mouse input, so the
        /// form's controls are switched instead.
        /// </summary>
        public static void SetNativeEnabled(this Form form, bool enabled)
        {
            foreach (Control control in form.Controls)
            {
                control.Enabled = enabled;
            }
        }
    }
}
