// Replacement for the maker's Foundry.Common library: an entry of a shell context menu.
using System;

namespace Foundry.Common.Interop
{
    public class MenuItem
    {
        public string Text { get; set; }

        /// <summary>
        /// A value of the extension's own choosing, kept with the entry.
        /// </summary>
        public IntPtr Data { get; set; }

        /// <summary>
        /// The entry's icon, from Bitmap.GetHbitmap; IntPtr.Zero for none.
        /// </summary>
        public IntPtr Hbitmap { get; set; }

        /// <summary>
        /// The number that the host passes to ShellExtensionBase.InvokeCommand for this entry; -1
        /// for popups and separators, and until ShellExtensionBase.QueryContextMenu numbers it.
        /// </summary>
        public int CommandId { get; internal set; } = -1;
    }
}
