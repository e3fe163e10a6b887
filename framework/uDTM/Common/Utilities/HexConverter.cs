using System;

namespace uDTM.Common.Utilities
{
    /// <summary>
    /// Converts hexadecimal text to bytes.
    /// </summary>
    public static class HexConverter
    {
        /// <summary>
        /// Converts hexadecimal text ("0A1B", with or without spaces or dashes) to its bytes.
        /// </summary>
        public static byte[] ConvertToByteArray(string hex)
        {
            string digits = hex.Replace(" ", string.Empty).Replace("-", string.Empty);
            byte[] bytes = new byte[digits.Length / 2];
            for (int index = 0; index < bytes.Length; index++)
            {
                bytes[index] = Convert.ToByte(digits.Substring(index * 2, 2), 16);
            }
            return bytes;
        }
    }
}
