namespace uFdiUIP.Profibus
{

    #region "Using Directives"

    using uFdiUIP.Core.Configuration;
    #endregion

    /// <summary>
    /// Profibus command configuration information
    /// </summary>
    [System.Serializable]
    public class ProfibusCommandDefinition : ConfigurationElement
    {
        #region "Protected Data Members"

        /// <summary>
        /// Slot ID
        /// </summary>
        protected byte _Slot = 0;

        /// <summary>
        /// Index value
        /// </summary>
        protected byte _Index = 0;

        /// <summary>
        /// Attribute for Operation type (Read/Write)
        /// </summary>
        private string _Operation = string.Empty;

        #endregion

        /// <summary>
        /// Profibus Slot ID
        /// </summary>
        [ConfigXMLField("slot")]
        public byte Slot
        {
            // Slot and index default to 0 when the configuration omits them; as bytes they hold
            // only 0 to 255.
            get { return _Slot;}
            set { _Slot = value;}
        }

        /// <summary>
        /// Profibus Index ID
        /// </summary>
        [ConfigXMLField("index")]
        public byte Index
        {
            get { return _Index; }
            set { _Index = value; }
        }


        /// <summary>
        /// Type of the operation read or write or readwrite
        /// </summary>
        [ConfigXMLField("operation")]
        public string Operation
        {
            // Holds the raw configuration text for the operation type, defaulting to empty when
            // the attribute is missing.
            get { return _Operation; }
            set { _Operation = value; }
        }
    }
}
