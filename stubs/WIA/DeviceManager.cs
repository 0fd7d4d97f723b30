// Stand-in for the Windows Image Acquisition automation library: the device manager, scanners from a folder.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;

namespace WIA
{
    public enum WiaDeviceType
    {
        UnspecifiedDeviceType = 0,
        ScannerDeviceType = 1,
        CameraDeviceType = 2,
        VideoDeviceType = 3
    }

    public delegate void _IDeviceManagerEvents_OnEventEventHandler(string EventID, string DeviceID, string ItemID);

    /// <summary>
    /// The folder named by CLICKSCAN_SCANNERS: each subfolder is a scanner, its images the sheets.
    /// </summary>
    internal static class ScannerFolder
    {
        private static readonly string[] _imageExtensions = { ".png", ".jpg", ".jpeg", ".bmp", ".tif", ".tiff", ".gif" };

        public static string Root
        {
            get { return Environment.GetEnvironmentVariable("CLICKSCAN_SCANNERS"); }
        }

        public static string[] ScannerNames()
        {
            var root = Root;
            if (String.IsNullOrEmpty(root) || !Directory.Exists(root))
            {
                return new string[0];
            }

            return Directory.GetDirectories(root).Select(Path.GetFileName).OrderBy(n => n, StringComparer.OrdinalIgnoreCase).ToArray();
        }

        public static bool Exists(string name)
        {
            return ScannerNames().Contains(name);
        }

        /// <summary>
        /// The sheets of one scanner, in name order; none when the subfolder is gone.
        /// </summary>
        public static string[] Sheets(string name)
        {
            var folder = Path.Combine(Root ?? "", name);
            if (!Directory.Exists(folder))
            {
                return new string[0];
            }

            return Directory.GetFiles(folder)
                .Where(f => _imageExtensions.Contains(Path.GetExtension(f).ToLowerInvariant()))
                .OrderBy(f => Path.GetFileName(f), StringComparer.OrdinalIgnoreCase)
                .ToArray();
        }
    }

    public class DeviceManager
    {
        private static readonly Guid _connected = new Guid("a28bbade-64b6-11d2-a231-00c04fa31809");
        private static readonly Guid _disconnected = new Guid("143e4e83-6497-11d2-a231-00c04fa31809");

        private readonly Thread _thread;
        private SynchronizationContext _context;
        private readonly List<(Guid Id, string EventID, string DeviceID)> _registrations = new List<(Guid, string, string)>();
        private readonly object _lock = new object();
        private HashSet<string> _known;
        private Timer _timer;

        public event _IDeviceManagerEvents_OnEventEventHandler OnEvent;

        public DeviceManager()
        {
            // Events go to the creating thread, as COM delivers them to an STA object.
            _thread = Thread.CurrentThread;
            _context = SynchronizationContext.Current;
        }

        /// <summary>
        /// Read afresh from the folder each time.
        /// </summary>
        public DeviceInfos DeviceInfos
        {
            get { return new DeviceInfos(ScannerFolder.ScannerNames().Select(n => new DeviceInfo(n))); }
        }

        public void RegisterEvent(string EventID, string DeviceID = "*")
        {
            var id = new Guid(EventID);
            lock (_lock)
            {
                // A creating thread that got its message loop only after the constructor still gets the events.
                if (_context == null && Thread.CurrentThread == _thread)
                {
                    _context = SynchronizationContext.Current;
                }

                _registrations.Add((id, EventID, DeviceID));
                if (_timer == null)
                {
                    _known = new HashSet<string>(ScannerFolder.ScannerNames());
                    _timer = new Timer(Poll, null, 500, Timeout.Infinite);
                }
            }
        }

        public void UnregisterEvent(string EventID, string DeviceID = "*")
        {
            var id = new Guid(EventID);
            lock (_lock)
            {
                _registrations.RemoveAll(r => r.Id == id && r.DeviceID == DeviceID);
                if (_registrations.Count == 0 && _timer != null)
                {
                    _timer.Dispose();
                    _timer = null;
                }
            }
        }

        /// <summary>
        /// Compares the subfolder set with the last one; thread-pool timer, so it keeps no process alive.
        /// </summary>
        private void Poll(object state)
        {
            var raised = new List<(string EventID, string DeviceID)>();
            lock (_lock)
            {
                if (_timer == null)
                {
                    return;
                }

                var now = new HashSet<string>(ScannerFolder.ScannerNames());
                raised.AddRange(now.Where(n => !_known.Contains(n)).Select(n => (Wanted(_connected, n), n)));
                raised.AddRange(_known.Where(n => !now.Contains(n)).Select(n => (Wanted(_disconnected, n), n)));

                _known = now;
                _timer.Change(500, Timeout.Infinite);
            }

            foreach (var e in raised.Where(e => e.EventID != null))
            {
                Raise(e.EventID, e.DeviceID);
            }
        }

        /// <summary>
        /// The event id string as registered for this event and device, or null if nobody asked.
        /// </summary>
        private string Wanted(Guid id, string deviceId)
        {
            return _registrations.Where(r => r.Id == id && (r.DeviceID == "*" || r.DeviceID == deviceId))
                .Select(r => r.EventID).FirstOrDefault();
        }

        private void Raise(string eventId, string deviceId)
        {
            if (_context == null)
            {
                OnEvent?.Invoke(eventId, deviceId, "");
                return;
            }

            _context.Post(_ => OnEvent?.Invoke(eventId, deviceId, ""), null);
        }
    }

    public class DeviceInfos : IEnumerable
    {
        private readonly List<DeviceInfo> _infos;

        internal DeviceInfos(IEnumerable<DeviceInfo> infos)
        {
            _infos = infos.ToList();
        }

        public int Count
        {
            get { return _infos.Count; }
        }

        public IEnumerator GetEnumerator()
        {
            return _infos.GetEnumerator();
        }
    }

    public class DeviceInfo
    {
        internal DeviceInfo(string name)
        {
            DeviceID = name;
            Properties = new Properties(new PropertyClass(7, name));
        }

        /// <summary>
        /// The subfolder's name.
        /// </summary>
        public string DeviceID { get; }

        public WiaDeviceType Type
        {
            get { return WiaDeviceType.ScannerDeviceType; }
        }

        public Properties Properties { get; }

        /// <summary>
        /// Each connection starts with a full feeder.
        /// </summary>
        public Device Connect()
        {
            if (!ScannerFolder.Exists(DeviceID))
            {
                throw new System.Runtime.InteropServices.COMException("The device is offline.", unchecked((int)0x80210005));
            }

            return new Device(DeviceID);
        }
    }
}
