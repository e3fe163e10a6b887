/*
 * Converts communication data between native structures, reached through pointers and exported
 * accessor functions, and the managed Fenvaza types. Subscription ids and system states go both
 * ways, and incoming native read requests, data type info and comm-server request items become
 * managed values. Outgoing managed transaction responses become native objects. The response
 * conversion picks a concrete response type, builds its native counterpart with the matching
 * CreateNative overload, attaches a native error object built from the response's error info, and
 * hands the pointer to unmanaged code, which destroys it. Each enum mapping is one-to-one by name
 * and throws on any value it does not list.
 */
using System;

internal partial class NativeInterop
{
    internal static unsafe Fenvaza.DeviceModelServices.Datatypes.External.SubscriptionId* ToNativeSubscriptionId(
        Fenvaza.DeviceModelServices.Datatypes.External.SubscriptionId* marshalledId,
        Fenvaza.DeviceModelServices.Managed.SubscriptionId idToConvert)
    {
        // The null check comes first because the Id read below would otherwise throw a
        // NullReferenceException. Callers get an ArgumentNullException instead.
        if (null == idToConvert)
        {
            throw new ArgumentNullException("subscriptionId");
        }

        // Convert to native
        uint id = idToConvert.Id;
        // No memory is allocated here. The caller supplies the storage behind marshalledId,
        // SubscriptionId_Ctor receives that pointer with the managed id, and the caller keeps
        // ownership of that memory.
        SubscriptionId_Ctor(marshalledId, id);
        // The same pointer the caller passed in is returned, so the call can be used inline as an
        // argument to a native function.
        return marshalledId;
    }

    internal static Fenvaza.DeviceModelServices.Managed.SystemState ToManagedSystemState(Fenvaza.DeviceModelServices.LifetimeManager.SystemState.Type systemState)
    {
        // Each native state maps to the managed member of the same name. For example, Type.Online
        // returns SystemState.Online. A native value outside the six listed cases, such as an
        // unknown integer cast to the enum, throws ArgumentException instead of passing through.
        switch (systemState)
        {
            case Fenvaza.DeviceModelServices.LifetimeManager.SystemState.Type.Initial:
                return Fenvaza.DeviceModelServices.Managed.SystemState.Initial;
            case Fenvaza.DeviceModelServices.LifetimeManager.SystemState.Type.Configured:
                return Fenvaza.DeviceModelServices.Managed.SystemState.Configured;
            case Fenvaza.DeviceModelServices.LifetimeManager.SystemState.Type.Online:
                return Fenvaza.DeviceModelServices.Managed.SystemState.Online;
            case Fenvaza.DeviceModelServices.LifetimeManager.SystemState.Type.Releasing:
                return Fenvaza.DeviceModelServices.Managed.SystemState.Releasing;
            case Fenvaza.DeviceModelServices.LifetimeManager.SystemState.Type.Released:
                return Fenvaza.DeviceModelServices.Managed.SystemState.Released;
            case Fenvaza.DeviceModelServices.LifetimeManager.SystemState.Type.All:
                return Fenvaza.DeviceModelServices.Managed.SystemState.All;
            default:
                throw new ArgumentException("Invalid SystemState", "systemState");
        }
    }

    internal static Fenvaza.DeviceModelServices.LifetimeManager.SystemState.Type ToNativeSystemStateType(Fenvaza.DeviceModelServices.Managed.SystemState systemState)
    {
        // This is the inverse of ToManagedSystemState with the same six pairs, so a value
        // converted one way and back returns unchanged. A managed value outside these cases throws
        // ArgumentException.
        switch (systemState)
        {
        case Fenvaza.DeviceModelServices.Managed.SystemState.Initial:
            return Fenvaza.DeviceModelServices.LifetimeManager.SystemState.Type.Initial;
        case Fenvaza.DeviceModelServices.Managed.SystemState.Configured:
            return Fenvaza.DeviceModelServices.LifetimeManager.SystemState.Type.Configured;
        case Fenvaza.DeviceModelServices.Managed.SystemState.Online:
            return Fenvaza.DeviceModelServices.LifetimeManager.SystemState.Type.Online;
        case Fenvaza.DeviceModelServices.Managed.SystemState.Releasing:
            return Fenvaza.DeviceModelServices.LifetimeManager.SystemState.Type.Releasing;
        case Fenvaza.DeviceModelServices.Managed.SystemState.Released:
            return Fenvaza.DeviceModelServices.LifetimeManager.SystemState.Type.Released;
        case Fenvaza.DeviceModelServices.Managed.SystemState.All:
            return Fenvaza.DeviceModelServices.LifetimeManager.SystemState.Type.All;
        default:
            throw new ArgumentException("Invalid SystemState", "systemState");
        }
    }

    internal static unsafe Fenvaza.DeviceModelServices.Managed.Communication.ProfibusReadRequest ToManagedProfibusReadRequest(Fenvaza.DeviceModelServices.Datatypes.External.Communication.ProfibusReadRequest* requestToConvert)
    {
        // The path is read through the TransactionRequest accessor by casting the request pointer
        // to that type. The native string is then converted to a managed string.
        string path = ConvertNativeStringToManaged(TransactionRequest_GetPath((Fenvaza.DeviceModelServices.Datatypes.External.Communication.TransactionRequest*)requestToConvert));
        uint slot = ProfibusReadRequest_GetSlot(requestToConvert);
        uint index = ProfibusReadRequest_GetIndex(requestToConvert);

        // Slot and index are narrowed from uint to byte. Values up to 255 pass unchanged, while
        // larger values keep only their low 8 bits; for example, 300 becomes 44.
        return new Fenvaza.DeviceModelServices.Managed.Communication.ProfibusReadRequest(
            path,
            (byte)slot,
            (byte)index);
    }

    internal static unsafe Fenvaza.DeviceModelServices.Managed.Communication.ProfinetReadRequest ToManagedProfinetReadRequest(Fenvaza.DeviceModelServices.Datatypes.External.Communication.ProfinetReadRequest* requestToConvert)
    {
        string path = ConvertNativeStringToManaged(TransactionRequest_GetPath((Fenvaza.DeviceModelServices.Datatypes.External.Communication.TransactionRequest*)requestToConvert));
        // Slot and index are read with the Profibus accessors by casting the Profinet pointer to a
        // ProfibusReadRequest pointer. Subslot and api are read with the Profinet accessors.
        uint slot = ProfibusReadRequest_GetSlot((Fenvaza.DeviceModelServices.Datatypes.External.Communication.ProfibusReadRequest*)requestToConvert);
        uint subslot = ProfinetReadRequest_GetSubslot(requestToConvert);
        uint index = ProfibusReadRequest_GetIndex((Fenvaza.DeviceModelServices.Datatypes.External.Communication.ProfibusReadRequest*)requestToConvert);
        uint api = ProfinetReadRequest_GetApi(requestToConvert);

        // Unlike the Profibus conversion, all four numbers stay uint, so no narrowing takes place.
        return new Fenvaza.DeviceModelServices.Managed.Communication.ProfinetReadRequest(
            path,
            slot,
            subslot,
            index,
            api);
    }

    internal static unsafe Fenvaza.DeviceModelServices.Managed.Communication.EddDataTypeInfo ToManagedEddDataTypeInfo(Fenvaza.DeviceModelServices.Datatypes.External.Communication.EddDataTypeInfo* requestToConvert)
    {
        // The result starts from its default value and only these two fields are set. The data
        // type is mapped by ToManagedDataType and the size is copied as is.
        Fenvaza.DeviceModelServices.Managed.Communication.EddDataTypeInfo eddDataTypeInfo = default(Fenvaza.DeviceModelServices.Managed.Communication.EddDataTypeInfo);
        eddDataTypeInfo.EddDataType = ToManagedDataType(requestToConvert->EddDataType);
        eddDataTypeInfo.Size = requestToConvert->Size;
        return eddDataTypeInfo;
    }

    /*!
        Utility function to convert a CommServerReadRequestItem from Native
        format to the managed CommServerReadRequestItem format.
        @param itemToConvert the CommServerReadRequestItem to be converted.
        @return returns a converted managed CommServerReadRequestItem.
    */
    internal static unsafe Fenvaza.DeviceModelServices.Managed.Communication.CommServerReadRequestItem ToManagedCommServerReadRequestItem(
        Fenvaza.DeviceModelServices.Datatypes.External.Communication.CommServerReadRequestItem* itemToConvert)
    {
        // Only NodePath, ValueType and EddValueSize are filled in on the default item, and those
        // values are read from the native item.
        Fenvaza.DeviceModelServices.Managed.Communication.CommServerReadRequestItem item = default(Fenvaza.DeviceModelServices.Managed.Communication.CommServerReadRequestItem);
        // The null-terminated text from c_str() is copied into a new managed string. The managed
        // item therefore keeps no reference to native memory after the conversion.
        item.NodePath = new string(itemToConvert->nodePath.c_str());

        Fenvaza.DeviceModelServices.Managed.ValueType valueType;
        // Eighteen native value types each map to the managed member of the same name. For
        // example, Type.Float becomes ValueType.Float. Any value not listed throws
        // ArgumentOutOfRangeException, so the item is never returned with an unmapped type.
        switch (itemToConvert->valueType)
        {
            case Fenvaza.DeviceModelServices.Datatypes.External.ValueType.Type.Empty:
                valueType = Fenvaza.DeviceModelServices.Managed.ValueType.Empty;
                break;
            case Fenvaza.DeviceModelServices.Datatypes.External.ValueType.Type.Byte:
                valueType = Fenvaza.DeviceModelServices.Managed.ValueType.Byte;
                break;
            case Fenvaza.DeviceModelServices.Datatypes.External.ValueType.Type.Int:
                valueType = Fenvaza.DeviceModelServices.Managed.ValueType.Int;
                break;
            case Fenvaza.DeviceModelServices.Datatypes.External.ValueType.Type.UInt:
                valueType = Fenvaza.DeviceModelServices.Managed.ValueType.UInt;
                break;
            case Fenvaza.DeviceModelServices.Datatypes.External.ValueType.Type.Long:
                valueType = Fenvaza.DeviceModelServices.Managed.ValueType.Long;
                break;
            case Fenvaza.DeviceModelServices.Datatypes.External.ValueType.Type.ULong:
                valueType = Fenvaza.DeviceModelServices.Managed.ValueType.ULong;
                break;
            case Fenvaza.DeviceModelServices.Datatypes.External.ValueType.Type.Float:
                valueType = Fenvaza.DeviceModelServices.Managed.ValueType.Float;
                break;
            case Fenvaza.DeviceModelServices.Datatypes.External.ValueType.Type.Double:
                valueType = Fenvaza.DeviceModelServices.Managed.ValueType.Double;
                break;
            case Fenvaza.DeviceModelServices.Datatypes.External.ValueType.Type.Boolean:
                valueType = Fenvaza.DeviceModelServices.Managed.ValueType.Boolean;
                break;
            case Fenvaza.DeviceModelServices.Datatypes.External.ValueType.Type.String:
                valueType = Fenvaza.DeviceModelServices.Managed.ValueType.String;
                break;
            case Fenvaza.DeviceModelServices.Datatypes.External.ValueType.Type.Image:
                valueType = Fenvaza.DeviceModelServices.Managed.ValueType.Image;
                break;
            case Fenvaza.DeviceModelServices.Datatypes.External.ValueType.Type.Binary:
                valueType = Fenvaza.DeviceModelServices.Managed.ValueType.Binary;
                break;
            case Fenvaza.DeviceModelServices.Datatypes.External.ValueType.Type.DateTime:
                valueType = Fenvaza.DeviceModelServices.Managed.ValueType.DateTime;
                break;
            case Fenvaza.DeviceModelServices.Datatypes.External.ValueType.Type.TimeSpan:
                valueType = Fenvaza.DeviceModelServices.Managed.ValueType.TimeSpan;
                break;
            case Fenvaza.DeviceModelServices.Datatypes.External.ValueType.Type.EUInfo:
                valueType = Fenvaza.DeviceModelServices.Managed.ValueType.EUInfo;
                break;
            case Fenvaza.DeviceModelServices.Datatypes.External.ValueType.Type.Array:
                valueType = Fenvaza.DeviceModelServices.Managed.ValueType.Array;
                break;
            case Fenvaza.DeviceModelServices.Datatypes.External.ValueType.Type.Range:
                valueType = Fenvaza.DeviceModelServices.Managed.ValueType.Range;
                break;
            case Fenvaza.DeviceModelServices.Datatypes.External.ValueType.Type.EnumValues:
                valueType = Fenvaza.DeviceModelServices.Managed.ValueType.EnumValues;
                break;
            default:
                throw new ArgumentOutOfRangeException("valueType");
        }

        // Because valueType is set in every case that does not throw, it is always assigned by
        // this point.
        item.ValueType = valueType;
        item.EddValueSize = itemToConvert->eddValueSize;
        return item;
    }

    /*!
        Utility function to convert a CommServerWriteRequestItem from Native
        format to the managed CommServerWriteRequestItem format.
        @param itemToConvert the CommServerWriteRequestItem to be converted.
        @return returns a converted managed CommServerWriteRequestItem.
    */
    internal static unsafe Fenvaza.DeviceModelServices.Managed.Communication.CommServerWriteRequestItem ToManagedCommServerWriteRequestItem(
        Fenvaza.DeviceModelServices.Datatypes.External.Communication.CommServerWriteRequestItem* itemToConvert)
    {
        // This mirrors the read-item conversion, except that it carries the value to write instead
        // of a value type.
        Fenvaza.DeviceModelServices.Managed.Communication.CommServerWriteRequestItem item = default(Fenvaza.DeviceModelServices.Managed.Communication.CommServerWriteRequestItem);
        // As in the read item, the node path text is copied into a managed string. It is not
        // referenced in native memory.
        item.NodePath = new string(itemToConvert->nodePath.c_str());
        // The native value behind pItemValue is converted by ToManagedValue. The item keeps that
        // managed result, not the pointer.
        item.ItemValue = ToManagedValue(itemToConvert->pItemValue);
        item.EddValueSize = itemToConvert->eddValueSize;
        return item;
    }

    internal static unsafe Fenvaza.DeviceModelServices.Datatypes.External.Communication.TransactionResponse*
        ToNativeTransactionResponse(Fenvaza.DeviceModelServices.Managed.Communication.TransactionResponse managedTransactionResponse)
    {
        Fenvaza.DeviceModelServices.Datatypes.External.Communication.TransactionResponse* response;

        // All twelve as-casts run up front. Each one yields null unless the object is of that type
        // or derives from it, and a null argument makes all twelve null.
        Fenvaza.DeviceModelServices.Managed.Communication.HartTransactionResponse hartTransactionResponse = managedTransactionResponse as Fenvaza.DeviceModelServices.Managed.Communication.HartTransactionResponse;
        Fenvaza.DeviceModelServices.Managed.Communication.GenericTransactionResponse genericTransactionResponse = managedTransactionResponse as Fenvaza.DeviceModelServices.Managed.Communication.GenericTransactionResponse;
        Fenvaza.DeviceModelServices.Managed.Communication.FFReadResponse ffReadResponse = managedTransactionResponse as Fenvaza.DeviceModelServices.Managed.Communication.FFReadResponse;
        Fenvaza.DeviceModelServices.Managed.Communication.FFWriteResponse ffWriteResponse = managedTransactionResponse as Fenvaza.DeviceModelServices.Managed.Communication.FFWriteResponse;
        Fenvaza.DeviceModelServices.Managed.Communication.FFGetODResponse ffGetODResponse = managedTransactionResponse as Fenvaza.DeviceModelServices.Managed.Communication.FFGetODResponse;
        Fenvaza.DeviceModelServices.Managed.Communication.ProfinetReadResponse profinetReadResponse = managedTransactionResponse as Fenvaza.DeviceModelServices.Managed.Communication.ProfinetReadResponse;
        Fenvaza.DeviceModelServices.Managed.Communication.ProfinetWriteResponse profinetWriteResponse = managedTransactionResponse as Fenvaza.DeviceModelServices.Managed.Communication.ProfinetWriteResponse;
        Fenvaza.DeviceModelServices.Managed.Communication.ProfibusReadResponse profibusReadResponse = managedTransactionResponse as Fenvaza.DeviceModelServices.Managed.Communication.ProfibusReadResponse;
        Fenvaza.DeviceModelServices.Managed.Communication.ProfibusWriteResponse profibusWriteResponse = managedTransactionResponse as Fenvaza.DeviceModelServices.Managed.Communication.ProfibusWriteResponse;
        Fenvaza.DeviceModelServices.Managed.Communication.CommServerTransactionResponse commServerTransactionResponse = managedTransactionResponse as Fenvaza.DeviceModelServices.Managed.Communication.CommServerTransactionResponse;
        Fenvaza.DeviceModelServices.Managed.Communication.Isa100ReadResponse isa100ReadResponse = managedTransactionResponse as Fenvaza.DeviceModelServices.Managed.Communication.Isa100ReadResponse;
        Fenvaza.DeviceModelServices.Managed.Communication.Isa100WriteResponse isa100WriteResponse = managedTransactionResponse as Fenvaza.DeviceModelServices.Managed.Communication.Isa100WriteResponse;
        // The first non-null match in this chain decides which CreateNative overload runs. If one
        // response type derives from another, the branch listed earlier takes it, so reordering
        // the chain can change the native type produced. Note that FFGetODResponse is tested
        // before FFWriteResponse.
        if (hartTransactionResponse != null)
        {
            // Each overload's result is cast to the TransactionResponse base pointer, so the code
            // after the chain can treat every concrete type the same way.
            response = (Fenvaza.DeviceModelServices.Datatypes.External.Communication.TransactionResponse*)CreateNative(hartTransactionResponse);
        }
        else if (genericTransactionResponse != null)
        {
            response = (Fenvaza.DeviceModelServices.Datatypes.External.Communication.TransactionResponse*)CreateNative(genericTransactionResponse);
        }
        else if (ffReadResponse != null)
        {
            response = (Fenvaza.DeviceModelServices.Datatypes.External.Communication.TransactionResponse*)CreateNative(ffReadResponse);
        }
        else if (ffGetODResponse != null)
        {
            response = (Fenvaza.DeviceModelServices.Datatypes.External.Communication.TransactionResponse*)CreateNative(ffGetODResponse);
        }
        else if (ffWriteResponse != null)
        {
            response = (Fenvaza.DeviceModelServices.Datatypes.External.Communication.TransactionResponse*)CreateNative(ffWriteResponse);
        }
        else if (profinetReadResponse != null)
        {
            response = (Fenvaza.DeviceModelServices.Datatypes.External.Communication.TransactionResponse*)CreateNative(profinetReadResponse);
        }
        else if (profinetWriteResponse != null)
        {
            response = (Fenvaza.DeviceModelServices.Datatypes.External.Communication.TransactionResponse*)CreateNative(profinetWriteResponse);
        }
        else if (profibusReadResponse != null)
        {
            response = (Fenvaza.DeviceModelServices.Datatypes.External.Communication.TransactionResponse*)CreateNative(profibusReadResponse);
        }
        else if (profibusWriteResponse != null)
        {
            response = (Fenvaza.DeviceModelServices.Datatypes.External.Communication.TransactionResponse*)CreateNative(profibusWriteResponse);
        }
        else if (commServerTransactionResponse != null)
        {
            response = (Fenvaza.DeviceModelServices.Datatypes.External.Communication.TransactionResponse*)CreateNative(commServerTransactionResponse);
        }
        else if (isa100ReadResponse != null)
        {
            response = (Fenvaza.DeviceModelServices.Datatypes.External.Communication.TransactionResponse*)CreateNative(isa100ReadResponse);
        }
        else if (isa100WriteResponse != null)
        {
            response = (Fenvaza.DeviceModelServices.Datatypes.External.Communication.TransactionResponse*)CreateNative(isa100WriteResponse);
        }
        else
        {
            // This branch is reached for a null argument or any type not listed above, so a null
            // response also gets this exception. No CreateNative call has run before the throw, so
            // no native object is created on this path.
            throw new ArgumentOutOfRangeException("managedTransactionResponse", "unsupported TransactionResponse type");
        }

        // Create the error struct and copy the members from managed to native
        // and attach it to the TransactionResponse::errorInfo member
        Fenvaza.DeviceModelServices.Datatypes.External.Communication.CommunicationError* errInfo = CreateNative(managedTransactionResponse.GetErrorInfo());
        // Every branch above either assigned response or threw, so response is always set here.
        // The error info is attached through the shared base pointer, which lets one call serve
        // all twelve concrete types. It runs only after the type-specific object exists.
        TransactionResponse_SetErrorInfo(response, errInfo);
        // We're passing response* out of this function. It is being used
        // by unmanaged code, which will handle its destruction.
        return response;
    }
}
