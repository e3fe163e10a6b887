/*
 * Converts communication requests from the CS data contracts into the protocol request types,
 * converts protocol responses back into CS responses, and maps numeric language ids to culture
 * names. ToFdiTransactionRequest converts a whole collection by calling ToTransactionRequest on
 * each element. ToTransactionResponse builds its error information through ToCsCommunicationError.
 * Both converters pick a branch with a chain of "is" tests, copy fields into a new object of the
 * matching target type, and return null for types they do not handle. All members are static and
 * share no state, so they can be called in any order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using uFdiDtm.DataContracts.Communication;
using uFdiDtm.DataContracts;
using uDTM.Common.DataContracts;
using uDTM.Common.Utilities;

namespace uFdiDtm.DeviceBO.Uitility
{
    /// <summary>
    /// Extension methods to uF-DTM classes.
    /// </summary>
    public static class Extension
    {
        /// <summary>
        /// Convert uF-DTM Communication data structures to uDTM communication data structure.
        /// </summary>
        /// <param name="result">CSTransactionRequest collection.</param>
        /// <returns>uDTM.Common.DataContracts.TransactionRequest collection.</returns>
        internal static IEnumerable<TransactionRequest> ToFdiTransactionRequest(this IEnumerable<CSTransactionRequest> result)
        {
            // A null source gives an empty list rather than null.
            List<TransactionRequest> requestList = new List<TransactionRequest>();
            // ToList runs the conversion right away, not when the caller enumerates. A null
            // element does not throw: ToTransactionRequest fails every "is" test on null and
            // returns null, so the list gets a null entry at that position.
            if (result != null)
            {
                // Unsupported request types become null entries in the list, because
                // ToTransactionRequest returns null for them. The list therefore keeps one entry
                // per input.
                return result.Select<CSTransactionRequest, TransactionRequest>(o => o.ToTransactionRequest()).ToList<TransactionRequest>();
            }

            // Reached only when the source is null. An empty but non-null source takes the branch
            // above and also yields an empty list.
            return requestList;
        }

        /// <summary>
        /// Convert uF-DTM Communication data structures to uDTM communication data structure.
        /// </summary>
        /// <param name="daRequest">CSTransactionRequest.</param>
        /// <returns>uDTM.Common.DataContracts.TransactionRequest.</returns>
        internal static TransactionRequest ToTransactionRequest(this CSTransactionRequest daRequest)
        {
            // Order matters if the request types inherit from one another, since the first
            // matching "is" test wins.
            if (daRequest is CSHartTransactionRequest)
            {
                // The "as" cast cannot give null here, because the "is" test above has already
                // passed. The same holds for every branch below.
                CSHartTransactionRequest hartRequest = daRequest as CSHartTransactionRequest;
                // DeviceAddress is read through the base-typed daRequest, which is the same object
                // as hartRequest.
                HartTransactionRequest transactionRequest = new HartTransactionRequest()
                {
                    CommandNumber = (ushort)hartRequest.CommandNumber,
                    Id = hartRequest.Id,
                    CommunicationData = hartRequest.CommunicationData,
                    DeviceAddress = daRequest.DeviceAddress
                };

                return transactionRequest;
            }
            else if( daRequest is CSDpv1ReadRequest)
            {
                CSDpv1ReadRequest profibusReadRequest = daRequest as CSDpv1ReadRequest;
                // A Profibus read copies only address, id, slot and index. It carries no
                // CommunicationData, unlike the write branch below.
                ProfibusDpv1ReadRequest dpv1ReadRequest = new ProfibusDpv1ReadRequest();                              
                dpv1ReadRequest.DeviceAddress = profibusReadRequest.DeviceAddress;
                dpv1ReadRequest.Id = profibusReadRequest.Id;
                dpv1ReadRequest.Slot = profibusReadRequest.Slot;
                dpv1ReadRequest.Index = profibusReadRequest.Index;
                return dpv1ReadRequest;

            }
            else if(daRequest is CSDpv1WriteRequest)
            {
                CSDpv1WriteRequest csWriteRequest = daRequest as CSDpv1WriteRequest;
                // The write request copies the same addressing fields as the read, plus the
                // CommunicationData payload.
                ProfibusDpv1WriteRequest dpv1WriteRequest = new ProfibusDpv1WriteRequest();
                dpv1WriteRequest.DeviceAddress = csWriteRequest.DeviceAddress;
                dpv1WriteRequest.Id = csWriteRequest.Id;
                dpv1WriteRequest.Slot = csWriteRequest.Slot;
                dpv1WriteRequest.Index = csWriteRequest.Index;
                dpv1WriteRequest.CommunicationData = csWriteRequest.CommunicationData;
                return dpv1WriteRequest;
            }
            else if (daRequest is CSFFH1FmsReadRequest)
            {
                CSFFH1FmsReadRequest fFH1ReadRequest = daRequest as CSFFH1FmsReadRequest;
                // The FF H1 read gets no DeviceAddress. Only Id, Index and SubIndex are copied.
                FFH1ReadRequest ffh1ReadRequest = new FFH1ReadRequest();
                ffh1ReadRequest.Id = fFH1ReadRequest.Id;
                ffh1ReadRequest.Index = fFH1ReadRequest.Index;
                ffh1ReadRequest.SubIndex = fFH1ReadRequest.SubIndex;
                return ffh1ReadRequest;
            }
            else if (daRequest is CSFFH1FmsWriteRequest)
            {
                CSFFH1FmsWriteRequest fFH1WriteRequest = daRequest as CSFFH1FmsWriteRequest;
                // The write differs from the FF H1 read only in also copying CommunicationData.
                FFH1WriteRequest ffh1WriteRequest = new FFH1WriteRequest();
                ffh1WriteRequest.Id = fFH1WriteRequest.Id;
                ffh1WriteRequest.Index = fFH1WriteRequest.Index;
                ffh1WriteRequest.SubIndex = fFH1WriteRequest.SubIndex;
                ffh1WriteRequest.CommunicationData = fFH1WriteRequest.CommunicationData;
                return ffh1WriteRequest;
            }
            else if (daRequest is CSFFH1FmsGetOdRequest)
            {
                CSFFH1FmsGetOdRequest fFH1GetOdRequest = daRequest as CSFFH1FmsGetOdRequest;
                // The source must have a non-null AccessSpecificationOd, because each of its
                // members is read directly without a check. The nested specification is copied
                // into a new FFH1AccessSpecificationOd, so the result shares no object with the
                // source.
                FFH1FmsGetOdRequest ffh1GetOdRequest = new FFH1FmsGetOdRequest()
                {
                    AccessSpecificationOd = new FFH1AccessSpecificationOd()
                    {
                        DomainName = fFH1GetOdRequest.AccessSpecificationOd.DomainName,
                        EventName = fFH1GetOdRequest.AccessSpecificationOd.EventName,
                        Index = fFH1GetOdRequest.AccessSpecificationOd.Index,
                        PiName = fFH1GetOdRequest.AccessSpecificationOd.PiName,
                        StartIndex = fFH1GetOdRequest.AccessSpecificationOd.StartIndex,
                        VariableListName = fFH1GetOdRequest.AccessSpecificationOd.VariableListName,
                        VariableName = fFH1GetOdRequest.AccessSpecificationOd.VariableName,
                    },
                    AllAttributes = fFH1GetOdRequest.AllAttributes,
                    NodeId = fFH1GetOdRequest.NodeId,
                    StartFlag = fFH1GetOdRequest.StartFlag,
                    Id = fFH1GetOdRequest.Id,
                };

                return ffh1GetOdRequest;
            }

            // Null for any request type not handled above.
            return null;
        }

        /// <summary>
        /// Convert uDTM communication data structure to uF-DTM Communication data structures .
        /// </summary>
        /// <param name="response">TransactionResponse.</param>
        /// <returns>CSTransactionResponse.</returns>
        internal static CSTransactionResponse ToTransactionResponse(this TransactionResponse response)
        {
            // The response chain mirrors the request chain, with one branch for each supported
            // response type.
            if (response is HartTransactionResponse)
            {
                HartTransactionResponse hartResponse = response as HartTransactionResponse;
                // ServiceError is copied as a separate field. Communication-level errors come from
                // ToCsCommunicationError, which gives null when there is no error.
                CSHartTransactionResponse transactionResponse = new CSHartTransactionResponse()
                {
                    CommandNumber = hartResponse.CommandNumber,
                    Id = hartResponse.Id,
                    BurstFrame = hartResponse.BurstFrame,
                    CommunicationData = hartResponse.CommunicationData,
                    ServiceError = hartResponse.ServiceError,
                    ErrorInformation = ToCsCommunicationError(response)
                };

                // A null Status is left null on the result instead of being replaced with an empty
                // status object.
                if (hartResponse.Status != null)
                {
                    transactionResponse.Status = new CSHartStatus()
                    {
                        CommandStatus = hartResponse.Status.CommandStatus,
                        CommunicationStatus = hartResponse.Status.CommunicationStatus,
                        DeviceStatus = hartResponse.Status.DeviceStatus
                    };
                }

                return transactionResponse;
            }
            else if( response is ProfibusDpv1ReadResponse)
            {
                // Only the Profibus read response copies CommunicationData. The write response
                // below carries none.
                ProfibusDpv1ReadResponse profibusResponse = response as ProfibusDpv1ReadResponse;
                CSDpv1ReadResponse csReadResponse =new CSDpv1ReadResponse();
                csReadResponse.Id = profibusResponse.Id;
                csReadResponse.Index = profibusResponse.Index;
                csReadResponse.Slot = profibusResponse.Slot;
                csReadResponse.CommunicationData = profibusResponse.CommunicationData;
                // The hex ErrorCode string becomes bytes. A null or empty code gives a null array
                // rather than an empty one.
                csReadResponse.ErrorCode = string.IsNullOrEmpty(profibusResponse.ErrorCode) ? null : HexConverter.ConvertToByteArray(profibusResponse?.ErrorCode);
                // Error details come from the shared helper and sit beside the byte ErrorCode, so
                // a caller can get both.
                csReadResponse.ErrorInformation = ToCsCommunicationError(response);
                return csReadResponse;
            }
            else if( response is ProfibusDpv1WriteResponse)
            {
                ProfibusDpv1WriteResponse profibusWriteResponse = response as ProfibusDpv1WriteResponse;
                // Built the same way as the read response, with the same hex ErrorCode rule, but
                // without a data payload.
                CSDpv1WriteResponse csWriteResponse = new CSDpv1WriteResponse();
                csWriteResponse.Id = profibusWriteResponse.Id;
                csWriteResponse.Index = profibusWriteResponse.Index;
                csWriteResponse.Slot = profibusWriteResponse.Slot;
                csWriteResponse.ErrorCode = string.IsNullOrEmpty(profibusWriteResponse.ErrorCode) ? null : HexConverter.ConvertToByteArray(profibusWriteResponse?.ErrorCode);
                csWriteResponse.ErrorInformation = ToCsCommunicationError(response);
                return csWriteResponse;
            }
            else if (response is FFH1ReadResponse)
            {
                // Two error sources are combined here: structured ErrorInformation first, then the
                // numeric ErrorCode as a fallback.
                FFH1ReadResponse fFH1ReadResponse = response as FFH1ReadResponse;
                CSFFH1FmsReadResponse csReadResponse = new CSFFH1FmsReadResponse();
                csReadResponse.Id = fFH1ReadResponse.Id;
                csReadResponse.CommunicationData = fFH1ReadResponse.CommunicationData;
                csReadResponse.ErrorInformation = ToCsCommunicationError(fFH1ReadResponse);
                // A nonzero numeric ErrorCode is reported as a ServiceError only when no
                // ErrorInformation already exists, so existing error details are never
                // overwritten. For example, ErrorCode 5 with no error information gives
                // ServiceError with ErrorCode "5".
                if (csReadResponse.ErrorInformation == null && fFH1ReadResponse.ErrorCode != 0)
                {
                    csReadResponse.ErrorInformation = new CSCommunicationError()
                    {
                        Error = CSCommunicationErrors.ServiceError,
                        ErrorCode = fFH1ReadResponse.ErrorCode.ToString()
                    };
                }
                return csReadResponse;
            }
            else if(response is FFH1WriteResponse)
            {
                FFH1WriteResponse ffH1WriteResponse = response as FFH1WriteResponse;
                // A write maps to the generic standard response type, not to a write-specific one,
                // and it carries only Id and error information.
                CSFFH1FmsStandardResponse ffh1StandardResponse = new CSFFH1FmsStandardResponse();
                ffh1StandardResponse.Id = ffH1WriteResponse.Id;
                ffh1StandardResponse.ErrorInformation = ToCsCommunicationError(ffH1WriteResponse);
                // The write result is tagged with the WriteVariable response type.
                ffh1StandardResponse.ResponseType = CSFFH1ResponseType.WriteVariable;
                return ffh1StandardResponse;
            }
            else if(response is FFH1FmsGetOdResponse)
            {
                FFH1FmsGetOdResponse ffh1Response = response as FFH1FmsGetOdResponse;
                // MoreFollows and NumberOfObjectDescriptions are copied unchanged, together with
                // the raw CommunicationData.
                CSFFH1FmsGetOdResponse csResponse = new CSFFH1FmsGetOdResponse()
                {
                    Id = ffh1Response.Id,
                    CommunicationData = ffh1Response.CommunicationData,
                    ErrorInformation = ToCsCommunicationError(ffh1Response),
                    MoreFollows = ffh1Response.MoreFollows,
                    NumberOfObjectDescriptions = ffh1Response.NumberOfObjectDescriptions,
                };

                return csResponse;

            }
            // Null for any response type not handled above.
            return null;
        }

        /// <summary>
        /// Convert uDTM errors to uF-DTM communication errors
        /// </summary>
        /// <param name="response">TransactionResponse.</param>
        /// <returns>CSCommunicationError.</returns>
        private static CSCommunicationError ToCsCommunicationError(this TransactionResponse response)
        {
            // Stays null unless a real error is present. Every caller assigns this result straight
            // to ErrorInformation.
            CSCommunicationError errorInformation = null;
            // NoError and a missing ErrorInformation both map to null, so callers can test the
            // result against null to detect failure.
            if ((response.ErrorInformation != null) && (response.ErrorInformation.Error != uDTM.Common.Core.CommunicationErrors.NoError))
            {
                // ServiceError is mapped by name. Every other value is cast by its number, so the
                // conversion depends on the two enums giving matching members the same numeric
                // values. For example, a source error with value 3 becomes the CS error with value
                // 3.
                errorInformation = new CSCommunicationError()
                {
                    Error = (response.ErrorInformation.Error == uDTM.Common.Core.CommunicationErrors.ServiceError) ? CSCommunicationErrors.ServiceError : (CSCommunicationErrors)response.ErrorInformation.Error,
                    ErrorCode = response.ErrorInformation.ErrorCode,
                    ErrorDescriptor = response.ErrorInformation.ErrorDescriptor
                };

                // Only one level of InnerError is copied. Any InnerError nested deeper in the
                // source is dropped.
                if (response.ErrorInformation.InnerError != null)
                {
                    // The inner error uses the same name-or-number rule as the outer error.
                    errorInformation.InnerError = new CSCommunicationError()
                    {
                        Error = (response.ErrorInformation.InnerError.Error == uDTM.Common.Core.CommunicationErrors.ServiceError) ? CSCommunicationErrors.ServiceError : (CSCommunicationErrors)response.ErrorInformation.InnerError.Error,
                        ErrorCode = response.ErrorInformation.InnerError.ErrorCode,
                        ErrorDescriptor = response.ErrorInformation.InnerError.ErrorDescriptor
                    };
                }
            }

            // Null here means no error, because both a missing ErrorInformation and NoError skip
            // the block above.
            return errorInformation;
        }

        /// <summary>
        /// Matches language identifiers with culture names.
        /// </summary>
        /// <param name="languageId">Id representing language.</param>
        /// <returns>Name of the culture.</returns>
        public static string ToCultureName(this int languageId)
        {
            // Every case, including the default, assigns cultureName, so it is always set before
            // the return.
            string cultureName;
            // The keys are Windows LCIDs. Only the language part is returned, so several regional
            // variants share one name: 1034 and 3082 give "es", 1046 and 2070 give "pt", 1053 and
            // 2077 give "sv". Any unlisted id falls back to "en".
            switch (languageId)
            {
                // The cases can be listed in any order, because each id matches only one label.
                // Pairs that share a label, such as 2070 and 1046, fall through to a single
                // assignment.
                case 1049:
                    cultureName = "ru";
                    break;
                case 1033:
                    cultureName = "en";
                    break;
                case 1031:
                    cultureName = "de";
                    break;
                case 1034:
                    cultureName = "es";
                    break;
                case 3082:
                    cultureName = "es";
                    break;
                case 2052:
                    cultureName = "zh";
                    break;
                case 1036:
                    cultureName = "fr";
                    break;
                case 1040:
                    cultureName = "it";
                    break;
                case 1041:
                    cultureName = "ja";
                    break;
                case 2070:
                case 1046:
                    cultureName = "pt";
                    break;
                case 1053:
                case 2077:
                    cultureName = "sv";
                    break;
                case 1042:
                    cultureName = "ko";
                    break;
                case 1043:
                    cultureName = "nl";
                    break;
                // Ids outside the table get the same "en" as 1033, so callers cannot tell an
                // unknown id from English by the result.
                default:
                    cultureName = "en";
                    break;
            }

            // The result is always one of the two-letter names above and never null or empty.
            return cultureName;
        }
    }
}
