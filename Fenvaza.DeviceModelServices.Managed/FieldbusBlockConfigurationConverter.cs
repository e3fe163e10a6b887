namespace Fenvaza.DeviceModelServices.Managed
{
	/// <summary>
	/// Class to convert between unmanaged FieldbusBlockConfiguration
	/// and managed FieldbusBlockConfiguration.
	/// </summary>
	class FieldbusBlockConfigurationConverter
	{
		/// <summary>
		/// Private constructor to prevent instantiation. This class contains only
		/// static methods, so instantiation is not required.
		/// </summary>
		private FieldbusBlockConfigurationConverter() { }
}
}
