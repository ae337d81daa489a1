// Stand-in for the device-discovery library that the configurator uses, which can't be had. It
// finds controllers from the environment variable CONET_DEVICES, entries "PORT=CODE" separated by
// ';': one Device for each, on that virtual COM port, with product id 1025.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Conet.Devices;

namespace Conet
{
    public class ConetManager
    {
        public EtherSearchOptions EtherOptions { get; } = new EtherSearchOptions();

        public bool UseDeviceManagerSearch { get; set; }

        public bool UseMock { get; set; }

        public IEnumerable<Device> GetDevices()
        {
            var devices = new List<Device>();
            string setting = Environment.GetEnvironmentVariable("CONET_DEVICES") ?? "";
            foreach (var entry in setting.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] parts = entry.Split(new[] { '=' }, 2);
                var connection = new ConnectionInfo { VirtualComName = parts[0].Trim() };
                var device = new Device(new DeviceId(0, parts.Length > 1 ? parts[1].Trim() : ""), new GroupId(), "",
                    connection, "", "", new DeviceStatus(), new LeafStatus());
                device.Product.ProductId = 1025;
                devices.Add(device);
            }
            return devices;
        }

        public class EtherSearchOptions
        {
            public bool UseConfigWDSearch { get; set; }

            public bool UseConetSearch { get; set; }
        }
    }

    public static class ConetLog
    {
        public enum Level { Warn, Fatal, ERR }

        public static void Print(Level level, string message)
        {
            Trace.WriteLine("[" + level + "] " + message);
        }
    }

    public static class ConetResource
    {
        public enum BootAppType { DeviceManager }

        /// <summary>The stand-in has no resources of its own to load.</summary>
        public static void Load(BootAppType appType, string name)
        {
        }
    }
}

namespace Conet.Devices
{
    public class Device
    {
        public Device(DeviceId deviceId, GroupId groupId, string name, ConnectionInfo connectionInfo,
            string model, string version, DeviceStatus deviceStatus, LeafStatus leafStatus)
        {
            DeviceId = deviceId;
            ConnectionInfo = connectionInfo;
        }

        public DeviceId DeviceId { get; }

        public ConnectionInfo ConnectionInfo { get; }

        public Product Product { get; } = new Product();
    }

    public class Product
    {
        public int ProductId { get; set; }
    }

    public class DeviceId
    {
        public DeviceId(int number, string codeString)
        {
            CodeString = codeString;
        }

        public string CodeString { get; }
    }

    public class GroupId { }

    public class ConnectionInfo
    {
        public string VirtualComName { get; set; }
    }

    public class DeviceStatus { }

    public class LeafStatus { }
}
