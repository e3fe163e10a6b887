namespace uDTMBase.Common
{
    /// <summary>
    /// One entry of the state a frame keeps for a DTM: a key and its text.
    /// </summary>
    public class PersistantStorage
    {
        /// <summary>
        /// The entry's key.
        /// </summary>
        public string Key { get; set; }

        /// <summary>
        /// The entry's text.
        /// </summary>
        public string Value { get; set; }
    }
}
