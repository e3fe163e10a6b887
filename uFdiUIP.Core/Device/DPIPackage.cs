namespace uFdiUIP.Core.Device
{
    using System.IO;
    using uFdiUIP.Core.Log;

    /// <summary>
    /// The files of a user interface plug-in's package, found in the package folder.
    /// </summary>
    public class DPIPackage
    {
        /// <summary>Package information.</summary>
        private readonly AssemblyPackageInformation _PackageInformation;

        /// <summary>Logger.</summary>
        private readonly ILogger _Log;

        /// <summary>
        /// Creates the package.
        /// </summary>
        /// <param name="packageInformation">package information</param>
        /// <param name="logger">logger</param>
        public DPIPackage(AssemblyPackageInformation packageInformation, ILogger logger)
        {
            _PackageInformation = packageInformation;
            _Log = logger;
        }

        /// <summary>
        /// Gets the full path of a file of the package.
        /// </summary>
        /// <param name="fileName">file name within the package folder</param>
        /// <returns>the path, or null when the package has no such file</returns>
        public string GetFilePath(string fileName)
        {
            string path = Path.Combine(_PackageInformation.TargetPath, fileName);

            if (!File.Exists(path))
            {
                _Log?.Error($"DPIPackage::GetFilePath:File {fileName} is not in the package folder {_PackageInformation.TargetPath}");
                return null;
            }

            return path;
        }
    }
}
