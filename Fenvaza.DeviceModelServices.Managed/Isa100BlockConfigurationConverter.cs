namespace Fenvaza.DeviceModelServices.Managed
{
	/// <summary>
	/// Class to convert between unmanaged Isa100BlockConfiguration
	/// and managed Isa100BlockConfiguration.
	/// </summary>
	class Isa100BlockConfigurationConverter
	{
		/// <summary>
		/// Private constructor to prevent instantiation. This class contains only
		/// static methods, so instantiation is not required.
		/// </summary>
		private Isa100BlockConfigurationConverter() { }
}
}
