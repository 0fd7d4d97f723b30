// Example host for ClickScan.ShellExtension.dll: does Explorer's part (not part of the product).
using System;
using System.Collections.Generic;
using System.Reflection;
using ClickScan.ShellExtension;
using Foundry.Common.Interop;

namespace ShellHost
{
    /// <summary>
    /// Usage: mono ShellHost.exe folder [command]. Hands the folder to ClickScanContextMenu, prints
    /// its menu and, when a command number is given, invokes that command.
    /// </summary>
    internal static class Program
    {
        [STAThread]
        private static int Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.Error.WriteLine("Usage: mono ShellHost.exe folder [command]");
                return 1;
            }

            ClickScanContextMenu extension = new ClickScanContextMenu();
            extension.Initialize(new[] { args[0] });

            PrintMenu(extension.QueryContextMenu(), string.Empty, GetIconNames(extension));

            if (args.Length > 1)
            {
                extension.InvokeCommand(int.Parse(args[1]));
            }

            return 0;
        }

        private static void PrintMenu(IList<MenuItem> items, string indent, Dictionary<IntPtr, string> iconNames)
        {
            foreach (MenuItem item in items)
            {
                if (item is SeparatorMenuItem)
                {
                    Console.WriteLine(indent + "----------");
                    continue;
                }

                string icon;
                if (!iconNames.TryGetValue(item.Hbitmap, out icon))
                {
                    icon = "0x" + item.Hbitmap.ToString("x");
                }

                string command = item is PopupMenuItem ? "popup" : "command " + item.CommandId;
                Console.WriteLine("{0}{1}  [icon: {2}] [{3}]", indent, item.Text, icon, command);

                PopupMenuItem popup = item as PopupMenuItem;
                if (popup != null)
                {
                    PrintMenu(popup.Children, indent + "    ", iconNames);
                }
            }
        }

        /// <summary>
        /// A handle says nothing about its picture, so the icon is named after the extension's
        /// private field that holds the handle (e.g. _feederIconHandle).
        /// </summary>
        private static Dictionary<IntPtr, string> GetIconNames(object extension)
        {
            Dictionary<IntPtr, string> names = new Dictionary<IntPtr, string>();
            names[IntPtr.Zero] = "none";

            foreach (FieldInfo field in extension.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic))
            {
                if (field.FieldType == typeof(IntPtr))
                {
                    names[(IntPtr)field.GetValue(extension)] = field.Name;
                }
            }

            return names;
        }
    }
}
