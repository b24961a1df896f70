using System;
using System.Management;

namespace LaserTrainingSystem
{
    /// <summary>
    /// Processor Information
    /// </summary>
    class ProcessorInfo : DeviceInfoBase
    {
        public string NumberOfCores { get; set; }
        public string ProcessorID { get; set; }

        /// <summary>
        /// Queries Win32_Processor and keeps only the first instance; DeviceCount tells how many
        /// processors the query returned.
        /// </summary>
        public ProcessorInfo()
            : base("Win32_Processor")
        {
            GetDeviceData();
        }

        /// <summary>
        /// Wraps an instance the caller already holds, so DeviceCount stays at its default of 1.
        /// </summary>
        public ProcessorInfo(ManagementObject mo)
            : base(mo) 
        {
            GetDeviceData();
        }

        /// <summary>
        /// Runs the base read first so the shared fields (Manufacturer, Name, DeviceId and so on)
        /// are filled before the processor-specific ones.
        /// </summary>
        protected override void GetDeviceData()
        {
            base.GetDeviceData();
            NumberOfCores = InfoString("NumberOfCores");
            ProcessorID = InfoString("ProcessorID");
        }
    }
    /// <summary>
    /// BIOS Information
    /// </summary>
    class BIOSInfo : DeviceInfoBase
    {
        public string SMBIOSBIOSVersion { get; set; }
        public string SoftwareElementID { get; set; }
        public string Version { get; set; }

        public BIOSInfo()
            : base("Win32_BIOS")
        {
            GetDeviceData();
        }

        public BIOSInfo(ManagementObject mo)
            : base(mo)
        {
            GetDeviceData();
        }

        /// <summary>
        /// Any property the BIOS instance lacks or reports as null comes back as "none" rather than
        /// throwing.
        /// </summary>
        protected override void GetDeviceData()
        {
            base.GetDeviceData();
            SMBIOSBIOSVersion = InfoString("SMBIOSBIOSVersion");
            SoftwareElementID = InfoString("SoftwareElementID");
            Version = InfoString("Version");
        }
    }
    /// <summary>
    /// Base Board Information
    /// </summary>
    class BaseBoardInfo : DeviceInfoBase
    {
        public string Model { get; set; }
        public string SKU { get; set; }
        public string Status { get; set; }
        public string Version { get; set; }

        public BaseBoardInfo()
            : base("Win32_BaseBoard")
        {
            GetDeviceData();
        }

        public BaseBoardInfo(ManagementObject mo)
            : base(mo)
        {
            GetDeviceData();
        }

        /// <summary>
        /// Version here is independent of BIOSInfo.Version; each reads from its own management
        /// object.
        /// </summary>
        protected override void GetDeviceData()
        {
            base.GetDeviceData();
            Model = InfoString("Model");
            SKU = InfoString("SKU");
            Status = InfoString("Status");
            Version = InfoString("Version");
        }
    }
    /// <summary>
    /// IDE Controller Information
    /// </summary>
    class IDEControllerInfo : DeviceInfoBase
    {
        public string PNPDeviceID { get; set; }

        public IDEControllerInfo()
            : base("Win32_IDEController")
        {
            GetDeviceData();
        }

        public IDEControllerInfo(ManagementObject mo)
            : base(mo)
        {
            GetDeviceData();
        }

        protected override void GetDeviceData()
        {
            base.GetDeviceData();
            PNPDeviceID = InfoString("PNPDeviceID");
        }
    }
    /// <summary>
    /// SCSI Controller Information
    /// </summary>
    class SCSIControllerInfo : DeviceInfoBase
    {
        public string PNPDeviceID { get; set; }

        public SCSIControllerInfo()
            : base("Win32_SCSIController")
        {
            GetDeviceData();
        }

        public SCSIControllerInfo(ManagementObject mo)
            : base(mo)
        {
            GetDeviceData();
        }

        protected override void GetDeviceData()
        {
            base.GetDeviceData();
            PNPDeviceID = InfoString("PNPDeviceID");
        }
    }
    /// <summary>
    /// NetworkAdapter Information. Gets number and details of the first adapter
    /// that is Network Enabled.
    /// </summary>
    class NetworkAdapterInfo : DeviceInfoBase
    {
        public string GUID { get; set; }
        public string MACAddress { get; set; }

        /// <summary>
        /// Uses the parameterless base constructor, so no object is selected until the loop reads
        /// NetEnabled from one.
        /// </summary>
        public NetworkAdapterInfo()
        {
            using ManagementObjectSearcher s = new ManagementObjectSearcher(new SelectQuery("Win32_NetworkAdapter"));
            using ManagementObjectCollection devices = s.Get();
            foreach (ManagementObject mo in devices)
            {
                bool netEnabled = false;
                // The two-argument InfoString also stores mo as the current object, so a matching
                // adapter becomes the source for GetDeviceData.
                if (Boolean.TryParse(InfoString("NetEnabled", mo), out netEnabled) && netEnabled)
                {
                    GetDeviceData();
                    break;
                }
                // An adapter that is not enabled is not kept.
                managementObject = null;
                mo.Dispose();
            }
            // Counts every adapter returned, enabled or not.
            DeviceCount = devices.Count;
            // Reads data a second time from the enabled adapter; with none enabled, or no adapters,
            // every field is "none".
            GetDeviceData();
        }

        public NetworkAdapterInfo(ManagementObject mo)
            : base(mo)
        {
            GetDeviceData();
        }

        protected override void GetDeviceData()
        {
            base.GetDeviceData();
            GUID = InfoString("GUID");
            MACAddress = InfoString("MACAddress");
        }
    }
    /// <summary>
    /// Abstract class provides base properties and methods for specific device class.
    /// </summary>
    abstract class DeviceInfoBase
    {
        protected ManagementObject managementObject = null;

        /// <summary>
        /// Used in base class constructor to get a ManagementObjectSearcher 
        /// for Win32_ deviceType. The ManagementObjectSearcher and it's 
        /// ManagementObjectCollection are used to populate the ManagementObject
        /// commonto all derived objects.
        /// </summary>
        /// <param name="win32Provider">
        /// The Win32_ provider for which to create the base ManagementObject.</param>
        public DeviceInfoBase(string win32Provider)
        {
            // The constructor runs the WMI query synchronously, so building any of these objects
            // blocks until WMI answers.
            using ManagementObjectSearcher s = new ManagementObjectSearcher(new SelectQuery(win32Provider));
            using ManagementObjectCollection devices = s.Get();

            // Get the ManagementObject inside the collection returned.
            foreach (ManagementObject mo in devices)
            {
                // Only the first result is kept; with an empty collection managementObject stays
                // null and every InfoString returns "none".
                managementObject = mo;
                break;
            }
            DeviceCount = devices.Count;
        }

        /// <summary>
        /// Used in derived, device specific classes to construct specific device
        /// instances populated with the management object.
        /// </summary>
        /// <param name="mo">The ManagementObject.</param>
        public DeviceInfoBase(ManagementObject mo)
        {
            managementObject = mo;
        }

        /// <summary>
        /// Leaves managementObject null; a derived class must supply one, for example through
        /// InfoString(prop, mo), before reading data.
        /// </summary>
        public DeviceInfoBase()
        { 
        }

        /// <summary>
        /// The number of devices of this type. We are only setting the object to
        /// the first object in the returned collection. The DeviceCount lets us
        /// know the caller that there are more entries in the collection.
        /// </summary>
        public int DeviceCount { get; set; } = 1;

        /// <summary>
        /// For the specific device get the device data that relates to the 
        /// base abstract class we are deriving from.
        /// </summary>
        protected virtual void GetDeviceData()
        {
            Manufacturer = InfoString("Manufacturer");
            Name = InfoString("Name");
            Description = InfoString("Description");
            DeviceId = InfoString("DeviceId");
            SerialNumber = InfoString("SerialNumber");
        }

        protected string InfoString(string prop)
        {
            // A null object, an unknown property name or a null property value all throw here and
            // come back as "none", so callers never get null.
            try { return managementObject[prop].ToString(); }
            catch (Exception) { return "none"; }
        }

        protected string InfoString(string prop, ManagementObject mo)
        {
            try
            {
                // Replaces the stored object as a side effect, so later one-argument calls read
                // from mo.
                managementObject = mo;
                return managementObject[prop].ToString(); 
            }
            catch (Exception) { return "none"; }
        }

        public string Manufacturer { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string DeviceId { get; set; }
        public string SerialNumber { get; set; }
    }
}
