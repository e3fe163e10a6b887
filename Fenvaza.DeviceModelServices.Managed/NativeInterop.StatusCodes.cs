/*
 * Converts native data to managed objects and back for the device-model service layer. A download
 * sequence and a subscription id are read from native memory and wrapped in new managed objects,
 * and status codes are translated in both directions by member name. Small helpers read native
 * vectors, which are laid out as three 32-bit words at offsets 0, 4 and 8 (begin, end, end of
 * storage). The iterator helpers fit together as a walk: copy a range's begin and end into
 * iterator cells, compare them with IsEqual or IsNotEqual, read the current element with GetBegin,
 * and step by one element size (28 bytes for set-parameter results, 16 for subscribe results).
 * FreeDownloadItems destroys each 52-byte download item, releases the storage and zeroes the
 * vector, so a later call sees it as empty.
 */
using System;
using System.Runtime.InteropServices;

internal partial class NativeInterop
{
    /// <summary>
    /// ReadDownloadSequence reads the native sequence, its result is passed through bus, and the
    /// outcome is wrapped in a new managed LegacyDownloadSequence. Each call builds a separate
    /// managed object and does not change the native sequence.
    /// </summary>
    internal static unsafe Fenvaza.DeviceModelServices.Managed.LegacyDownloadSequence ToManagedDownloadSequence(Fenvaza.DeviceModelServices.Datatypes.External.LegacyDownloadSequence* nativeDownloadSequence)
    {

        return new Fenvaza.DeviceModelServices.Managed.LegacyDownloadSequence(bus(ReadDownloadSequence(nativeDownloadSequence)));
    }

    /// <summary>
    /// Only delegates to FreeDownloadItems, so it has the same effect. If the vector's begin word
    /// is zero, nothing changes. Otherwise the vector ends with all three words zeroed.
    /// </summary>
    internal static unsafe void ResetDownloadItems(std.DownloadItemVector* a)
    {
        FreeDownloadItems(a);

    }

    /// <summary>
    /// Treats the vector as three 32-bit words: offset 0 is the first item, offset 4 is one past
    /// the last live item, and offset 8 is the end of allocated storage. Each item is 52 bytes.
    /// </summary>
    internal static unsafe void FreeDownloadItems(std.DownloadItemVector* a)
    {
        Fenvaza.DeviceModelServices.Datatypes.External.DownloadItem* _First = *(Fenvaza.DeviceModelServices.Datatypes.External.DownloadItem**)a;
        // A zero begin word means the vector holds no storage, so the method returns without
        // freeing anything. Because the end of this method zeroes that word, a second call takes
        // this early exit.
        if (_First != null)
        {
            Fenvaza.DeviceModelServices.Datatypes.External.DownloadItem* _Last = *(Fenvaza.DeviceModelServices.Datatypes.External.DownloadItem**)((byte*)a + 4);
            // If first equals last, storage exists but holds no live items. The destroy loop is
            // skipped, but the storage below is still released.
            if (_First != _Last)
            {
                do
                {
                    // Each item is destroyed in place before the block is freed. Freeing first
                    // would leave these calls working on released memory.
                    DestroyDownloadItem(_First);

                    // Steps one 52-byte item at a time. The loop stops only on an exact match with
                    // _Last, so the span from first to last must be a whole multiple of 52 bytes.
                    // For example, first 1000 and last 1156 gives three items at 1000, 1052 and
                    // 1104.
                    _First = (Fenvaza.DeviceModelServices.Datatypes.External.DownloadItem*)((byte*)_First + 52);
                } while (_First != _Last);
            }
            // The begin address is read again from the vector because _First has been advanced to
            // _Last by now. The count passed is storage capacity, not the live count: storage end
            // minus begin, divided by 52. For example, begin 1000 and storage end 1520 gives 520 /
            // 52 = 10. The three words are then cleared so the vector reads as empty.
            FreeAligned((void*)*(int*)a, (uint)(*(int*)((byte*)a + 8) - *(int*)a) / 52u, 52u);
            *(int*)a = 0;
            *(int*)((byte*)a + 4) = 0;
            *(int*)((byte*)a + 8) = 0;
        }
    }

    /// <summary>
    /// Compares only the stored 32-bit addresses. Two iterator cells are unequal exactly when they
    /// point at different elements, which makes this usable as the continue condition when walking
    /// toward an end cell.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsNotEqual(std.NativePointer* a, std.NativePointer* _Right)
    {

        return *(int*)a != *(int*)_Right;
    }

    /// <summary>
    /// Returns the SetParameterResult the cell currently points at. Check the cell with IsNotEqual
    /// against the end cell first: at the end position the address is one past the last element.
    /// </summary>
    internal static unsafe Fenvaza.DeviceModelServices.Datatypes.External.SetParameterResult* GetBegin(std.NativePointer* a)
    {

        return *(Fenvaza.DeviceModelServices.Datatypes.External.SetParameterResult**)a;
    }


    /// <summary>
    /// Writes zero into the cell and returns the same pointer, so the call can be chained or passed
    /// straight on.
    /// </summary>
    internal static unsafe std.NativePointer* ClearPointer(std.NativePointer* a)
    {
        *(int*)a = 0;
        return a;
    }

    /// <summary>
    /// Count is (end word at offset 4 minus begin word at offset 0) divided by the 28-byte element
    /// size. The division is done as a signed int before the cast. For example, begin 1000 and end
    /// 1084 gives 84 / 28 = 3.
    /// </summary>
    internal static unsafe uint GetCount(std.NativeRange* a)
    {

        return (uint)((*(int*)((byte*)a + 4) - *(int*)a) / 28);
    }

    /// <summary>
    /// Copies the range's end word into cell b and returns b. The result can go straight into
    /// IsEqual or IsNotEqual as the stopping point of a walk.
    /// </summary>
    internal static unsafe std.NativePointer* GetEndInto(std.NativeRange* a, std.NativePointer* b)
    {

        *(int*)b = *(int*)((byte*)a + 4);
        return b;
    }


    /// <summary>
    /// Copies the range's begin word into cell b and returns b. This is the starting cell for a
    /// walk that ends at the cell filled by GetEndInto.
    /// </summary>
    internal static unsafe std.NativePointer* GetBeginInto(std.NativeRange* a, std.NativePointer* b)
    {

        *(int*)b = *(int*)a;
        return b;
    }

    /// <summary>
    /// True when both cells hold the same 32-bit address. It is the complement of IsNotEqual for
    /// the same pair.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsEqual(std.NativePointer* a, std.NativePointer* _Right)
    {

        return *(int*)a == *(int*)_Right;
    }

    /// <summary>
    /// Moves the cell forward by one 28-byte SetParameterResult and returns it. For example, 1000
    /// becomes 1028. This step must match the size GetCount divides by, or a walk would not land
    /// exactly on the end cell.
    /// </summary>
    internal static unsafe std.NativePointer* Increment(std.NativePointer* a)
    {
        *(int*)a = *(int*)a + 28;
        return a;
    }

    /// <summary>
    /// Stores _Parg directly into the cell and returns the cell. The iterator then points at that
    /// element.
    /// </summary>
    internal static unsafe std.NativePointer* AssignPointer(std.NativePointer* a, Fenvaza.DeviceModelServices.Datatypes.External.SetParameterResult* _Parg, std._Container_base0* _Pvector)
    {
        *(Fenvaza.DeviceModelServices.Datatypes.External.SetParameterResult**)a = _Parg;
        return a;
    }

    /// <summary>
    /// Returns the address of the end word (offset 4), not its value. The caller can read or
    /// overwrite the vector's end pointer in place through it.
    /// </summary>
    internal static unsafe Fenvaza.DeviceModelServices.Datatypes.External.SetParameterResult** GetEndSlot(global::std.NativeResultVector* a)
    {
        return (Fenvaza.DeviceModelServices.Datatypes.External.SetParameterResult**)((byte*)a + 4);
    }

    /// <summary>
    /// Returns the address of the begin word (offset 0). Writes through it change the vector
    /// itself.
    /// </summary>
    internal static unsafe Fenvaza.DeviceModelServices.Datatypes.External.SetParameterResult** GetBeginSlot(global::std.NativeResultVector* a)
    {
        return (Fenvaza.DeviceModelServices.Datatypes.External.SetParameterResult**)a;
    }

    /// <summary>
    /// Reinterprets the same address as the base view without copying. Changes made through either
    /// pointer affect the same native words.
    /// </summary>
    internal static unsafe std.NativeResultVectorBase* AsBaseView(global::std.NativeResultVector* a)
    {
        return (std.NativeResultVectorBase*)a;
    }

    /// <summary>
    /// Same reinterpretation for the proxy type. The base view shares the proxy's address and
    /// memory.
    /// </summary>
    internal static unsafe std.NativeResultVectorBase* AsBaseView(global::std.NativeResultVectorProxy* a)
    {
        return (std.NativeResultVectorBase*)a;
    }

    internal static unsafe void Noop(std.NativePointer* a, std.NativePointer* A_0)
    {
    }
    /// <summary>
    /// Each external member maps to the managed member with the same name. Matching by member
    /// rather than casting means the two enums do not need to share numeric values.
    /// </summary>
    internal unsafe static global::Fenvaza.DeviceModelServices.Managed.StatusCode ToManagedStatusCode(global::Fenvaza.DeviceModelServices.Datatypes.External.StatusCode.Type statusCode)
    {
        global::Fenvaza.DeviceModelServices.Managed.StatusCode result;
        switch (statusCode)
        {
          case global::Fenvaza.DeviceModelServices.Datatypes.External.StatusCode.Type.Good:
            result = global::Fenvaza.DeviceModelServices.Managed.StatusCode.Good;
            break;
          case global::Fenvaza.DeviceModelServices.Datatypes.External.StatusCode.Type.Bad_UnexpectedError:
            result = global::Fenvaza.DeviceModelServices.Managed.StatusCode.Bad_UnexpectedError;
            break;
          case global::Fenvaza.DeviceModelServices.Datatypes.External.StatusCode.Type.Bad:
            result = global::Fenvaza.DeviceModelServices.Managed.StatusCode.Bad;
            break;
          case global::Fenvaza.DeviceModelServices.Datatypes.External.StatusCode.Type.Good_Edited:
            result = global::Fenvaza.DeviceModelServices.Managed.StatusCode.Good_Edited;
            break;
          case global::Fenvaza.DeviceModelServices.Datatypes.External.StatusCode.Type.Good_LocalOverride:
            result = global::Fenvaza.DeviceModelServices.Managed.StatusCode.Good_LocalOverride;
            break;
          case global::Fenvaza.DeviceModelServices.Datatypes.External.StatusCode.Type.Good_PostActionFailed:
            result = global::Fenvaza.DeviceModelServices.Managed.StatusCode.Good_PostActionFailed;
            break;
          case global::Fenvaza.DeviceModelServices.Datatypes.External.StatusCode.Type.Good_DependentValueChanged:
            result = global::Fenvaza.DeviceModelServices.Managed.StatusCode.Good_DependentValueChanged;
            break;
          case global::Fenvaza.DeviceModelServices.Datatypes.External.StatusCode.Type.Bad_ConfigurationError:
            result = global::Fenvaza.DeviceModelServices.Managed.StatusCode.Bad_ConfigurationError;
            break;
          case global::Fenvaza.DeviceModelServices.Datatypes.External.StatusCode.Type.Bad_NotConnected:
            result = global::Fenvaza.DeviceModelServices.Managed.StatusCode.Bad_NotConnected;
            break;
          case global::Fenvaza.DeviceModelServices.Datatypes.External.StatusCode.Type.Bad_DeviceFailure:
            result = global::Fenvaza.DeviceModelServices.Managed.StatusCode.Bad_DeviceFailure;
            break;
          case global::Fenvaza.DeviceModelServices.Datatypes.External.StatusCode.Type.Bad_SensorFailure:
            result = global::Fenvaza.DeviceModelServices.Managed.StatusCode.Bad_SensorFailure;
            break;
          case global::Fenvaza.DeviceModelServices.Datatypes.External.StatusCode.Type.Bad_OutOfService:
            result = global::Fenvaza.DeviceModelServices.Managed.StatusCode.Bad_OutOfService;
            break;
          case global::Fenvaza.DeviceModelServices.Datatypes.External.StatusCode.Type.Bad_NothingToDo:
            result = global::Fenvaza.DeviceModelServices.Managed.StatusCode.Bad_NothingToDo;
            break;
          case global::Fenvaza.DeviceModelServices.Datatypes.External.StatusCode.Type.Bad_InvalidState:
            result = global::Fenvaza.DeviceModelServices.Managed.StatusCode.Bad_InvalidState;
            break;
          case global::Fenvaza.DeviceModelServices.Datatypes.External.StatusCode.Type.Bad_DominantValueChanged:
            result = global::Fenvaza.DeviceModelServices.Managed.StatusCode.Bad_DominantValueChanged;
            break;
          case global::Fenvaza.DeviceModelServices.Datatypes.External.StatusCode.Type.Bad_DependentValueChanged:
            result = global::Fenvaza.DeviceModelServices.Managed.StatusCode.Bad_DependentValueChanged;
            break;
          case global::Fenvaza.DeviceModelServices.Datatypes.External.StatusCode.Type.Uncertain:
            result = global::Fenvaza.DeviceModelServices.Managed.StatusCode.Uncertain;
            break;
          case global::Fenvaza.DeviceModelServices.Datatypes.External.StatusCode.Type.Uncertain_LastUsuableValue:
            result = global::Fenvaza.DeviceModelServices.Managed.StatusCode.Uncertain_LastUsuableValue;
            break;
          case global::Fenvaza.DeviceModelServices.Datatypes.External.StatusCode.Type.Uncertain_NoCommunicationLastValue:
            result = global::Fenvaza.DeviceModelServices.Managed.StatusCode.Uncertain_NoCommunicationLastValue;
            break;
          case global::Fenvaza.DeviceModelServices.Datatypes.External.StatusCode.Type.Uncertain_InitialValue:
            result = global::Fenvaza.DeviceModelServices.Managed.StatusCode.Uncertain_InitialValue;
            break;
          case global::Fenvaza.DeviceModelServices.Datatypes.External.StatusCode.Type.Uncertain_SubstituteValue:
            result = global::Fenvaza.DeviceModelServices.Managed.StatusCode.Uncertain_SubstituteValue;
            break;
          case global::Fenvaza.DeviceModelServices.Datatypes.External.StatusCode.Type.Uncertain_SensorNotAccurate:
            result = global::Fenvaza.DeviceModelServices.Managed.StatusCode.Uncertain_SensorNotAccurate;
            break;
          case global::Fenvaza.DeviceModelServices.Datatypes.External.StatusCode.Type.Uncertain_EngineeringUnitsExceeded:
            result = global::Fenvaza.DeviceModelServices.Managed.StatusCode.Uncertain_EngineeringUnitsExceeded;
            break;
          case global::Fenvaza.DeviceModelServices.Datatypes.External.StatusCode.Type.Uncertain_SubNormal:
            result = global::Fenvaza.DeviceModelServices.Managed.StatusCode.Uncertain_SubNormal;
            break;
          case global::Fenvaza.DeviceModelServices.Datatypes.External.StatusCode.Type.Uncertain_DominantValueChanged:
            result = global::Fenvaza.DeviceModelServices.Managed.StatusCode.Uncertain_DominantValueChanged;
            break;
          case global::Fenvaza.DeviceModelServices.Datatypes.External.StatusCode.Type.Uncertain_DependentValueChanged:
            result = global::Fenvaza.DeviceModelServices.Managed.StatusCode.Uncertain_DependentValueChanged;
            break;
          case global::Fenvaza.DeviceModelServices.Datatypes.External.StatusCode.Type.Bad_TooManyOperations:
            result = global::Fenvaza.DeviceModelServices.Managed.StatusCode.Bad_TooManyOperations;
            break;
          case global::Fenvaza.DeviceModelServices.Datatypes.External.StatusCode.Type.Bad_AttributeInvalid:
            result = global::Fenvaza.DeviceModelServices.Managed.StatusCode.Bad_AttributeInvalid;
            break;
          case global::Fenvaza.DeviceModelServices.Datatypes.External.StatusCode.Type.Bad_IndexRangeInvalid:
            result = global::Fenvaza.DeviceModelServices.Managed.StatusCode.Bad_IndexRangeInvalid;
            break;
          case global::Fenvaza.DeviceModelServices.Datatypes.External.StatusCode.Type.Bad_NodeInvalid:
            result = global::Fenvaza.DeviceModelServices.Managed.StatusCode.Bad_NodeInvalid;
            break;
          case global::Fenvaza.DeviceModelServices.Datatypes.External.StatusCode.Type.Bad_NotReadable:
            result = global::Fenvaza.DeviceModelServices.Managed.StatusCode.Bad_NotReadable;
            break;
          case global::Fenvaza.DeviceModelServices.Datatypes.External.StatusCode.Type.Bad_NotSupported:
            result = global::Fenvaza.DeviceModelServices.Managed.StatusCode.Bad_NotSupported;
            break;
          case global::Fenvaza.DeviceModelServices.Datatypes.External.StatusCode.Type.Bad_NotWritable:
            result = global::Fenvaza.DeviceModelServices.Managed.StatusCode.Bad_NotWritable;
            break;
          case global::Fenvaza.DeviceModelServices.Datatypes.External.StatusCode.Type.Bad_WaitingForInitialData:
            result = global::Fenvaza.DeviceModelServices.Managed.StatusCode.Bad_WaitingForInitialData;
            break;
          case global::Fenvaza.DeviceModelServices.Datatypes.External.StatusCode.Type.Bad_OutOfRange:
            result = global::Fenvaza.DeviceModelServices.Managed.StatusCode.Bad_OutOfRange;
            break;
          case global::Fenvaza.DeviceModelServices.Datatypes.External.StatusCode.Type.Bad_TooManySubscriptions:
            result = global::Fenvaza.DeviceModelServices.Managed.StatusCode.Bad_TooManySubscriptions;
            break;
          case global::Fenvaza.DeviceModelServices.Datatypes.External.StatusCode.Type.Bad_TypeMismatch:
            result = global::Fenvaza.DeviceModelServices.Managed.StatusCode.Bad_TypeMismatch;
            break;
          case global::Fenvaza.DeviceModelServices.Datatypes.External.StatusCode.Type.Bad_AlreadyLocked:
            result = global::Fenvaza.DeviceModelServices.Managed.StatusCode.Bad_AlreadyLocked;
            break;
          case global::Fenvaza.DeviceModelServices.Datatypes.External.StatusCode.Type.Bad_Timeout:
            result = global::Fenvaza.DeviceModelServices.Managed.StatusCode.Bad_Timeout;
            break;
          case global::Fenvaza.DeviceModelServices.Datatypes.External.StatusCode.Type.Bad_UserAccessDenied:
            result = global::Fenvaza.DeviceModelServices.Managed.StatusCode.Bad_UserAccessDenied;
            break;
          case global::Fenvaza.DeviceModelServices.Datatypes.External.StatusCode.Type.Bad_MaxAgeInvalid:
            result = global::Fenvaza.DeviceModelServices.Managed.StatusCode.Bad_MaxAgeInvalid;
            break;
          case global::Fenvaza.DeviceModelServices.Datatypes.External.StatusCode.Type.Bad_RequestCancelled:
            result = global::Fenvaza.DeviceModelServices.Managed.StatusCode.Bad_RequestCancelled;
            break;
          case global::Fenvaza.DeviceModelServices.Datatypes.External.StatusCode.Type.Bad_SubscriptionIdInvalid:
            result = global::Fenvaza.DeviceModelServices.Managed.StatusCode.Bad_SubscriptionIdInvalid;
            break;
          case global::Fenvaza.DeviceModelServices.Datatypes.External.StatusCode.Type.Bad_UIPHandleInvalid:
            result = global::Fenvaza.DeviceModelServices.Managed.StatusCode.Bad_UIPHandleInvalid;
            break;
          // Any value outside the listed members, such as an integer cast into the enum, throws
          // ArgumentException naming the statusCode parameter. No fallback code is returned.
          default:
            throw new ArgumentException("Invalid StatusCode", "statusCode");
        }
        return result;
    }
    /// <summary>
    /// Mirrors ToManagedStatusCode. Both switches list the same member names in the same order, so
    /// a code converted one way and then back returns the member it started from.
    /// </summary>
    internal unsafe static global::Fenvaza.DeviceModelServices.Datatypes.External.StatusCode.Type ToExternalStatusCode(global::Fenvaza.DeviceModelServices.Managed.StatusCode statusCode)
    {
        global::Fenvaza.DeviceModelServices.Datatypes.External.StatusCode.Type result;
        switch (statusCode)
        {
          case global::Fenvaza.DeviceModelServices.Managed.StatusCode.Good:
            result = global::Fenvaza.DeviceModelServices.Datatypes.External.StatusCode.Type.Good;
            break;
          case global::Fenvaza.DeviceModelServices.Managed.StatusCode.Bad_UnexpectedError:
            result = global::Fenvaza.DeviceModelServices.Datatypes.External.StatusCode.Type.Bad_UnexpectedError;
            break;
          case global::Fenvaza.DeviceModelServices.Managed.StatusCode.Bad:
            result = global::Fenvaza.DeviceModelServices.Datatypes.External.StatusCode.Type.Bad;
            break;
          case global::Fenvaza.DeviceModelServices.Managed.StatusCode.Good_Edited:
            result = global::Fenvaza.DeviceModelServices.Datatypes.External.StatusCode.Type.Good_Edited;
            break;
          case global::Fenvaza.DeviceModelServices.Managed.StatusCode.Good_LocalOverride:
            result = global::Fenvaza.DeviceModelServices.Datatypes.External.StatusCode.Type.Good_LocalOverride;
            break;
          case global::Fenvaza.DeviceModelServices.Managed.StatusCode.Good_PostActionFailed:
            result = global::Fenvaza.DeviceModelServices.Datatypes.External.StatusCode.Type.Good_PostActionFailed;
            break;
          case global::Fenvaza.DeviceModelServices.Managed.StatusCode.Good_DependentValueChanged:
            result = global::Fenvaza.DeviceModelServices.Datatypes.External.StatusCode.Type.Good_DependentValueChanged;
            break;
          case global::Fenvaza.DeviceModelServices.Managed.StatusCode.Bad_ConfigurationError:
            result = global::Fenvaza.DeviceModelServices.Datatypes.External.StatusCode.Type.Bad_ConfigurationError;
            break;
          case global::Fenvaza.DeviceModelServices.Managed.StatusCode.Bad_NotConnected:
            result = global::Fenvaza.DeviceModelServices.Datatypes.External.StatusCode.Type.Bad_NotConnected;
            break;
          case global::Fenvaza.DeviceModelServices.Managed.StatusCode.Bad_DeviceFailure:
            result = global::Fenvaza.DeviceModelServices.Datatypes.External.StatusCode.Type.Bad_DeviceFailure;
            break;
          case global::Fenvaza.DeviceModelServices.Managed.StatusCode.Bad_SensorFailure:
            result = global::Fenvaza.DeviceModelServices.Datatypes.External.StatusCode.Type.Bad_SensorFailure;
            break;
          case global::Fenvaza.DeviceModelServices.Managed.StatusCode.Bad_OutOfService:
            result = global::Fenvaza.DeviceModelServices.Datatypes.External.StatusCode.Type.Bad_OutOfService;
            break;
          case global::Fenvaza.DeviceModelServices.Managed.StatusCode.Bad_NothingToDo:
            result = global::Fenvaza.DeviceModelServices.Datatypes.External.StatusCode.Type.Bad_NothingToDo;
            break;
          case global::Fenvaza.DeviceModelServices.Managed.StatusCode.Bad_InvalidState:
            result = global::Fenvaza.DeviceModelServices.Datatypes.External.StatusCode.Type.Bad_InvalidState;
            break;
          case global::Fenvaza.DeviceModelServices.Managed.StatusCode.Bad_DominantValueChanged:
            result = global::Fenvaza.DeviceModelServices.Datatypes.External.StatusCode.Type.Bad_DominantValueChanged;
            break;
          case global::Fenvaza.DeviceModelServices.Managed.StatusCode.Bad_DependentValueChanged:
            result = global::Fenvaza.DeviceModelServices.Datatypes.External.StatusCode.Type.Bad_DependentValueChanged;
            break;
          case global::Fenvaza.DeviceModelServices.Managed.StatusCode.Uncertain:
            result = global::Fenvaza.DeviceModelServices.Datatypes.External.StatusCode.Type.Uncertain;
            break;
          case global::Fenvaza.DeviceModelServices.Managed.StatusCode.Uncertain_LastUsuableValue:
            result = global::Fenvaza.DeviceModelServices.Datatypes.External.StatusCode.Type.Uncertain_LastUsuableValue;
            break;
          case global::Fenvaza.DeviceModelServices.Managed.StatusCode.Uncertain_NoCommunicationLastValue:
            result = global::Fenvaza.DeviceModelServices.Datatypes.External.StatusCode.Type.Uncertain_NoCommunicationLastValue;
            break;
          case global::Fenvaza.DeviceModelServices.Managed.StatusCode.Uncertain_InitialValue:
            result = global::Fenvaza.DeviceModelServices.Datatypes.External.StatusCode.Type.Uncertain_InitialValue;
            break;
          case global::Fenvaza.DeviceModelServices.Managed.StatusCode.Uncertain_SubstituteValue:
            result = global::Fenvaza.DeviceModelServices.Datatypes.External.StatusCode.Type.Uncertain_SubstituteValue;
            break;
          case global::Fenvaza.DeviceModelServices.Managed.StatusCode.Uncertain_SensorNotAccurate:
            result = global::Fenvaza.DeviceModelServices.Datatypes.External.StatusCode.Type.Uncertain_SensorNotAccurate;
            break;
          case global::Fenvaza.DeviceModelServices.Managed.StatusCode.Uncertain_EngineeringUnitsExceeded:
            result = global::Fenvaza.DeviceModelServices.Datatypes.External.StatusCode.Type.Uncertain_EngineeringUnitsExceeded;
            break;
          case global::Fenvaza.DeviceModelServices.Managed.StatusCode.Uncertain_SubNormal:
            result = global::Fenvaza.DeviceModelServices.Datatypes.External.StatusCode.Type.Uncertain_SubNormal;
            break;
          case global::Fenvaza.DeviceModelServices.Managed.StatusCode.Uncertain_DominantValueChanged:
            result = global::Fenvaza.DeviceModelServices.Datatypes.External.StatusCode.Type.Uncertain_DominantValueChanged;
            break;
          case global::Fenvaza.DeviceModelServices.Managed.StatusCode.Uncertain_DependentValueChanged:
            result = global::Fenvaza.DeviceModelServices.Datatypes.External.StatusCode.Type.Uncertain_DependentValueChanged;
            break;
          case global::Fenvaza.DeviceModelServices.Managed.StatusCode.Bad_TooManyOperations:
            result = global::Fenvaza.DeviceModelServices.Datatypes.External.StatusCode.Type.Bad_TooManyOperations;
            break;
          case global::Fenvaza.DeviceModelServices.Managed.StatusCode.Bad_AttributeInvalid:
            result = global::Fenvaza.DeviceModelServices.Datatypes.External.StatusCode.Type.Bad_AttributeInvalid;
            break;
          case global::Fenvaza.DeviceModelServices.Managed.StatusCode.Bad_IndexRangeInvalid:
            result = global::Fenvaza.DeviceModelServices.Datatypes.External.StatusCode.Type.Bad_IndexRangeInvalid;
            break;
          case global::Fenvaza.DeviceModelServices.Managed.StatusCode.Bad_NodeInvalid:
            result = global::Fenvaza.DeviceModelServices.Datatypes.External.StatusCode.Type.Bad_NodeInvalid;
            break;
          case global::Fenvaza.DeviceModelServices.Managed.StatusCode.Bad_NotReadable:
            result = global::Fenvaza.DeviceModelServices.Datatypes.External.StatusCode.Type.Bad_NotReadable;
            break;
          case global::Fenvaza.DeviceModelServices.Managed.StatusCode.Bad_NotSupported:
            result = global::Fenvaza.DeviceModelServices.Datatypes.External.StatusCode.Type.Bad_NotSupported;
            break;
          case global::Fenvaza.DeviceModelServices.Managed.StatusCode.Bad_NotWritable:
            result = global::Fenvaza.DeviceModelServices.Datatypes.External.StatusCode.Type.Bad_NotWritable;
            break;
          case global::Fenvaza.DeviceModelServices.Managed.StatusCode.Bad_WaitingForInitialData:
            result = global::Fenvaza.DeviceModelServices.Datatypes.External.StatusCode.Type.Bad_WaitingForInitialData;
            break;
          case global::Fenvaza.DeviceModelServices.Managed.StatusCode.Bad_OutOfRange:
            result = global::Fenvaza.DeviceModelServices.Datatypes.External.StatusCode.Type.Bad_OutOfRange;
            break;
          case global::Fenvaza.DeviceModelServices.Managed.StatusCode.Bad_TooManySubscriptions:
            result = global::Fenvaza.DeviceModelServices.Datatypes.External.StatusCode.Type.Bad_TooManySubscriptions;
            break;
          case global::Fenvaza.DeviceModelServices.Managed.StatusCode.Bad_TypeMismatch:
            result = global::Fenvaza.DeviceModelServices.Datatypes.External.StatusCode.Type.Bad_TypeMismatch;
            break;
          case global::Fenvaza.DeviceModelServices.Managed.StatusCode.Bad_AlreadyLocked:
            result = global::Fenvaza.DeviceModelServices.Datatypes.External.StatusCode.Type.Bad_AlreadyLocked;
            break;
          case global::Fenvaza.DeviceModelServices.Managed.StatusCode.Bad_Timeout:
            result = global::Fenvaza.DeviceModelServices.Datatypes.External.StatusCode.Type.Bad_Timeout;
            break;
          case global::Fenvaza.DeviceModelServices.Managed.StatusCode.Bad_UserAccessDenied:
            result = global::Fenvaza.DeviceModelServices.Datatypes.External.StatusCode.Type.Bad_UserAccessDenied;
            break;
          case global::Fenvaza.DeviceModelServices.Managed.StatusCode.Bad_MaxAgeInvalid:
            result = global::Fenvaza.DeviceModelServices.Datatypes.External.StatusCode.Type.Bad_MaxAgeInvalid;
            break;
          case global::Fenvaza.DeviceModelServices.Managed.StatusCode.Bad_RequestCancelled:
            result = global::Fenvaza.DeviceModelServices.Datatypes.External.StatusCode.Type.Bad_RequestCancelled;
            break;
          case global::Fenvaza.DeviceModelServices.Managed.StatusCode.Bad_SubscriptionIdInvalid:
            result = global::Fenvaza.DeviceModelServices.Datatypes.External.StatusCode.Type.Bad_SubscriptionIdInvalid;
            break;
          case global::Fenvaza.DeviceModelServices.Managed.StatusCode.Bad_UIPHandleInvalid:
            result = global::Fenvaza.DeviceModelServices.Datatypes.External.StatusCode.Type.Bad_UIPHandleInvalid;
            break;
          // An unlisted managed value throws ArgumentException for statusCode instead of being
          // passed to native code.
          default:
            throw new ArgumentException("Invalid StatusCode", "statusCode");
        }
        return result;
    }
    /// <summary>
    /// Address is begin plus _Pos times the 24-byte element size. For example, _Pos 2 gives begin +
    /// 48. No range test is done here, so callers must keep _Pos below GetElementCount.
    /// </summary>
    internal static unsafe std.ContainerState* GetElementAt(global::std.NativeElementVector* a, uint _Pos)
    {
        return (std.ContainerState*)(*(byte**)a + _Pos * 24);
    }
    /// <summary>
    /// The byte span between end (offset 4) and begin (offset 0) is taken as unsigned and divided
    /// by 24. For example, a 72-byte span gives 3 elements.
    /// </summary>
    internal static unsafe uint GetElementCount(global::std.NativeElementVector* a)
    {
        return (uint)(*(int*)((byte*)a + 4) - *(int*)a) / 24u;
    }
    /// <summary>
    /// Returns the address of the end word at offset 4, so the end pointer can be read or replaced
    /// in place.
    /// </summary>
    internal static unsafe std.ContainerState** GetEndSlot(global::std.NativeElementSlots* a)
    {
        return (std.ContainerState**)((byte*)a + 4);
    }

    /// <summary>
    /// Returns the address of the begin word at offset 0.
    /// </summary>
    internal static unsafe std.ContainerState** GetBeginSlot(global::std.NativeElementSlots* a)
    {
        return (std.ContainerState**)a;
    }

    /// <summary>
    /// Reinterprets the slots vector as its base view at the same address, with no copy.
    /// </summary>
    internal static unsafe std.NativeElementSlotsBase* AsBaseView(global::std.NativeElementSlots* a)
    {
        return (std.NativeElementSlotsBase*)a;
    }

    /// <summary>
    /// Reinterprets the proxy as the base view at the same address, with no copy.
    /// </summary>
    internal static unsafe std.NativeElementSlotsBase* AsBaseView(global::std.NativeElementSlotsProxy* a)
    {
        return (std.NativeElementSlotsBase*)a;
    }

    /// <summary>
    /// Compares only the stored addresses of the two subscribe iterator cells. This is the continue
    /// condition for a walk toward the end cell.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsNotEqual(std.NativeSubscribeIterator* a, std.NativeSubscribeIterator* _Right)
    {
        return *(int*)a != *(int*)_Right;
    }

    /// <summary>
    /// Returns the SubscribeResult the cell points at. Only valid while the cell differs from the
    /// range's end cell.
    /// </summary>
    internal static unsafe Fenvaza.DeviceModelServices.Datatypes.External.SubscribeResult* GetBegin(std.NativeSubscribeIterator* a)
    {
        return *(Fenvaza.DeviceModelServices.Datatypes.External.SubscribeResult**)a;
    }

    /// <summary>
    /// Zeroes the cell and returns it for chaining.
    /// </summary>
    internal static unsafe std.NativeSubscribeIterator* ClearPointer(std.NativeSubscribeIterator* a)
    {
        *(int*)a = 0;
        return a;
    }

    /// <summary>
    /// The shift right by 4 divides the byte span by the 16-byte SubscribeResult size, applied to
    /// the signed difference before the cast. For example, begin 1000 and end 1048 gives 48
    /// &gt;&gt; 4 = 3.
    /// </summary>
    internal static unsafe uint GetCount(std.NativeSubscribeRange* a)
    {
        return (uint)(*(int*)((byte*)a + 4) - *(int*)a >> 4);
    }

    /// <summary>
    /// Copies the range's end word into b and returns b, giving the stopping point for a walk.
    /// </summary>
    internal static unsafe std.NativeSubscribeIterator* GetEndInto(std.NativeSubscribeRange* a, std.NativeSubscribeIterator* b)
    {
        *(int*)b = *(int*)((byte*)a + 4);
        return b;
    }

    /// <summary>
    /// Copies the range's begin word into b and returns b, giving the starting point for a walk.
    /// </summary>
    internal static unsafe std.NativeSubscribeIterator* GetBeginInto(std.NativeSubscribeRange* a, std.NativeSubscribeIterator* b)
    {
        *(int*)b = *(int*)a;
        return b;
    }

    /// <summary>
    /// True when both cells hold the same address.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsEqual(std.NativeSubscribeIterator* a, std.NativeSubscribeIterator* _Right)
    {
        return *(int*)a == *(int*)_Right;
    }

    /// <summary>
    /// Moves the cell forward by one 16-byte SubscribeResult, for example 1000 to 1016. This
    /// matches the shift in GetCount, so a walk from begin lands exactly on end.
    /// </summary>
    internal static unsafe std.NativeSubscribeIterator* Advance(std.NativeSubscribeIterator* a)
    {
        *(int*)a = *(int*)a + 16;
        return a;
    }

    /// <summary>
    /// Stores _Parg into the cell and returns it. The iterator then points at that SubscribeResult.
    /// </summary>
    internal static unsafe std.NativeSubscribeIterator* AssignPointer(std.NativeSubscribeIterator* a, Fenvaza.DeviceModelServices.Datatypes.External.SubscribeResult* _Parg, std._Container_base0* _Pvector)
    {
        *(Fenvaza.DeviceModelServices.Datatypes.External.SubscribeResult**)a = _Parg;
        return a;
    }

    /// <summary>
    /// Returns the address of the end word at offset 4, so it can be read or replaced in place.
    /// </summary>
    internal static unsafe Fenvaza.DeviceModelServices.Datatypes.External.SubscribeResult** GetEndSlot(global::std.NativeSubscribeSlots* a)
    {
        return (Fenvaza.DeviceModelServices.Datatypes.External.SubscribeResult**)((byte*)a + 4);
    }

    /// <summary>
    /// Returns the address of the begin word at offset 0.
    /// </summary>
    internal static unsafe Fenvaza.DeviceModelServices.Datatypes.External.SubscribeResult** GetBeginSlot(global::std.NativeSubscribeSlots* a)
    {
        return (Fenvaza.DeviceModelServices.Datatypes.External.SubscribeResult**)a;
    }

    /// <summary>
    /// Reinterprets the slots vector as its base view at the same address, with no copy.
    /// </summary>
    internal static unsafe std.NativeSubscribeSlotsBase* AsBaseView(global::std.NativeSubscribeSlots* a)
    {
        return (std.NativeSubscribeSlotsBase*)a;
    }

    /// <summary>
    /// Reinterprets the proxy as the base view at the same address, with no copy.
    /// </summary>
    internal static unsafe std.NativeSubscribeSlotsBase* AsBaseView(global::std.NativeSubscribeSlotsProxy* a)
    {
        return (std.NativeSubscribeSlotsBase*)a;
    }

    internal static unsafe void Noop(std.NativeSubscribeIterator* a, std.NativeSubscribeIterator* A_0)
    {
    }

    /// <summary>
    /// ExtractSubscriptionId reads the value from the native id, and the result is wrapped in a new
    /// managed SubscriptionId. The native id is left unchanged.
    /// </summary>
    internal static unsafe global::Fenvaza.DeviceModelServices.Managed.SubscriptionId ToManagedSubscriptionId(global::Fenvaza.DeviceModelServices.Datatypes.External.SubscriptionId* idToConvert)
    {
        return new global::Fenvaza.DeviceModelServices.Managed.SubscriptionId(ExtractSubscriptionId(idToConvert));
    }
}
