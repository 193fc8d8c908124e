// Stand-in for the framework's System.Management (WMI), whose ManagementClass.GetInstances throws
// NotImplementedException under Mono: the types the program names, serving the one class it asks
// for, Win32_PnPEntity. Its instances are this machine's serial devices, read from /sys/class/tty
// (devices with a driver, less 8250 ports with no UART behind them, plus Bluetooth rfcomm links),
// each with a Caption "/dev/NAME (COMn)", n counting from 1 in name order.
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace System.Management
{
    public enum CimType
    {
        String = 8,
        DateTime = 101
    }

    public class ManagementPath
    {
        public string Server { get; set; }
        public string NamespacePath { get; set; }
        public string RelativePath { get; set; }
    }

    public class ManagementScope
    {
        public ManagementScope(ManagementPath path)
        {
            Path = path;
        }

        public ManagementPath Path { get; }
    }

    public class ObjectGetOptions
    {
        public ObjectGetOptions(object context, TimeSpan timeout, bool useAmendedQualifiers)
        {
            Timeout = timeout;
        }

        public TimeSpan Timeout { get; }
    }

    public class PropertyData
    {
        public string Name { get; internal set; }
        public object Value { get; internal set; }
        public CimType Type { get; internal set; }
    }

    public class ManagementObject
    {
        public List<PropertyData> Properties { get; } = new List<PropertyData>();
    }

    public class ManagementObjectCollection : IEnumerable
    {
        private readonly List<ManagementObject> objects;

        internal ManagementObjectCollection(List<ManagementObject> objects)
        {
            this.objects = objects;
        }

        public IEnumerator GetEnumerator()
        {
            return objects.GetEnumerator();
        }
    }

    public class ManagementClass : IDisposable
    {
        private readonly ManagementPath path;

        public ManagementClass(ManagementScope scope, ManagementPath path, ObjectGetOptions options)
        {
            this.path = path;
        }

        public ManagementObjectCollection GetInstances()
        {
            if (!string.Equals(path.RelativePath, "Win32_PnPEntity", StringComparison.OrdinalIgnoreCase))
            {
                throw new NotSupportedException("Only Win32_PnPEntity is served here.");
            }
            List<ManagementObject> devices = new List<ManagementObject>();
            string[] ttys = Directory.Exists("/sys/class/tty") ? Directory.GetDirectories("/sys/class/tty") : new string[0];
            foreach (string tty in ttys.Where(IsSerialDevice).OrderBy(t => Path.GetFileName(t), StringComparer.Ordinal))
            {
                string name = Path.GetFileName(tty);
                string caption = (name.StartsWith("rfcomm") ? "Bluetooth link /dev/" : "/dev/") + name + " (COM" + (devices.Count + 1) + ")";
                ManagementObject device = new ManagementObject();
                device.Properties.Add(new PropertyData { Name = "Caption", Value = caption, Type = CimType.String });
                devices.Add(device);
            }
            return new ManagementObjectCollection(devices);
        }

        private static bool IsSerialDevice(string tty)
        {
            string type = Path.Combine(tty, "type");
            return Path.GetFileName(tty).StartsWith("rfcomm")
                || (Directory.Exists(Path.Combine(tty, "device")) && !(File.Exists(type) && File.ReadAllText(type).Trim() == "0"));
        }

        public void Dispose()
        {
        }
    }
}
