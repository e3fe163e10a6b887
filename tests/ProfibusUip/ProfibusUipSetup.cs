namespace Tests.ProfibusUip
{
    using System;
    using System.IO;
    using System.Linq;
    using uFdiUIP.Core.Communication;
    using uFdiUIP.Core.Log;
    using uFdiUIP.DataTypes;
    using uFdiUIP.Profibus;

    /// <summary>
    /// Builds the example's data source (examples/ProfibusUip) on a given channel.
    /// </summary>
    internal static class ProfibusUipSetup
    {
        /// <summary>
        /// Logger of the tests.
        /// </summary>
        internal static readonly ILogger Logger = new Logger("Tests.ProfibusUip", string.Empty);

        /// <summary>
        /// Gets the path of a file of the example, found above the test assembly.
        /// </summary>
        internal static string ExampleFile(string name)
        {
            for (var directory = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory); directory != null; directory = directory.Parent)
            {
                string path = Path.Combine(directory.FullName, "examples", "ProfibusUip", name);

                if (File.Exists(path))
                {
                    return path;
                }
            }

            throw new FileNotFoundException(name);
        }

        /// <summary>
        /// Gets the example device.
        /// </summary>
        internal static ProfibusDevice.ProfibusDevice Device()
        {
            return ProfibusDevice.ProfibusDevice.FromFile(ExampleFile("device-records.txt"));
        }

        /// <summary>
        /// Gets an initialized data source of the example configuration on the channel.
        /// </summary>
        internal static ProfibusDataSource DataSource(IOnlineCommunicationChannel channel)
        {
            var dataSource = new ProfibusDataSource(channel, null, Logger);

            if (!dataSource.Initialize(ExampleFile("ProfibusUip.xml")))
            {
                throw new InvalidOperationException("Example configuration not loaded");
            }

            return dataSource;
        }

        /// <summary>
        /// Makes read specifiers.
        /// </summary>
        internal static DpiList<ReadSpecifier> Specifiers(params string[] names)
        {
            return new DpiList<ReadSpecifier>(names.Select(N => new ReadSpecifier(N)));
        }
    }
}
