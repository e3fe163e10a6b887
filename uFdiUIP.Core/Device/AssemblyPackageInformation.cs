namespace uFdiUIP.Core
{
    /// <summary>
    /// Identity and location of a user interface plug-in's package assembly.
    /// </summary>
    public class AssemblyPackageInformation
    {
        /// <summary>
        /// Creates the package information.
        /// </summary>
        /// <param name="productId">product id, also the name of the package assembly</param>
        /// <param name="assemblyVersion">version of the package assembly</param>
        /// <param name="packageChecksum">checksum of the package</param>
        /// <param name="targetPath">folder the package assembly and its files are in</param>
        public AssemblyPackageInformation(string productId, string assemblyVersion, string packageChecksum, string targetPath)
        {
            ProductId = productId;
            AssemblyVersion = assemblyVersion;
            PackageChecksum = packageChecksum;
            TargetPath = targetPath;
        }

        /// <summary>Gets the product id.</summary>
        public string ProductId { get; }

        /// <summary>Gets the version of the package assembly.</summary>
        public string AssemblyVersion { get; }

        /// <summary>Gets the checksum of the package.</summary>
        public string PackageChecksum { get; }

        /// <summary>Gets the folder the package assembly and its files are in.</summary>
        public string TargetPath { get; }
    }
}
