/*
 * Checks that each managed error type reports the status code and message the tests expect, and
 * that the protocol and disable-reason converters map managed enum values to their native
 * counterparts. The using aliases keep the native enums apart from managed ones of the same name.
 * The theories draw their cases from the Errors member data or from inline data, and run once per
 * case.
 */
using System;
using System.Collections.Generic;
using Fenvaza.DeviceModelServices.Managed;
using Fenvaza.DeviceModelServices.Managed.Communication;
using Fenvaza.DeviceModelServices.Managed.Errors;
using Xunit;
using NativeDisableReason = Fenvaza.DeviceModelServices.DisableReason;
using NativeProtocol = Fenvaza.DeviceModelServices.Datatypes.External.Communication.CommunicationProtocol.Protocol;

namespace Tests.DeviceModelServices
{
    public class ErrorAndConverterTests
    {
        /// <summary>
        /// Each row holds an error instance, its expected StatusCode and its expected Message. Some
        /// errors keep the caller's text (new Error("failed") gives "failed"). Others ignore their
        /// argument and report fixed text: ArgumentNullError("editContext") gives "Argument is
        /// null", and InvalidNodePathError("Device.Temperature") gives "Invalid node path".
        /// </summary>
        public static IEnumerable<object[]> Errors()
        {
            yield return new object[] { new Error("failed"), StatusCode.Bad, "failed" };
            yield return new object[] { new ArgumentNullError("editContext"), StatusCode.Bad, "Argument is null" };
            yield return new object[] { new OperationCancelError("cancelled"), StatusCode.Bad_RequestCancelled, "cancelled" };
            yield return new object[] { new InvalidOperationError("not now"), StatusCode.Bad, "not now" };
            yield return new object[] { new BuiltinDialogAbortedError("aborted", BuiltinDialogAbortedError.UiEngineErrorCode.UipDoomed), StatusCode.Bad, "aborted" };
            yield return new object[] { new InvalidSubscriptionIdError(new SubscriptionId(7)), StatusCode.Bad_SubscriptionIdInvalid, "Invalid subscription id" };
            yield return new object[] { new InvalidNodePathError("Device.Temperature"), StatusCode.Bad_NodeInvalid, "Invalid node path" };
            yield return new object[] { new InvalidMaxAgeError(), StatusCode.Bad_MaxAgeInvalid, "Invalid MaxAge value" };
            yield return new object[] { new InvalidAttributeError(), StatusCode.Bad_AttributeInvalid, "Invalid attribute" };
            // UnknownEditContextError takes its status code as an argument, so this row checks
            // that the code is passed through unchanged. The ConfigurationFailedError and
            // UnexpectedExceptionError rows below check the same.
            yield return new object[] { new UnknownEditContextError("no context", StatusCode.Bad_NodeInvalid), StatusCode.Bad_NodeInvalid, "no context" };
            yield return new object[] { new NotConnectedError("offline"), StatusCode.Bad_NotConnected, "offline" };
            yield return new object[] { new NothingToDoError("idle"), StatusCode.Bad_NothingToDo, "idle" };
            yield return new object[] { new ConfigurationFailedError("bad package", StatusCode.Bad_ConfigurationError), StatusCode.Bad_ConfigurationError, "bad package" };
            yield return new object[] { new UnexpectedExceptionError("crashed", StatusCode.Bad_UnexpectedError, new InvalidOperationException()), StatusCode.Bad_UnexpectedError, "crashed" };
            yield return new object[] { new InvalidSystemStateError(SystemState.Released), StatusCode.Bad_InvalidState, "Operation not allowed in current System state" };
        }

        [Theory]
        [MemberData(nameof(Errors))]
        public void EachErrorCarriesItsStatusCodeAndMessage(Error error, StatusCode statusCode, string message)
        {
            Assert.Equal(statusCode, error.StatusCode);
            Assert.Equal(message, error.Message);
        }

        /// <summary>
        /// Each pair is checked in both directions, so these six values must map one-to-one between
        /// managed and native.
        /// </summary>
        [Theory]
        [InlineData(CommunicationProtocol.HART, NativeProtocol.Hart)]
        [InlineData(CommunicationProtocol.FF, NativeProtocol.Fieldbus)]
        [InlineData(CommunicationProtocol.ISA100, NativeProtocol.Isa100)]
        [InlineData(CommunicationProtocol.PROFIBUS, NativeProtocol.Profibus)]
        [InlineData(CommunicationProtocol.PROFINET, NativeProtocol.ProfiNet)]
        [InlineData(CommunicationProtocol.GENERIC, NativeProtocol.Generic)]
        public void ProtocolConverterMapsEachValueBothWays(CommunicationProtocol managed, NativeProtocol native)
        {
            Assert.Equal(native, CommunicationProtocolConverter.ToUnmanaged(managed));
            Assert.Equal(managed, CommunicationProtocolConverter.ToManaged(native));
        }

        /// <summary>
        /// Only the managed-to-native direction is checked here; no reverse mapping is tested.
        /// </summary>
        [Theory]
        [InlineData(DisableReason.ConnectionBroken, NativeDisableReason.ConnectionBroken)]
        [InlineData(DisableReason.UserDisconnect, NativeDisableReason.UserDisconnect)]
        public void DisableReasonConverterMapsEachValue(DisableReason managed, NativeDisableReason native)
        {
            Assert.Equal(native, CommunicationDisableReasonConverter.ToUnmanaged(managed));
        }

        [Fact]
        public void ConvertersRejectValuesWithoutCounterpart()
        {
            // Undefined has no native counterpart and must throw ArgumentException rather than map
            // to some default.
            Assert.Throws<ArgumentException>(() => CommunicationProtocolConverter.ToUnmanaged(CommunicationProtocol.Undefined));
            Assert.Throws<ArgumentException>(() => CommunicationProtocolConverter.ToManaged((NativeProtocol)0));
            // The disable-reason converter must throw InvalidOperationException, not
            // ArgumentException, for the cast value 2. Changing either converter's exception type
            // breaks this test.
            Assert.Throws<InvalidOperationException>(() => CommunicationDisableReasonConverter.ToUnmanaged((DisableReason)2));
        }
    }
}
