using System;
using System.Runtime.Serialization;

namespace uFdiDtm.DataContracts.Catalog
{
    /// <summary>A device package in the package repository.</summary>
    [DataContract]
    public class CatalogItem
    {
        /// <summary>Identifier of the package.</summary>
        [DataMember]
        public string PackageId { get; set; }

        /// <summary>Name of the device model.</summary>
        [DataMember]
        public string DeviceModel { get; set; }

        /// <summary>Manufacturer of the device.</summary>
        [DataMember]
        public string ManufacturerName { get; set; }

        /// <summary>Version of the package.</summary>
        [DataMember]
        public string Version { get; set; }
    }

    /// <summary>A UIP package of a device package.</summary>
    [DataContract]
    public class UipDownloadResult
    {
        /// <summary>Identifier of the UIP.</summary>
        [DataMember]
        public Guid Uuid { get; set; }

        /// <summary>File name of the UIP package.</summary>
        [DataMember]
        public string FileName { get; set; }

        /// <summary>Content of the UIP package.</summary>
        [DataMember]
        public byte[] Content { get; set; }
    }
}
