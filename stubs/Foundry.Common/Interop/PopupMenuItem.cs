// Replacement for the maker's Foundry.Common library: a context menu entry that opens a submenu.
using System.Collections.Generic;

namespace Foundry.Common.Interop
{
    public class PopupMenuItem : MenuItem
    {
        public IList<MenuItem> Children { get; } = new List<MenuItem>();
    }
}
