/*
 * Checks that each transaction message type comes back whole from its static Cast when handed over
 * as the base request or response type, and that Cast refuses untyped messages with a missing
 * required key, a value of the wrong type or the wrong operation. Messages builds one sample of
 * each request and response kind. Request or Response pairs each sample with a delegate that calls
 * that type's Cast, so a single theory runs them all. GenericRequest copies a typed request's
 * parameters into a plain TransactionRequest, dropping or overwriting keys, to model a message
 * received in untyped form.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Fenvaza.DeviceModelServices.Managed.Communication;
using Xunit;

namespace Tests.DeviceModelServices
{
    public class TransactionMessageTests
    {
        /// <summary>
        /// Each row holds a message and its cast-back delegate. Every constructor argument is
        /// filled in, so a field that Cast drops or alters shows up as a difference in
        /// GetParameters.
        /// </summary>
        public static IEnumerable<object[]> Messages()
        {
            byte[] data = { 0x01, 0x02, 0x03 };
            byte[] codes = { 0xDE, 0x80 };
            CommunicationError error = new CommunicationError(CommunicationErrors.Timeout, "0x07", "timeout");
            FFBlockInformation block = new FFBlockInformation("AI_BLOCK", 1, 1200);
            // Request and Response adapt the Cast method group, whose parameter is
            // TransactionRequest or TransactionResponse, to the shared Func<TransactionBase,
            // TransactionBase> that the theory takes.
            yield return Request(new HartTransactionRequest("hart", 48, data), HartTransactionRequest.Cast);
            yield return Response(new HartTransactionResponse("hart", 48, data, 5, error), HartTransactionResponse.Cast);
            yield return Request(new FFReadRequest("ff", 1203, 2, block), FFReadRequest.Cast);
            yield return Response(new FFReadResponse("ff", 1203, 2, data, 5, error), FFReadResponse.Cast);
            yield return Request(new FFWriteRequest("ff", 1203, 2, data, block), FFWriteRequest.Cast);
            yield return Response(new FFWriteResponse("ff", 1203, 2, 5, error), FFWriteResponse.Cast);
            yield return Request(new FFGetODRequest("ff", 1203), FFGetODRequest.Cast);
            yield return Response(new FFGetODResponse("ff", 1203, data, error), FFGetODResponse.Cast);
            yield return Request(new ProfibusReadRequest("profibus", 1, 16), ProfibusReadRequest.Cast);
            yield return Response(new ProfibusReadResponse("profibus", 1, 16, data, codes, 5, error), ProfibusReadResponse.Cast);
            yield return Request(new ProfibusWriteRequest("profibus", 1, 16, data), ProfibusWriteRequest.Cast);
            yield return Response(new ProfibusWriteResponse("profibus", 1, 16, codes, 5, error), ProfibusWriteResponse.Cast);
            yield return Request(new ProfinetReadRequest("profinet", 1, 2, 0xAFF0, 3), ProfinetReadRequest.Cast);
            yield return Response(new ProfinetReadResponse("profinet", 1, 2, 0xAFF0, 3, data, codes, 5, error), ProfinetReadResponse.Cast);
            yield return Request(new ProfinetWriteRequest("profinet", 1, 2, 0xAFF0, 3, data), ProfinetWriteRequest.Cast);
            yield return Response(new ProfinetWriteResponse("profinet", 1, 2, 0xAFF0, 3, codes, 5, error), ProfinetWriteResponse.Cast);
            yield return Request(new Isa100ReadRequest("isa100", 2, 3, 4, 1), Isa100ReadRequest.Cast);
            yield return Response(new Isa100ReadResponse("isa100", 2, 3, 4, 1, data, 5, error), Isa100ReadResponse.Cast);
            yield return Request(new Isa100WriteRequest("isa100", 2, 3, 4, 1, data), Isa100WriteRequest.Cast);
            yield return Response(new Isa100WriteResponse("isa100", 2, 3, 4, 1, 5, error), Isa100WriteResponse.Cast);
        }

        [Theory]
        [MemberData(nameof(Messages))]
        public void MessageCastBackFromItsGenericFormKeepsEveryField(TransactionBase message, Func<TransactionBase, TransactionBase> castBack)
        {
            // The delegate gets the typed sample itself, seen only through the base type, and must
            // rebuild it from its parameters.
            TransactionBase typed = castBack(message);

            // Cast must build a new object even when its argument already has the target type;
            // returning the argument would fail here.
            Assert.NotSame(message, typed);
            Assert.IsType(message.GetType(), typed);
            // Both parameter sets are sorted by key before comparing, so only the keys and their
            // values count, not the order GetParameters yields them in.
            Assert.Equal(message.GetParameters().OrderBy(field => field.Key), typed.GetParameters().OrderBy(field => field.Key));
        }

        [Fact]
        public void ProfinetMessagesReportProfinet()
        {
            TransactionBase[] messages =
            {
                new ProfinetReadRequest("profinet", 1, 2, 0xAFF0, 3),
                new ProfinetReadResponse("profinet", 1, 2, 0xAFF0, 3, new byte[0], new byte[0], 0, null),
                new ProfinetWriteRequest("profinet", 1, 2, 0xAFF0, 3, new byte[0]),
                new ProfinetWriteResponse("profinet", 1, 2, 0xAFF0, 3, new byte[0], 0, null),
            };

            // Assert.All checks all four read and write messages, requests and responses alike,
            // and reports every one that fails.
            Assert.All(messages, message => Assert.Equal(CommunicationProtocol.PROFINET, message.GetCommunicationProtocol()));
        }

        [Fact]
        public void MissingOptionalFieldsCastBackAsDefaults()
        {
            // The copy leaves out SUB_INDEX and BLOCKINFO while keeping the index 1203, so Cast
            // has to treat both keys as optional.
            TransactionRequest generic = new GenericRequest(new FFReadRequest("ff", 1203), "SUB_INDEX", "BLOCKINFO");

            FFReadRequest typed = FFReadRequest.Cast(generic);

            Assert.Equal(1203u, typed.GetIndex());
            // A missing sub-index must come back as not valid rather than as a zero sub-index.
            Assert.False(typed.IsSubIndexValid());
            Assert.Null(typed.GetBlockInfo());
        }

        public static IEnumerable<object[]> RejectedMessages()
        {
            // Each row is an action that must throw and a fragment its message must contain: first
            // the required INDEX key is dropped, then Command is overwritten with a boxed int,
            // then a write request is handed to the read request's Cast.
            yield return new object[] { (Action)(() => ProfibusReadRequest.Cast(new GenericRequest(new ProfibusReadRequest("profibus", 1, 16), "INDEX"))), "'INDEX' is null" };
            yield return new object[] { (Action)(() => HartTransactionRequest.Cast(new GenericRequest(new HartTransactionRequest("hart", 48, new byte[0])).With("Command", 48))), "'Command' has invalid type" };
            yield return new object[] { (Action)(() => FFReadRequest.Cast(new FFWriteRequest("ff", 1203, new byte[0]))), "has invalid value 'WRITE' (expected 'READ')" };
        }

        [Theory]
        [MemberData(nameof(RejectedMessages))]
        public void CastRejectsMissingRequiredKeyWrongTypeAndWrongOperation(Action cast, string reason)
        {
            // Assert.Throws passes only for exactly ArgumentException, not for a type derived from
            // it.
            ArgumentException exception = Assert.Throws<ArgumentException>(cast);

            Assert.Contains(reason, exception.Message);
        }

        private static object[] Request<T>(T message, Func<TransactionRequest, T> cast) where T : TransactionRequest
        {
            // The downcast to TransactionRequest always succeeds because Messages passes only
            // requests through this helper.
            return new object[] { message, (Func<TransactionBase, TransactionBase>)(generic => cast((TransactionRequest)generic)) };
        }

        private static object[] Response<T>(T message, Func<TransactionResponse, T> cast) where T : TransactionResponse
        {
            return new object[] { message, (Func<TransactionBase, TransactionBase>)(generic => cast((TransactionResponse)generic)) };
        }

        /// <summary>
        /// A generic request as another party would hand it on: the fields of a typed request, some
        /// left out or replaced.
        /// </summary>
        private sealed class GenericRequest : TransactionRequest
        {
            /// <summary>
            /// The copy keeps the source's transaction id and protocol and every parameter whose
            /// key is not listed. With no keys given, it is a full copy.
            /// </summary>
            public GenericRequest(TransactionRequest source, params string[] missingKeys)
                : base(source.GetTransactionId(), source.GetCommunicationProtocol())
            {
                foreach (KeyValuePair<string, object> field in source.GetParameters().Where(field => !missingKeys.Contains(field.Key)))
                {
                    SetParameter(field.Key, field.Value);
                }
            }

            /// <summary>
            /// Returns this so that a caller can put a different value under a key right after
            /// construction, as the wrong-type row does.
            /// </summary>
            public GenericRequest With(string key, object value)
            {
                SetParameter(key, value);
                return this;
            }
        }
    }
}
