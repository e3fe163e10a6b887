/*
 * Describes a device package by manufacturer, device type name and classification. It also holds
 * three lists of PackageAttachment entries, for device type images, documentation and protocol
 * support, and each attachment pairs an item name with a file path. Both constructors reject null
 * names and always create all three lists, so the attachment properties never return null. Only
 * the longer constructor fills the lists from given sequences.
 */
using System;
using System.Collections.Generic;

namespace Fenvaza.DeviceModelServices.Managed
{
    /// <summary>
    /// Pairs an item name with a file path. Neither value is checked for null.
    /// </summary>
    public class PackageAttachment
    {
        private String _itemName;
        private String _filePath;

        public PackageAttachment(String itemName, String filePath)
        {
            _itemName = itemName;
            _filePath = filePath;
        }

        public String ItemName
        {
            get { return _itemName; }
        }

        public String FilePath
        {
            get { return _filePath; }
        }
    }

    public class PackageInformation
    {
        private String _manufacturerName;
        private String _deviceTypeName;
        private String _deviceClassification;
        /// <summary>
        /// Kept as private lists so the object owns its own copies, separate from the sequences
        /// passed in.
        /// </summary>
        private List<PackageAttachment> _deviceTypeImage;
        private List<PackageAttachment> _documentation;
        private List<PackageAttachment> _protocolSupport;

        public PackageInformation
        (
            String manufacturerName,
            String deviceTypeName,
            String deviceClassification,
            IEnumerable<PackageAttachment> deviceTypeImage, 
            IEnumerable<PackageAttachment> documentation,
            IEnumerable<PackageAttachment> protocolSupport
        )
        {
            // Every argument is checked before any field is set. A failing call throws
            // ArgumentNullException for the first null argument in parameter order and leaves no
            // half-built object.
            if (manufacturerName == null)
            {
                throw new ArgumentNullException("manufacturerName");
            }
            if (deviceTypeName == null)
            { 
                throw new ArgumentNullException("deviceTypeName"); 
            }
            if (deviceClassification == null)
            { 
                throw new ArgumentNullException("deviceClassification"); 
            }
            if (deviceTypeImage == null)
            { 
                throw new ArgumentNullException("deviceTypeImage"); 
            }
            if (documentation == null)
            { 
                throw new ArgumentNullException("documentation"); 
            }
            if (protocolSupport == null)
            { 
                throw new ArgumentNullException("protocolSupport"); 
            }
            // AddRange copies the elements at construction, so later changes to the caller's
            // sequences do not change this object. An empty sequence leaves its list empty.
            _deviceTypeImage = new List<PackageAttachment>();
            _documentation = new List<PackageAttachment>();
            _protocolSupport = new List<PackageAttachment>();
            _manufacturerName = manufacturerName;
            _deviceTypeName = deviceTypeName;
            _deviceClassification = deviceClassification;
            _deviceTypeImage.AddRange(deviceTypeImage);
            _documentation.AddRange(documentation);
            _protocolSupport.AddRange(protocolSupport);
        }

        /// <summary>
        /// Applies the same checks to the three names. The attachment lists start empty, not null.
        /// </summary>
        public PackageInformation
        (
            String manufacturerName,
            String deviceTypeName,
            String deviceClassification
        )
        {
            if (manufacturerName == null)
            {
                throw new ArgumentNullException("manufacturerName");
            }
            if (deviceTypeName == null)
            { 
                throw new ArgumentNullException("deviceTypeName"); 
            }
            if (deviceClassification == null)
            { 
                throw new ArgumentNullException("deviceClassification"); 
            }
            _deviceTypeImage = new List<PackageAttachment>();
            _documentation = new List<PackageAttachment>();
            _protocolSupport = new List<PackageAttachment>();
            _manufacturerName = manufacturerName;
            _deviceTypeName = deviceTypeName;
            _deviceClassification = deviceClassification;
        }
        
        public String ManufacturerName
        {
            get { return _manufacturerName; }
        }
        public String DeviceTypeName
        {
            get { return _deviceTypeName; }
        }
        public String DeviceClassification
        {
            get { return _deviceClassification; }
        }
        /// <summary>
        /// Returns the internal list itself, which is empty rather than null when no attachments
        /// were given.
        /// </summary>
        public IEnumerable<PackageAttachment> DeviceTypeImage
        {
            get { return _deviceTypeImage; }
        }
        public IEnumerable<PackageAttachment> Documentation
        {
            get { return _documentation; }
        }
        public IEnumerable<PackageAttachment> ProtocolSupport
        {
            get { return _protocolSupport; }
        }
    }
}
