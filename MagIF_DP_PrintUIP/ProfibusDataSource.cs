/*
 * Serves reads and writes of named device variables over a PROFIBUS DPV1 channel and keeps a value
 * cache in step with the device. Read and Write each start one result per item and answer
 * local-source items from configuration and the cache. The remaining items are grouped by
 * configured command, and each command's transactions run one after another through
 * BeginTransaction/EndTransaction, with results marked Good or Bad per item. Values that succeed
 * go into the inherited cache tagged with their slot, and that slot is recorded as active.
 * Initialize must run first: it builds the command configuration and starts a timer whose ticks
 * read each active slot's change counter and clear that slot's cache when the counter moves.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Timers;
using uFdiUIP.Core;
using uFdiUIP.Core.Common;
using uFdiUIP.Core.Communication;
using uFdiUIP.Core.DataAccess;
using uFdiUIP.Core.Delegates;
using uFdiUIP.Core.Log;
using uFdiUIP.Core.Util;
using uFdiUIP.DataTypes;
using uFdiUIP.DataTypes.Communication;
using uFdiUIP.DataTypes.Communication.Profibus;
using uFdiUIP.DataTypes.DataValues;
using uFdiUIP.Profibus;
using uFdiUIP.Service;
using Command = uFdiUIP.Core.XmlConfig.Command;
using ProfibusConfiguration = MagIF_DP_ImportExportUIP.ProfibusConfiguration;

namespace MagIF_DP_PrintUIP
{
    /// <summary>
    /// ProfibusDataSource
    /// </summary>
    public class ProfibusDataSource : global::uFdiUIP.Core.DataAccess.DataSource
    {
        #region Class Variables
        /// <summary>
        /// Slots that have had values cached after a device read or write; the change-counter poll
        /// reads only these slots. The list is also the lock object shared between the request path
        /// and the timer thread.
        /// </summary>
        private List<byte> _ActiveBlocks;
#pragma warning disable IDE1006 // Naming Styles
        /// <summary>
        /// Built in Initialize; it resolves item names to commands, variable definitions and
        /// packing, so Read and Write depend on Initialize having run.
        /// </summary>
        private ProfibusConfiguration _ProfibusCommandConfiguration;
#pragma warning restore IDE1006 // Naming Styles
        /// <summary>
        /// Maps the two-character code cut from a six-character device error string to its text;
        /// filled once by InitializeErrorMap in the constructor.
        /// </summary>
        private Dictionary<string, string> _ErrorCodeMap = null;

        /// <summary>
        /// Created and started by Initialize, stopped and released in Dispose.
        /// </summary>
        private Timer _ConfigTimer = null;
        #endregion Class Variables

        /// <summary>
        /// Set by the owner before any request; Read, Write and the change-counter poll send every
        /// transaction through it. The public Read returns null when it is unset.
        /// </summary>
        public IOnlineCommunicationChannel _CommunicationChannel;
        /// <summary>
        /// Receives a percentage after each read transaction; it has to be assigned before a read
        /// reaches the device, since Read calls Report on it directly.
        /// </summary>
        public IProgress<ProgressReportModel> progressModel;

        private const string DEVICE_STATUS = "device_status";
        /// <summary>
        /// Variable definitions by name, filled in Initialize with the first definition seen for
        /// each name and handed to the command configuration.
        /// </summary>
        private Dictionary<string, VariableDefinition> _VariableDefinitionDictionary = new Dictionary<string, VariableDefinition>();

        /// <summary>
        /// The error table and the active-slot list exist from construction on, before Initialize
        /// runs; the list must not be null because both cache updates and the timer lock on it.
        /// </summary>
        public ProfibusDataSource(IDPIContainer container, ILogger logger, FdiDeviceModelService deviceModelService)
            : base(container, logger)
        {
            InitializeErrorMap();
           _ActiveBlocks = new List<byte>();
        }

        #region Data Access Methods

        /// <summary>
        /// Synchronous entry point: it wraps the items in a high-priority DPIReadRequest, runs the
        /// protected Read on the calling thread, and returns the results that Read completed the
        /// operation with. A null or empty list yields an empty result list without touching the
        /// device.
        /// </summary>
        public DpiList<ReadResult> Read(DpiList<ReadSpecifier> itemsToRead)
        {
            // Validate input
            if (itemsToRead == null || itemsToRead.Count == 0)
            {
                return new DpiList<ReadResult>();
            }

            if (_CommunicationChannel == null)
            {
                _Logger.Error($"Communication channel is null", LogType.FileLog);
                // Unlike the empty-input case, a missing channel gives null rather than an empty
                // list, so callers must tell the two apart.
                return null;
            }


            // Both callbacks are null; the caller reads Result after the synchronous call instead
            // of waiting on a callback.
            var readOp = new DpiAsyncOperation<DpiList<ReadResult>>(null, null);
            var readRequest = new DPIReadRequest(itemsToRead, new OperationContext() { Priority = Priorities.High }, null, readOp);
            if (readRequest == null)
            {
                _Logger.Error($"{nameof(ProfibusDataSource)}::{nameof(Read)}:Failed to read the request parameters, unable to prepare the readRequest.", LogType.FileLog);
                readOp.HandleException(new InvalidOperationException("ReadRequest is null"));
                return new DpiList<ReadResult>();
            }

            // The override completes readOp in its finally block before it returns, so Result
            // already holds the per-item results on the next line.
            this.Read(readRequest);

            // Return the result values
            return readOp.Result;
        }

        /// <summary>
        /// Resolves every item in the request in order: local items from configuration and the
        /// cache, fresh cached items from the cache, and the rest from the device, command by
        /// command and transaction by transaction. Each result starts as Bad and only one of these
        /// steps raises it to Good, so an item that no step reaches stays Bad. After the argument
        /// check, completion happens in the finally block on every path.
        /// </summary>
        protected override void Read(DPIReadRequest readRequest)
        {
            if (readRequest == null || readRequest.ReadSpecifiers == null)
            {
                _Logger.Error($"{nameof(ProfibusDataSource)}::{nameof(Read)}:Failed to process the read request, input argument is null or invalid", LogType.FileLog);
                (readRequest?.AsyncResult as DpiAsyncOperation<DpiList<ReadResult>>)?.Complete(null);
                return;
            }

            // Validate Cache Items
            var readRequestItems = readRequest.ReadSpecifiers;
            // Removes local items from the list passed by ref; readRequestItems is the same list
            // instance as readRequest.ReadSpecifiers, so ValidateCache below no longer sees them.
            // The result list is built outside the try because the finally block completes the
            // operation with it.
            DpiList<ReadResult> readResponses = GetDefaultReadResult(ref readRequestItems);
            try
            {

                // Leaves only items that need the device: remote items with no cache entry or an
                // expired one. Fresh cached items have their results filled and set Good in
                // readResponses here.
                var uncachedItems = ValidateCache(readRequest.ReadSpecifiers, ref readResponses);
                // Groups the uncached item names by the read command that serves them. For
                // example, items A and B under one command and C under another give two keys, and
                // each key's item list limits which results that command's failures mark.
                var commandMap = GetReadCommandMap(uncachedItems);
                if (commandMap == null)
                {
                    _Logger.Error($"{nameof(ProfibusDataSource)}::{nameof(Read)}:Failed to get command information for request items, unable to process the request", LogType.FileLog);
                    // Leaving here still passes through the finally block, which completes the
                    // operation with the results set so far.
                    return;
                }

                // Denominator for progress: the non-null transactions of every command that the
                // loop below can resolve.
                int transactionCount = GetTransactionCountFromGetReadCommandMap(commandMap);
                int transactionCounter = 0;

                // Commands run in the map's key order, each with all of its transactions finished
                // before the next command starts.
                foreach (var command in commandMap.Keys)
                {
                    // validate request
                    if (string.IsNullOrEmpty(command))
                    {
                        continue;
                    }

                    // Names of the items mapped to this command; the failure paths below mark only
                    // these results.
                    var actionItems = commandMap[command];
                    // get command Instance
                    var profibusCommand = _ProfibusCommandConfiguration?.GetCommand(command);
                    if (profibusCommand == null)
                    {
                        _Logger.Error($"{nameof(ProfibusDataSource)}::{nameof(Read)}:Command configuration is not avilable, failed to process the item for the command {profibusCommand}", LogType.FileLog);
                        continue;
                    }

                    // Prepare a new read reqeust
                    var profibusDpv1ReadRequest = new ProfibusDpv1ReadRequest { Id = Guid.NewGuid().ToString() };
                    // The request object created above keeps one Id for all of this command's
                    // transactions, and the Id check below compares against it; only its data and
                    // addressing are rewritten for each transaction.
                    var profibusCommandCollection = profibusCommand.GetTransactionCollection();

                    // execute the read transactions one by one
                    
                    foreach (var profibusTrans in profibusCommandCollection)
                    {
                        // Prepare and report the progress
                        var progressModel = new ProgressReportModel();
                        // Counted before the null check, so a null transaction still advances the
                        // progress.
                        transactionCounter++;
                        // Integer percentage: with three transactions the reports are 100/3 = 33,
                        // then 66, then 100.
                        progressModel.PercentageComplete = (transactionCounter * 100) / transactionCount;
                        // The field, not the local of the same name, receives the report.
                        this.progressModel.Report(progressModel);

                        if (profibusTrans == null)
                        {
                            continue;
                        }

                        //Prepare the transaction data
                        profibusDpv1ReadRequest.CommunicationData = profibusCommand.PackCommand(profibusTrans, uncachedItems);

                        // PackCommand builds the payload from the whole uncached item list, not
                        // only this command's items; a null payload skips the transaction without
                        // changing any result.
                        if (profibusDpv1ReadRequest.CommunicationData == null)
                        {
                            continue;
                        }

                        // Prepare more info in the request
                        profibusDpv1ReadRequest.Slot = profibusCommand.CommandDefinition.Slot;
                        // Slot and index come from the command definition and are the same for
                        // every transaction of the command; the slot later tags the values cached
                        // from this response.
                        profibusDpv1ReadRequest.Index = profibusCommand.CommandDefinition.Index;
                        profibusDpv1ReadRequest.Operation = uFdiUIP.DataTypes.Communication.Profibus.Operation.Read;



                        // Initiate the asynchronous profibus transaction.
                        var asyncResult = _CommunicationChannel.BeginTransaction(profibusDpv1ReadRequest, result =>
                        {
                        }, null);

                        // retrieve the response
                        var transactionResponse = _CommunicationChannel.EndTransaction(asyncResult);

                        // validate the response
                        if (transactionResponse == null)
                        {
                            // A null response leaves this command's results as they were, which is
                            // Bad unless the cache filled them earlier.
                            _Logger.Error($"{nameof(ProfibusDataSource)}::{nameof(Read)}: Failed. Transaction response is invalid or null", LogType.FileLog);
                            continue;
                        }

                        // A response answering another request is rejected, and this command's
                        // items get BadInvalidArgument.
                        if (transactionResponse.Id != profibusDpv1ReadRequest.Id)
                        {
                            _Logger.Error($"{nameof(ProfibusDataSource)}::{nameof(Read)}:Transaction Response Id is not matches with transaction Request, return Bad StatusCode", LogType.FileLog);
                            // Failed - transaction response fallled
                            UpdateReadResultsWithStatus(StatusCode.BadInvalidArgument, string.Empty, "Transaction Response Id is not matches with transaction Request", ref readResponses, actionItems);
                            continue;
                        }

                        // A failure at the channel level carries its own code and text, which are
                        // copied into the diagnostic info of this command's items.
                        if (transactionResponse.ErrorInformation != null && transactionResponse.ErrorInformation.Error != CommunicationErrors.Success)
                        {
                            _Logger.Error($"{nameof(ProfibusDataSource)}::{nameof(Read)}:Command {profibusCommand} execution fail, return error information", LogType.FileLog);
                            // update error info

                            UpdateReadResultsWithStatus(StatusCode.BadUnexpectedError, transactionResponse.ErrorInformation.ErrorCode, transactionResponse.ErrorInformation.ErrorDescriptor, ref readResponses, actionItems);
                            continue;
                        }

                        // Only a DPV1 response carries the device error string that the steps
                        // below read.
                        if (!(transactionResponse is ProfibusDpv1TransactionResponse))
                        {
                            _Logger.Error($"{nameof(ProfibusDataSource)}::{nameof(Read)}:Command {profibusCommand} execution fail, Invalid Transaction Response Received", LogType.FileLog);
                            UpdateReadResultsWithStatus(StatusCode.BadTypeMismatch, string.Empty, "Invalid Transaction Response Received", ref readResponses, actionItems);
                            // Command execution failed
                            continue;
                        }

                        // Do Further processing in transaction response
                        var profibusDpv1TransactionResponse = transactionResponse as ProfibusDpv1TransactionResponse;
                        DpiList<Parameter> responses;
                        string strErrCode = string.Empty;
                        string strErrDescriptor = string.Empty;
                        // Unpack turns the response data into named parameters and reports whether
                        // that succeeded; its error outputs are replaced below when it fails.
                        StatusCode statusCode = profibusCommand.Unpack(transactionResponse, out responses, out strErrCode, out strErrDescriptor);


                        if (statusCode != StatusCode.Good)
                        {
                            // On failure the code and text are taken from the device's error
                            // string through the code table and overwrite what Unpack returned; a
                            // string that cannot be decoded leaves both empty.
                            GetErrorResponse(profibusDpv1TransactionResponse.ErrorCode, out strErrCode, out strErrDescriptor);
                            UpdateReadResultsWithStatus(StatusCode.Bad, strErrCode, strErrDescriptor, ref readResponses, actionItems);
                            continue;
                        }

                        if (responses == null)
                        {
                            _Logger.Error($"{nameof(ProfibusDataSource)}::{nameof(Read)}:Command {profibusCommand} execution fail, Invalid Transaction Response Received, Data Conversion failed", LogType.FileLog);
                            UpdateReadResultsWithStatus(StatusCode.BadUnexpectedError, string.Empty, "Invalid Transaction Response Received", ref readResponses, actionItems);
                            // UpdateReadResults only touches results found in the responses, so
                            // with none it leaves the results marked above as they are.
                            UpdateReadResults(StatusCode.BadInvalidArgument, profibusDpv1TransactionResponse, responses, ref readResponses);

                            continue;
                        }

                        // Update Success Response
                        UpdateReadResults(StatusCode.Good, profibusDpv1TransactionResponse, responses, ref readResponses);

                        // Update Cached values: only what reached Good, so results that later
                        // transactions read are cached under their own slot.
                        UpdateCacheValues(new DpiList<ReadResult>(readResponses.Where(R => R.StatusCode == StatusCode.Good)), profibusDpv1ReadRequest.Slot);
                    }
                }
            }
            finally
            {
                (readRequest.AsyncResult as DpiAsyncOperation<DpiList<ReadResult>>).Complete(readResponses);
            }
        }

        /// <summary>
        /// Counts the non-null transactions across all commands in the map, skipping empty command
        /// names and commands the configuration cannot resolve, as Read does. For example, commands
        /// with three and one transactions give 4, so the first transaction reports 25 percent.
        /// </summary>
        private int GetTransactionCountFromGetReadCommandMap(Dictionary<string, List<string>> commandMap)
        {
            int transactionCount = 0;
            foreach (var command in commandMap.Keys)
            {
                // validate request
                if (string.IsNullOrEmpty(command))
                {
                    continue;
                }

                // get command Instance
                var profibusCommand = _ProfibusCommandConfiguration.GetCommand(command);
                if (profibusCommand == null)
                {
                    _Logger.Error($"{nameof(ProfibusDataSource)}::{nameof(Read)}:Command configuration is not avilable, failed to process the item for the command {profibusCommand}", LogType.FileLog);
                    continue;
                }

                var profibusCommandCollection = profibusCommand.GetTransactionCollection();

                // count the valid transactions
                foreach (var profibusTrans in profibusCommandCollection)
                {
                    if (profibusTrans == null)
                    {
                        continue;
                    }
                    else
                        transactionCount++;
                }
            }

            return transactionCount;
        }

        /// <summary>
        /// Validates the cache for the cached items in the read specifiers
        /// </summary>
        /// <param name="readSpecifiers">List of Read Specifiers</param>
        /// <returns>validated read specifier</returns>
        private DpiList<ReadSpecifier> ValidateCache(DpiList<ReadSpecifier> readSpecifiers, ref DpiList<ReadResult> readResults)
        {
            // Returns the items that still need a device read. Items with no variable definition
            // are dropped here, so they are neither read nor changed and keep their default Bad
            // result.
            if (readSpecifiers == null)
            {
                _Logger.Error($"DataSource::ValidateCache:Failed to validate the cache items, input argument is invalid.", LogType.FileLog);
                return null;
            }

            var response = new DpiList<ReadSpecifier>();
            foreach (var item in readSpecifiers)
            {
                if (item == null)
                {
                    continue;
                }

                var variableDefinition = _ProfibusCommandConfiguration.GetVariableDefinition(item.Name);
                if (variableDefinition == null)
                {
                    continue;
                }

                // A local item reaches this branch only if GetDefaultReadResult kept it, for
                // example when its default could not be converted. Here it is cached from the
                // definition's Value rather than its DefaultValue, is never added to the device
                // list, and its read result is not changed.
                if (variableDefinition.Source.ToLower().Equals("local"))
                {
                    var dataValue = DataValue.GetDataValue(variableDefinition.DataType.GetDataType(), variableDefinition.Value);
                    if (dataValue == null)
                    {
                        continue;
                    }

                    var isValueUpdated = SetCacheParameter(variableDefinition.Name, dataValue);
                    if (!isValueUpdated)
                    {
                        continue;
                    }
                }
                else
                {
                    var cacheItem = GetCacheParameter(item.Name);
                    // An item goes to the device when it has no cache entry or its entry has
                    // expired; an item repeated in the request is added once.
                    if (cacheItem == null || cacheItem.IsExpired)
                    {
                        if (!response.Contains(item))
                        {
                            response.Add(item);
                        }
                    }
                    else
                    {
                        // Fills the first result with the same name; the name comparison is
                        // case-sensitive.
                        var readResultItem = readResults.Where(R => (R.Name.Equals(item.Name))).FirstOrDefault();
                        if (readResultItem != null)
                        {
                            readResultItem.Value = cacheItem.Value;
                            readResultItem.StatusCode = StatusCode.Good;
                        }
                    }
                }
            }

            return response;
        }


        /// <summary>
		///  Gets the default Read Result
		/// </summary>
		/// <param name="request">List of Read Specifier</param>
		/// <returns>List of read Response</returns>
		private DpiList<ReadResult> GetDefaultReadResult(ref DpiList<ReadSpecifier> request)
        {
            // Creates one Bad result per item, timestamped now, in request order. A local item is
            // resolved at once, from the cache if it holds a value and otherwise from the
            // definition's DefaultValue, which is also stored in the cache. The item is then
            // marked Good and removed from the request list. The loop runs over a copy, so
            // removing items during the loop is allowed.
            if (request == null)
            {
                return null;
            }

            var readResult = new DpiList<ReadResult>();
            foreach (var item in request.ToList())
            {
                var readResultItem = new ReadResult
                {
                    Name = item.Name,
                    SourceTimestamp = DateTime.Now,
                    ServerTimestamp = DateTime.Now,
                    StatusCode = StatusCode.Bad
                };

                var definition = _ProfibusCommandConfiguration.GetVariableDefinition(item.Name);
                if (definition != null && definition.Source.ToLower().Equals("local"))
                {
                    var cacheItem = GetCacheParameter(item.Name);
                    if (cacheItem != null && cacheItem.Value != null)
                    {
                        readResultItem.Value = cacheItem.Value;
                    }
                    else
                    {
                        var dataValue = DataValue.GetDataValue(definition.DataType.GetDataType(), definition.DefaultValue);
                        if (dataValue == null)
                        {
                            // A default that cannot be converted skips the Add below, so this item
                            // gets no result at all and stays in the request for ValidateCache.
                            continue;
                        }
                        readResultItem.Value = dataValue;

                        SetCacheParameter(item.Name, dataValue);
                    }

                    //Update status and remove from the list
                    readResultItem.StatusCode = StatusCode.Good;
                    // Removes the first matching specifier from the caller's list, which is the
                    // request's own list.
                    request.Remove(item);
                }

                readResult.Add(readResultItem);
            }

            return readResult;
        }

        /// <summary>
        /// Stores the values of cacheable variables in the shared cache and marks the slot active
        /// so that the change-counter poll covers it. An existing entry keeps its original slot and
        /// only takes the new value, while a new entry is tagged with the given slot. For example,
        /// reading X from slot 3 creates an entry for slot 3, and a later change of slot 3's
        /// counter clears it.
        /// </summary>
        protected void UpdateCacheValues(DpiList<ReadResult> readResults, byte slot)
        {
            if (readResults == null)
            {
                return;
            }
            
            // The slot is recorded even when none of the results is cacheable.
            lock (_ActiveBlocks)
            {
                if (!_ActiveBlocks.Contains(slot))
                {
                    _ActiveBlocks.Add(slot);
                }
            }

            foreach (var readResult in readResults)
            {
                if (readResult == null)
                    continue;

                var variableDef = _ProfibusCommandConfiguration?.GetVariableDefinition(readResult.Name);
                // Whether a value is cached comes from its variable definition; variables without
                // a definition are never cached.
                if (variableDef == null || !variableDef.IsCacheable)
                {
                    continue;
                }

                // SendChangeCounterRequest clears entries on the timer thread under this same
                // lock.
                lock (_CachedParametersMap)
                {
                    var cache = _CachedParametersMap.Find(C => (C.Name.Equals(readResult.Name)));
                    if (cache == null)
                    {
                        cache = new ProfibusCacheParameter(readResult.Name, readResult?.Value, slot);
                        _CachedParametersMap.Add(cache);
                    }
                    else
                    {
                        cache.SetValue(readResult.Value);
                    }
                }
            }
        }

        /// <summary>
        /// Same caching rule as for reads, but it stores the values being written, as the caller
        /// gives them (as a read shows them).
        /// </summary>
        protected void UpdateCacheValues(DpiList<WriteSpecifier> writeSpecifiers, byte slot)
        {
            // Marks the slot active and caches every given specifier whose variable is cacheable,
            // keyed by name as in the read overload.
            if (writeSpecifiers == null)
            {
                return;
            }

            lock (_ActiveBlocks)
            {
                if (!_ActiveBlocks.Contains(slot))
                {
                    _ActiveBlocks.Add(slot);
                }
            }

            foreach (var writeItem in writeSpecifiers)
            {
                if (writeItem == null)
                    continue;

                var variableDef = _ProfibusCommandConfiguration?.GetVariableDefinition(writeItem.Name);
                if (variableDef == null || !variableDef.IsCacheable)
                {
                    continue;
                }

                lock (_CachedParametersMap)
                {
                    var cache = _CachedParametersMap.Find(C => (C.Name.Equals(writeItem.Name)));
                    if (cache == null)
                    {
                        cache = new ProfibusCacheParameter(writeItem.Name, writeItem?.Value, slot);
                        _CachedParametersMap.Add(cache);
                    }
                    else
                    {
                        cache.SetValue(writeItem.Value);
                    }
                }
            }
        }

        /// <summary>
        /// Update the read results with the given status code and error information
        /// </summary>
        /// <param name="statusCode">Status Code</param>
        /// <param name="errorCode">Error Code</param>
        /// <param name="errorInfo">Error Information</param>
        /// <param name="readResults">Read Results to be updated</param>
        private void UpdateReadResultsWithStatus(StatusCode statusCode, string errorCode, string errorInfo, ref DpiList<ReadResult> readResults, List<string> itemList)
        {
            // Touches only results whose name is in the command's item list, leaving all others
            // alone, including those of other commands. Find returns null when the name is absent,
            // and the empty check treats that as a skip.
            foreach (var readResult in readResults)
            {
                if (string.IsNullOrEmpty(itemList.Find(I => (I.Equals(readResult.Name)))))
                {
                    continue;
                }

                readResult.DiagnosticInfo = new DiagnosticInformation(errorCode, new LocalizedText(errorInfo, string.Empty));
                readResult.StatusCode = statusCode;
            }
        }

        /// <summary>
        /// Get the Error Information from the error code
        /// </summary>
        /// <param name="errorResponse">Error Response</param>
        /// <param name="errorCode">Error Code</param>
        /// <param name="errorInfo">Error Information</param>
        private void GetErrorResponse(string errorResponse, out string errorCode, out string errorInfo)
        {
            // Both outputs start empty, so any rejected input yields an empty code and an empty
            // text.
            errorCode = string.Empty;
            errorInfo = string.Empty;

            // Only six-character strings are decoded, and the code is the two characters at
            // positions 2 and 3. For instance, a string whose third and fourth characters are B2
            // gives code B2 and the text Profibus Access Invalid Slot.
            if (errorResponse == null || errorResponse.Length != 6)
            {
                return;
            }

            errorCode = errorResponse.Substring(2, 2);

            // A code not in the table keeps the code but leaves the text empty.
            if (!_ErrorCodeMap.ContainsKey(errorCode))
            {
                return;
            }

            errorInfo = _ErrorCodeMap[errorCode];
        }

        /// <summary>
        /// Updates the Read Results with status code and values
        /// </summary>
        /// <param name="statusCode">Status Code</param>
        /// <param name="transResponse">Transaction Response</param>
        /// <param name="responses">List of Responses</param>
        /// <param name="readResults">List of Read Results</param>
        private void UpdateReadResults(StatusCode statusCode, ProfibusDpv1TransactionResponse transResponse, DpiList<Parameter> responses, ref DpiList<ReadResult> readResults)
        {
            // Walks every result, not only the current command's, and updates each one whose name
            // appears among the unpacked parameters; with a null parameter list nothing changes.
            foreach (var readResult in readResults)
            {
                if (responses == null)
                {
                    continue;
                }

                var parameterResponse = responses.Find(R => (R.Name.Equals(readResult.Name)));
                if (parameterResponse == null)
                {
                    continue;
                }

                readResult.StatusCode = statusCode;
                var strErrCode = string.Empty;
                var strErrDescriptor = string.Empty;
                // An error string that is not six characters yields an empty code and text; the
                // raw string is still kept as the second argument of LocalizedText.
                GetErrorResponse(transResponse.ErrorCode, out strErrCode, out strErrDescriptor);
                readResult.DiagnosticInfo = new DiagnosticInformation(strErrCode, new LocalizedText(strErrDescriptor, transResponse.ErrorCode));

                // The device value is scaled first and then converted to the parameter's declared
                // data type; for example, Division with factor 10 turns a raw 480 into 48 before
                // conversion.
                var updatedValue = CalculateScalingFactor(parameterResponse.Name, parameterResponse.Value);

                readResult.Value = uFdiUIP.DataTypes.DataValues.DataValue.GetDataValue(parameterResponse.DataType.GetDataType(), updatedValue);
            }
        }
        #endregion Data Access Methods

        #region Initialize Components

        /// <summary>
        /// Must run before any Read, Write or timer tick. It fills the definition dictionary, where
        /// the first definition wins for a repeated name, builds and initializes the command
        /// configuration, picks out the change-counter commands and starts the polling timer. It
        /// returns true whenever it completes, and exceptions from the configuration reach the
        /// caller.
        /// </summary>
        public bool Initialize(string configFilePath, List<Command> commands, AssemblyPackageInformation assemblyInfo, List<VariableDefinition> variableDefinations)
        {
            foreach (var varDef in variableDefinations)
            {
                if (!_VariableDefinitionDictionary.ContainsKey(varDef.Name))
                {
                    _VariableDefinitionDictionary.Add(varDef.Name, varDef);
                }
            }

            // Read Profibus Command Configuration
            _ProfibusCommandConfiguration = new ProfibusConfiguration(this, _Logger, commands, _VariableDefinitionDictionary, assemblyInfo);
            _ProfibusCommandConfiguration.Initialize();
            // Only commands whose Type equals the ChangeCounter constant exactly, compared
            // case-sensitively, are used by the poll; null entries are skipped.
            _ChangeCounterCommands = commands.Where(C => C != null && C.Type == CHANGE_COUNTER).ToList();

            // Configuration Timer used to monitor the configuration change
            _ConfigTimer = new Timer();
            // Polls every 15 s, the default of the PROFIBUS data source's revision monitor.
            _ConfigTimer.Interval = 15000;
            // System.Timers.Timer raises Elapsed on a thread-pool thread, so the poll can run
            // while a Read or Write is in progress; the locks on the active slots and on the cache
            // cover that overlap.
            _ConfigTimer.Elapsed += OnConfigTimerElapsed;
            // Enabling starts the repeated ticks, since AutoReset defaults to true.
            _ConfigTimer.Enabled = true;

            return true;
        }

        /// <summary>
        /// Each tick runs a full synchronous poll, and the timer does not wait for the handler to
        /// finish before it raises the next tick.
        /// </summary>
        private void OnConfigTimerElapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            SendChangeCounterRequest();
        }

        /// <summary>
        /// Command type that marks the record holding its slot's 2-byte change counter at offset 0.
        /// </summary>
        private const string CHANGE_COUNTER = "ChangeCounter";

        /// <summary>
        /// The change-counter commands of the configuration, one per slot.
        /// </summary>
        private List<Command> _ChangeCounterCommands = new List<Command>();

        /// <summary>
        /// The change counter last read per slot.
        /// </summary>
        private Dictionary<byte, int> _ChangeCounterMap = new Dictionary<byte, int>();

        /// <summary>
        /// Reads the change counter of every slot that has had a device transaction. A counter that
        /// differs from the one read before clears the cached values of its slot; the first read of a
        /// slot only records its counter.
        /// </summary>
        public void SendChangeCounterRequest()
        {
            List<byte> activeSlots;
            // Copies the active slots under the lock, so the device calls run without holding it;
            // slots added meanwhile wait for the next tick.
            lock (_ActiveBlocks)
            {
                activeSlots = _ActiveBlocks.ToList();
            }

            foreach (var slot in activeSlots)
            {
                // Slots without a configured change-counter command are skipped, and the first
                // command with a matching slot is used.
                var changeCounterCommand = _ChangeCounterCommands.Find(C => C.Slot == slot);
                if (changeCounterCommand == null)
                {
                    continue;
                }

                // Reads the counter record at that command's index, sending an empty payload.
                var changeCounterRequest = new ProfibusDpv1ReadRequest
                {
                    Id = Guid.NewGuid().ToString(),
                    Slot = slot,
                    Index = changeCounterCommand.Index,
                    Operation = uFdiUIP.DataTypes.Communication.Profibus.Operation.Read,
                    CommunicationData = new byte[0]
                };

                // Blocks until the channel answers; a response of another type becomes null
                // through the as cast and is treated as a failed read.
                var response = _CommunicationChannel.EndTransaction(_CommunicationChannel.BeginTransaction(changeCounterRequest, result => { }, null)) as ProfibusDpv1TransactionResponse;
                // A null response, a mismatched Id, any error string, or fewer than two data bytes
                // counts as a failed read. The stored counter for the slot is then left unchanged,
                // so the next good read compares against the last good one.
                if (response == null || response.Id != changeCounterRequest.Id || !string.IsNullOrEmpty(response.ErrorCode)
                    || response.CommunicationData == null || response.CommunicationData.Length < 2)
                {
                    _Logger.Error($"{nameof(ProfibusDataSource)}::{nameof(SendChangeCounterRequest)}:Failed to read the change counter of slot {slot}", LogType.FileLog);
                    continue;
                }

                // Big-endian 16-bit value from the first two bytes: bytes 0x01 and 0x2C give 256 +
                // 44 = 300.
                int changeCounter = (response.CommunicationData[0] << 8) | response.CommunicationData[1];
                int lastChangeCounter;
                // Only a change against an earlier reading clears the cache; on the first reading
                // of a slot TryGetValue fails and the counter is just stored.
                if (_ChangeCounterMap.TryGetValue(slot, out lastChangeCounter) && lastChangeCounter != changeCounter)
                {
                    lock (_CachedParametersMap)
                    {
                        // Clears by name every cached entry tagged with this slot; entries that
                        // are not ProfibusCacheParameter carry no slot and are never cleared here.
                        ClearCache(_CachedParametersMap.OfType<ProfibusCacheParameter>().Where(C => C.Slot == slot).Select(C => C.Name).ToList());
                    }
                }

                // Stored after any clearing, so the same counter on the next tick clears nothing
                // further.
                _ChangeCounterMap[slot] = changeCounter;
            }
        }

        /// <summary>
        /// Initializes the error map
        /// </summary>
        private void InitializeErrorMap()
        {
            // Keys are upper-case two-character strings, and the default dictionary comparer is
            // case-sensitive, so a lower-case code from the device finds no text.
            _ErrorCodeMap = new Dictionary<string, string>();

            // ASE Errors
            _ErrorCodeMap.Add("A0", "Profibus Application Read Error");
            _ErrorCodeMap.Add("A1", "Profibus Application Write Error");
            _ErrorCodeMap.Add("A2", "Profibus Application Module Error");
            _ErrorCodeMap.Add("A8", "Profibus Application Version Conflict");
            _ErrorCodeMap.Add("A9", "Profibus Application Feature Not Supported");

            // Access Error
            _ErrorCodeMap.Add("B0", "Profibus Access Invalid Index");
            _ErrorCodeMap.Add("B1", "Profibus Access Write length Error");
            _ErrorCodeMap.Add("B2", "Profibus Access Invalid Slot");
            _ErrorCodeMap.Add("B3", "Profibus Access Type Conflict");
            _ErrorCodeMap.Add("B4", "Profibus Access Invalid Area");
            _ErrorCodeMap.Add("B5", "Profibus Access State Conflict");
            _ErrorCodeMap.Add("B6", "Profibus Access Denied");
            _ErrorCodeMap.Add("B7", "Profibus Access Invalid Range");
            _ErrorCodeMap.Add("B8", "Profibus Access Invalid Pararmeter");
            _ErrorCodeMap.Add("B9", "Profibus Access Invalid Type");
            _ErrorCodeMap.Add("BA", "Profibus Access Read Only");
            _ErrorCodeMap.Add("BB", "Profibus Access Temporal Invalid");

            // Resource Error
            _ErrorCodeMap.Add("C0", "Profibus Resource Read Constraint Conflict");
            _ErrorCodeMap.Add("C1", "Profibus Resource Write Constaint Conflict");
            _ErrorCodeMap.Add("C2", "Profibus Resource Busy");
            _ErrorCodeMap.Add("C3", "Profibus Resource Unavilable");
        }


        /// <summary>
        /// Applies the variable's configured Operation with its ScalingFactor. For example,
        /// Multiplication with factor 0.1 turns 250 into 25, and Division with factor 4 turns 10
        /// into 2.5. A value to write (toDevice) gets the inverse operation. The input value is
        /// returned unchanged when there is no definition or factor, or when either number fails
        /// to parse. An Operation name not listed returns null.
        /// </summary>
        internal object CalculateScalingFactor(string name, object value, bool toDevice = false)
        {
            object result = null;
            if (string.IsNullOrEmpty(name) || _ProfibusCommandConfiguration == null)
            {
                _Logger.Error($"{nameof(ProfibusDataSource)}::{nameof(CalculateScalingFactor)}:Failed to calculate scaling factor, invalid arguments", LogType.FileLog);
                return value;
            }

            var variableDefinition = _ProfibusCommandConfiguration.GetVariableDefinition(name);
            if (variableDefinition == null || string.IsNullOrEmpty(variableDefinition.ScalingFactor))
            {
                _Logger.Debug($"{nameof(ProfibusDataSource)}::{nameof(CalculateScalingFactor)}:No scaling factor found for variable {name}", LogType.FileLog);
                return value;
            }
            
            double parameterValue = 0;
            // The value is parsed from its string form using the current culture, so null and
            // non-numeric values come back unchanged.
            var successful = double.TryParse(value?.ToString(), out parameterValue);
            if (!successful)
            {
                _Logger.Error($"{nameof(ProfibusDataSource)}::{nameof(CalculateScalingFactor)}:Failed to convert the parameter value for the parameter {name}", LogType.FileLog);
                return value;
            }

            double scalingFactor = 0;
            successful = double.TryParse(variableDefinition.ScalingFactor, out scalingFactor);
            if (!successful)
            {
                _Logger.Error($"{nameof(ProfibusDataSource)}::{nameof(CalculateScalingFactor)}:Failed to convert the scalingFactor for the parameter {name}", LogType.FileLog);
                return value;
            }

            // Operation names are matched exactly and case-sensitively. With Addition and factor
            // 5, a device value of 20 reads as 25, and a value of 25 to write is sent as 20. The
            // result is a boxed double even for integer inputs, so callers convert it to the
            // target type.
            switch (variableDefinition.Operation)
            {
                case "Addition":
                    result = toDevice ? parameterValue - scalingFactor : scalingFactor + parameterValue;
                    break;
                case "Subtraction":
                    result = toDevice ? parameterValue + scalingFactor : parameterValue - scalingFactor;
                    break;
                case "Multiplication":
                    result = toDevice ? parameterValue / scalingFactor : scalingFactor * parameterValue;
                    break;
                case "Division":
                    result = toDevice ? parameterValue * scalingFactor : parameterValue / scalingFactor;
                    break;
            }

            return result;
        }

        /// <summary>
        /// Returns command name to item names for every item that has a read command; items without
        /// one are logged and left out, so they are never read and keep their Bad result. A name
        /// repeated in the request is kept once per command.
        /// </summary>
        private Dictionary<string, List<string>> GetReadCommandMap(DpiList<ReadSpecifier> readSpecifiers)
        {
            if (readSpecifiers == null)
            {
                _Logger.Error($"{nameof(ProfibusDataSource)}::{nameof(GetReadCommandMap)}:Failed to prepare command map, input argument is invalid or null", LogType.FileLog);
                return null;
            }

            var commandMap = new Dictionary<string, List<string>>();

            foreach (var item in readSpecifiers)
            {
                if (item == null)
                {
                    continue;
                }

                // Commands are available for all operations
                var command = _ProfibusCommandConfiguration.GetCommandNameByItem(item.Name, Operations.Read);
                // Null and empty command names both mean that the item has no read command.
                if (command == null || command == string.Empty)
                {
                    _Logger.Error($"{nameof(ProfibusDataSource)}::{nameof(GetReadCommandMap)}:Command is not available for the item {item.Name}", LogType.FileLog);
                    continue;
                }

                // append to Actions if command is available
                if (commandMap.ContainsKey(command))
                {
                    var actionItems = commandMap[command];
                    if (actionItems == null || !actionItems.Contains(item.Name))
                    {
                        actionItems.Add(item.Name);
                    }
                }
                else
                {
                    var itemCollection = new List<string>();
                    itemCollection.Add(item.Name);
                    commandMap.Add(command, itemCollection);
                }
            }

            return commandMap;
        }
        #endregion Initialize Components

        #region Write Methods
        /// <summary>
        /// Writes the specified items
        /// </summary>
        /// <param name="itemsToWrite">items to write</param>
        /// <returns>list of write results</returns>
        public DpiList<WriteResult> Write(DpiList<WriteSpecifier> itemsToWrite)
        {
            // Validate the inputs
            if (itemsToWrite == null || itemsToWrite.Count == 0)
            {
                // Null or empty input returns an empty list without touching the device. Unlike
                // Read, a missing channel is not reported here, so the channel must be set before
                // any item reaches the device.
                return new DpiList<WriteResult>();
            }

            var writeOp = new DpiAsyncOperation<DpiList<WriteResult>>(null, null);
            var writeRequest = new DPIWriteRequest(itemsToWrite, new OperationContext() { Priority = Priorities.High }, null, writeOp);
            if (writeRequest == null)
            {
                _Logger.Error($"{nameof(ProfibusDataSource)}::{nameof(Write)}:Failed to read the request parameters, unable to prepare the Write Request.", LogType.FileLog);
                writeOp.HandleException(new InvalidOperationException("WriteRequest is null"));
                return new DpiList<WriteResult>();
            }

            // The override completes writeOp in its finally block before it returns, so Result
            // below already holds the per-item results.
            this.Write(writeRequest);

            // Return the result values
            return writeOp.Result;
        }

        /// <summary>
        /// Local-source items are written to the cache only and removed from the request. The
        /// remaining items are grouped by write command and sent one transaction at a time, each
        /// value packed with the inverse of its scaling.
        /// The finally block always completes the operation with the per-item results.
        /// </summary>
        protected override void Write(DPIWriteRequest writeRequest)
        {
            // A null request or a null specifier list completes the operation with null; every
            // later path completes it with the per-item list.
            if (writeRequest == null || writeRequest.WriteSpecifiers == null)
            {
                _Logger.Error($"{nameof(ProfibusDataSource)}::{nameof(Write)}:Failed to process the write request, input argument is null or invalid", LogType.FileLog);
                (writeRequest?.AsyncResult as DpiAsyncOperation<DpiList<WriteResult>>)?.Complete(null);
                return;
            }

            var writeSpecifiers = writeRequest.WriteSpecifiers;
            // This must run before GetWriteCommandMap. It removes local items from
            // writeRequest.WriteSpecifiers (same list instance), so they are not sent.
            var defaultWriteResponses = GetDefaultWriteResults(ref writeSpecifiers);
            try
            {
                // prepare Command Map
                var commandMap = GetWriteCommandMap(writeRequest.WriteSpecifiers);
                // When no remaining item has a write command, the map is empty rather than null
                // and the loop does nothing; null comes only from a null list.
                if (commandMap == null)
                {
                    _Logger.Error($"{nameof(ProfibusDataSource)}::{nameof(Write)}:Failed to get command information for request items, unable to process the request", LogType.FileLog);
                    return;
                }

                foreach (var command in commandMap.Keys)
                {
                    // validate request
                    if (string.IsNullOrEmpty(command))
                    {
                        continue;
                    }

                    // The command's item names; the failure paths below mark only these results.
                    var actionItems = commandMap[command];
                    // get command Instance
                    var profibusCommand = _ProfibusCommandConfiguration?.GetCommand(command);
                    if (profibusCommand == null)
                    {
                        _Logger.Error($"{nameof(ProfibusDataSource)}::{nameof(Write)}:Command configuration is not avilable, failed to process the item for the command {profibusCommand}", LogType.FileLog);
                        continue;
                    }

                    // Prepare a new write request
                    var profibusDpv1WriteRequest = new ProfibusDpv1WriteRequest { Id = Guid.NewGuid().ToString() };
                    // As in Read, one request object and one Id are reused for every transaction
                    // of the command.
                    var profibusCommandCollection = profibusCommand.GetTransactionCollection();

                    // execute the write transactions one by one
                    foreach (var profibusTrans in profibusCommandCollection)
                    {
                        if (profibusTrans == null)
                        {
                            continue;
                        }

                        //Prepare the transaction data
                        profibusDpv1WriteRequest.CommunicationData = profibusCommand.PackCommand(profibusTrans, writeRequest.WriteSpecifiers);

                        // PackCommand receives every remaining specifier, not only this command's
                        // items; a null payload skips the transaction and leaves the results
                        // unchanged.
                        if (profibusDpv1WriteRequest.CommunicationData == null)
                        {
                            continue;
                        }

                        // Prepare more info in the request
                        profibusDpv1WriteRequest.Slot = profibusCommand.CommandDefinition.Slot;
                        // Slot and index come from the command definition; the slot also tags the
                        // values cached after a successful transaction.
                        profibusDpv1WriteRequest.Index = profibusCommand.CommandDefinition.Index;
                        profibusDpv1WriteRequest.Operation = uFdiUIP.DataTypes.Communication.Profibus.Operation.Write;

                        // Initiate the asynchronous profibus transaction.
                        var asyncResult = _CommunicationChannel.BeginTransaction(profibusDpv1WriteRequest, result =>
                        {
                        }, null);

                        // retrieve the response
                        var transactionResponse = _CommunicationChannel.EndTransaction(asyncResult);

                        // validate the response
                        if (transactionResponse == null)
                        {
                            _Logger.Error($"{nameof(ProfibusDataSource)}::{nameof(Write)}: Failed. Transaction response is invalid or null", LogType.FileLog);
                            continue;
                        }

                        // A response answering a different request marks this command's items
                        // BadInvalidArgument.
                        if (transactionResponse.Id != profibusDpv1WriteRequest.Id)
                        {
                            _Logger.Error($"{nameof(ProfibusDataSource)}::{nameof(Write)}:Transaction Response Id is not matches with transaction Request, return Bad StatusCode", LogType.FileLog);
                            // Update write with error
                            UpdateWriteResultsWithStatus(StatusCode.BadInvalidArgument, string.Empty, "Transaction Response Id is not matches with transaction Request", ref defaultWriteResponses, actionItems);
                            continue;
                        }

                        if (transactionResponse.ErrorInformation != null && transactionResponse.ErrorInformation.Error != CommunicationErrors.Success)
                        {
                            _Logger.Error($"{nameof(ProfibusDataSource)}::{nameof(Write)}:Command {profibusCommand} execution fail, return error information", LogType.FileLog);
                            UpdateWriteResultsWithStatus(StatusCode.BadUnexpectedError, transactionResponse.ErrorInformation.ErrorCode, transactionResponse.ErrorInformation.ErrorDescriptor, ref defaultWriteResponses, actionItems);
                            continue;
                        }

                        // A response that is not DPV1 has no device error string to check, so it
                        // is treated as a failure.
                        if (!(transactionResponse is ProfibusDpv1TransactionResponse))
                        {
                            _Logger.Error($"{nameof(ProfibusDataSource)}::{nameof(Write)}:Command {profibusCommand} execution fail, Invalid Transaction Response Received", LogType.FileLog);
                            // Command execution failed
                            UpdateWriteResultsWithStatus(StatusCode.BadUnexpectedError, string.Empty, "Invalid Transaction Response Received", ref defaultWriteResponses, actionItems);
                            continue;
                        }

                        // Do Further processing in transaction response
                        var profibusDpv1TransactionResponse = transactionResponse as ProfibusDpv1TransactionResponse;
                        
                        string strErrDescriptor = string.Empty;
                        string strErrCode = string.Empty;
                        
                        if (!string.IsNullOrEmpty(profibusDpv1TransactionResponse.ErrorCode)) 
                        {
                            // An empty error string or exactly 0 or 000000 counts as success. Any
                            // other string marks the command's items Bad, with the code and text
                            // looked up when the string is six characters long.
                            if (!(profibusDpv1TransactionResponse.ErrorCode.Equals("0") || profibusDpv1TransactionResponse.ErrorCode.Equals("000000")))
                            {
                                _Logger.Error($"{nameof(ProfibusDataSource)}::{nameof(Write)}:Command execution fail, Invalid Transaction Response Received " + profibusDpv1TransactionResponse.ErrorCode, LogType.FileLog);
                                GetErrorResponse(profibusDpv1TransactionResponse.ErrorCode, out strErrCode, out strErrDescriptor);

                                UpdateWriteResultsWithStatus(StatusCode.Bad, strErrCode, strErrDescriptor, ref defaultWriteResponses, actionItems);
                                continue;
                            }
                        }

                        // Update Cache Values
                        UpdateCacheValues(writeRequest.WriteSpecifiers, profibusDpv1WriteRequest.Slot);

                        // Update Success Response
                        UpdateWriteResults(StatusCode.Good, profibusDpv1TransactionResponse, ref defaultWriteResponses, actionItems);
                    }
                }
            }
            finally
            {
                // Complete the transaction and return the status
                (writeRequest.AsyncResult as DpiAsyncOperation<DpiList<WriteResult>>).Complete(defaultWriteResponses);
            }
        }


        /// <summary>
        /// Gets the default write results
        /// </summary>
        /// <param name="request">List of write specifiers</param>
        /// <returns>Write results to be sent in response</returns>
        private DpiList<WriteResult> GetDefaultWriteResults(ref DpiList<WriteSpecifier> request)
        {
            // Creates one Bad result per item. Local items are stored straight into the cache,
            // removed from the caller's list and marked Good with transaction status 0. Items
            // without a definition stay Bad and remain in the list. The loop runs over a copy, so
            // removing items during the loop is allowed.
            if (request == null)
            {
                return null;
            }

            var writeResults = new DpiList<WriteResult>();

            foreach (var item in request.ToList())
            {
                var writeResult = new WriteResult(item.Name, StatusCode.Bad, null);

                var definition = _ProfibusCommandConfiguration.GetVariableDefinition(item.Name);
                if (definition != null)
                {
                    if (definition.Source.ToLower().Equals("local"))
                    {
                        // The value is cached exactly as given, without CalculateScalingFactor
                        // being applied.
                        SetCacheParameter(item.Name, item.Value);
                        // The caller's list is the request's own list, so Write no longer packs or
                        // sends this item.
                        request.Remove(item);
                        writeResult.StatusCode = StatusCode.Good;
                        writeResult.TransactionStatus = 0;
                    }
                }

                writeResults.Add(writeResult);
            }

            return writeResults;
        }

        /// <summary>
        /// Prepares the command map along with the appropriate action definitions
        /// </summary>
        /// <param name="writeSpecifiers">List of write specifiers</param>
        /// <returns>Command map</returns>
        private Dictionary<string, List<string>> GetWriteCommandMap(DpiList<WriteSpecifier> writeSpecifiers)
        {
            // Groups each item name under its write command; items without a write command are
            // logged and left out, so their results stay Bad. A repeated name is kept once per
            // command.
            if (writeSpecifiers == null)
            {
                _Logger.Error($"{nameof(ProfibusDataSource)}::{nameof(GetWriteCommandMap)}:Failed to prepare command map, input argument is invalid or null", LogType.FileLog);
                return null;
            }

            var commandMap = new Dictionary<string, List<string>>();

            foreach (var item in writeSpecifiers)
            {
                if (item == null)
                {
                    continue;
                }

                // Command are available for all operations
                var command = _ProfibusCommandConfiguration.GetCommandNameByItem(item.Name, Operations.Write);
                if (string.IsNullOrEmpty(command))
                {
                    _Logger.Error($"{nameof(ProfibusDataSource)}::{nameof(GetWriteCommandMap)}:Command is not available for the item {item.Name}", LogType.FileLog);
                    continue;
                }

                // append to Command Map if command is available
                if (commandMap.ContainsKey(command))
                {
                    var actionItems = commandMap[command];
                    if (actionItems == null || !actionItems.Contains(item.Name))
                    {
                        actionItems.Add(item.Name);
                    }
                }
                else
                {
                    var itemCollection = new List<string>();
                    itemCollection.Add(item.Name);
                    commandMap.Add(command, itemCollection);
                }
            }

            return commandMap;
        }

        /// <summary>
        /// Update the write results with the given status code
        /// </summary>
        /// <param name="statusCode">Status Code to be set</param>
        /// <param name="transResponse">Transaction Response</param>
        /// <param name="writeResults">Write Results to be updated</param>
        /// <param name="itemList">Items of the command written</param>
        private void UpdateWriteResults(StatusCode statusCode, ProfibusDpv1TransactionResponse transResponse, ref DpiList<WriteResult> writeResults, List<string> itemList)
        {
            // Sets the status on every result named in the command's item list, then records the
            // decoded error code and text, which stay empty for any error string that is not six
            // characters, along with the raw string.
            foreach (var writeResult in writeResults)
            {
                if (!itemList.Contains(writeResult.Name))
                {
                    continue;
                }

                writeResult.StatusCode = statusCode;
                var strErrCode = string.Empty;
                var strErrDescriptor = string.Empty;
                GetErrorResponse(transResponse.ErrorCode, out strErrCode, out strErrDescriptor);
                writeResult.DiagnosticInfo = new DiagnosticInformation(strErrCode, new LocalizedText(strErrDescriptor, transResponse.ErrorCode));
            }
        }


        /// <summary>
        /// Update the write results with the given status code and error information
        /// </summary>
        /// <param name="statusCode">Status Code</param>
        /// <param name="errorCode">Error Code</param>
        /// <param name="errorInfo">Error Information</param>
        /// <param name="writeResults">Write Results to be updated</param>
        private void UpdateWriteResultsWithStatus(StatusCode statusCode, string errorCode, string errorInfo, ref DpiList<WriteResult> writeResults, List<string> itemList)
        {
            // Marks only results whose name is in the command's item list; all other results keep
            // their earlier status.
            foreach (var writeResult in writeResults)
            {
                if (string.IsNullOrEmpty(itemList.Find(I => (I.Equals(writeResult.Name)))))
                {
                    continue;
                }

                writeResult.DiagnosticInfo = new DiagnosticInformation(errorCode, new LocalizedText(errorInfo, string.Empty));
                writeResult.StatusCode = statusCode;
            }
        }

        #endregion Write Methods

        /// <summary>
        /// Stops the change-counter polling and releases the cache.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the disposing path touches the timer. Ticks raised after the handler is
            // detached no longer call the poll, and nulling the field makes a repeated Dispose
            // skip this block.
            if (disposing && _ConfigTimer != null)
            {
                _ConfigTimer.Elapsed -= OnConfigTimerElapsed;
                _ConfigTimer.Dispose();
                _ConfigTimer = null;
            }

            // Base cleanup runs on both paths.
            base.Dispose(disposing);
        }
    }
}
