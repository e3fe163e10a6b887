/*
 * Translates native device-model values into managed ones and back, and manages a native growable
 * array of 28-byte ActionArgument elements. The enum and error converters are switches and type
 * tests. Enum values outside their listed cases throw ArgumentException, and errors and exceptions
 * are rebuilt from values fetched through the native accessor calls. The array is three 4-byte
 * fields at one address: start, finish and capacity end. The view helpers expose these fields by
 * offset, and the counting helpers divide their byte distances by 28 to get element counts.
 * EmplaceArgument appends at finish and calls bzr when no slot is free, the destroy helpers walk
 * ranges element by element, and the allocation helpers pair AllocateAligned with FreeAligned.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

unsafe partial class NativeInterop
{
    /// <summary>
    /// Maps each listed external variable type to the managed member of the same name, one arm per
    /// member. Any other value, such as an undefined integer cast to the enum, reaches the discard
    /// arm and throws ArgumentException. A member added to either enum needs a matching arm here
    /// and in ToExternalVariableType, or that value throws.
    /// </summary>
    internal static Fenvaza.DeviceModelServices.Managed.EDDVariableType ToManagedDataType(Fenvaza.DeviceModelServices.Datatypes.External.EDDVariableType.Type eddVariableType) => eddVariableType switch
    {
        Fenvaza.DeviceModelServices.Datatypes.External.EDDVariableType.Type.EDD_VT_UNUSED => Fenvaza.DeviceModelServices.Managed.EDDVariableType.EDD_VT_UNUSED,
        Fenvaza.DeviceModelServices.Datatypes.External.EDDVariableType.Type.EDD_VT_INTEGER => Fenvaza.DeviceModelServices.Managed.EDDVariableType.EDD_VT_INTEGER,
        Fenvaza.DeviceModelServices.Datatypes.External.EDDVariableType.Type.EDD_VT_UNSIGNED => Fenvaza.DeviceModelServices.Managed.EDDVariableType.EDD_VT_UNSIGNED,
        Fenvaza.DeviceModelServices.Datatypes.External.EDDVariableType.Type.EDD_VT_FLOAT => Fenvaza.DeviceModelServices.Managed.EDDVariableType.EDD_VT_FLOAT,
        Fenvaza.DeviceModelServices.Datatypes.External.EDDVariableType.Type.EDD_VT_DOUBLE => Fenvaza.DeviceModelServices.Managed.EDDVariableType.EDD_VT_DOUBLE,
        Fenvaza.DeviceModelServices.Datatypes.External.EDDVariableType.Type.EDD_VT_ENUMERATED => Fenvaza.DeviceModelServices.Managed.EDDVariableType.EDD_VT_ENUMERATED,
        Fenvaza.DeviceModelServices.Datatypes.External.EDDVariableType.Type.EDD_VT_BIT_ENUMERATED => Fenvaza.DeviceModelServices.Managed.EDDVariableType.EDD_VT_BIT_ENUMERATED,
        Fenvaza.DeviceModelServices.Datatypes.External.EDDVariableType.Type.EDD_VT_INDEX => Fenvaza.DeviceModelServices.Managed.EDDVariableType.EDD_VT_INDEX,
        Fenvaza.DeviceModelServices.Datatypes.External.EDDVariableType.Type.EDD_VT_ASCII => Fenvaza.DeviceModelServices.Managed.EDDVariableType.EDD_VT_ASCII,
        Fenvaza.DeviceModelServices.Datatypes.External.EDDVariableType.Type.EDD_VT_PACKED_ASCII => Fenvaza.DeviceModelServices.Managed.EDDVariableType.EDD_VT_PACKED_ASCII,
        Fenvaza.DeviceModelServices.Datatypes.External.EDDVariableType.Type.EDD_VT_PASSWORD => Fenvaza.DeviceModelServices.Managed.EDDVariableType.EDD_VT_PASSWORD,
        Fenvaza.DeviceModelServices.Datatypes.External.EDDVariableType.Type.EDD_VT_BITSTRING => Fenvaza.DeviceModelServices.Managed.EDDVariableType.EDD_VT_BITSTRING,
        Fenvaza.DeviceModelServices.Datatypes.External.EDDVariableType.Type.EDD_VT_EDD_DATE => Fenvaza.DeviceModelServices.Managed.EDDVariableType.EDD_VT_EDD_DATE,
        Fenvaza.DeviceModelServices.Datatypes.External.EDDVariableType.Type.EDD_VT_TIME => Fenvaza.DeviceModelServices.Managed.EDDVariableType.EDD_VT_TIME,
        Fenvaza.DeviceModelServices.Datatypes.External.EDDVariableType.Type.EDD_VT_DATE_AND_TIME => Fenvaza.DeviceModelServices.Managed.EDDVariableType.EDD_VT_DATE_AND_TIME,
        Fenvaza.DeviceModelServices.Datatypes.External.EDDVariableType.Type.EDD_VT_DURATION => Fenvaza.DeviceModelServices.Managed.EDDVariableType.EDD_VT_DURATION,
        Fenvaza.DeviceModelServices.Datatypes.External.EDDVariableType.Type.EDD_VT_EUC => Fenvaza.DeviceModelServices.Managed.EDDVariableType.EDD_VT_EUC,
        Fenvaza.DeviceModelServices.Datatypes.External.EDDVariableType.Type.EDD_VT_OCTETSTRING => Fenvaza.DeviceModelServices.Managed.EDDVariableType.EDD_VT_OCTETSTRING,
        Fenvaza.DeviceModelServices.Datatypes.External.EDDVariableType.Type.EDD_VT_VISIBLESTRING => Fenvaza.DeviceModelServices.Managed.EDDVariableType.EDD_VT_VISIBLESTRING,
        Fenvaza.DeviceModelServices.Datatypes.External.EDDVariableType.Type.EDD_VT_TIME_VALUE => Fenvaza.DeviceModelServices.Managed.EDDVariableType.EDD_VT_TIME_VALUE,
        Fenvaza.DeviceModelServices.Datatypes.External.EDDVariableType.Type.EDD_VT_OBJECT_REFERENCE => Fenvaza.DeviceModelServices.Managed.EDDVariableType.EDD_VT_OBJECT_REFERENCE,
        Fenvaza.DeviceModelServices.Datatypes.External.EDDVariableType.Type.EDD_VT_BOOLEAN => Fenvaza.DeviceModelServices.Managed.EDDVariableType.EDD_VT_BOOLEAN,
        Fenvaza.DeviceModelServices.Datatypes.External.EDDVariableType.Type.EDD_VT_EMPTY => Fenvaza.DeviceModelServices.Managed.EDDVariableType.EDD_VT_EMPTY,
        _ => throw new ArgumentException("Invalid EDDVariabableType"),
    }
    ;
    /// <summary>
    /// Overload chosen by argument type. It translates the communication data type enum case by
    /// case to the same-named managed member, so external OCTET and VISIBLE map to managed OCTET
    /// and VISIBLE, not to the longer names the variable-type enum uses. Unlisted values throw
    /// ArgumentException.
    /// </summary>
    internal static Fenvaza.DeviceModelServices.Managed.Communication.EddDataTypeEnum ToManagedDataType(Fenvaza.DeviceModelServices.Datatypes.External.Communication.EddDataTypeEnum.Type eddDataType) => eddDataType switch
    {
        Fenvaza.DeviceModelServices.Datatypes.External.Communication.EddDataTypeEnum.Type.BOOLEAN => Fenvaza.DeviceModelServices.Managed.Communication.EddDataTypeEnum.BOOLEAN,
        Fenvaza.DeviceModelServices.Datatypes.External.Communication.EddDataTypeEnum.Type.DOUBLE => Fenvaza.DeviceModelServices.Managed.Communication.EddDataTypeEnum.DOUBLE,
        Fenvaza.DeviceModelServices.Datatypes.External.Communication.EddDataTypeEnum.Type.FLOAT => Fenvaza.DeviceModelServices.Managed.Communication.EddDataTypeEnum.FLOAT,
        Fenvaza.DeviceModelServices.Datatypes.External.Communication.EddDataTypeEnum.Type.INTEGER => Fenvaza.DeviceModelServices.Managed.Communication.EddDataTypeEnum.INTEGER,
        Fenvaza.DeviceModelServices.Datatypes.External.Communication.EddDataTypeEnum.Type.UNSIGNED_INTEGER => Fenvaza.DeviceModelServices.Managed.Communication.EddDataTypeEnum.UNSIGNED_INTEGER,
        Fenvaza.DeviceModelServices.Datatypes.External.Communication.EddDataTypeEnum.Type.DATE => Fenvaza.DeviceModelServices.Managed.Communication.EddDataTypeEnum.DATE,
        Fenvaza.DeviceModelServices.Datatypes.External.Communication.EddDataTypeEnum.Type.DATE_AND_TIME => Fenvaza.DeviceModelServices.Managed.Communication.EddDataTypeEnum.DATE_AND_TIME,
        Fenvaza.DeviceModelServices.Datatypes.External.Communication.EddDataTypeEnum.Type.DURATION => Fenvaza.DeviceModelServices.Managed.Communication.EddDataTypeEnum.DURATION,
        Fenvaza.DeviceModelServices.Datatypes.External.Communication.EddDataTypeEnum.Type.TIME => Fenvaza.DeviceModelServices.Managed.Communication.EddDataTypeEnum.TIME,
        Fenvaza.DeviceModelServices.Datatypes.External.Communication.EddDataTypeEnum.Type.TIME_VALUE => Fenvaza.DeviceModelServices.Managed.Communication.EddDataTypeEnum.TIME_VALUE,
        Fenvaza.DeviceModelServices.Datatypes.External.Communication.EddDataTypeEnum.Type.BIT_ENUMERATED => Fenvaza.DeviceModelServices.Managed.Communication.EddDataTypeEnum.BIT_ENUMERATED,
        Fenvaza.DeviceModelServices.Datatypes.External.Communication.EddDataTypeEnum.Type.ENUMERATED => Fenvaza.DeviceModelServices.Managed.Communication.EddDataTypeEnum.ENUMERATED,
        Fenvaza.DeviceModelServices.Datatypes.External.Communication.EddDataTypeEnum.Type.ASCII => Fenvaza.DeviceModelServices.Managed.Communication.EddDataTypeEnum.ASCII,
        Fenvaza.DeviceModelServices.Datatypes.External.Communication.EddDataTypeEnum.Type.BITSTRING => Fenvaza.DeviceModelServices.Managed.Communication.EddDataTypeEnum.BITSTRING,
        Fenvaza.DeviceModelServices.Datatypes.External.Communication.EddDataTypeEnum.Type.EUC => Fenvaza.DeviceModelServices.Managed.Communication.EddDataTypeEnum.EUC,
        Fenvaza.DeviceModelServices.Datatypes.External.Communication.EddDataTypeEnum.Type.OCTET => Fenvaza.DeviceModelServices.Managed.Communication.EddDataTypeEnum.OCTET,
        Fenvaza.DeviceModelServices.Datatypes.External.Communication.EddDataTypeEnum.Type.PACKED_ASCII => Fenvaza.DeviceModelServices.Managed.Communication.EddDataTypeEnum.PACKED_ASCII,
        Fenvaza.DeviceModelServices.Datatypes.External.Communication.EddDataTypeEnum.Type.PASSWORD => Fenvaza.DeviceModelServices.Managed.Communication.EddDataTypeEnum.PASSWORD,
        Fenvaza.DeviceModelServices.Datatypes.External.Communication.EddDataTypeEnum.Type.VISIBLE => Fenvaza.DeviceModelServices.Managed.Communication.EddDataTypeEnum.VISIBLE,
        _ => throw new ArgumentException("EddDataTypeEnum"),
    }
    ;
    /// <summary>
    /// Inverse of the first ToManagedDataType: for every member listed in both switches, converting
    /// to managed and back returns the starting value. Unlisted managed values throw
    /// ArgumentException.
    /// </summary>
    internal static Fenvaza.DeviceModelServices.Datatypes.External.EDDVariableType.Type ToExternalVariableType(Fenvaza.DeviceModelServices.Managed.EDDVariableType eddVariableType) => eddVariableType switch
    {
        Fenvaza.DeviceModelServices.Managed.EDDVariableType.EDD_VT_UNUSED => Fenvaza.DeviceModelServices.Datatypes.External.EDDVariableType.Type.EDD_VT_UNUSED,
        Fenvaza.DeviceModelServices.Managed.EDDVariableType.EDD_VT_INTEGER => Fenvaza.DeviceModelServices.Datatypes.External.EDDVariableType.Type.EDD_VT_INTEGER,
        Fenvaza.DeviceModelServices.Managed.EDDVariableType.EDD_VT_UNSIGNED => Fenvaza.DeviceModelServices.Datatypes.External.EDDVariableType.Type.EDD_VT_UNSIGNED,
        Fenvaza.DeviceModelServices.Managed.EDDVariableType.EDD_VT_FLOAT => Fenvaza.DeviceModelServices.Datatypes.External.EDDVariableType.Type.EDD_VT_FLOAT,
        Fenvaza.DeviceModelServices.Managed.EDDVariableType.EDD_VT_DOUBLE => Fenvaza.DeviceModelServices.Datatypes.External.EDDVariableType.Type.EDD_VT_DOUBLE,
        Fenvaza.DeviceModelServices.Managed.EDDVariableType.EDD_VT_ENUMERATED => Fenvaza.DeviceModelServices.Datatypes.External.EDDVariableType.Type.EDD_VT_ENUMERATED,
        Fenvaza.DeviceModelServices.Managed.EDDVariableType.EDD_VT_BIT_ENUMERATED => Fenvaza.DeviceModelServices.Datatypes.External.EDDVariableType.Type.EDD_VT_BIT_ENUMERATED,
        Fenvaza.DeviceModelServices.Managed.EDDVariableType.EDD_VT_INDEX => Fenvaza.DeviceModelServices.Datatypes.External.EDDVariableType.Type.EDD_VT_INDEX,
        Fenvaza.DeviceModelServices.Managed.EDDVariableType.EDD_VT_ASCII => Fenvaza.DeviceModelServices.Datatypes.External.EDDVariableType.Type.EDD_VT_ASCII,
        Fenvaza.DeviceModelServices.Managed.EDDVariableType.EDD_VT_PACKED_ASCII => Fenvaza.DeviceModelServices.Datatypes.External.EDDVariableType.Type.EDD_VT_PACKED_ASCII,
        Fenvaza.DeviceModelServices.Managed.EDDVariableType.EDD_VT_PASSWORD => Fenvaza.DeviceModelServices.Datatypes.External.EDDVariableType.Type.EDD_VT_PASSWORD,
        Fenvaza.DeviceModelServices.Managed.EDDVariableType.EDD_VT_BITSTRING => Fenvaza.DeviceModelServices.Datatypes.External.EDDVariableType.Type.EDD_VT_BITSTRING,
        Fenvaza.DeviceModelServices.Managed.EDDVariableType.EDD_VT_EDD_DATE => Fenvaza.DeviceModelServices.Datatypes.External.EDDVariableType.Type.EDD_VT_EDD_DATE,
        Fenvaza.DeviceModelServices.Managed.EDDVariableType.EDD_VT_TIME => Fenvaza.DeviceModelServices.Datatypes.External.EDDVariableType.Type.EDD_VT_TIME,
        Fenvaza.DeviceModelServices.Managed.EDDVariableType.EDD_VT_DATE_AND_TIME => Fenvaza.DeviceModelServices.Datatypes.External.EDDVariableType.Type.EDD_VT_DATE_AND_TIME,
        Fenvaza.DeviceModelServices.Managed.EDDVariableType.EDD_VT_DURATION => Fenvaza.DeviceModelServices.Datatypes.External.EDDVariableType.Type.EDD_VT_DURATION,
        Fenvaza.DeviceModelServices.Managed.EDDVariableType.EDD_VT_EUC => Fenvaza.DeviceModelServices.Datatypes.External.EDDVariableType.Type.EDD_VT_EUC,
        Fenvaza.DeviceModelServices.Managed.EDDVariableType.EDD_VT_OCTETSTRING => Fenvaza.DeviceModelServices.Datatypes.External.EDDVariableType.Type.EDD_VT_OCTETSTRING,
        Fenvaza.DeviceModelServices.Managed.EDDVariableType.EDD_VT_VISIBLESTRING => Fenvaza.DeviceModelServices.Datatypes.External.EDDVariableType.Type.EDD_VT_VISIBLESTRING,
        Fenvaza.DeviceModelServices.Managed.EDDVariableType.EDD_VT_TIME_VALUE => Fenvaza.DeviceModelServices.Datatypes.External.EDDVariableType.Type.EDD_VT_TIME_VALUE,
        Fenvaza.DeviceModelServices.Managed.EDDVariableType.EDD_VT_OBJECT_REFERENCE => Fenvaza.DeviceModelServices.Datatypes.External.EDDVariableType.Type.EDD_VT_OBJECT_REFERENCE,
        Fenvaza.DeviceModelServices.Managed.EDDVariableType.EDD_VT_BOOLEAN => Fenvaza.DeviceModelServices.Datatypes.External.EDDVariableType.Type.EDD_VT_BOOLEAN,
        Fenvaza.DeviceModelServices.Managed.EDDVariableType.EDD_VT_EMPTY => Fenvaza.DeviceModelServices.Datatypes.External.EDDVariableType.Type.EDD_VT_EMPTY,
        _ => throw new ArgumentException("Invalid EDDVariableType"),
    }
    ;
    /// <summary>
    /// Builds the managed edit context from the value fwd reads from the native record. The context
    /// type comes from the boolean fwe returns: true gives EDIT_CONTEXT__BACKGROUND and false gives
    /// EDIT_CONTEXT__FOREGROUND.
    /// </summary>
    internal static Fenvaza.DeviceModelServices.Managed.EditContext ToManagedEditContext(Fenvaza.DeviceModelServices.Datatypes.External.EditContext* editContextToConvert) => new Fenvaza.DeviceModelServices.Managed.EditContext(fwd(editContextToConvert), fwe(editContextToConvert) ? Fenvaza.DeviceModelServices.Managed.EditContextType.EDIT_CONTEXT__BACKGROUND : Fenvaza.DeviceModelServices.Managed.EditContextType.EDIT_CONTEXT__FOREGROUND);
    /// <summary>
    /// The message is fwp's result passed through ToManagedString. The status code is the 32-bit
    /// int at the address fwk returns, cast to the external StatusCode enum before
    /// ToManagedStatusCode translates it. The next two methods repeat these steps and differ only
    /// in the error subclass they construct.
    /// </summary>
    internal static Fenvaza.DeviceModelServices.Managed.Errors.Error ToManagedError(Fenvaza.DeviceModelServices.Errors.Error* error) => new Fenvaza.DeviceModelServices.Managed.Errors.Error(ToManagedString(fwp(error)), ToManagedStatusCode((Fenvaza.DeviceModelServices.Datatypes.External.StatusCode.Type)(*(int*)(fwk(error)))));
    /// <summary>
    /// Same extraction as ToManagedError; the declared return type is the base Error, but the
    /// instance is an UnknownEditContextError, so a type test on the result can single it out.
    /// </summary>
    internal static Fenvaza.DeviceModelServices.Managed.Errors.Error ToManagedUnknownEditContextError(Fenvaza.DeviceModelServices.Errors.Error* error) => new Fenvaza.DeviceModelServices.Managed.Errors.UnknownEditContextError(ToManagedString(fwp(error)), ToManagedStatusCode((Fenvaza.DeviceModelServices.Datatypes.External.StatusCode.Type)(*(int*)(fwk(error)))));
    /// <summary>
    /// Same extraction again, producing a ConfigurationFailedError instance behind the base Error
    /// return type.
    /// </summary>
    internal static Fenvaza.DeviceModelServices.Managed.Errors.Error ToManagedConfigurationFailedError(Fenvaza.DeviceModelServices.Errors.Error* error) => new Fenvaza.DeviceModelServices.Managed.Errors.ConfigurationFailedError(ToManagedString(fwp(error)), ToManagedStatusCode((Fenvaza.DeviceModelServices.Datatypes.External.StatusCode.Type)(*(int*)(fwk(error)))));

    /// <summary>
    /// Picks the native conversion by the runtime type of the managed error:
    /// BuiltinDialogAbortedError goes to bze, InvalidSubscriptionIdError to bzf, and any other
    /// error, including the base type, to bzg. The tests run in that order, so an instance that
    /// matches the first test never reaches the second.
    /// </summary>
    internal static Fenvaza.DeviceModelServices.Errors.Error* ToNativeError(Fenvaza.DeviceModelServices.Managed.Errors.Error error) => error is Fenvaza.DeviceModelServices.Managed.Errors.BuiltinDialogAbortedError ? bze(error) : error is Fenvaza.DeviceModelServices.Managed.Errors.InvalidSubscriptionIdError ? bzf(error) : bzg(error);
    /// <summary>
    /// MarshalAs U1 returns a one-byte boolean to native callers; the value is true only when the
    /// runtime type is BuiltinDialogAbortedError or derives from it.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsBuiltinDialogAbortedError(Fenvaza.DeviceModelServices.Managed.Errors.Error error) => error is Fenvaza.DeviceModelServices.Managed.Errors.BuiltinDialogAbortedError;
    /// <summary>
    /// Same one-byte boolean, true only for InvalidSubscriptionIdError or a type derived from it.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsInvalidSubscriptionIdError(Fenvaza.DeviceModelServices.Managed.Errors.Error error) => error is Fenvaza.DeviceModelServices.Managed.Errors.InvalidSubscriptionIdError;
    /// <summary>
    /// Each storage field is read as a 4-byte int: offset 0 holds the start of the element block,
    /// offset 4 the finish (one past the last used element), and offset 8 the end of the allocated
    /// block. This getter returns the address of the finish field, not its value.
    /// </summary>
    internal static Fenvaza.DeviceModelServices.Datatypes.External.ActionArgument** GetFinishPointerView(ArgumentStorageView* a) => (Fenvaza.DeviceModelServices.Datatypes.External.ActionArgument**)((IntPtr)a + 4);
    /// <summary>
    /// The start field sits at offset 0, so the storage address itself is the field address.
    /// </summary>
    internal static Fenvaza.DeviceModelServices.Datatypes.External.ActionArgument** GetStartPointerView(ArgumentStorageView* a) => (Fenvaza.DeviceModelServices.Datatypes.External.ActionArgument**)a;
    /// <summary>
    /// The iterator and allocator views reinterpret the same address with no offset; nothing is
    /// copied or read.
    /// </summary>
    internal static ArgumentIterator* AsArgumentIteratorView(ArgumentStorageView* a) => (ArgumentIterator*)a;
    internal static ArgumentAllocator* AsAllocatorView(ArgumentStorageView* a) => (ArgumentAllocator*)a;
    /// <summary>
    /// Address of the capacity-end field at offset 8; GetCapacityPointer computes the same address,
    /// so both must change together if the layout changes.
    /// </summary>
    internal static Fenvaza.DeviceModelServices.Datatypes.External.ActionArgument** GetCapacityPointerView(ArgumentStorageView* a) => (Fenvaza.DeviceModelServices.Datatypes.External.ActionArgument**)((IntPtr)a + 8);
    /// <summary>
    /// Appends one element built from _Val at the finish position, calling bzr first when no free
    /// slot remains. Because that call can change where the elements live, a source that lies
    /// inside this storage is remembered by index and re-derived afterwards.
    /// </summary>
    internal static void EmplaceArgument(ArgumentStorage* a, Fenvaza.DeviceModelServices.Datatypes.External.ActionArgument* _Val)
    {
        Fenvaza.DeviceModelServices.Datatypes.External.ActionArgument* _Source = _Val;
        // Snapshot of finish, used for both the in-range test and the full test. The destination
        // is read again later because bzr may change the fields.
        int _Last = *(int*)((IntPtr)a + 4);
        // Unsigned test for start <= _Val < finish, the same rule as IsPointerInRange. Example:
        // start 0x1000 holding two elements gives finish 0x1038; _Val 0x101C passes, and 0x1038
        // does not.
        if ((uint)_Val < (uint)_Last && !((uint)(*(int*)a) > (uint)_Val))
        {
            // The byte offset divided by the 28-byte element size gives the index; in the example
            // 0x1C is 28 bytes, so the index is 1.
            int _Index = (int)(((byte*)_Val - (byte*)(*(int*)a)) / 28);
            // Finish equal to capacity end means no free slot remains, so bzr is called with 1
            // before anything is constructed.
            if (_Last == *(int*)((IntPtr)a + 8))
            {
                bzr(a, 1u);
            }
            // Rebuilds the source from the start value read after bzr. If the elements now begin
            // at 0x2000, index 1 gives 0x201C, whereas the pointer taken before the call would
            // still refer to 0x101C.
            _Source = (Fenvaza.DeviceModelServices.Datatypes.External.ActionArgument*)(_Index * 28 + *(int*)a);
        }
        else if (_Last == *(int*)((IntPtr)a + 8))
        {
            // A source outside the storage does not depend on where the elements live, so only the
            // full check is needed on this path.
            bzr(a, 1u);
        }
        // The destination is the current finish, read fresh so it reflects any change made by bzr.
        Fenvaza.DeviceModelServices.Datatypes.External.ActionArgument* _Dest = (Fenvaza.DeviceModelServices.Datatypes.External.ActionArgument*)(*(int*)((IntPtr)a + 4));
        // A null finish skips construction, but the finish still advances by 28 below.
        if (_Dest != null)
        {
            // If fwq throws, _Dest is passed to delete and the exception is rethrown. The finish
            // increment below is then skipped, so the used count does not change.
            try { fwq(_Dest, _Source); } catch { delete((void*)_Dest, (void*)_Dest); throw; }
        }
        *(int*)((IntPtr)a + 4) = *(int*)((IntPtr)a + 4) + 28;
    }
    /// <summary>
    /// Sets start, finish and capacity end to zero and frees nothing, so any block the fields
    /// pointed to is no longer reachable through this storage. With all fields zero, CountUsed,
    /// CountRemaining and CountCapacity each return 0.
    /// </summary>
    internal static ArgumentStorage* ResetArgumentStorage(ArgumentStorage* a)
    {
        // AsAllocatorIdentity returns its argument with no side effect, so InitializeIterator does
        // all the work. The call order here and in ResetArgumentStorageView makes no difference.
        AsAllocatorIdentity((ArgumentAllocator*)a);
        InitializeIterator((ArgumentIterator*)a);
        return a;
    }
    /// <summary>
    /// Duplicates GetCapacityPointerView, and GetFinishPointer and GetStartPointer below duplicate
    /// their View counterparts in the same way.
    /// </summary>
    internal static Fenvaza.DeviceModelServices.Datatypes.External.ActionArgument** GetCapacityPointer(ArgumentStorageView* a) => (Fenvaza.DeviceModelServices.Datatypes.External.ActionArgument**)((IntPtr)a + 8);
    internal static Fenvaza.DeviceModelServices.Datatypes.External.ActionArgument** GetFinishPointer(ArgumentStorageView* a) => (Fenvaza.DeviceModelServices.Datatypes.External.ActionArgument**)((IntPtr)a + 4);
    internal static Fenvaza.DeviceModelServices.Datatypes.External.ActionArgument** GetStartPointer(ArgumentStorageView* a) => (Fenvaza.DeviceModelServices.Datatypes.External.ActionArgument**)a;
    internal static ArgumentAllocator* AsAllocatorRef(ArgumentStorageView* a) => (ArgumentAllocator*)a;
    /// <summary>
    /// The same zeroing as ResetArgumentStorage, applied through the view type.
    /// </summary>
    internal static ArgumentStorageView* ResetArgumentStorageView(ArgumentStorageView* a)
    {
        InitializeIterator((ArgumentIterator*)a);
        AsAllocatorIdentity((ArgumentAllocator*)a);
        return a;
    }
    /// <summary>
    /// Takes the storage and two element pointers and does nothing with any of them.
    /// </summary>
    internal static void NoOpArgumentHook(ArgumentStorage* a, Fenvaza.DeviceModelServices.Datatypes.External.ActionArgument* A_0, Fenvaza.DeviceModelServices.Datatypes.External.ActionArgument* A_1) { }
    /// <summary>
    /// True when start &lt;= _Ptr &lt; finish under unsigned 32-bit comparison. A pointer equal to
    /// finish is out of range, and so is any pointer while the storage is zeroed, because start and
    /// finish are then both 0.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsPointerInRange(ArgumentStorage* a, Fenvaza.DeviceModelServices.Datatypes.External.ActionArgument* _Ptr) => !((uint)_Ptr >= (uint)(*(int*)((IntPtr)a + 4))) && !((uint)(*(int*)a) > (uint)_Ptr);
    internal static ArgumentAllocator* AsAllocatorBaseRef(ArgumentAllocatorBase* a) => (ArgumentAllocator*)a;
    internal static ArgumentIterator* AsArgumentIterator(ArgumentStorageView* a) => (ArgumentIterator*)a;
    /// <summary>
    /// Returns the element count to grow to: the current capacity plus half of it, but never less
    /// than _Count. Example: capacity 10 gives half 5 and a new capacity of 15, so a request for 11
    /// yields 15 and a request for 20 yields 20. Capacity 0 gives 0, so the request itself is
    /// returned.
    /// </summary>
    internal static uint GrowCapacity(ArgumentStorage* a, uint _Count)
    {
        // Capacity in elements, computed from the byte distance between start and capacity end.
        uint _Cap = (uint)((*(int*)((IntPtr)a + 8) - *(int*)a) / 28);
        uint _Half = _Cap >> 1;
        // When adding half would pass GetMaxSize, the growth term becomes 0 and the result falls
        // back to _Count alone. Subtracting _Half from the maximum, rather than adding it to _Cap,
        // keeps the comparison from wrapping in unsigned arithmetic.
        uint _New_cap = GetMaxSize(a) - _Half < _Cap ? 0u : _Half + _Cap;
        return _New_cap >= _Count ? _New_cap : _Count;
    }
    /// <summary>
    /// The element-count limit GrowCapacity checks against. GetMaxSizeForAllocator,
    /// GetMaxSizeForBuffer and GetMaxAllocationSize return the same constant.
    /// </summary>
    internal static uint GetMaxSize(ArgumentStorage* a) => 153391689;
    /// <summary>
    /// Used elements are (finish - start) / 28; with start 0x1000 and finish 0x1038, that is 56 /
    /// 28 = 2.
    /// </summary>
    internal static uint CountUsed(ArgumentStorage* a) => (uint)((*(int*)((IntPtr)a + 4) - *(int*)a) / 28);
    /// <summary>
    /// Free slots are (capacity end - finish) / 28; a result of zero means the next EmplaceArgument
    /// calls bzr first.
    /// </summary>
    internal static uint CountRemaining(ArgumentStorage* a) => (uint)((*(int*)((IntPtr)a + 8) - *(int*)((IntPtr)a + 4)) / 28);
    internal static ArgumentIterator* AsIteratorBase(ArgumentAllocatorBase* a) => (ArgumentIterator*)a;
    internal static uint GetMaxSizeForAllocator(ArgumentAllocator* a, NilTag A_0) => 153391689;
    /// <summary>
    /// Pairs with AllocateArguments: both pass 28 as the element size alongside the count, and the
    /// allocator argument is not read.
    /// </summary>
    internal static void DeallocateArguments(ArgumentAllocator* a, Fenvaza.DeviceModelServices.Datatypes.External.ActionArgument* _Ptr, uint _Count) { FreeAligned(_Ptr, _Count, 28u); }
    /// <summary>
    /// Requests _Count elements of 28 bytes from AllocateAligned and returns the result typed as an
    /// element pointer.
    /// </summary>
    internal static Fenvaza.DeviceModelServices.Datatypes.External.ActionArgument* AllocateArguments(ArgumentAllocator* a, uint _Count) => (Fenvaza.DeviceModelServices.Datatypes.External.ActionArgument*)AllocateAligned(_Count, 28u, true);
    internal static void ReleaseNothing(ArgumentStorageView* a) { }
    /// <summary>
    /// Runs fwr on each element from _First up to but not including _Last, stepping 28 bytes at a
    /// time; an empty range does nothing. The byte distance must be a whole multiple of 28, because
    /// the loop stops only on exact equality with _Last.
    /// </summary>
    internal static void DestroyRange(ArgumentStorage* a, Fenvaza.DeviceModelServices.Datatypes.External.ActionArgument* _First, Fenvaza.DeviceModelServices.Datatypes.External.ActionArgument* _Last)
    {
        Fenvaza.DeviceModelServices.Datatypes.External.ActionArgument* _UFirst = _First;
        // Compares the raw pointer values; equal pointers mean an empty range, so the do-while
        // body is skipped.
        if (*(nint*)&_First != *(nint*)&_Last)
        {
            do
            {
                fwr(_UFirst);
                _UFirst = (Fenvaza.DeviceModelServices.Datatypes.External.ActionArgument*)((IntPtr)_UFirst + 28);
            }
            while (*(nint*)&_UFirst != *(nint*)&_Last);
        }
    }
    /// <summary>
    /// Total slots are (capacity end - start) / 28, the same value GrowCapacity starts from.
    /// </summary>
    internal static uint CountCapacity(ArgumentStorage* a) => (uint)((*(int*)((IntPtr)a + 8) - *(int*)a) / 28);
    internal static ArgumentIterator* AsVectorIteratorBase(ArgumentAllocatorBase* a) => (ArgumentIterator*)a;
    internal static ArgumentAllocator* AsAllocatorBaseView(ArgumentAllocatorBase* a) => (ArgumentAllocator*)a;
    internal static uint GetMaxSizeForBuffer(ArgumentAllocatorRef* _Al) => 153391689;
    /// <summary>
    /// The same allocation as AllocateArguments, reached through the ArgumentAllocatorRef type;
    /// DeallocateBuffer likewise mirrors DeallocateArguments.
    /// </summary>
    internal static Fenvaza.DeviceModelServices.Datatypes.External.ActionArgument* AllocateBuffer(ArgumentAllocatorRef* a, uint _Count) => (Fenvaza.DeviceModelServices.Datatypes.External.ActionArgument*)AllocateAligned(_Count, 28u, true);
    internal static void DeallocateBuffer(ArgumentAllocatorRef* a, Fenvaza.DeviceModelServices.Datatypes.External.ActionArgument* _Ptr, uint _Count) { FreeAligned(_Ptr, _Count, 28u); }
    internal static uint GetMaxAllocationSize(ArgumentAllocatorRef* a) => 153391689;
    /// <summary>
    /// ForwardArgument, ForwardPointer, ForwardArg, ForwardSourcePointer and ForwardArgumentRef
    /// each return their argument unchanged.
    /// </summary>
    internal static Fenvaza.DeviceModelServices.Datatypes.External.ActionArgument* ForwardArgument(Fenvaza.DeviceModelServices.Datatypes.External.ActionArgument* _Val) => _Val;
    internal static Fenvaza.DeviceModelServices.Datatypes.External.ActionArgument* ForwardPointer(Fenvaza.DeviceModelServices.Datatypes.External.ActionArgument* _Ptr) => _Ptr;
    internal static Fenvaza.DeviceModelServices.Datatypes.External.ActionArgument* ForwardArg(Fenvaza.DeviceModelServices.Datatypes.External.ActionArgument* _Arg) => _Arg;
    /// <summary>
    /// Builds an element at _Ptr from A_1 through fwq, and a null _Ptr returns without building
    /// anything. If fwq throws, _Ptr is passed to delete and the exception is rethrown.
    /// ConstructArgumentWithAllocator and ConstructArgumentAtPointer have identical bodies.
    /// </summary>
    internal static void ConstructArgumentAt(ArgumentAllocator* a, Fenvaza.DeviceModelServices.Datatypes.External.ActionArgument* _Ptr, Fenvaza.DeviceModelServices.Datatypes.External.ActionArgument* A_1) { if (_Ptr == null) return; try { fwq(_Ptr, A_1); } catch { delete((void*)_Ptr, (void*)_Ptr); throw; } }
    /// <summary>
    /// Zeroes the three fields through AsIteratorBase, leaving the same empty state as
    /// ResetArgumentStorage; the tag argument only selects this overload and is not read.
    /// </summary>
    internal static ArgumentAllocatorBase* InitializeZeroThenVariadic(ArgumentAllocatorBase* a, std._Zero_then_variadic_args_t A_0)
    {
        AsAllocatorIdentity((ArgumentAllocator*)a);
        InitializeIterator(AsIteratorBase(a));
        return a;
    }
    /// <summary>
    /// Passes the range and _Ptr to cax together with the storage viewed as its allocator, which
    /// shares the storage address, and returns cax's result unchanged.
    /// </summary>
    internal static Fenvaza.DeviceModelServices.Datatypes.External.ActionArgument* InsertArgumentAt(ArgumentStorage* a, Fenvaza.DeviceModelServices.Datatypes.External.ActionArgument* _First, Fenvaza.DeviceModelServices.Datatypes.External.ActionArgument* _Last, Fenvaza.DeviceModelServices.Datatypes.External.ActionArgument* _Ptr) => cax(_First, _Last, _Ptr, AsAllocatorBaseRef((ArgumentAllocatorBase*)a));
    /// <summary>
    /// The same loop as DestroyRange, with the same multiple-of-28 requirement; the allocator
    /// argument is not read.
    /// </summary>
    internal static void DestroyArgumentRange(Fenvaza.DeviceModelServices.Datatypes.External.ActionArgument* _First, Fenvaza.DeviceModelServices.Datatypes.External.ActionArgument* _Last, ArgumentAllocator* _Al)
    {
        Fenvaza.DeviceModelServices.Datatypes.External.ActionArgument* _UFirst = _First;
        if (*(nint*)&_First != *(nint*)&_Last)
        {
            do
            {
                fwr(_UFirst);
                _UFirst = (Fenvaza.DeviceModelServices.Datatypes.External.ActionArgument*)((IntPtr)_UFirst + 28);
            }
            while (*(nint*)&_UFirst != *(nint*)&_Last);
        }
    }
    /// <summary>
    /// Writes zero to the three 4-byte fields at offsets 0, 4 and 8, which are start, finish and
    /// capacity end when the address is storage, and returns the same pointer.
    /// </summary>
    internal static ArgumentIterator* InitializeIterator(ArgumentIterator* a)
    {
        *(int*)a = 0;
        *(int*)((IntPtr)a + 4) = 0;
        *(int*)((IntPtr)a + 8) = 0;
        return a;
    }
    /// <summary>
    /// Returns its argument with no side effect; AsAllocatorCopy does the same for the reference
    /// type.
    /// </summary>
    internal static ArgumentAllocator* AsAllocatorIdentity(ArgumentAllocator* a) => a;
    internal static ArgumentAllocatorRef* AsAllocatorCopy(ArgumentAllocatorRef* a) => a;
    internal static void ConstructArgumentWithAllocator(ArgumentAllocatorRef* _Al, Fenvaza.DeviceModelServices.Datatypes.External.ActionArgument* _Ptr, Fenvaza.DeviceModelServices.Datatypes.External.ActionArgument* A_1) { if (_Ptr == null) return; try { fwq(_Ptr, A_1); } catch { delete((void*)_Ptr, (void*)_Ptr); throw; } }
    /// <summary>
    /// The same walk as DestroyRange, advancing _First itself instead of a copy; neither the
    /// allocator nor the tag is read.
    /// </summary>
    internal static void DestroyArgumentRangeTagged(Fenvaza.DeviceModelServices.Datatypes.External.ActionArgument* _First, Fenvaza.DeviceModelServices.Datatypes.External.ActionArgument* _Last, ArgumentAllocator* _Al, AllocTag __unnamed003)
    {
        if (*(nint*)&_First != *(nint*)&_Last)
        {
            do
            {
                fwr(_First);
                _First = (Fenvaza.DeviceModelServices.Datatypes.External.ActionArgument*)((IntPtr)_First + 28);
            }
            while (*(nint*)&_First != *(nint*)&_Last);
        }
    }
    internal static void ConstructArgumentAtPointer(ArgumentAllocatorRef* a, Fenvaza.DeviceModelServices.Datatypes.External.ActionArgument* _Ptr, Fenvaza.DeviceModelServices.Datatypes.External.ActionArgument* A_1) { if (_Ptr == null) return; try { fwq(_Ptr, A_1); } catch { delete((void*)_Ptr, (void*)_Ptr); throw; } }
    internal static Fenvaza.DeviceModelServices.Datatypes.External.ActionArgument* ForwardSourcePointer(Fenvaza.DeviceModelServices.Datatypes.External.ActionArgument* _Src) => _Src;
    /// <summary>
    /// Stores _Src into the pointer slot at _Dest and returns _Dest.
    /// </summary>
    internal static Fenvaza.DeviceModelServices.Datatypes.External.ActionArgument** AssignArgumentPointer(Fenvaza.DeviceModelServices.Datatypes.External.ActionArgument** _Dest, Fenvaza.DeviceModelServices.Datatypes.External.ActionArgument* _Src) { *_Dest = _Src; return _Dest; }
    /// <summary>
    /// Routes through DestroyArgumentWithAllocator, which calls fwr on that single element; no
    /// memory is released on this path.
    /// </summary>
    internal static void DestroyArgument(ArgumentAllocator* a, Fenvaza.DeviceModelServices.Datatypes.External.ActionArgument* _Ptr) { DestroyArgumentWithAllocator((ArgumentAllocatorRef*)a, _Ptr); }
    internal static void DestroyArgumentWithAllocator(ArgumentAllocatorRef* _Al, Fenvaza.DeviceModelServices.Datatypes.External.ActionArgument* _Ptr) { fwr(_Ptr); }
    internal static Fenvaza.DeviceModelServices.Datatypes.External.ActionArgument* ForwardArgumentRef(Fenvaza.DeviceModelServices.Datatypes.External.ActionArgument* _Arg) => _Arg;
    internal static void DestroyArgumentPointer(ArgumentAllocatorRef* a, Fenvaza.DeviceModelServices.Datatypes.External.ActionArgument* _Ptr) { fwr(_Ptr); }
    /// <summary>
    /// Calls fwr on the element, then releases its 28 bytes through delete only when bit 0 of A_0
    /// is set. A_0 = 1 releases the memory, while A_0 = 0 or 2 only calls fwr. The pointer is
    /// returned in either case.
    /// </summary>
    internal static void* ReleaseArgumentMemory(Fenvaza.DeviceModelServices.Datatypes.External.ActionArgument* _Ptr, uint A_0) { fwr(_Ptr); if ((A_0 & 1) != 0) delete((void*)_Ptr, 28u); return _Ptr; }
    /// <summary>
    /// Turns a native exception chain into nested System.Exception objects, recursing once per
    /// inner exception. Each level takes its message from fwt and its inner link from fws, and a
    /// null inner link ends the recursion with the single-argument constructor.
    /// </summary>
    internal static System.Exception ToManagedException(Fenvaza.DeviceModelServices.Infrastructure.Exceptions.Exception* exception)
    {
        string msg = ToManagedString(fwt(exception));
        Fenvaza.DeviceModelServices.Infrastructure.Exceptions.Exception* inner_exception = fws(exception);
        // A chain A -> B -> null becomes Exception(A's message, Exception(B's message)); every
        // level is a plain System.Exception.
        return inner_exception != null ? new System.Exception(msg, ToManagedException(inner_exception)) : new System.Exception(msg);
    }

}
