// Replacement for the maker's Foundry.Common library: the registration of a context menu extension.
using System;

namespace Foundry.Common.Interop
{
    /// <summary>
    /// Names the extension and the registry keys (file types such as "Folder") whose context menu
    /// it extends.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public sealed class RegisterContextMenuAttribute : Attribute
    {
        public RegisterContextMenuAttribute(string name, params string[] keys)
        {
            Name = name;
            Keys = keys;
        }

        public string Name { get; private set; }

        public string[] Keys { get; private set; }
    }
}
