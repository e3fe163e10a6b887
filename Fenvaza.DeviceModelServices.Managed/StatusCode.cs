/*
 * Holds OPC UA style status codes in a signed int enum, so 32-bit codes with the top bit set
 * appear as negative numbers. Severity sits in the top two bits: Good codes lie from 0 up to 2^30
 * − 1, Uncertain ones from 2^30 up to 2^31 − 1, and Bad ones are all negative.
 */
namespace Fenvaza.DeviceModelServices.Managed
{
    public enum StatusCode
    {
        Good = 0,
        Good_LocalOverride = 9830400,
        Good_DependentValueChanged = 14680064,
        Good_Edited = 14417920,
        Good_PostActionFailed = 14483456,
        /// <summary>
        /// Bad is -2^31, which is 0x80000000 read as signed; every Bad code here is below zero, for
        /// example Bad_Timeout at -2138767360, so a sign test tells Bad apart from the rest.
        /// </summary>
        Bad = -2147483648,
        Bad_AlreadyLocked = -2144796672,
        Bad_AttributeInvalid = -2144010240,
        Bad_ConfigurationError = -2138505216,
        Bad_DeviceFailure = -2138374144,
        Bad_DominantValueChanged = -2132738048,
        Bad_DependentValueChanged = -2132606976,
        Bad_IndexRangeInvalid = -2143944704,
        Bad_InvalidState = -2136014848,
        Bad_MaxAgeInvalid = -2140143616,
        Bad_NodeInvalid = -2144141312,
        Bad_NotConnected = -2138439680,
        Bad_NothingToDo = -2146500608,
        Bad_NotReadable = -2143682560,
        Bad_NotSupported = -2143485952,
        Bad_NotWritable = -2143617024,
        Bad_OutOfRange = -2143551488,
        Bad_OutOfService = -2138243072,
        Bad_RequestCancelled = -2141585408,
        Bad_SensorFailure = -2138308608,
        Bad_SubscriptionIdInvalid = -2144862208,
        Bad_Timeout = -2138767360,
        Bad_TooManyOperations = -2146435072,
        Bad_TooManySubscriptions = -2139684864,
        Bad_TypeMismatch = -2139881472,
        Bad_UIPHandleInvalid = -2140405760,
        Bad_UnexpectedError = -2147418112,
        Bad_UserAccessDenied = -2145452032,
        Bad_WaitingForInitialData = -2144206848,
        /// <summary>
        /// Uncertain is 2^30 (0x40000000); for example Uncertain_SubNormal at 1083506688 is at
        /// least 2^30 and below 2^31, so it tests as Uncertain.
        /// </summary>
        Uncertain = 1073741824,
        Uncertain_DependentValueChanged = 1088552960,
        Uncertain_DominantValueChanged = 1088290816,
        Uncertain_NoCommunicationLastValue = 1083113472,
        Uncertain_LastUsuableValue = 1083179008,        
        Uncertain_SubstituteValue = 1083244544,
        Uncertain_InitialValue = 1083310080,
        Uncertain_SensorNotAccurate = 1083375616,
        Uncertain_EngineeringUnitsExceeded = 1083441152,
        Uncertain_SubNormal = 1083506688,
    }
}
