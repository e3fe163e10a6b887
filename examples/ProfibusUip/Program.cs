/*
 * Builds a logger and a device from files beside the executable, wraps the device in a channel and
 * hands that to a ProfibusDataSource, then runs a fixed sequence of reads and one write. Each
 * result is printed with its status and whether the data source holds a cache entry for that name.
 * The data source must be initialized from its XML configuration before any read; if that fails,
 * Main returns 1 without reading. Between reads the device's change counter is bumped, and the
 * cache is watched to show how the data source reacts.
 */
namespace ProfibusUip
{
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Threading;
    using ProfibusDevice;
    using uFdiUIP.Core.Log;
    using uFdiUIP.DataTypes;
    using uFdiUIP.DataTypes.DataValues;
    using uFdiUIP.Profibus;

    /// <summary>
    /// Example of the PROFIBUS UIP library: reads and writes the stand-in device through a
    /// ProfibusDataSource loaded from ProfibusUip.xml, and logs to a file through log4net.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Runs the example.
        /// </summary>
        public static int Main()
        {
            string baseDirectory = AppDomain.CurrentDomain.BaseDirectory;
            string logDirectory = Path.Combine(baseDirectory, "logs");
            var logger = new Logger("ProfibusUip.log", logDirectory, Path.Combine(baseDirectory, "log4net.config"));
            var device = ProfibusDevice.FromFile(Path.Combine(baseDirectory, "device-records.txt"));

            // The using block disposes the data source before the log path is printed and 0 is
            // returned.
            using (var dataSource = new ProfibusDataSource(new ProfibusDeviceChannel(device), null, logger))
            {
                if (!dataSource.Initialize(Path.Combine(baseDirectory, "ProfibusUip.xml")))
                {
                    Console.WriteLine("The configuration could not be loaded.");
                    return 1;
                }

                // The same four names are read three times, so the cache state printed after each
                // read can be compared.
                var variables = new[] { "primary_value", "unit", "damping", "tag" };

                Print("Read from the device", dataSource, dataSource.Read(Specifiers(variables)));

                // The first poll of the change counter records its value.
                Thread.Sleep(2000);
                device.BumpChangeCounter(1);
                Console.WriteLine("Device change counter of slot 1 bumped.");

                Print("Read again (unit and tag from the cache)", dataSource, dataSource.Read(Specifiers(variables)));

                var watch = Stopwatch.StartNew();

                // Checks the unit's cache entry every 100 ms and stops once it is gone or 5000 ms
                // have passed, so this waits at most about five seconds.
                while (dataSource.GetCacheParameter("unit") != null && watch.ElapsedMilliseconds < 5000)
                {
                    Thread.Sleep(100);
                }

                Console.WriteLine($"After the next poll: unit cached={dataSource.GetCacheParameter("unit") != null}, tag cached={dataSource.GetCacheParameter("tag") != null}");

                // One specifier asks to set damping to 7; every returned result is printed with
                // its status and diagnostic text.
                var writeResults = dataSource.Write(new DpiList<WriteSpecifier> { new WriteSpecifier("damping", new DataValue(7)) });

                foreach (var result in writeResults)
                {
                    Console.WriteLine($"Write {result.Name} = 7: {Status(result.StatusCode)} {result.DiagnosticInfo}");
                }

                Print("Read back (unit and tag kept by the read-modify-write)", dataSource, dataSource.Read(Specifiers(variables)));
                Print("Diagnosis", dataSource, dataSource.Read(Specifiers("diag_failure", "diag_maintenance", "diag_check", "alarm_level")));
                Print("Device status (0 good, 1 function check, 2 maintenance, 3 failure)", dataSource, dataSource.Read(Specifiers("device_status")));
                // Prints whatever status and diagnostic the data source returns for a name the
                // example never configured.
                Print("Unknown variable", dataSource, dataSource.Read(Specifiers("no_such_variable")));
            }

            Console.WriteLine($"Log file: {Path.Combine(logDirectory, "ProfibusUip.log")}");
            return 0;
        }

        /// <summary>
        /// Makes read specifiers for the named variables.
        /// </summary>
        private static DpiList<ReadSpecifier> Specifiers(params string[] names)
        {
            // Each name becomes one ReadSpecifier in the given order; params lets callers pass the
            // names inline or as an array.
            return new DpiList<ReadSpecifier>(names.Select(N => new ReadSpecifier(N)));
        }

        /// <summary>
        /// Prints read results and whether each variable is now cached.
        /// </summary>
        private static void Print(string title, ProfibusDataSource dataSource, DpiList<ReadResult> results)
        {
            Console.WriteLine(title + ":");

            foreach (var result in results)
            {
                // The cache is checked after the read, so the flag shows the state left by that
                // read.
                Console.WriteLine($"  {result.Name} = {result.Value} ({Status(result.StatusCode)}, cached={dataSource.GetCacheParameter(result.Name) != null}) {result.DiagnosticInfo}");
            }
        }

        /// <summary>
        /// Gives the status as Good or the bad code.
        /// </summary>
        private static string Status(StatusCode statusCode)
        {
            // Any code other than Good is printed as "Bad" followed by the code's text.
            return statusCode == StatusCodes.Good ? "Good" : "Bad " + statusCode;
        }
    }
}
