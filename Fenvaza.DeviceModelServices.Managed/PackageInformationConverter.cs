namespace Fenvaza.DeviceModelServices.Managed
{
	/// <summary>
	/// Class to convert between unmanaged package information
	/// and managed package information.
	/// </summary>
	class PackageInformationConverter
	{
		/// <summary>
		/// Private constructor to prevent instantiation. This class contains only
		/// static methods, so instantiation is not required.
		/// </summary>
		private PackageInformationConverter() { }
	}
}
