/*
 * Checks that a logger given a file name, a directory and a copy of the example log4net
 * configuration writes its error and exception entries, including the exception's message, to that
 * file in that directory.
 */
namespace Tests.ProfibusUip
{
    using System.IO;
    using uFdiUIP.Core.Log;
    using Xunit;

    public class LoggerTests
    {
        [Fact]
        public void WritesToTheLogFileInTheLogDirectory()
        {
            // A random directory keeps this log apart from other runs.
            string directory = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(directory);
            string configPath = Path.Combine(directory, "log4net.config");
            File.Copy(ProfibusUipSetup.ExampleFile("log4net.config"), configPath);

            ILogger logger = new Logger("uip.log", directory, configPath);
            logger.Error("device not answering");
            logger.Exception("read failed", new IOException("bus error"));

            // FileShare.ReadWrite allows the read while the logger may still hold the file open.
            using (var stream = new FileStream(Path.Combine(directory, "uip.log"), FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                string text = new StreamReader(stream).ReadToEnd();
                Assert.Contains("ERROR uip.log - device not answering", text);
                Assert.Contains("FATAL uip.log - read failed", text);
                Assert.Contains("bus error", text);
            }
        }
    }
}
