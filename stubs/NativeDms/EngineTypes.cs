// Stand-in for the native device-model-services engine's types (Fenvaza::DeviceModelServices::*,
// its Datatypes::External value and communication types, errors, lifetime states and the
// communication adapter) that 003's NativeInterop uses: compile-only declarations, opaque except for the
// fields and enumerations NativeInterop reads. The engine itself is not here.
#pragma warning disable CS0649, CS0169
namespace Fenvaza.DeviceModelServices
{
    public struct DataChangeCallbackCollection { }
    public struct DeviceModelServicesConfiguration
    {
        public enum ExtraInformationKey { Profibus_Ident_Number, Profinet_DeviceID, Profinet_VendorID }
    }
    /// <summary>
    /// Why the engine's device communication is disabled.
    /// </summary>
    public enum DisableReason { ConnectionBroken, UserDisconnect }
    public struct Isa100BlockInstance { }
    public struct PackageAttachment { }
}
namespace Fenvaza.DeviceModelServices.Datatypes.External
{
    public struct ActionArgument { }
    public struct BoolValue { }
    public unsafe struct BrowseResult
    {
        public std.VariableDataType dataType;
        public std.ContainerState* name;
        public BrowseResult.NodeType nodeType;
        public std.ContainerState* objectId;
        public std.ContainerState* uid;
        public struct NodeType { }
    }
    public struct ByteValue { }
    public unsafe struct CallIdentifier
    {
        public std.ContainerState* topic;
    }
    public struct ChangeNotificationData
    {
        public InnerErrorInfo innerErrorInfo;
        public StatusCode.Type statusCode;
        public uint time;
        public Value value;
    }
    public struct CommitResult { }
    public struct CreateSubscriptionResult
    {
        public SubscriptionId result;
        public uint revisedSubscriptionCycle;
    }
    public struct DateTimeType { }
    public struct DateTimeValue { }
    public struct DoubleValue { }
    public struct DownloadItem { }
    public struct DownloadItemType
    {
        public enum Type { Action, Parameter, Unknown }
    }
    public struct DownloadResult { }
    public struct DownloadType
    {
        public enum Type { Regular, VerifyOnly }
    }
    public struct EDDClass
    {
        public enum Type {  }
    }
    public struct EddFile { }
    public struct EDDVariableType
    {
        public enum Type { EDD_VT_ASCII, EDD_VT_BIT_ENUMERATED, EDD_VT_BITSTRING, EDD_VT_BOOLEAN, EDD_VT_DATE_AND_TIME, EDD_VT_DOUBLE, EDD_VT_DURATION, EDD_VT_EDD_DATE, EDD_VT_EMPTY, EDD_VT_ENUMERATED, EDD_VT_EUC, EDD_VT_FLOAT, EDD_VT_INDEX, EDD_VT_INTEGER, EDD_VT_OBJECT_REFERENCE, EDD_VT_OCTETSTRING, EDD_VT_PACKED_ASCII, EDD_VT_PASSWORD, EDD_VT_TIME, EDD_VT_TIME_VALUE, EDD_VT_UNSIGNED, EDD_VT_UNUSED, EDD_VT_VISIBLESTRING }
    }
    public struct EditContext { }
    public struct EmptyValue { }
    public struct ErrorDialogResult
    {
        public enum Type { abort, ignore, no, retry, yes }
    }
    public unsafe struct FailedParameter
    {
        public std.ContainerState* additionalDiagnostic;
        public StatusCode.Type statusCode;
        public std.ContainerState* tagName;
        public std.ContainerState* uniqueId;
    }
    public struct FloatValue { }
    public struct InnerErrorInfo { }
    public struct IntValue { }
    public struct InvalidValue { }
    public struct LegacyDownloadSequence { }
    public struct LongValue { }
    public struct MonitoredItemId { }
    public struct MonitoredItemSpecifier { }
    public struct OPCUADataType
    {
        public enum Type { Boolean, Byte, ByteString, DataValue, DateTime, DiagnosticInfo, Double, ExpandedNodeId, ExtensionObject, Float, Guid, Int16, Int32, Int64, LocalizedText, NodeId, QualifiedName, SByte, StatusCode, String, UInt16, UInt32, UInt64, Undefined, Variant, XmlElement }
    }
    public struct PackageType
    {
        public enum Type { CommunicationPackage, DevicePackage, LegacyPackage }
    }
    public struct Parameter { }
    public struct ParameterFilter
    {
        public enum FilterType { All, Device, File, Local, Modified, Static }
    }
    public struct RawValue { }
    public struct ReadSpecifier { }
    public struct SetParameterResult { }
    public struct StatusCode
    {
        public enum Type { Bad, Bad_AlreadyLocked, Bad_AttributeInvalid, Bad_ConfigurationError, Bad_DependentValueChanged, Bad_DeviceFailure, Bad_DominantValueChanged, Bad_IndexRangeInvalid, Bad_InvalidState, Bad_MaxAgeInvalid, Bad_NodeInvalid, Bad_NotConnected, Bad_NothingToDo, Bad_NotReadable, Bad_NotSupported, Bad_NotWritable, Bad_OutOfRange, Bad_OutOfService, Bad_RequestCancelled, Bad_SensorFailure, Bad_SubscriptionIdInvalid, Bad_Timeout, Bad_TooManyOperations, Bad_TooManySubscriptions, Bad_TypeMismatch, Bad_UIPHandleInvalid, Bad_UnexpectedError, Bad_UserAccessDenied, Bad_WaitingForInitialData, Good, Good_DependentValueChanged, Good_Edited, Good_LocalOverride, Good_PostActionFailed, Uncertain, Uncertain_DependentValueChanged, Uncertain_DominantValueChanged, Uncertain_EngineeringUnitsExceeded, Uncertain_InitialValue, Uncertain_LastUsuableValue, Uncertain_NoCommunicationLastValue, Uncertain_SensorNotAccurate, Uncertain_SubNormal, Uncertain_SubstituteValue }
    }
    public struct StringValue { }
    public struct StringValueAlt { }
    public struct SubscribeResult { }
    public struct SubscriptionId { }
    public struct TimeSpanType { }
    public struct TimeSpanValue { }
    public struct UIntValue { }
    public struct ULongValue { }
    public struct UnsubscribeResult { }
    public struct UploadResult { }
    public struct Value { }
    public struct ValueDerivedA { }
    public struct ValueDerivedB { }
    public struct ValueType
    {
        public enum Type { Array, Binary, Boolean, Byte, DateTime, Double, Empty, EnumValues, EUInfo, Float, Image, Int, Long, Range, String, TimeSpan, UInt, ULong }
    }
    public struct VoidResult { }
    public struct WriteResult { }
    public struct WriteSpecifier { }
}
namespace Fenvaza.DeviceModelServices.Datatypes.External.Communication
{
    public struct CommServerReadRequestItem
    {
        public uint eddValueSize;
        public std.ContainerState nodePath;
        public ValueType.Type valueType;
    }
    public struct CommServerReadResponseItem { }
    public unsafe struct CommServerWriteRequestItem
    {
        public uint eddValueSize;
        public std.ContainerState nodePath;
        public Value* pItemValue;
    }
    public struct CommServerWriteResponseItem { }
    public struct CommunicationError { }
    public unsafe struct CommunicationProtocol
    {
        /// <summary>
        /// The FDI_CP_* protocol constants, numbered as the managed CommunicationProtocol says they are.
        /// </summary>
        public enum Protocol { Hart = 1, Fieldbus = 2, Isa100 = 3, Profibus = 4, ProfiNet = 5, Generic = 6 }
    }
    public struct EddDataTypeEnum
    {
        public enum Type { ASCII, BIT_ENUMERATED, BITSTRING, BOOLEAN, DATE, DATE_AND_TIME, DOUBLE, DURATION, ENUMERATED, EUC, FLOAT, INTEGER, OCTET, PACKED_ASCII, PASSWORD, TIME, TIME_VALUE, UNSIGNED_INTEGER, VISIBLE }
    }
    public struct EddDataTypeInfo
    {
        public EddDataTypeEnum.Type EddDataType;
        public int Size;
    }
    public struct ProfibusReadRequest { }
    public struct ProfinetReadRequest { }
    public struct TransactionRequest { }
    public struct TransactionResponse { }
}
namespace Fenvaza.DeviceModelServices.e.__l2
{
    public struct wl { }
}
namespace Fenvaza.DeviceModelServices.Errors
{
    public struct Error { }
}
namespace Fenvaza.DeviceModelServices.f.__l2
{
    public struct wm { }
}
namespace Fenvaza.DeviceModelServices.Infrastructure.Exceptions
{
    public struct Exception { }
}
namespace Fenvaza.DeviceModelServices.LifetimeManager
{
    public struct SystemState
    {
        public enum Type { All, Configured, Initial, Online, Released, Releasing }
    }
}
namespace Fenvaza.DeviceModelServices.Managed
{
    /// <summary>
    /// The native adapter through which the engine reaches a managed device communication.
    /// </summary>
    public struct DeviceCommunicationAdapter { }
}
