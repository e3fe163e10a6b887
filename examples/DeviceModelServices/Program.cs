/*
 * Builds one request and one response for each of HART, Foundation Fieldbus, PROFIBUS, PROFINET
 * and ISA100, keeps them as the generic TransactionRequest and TransactionResponse types, then
 * casts each back to its protocol type and prints it. Print gets a message's parameters as
 * key/value pairs, and Format turns each value into short text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Fenvaza.DeviceModelServices.Managed.Communication;

namespace DeviceModelServices
{
    /// <summary>
    /// Builds one transaction request and one response per protocol, hands them on in their
    /// generic form, as a device communication receives and returns them, casts each back and
    /// prints its fields.
    /// </summary>
    internal static class Program
    {
        private static void Main()
        {
            // Each request carries an id string that the response at the same index repeats, so
            // each printed pair can be matched by id.
            List<TransactionRequest> requests = new List<TransactionRequest>
            {
                new HartTransactionRequest("hart-1", 48, new byte[] { 0x00 }),
                new FFReadRequest("ff-1", 1203, 2, new FFBlockInformation("AI_BLOCK", 1, 1200)),
                new ProfibusReadRequest("profibus-1", 1, 16),
                new ProfinetReadRequest("profinet-1", 1, 1, 0xAFF0, 0),
                new Isa100ReadRequest("isa100-1", 2, 3, 4, 1),
            };
            // The PROFINET entry is built as a failed response carrying a Busy CommunicationError,
            // so its output goes through Format's error branch; the other entries pass null for
            // the error.
            List<TransactionResponse> responses = new List<TransactionResponse>
            {
                new HartTransactionResponse("hart-1", 48, new byte[] { 0x00, 0x40, 0x12 }, 0, null),
                new FFReadResponse("ff-1", 1203, 2, new byte[] { 0x41, 0x20, 0x00, 0x00 }, 0, null),
                new ProfibusReadResponse("profibus-1", 1, 16, new byte[] { 0x00, 0x07, 0x2A }, new byte[] { 0x5E }, 0, null),
                new ProfinetReadResponse("profinet-1", 1, 1, 0xAFF0, 0, new byte[0], new byte[] { 0xDE, 0x80 }, -1, new CommunicationError(CommunicationErrors.Busy, "0xDE80", "device busy")),
                new Isa100WriteResponse("isa100-1", 2, 3, 4, 1, 0, null),
            };

            // Each Cast gets the list element whose concrete type it names, so reordering either
            // list without reordering these calls would hand a Cast a message of another type.
            Print(HartTransactionRequest.Cast(requests[0]));
            Print(HartTransactionResponse.Cast(responses[0]));
            Print(FFReadRequest.Cast(requests[1]));
            Print(FFReadResponse.Cast(responses[1]));
            Print(ProfibusReadRequest.Cast(requests[2]));
            Print(ProfibusReadResponse.Cast(responses[2]));
            Print(ProfinetReadRequest.Cast(requests[3]));
            Print(ProfinetReadResponse.Cast(responses[3]));
            Print(Isa100ReadRequest.Cast(requests[4]));
            Print(Isa100WriteResponse.Cast(responses[4]));
        }

        /// <summary>
        /// Prints the type of a message cast back from its generic form and its fields by key.
        /// </summary>
        private static void Print(TransactionBase message)
        {
            // An ordinal sort on the keys keeps the printed field order fixed, whatever order
            // GetParameters returns them in.
            IEnumerable<string> fields = message.GetParameters().OrderBy(field => field.Key, StringComparer.Ordinal).Select(field => field.Key + "=" + Format(field.Value));
            Console.WriteLine(message.GetType().Name + ": " + string.Join(", ", fields));
        }

        /// <summary>
        /// Writes byte arrays in hex, block information and errors by their parts.
        /// </summary>
        private static string Format(object value)
        {
            // An as cast yields null for a null value or for another type, so the checks below
            // take the first type that matched.
            byte[] bytes = value as byte[];
            FFBlockInformation blockInformation = value as FFBlockInformation;
            CommunicationError error = value as CommunicationError;
            if (value == null)
            {
                return "null";
            }
            if (bytes != null)
            {
                // BitConverter.ToString writes uppercase hex separated by hyphens, so { 0x00,
                // 0x40, 0x12 } prints as [00-40-12].
                return "[" + BitConverter.ToString(bytes) + "]";
            }
            if (blockInformation != null)
            {
                return blockInformation.GetBlockName() + "/" + blockInformation.GetOccurrenceNumber() + "/" + blockInformation.GetStartIndex();
            }
            if (error != null)
            {
                return error.GetError() + "/" + error.GetErrorCode() + "/" + error.GetErrorDescriptor();
            }
            return value.ToString();
        }
    }
}
