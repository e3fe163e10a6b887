namespace uDTMBase.Common
{
    /// <summary>
    /// What a DTM knows about itself and its device type.
    /// </summary>
    public partial class DtmInfo
    {
        /// <summary>
        /// The DTM's name.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// The device type (PROFIBUS ident number) the DTM serves.
        /// </summary>
        public int DeviceTypeID { get; set; }
    }
}
