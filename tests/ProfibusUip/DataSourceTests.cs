/*
 * Tests of the example Profibus data source. Most build a device from the example record file and
 * a data source initialized with the example configuration through the shared setup helpers. They
 * cover scaled reads and caching, cache clearing after a change counter is bumped, writes that
 * keep the rest of a record, device status mapping, device error reporting and rejection of
 * responses whose id does not match the request. Every test disposes its data source in a using
 * block and keeps the device at hand to change or inspect its records between calls.
 */
namespace Tests.ProfibusUip
{
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Threading;
    using ProfibusDevice;
    using uFdiUIP.Core.Communication;
    using uFdiUIP.DataTypes;
    using uFdiUIP.DataTypes.Communication;
    using uFdiUIP.DataTypes.DataValues;
    using uFdiUIP.Profibus;
    using Xunit;
    using static Tests.ProfibusUip.ProfibusUipSetup;

    public class DataSourceTests
    {
        [Fact]
        public void ReadsScaledValuesAndServesCachedOnesFromTheCache()
        {
            var device = Device();

            using (var dataSource = DataSource(new ProfibusDeviceChannel(device)))
            {
                // The expected values show primary_value arriving as a scaled float next to the
                // raw unit, tag and alarm level.
                var first = dataSource.Read(Specifiers("primary_value", "unit", "tag", "alarm_level"));
                Assert.Equal(new object[] { 25.3f, (ushort)1001, "PT100", (byte)3 }, first.ConvertAll(R => R.Value.Value).ToArray());

                // Both records are rewritten after the first read. The next read must give the new
                // primary value but the earlier unit and tag, which proves those two are served
                // from the cache rather than from the rewritten record 24.
                device.AddRecord(1, 20, new byte[] { 0x43, 0x7E, 0x00, 0x00 });
                device.AddRecord(1, 24, new byte[] { 0x03, 0xEA, 0x05, 0x41, 0, 0, 0, 0, 0, 0, 0 });
                var second = dataSource.Read(Specifiers("primary_value", "unit", "tag"));

                Assert.All(second, R => Assert.Equal(StatusCodes.Good, R.StatusCode));
                Assert.Equal(new object[] { 25.4f, (ushort)1001, "PT100" }, second.ConvertAll(R => R.Value.Value).ToArray());
            }
        }

        [Fact]
        public void WriteKeepsTheFieldsTheCallerDidNotGive()
        {
            var device = Device();

            using (var dataSource = DataSource(new ProfibusDeviceChannel(device)))
            {
                // Only damping is given, but record 24 holds several fields, so the write has to
                // keep the rest of that record as the device held it.
                var results = dataSource.Write(new DpiList<WriteSpecifier> { new WriteSpecifier("damping", new DataValue(9)) });

                Assert.Equal(StatusCodes.Good, Assert.Single(results).StatusCode);
                device.Read(1, 24, out byte[] record);
                // The whole 11-byte record is compared, so any field cleared or changed by the
                // write makes this fail.
                Assert.Equal(new byte[] { 0x03, 0xE9, 0x09, 0x50, 0x54, 0x31, 0x30, 0x30, 0, 0, 0 }, record);
            }
        }

        [Fact]
        public void ScaledWriteReadsBackAndUntouchedScaledFieldKeepsItsDeviceValue()
        {
            var device = Device();
            // The temporary copy gives unit a scaling factor of 2 with Multiplication and drops
            // its isCacheable attribute. Replace needs the example's attribute text exactly;
            // otherwise the copy is unchanged and the test runs without scaling.
            string configuration = Path.GetTempFileName();
            File.WriteAllText(configuration, File.ReadAllText(ExampleFile("ProfibusUip.xml")).Replace("name=\"unit\" dataType=\"UInt16\" length=\"2\" isCacheable=\"true\"", "name=\"unit\" dataType=\"UInt16\" length=\"2\" scalingFactor=\"2\" operation=\"Multiplication\""));

            using (var dataSource = new ProfibusDataSource(new ProfibusDeviceChannel(device), null, Logger))
            {
                Assert.True(dataSource.Initialize(configuration));

                // Writing damping alone must not rescale the untouched unit field, so its device
                // bytes stay as they were.
                dataSource.Write(new DpiList<WriteSpecifier> { new WriteSpecifier("damping", new DataValue(9)) });
                device.Read(1, 24, out byte[] record);
                Assert.Equal(new byte[] { 0x03, 0xE9, 0x09 }, record.Take(3));

                // Writing 2000 stores a scaled device value, and reading unit back must undo the
                // scaling to give 2000 again.
                dataSource.Write(new DpiList<WriteSpecifier> { new WriteSpecifier("unit", new DataValue(2000)) });
                device.Read(1, 24, out record);
                Assert.Equal(new byte[] { 0x03, 0xE8, 0x09 }, record.Take(3));
                Assert.Equal(2000, Convert.ToInt32(Assert.Single(dataSource.Read(Specifiers("unit"))).Value.Value));
            }

            File.Delete(configuration);
        }

        /// <summary>
        /// Record 30 of slot 1 holds a one-byte diagnosis. For example, 0x06 and 0x07 both contain
        /// the bit of 0x04 yet expect 2 and 3, so the further set bits take precedence.
        /// </summary>
        [Theory]
        [InlineData(0x00, 0)]
        [InlineData(0x04, 1)]
        [InlineData(0x06, 2)]
        [InlineData(0x07, 3)]
        public void DeviceStatusIsTheHighestPrioritySetState(byte diagnosis, byte status)
        {
            var device = Device();
            device.AddRecord(1, 30, new[] { diagnosis });

            using (var dataSource = DataSource(new ProfibusDeviceChannel(device)))
            {
                var result = Assert.Single(dataSource.Read(Specifiers("device_status")));

                Assert.Equal(StatusCodes.Good, result.StatusCode);
                // Value.Value is boxed, so the expected status must also be a byte for the boxed
                // values to compare equal.
                Assert.Equal(status, result.Value.Value);
            }
        }

        [Fact]
        public void ChangedCounterClearsTheCachedValuesOfItsSlotOnly()
        {
            var device = Device();

            using (var dataSource = DataSource(new ProfibusDeviceChannel(device)))
            {
                // unit and sensor_type are cached first, and only sensor_type is expected to be
                // dropped later.
                dataSource.Read(Specifiers("unit", "sensor_type"));
                Thread.Sleep(2000);
                Assert.NotNull(dataSource.GetCacheParameter("sensor_type"));

                // The read after the bump gives the data source the chance to see the new counter.
                // The cache is then polled for up to five seconds because the clearing can finish
                // after Read returns.
                device.BumpChangeCounter(2);
                dataSource.Read(Specifiers("sensor_temperature"));
                var watch = Stopwatch.StartNew();

                while (dataSource.GetCacheParameter("sensor_type") != null && watch.ElapsedMilliseconds < 5000)
                {
                    Thread.Sleep(100);
                }

                Assert.Null(dataSource.GetCacheParameter("sensor_type"));
                Assert.NotNull(dataSource.GetCacheParameter("unit"));
            }
        }

        [Fact]
        public void FailedWriteIsNotCached()
        {
            // A bare device with only a zeroed record 1/24 and a counter in slot 2. The unit write
            // succeeds, while the sensor_type write, whose data is not in that record, fails.
            var device = new ProfibusDevice();
            device.AddRecord(1, 24, new byte[11]);
            device.AddChangeCounter(2, 16);

            using (var dataSource = DataSource(new ProfibusDeviceChannel(device)))
            {
                var results = dataSource.Write(new DpiList<WriteSpecifier> { new WriteSpecifier("unit", new DataValue(1000)), new WriteSpecifier("sensor_type", new DataValue(105)) });

                // Results follow the order of the specifiers, and only the Good write leaves a
                // cache entry.
                Assert.Equal(new[] { StatusCodes.Good, StatusCodes.Bad }, results.ConvertAll(R => R.StatusCode).ToArray());
                Assert.NotNull(dataSource.GetCacheParameter("unit"));
                Assert.Null(dataSource.GetCacheParameter("sensor_type"));
            }
        }

        [Fact]
        public void DeviceErrorCodeGivesBadWithItsText()
        {
            // Only record 1/24 exists, so reading primary_value fails on the device. The device's
            // error code and text are returned in the diagnostic info.
            var device = new ProfibusDevice();
            device.AddRecord(1, 24, new byte[11]);

            using (var dataSource = DataSource(new ProfibusDeviceChannel(device)))
            {
                var result = Assert.Single(dataSource.Read(Specifiers("primary_value")));

                Assert.Equal(StatusCodes.Bad, result.StatusCode);
                Assert.Equal("B0", result.DiagnosticInfo.ErrorCode);
                Assert.Equal("Profibus Access Invalid Index", result.DiagnosticInfo.Text.Text);
            }
        }

        [Fact]
        public void ResponseWithAnotherIdIsRejected()
        {
            // The wrapper makes every response id differ from its request's id. The data source
            // reports this as a configuration error, returns no value and caches nothing.
            using (var dataSource = DataSource(new OtherIdChannel(new ProfibusDeviceChannel(Device()))))
            {
                var result = Assert.Single(dataSource.Read(Specifiers("unit")));

                Assert.Equal(StatusCodes.BadConfigurationError, result.StatusCode);
                Assert.Null(result.Value);
                Assert.Null(dataSource.GetCacheParameter("unit"));
            }
        }

        [Fact]
        public void UnknownVariableStaysBad()
        {
            using (var dataSource = DataSource(new ProfibusDeviceChannel(Device())))
            {
                // An unknown name gives Bad only for itself; the known name in the same request
                // still reads Good.
                var results = dataSource.Read(Specifiers("no_such_variable", "unit"));

                Assert.Equal(StatusCodes.Bad, results[0].StatusCode);
                Assert.Equal(StatusCodes.Good, results[1].StatusCode);
            }
        }

        /// <summary>
        /// Channel whose responses carry another id than their requests.
        /// </summary>
        private class OtherIdChannel : IOnlineCommunicationChannel
        {
            private readonly IOnlineCommunicationChannel _Channel;

            public OtherIdChannel(IOnlineCommunicationChannel channel)
            {
                _Channel = channel;
            }

            public IAsyncResult BeginTransaction(TransactionRequest request, AsyncCallback callback, object state)
            {
                return _Channel.BeginTransaction(request, callback, state);
            }

            public TransactionResponse EndTransaction(IAsyncResult asyncResult)
            {
                // A fresh GUID replaces the id after the wrapped channel completes, so it can
                // never match the id of the request.
                var response = _Channel.EndTransaction(asyncResult);
                response.Id = Guid.NewGuid().ToString();
                return response;
            }

            public void Dispose()
            {
            }
        }
    }
}
