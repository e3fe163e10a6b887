/*
 * Converts a parameter's value between object form and a fixed-length Profibus byte field,
 * choosing the layout from the data-type string. Pack parses the string form of _Value for that
 * type and writes it into a new buffer of _Length bytes, mostly most-significant byte first.
 * Unpack does the reverse, reading a received buffer back into _Value. For Bit, and for Byte when
 * a process item is named, Pack does not write the buffer: it merges the value into
 * _ProcessItemValue, a value shared with other parameters. Pack logs failures and returns the
 * buffer as filled so far, while Unpack lets exceptions reach its caller.
 */
using System;
using System.Linq;
using uFdiUIP.Core;
using uFdiUIP.Core.Formatters;
using uFdiUIP.Core.Log;

namespace uFdiUIP.Profibus
{
    /// <summary>
    /// Adds the Profibus byte layouts to Parameter. Every underscore field used here (_Value,
    /// _Length, _DataType, _BitPosition, _Bitmask, _ProcessItemValue, _Log, _Name) and the shift
    /// amounts come from the base class.
    /// </summary>
    public class ProfibusParameter : Parameter
    {
        /// <summary>
        /// Passes everything to the base class; this class adds no state of its own. The length is
        /// the number of bytes that Pack allocates for the field.
        /// </summary>
        public ProfibusParameter(String name, String dataType, Int32 length, ILogger logger)
            : base(name, dataType, length, logger)
        {
        }
        /// <summary>
        /// Pack data writes the Data according to the data type of the parameter
        /// </summary>
        public override byte[] Pack()
        {
            // Starts as all zeros. Every early return hands back this array, so on a failure the
            // caller receives zeros or whatever bytes were written before the failure.
            Byte[] dataBuffer = new Byte[_Length];

            
            // Checked once before the switch, so the cases can call _Value.ToString() without a
            // null guard.
            if (_Value == null)
            {
                _Log.Error(String.Format("ProfibusParameter:: Pack :Failed to pack the data. Value is null for the parameter {0}", _Name),
                    LogType.FileLog);
                // The caller gets _Length zero bytes and no exception; only the file log records
                // the failure.
                return dataBuffer;
            }
            // Any exception in the switch is logged and swallowed, and the current buffer is
            // returned. This covers invalid casts, overflows, index errors and the
            // NotImplementedException from the default case.
            try
            {
                switch (_DataType)
                {
                    case "Bit":
                        {
                            // Casts _Value directly to bool, so a non-bool value throws
                            // InvalidCastException into the catch below. The case never writes
                            // dataBuffer: it sets or clears bit _BitPosition of the shared process
                            // value and returns zeros. For example, process value 5 with bit
                            // position 1 and true gives 5 | 2 = 7; with bit position 2 and false
                            // it gives 5 & ~4 = 1.
                            int data = ((bool)this._Value == true) ? 1 : 0;
                            var processValue = 0;
                            // The process value is read from its string form, so it must hold an
                            // integer. A null _ProcessItemValue throws here and is handled by the
                            // outer catch.
                            var parsingDone = Int32.TryParse(_ProcessItemValue.ToString(), out processValue);
                            if (!parsingDone)
                            {
                                _Log.Error(String.Format("ProfibusParameter:: Pack :Failed to parse processItemValue for the Parameter {0}", _Name),
                                                                    LogType.FileLog);
                                // Leaves _ProcessItemValue unchanged and falls out of the switch
                                // to return the zeroed buffer.
                                break;
                            }
                            var mask = 1 << this._BitPosition;
                            if (data == 1)
                            {
                                data = processValue | mask;
                            }
                            else
                            {
                                data = processValue & ~(mask);
                            }
                            _ProcessItemValue = data;
                            break;
                        }
                    // Boolean.TryParse accepts only "True" or "False", ignoring case, so a numeric
                    // 1 fails. Only byte 0 is written; any further bytes stay zero.
                    case "Bool":
                        {
                            bool boolValue = false;
                            var parsingDone = Boolean.TryParse(this._Value.ToString(), out boolValue);
                            if (!parsingDone)
                            {
                                _Log.Error(String.Format("ProfibusParameter:: Pack :Failed to convert value from {0} to bool type for the parameter {1}", this._Value, this._Name),
                                   LogType.FileLog);
                                return dataBuffer;
                            }
                            dataBuffer[0] = boolValue ? (byte)0x01 : (byte)0x00;
                        }
                        break;
                    // The value must parse as 0-255. With a process item named and present, the
                    // byte is merged into the shared process value and the returned buffer stays
                    // zero. Otherwise the byte goes to dataBuffer[0].
                    case "UInt8":
                    case "Byte":
                        {
                            var byteValue = (Byte)0;
                            //parse the byteValue
                            var parsingDone = Byte.TryParse(this._Value.ToString(), out byteValue);
                            if (!parsingDone)
                            {
                                _Log.Error(String.Format("ProfibusParameter:: Pack :Failed to convert value from {0} to Byte type for the parameter {1}", this._Value, this._Name),
                                   LogType.FileLog);
                                return dataBuffer;
                            }
                            if (!String.IsNullOrEmpty(base.ProcessItemName) && this._ProcessItemValue != null)
                            {
                                var processValue = 0;
                                var parsingResult = Int32.TryParse(this._ProcessItemValue.ToString(), out processValue);
                                if (!parsingResult)
                                {
                                    _Log.Error(String.Format("ProfibusParameter:: Pack :Failed to parse processItemValue for the Parameter {0}", this._Name),
                                                                               LogType.FileLog);
                                    break;
                                }
                                var shiftedValue = 0;
                                // Keeps the process bits selected by _Bitmask and ORs in the new
                                // value shifted up by ShiftLeft. For example, 0xF3 with mask 0xF0,
                                // value 2 and ShiftLeft 2 gives 0xF0 | 0x08 = 0xF8. When _Bitmask
                                // is 0, shiftedValue stays 0 and the process value is set to 0.
                                if (_Bitmask != 0)
                                {
                                    shiftedValue = (processValue & _Bitmask) | (byteValue << base.ShiftLeft);
                                }
                                this._ProcessItemValue = shiftedValue;
                            }
                            else
                            {
                                dataBuffer[0] = byteValue;
                            }
                        }
                        break;
                    // The value must parse as -128 to 127. It is widened to Int16 and reversed to
                    // big-endian on a little-endian host; index 1 is then the low byte, which is
                    // the two's-complement byte. For example, -2 gives Int16 bytes FF FE, and 0xFE
                    // is written.
                    case "Int8":
                        {
                            SByte sByteValue = 0;
                            //parse the byteValue
                            var parsingDone = SByte.TryParse(this._Value.ToString(), out sByteValue);
                            if (!parsingDone)
                            {
                                _Log.Error(String.Format("ProfibusParameter:: Pack :Failed to convert value from {0} to Int8 type for the parameter {1}", this._Value, this._Name),
                                   LogType.FileLog);
                                return dataBuffer;
                            }
                            var toInt16 = BitConverter.GetBytes((Int16)sByteValue);
                            Array.Reverse(toInt16);
                            dataBuffer[0] = toInt16[1];
                            break;
                        }
                    // BitConverter gives host order, little-endian on common hosts, and the
                    // reverse makes it big-endian. Array.Copy takes _Length bytes from the start,
                    // so _Length must be at most 2. For example, 1000 is written as 03 E8.
                    case "Int16":
                        {
                            Int16 int16 = -1;
                            var parsingDone = Int16.TryParse(this._Value.ToString(), out int16);
                            if (!parsingDone)
                            {
                                _Log.Error(String.Format("ProfibusParameter:: Pack :Failed to convert value from {0} to Int16 type for the parameter {1}", this._Value, this._Name),
                                   LogType.FileLog);
                                return dataBuffer;
                            }
                            var data = BitConverter.GetBytes(int16);
                            Array.Reverse(data);
                            Array.Copy(data, 0, dataBuffer, 0, _Length);
                        }
                        break;
                    // Same layout as Int16 but unsigned, for 0-65535. For example, 65535 is
                    // written as FF FF.
                    case "UInt16":
                        {
                            UInt16 uint16 = 0;
                            var parsingDone = UInt16.TryParse(this._Value.ToString(), out uint16);
                            if (!parsingDone)
                            {
                                _Log.Error(String.Format("ProfibusParameter:: Pack :Failed to convert value from {0} to UInt16 type for the parameter {1}", this._Value, this._Name),
                                   LogType.FileLog);
                                return dataBuffer;
                            }
                            var data = BitConverter.GetBytes(uint16);
                            Array.Reverse(data);
                            Array.Copy(data, 0, dataBuffer, 0, _Length);
                        }
                        break;
                    // Parsed as a full Int32. After the reverse, copying from index 1 drops the
                    // most significant byte, leaving three big-endian bytes when _Length is 3. For
                    // example, 0x012345 becomes 00 01 23 45 and then 01 23 45, and -1 becomes FF
                    // FF FF. Bits above 24 are lost.
                    case "Int24":
                        {
                            Int32 int24 = -1;
                            var parsingDone = Int32.TryParse(this._Value.ToString(), out int24);
                            if (!parsingDone)
                            {
                                _Log.Error(String.Format("ProfibusParameter:: Pack :Failed to convert value from {0} to Int32 type for the parameter {1}", this._Value, this._Name),
                                   LogType.FileLog);
                                return dataBuffer;
                            }
                            var data = BitConverter.GetBytes(int24);
                            Array.Reverse(data);
                            Array.Copy(data, 1, dataBuffer, 0, _Length);
                        }
                        break;
                    // Same as Int24 for unsigned input. For example, 16777215 becomes FF FF FF,
                    // and larger values lose their top byte.
                    case "UInt24":
                        {
                            UInt32 uint24 = 0;
                            var parsingDone = UInt32.TryParse(this._Value.ToString(), out uint24);
                            if (!parsingDone)
                            {
                                _Log.Error(String.Format("ProfibusParameter:: Pack :Failed to convert value from {0} to UInt32 type for the parameter {1}", this._Value, this._Name),
                                   LogType.FileLog);
                                return dataBuffer;
                            }
                            var data = BitConverter.GetBytes(uint24);
                            Array.Reverse(data);
                            Array.Copy(data, 1, dataBuffer, 0, _Length);
                        }
                        break;
                    // Four bytes big-endian; for example, -2 is written as FF FF FF FE.
                    case "Int32":
                        {
                            Int32 int32 = -1;
                            var parsingDone = Int32.TryParse(this._Value.ToString(), out int32);
                            if (!parsingDone)
                            {
                                _Log.Error(String.Format("ProfibusParameter:: Pack :Failed to convert value from {0} to Int32 type for the parameter {1}", this._Value, this._Name),
                                   LogType.FileLog);
                                return dataBuffer;
                            }
                            var data = BitConverter.GetBytes(int32);
                            Array.Reverse(data);
                            Array.Copy(data, 0, dataBuffer, 0, _Length);
                        }
                        break;
                    // Four bytes big-endian; the value must parse as 0-4294967295.
                    case "UInt32":
                        {
                            UInt32 uint32 = 0;
                            var parsingDone = UInt32.TryParse(this._Value.ToString(), out uint32);
                            if (!parsingDone)
                            {
                                _Log.Error(String.Format("ProfibusParameter:: Pack :Failed to convert value from {0} to UInt32 type for the parameter {1}", this._Value, this._Name),
                                   LogType.FileLog);
                                return dataBuffer;
                            }
                            var data = BitConverter.GetBytes(uint32);
                            Array.Reverse(data);
                            Array.Copy(data, 0, dataBuffer, 0, _Length);
                        }
                        break;
                    // IEEE 754 single precision, written big-endian; for example, 1.0 becomes 3F
                    // 80 00 00. TryParse uses the current culture's decimal separator.
                    case "Float":
                        {
                            Single single = -1;
                            var parsingDone = Single.TryParse(this._Value.ToString(), out single);
                            if (!parsingDone)
                            {
                                _Log.Error(String.Format("ProfibusParameter:: Pack :Failed to convert value from {0} to Single type for the parameter {1}", this._Value, this._Name),
                                   LogType.FileLog);
                                return dataBuffer;
                            }
                            var data = BitConverter.GetBytes(single);
                            Array.Reverse(data);
                            Array.Copy(data, 0, dataBuffer, 0, _Length);
                        }
                        break;
                    // IEEE 754 double precision, written big-endian over _Length bytes, so _Length
                    // must be at most 8. The log text names Single, but this case parses a Double.
                    case "Double":
                        {
                            Double dblValue = -1;
                            var parsingDone = Double.TryParse(this._Value.ToString(), out dblValue);
                            if (!parsingDone)
                            {
                                _Log.Error(String.Format("ProfibusParameter:: Pack :Failed to convert value from {0} to Single type for the parameter {1}", this._Value, this._Name),
                                   LogType.FileLog);
                                return dataBuffer;
                            }
                            var data = BitConverter.GetBytes(dblValue);
                            Array.Reverse(data);
                            Array.Copy(data, 0, dataBuffer, 0, _Length);
                        }
                        break;
                    // Packs upper-cased text at six bits per character, four characters to every
                    // three bytes. packedAssetIdSize is the character capacity; for example,
                    // _Length 6 gives 6 * 8 / 6 = 8 characters in two passes of the loop.
                    case "Packed":
                        {
                            String assetID = (this._Value != null) ? this._Value.ToString() : String.Empty;
                            assetID = assetID.ToUpper();
                            int packedAssetIdSize = _Length * 8 / 6; //total length of packed characters

                            // Each char is narrowed to a byte, keeping only its low eight bits;
                            // only the low six survive the packing below.
                            Byte[] assetIDBytes = new Byte[assetID.Length];
                            var charAssetId = assetID.ToCharArray();
                            var bufferIndex = 0;
                            //Fill the byte array of assetid bytes
                            for (int assetIdIndex = 0; assetIdIndex < assetID.Length; assetIdIndex++)
                            {
                                assetIDBytes[assetIdIndex] = assetIdIndex < assetID.Length ? (Byte)charAssetId[assetIdIndex] : (Byte)0x20;
                            }

                            Int32 srcStrBytecounter = 0;
                            // Each pass takes the next four characters and writes three bytes.
                            // When _Length is a multiple of 3, the passes fill the buffer exactly.
                            while (packedAssetIdSize > 0)
                            {
                                UInt32 temp = 0;
                                //shift and assign 32-bit values
                                for (Int32 idx = 0; idx < 4; idx++)
                                {
                                    // Shifting before the OR puts the first of the four characters
                                    // in bits 18-23 and the last in bits 0-5 of the 24 bits used.
                                    temp = temp << 6;
                                    if (srcStrBytecounter < assetID.Length)
                                    {
                                        // Keeping the low six bits maps 'A' (0x41) to 0x01, '0'
                                        // (0x30) to 0x30 and a space to 0x20. Characters outside
                                        // 0x20-0x5F do not survive a round trip through Unpack.
                                        temp |= (UInt32)(assetIDBytes[srcStrBytecounter] & 0x3F);
                                    }
                                    else
                                    {
                                        // Positions past the end of the text are padded with 0x20,
                                        // the six-bit code of a space, which Unpack trims away.
                                        temp |= 0x20;
                                    }
                                    srcStrBytecounter++;
                                }
                                //convert the 32-bit value to a byte array and take its lower three bytes
                                var bytesOfTemp = BitConverter.GetBytes(temp);
                                // GetBytes is little-endian on common hosts, so walking from index
                                // 2 down to 0 writes the most significant of the three bytes
                                // first. For example, "AB" plus two pads gives
                                // (1<<18)|(2<<12)|(0x20<<6)|0x20 = 0x042820, which is written as
                                // 04 28 20.
                                for (Int32 index = 2; index >= 0; index--)
                                {
                                    //Store the LSB3 of pack asset id
                                    dataBuffer[bufferIndex] = bytesOfTemp[index];
                                    bufferIndex++;
                                }
                                //decrement the remaining size of packed data
                                packedAssetIdSize -= 4;
                            }
                        }
                        break;
                    case "String":
                        {
                            // Convert.ToString turns null into an empty string, and each char is
                            // cast to a byte, keeping its low eight bits.
                            var charArray = Convert.ToString(this._Value).ToCharArray();
                            // Reallocated as zeros, so text shorter than _Length is zero-padded,
                            // which Unpack trims. Text longer than _Length throws an index error
                            // into the catch, which returns this partly filled array.
                            dataBuffer = new byte[_Length];
                            // extract String
                            for (int i = 0; i < charArray.Length; i++)
                            {
                                dataBuffer[i] = (Byte)charArray[i];
                            }
                        }
                        break;
                    // Three bytes: day, month, and the year minus 1900. For example, 15 March 2024
                    // is written as 15, 3, 124. DateTime.TryParse reads the value with the current
                    // culture.
                    case "Date":
                        {
                            if (this.Value == null)
                            {
                                _Log.Error("ProfibusParameter:: Pack :Failed to pack the data value", LogType.FileLog);
                                return dataBuffer;
                            }
                            DateTime value = new DateTime();
                            var parsingDone = DateTime.TryParse(this._Value.ToString(), out value);
                            if (!parsingDone)
                            {
                                _Log.Error(String.Format("ProfibusParameter:: Pack :Failed to convert value from {0} to DateTime type for the parameter {1}", this._Value, this._Name),
                                   LogType.FileLog);
                                return dataBuffer;
                            }
                            var dt = value;

                            // The out argument writes straight into the buffer, so the day byte is
                            // already set if a later step fails and returns early.
                            var dayParsed = Byte.TryParse(dt.Day.ToString(), out dataBuffer[0]);
                            if (!dayParsed)
                            {
                                _Log.Error(String.Format("ProfibusParameter:: Pack :Failed to convert value from {0} to Byte type for the parameter {1}", dt.Day, this._Name),
                                   LogType.FileLog);
                                return dataBuffer;
                            }
                            var monthParsed = Byte.TryParse(dt.Month.ToString(), out dataBuffer[1]);
                            if (!monthParsed)
                            {
                                _Log.Error(String.Format("ProfibusParameter:: Pack :Failed to convert value from {0} to Byte type for the parameter {1}", dt.Day, this._Name),
                                   LogType.FileLog);
                                return dataBuffer;
                            }
                            var year = 0;
                            var yearParsed = Int32.TryParse(dt.Year.ToString(), out year);
                            if (!yearParsed)
                            {
                                _Log.Error(String.Format("ProfibusParameter:: Pack :Failed to convert value from {0} to Int32 type for the parameter {1}", dt.Year, this._Name),
                                   LogType.FileLog);
                                return dataBuffer;
                            }
                            var currentYear = year;
                            var readyToWriteYear = currentYear - 1900;
                            // Only years 1900-2155 fit in a byte. Other years fail this parse and
                            // return with day and month already written.
                            var result = Byte.TryParse((readyToWriteYear).ToString(), out dataBuffer[2]);
                            if (!result)
                            {
                                _Log.Error(String.Format("ProfibusParameter:: Pack :Failed to convert value from {0} to Byte type for the parameter {1}", readyToWriteYear, this._Name),
                                   LogType.FileLog);
                                return dataBuffer;
                            }
                        }
                        break;
                    // Encodes the time of day as whole seconds since midnight times 32000; the
                    // date and milliseconds are dropped.
                    case "Time":
                        {
                            if (this.Value == null)
                            {
                                _Log.Error(String.Format("ProfibusParameter:: Pack :Failed to pack the data value of the parameter {0}", Name),
                                               LogType.FileLog);
                                return dataBuffer;
                            }
                            DateTime value = new DateTime();
                            var parsingDone = DateTime.TryParse(this._Value.ToString(), out value);
                            if (!parsingDone)
                            {
                                _Log.Error(String.Format("ProfibusParameter:: Pack :Failed to convert value from {0} to DateTime type for the parameter {1}", this._Value, this._Name),
                                   LogType.FileLog);
                                return dataBuffer;
                            }
                            var dt = value;
                            var hour = 0;
                            var hourParsed = Int32.TryParse(dt.Hour.ToString(), out hour);
                            if (!hourParsed)
                            {
                                _Log.Error(String.Format("ProfibusParameter:: Pack :Failed to convert value from {0} to Byte type for the parameter {1}", dt.Day, this._Name),
                                   LogType.FileLog);
                                return dataBuffer;
                            }
                            var minute = 0;
                            var minuteParsed = Int32.TryParse(dt.Minute.ToString(), out minute);
                            if (!minuteParsed)
                            {
                                _Log.Error(String.Format("ProfibusParameter:: Pack :Failed to convert value from {0} to Byte type for the parameter {1}", dt.Day, this._Name),
                                   LogType.FileLog);
                                return dataBuffer;
                            }
                            var second = 0;
                            var success = Int32.TryParse(dt.Second.ToString(), out second);
                            if (!success)
                            {
                                _Log.Error(String.Format("ProfibusParameter:: Pack :Failed to convert value from {0} to Int32 type for the parameter {1}", dt.Year, this._Name),
                                   LogType.FileLog);
                                return dataBuffer;
                            }

                            // For example, 12:34:56 gives 12 * 3600 + 34 * 60 + 56 = 45296
                            // seconds.
                            var secondsFromTime = (hour * 60 * 60) + (minute * 60) + second;

                            // Example: 01:00:00 is 3600 * 32000 = 115200000 (0x06DDD000). The
                            // product exceeds Int32.MaxValue from 67109 seconds (18:38:29) on; it
                            // wraps in int arithmetic, but its 32 bits are the unsigned value.
                            secondsFromTime *= 32000;
                            // Writes the least significant byte first into a 4-byte field; the
                            // reverse that follows makes it big-endian. For example, 0x06DDD000 is
                            // written as 00 D0 DD 06, then becomes 06 DD D0 00.
                            for (Int32 i = 0; i < dataBuffer.Length; i++)
                            {
                                dataBuffer[i] = (Byte)(secondsFromTime >> i * 8 & 0x00ff);
                            }
                            Array.Reverse(dataBuffer);
                        }
                        break;
                    // The layout Unpack reads: the time of day in bytes 0-3 (big-endian, sixtieths
                    // of a second times 533) and the date in bytes 4-7 (host order: day in bits
                    // 0-4, month in bits 5-8, years since 1972 in bits 9-15).
                    case "TimeValue":
                        {
                            // Only a default; TryParse overwrites it and a parse failure returns
                            // early.
                            DateTime value = DateTime.Now;
                            if (this.Value == null)
                            {
                                _Log.Error("ProfibusParameter:: Pack :Failed to pack the data value", LogType.FileLog);
                                return dataBuffer;
                            }
                            var parsingDone = DateTime.TryParse(this._Value.ToString(), out value);
                            if (!parsingDone)
                            {
                                _Log.Error(String.Format("ProfibusParameter:: Pack :Failed to convert value from {0} to DateTime type for the parameter {1}", this._Value, this._Name),
                                   LogType.FileLog);
                                return dataBuffer;
                            }
                            // Convert.ToUInt32 throws OverflowException for a year before 1972; the
                            // catch below logs it and the zeroed buffer is returned.
                            var date = (Convert.ToUInt32(value.Year - 1972) << 9) | ((UInt32)value.Month << 5) | (UInt32)value.Day;
                            // The cast applies to TotalSeconds before the multiplication, so the
                            // fraction of a second is dropped first. For example, 01:00:00 gives
                            // 3600 * 60 * 533 = 115128000.
                            var timeOfDay = (UInt32)value.TimeOfDay.TotalSeconds * 60 * 533;
                            // Fills bytes 3 down to 0 from the low byte upward, so the time is
                            // stored big-endian.
                            for (int i = 3; i >= 0; i--)
                            {
                                dataBuffer[i] = (Byte)(timeOfDay & 0xff);
                                timeOfDay = timeOfDay >> 8;
                            }
                            // The date word is stored in host byte order, which Unpack reads back
                            // with BitConverter.ToUInt32, and it needs _Length of at least 8. For
                            // example, 15 March 2024 gives (52 << 9) | (3 << 5) | 15 = 26735.
                            BitConverter.GetBytes(date).CopyTo(dataBuffer, 4);
                        }
                        break;

                    // Reads the text as hex pairs, each parsed base 16, then reverses them so the
                    // last pair lands in byte 0. For example, "0102" becomes 02 01. An odd-length
                    // string makes Substring throw, and the catch handles it.
                    case "HexDecimal":
                        {
                            var valueHex = this._Value.ToString();
                            var newData = Enumerable.Range(0, valueHex.Length)
                                .Where(x => x % 2 == 0)
                                .Select(x => Convert.ToByte(valueHex.Substring(x, 2), 16))
                                .ToArray();
                            Array.Reverse(newData);
                            // Copies exactly _Length bytes, so the text must give at least _Length
                            // pairs. With more, only the last _Length pairs are kept: "AABBCC"
                            // with _Length 2 gives CC BB.
                            Array.Copy(newData, 0, dataBuffer, 0, dataBuffer.Length);
                        }
                        break;
                    default:
                        // Thrown inside the try, so it is logged by the catch and the caller
                        // receives the zeroed buffer.
                        throw new NotImplementedException("Data Type not implemented");
                }
            }
            catch (Exception ex)
            {
                this._Log.Exception("Parameter :: Pack : Exception has occured", ex, LogType.FileLog);
            }
            return dataBuffer;
        }

        /// <summary>
        /// Unpacking the data buffer to Object
        /// </summary>
        public override void Unpack(Byte[] dataBuffer)
        {
            // The buffer is indexed without length checks; each case expects at least the bytes it
            // reads, or it throws. Int16, UInt16, Double and HexDecimal reverse the caller's array
            // in place. Exceptions, including the one for an unknown type, propagate to the
            // caller.
            switch (_DataType)
            {
                case "Bit":
                    {
                        // A one-byte field is read directly; a longer field is read big-endian over
                        // its length, as the other numeric types are.
                        if (this._Length == 1)
                        {
                            _Value = dataBuffer[0];
                        }
                        else
                        {
                            long b = 0;
                            for (int index = 0; index < this._Length; index++)
                            {
                                b = (b << 8) | dataBuffer[index];
                            }
                            _Value = b;
                        }
                        // The folded number is read back through its string form as a long, and
                        // the test below checks bit _BitPosition. For example, 0x05 with bit
                        // position 2 gives (5 >> 2) & 1 = 1, which is true.
                        var parsingResult = Int64.TryParse(_Value.ToString(), out long tempValue);
                        if (!parsingResult)
                        {
                            _Value = false;
                            break;
                        }
                        if (((tempValue >> this._BitPosition) & 1) == 1)
                        {
                            _Value = true;
                        }
                        else
                        {
                            _Value = false;
                        }
                    }
                    break;
                case "Bool":
                    {
                        // Only 0x01 reads as true; any other byte, such as 0x02, reads as false.
                        _Value = (dataBuffer[0] == 0x01) ? true : false;
                    }
                    break;
                case "UInt8":
                case "Byte":
                    {
                        // With no bit mask the whole first byte is the value. With a mask, the
                        // selected bits are shifted right and then left, each result narrowed back
                        // to a byte. For example, 0xB4 with mask 0xF0, ShiftRight 4 and ShiftLeft
                        // 0 gives 0x0B.
                        var readData = dataBuffer[0];
                        if (_Bitmask != 0)
                        {
                            readData = (Byte)(dataBuffer[0] & _Bitmask);
                            readData >>= base.ShiftRight;
                            readData <<= base.ShiftLeft;
                        }
                        this._Value = readData;
                    }
                    break;
                case "Int8":
                    {
                        // The cast reinterprets the byte as two's complement, so 0xFE reads as -2.
                        sbyte retVal = (sbyte)dataBuffer[0];
                        _Value = retVal;
                    }
                    break;
                case "Int16":
                    {
                        // Reverses the whole array and reads its first two bytes, so the buffer
                        // must be exactly the two-byte field. For example, 03 E8 reads as 1000.
                        Array.Reverse(dataBuffer);
                        _Value = BitConverter.ToInt16(dataBuffer, 0);
                    }
                    break;
                case "UInt16":
                    {
                        // Same as Int16 for unsigned values; FF FF reads as 65535.
                        Array.Reverse(dataBuffer);
                        _Value = BitConverter.ToUInt16(dataBuffer, 0);
                    }
                    break;
                case "UInt24":
                    {
                        // Folds three bytes most significant first, so 01 23 45 reads as 0x012345.
                        UInt32 uint24Value = 0;
                        for (int index = 0; index < 3; index++)
                        {
                            uint24Value = uint24Value << 8;
                            uint24Value |= dataBuffer[index];
                        }
                        _Value = uint24Value;
                    }
                    break;
                case "Int24":
                    {
                        // The three bytes are read big-endian and sign-extended from bit 23, so
                        // 0xFFFFFF reads as -1.
                        int int24Value = 0;
                        for (int index = 0; index < 3; index++)
                        {
                            int24Value = int24Value << 8;
                            int24Value |= dataBuffer[index];
                        }
                        _Value = (int24Value << 8) >> 8;
                    }
                    break;
                case "UInt32":
                    {
                        // Reads bytes 0-3 big-endian without changing the buffer; later bytes are
                        // ignored.
                        UInt32 uint32 = 0;
                        for (int index = 0; index < 4; index++)
                        {
                            uint32 = uint32 << 8;
                            uint32 |= dataBuffer[index];
                        }
                        _Value = uint32;
                    }
                    break;
                case "Int32":
                    {
                        // Shifting into bit 31 makes the result negative when byte 0 is 0x80 or
                        // higher, so FF FF FF FE reads as -2.
                        Int32 int32 = 0;
                        for (int index = 0; index < 4; index++)
                        {
                            int32 = int32 << 8;
                            int32 |= dataBuffer[index];
                        }
                        _Value = int32;
                    }
                    break;
                case "Float":
                    {
                        // Swaps into a new array rather than reversing in place, so the caller's
                        // buffer is unchanged. For example, 3F 80 00 00 reads as 1.0.
                        byte[] byteVal = new byte[4];
                        byteVal[0] = dataBuffer[3];
                        byteVal[1] = dataBuffer[2];
                        byteVal[2] = dataBuffer[1];
                        byteVal[3] = dataBuffer[0];

                        _Value = BitConverter.ToSingle(byteVal, 0);
                    }
                    break;
                case "Double":
                    {
                        // Reverses the whole array in place and reads its first eight bytes, so
                        // the buffer must be the 8-byte field.
                        Array.Reverse(dataBuffer);
                        _Value = BitConverter.ToDouble(dataBuffer, 0);
                    }
                    break;
                case "Packed":
                    {
                        // Reverses the six-bit packing: every three bytes give four characters, so
                        // 6 bytes give 6 * 4 / 3 = 8. _Length must be a multiple of 3 and the
                        // buffer at least _Length bytes long, or the inner loop reads past the
                        // end.
                        var packedAssetId = new Byte[_Length];
                        int totalChars = _Length * 4 / 3;
                        char[] unpackedAssetid = new char[totalChars];
                        Array.Copy(dataBuffer, 0, packedAssetId, 0, packedAssetId.Length);

                        int dstIdx = 0;
                        for (int srcIdx = 0; srcIdx < packedAssetId.Length; srcIdx += 3)
                        {
                            UInt32 temp = 0;
                            for (Int32 tempIdx = srcIdx; tempIdx < (srcIdx + 3); tempIdx++)
                            {
                                temp = temp << 8;
                                temp = temp | (UInt32)packedAssetId[tempIdx];
                            }
                            // Moves the 24 bits to the top of the word so that each pass takes
                            // bits 26-31 and then shifts the next character up.
                            temp = temp << 8;
                            for (Int32 idx = 0; idx < 4; idx++)
                            {
                                Byte temp1 = (Byte)((temp & 0xFC000000) >> 26);
                                // Codes 0x20-0x3F, the space, digits and punctuation, are kept as
                                // they are. Codes below 0x20 get 0x40 added, so 0x01 becomes 'A'
                                // and 0x00 becomes '@'. This restores the range Pack accepts. For
                                // example, 04 28 20 unpacks to "AB" followed by two spaces.
                                if ((temp1 & 0x20) == 0x20)
                                {
                                    temp1 = temp1;
                                }
                                else
                                {
                                    temp1 = (Byte)(temp1 | 0x40);
                                }
                                unpackedAssetid[dstIdx] = (char)temp1;
                                temp = temp << 6;
                                dstIdx++;
                            }
                        }
                        // TrimEnd with a null array removes trailing white space, which strips the
                        // 0x20 padding.
                        _Value = (new string(unpackedAssetid)).TrimEnd((char[])null);
                    }
                    break;
                case "String":
                    {
                        // Each byte is widened to a char with the same code, and spaces and NULs
                        // are trimmed from both ends, undoing Pack's zero padding.
                        char[] charArray = new char[dataBuffer.Length];

                        for (int i = 0; i < dataBuffer.Length; i++)
                        {
                            charArray[i] = (char)dataBuffer[i];
                        }

                        var value = new string(charArray);
                        _Value = value.Trim(new char[] { ' ', '\0' });
                    }
                    break;

                case "Date":
                    {
                        // Byte 0 is treated as the day, byte 1 as the month and byte 2 as the
                        // year, each passed through the formatter. A combination that is not a
                        // real date makes the DateTime constructor throw
                        // ArgumentOutOfRangeException.
                        var deviceDateTimeFormatter = new DeviceDateTimeFormatter();
                        var day = deviceDateTimeFormatter.DayFormatter(dataBuffer[0]);
                        var month = deviceDateTimeFormatter.MonthFormatter(dataBuffer[1]);
                        var year = deviceDateTimeFormatter.YearFormatter(dataBuffer[2]);

                        _Value = new DateTime(year, month, day);
                    }
                    break;
                case "Time":
                    {
                        // Only the time of day comes from the buffer; the year, month and day are
                        // today's.
                        var dateTime = DateTime.Now;
                        uint currentTime = dataBuffer[0];
                        // Folds every byte of the buffer, most significant first, so the buffer
                        // should be the 4-byte field. With more bytes, the early ones shift out of
                        // the uint.
                        for (int i = 1; i < dataBuffer.Length; i++)
                        {
                            currentTime = (currentTime << 8) | dataBuffer[i];
                        }
                        // Reverses the Pack scaling: 115200000 / 32000 = 3600 seconds, which gives
                        // 01:00:00. The value is unsigned, so times from 18:38:29 on read back too.
                        int totalSec = (int)(currentTime / 32000);

                        var timeInSeconds = totalSec;

                        // Pack writes at most 86399 seconds, which keeps hrs within 0-23 for the
                        // constructor below.
                        var hrs = timeInSeconds / 3600;
                        timeInSeconds = timeInSeconds % 3600;

                        var min = timeInSeconds / 60;
                        timeInSeconds = timeInSeconds % 60;

                        var sec = timeInSeconds;
                        // Negative parts are clamped to 0 so that the DateTime constructor does not
                        // throw.
                        if (hrs < 0)
                        {
                            hrs = 0;
                        }
                        if (min < 0)
                        {
                            min = 0;
                        }
                        if (sec < 0)
                        {
                            sec = 0;
                        }
                        _Value = new DateTime(dateTime.Year, dateTime.Month, dateTime.Day, hrs, min, sec);
                    }
                    break;
                case "TimeValue":
                    {
                        var dateTime = DateTime.Now;
                        // The four time bytes are read unsigned, so times from 18:39:11 on are
                        // not negative.
                        uint currentTime = dataBuffer[0];
                        // With an 8-byte field this folds bytes 0-3 big-endian, while bytes 4-7
                        // hold the date word.
                        for (int i = 1; i < dataBuffer.Length - 4; i++)
                        {
                            currentTime = (currentTime << 8) | dataBuffer[i];
                        }
                        // Dividing by 533 gives sixtieths of a second. 216000 sixtieths make an
                        // hour, 3600 a minute and 60 a second, and the remainder of 0-59 is passed
                        // as the millisecond argument. For example, 115128000 / 533 = 216000,
                        // which is 1 hour.
                        int totalSec = (int)(currentTime / 533);

                        var timeInSeconds = totalSec;

                        var hrs = timeInSeconds / 216000;
                        timeInSeconds = timeInSeconds % 216000;

                        var min = timeInSeconds / 3600;
                        timeInSeconds = timeInSeconds % 3600;

                        var sec = timeInSeconds / 60;
                        timeInSeconds = timeInSeconds % 60;

                        var milSec = timeInSeconds;
                        if (hrs < 0)
                        {
                            hrs = 0;
                        }
                        if (min < 0)
                        {
                            min = 0;
                        }
                        if (sec < 0)
                        {
                            sec = 0;
                        }
                        if (milSec < 0)
                        {
                            milSec = 0;
                        }

                        //Handling time for OPC-UA: It should be 1972 only and cannot be 1969 cause if year is 1969 .Net will end/crash with out of memory error
                        var dateBytes = new byte[] { dataBuffer[4], dataBuffer[5], dataBuffer[6], dataBuffer[7] };
                        ulong year = 0, month = 1, Day = 1;
                        // Read in host byte order, which matches Pack's BitConverter.GetBytes.
                        var timeToConvert = BitConverter.ToUInt32(dateBytes, 0);
                        // The masks pick bits 0-4 (31), bits 5-8 (480) and bits 9-15 (65024). For
                        // example, 26735 gives day 15, month 3 and year 1972 + 52 = 2024. A zero
                        // day or month makes the constructor throw.
                        Day = timeToConvert & 31;
                        month = (timeToConvert & 480) >> 5;
                        year = 1972 + ((timeToConvert & 65024) >> 9);
                        _Value = new DateTime((Int32)year, (Int32)month, (Int32)Day, hrs, min, sec, milSec);
                    }
                    break;

                case "HexDecimal":
                    {
                        // Produces upper-case hex pairs in reversed buffer order, as Pack writes
                        // them, with no separators; for bytes 02 01 the value is "0102".
                        Array.Reverse(dataBuffer);
                        // BitConverter.ToString gives upper-case pairs joined by dashes, such as
                        // "01-02", and the Replace removes the dashes.
                        var data = BitConverter.ToString(dataBuffer);
                        var unpackedValue = data.Replace("-", string.Empty);
                        _Value = unpackedValue;
                    }
                    break;
                default:
                    // Unlike Pack, which logs an unknown type and returns zeros, this exception
                    // reaches the caller.
                    throw new Exception("ProfibusParameter::UnPack:Case not found Invalid or uncompleted data type " + base.DataType);

            }
        }
    }
}
