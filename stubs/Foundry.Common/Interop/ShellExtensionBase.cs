// Replacement for the maker's Foundry.Common library: the base of a context menu shell extension.
using System;
using System.Collections.Generic;

namespace Foundry.Common.Interop
{
    /// <summary>
    /// A context menu extension as its host (Explorer) sees it: the host hands it the selected
    /// folders, asks for the menu and invokes one of its commands by number.
    /// </summary>
    public abstract class ShellExtensionBase
    {
        private string[] _files = new string[0];
        private readonly Dictionary<int, IntPtr> _commandData = new Dictionary<int, IntPtr>();

        /// <summary>
        /// The Data of the extension's root menu item.
        /// </summary>
        protected abstract IntPtr RootMenuData { get; }

        protected abstract IList<MenuItem> QueryContextMenuInternal();

        /// <summary>
        /// Runs the entry whose Data is id on the selected folders.
        /// </summary>
        protected abstract void InvokeCommandInternal(int id, string[] files);

        /// <summary>
        /// Hands the extension the folders that the menu is for.
        /// </summary>
        public void Initialize(string[] files)
        {
            _files = files ?? new string[0];
        }

        /// <summary>
        /// Builds the menu. The entries that can be invoked (neither popups nor separators) are
        /// numbered from 0 in menu order; each number is in the entry's CommandId.
        /// </summary>
        public IList<MenuItem> QueryContextMenu()
        {
            IList<MenuItem> items = QueryContextMenuInternal();
            int next = 0;

            _commandData.Clear();
            NumberCommands(items, ref next);

            return items;
        }

        /// <summary>
        /// Invokes the entry of the last menu built whose CommandId is command, on the folders
        /// given to Initialize; InvokeCommandInternal gets the entry's Data. An unknown command
        /// does nothing.
        /// </summary>
        public void InvokeCommand(int command)
        {
            IntPtr data;
            if (_commandData.TryGetValue(command, out data))
            {
                InvokeCommandInternal((int)data, _files);
            }
        }

        private void NumberCommands(IList<MenuItem> items, ref int next)
        {
            foreach (MenuItem item in items)
            {
                PopupMenuItem popup = item as PopupMenuItem;

                if (popup != null)
                {
                    NumberCommands(popup.Children, ref next);
                }
                else if (!(item is SeparatorMenuItem))
                {
                    item.CommandId = next++;
                    _commandData[item.CommandId] = item.Data;
                }
            }
        }
    }
}
