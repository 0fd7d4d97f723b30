// Stand-in for the Windows Image Acquisition automation library: a connected scanner, its item and transfers.
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;

namespace WIA
{
    public class Device
    {
        private const int FEEDER = 1, FLATBED = 2, DUPLEX = 4;
        private const int FEED_READY = 1, FLAT_READY = 2;

        private int _sheet;
        private bool _backNext;

        internal Device(string name)
        {
            DeviceID = name;
            Properties = new Properties(
                new PropertyClass(7, name),
                new PropertyClass(3086, FEEDER | FLATBED | DUPLEX),
                new PropertyClass(3087, () => Status()),
                new PropertyClass(3088, FEEDER, v => v == FEEDER || v == FLATBED || v == (FEEDER | DUPLEX)),
                new PropertyClass(3090, 1200),
                new PropertyClass(3091, 1200));
            Items = new Items(new Item(this));
        }

        public string DeviceID { get; }

        public Properties Properties { get; }

        public Items Items { get; }

        /// <summary>
        /// Status comes from the folder rather than from hardware: the feeder reads as ready while
        /// unread sheets remain past _sheet, and the flatbed as ready while the folder holds any
        /// image at all.
        /// </summary>
        private object Status()
        {
            var sheets = ScannerFolder.Sheets(DeviceID).Length;
            return (_sheet < sheets ? FEED_READY : 0) | (sheets > 0 ? FLAT_READY : 0);
        }

        /// <summary>
        /// The file of the next sheet side: flatbed the first image each time, feeder the next one,
        /// duplex each image twice (front, back).
        /// </summary>
        internal string NextSheet()
        {
            var sheets = ScannerFolder.Sheets(DeviceID);
            var select = Properties.Int(3088);
            var index = select == FLATBED ? 0 : _sheet;
            if (index >= sheets.Length)
            {
                // WIA_ERROR_PAPER_EMPTY
                throw new COMException("There are no documents in the document feeder.", unchecked((int)0x80210003));
            }

            if (select == FLATBED)
            {
                return sheets[0];
            }

            if ((select & DUPLEX) != 0 && !_backNext)
            {
                _backNext = true;
            }
            else
            {
                _backNext = false;
                _sheet++;
            }

            return sheets[index];
        }
    }

    public class Items : IEnumerable
    {
        private readonly Item[] _items;

        internal Items(params Item[] items)
        {
            _items = items;
        }

        public int Count
        {
            get { return _items.Length; }
        }

        /// <summary>
        /// 1-based, as in WIA.
        /// </summary>
        public Item this[int Index]
        {
            get { return _items[Index - 1]; }
        }

        public IEnumerator GetEnumerator()
        {
            return _items.GetEnumerator();
        }
    }

    public class Item
    {
        internal const string FormatBmp = "{B96B3CAB-0728-11D3-9D7B-0000F81EF32E}";
        internal const string FormatPng = "{B96B3CAF-0728-11D3-9D7B-0000F81EF32E}";

        private readonly Device _device;

        internal Item(Device device)
        {
            _device = device;
            // Extents and start positions are pixels at the current resolution, within an 8.5" x 14" bed.
            Properties = new Properties(
                new PropertyClass(6147, 300, v => v >= 75 && v <= 1200),
                new PropertyClass(6148, 300, v => v >= 75 && v <= 1200),
                new PropertyClass(4103, 3, v => v == 0 || v == 2 || v == 3),
                new PropertyClass(4104, 24, v => v == 1 || v == 8 || v == 24),
                new PropertyClass(6151, 0, v => v >= 0 && v <= BedPixels(6147, 8500)),
                new PropertyClass(6152, 0, v => v >= 0 && v <= BedPixels(6148, 14000)),
                new PropertyClass(6149, 0, v => v >= 0 && v < BedPixels(6147, 8500)),
                new PropertyClass(6150, 0, v => v >= 0 && v < BedPixels(6148, 14000)),
                new PropertyClass(3097, 0, v => v >= 0),
                new PropertyClass(3098, 8500, v => v >= 0 && v <= 8500),
                new PropertyClass(3099, 11000, v => v >= 0 && v <= 14000),
                new PropertyClass(6155, 0, v => v >= -1000 && v <= 1000));
        }

        public Properties Properties { get; }

        /// <summary>
        /// Bed length (thousandths of an inch) in pixels at the resolution in property resolutionId, rounded up.
        /// </summary>
        private int BedPixels(int resolutionId, int thousandths)
        {
            return (thousandths * Properties.Int(resolutionId) + 999) / 1000;
        }

        /// <summary>
        /// Scans the next sheet; throws COMException (paper empty) when there is none.
        /// </summary>
        public object Transfer(string FormatID = FormatBmp)
        {
            var format = new Guid(FormatID);
            if (format != new Guid(FormatBmp) && format != new Guid(FormatPng))
            {
                throw new ArgumentException("Format " + FormatID + " is not supported.", "FormatID");
            }

            var file = _device.NextSheet();
            int xRes = Properties.Int(6147), yRes = Properties.Int(6148);
            int width = Properties.Int(6151), height = Properties.Int(6152);
            using (var source = Image.FromStream(new MemoryStream(File.ReadAllBytes(file))))
            using (var bitmap = new Bitmap(width > 0 ? width : source.Width, height > 0 ? height : source.Height, PixelFormat.Format24bppRgb))
            {
                bitmap.SetResolution(xRes, yRes);
                using (var g = Graphics.FromImage(bitmap))
                {
                    g.Clear(Color.White);
                    g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                    g.DrawImage(source, new Rectangle(0, 0, bitmap.Width, bitmap.Height));
                }

                var dataType = Properties.Int(4103);
                if (dataType != 3)
                {
                    ToGray(bitmap, dataType == 0);
                }

                return new ImageFile(Encode(bitmap, format == new Guid(FormatPng), xRes, yRes));
            }
        }

        /// <summary>
        /// R = G = B = luminance, or black and white at half luminance when threshold is set.
        /// </summary>
        private static void ToGray(Bitmap bitmap, bool threshold)
        {
            var rect = new Rectangle(0, 0, bitmap.Width, bitmap.Height);
            var data = bitmap.LockBits(rect, ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);
            try
            {
                var bytes = new byte[data.Stride * data.Height];
                Marshal.Copy(data.Scan0, bytes, 0, bytes.Length);
                for (int y = 0; y < data.Height; y++)
                {
                    for (int i = y * data.Stride, end = i + data.Width * 3; i < end; i += 3)
                    {
                        var gray = (bytes[i] * 114 + bytes[i + 1] * 587 + bytes[i + 2] * 299) / 1000;
                        if (threshold)
                        {
                            gray = gray >= 128 ? 255 : 0;
                        }

                        bytes[i] = bytes[i + 1] = bytes[i + 2] = (byte)gray;
                    }
                }

                Marshal.Copy(bytes, 0, data.Scan0, bytes.Length);
            }
            finally
            {
                bitmap.UnlockBits(data);
            }
        }

        /// <summary>
        /// Mono's encoders write no resolution, so it is put in by hand: a pHYs chunk after IHDR for
        /// PNG, the header's pixels-per-metre for BMP. Pixels per metre are rounded up, so that
        /// (int)HorizontalResolution read back is the dpi asked for.
        /// </summary>
        private static byte[] Encode(Bitmap bitmap, bool png, int xRes, int yRes)
        {
            byte[] bytes;
            using (var stream = new MemoryStream())
            {
                bitmap.Save(stream, png ? ImageFormat.Png : ImageFormat.Bmp);
                bytes = stream.ToArray();
            }

            int xPpm = xRes * 10000 / 254 + 1, yPpm = yRes * 10000 / 254 + 1;
            if (!png)
            {
                BitConverter.GetBytes(xPpm).CopyTo(bytes, 38);
                BitConverter.GetBytes(yPpm).CopyTo(bytes, 42);
                return bytes;
            }

            // 4 length, "pHYs", 9 data (x, y big-endian, unit 1 = metre), 4 CRC of type and data.
            var chunk = new byte[21];
            chunk[3] = 9;
            System.Text.Encoding.ASCII.GetBytes("pHYs").CopyTo(chunk, 4);
            BigEndian(xPpm).CopyTo(chunk, 8);
            BigEndian(yPpm).CopyTo(chunk, 12);
            chunk[16] = 1;
            uint crc = 0xFFFFFFFF;
            for (int i = 4; i < 17; i++)
            {
                crc ^= chunk[i];
                for (int k = 0; k < 8; k++)
                {
                    crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
                }
            }

            BigEndian((int)~crc).CopyTo(chunk, 17);
            // Signature (8) and IHDR chunk (25) come first.
            var result = new byte[bytes.Length + chunk.Length];
            Array.Copy(bytes, result, 33);
            chunk.CopyTo(result, 33);
            Array.Copy(bytes, 33, result, 33 + chunk.Length, bytes.Length - 33);
            return result;
        }

        private static byte[] BigEndian(int value)
        {
            return new[] { (byte)(value >> 24), (byte)(value >> 16), (byte)(value >> 8), (byte)value };
        }
    }

    public class ImageFile
    {
        private readonly byte[] _data;

        internal ImageFile(byte[] data)
        {
            _data = data;
        }

        /// <summary>
        /// Refuses an existing file, as the real one does.
        /// </summary>
        public void SaveFile(string Filename)
        {
            if (File.Exists(Filename))
            {
                // ERROR_FILE_EXISTS
                throw new COMException("The file exists.", unchecked((int)0x80070050));
            }

            File.WriteAllBytes(Filename, _data);
        }
    }
}
