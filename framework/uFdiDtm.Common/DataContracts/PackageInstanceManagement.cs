using System.Collections.Generic;
using System.Runtime.Serialization;
using uFdiDtm.Common;

namespace uFdiDtm.DataContracts.PackageInstanceManagement
{
    /// <summary>Which package to load.</summary>
    [DataContract]
    public class LoadPackageInfo
    {
        /// <summary>Identifier of the device package.</summary>
        [DataMember]
        public string PackageId { get; set; }

        /// <summary>FDT version of the frame.</summary>
        [DataMember]
        public FdtVersion FdtVersion { get; set; }
    }

    /// <summary>A loaded package instance.</summary>
    [DataContract]
    public class PackageInstanceInfo
    {
        /// <summary>Identifier of the instance, used by every later call.</summary>
        [DataMember]
        public string InstanceId { get; set; }

        /// <summary>Identifier of the package.</summary>
        [DataMember]
        public string PackageId { get; set; }

        /// <summary>Licence of the instance.</summary>
        [DataMember]
        public LicenseType LicenseType { get; set; }

        /// <summary>Root menus of the device model.</summary>
        [DataMember]
        public List<EntryPoint> EntryPoints { get; set; }
    }

    /// <summary>A root menu of the device model.</summary>
    [DataContract]
    public class EntryPoint
    {
        /// <summary>Path of the menu node.</summary>
        [DataMember]
        public string NodePath { get; set; }

        /// <summary>Name of the root menu, e.g. "/device_root_menu".</summary>
        [DataMember]
        public string RootMenuPath { get; set; }

        /// <summary>Label of the menu.</summary>
        [DataMember]
        public string Label { get; set; }
    }

    /// <summary>Folder of device variants of a package.</summary>
    [DataContract]
    public class ComponentFolder
    {
    }
}
