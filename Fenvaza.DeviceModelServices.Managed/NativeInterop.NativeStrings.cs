using Fenvaza.DeviceModelServices.Managed;

internal unsafe partial class NativeInterop
{
    /// <summary>
    /// Reads a native wide string into a managed one.
    /// </summary>
    internal static string ToManagedString(std.ContainerState* nativeString) { return StringConversion.ToManagedString(nativeString); }
    /// <summary>
    /// Reads a native wide string into a managed one.
    /// </summary>
    internal static string convertNativeString(std.ContainerState* nativeString) { return StringConversion.ToManagedString(nativeString); }
    /// <summary>
    /// Reads a native wide string into a managed one.
    /// </summary>
    internal static string getManagedString(std.ContainerState* nativeString) { return StringConversion.ToManagedString(nativeString); }
    /// <summary>
    /// Reads a native wide string into a managed one.
    /// </summary>
    internal static string ConvertNativeStringToManaged(std.ContainerState* nativeString) { return StringConversion.ToManagedString(nativeString); }
    /// <summary>
    /// Sized delete: the size plays no part, the block goes to the plain delete.
    /// </summary>
    internal static void delete(void* pointer, uint size) { delete(pointer); }
    /// <summary>
    /// Assigns the length characters at _Ptr. They are moved in place while they fit the capacity;
    /// otherwise they go to a new heap block of capacity length | 7 and the old heap block, if
    /// any, is freed afterwards, so _Ptr may point into this string.
    /// </summary>
    internal static std.ContainerState* AssignWideString(std.ContainerState* state, char* _Ptr, uint length)
    {
        if (length <= state->_Myres)
        {
            MoveChars(state->c_str(), _Ptr, length);
        }
        else
        {
            uint capacity = length | 7;
            char* buffer = (char*)AllocateAligned(capacity + 1, 2, true);
            MoveChars(buffer, _Ptr, length);
            if (8 <= state->_Myres) FreeAligned(state->_Bx._Ptr, state->_Myres + 1, 2);
            state->_Bx._Ptr = buffer;
            state->_Myres = capacity;
        }
        SetStringLength(state, length);
        return state;
    }
}
