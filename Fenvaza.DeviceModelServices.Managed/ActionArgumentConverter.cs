namespace Fenvaza.DeviceModelServices.Managed
{
	/// <summary>
	/// This class converts managed ActionArgument class to unmanaged ActionArgument class.
	/// </summary>
	class ActionArgumentConverter
	{
		/// <summary>
		/// Private constructor to prevent instantiation. This class contains only
		/// static methods, so instantiation is not required.
		/// </summary>
		private ActionArgumentConverter() { }
}
}
