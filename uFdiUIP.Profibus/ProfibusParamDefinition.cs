namespace uFdiUIP.Profibus
{
    #region "Using Directives"

    using uFdiUIP.Core.Configuration;
    #endregion

    /// <summary>
    /// This class is used to get the parameter definition information
    /// from configuration file
    /// </summary>
    [System.Serializable]
    public class ProfibusParamDefinition : ConfigurationElement
    {
        #region "Private Data Attributes"

        /// <summary>
        /// Gets or sets Bitmask attribute
        /// </summary>
        private int _Bitmask = 0;

        /// <summary>
        /// Gets or Sets Shiftleft value attribute
        /// </summary>
        private int _ShiftLeft = 0;

        /// <summary>
        /// Gets or Sets Shiftright value attribute
        /// </summary>
        private int _ShiftRight = 0;

        /// <summary>
        /// Gets or Sets Position value attribute
        /// </summary>
        private int _Position = 0;

        /// <summary>
        /// Gets or Sets Bitposition value attribute
        /// </summary>
        private int _BitPosition = 0;

        /// <summary>
        /// Gets or sets processitemname attribute
        /// </summary>
        private string _ProcessItemName = string.Empty;

        /// <summary>
        /// Gets or Sets Priority attribute
        /// </summary>
        private string _Priority = string.Empty;

        #endregion"Private Data Atttributes"

        /// <summary>
        /// Gets or Sets Position value attribute .
        /// </summary>
        [ConfigXMLField("position")]
        public int Position
        {
            // Every bit-layout value defaults to 0 when its configuration attribute is absent, so
            // a missing mask or shift reads as 0.
            get { return _Position; }
            set { _Position = value; }
        }

        /// <summary>
        /// Gets or sets Bitmask attribute
        /// </summary>
        [ConfigXMLField("bitmask")]
        public int Bitmask
        {
            // The mask, shifts, position and bit position are only stored here; how they combine
            // is decided by the code that reads this definition.
            get { return _Bitmask; }
            set { _Bitmask = value; }
        }

        /// <summary>
        /// Gets Shiftleft value attribute
        /// </summary>
        [ConfigXMLField("shiftLeft")]
        public int ShiftLeft
        {
            get { return _ShiftLeft; }
            set { _ShiftLeft = value; }
        }

        /// <summary>
        /// Gets Shiftright value attribute
        /// </summary>
        [ConfigXMLField("shiftRight")]
        public int ShiftRight
        {
            get { return _ShiftRight; }
            set { _ShiftRight = value; }
        }

        /// <summary>
        /// Gets Bitposition value attribute
        /// </summary>
        [ConfigXMLField("bitPosition")]
        public int BitPosition
        {
            get { return _BitPosition; }
            set { _BitPosition = value; }
        }

        /// <summary>
        /// Gets ProcessItemName attribute
        /// </summary>
        [ConfigXMLField("processItemName")]
        public string ProcessItemName
        {
            // The process item name defaults to empty when not configured.
            get { return _ProcessItemName; }
            set { _ProcessItemName = value; }
        }

        /// <summary>
        /// Gets Priority attribute
        /// </summary>
        [ConfigXMLField("priority")]
        public string Priority
        {
            // Priority is kept as a string, so any ordering by it depends on how the reader
            // converts it; it defaults to empty.
            get { return _Priority; }
            set { _Priority = value; }
        }
    }
}
