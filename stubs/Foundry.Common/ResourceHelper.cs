// Replacement for the maker's Foundry.Common library: images embedded in the calling assembly.
using System;
using System.Drawing;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace Foundry.Common
{
    public static class ResourceHelper
    {
        /// <summary>
        /// Loads a Bitmap from a manifest resource of the calling assembly. The Bitmap is a copy,
        /// so it stays valid after the resource stream is closed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Bitmap LoadBitmapFromResource(string resourceName)
        {
            var assembly = Assembly.GetCallingAssembly();

            using (var stream = assembly.GetManifestResourceStream(resourceName))
            {
                if (stream == null)
                {
                    throw new ArgumentException("No resource " + resourceName + " in " + assembly.GetName().Name + ".", "resourceName");
                }

                using (var image = new Bitmap(stream))
                {
                    return new Bitmap(image);
                }
            }
        }
    }
}
