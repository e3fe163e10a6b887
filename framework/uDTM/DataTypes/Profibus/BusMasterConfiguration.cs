using System;
using uDTM.Common.Utilities;

namespace uDTM.DataTypes.Profibus
{
    /// <summary>
    /// The bus master configuration parameters (BMCP) of a PROFIBUS slave. Part 3 holds the
    /// configuration data: the identifier bytes of the modules in the slots.
    /// </summary>
    public class BusMasterConfiguration
    {
        /// <summary>
        /// The configuration data part.
        /// </summary>
        public BusMasterConfigurationPart3 Part3 { get; } = new BusMasterConfigurationPart3();

        /// <summary>
        /// Replaces the configuration data with the bytes of the given hex text. Returns false and
        /// keeps the data when the text is not hex.
        /// </summary>
        public bool SetData(string data)
        {
            try
            {
                Part3.CnfgData = HexConverter.ConvertToByteArray(data);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }

    /// <summary>
    /// Part 3 of the BMCP: the configuration data.
    /// </summary>
    public class BusMasterConfigurationPart3
    {
        /// <summary>
        /// The configuration bytes.
        /// </summary>
        public byte[] CnfgData { get; set; } = new byte[0];
    }
}
