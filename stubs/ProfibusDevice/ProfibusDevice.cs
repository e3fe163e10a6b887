// Stand-in for a PROFIBUS DPV1 field device on the bus: records of bytes addressed by slot and index,
// DPV1 read and write of whole records, and per slot a 2-byte change counter (big-endian, offset 0 of
// the record configured for it) that counts the changes of that slot's records.
namespace ProfibusDevice
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;

    /// <summary>
    /// A PROFIBUS DPV1 device: bytes per slot and index, read and written as whole records.
    /// Any adapter (the UIP channel, a DTM frame's online communication) can carry requests to it.
    /// </summary>
    public class ProfibusDevice
    {
        /// <summary>Error decode of a DPV1 error response.</summary>
        public const byte ErrorDecodeDpv1 = 0x80;

        /// <summary>Error code 1: access, invalid index.</summary>
        public const byte InvalidIndex = 0xB0;

        /// <summary>Error code 1: access, write length error.</summary>
        public const byte WriteLengthError = 0xB1;

        /// <summary>Error code 1: access, invalid slot.</summary>
        public const byte InvalidSlot = 0xB2;

        /// <summary>Success (no error code).</summary>
        public const byte Success = 0x00;

        /// <summary>Records by slot and index.</summary>
        private readonly Dictionary<(byte Slot, byte Index), byte[]> _Records = new Dictionary<(byte Slot, byte Index), byte[]>();

        /// <summary>Index of the record holding each slot's change counter.</summary>
        private readonly Dictionary<byte, byte> _ChangeCounterIndex = new Dictionary<byte, byte>();

        /// <summary>Guards the records: the bus and the monitoring poll may come from different threads.</summary>
        private readonly object _Lock = new object();

        /// <summary>
        /// Makes a device from a records file: one record a line, "slot index hex-bytes", hex bytes
        /// optionally split by spaces; a line ending in "counter" declares that record as the slot's
        /// change counter. Empty lines and lines starting with # are skipped.
        /// </summary>
        /// <param name="path">records file</param>
        /// <returns>the device</returns>
        public static ProfibusDevice FromFile(string path)
        {
            var device = new ProfibusDevice();

            foreach (string line in File.ReadAllLines(path).Select(L => L.Trim()).Where(L => L.Length > 0 && !L.StartsWith("#")))
            {
                string[] parts = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                byte slot = byte.Parse(parts[0]);
                byte index = byte.Parse(parts[1]);
                bool isCounter = parts.Last() == "counter";
                string hex = string.Concat(parts.Skip(2).Take(parts.Length - (isCounter ? 3 : 2)));

                device.AddRecord(slot, index, Enumerable.Range(0, hex.Length / 2).Select(I => Convert.ToByte(hex.Substring(I * 2, 2), 16)).ToArray());

                if (isCounter)
                {
                    device.AddChangeCounter(slot, index);
                }
            }

            return device;
        }

        /// <summary>
        /// Adds (or replaces) a record.
        /// </summary>
        /// <param name="slot">slot</param>
        /// <param name="index">index</param>
        /// <param name="data">record bytes</param>
        public void AddRecord(byte slot, byte index, byte[] data)
        {
            lock (_Lock)
            {
                _Records[(slot, index)] = (byte[])data.Clone();
            }
        }

        /// <summary>
        /// Declares the record whose first two bytes hold the change counter of the slot; the record is added when missing.
        /// </summary>
        /// <param name="slot">slot</param>
        /// <param name="index">index of the counter's record</param>
        public void AddChangeCounter(byte slot, byte index)
        {
            lock (_Lock)
            {
                if (!_Records.ContainsKey((slot, index)))
                {
                    _Records[(slot, index)] = new byte[2];
                }

                _ChangeCounterIndex[slot] = index;
            }
        }

        /// <summary>
        /// DPV1 read of a record.
        /// </summary>
        /// <param name="slot">slot</param>
        /// <param name="index">index</param>
        /// <param name="data">the record bytes; empty on error</param>
        /// <returns>Success, or the DPV1 error code 1</returns>
        public byte Read(byte slot, byte index, out byte[] data)
        {
            lock (_Lock)
            {
                data = new byte[0];
                byte error = Check(slot, index);

                if (error == Success)
                {
                    data = (byte[])_Records[(slot, index)].Clone();
                }

                return error;
            }
        }

        /// <summary>
        /// DPV1 write of a whole record; a change of a record counts on the slot's change counter.
        /// </summary>
        /// <param name="slot">slot</param>
        /// <param name="index">index</param>
        /// <param name="data">record bytes</param>
        /// <returns>Success, or the DPV1 error code 1</returns>
        public byte Write(byte slot, byte index, byte[] data)
        {
            lock (_Lock)
            {
                byte error = Check(slot, index);

                if (error != Success)
                {
                    return error;
                }

                byte[] record = _Records[(slot, index)];

                if (data == null || data.Length != record.Length)
                {
                    return WriteLengthError;
                }

                bool changed = !record.SequenceEqual(data);
                _Records[(slot, index)] = (byte[])data.Clone();

                if (changed && !(_ChangeCounterIndex.TryGetValue(slot, out byte counterIndex) && counterIndex == index))
                {
                    BumpChangeCounter(slot);
                }

                return Success;
            }
        }

        /// <summary>
        /// Counts one change on the slot's change counter, as a change made on the device itself does.
        /// </summary>
        /// <param name="slot">slot</param>
        public void BumpChangeCounter(byte slot)
        {
            lock (_Lock)
            {
                if (!_ChangeCounterIndex.TryGetValue(slot, out byte index))
                {
                    return;
                }

                byte[] record = _Records[(slot, index)];
                ushort counter = (ushort)((record[0] << 8) | record[1]);
                counter++;
                record[0] = (byte)(counter >> 8);
                record[1] = (byte)counter;
            }
        }

        /// <summary>
        /// Checks that the slot and index address a record.
        /// </summary>
        private byte Check(byte slot, byte index)
        {
            if (!_Records.Keys.Any(K => K.Slot == slot))
            {
                return InvalidSlot;
            }

            return _Records.ContainsKey((slot, index)) ? Success : InvalidIndex;
        }
    }
}
