/*
 * Wraps one WIA DeviceManager that all static members share. The static constructor subscribes to
 * connect and disconnect events for every device and relays them as DeviceAdded and DeviceRemoved;
 * Dispose undoes that registration. Scanner-type devices are listed as ScanDevice records with
 * tidied names, and Connect opens a device by id. The property helpers look up WIA properties by
 * WiaProperty id across one or more Properties collections, and write only the writeable ones
 * found in a map. HasPage reads the document handling status to tell whether the feeder or flatbed
 * holds a page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using Wia = global::WIA;

namespace ClickScan
{
    public static class WiaManager
    {
        private static readonly Wia.DeviceManager _manager = new Wia.DeviceManager();
        /// <summary>
        /// Fires when a device is plugged in.
        /// </summary>
        public static event EventHandler<DeviceEventArgs> DeviceAdded;
        /// <summary>
        /// Fires when a device is unplugged.
        /// </summary>
        public static event EventHandler<DeviceEventArgs> DeviceRemoved;

        static WiaManager()
        {
            // The "B" format gives the GUID in braces, and "*" asks for the event from any device
            // rather than a single one.
            _manager.RegisterEvent(WiaEvent.WIA_EVENT_DEVICE_CONNECTED.ToString("B"), "*");
            _manager.RegisterEvent(WiaEvent.WIA_EVENT_DEVICE_DISCONNECTED.ToString("B"), "*");
            _manager.OnEvent += manager_OnEvent;
        }

        /// <summary>
        /// Undoes the event registration made by the static constructor.
        /// </summary>
        public static void Dispose()
        {
            _manager.OnEvent -= manager_OnEvent;
            _manager.UnregisterEvent(WiaEvent.WIA_EVENT_DEVICE_CONNECTED.ToString("B"), "*");
            _manager.UnregisterEvent(WiaEvent.WIA_EVENT_DEVICE_DISCONNECTED.ToString("B"), "*");
        }

        /// <summary>
        /// Event handler for when plugin/unplug events are received.
        /// </summary>
        /// <remarks>
        /// http://msdn.microsoft.com/en-us/library/windows/desktop/ms633748(v=vs.85).aspx
        /// </remarks>
        private static void manager_OnEvent(string EventID, string DeviceID, string ItemID)
        {
#pragma warning disable 612
            Guid id;
            // Event ids that do not parse as a GUID are ignored; handlers are raised with a null
            // sender because the class is static.
            if(Guid.TryParse(EventID, out id))
            {
                var ea = new DeviceEventArgs(DeviceID);
                // Any event other than connect or disconnect is dropped, even though its args were
                // already built.
                if(id == WiaEvent.WIA_EVENT_DEVICE_CONNECTED)
                {
                    if(DeviceAdded != null)
                        DeviceAdded(null, ea);
                }
                else if(id == WiaEvent.WIA_EVENT_DEVICE_DISCONNECTED)
                    if(DeviceRemoved != null)
                        DeviceRemoved(null, ea);
            }
#pragma warning restore 612
        }

        /// <summary>
        /// Connects to the scanner.
        /// </summary>
        /// <returns>null if not found</returns>
        public static Wia.Device Connect(string deviceId)
        {
            // Matches the exact device id and returns the first hit; unlike GetDevice, the device
            // type is not checked here.
            foreach(Wia.DeviceInfo info in _manager.DeviceInfos)
            {
                if(info.DeviceID == deviceId)
                    return info.Connect();
            }

            return null;
        }

        public static IList<ScanDevice> GetAvailableDevices()
        {
            var results = new List<ScanDevice>();

            // Any exception stops enumeration and is swallowed, so the caller gets whatever
            // scanners were collected before the failure, possibly an empty list.
            try
            {
                foreach(Wia.DeviceInfo info in _manager.DeviceInfos)
                {
                    // Cameras and other non-scanner WIA devices are skipped.
                    if(info.Type == Wia.WiaDeviceType.ScannerDeviceType)
                    {
                        var scanner = GetDevice(info);
                        results.Add(scanner);
                    }
                }
            }
            catch
            {
            }

            return results;
        }

        public static ScanDevice GetDevice(string deviceId)
        {
            try
            {
                foreach(Wia.DeviceInfo info in _manager.DeviceInfos)
                {
                    if(info.DeviceID == deviceId && info.Type == Wia.WiaDeviceType.ScannerDeviceType)
                        return GetDevice(info);
                }
            }
            catch
            {
            }

            // Returns null both when no scanner has the id and when enumeration throws; callers
            // cannot tell the two apart.
            return null;
        }

        public static ScanDevice GetDevice(Wia.DeviceInfo info)
        {
            // The "as string" cast yields null for a non-string value, which then falls back to
            // the default name below.
            var name = GetProperty(WiaProperty.DeviceName, info.Properties).Value as string;
            if(String.IsNullOrWhiteSpace(name))
                name = "Unknown Scanner";
            // The check is case-sensitive and includes the space, so "WIA Foo Scanner" becomes
            // "Foo Scanner" while "WIAFoo" stays unchanged.
            if(name.StartsWith("WIA "))
                name = name.Substring(4);
            return new ScanDevice
            {
                DeviceId = info.DeviceID,
                Name = name
            };
        }

        /// <summary>
        /// Returns all valid DPIs that can be passed into Wia.
        /// </summary>
        /// <remarks>
        /// http://msdn.microsoft.com/en-us/library/windows/desktop/ms630431(v=vs.85).aspx
        /// </remarks>
        private static int[] GetSupportedDpiList(Wia.DeviceInfo info, Wia.Device device)
        {
            // Probes each candidate by setting both resolutions on the first item (WIA collections
            // start at 1); a value whose set throws is treated as unsupported. The probing changes
            // the item's resolution settings as a side effect.
            var results = new List<int>();
            var props = new Dictionary<WiaProperty, object>();
            foreach(var dpi in _candidateDpis)
            {
                try
                {
                    // The same dictionary is reused, so both keys are simply overwritten on each
                    // pass.
                    props[WiaProperty.OpticalXRes] = dpi;
                    props[WiaProperty.OpticalYRes] = dpi;
                    SetProperties(props, device.Items[1].Properties);
                    results.Add(dpi);
                }
                catch(Exception)
                {
                }
            }
            return results.ToArray();
        }

        private static void PrintDeviceInfo(Wia.DeviceInfo info, Wia.Device device)
        {
            foreach(Wia.Property p in info.Properties)
            {
            }

            foreach(Wia.Property p in device.Properties)
            {
            }

            foreach(Wia.Property p in device.Items[1].Properties)
            {
            }
        }

        private static IDictionary<WiaProperty, object> GetProperties(IEnumerable<WiaProperty> propertyIdList, params Wia.Properties[] propertiesCollectionList)
        {
            // Every requested id is seeded with null, so the result always holds each requested
            // key even when no collection has it; duplicate ids collapse into one entry.
            var results = new Dictionary<WiaProperty, object>();

            foreach(var propertyId in propertyIdList)
                results[propertyId] = null;
            foreach(var deviceProperties in propertiesCollectionList)
                foreach(Wia.Property deviceProperty in deviceProperties)
                {
                    if(results.ContainsKey((WiaProperty)deviceProperty.PropertyID))
                    {
                        // A later collection overrides an earlier one, but only with a non-null
                        // value; unreadable values therefore never erase one already found.
                        var value = GetPropertyValue(deviceProperty);
                        if(value != null)
                            results[(WiaProperty)deviceProperty.PropertyID] = value;
                    }
                }
            return results;
        }

        /// <summary>
        /// Unlike GetProperties, the first match in collection order wins, and if its value cannot
        /// be read the result is null without looking further.
        /// </summary>
        private static object GetPropertyValue(WiaProperty propertyId, params Wia.Properties[] propertiesCollectionList)
        {
            foreach(Wia.Properties deviceProperties in propertiesCollectionList)
                foreach(Wia.Property deviceProperty in deviceProperties)
                {
                    if(deviceProperty.PropertyID == (int)propertyId)
                        return GetPropertyValue(deviceProperty);
                }
            return null;
        }

        /// <summary>
        /// Returns the property object itself, not its value, from a single collection; null when
        /// the id is absent.
        /// </summary>
        public static Wia.IProperty GetProperty(WiaProperty propertyId, Wia.Properties properties)
        {
            foreach(Wia.IProperty property in properties)
            {
                if(property.PropertyID == (int)propertyId)
                    return property;
            }
            return null;
        }

        private static object GetPropertyValue(Wia.Property p)
        {
            try
            {
                // Reading Value can throw for some properties; the exception is mapped to null so
                // callers treat an unreadable value like a missing one.
                return p.Value;
            }
            catch
            {
                return null;
            }
        }

        public static bool HasPage(bool isFeeder, Wia.Device device, Wia.Item item)
        {
            // A scanner without the property (a flatbed-only one) has no feeder, and its flatbed is
            // taken as ready.
            var status = (DocumentHandlingStatus)(GetPropertyValue(WiaProperty.DocumentHandlingStatus, device.Properties, item.Properties) ?? DocumentHandlingStatus.FLAT_READY);
            // Device properties are searched before item properties. For example, status 3
            // (FEED_READY and FLAT_READY) gives true for either mode, while 8 (FLAT_COVER_UP
            // alone) gives false for both.
            if(status.HasFlag(isFeeder ? DocumentHandlingStatus.FEED_READY : DocumentHandlingStatus.FLAT_READY))
                return true;
            else
                return false;
        }

        #region Helpers

        /// <summary>
        /// Tried in ascending order, so the supported list comes back ascending too.
        /// </summary>
        private static readonly int[] _candidateDpis = { 75, 100, 150, 200, 300, 400, 500, 600, 900, 1200, 2400, 4800 };

        #endregion

        #region Properties Handling

        /// <summary>
        /// Sets a list of properties. This method should be used whenever an item property is to be set.
        /// </summary>
        public static void SetProperties(IDictionary<WiaProperty, object> propertyMap, params Wia.Properties[] propertiesCollectionList)
        {
            // The same map is applied to each collection in turn, so a property present in several
            // collections is set in each.
            foreach(Wia.Properties wiaProperties in propertiesCollectionList)
                SetProperties(propertyMap, wiaProperties);
        }

        private static void SetProperties(IDictionary<WiaProperty, object> propertyMap, Wia.Properties properties)
        {
            foreach(Wia.IProperty property in properties)
            {
                WiaProperty propertyId = (WiaProperty)property.PropertyID;
                // Read-only ids, ids missing from the map and null values are skipped; map entries
                // with no matching property are silently ignored. Exceptions from set_Value
                // propagate, which is what GetSupportedDpiList relies on to reject a resolution.
                if(propertyId.IsWriteable() && propertyMap.ContainsKey(propertyId) && propertyMap[propertyId] != null)
                    property.set_Value(propertyMap[propertyId]);
            }
        }

        #endregion

    }
}
