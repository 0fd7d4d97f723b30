/*
 * Scales scanned bitmaps to an output resolution, builds framed thumbnails and saves images with
 * optional encoder settings. RenderOutput picks a source rectangle, derives a scale factor from
 * the profile's percentage and draws into a new bitmap at the new dpi. SaveImage writes through
 * GDI+, and when the Mono runtime is detected it rewrites a saved PNG to insert a resolution
 * chunk. On failure both bitmap builders dispose their partial bitmap before rethrowing, so
 * callers own only a returned bitmap.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Text;
using ClickScan.Common.Config;

namespace ClickScan
{
    public static class ImageHelper
    {
        public static Bitmap RenderOutput(Bitmap source, ScanProfile profile)
        {
            Rectangle sourceRectangle;
            if (!profile.PaperSize.IsAuto)
                sourceRectangle = new Rectangle(0, 0, source.Width, source.Height);
            else
                sourceRectangle = FindCropRectangle(source);       
            Bitmap clone = null;

            int dpi = (int)source.HorizontalResolution;
            // Example: 300 dpi at OutputScale 50 gives newDpi 150 and f 0.5, so a 2550x3300 page
            // becomes 1275x1650 pixels.
            int newDpi = (int)(dpi * profile.OutputScale / 100f);
            float f = newDpi / (float)dpi;

            try
            {
                clone = new Bitmap((int)(sourceRectangle.Width * f), (int)(sourceRectangle.Height * f));
                clone.SetResolution(newDpi, newDpi);

                using (Graphics g = Graphics.FromImage(clone))
                {
                    // The direct copy is used only when neither size nor area changes; any other
                    // case goes through high-quality resampling.
                    if (f == 1 && sourceRectangle.Width == source.Width && sourceRectangle.Height == source.Height)
                    {
                        g.DrawImageUnscaled(source, 0, 0);
                    }
                    else
                    {
                        g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                        g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                        g.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
                        // SourceCopy overwrites the new bitmap's pixels instead of blending the
                        // source onto its empty background.
                        g.CompositingMode = System.Drawing.Drawing2D.CompositingMode.SourceCopy;
                        g.DrawImage(source, new Rectangle(0, 0, clone.Width, clone.Height), sourceRectangle, GraphicsUnit.Pixel);
                    }
                }

                return clone;
            }
            catch
            {
                // Disposes the half-built bitmap so an exception does not leak its GDI+ handle;
                // the original exception is rethrown unchanged.
                if (clone != null)
                    clone.Dispose();
                throw;
            }
        }

        private static Rectangle FindCropRectangle(Bitmap source)
        {           
            return new Rectangle(0, 0, source.Width, source.Height);
        }

        public static Bitmap CreateThumbnail(Bitmap b, int width, int height)
        {
            Bitmap clone = null;
            try
            {
                clone = new Bitmap(width, height);
                clone.MakeTransparent();

                // Uses the smaller ratio so the whole image fits. Example: a 200x100 image in
                // 100x100 gives f 0.5 and a 100x50 area.
                float f = Math.Min(width / (float)b.Width, height / (float)b.Height);
                Rectangle dest = new Rectangle();
                dest.Width = (int)(b.Width * f);
                dest.Height = (int)(b.Height * f);
                // Centres the fitted area; in the example above X is 0 and Y is 25.
                dest.X = (width - dest.Width) / 2;
                dest.Y = (height - dest.Height) / 2;

                using (Graphics g = Graphics.FromImage(clone))
                {
                    g.DrawImage(b, dest);
                    // Draws a gray frame one pixel inside, then fills the last column and row with
                    // light gray, leaving their first pixels at the corners white.
                    g.DrawRectangle(Pens.Gray, 0, 0, clone.Width - 2, clone.Height - 2);
                    g.DrawLine(Pens.White, clone.Width - 1, 0, clone.Width - 1, 2);
                    g.DrawLine(Pens.LightGray, clone.Width - 1, 3, clone.Width - 1, clone.Height - 1);
                    g.DrawLine(Pens.White, 0, clone.Height - 1, 2, clone.Height - 1);
                    g.DrawLine(Pens.LightGray, 3, clone.Height - 1, clone.Width - 2, clone.Height - 1);
                }
                return clone;
            }
            catch
            {
                if (clone != null)
                    clone.Dispose();
                throw;
            }
        }

        public static void SaveImage(string fileName, Bitmap b, ImageFormat imageFormat, params EncoderParameter[] parameters)
        {
            ImageCodecInfo codec = ImageCodecInfo.GetImageEncoders().Where(x => x.FormatID.Equals(imageFormat.Guid)).FirstOrDefault();
            // Falls back to the plain Save when no encoder matches the format or no parameters are
            // given.
            if (codec == null || parameters == null || parameters.Length == 0)
                b.Save(fileName, imageFormat);
            else
            {
                b.Save(fileName, codec, new EncoderParameters(parameters.Length) { Param = parameters });
            }

            // Mono's PNG encoder writes no resolution, so it is added as GDI+ writes it on Windows.
            if (imageFormat.Equals(ImageFormat.Png) && Type.GetType("Mono.Runtime") != null)
            {
                WritePngResolution(fileName, b.HorizontalResolution, b.VerticalResolution);
            }
        }

        /// <summary>
        /// Inserts a pHYs chunk (pixels per metre, rounded up so the dpi reads back whole) after
        /// the signature and IHDR chunk.
        /// </summary>
        private static void WritePngResolution(string fileName, float dpiX, float dpiY)
        {
            var bytes = File.ReadAllBytes(fileName);
            var chunk = new byte[21];
            // Big-endian length field of 9: two 4-byte pixel-per-metre values plus a 1-byte unit.
            chunk[3] = 9;
            Encoding.ASCII.GetBytes("pHYs").CopyTo(chunk, 4);
            // Example: 300 dpi / 0.0254 is 11811.02, rounded up to 11812, which reads back as
            // 300.02 dpi.
            BigEndian((int)Math.Ceiling(dpiX / 0.0254)).CopyTo(chunk, 8);
            BigEndian((int)Math.Ceiling(dpiY / 0.0254)).CopyTo(chunk, 12);
            // Unit specifier 1 means the values are per metre.
            chunk[16] = 1;
            uint crc = 0xFFFFFFFF;
            // Standard PNG CRC-32 over the chunk type and data, bytes 4 through 16; the length
            // field is excluded.
            for (int i = 4; i < 17; i++)
            {
                crc ^= chunk[i];
                for (int k = 0; k < 8; k++)
                {
                    crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
                }
            }
            // The final inversion completes the CRC, stored big-endian in the last four bytes.
            BigEndian((int)~crc).CopyTo(chunk, 17);

            using (var stream = File.Create(fileName))
            {
                // The first 33 bytes are the 8-byte PNG signature and the 25-byte IHDR chunk, so
                // pHYs lands right after IHDR.
                stream.Write(bytes, 0, 33);
                stream.Write(chunk, 0, chunk.Length);
                stream.Write(bytes, 33, bytes.Length - 33);
            }
        }

        /// <summary>
        /// Splits the value into four bytes, most significant first, as PNG requires.
        /// </summary>
        private static byte[] BigEndian(int value)
        {
            return new[] { (byte)(value >> 24), (byte)(value >> 16), (byte)(value >> 8), (byte)value };
        }
    }
}
