using System.Runtime.Serialization;
using uFdiDtm.DataContracts.Catalog;
using uFdiDtm.DataContracts.PackageInstanceManagement;

namespace uFdiDtm.Common
{
    /// <summary>Licence of a package instance.</summary>
    public enum LicenseType
    {
        /// <summary>No licence.</summary>
        Unlicensed,

        /// <summary>A trial licence.</summary>
        Temporary,

        /// <summary>A trial without licence: the same as <see cref="Temporary"/>.</summary>
        TrialNoLicense = Temporary,

        /// <summary>A full licence.</summary>
        Permanent
    }

    /// <summary>A loaded package: its catalog entry and its instance.</summary>
    [DataContract]
    public class PackageInfo
    {
        /// <summary>Catalog entry of the package.</summary>
        [DataMember]
        public CatalogItem CatalogItem { get; set; }

        /// <summary>The loaded instance.</summary>
        [DataMember]
        public PackageInstanceInfo InstanceInfo { get; set; }
    }
}
