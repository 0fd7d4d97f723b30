// Replacement for the maker's Foundry.Common library: native helpers for shell extensions.
using System;
using System.Runtime.InteropServices;

namespace Foundry.Common.Interop
{
    public static class ShellHelper
    {
        private static readonly bool IsMono = Type.GetType("Mono.Runtime") != null;

        /// <summary>
        /// Frees a handle made by Bitmap.GetHbitmap. On Windows that is a GDI bitmap; under Mono
        /// it is a copy of the image made by libgdiplus, which libgdiplus frees.
        /// </summary>
        public static bool DeleteObject(IntPtr handle)
        {
            if (IsMono)
            {
                return GdipDisposeImage(handle) == 0;
            }

            return DeleteGdiObject(handle);
        }

        [DllImport("gdiplus")]
        private static extern int GdipDisposeImage(IntPtr image);

        [DllImport("gdi32", EntryPoint = "DeleteObject")]
        private static extern bool DeleteGdiObject(IntPtr handle);
    }
}
