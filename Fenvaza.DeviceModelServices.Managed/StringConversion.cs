namespace Fenvaza.DeviceModelServices.Managed
{
    /// <summary>
    /// Turns the engine's native strings into managed ones.
    /// </summary>
    internal static unsafe class StringConversion
    {
        /// <summary>
        /// Copies the characters of a native wide string (std::wstring as NativeInterop lays it out) into
        /// a managed string.
        /// </summary>
        public static string ToManagedString(std.ContainerState* nativeString)
        {
            return new string(nativeString->c_str(), 0, nativeString->_Mysize);
        }
    }
}
