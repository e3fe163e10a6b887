namespace uFdiUIP.Core.Device
{
    using System.Globalization;
    using System.IO;
    using System.Reflection;
    using System.Resources;

    /// <summary>
    /// The strings of a user interface plug-in in the language of the host, read from the
    /// resources (ProductId.Properties.Resources) of the package assembly.
    /// </summary>
    public class ResourceProvider
    {
        /// <summary>Resources of the package assembly.</summary>
        private readonly ResourceManager _ResourceManager;

        /// <summary>Culture the strings are given in.</summary>
        private readonly CultureInfo _Culture;

        /// <summary>
        /// Creates the provider for the package's assembly.
        /// </summary>
        /// <param name="languageId">language (LCID) of the host</param>
        /// <param name="packageInformation">package information</param>
        public ResourceProvider(uint languageId, AssemblyPackageInformation packageInformation)
        {
            Assembly assembly = Assembly.LoadFrom(Path.Combine(packageInformation.TargetPath, packageInformation.ProductId + ".dll"));
            _ResourceManager = new ResourceManager(packageInformation.ProductId + ".Properties.Resources", assembly);
            _Culture = CultureInfo.GetCultureInfo((int)languageId);
        }

        /// <summary>
        /// Gets the string of the given key.
        /// </summary>
        /// <param name="key">resource key</param>
        /// <returns>the string, or null when there is none</returns>
        public string GetString(string key)
        {
            return _ResourceManager.GetString(key, _Culture);
        }
    }
}
