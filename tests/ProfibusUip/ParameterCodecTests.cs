/*
 * Checks how a ProfibusParameter turns its Value into bytes with Pack and back with Unpack, for
 * each data type and for the bit, mask and shift settings. Expected bytes are written as hex
 * strings, so each case compares both directions against one text form.
 */
namespace Tests.ProfibusUip
{
    using System;
    using System.Globalization;
    using System.Linq;
    using uFdiUIP.Profibus;
    using Xunit;

    public class ParameterCodecTests
    {
        private static ProfibusParameter Parameter(string dataType, int length)
        {
            return new ProfibusParameter("p", dataType, length, ProfibusUipSetup.Logger);
        }

        private static string Hex(byte[] bytes)
        {
            // BitConverter joins bytes as "03-E9"; removing the dashes gives "03E9", the form the
            // test data uses.
            return BitConverter.ToString(bytes).Replace("-", string.Empty);
        }

        private static byte[] Bytes(string hex)
        {
            // Reads two hex digits per byte, so "03E9" becomes { 0x03, 0xE9 }.
            return Enumerable.Range(0, hex.Length / 2).Select(I => Convert.ToByte(hex.Substring(I * 2, 2), 16)).ToArray();
        }

        /// <summary>
        /// Each row is packed from one fresh parameter and unpacked into another, so neither
        /// direction sees the other's state. Big-endian puts the high byte first: UInt16 1001 is
        /// 0x03E9, Int16 -2 is two's complement FFFE, and String "AB" fills four bytes as 41 42 00
        /// 00 yet reads back as "AB".
        /// </summary>
        [Theory]
        [InlineData("Bool", 1, "True", "01")]
        [InlineData("Byte", 1, "200", "C8")]
        [InlineData("Int8", 1, "-2", "FE")]
        [InlineData("Int16", 2, "-2", "FFFE")]
        [InlineData("UInt16", 2, "1001", "03E9")]
        [InlineData("Int24", 3, "-2", "FFFFFE")]
        [InlineData("UInt24", 3, "1193046", "123456")]
        [InlineData("Int32", 4, "-2", "FFFFFFFE")]
        [InlineData("UInt32", 4, "4000000000", "EE6B2800")]
        [InlineData("Float", 4, "25.5", "41CC0000")]
        [InlineData("Double", 8, "1.5", "3FF8000000000000")]
        [InlineData("String", 4, "AB", "41420000")]
        [InlineData("Packed", 3, "ABCD", "0420C4")]
        public void PacksBigEndianAndUnpacksBack(string dataType, int length, string value, string hex)
        {
            var packer = Parameter(dataType, length);
            packer.Value = value;
            Assert.Equal(hex, Hex(packer.Pack()));

            var unpacker = Parameter(dataType, length);
            unpacker.Unpack(Bytes(hex));
            // Invariant culture keeps 25.5 from being written with a comma.
            Assert.Equal(value, Convert.ToString(unpacker.Value, CultureInfo.InvariantCulture));
        }

        [Fact]
        public void PacksAndUnpacksDateAndTimeOfDay()
        {
            var date = Parameter("Date", 3);
            date.Value = new DateTime(2024, 6, 15);
            Assert.Equal("0F067C", Hex(date.Pack()));
            date.Unpack(Bytes("0F067C"));
            Assert.Equal(new DateTime(2024, 6, 15), date.Value);

            var time = Parameter("Time", 4);
            time.Value = DateTime.Today.AddHours(20);
            Assert.Equal("89544000", Hex(time.Pack()));
            time.Unpack(Bytes("89544000"));
            // Unpacking a time of day is expected to place it on today's date.
            Assert.Equal(DateTime.Today.AddHours(20), time.Value);
        }

        [Fact]
        public void PacksAndUnpacksTimeValueAsTimeAndDateParts()
        {
            var timeValue = Parameter("TimeValue", 8);

            // Unpacked before any Value is set, so the result comes from the bytes alone.
            timeValue.Unpack(Bytes("0718C478CF680000"));

            Assert.Equal(new DateTime(2024, 6, 15, 1, 2, 3, 4), timeValue.Value);

            timeValue.Value = new DateTime(2024, 6, 15, 20, 0, 0);
            // Both vectors end in CF680000 for the same date, so the last four bytes carry the
            // date and the first four the time of day.
            Assert.Equal("893E4700CF680000", Hex(timeValue.Pack()));
            timeValue.Unpack(Bytes("893E4700CF680000"));
            Assert.Equal(new DateTime(2024, 6, 15, 20, 0, 0), timeValue.Value);
        }

        [Fact]
        public void HandlesBitsMasksHexAndUnusableValues()
        {
            var bit = Parameter("Bit", 1);
            bit.BitPosition = 1;
            bit.Value = true;
            bit.ProcessItemValue = 5;
            bit.Pack();
            // Bit 1 is or-ed into the existing process value: 5 (binary 101) becomes 7 (binary
            // 111), the other bits kept.
            Assert.Equal(7, bit.ProcessItemValue);
            bit.Unpack(new byte[] { 0x02 });
            Assert.Equal(true, bit.Value);

            var wideBit = Parameter("Bit", 2);
            wideBit.BitPosition = 9;
            // With two bytes read big-endian, 0x0200 has bit 9 set.
            wideBit.Unpack(new byte[] { 0x02, 0x00 });
            Assert.Equal(true, wideBit.Value);

            var nibble = Parameter("Byte", 1);
            nibble.Bitmask = 0xF0;
            nibble.ShiftRight = 4;
            // 0x36 masked with 0xF0 is 0x30, and shifted right by 4 gives 3.
            nibble.Unpack(new byte[] { 0x36 });
            Assert.Equal((byte)3, nibble.Value);

            var hex = Parameter("HexDecimal", 2);
            hex.Value = "0102";
            // HexDecimal reverses the byte order: the text 0102 packs as 02 01, and unpacking
            // those bytes restores 0102.
            Assert.Equal("0201", Hex(hex.Pack()));
            hex.Unpack(hex.Pack());
            Assert.Equal("0102", hex.Value);

            var unusable = Parameter("UInt16", 2);
            unusable.Value = "not a number";
            // Text that does not parse packs as zeros instead of throwing.
            Assert.Equal("0000", Hex(unusable.Pack()));

            // Assert.Throws demands exactly System.Exception, not a derived type, for an unknown
            // data type.
            Assert.Throws<Exception>(() => Parameter("Unknown", 1).Unpack(new byte[1]));
        }
    }
}
