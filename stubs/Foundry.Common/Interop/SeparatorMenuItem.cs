// Replacement for the maker's Foundry.Common library: a separator line in a context menu.
namespace Foundry.Common.Interop
{
    public class SeparatorMenuItem : MenuItem
    {
    }
}
