/*
 * Reads and writes device variables over Profibus DPV1. Each configured command gives a slot, an
 * index and one or more transactions; each transaction is packed into a request, sent through the
 * communication channel, and its response is unpacked into per-variable results. Initialize must
 * run first, because it loads the ProfibusConfiguration that every command lookup uses and starts
 * a timer for block revision monitoring. Successful reads and writes store cacheable values in the
 * base class cache together with their slot, and add that slot to _ActiveBlocks. On each tick a
 * background delegate reads the block of every active slot, compares its change counter with the
 * last one seen, and clears that slot's cached values when it differs. _ActiveBlocks and
 * _CachedParametersMap are shared with the monitor, and this class locks each on itself wherever
 * it changes them.
 */
namespace uFdiUIP.Profibus
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Timers;
    using uFdiUIP.Core;
    using uFdiUIP.Core.Common;
    using uFdiUIP.Core.Communication;
    using uFdiUIP.Core.DataAccess;
    using uFdiUIP.Core.TypeLoaders;
    using uFdiUIP.Core.Util;
    using uFdiUIP.Core.Log;
    using uFdiUIP.DataTypes;
    using uFdiUIP.DataTypes.Communication;
	using uFdiUIP.DataTypes.DataValues;
    using uFdiUIP.DataTypes.Communication.Profibus;
    using uFdiUIP.Core.Configuration;
    using Timer = System.Timers.Timer;

    /// <summary>
    /// Represents DataSource class for handling Profibus protocol
    /// </summary>
    public class ProfibusDataSource : DataSource
    {
        #region Private Fields

        /// <summary>
        /// Built by Initialize. Until then GroupVariablesByCommand returns an empty map and
        /// GetReadCommandMap and GetWriteCommandMap find no command for any item.
        /// </summary>
        ProfibusConfiguration _Configuration = null;
        /// <summary>
        /// Every transaction goes through this channel, including the monitor's block reads.
        /// Dispose disposes it and sets it to null.
        /// </summary>
        IOnlineCommunicationChannel _CommunicationChannel;
        /// <summary>
        /// Holds the last change counter the revision monitor saw for each slot. The first reading
        /// of a slot only records a baseline here.
        /// </summary>
        Dictionary<byte, int> _ChangeCounterMap = null;
        /// <summary>
        /// Maps two-character error codes to their text. InitializeErrorMap fills it once and
        /// GetErrorResponse reads it.
        /// </summary>
        Dictionary<string, string> _ErrorCodeMap = null;
        /// <summary>
        /// Holds the block definitions whose Slot and Index the monitor reads. Initialize replaces
        /// the constructor's empty list with the configured one.
        /// </summary>
        List<BlockDefinition> _BlockParameters = null;
        /// <summary>
        /// Holds the slots touched by a successful read or write that still wait for a revision
        /// check. The monitor removes each slot as it checks it, so a slot is checked again only
        /// after another read or write adds it back.
        /// </summary>
        List<byte> _ActiveBlocks;

        //static revision monitor timer
        Timer _ConfigTimer = null;

        #endregion Private Fields

        #region Constructor

        /// <summary>
        /// Constructor method for intializing the ProfibusDataSource instance
        /// </summary>
        /// <param name="communicationChannel">communicationChannel instance</param>
        /// <param name="container">IDPIContainer instance</param>
        /// <param name="logger">logger instance</param>
        public ProfibusDataSource(IOnlineCommunicationChannel communicationChannel, IDPIContainer container, ILogger logger)
            : base(container, logger)
        {
            // The channel is passed in, not created, but Dispose disposes it along with this
            // object.
            _CommunicationChannel = communicationChannel;
            _ChangeCounterMap = new Dictionary<byte, int>();

            // The error map is filled here, so GetErrorResponse can map codes for any request,
            // even one made before Initialize.
            InitializeErrorMap();
            _BlockParameters = new List<BlockDefinition>();
            // _ActiveBlocks must exist before UpdateCacheValues or the monitor lock on it, because
            // a lock on null throws.
            _ActiveBlocks = new List<byte>();
        }

        #endregion Constructor

        #region Public Methods

        /// <summary>
        /// Iniialize method to load the protocol configuration from the xml file defined in FDA configuration.
        /// </summary>
        /// <param name="configFilePath">protocol configuration file path</param>
        public override bool Initialize(string configFilePath)
        {
            // The base class loads its own settings first. If that fails, no Profibus
            // configuration is built and no timer is started, so reads and writes find no commands
            // and keep their default results.
            bool result = base.Initialize(configFilePath);

            if (result == false)
            {
                return result;
            }

            // The configuration gets this data source together with the base's FDA configuration,
            // type loader and logger, after base.Initialize has run.
            _Configuration = new ProfibusConfiguration(this, _FDAConfiguration, _TypeLoader, _Logger);
            result = _Configuration.Load(configFilePath);

            // A failed load returns false before the timer exists, so no revision monitoring runs.
            if (result == false)
            {
                _Logger.Error($"ProfibusDataSource::Initialize:Failed to load the HartConfiguration from the path {configFilePath}");
                return false;
            }

            //Perform the Configuration related operation, Based on the result update FDA configuration
            _Configuration.Initialize();
            // The timer is created only after a successful load, because the monitor it drives
            // needs the configured block definitions.
            _ConfigTimer = new Timer();
            // Replaces the constructor's empty list with the block definitions the monitor will
            // poll.
            _BlockParameters = _Configuration?.GetBlockConfigurationParameters();
            _ConfigTimer.Elapsed += new ElapsedEventHandler(OnTimerElapsed);
            // The configured monitor interval is in seconds, and 0 selects the 15000 ms default;
            // for example, 30 gives 30000 ms. System.Timers.Timer accepts only positive intervals,
            // so a negative setting makes the Interval assignment throw.
            int interval = _Configuration.GetStaticRevMonitorInterval();
            _ConfigTimer.Interval = (interval == 0) ? 15000 : interval * 1000;
            // Enabling starts the timer. With the default AutoReset it fires every interval on a
            // thread-pool thread until Dispose, so OnTimerElapsed can run at the same time as Read
            // and Write.
            _ConfigTimer.Enabled = true;


            return result;
        }

        /// <summary>
        /// Overrides the base Read method, used for processing the batch Read requests
        /// </summary>
        /// <param name="readRequest">Read request instance containg details of variables to read</param>
        protected override void Read(DPIReadRequest readRequest)
        {
            // A request without specifiers completes its async result with null instead of a
            // result list.
            if (readRequest == null || readRequest.ReadSpecifiers == null)
            {
                _Logger.Error("ProfibusDataSource::Read:Failed to process the read request, input argument is null or invalid");

                (readRequest.AsyncResult as DpiAsyncOperation<DpiList<ReadResult>>)?.Complete(null);
                return;
            }

            // A property cannot be passed by ref, so the specifiers go through a local.
            var readSpecifiers = readRequest.ReadSpecifiers;
            // result starts as the base-built defaults. Every later step changes its entries in
            // place by name, so items that no transaction reaches keep their default status.
            DpiList<ReadResult> result = GetDefaultReadResults(ref readSpecifiers);

            // The finally block completes the operation with whatever result holds on every exit
            // path, including the early return below and exceptions. An exception still propagates
            // after the completion.
            try
            {
                // Only the specifiers ValidateCache hands back are grouped and sent to the device.
                // It receives result by ref and may change it.
                var uncachedItems = ValidateCache(readRequest.ReadSpecifiers, ref result);
                // Maps each command name to the distinct item names it reads. Items without a read
                // command are logged and left out, so they keep their defaults.
                var commandItemMap = GetReadCommandMap(uncachedItems);

                // Reached only when uncachedItems is null. The finally block still completes the
                // operation with the default results.
                if (commandItemMap == null)
                {
                    _Logger.Error("ProfibusDataSource::Read:Failed to get command information for request items, unable to process the request");
                    return;
                }

                foreach (var commandName in commandItemMap.Keys)
                {
                    if (string.IsNullOrEmpty(commandName))
                    {
                        continue;
                    }

                    // itemList limits the status updates below to the items this command was asked
                    // for.
                    var itemList = commandItemMap[commandName];

                    // If the command is missing or is not a ProfibusCommand, all of its items are
                    // skipped and keep their default results.
                    var cmd = _Configuration?.GetCommand(commandName);

                    if (cmd == null || cmd is ProfibusCommand == false)
                    {
                        _Logger.Error($"ProfibusDataSource::Read:Command configuration is not avilable, failed to process the item for the command {cmd}");
                        continue;
                    }

                    var profibusCommand = cmd as ProfibusCommand;

                    // One request object, and so one Id, serves every transaction of this command.
                    // Only its data, slot, index and operation are set again for each transaction.
                    var profibusRequest = new ProfibusDpv1ReadRequest
                    {
                        Id = Guid.NewGuid().ToString()
                    };

                    // Each transaction element is packed, sent and answered on its own. One
                    // command can therefore produce several device reads, and a failure in one
                    // transaction does not stop the next.
                    var trans = profibusCommand.GetTransactionCollection();
                    foreach (var item in trans)
                    {

                        if (item == null)
                        {
                            continue;
                        }

                        // Pack gets the transaction element and the uncached specifiers. A null
                        // result skips the transaction without touching any read result.
                        profibusRequest.CommunicationData = cmd.Pack(item, uncachedItems);

                        if (profibusRequest.CommunicationData == null)
                        {
                            continue;
                        }

                        // Slot and Index come from the command definition, so all transactions of
                        // a command address the same slot and index.
                        profibusRequest.Slot = profibusCommand.CommandDefinition.Slot;
                        profibusRequest.Index = profibusCommand.CommandDefinition.Index;
                        profibusRequest.Operation = DataTypes.Communication.Profibus.Operation.Read;

                        // EndTransaction is called right after BeginTransaction with an empty
                        // callback. The response is therefore taken on this thread before the next
                        // transaction is packed.
                        IAsyncResult asyncResult = _CommunicationChannel.BeginTransaction(profibusRequest, (ar) => { }, null);
                        TransactionResponse response = _CommunicationChannel.EndTransaction(asyncResult);

                        // With no response the items keep their default results, and only a log
                        // entry records the failure.
                        if (response == null)
                        {
                            _Logger.Error("ProfibusDataSource::Read: Failed. Transaction response is invalid or null");
                            continue;
                        }

                        // The response must carry this request's Id. A mismatch marks the items
                        // BadConfigurationError.
                        if (response.Id != profibusRequest.Id)
                        {
                            _Logger.Error($"ProfibusDataSource::Read:Transaction Response Id is not matches with transaction Request, return Bad StatusCode");
                            UpdateReadResultsWithStatus(StatusCodes.BadConfigurationError, string.Empty, "Transaction Response Id is not matches with transaction Request", ref result, itemList, item);
                            continue;
                        }

                        // A channel-level error is reported with the channel's own error code and
                        // descriptor and with BadUnexpectedError.
                        if (response.ErrorInformation != null && response.ErrorInformation.Error != CommunicationErrors.Success)
                        {
                            _Logger.Error($"ProfibusDataSource::Read:Command {cmd} execution fail, return error information");
                            UpdateReadResultsWithStatus(StatusCodes.BadUnexpectedError, response.ErrorInformation.ErrorCode, response.ErrorInformation.ErrorDescriptor, ref result, itemList, item);
                            continue;
                        }

                        // Read accepts only a ProfibusDpv1TransactionResponse here, and anything
                        // else gets BadTypeMismatch. Write uses BadUnexpectedError for the same
                        // case.
                        if (!(response is ProfibusDpv1TransactionResponse))
                        {
                            _Logger.Error($"ProfibusDataSource::Read:Command {cmd} execution fail, Invalid Transaction Response Received");
                            UpdateReadResultsWithStatus(StatusCodes.BadTypeMismatch, string.Empty, "Invalid Transaction Response Received", ref result, itemList, item);
                            continue;
                        }

                        var profibusResponse = response as ProfibusDpv1TransactionResponse;
                        //UnPack the response to convert the byte array to corresponding data type value
                        var responseParameters = new DpiList<Parameter>();
                        //Get the respone parameters input from Unpack , the responseParameters instance should be initialized in unpack for list 
                        string errorCode = string.Empty;
                        string errDesc = string.Empty;

                        // If Unpack does not return Good, the error code and text it returned are
                        // replaced by the ones GetErrorResponse derives from the response's
                        // ErrorCode string, and the items get Bad.
                        var status = cmd.Unpack(response, out responseParameters, out errorCode, out errDesc);
                        if (status != StatusCodes.Good)
                        {
                            GetErrorResponse(profibusResponse.ErrorCode, out errorCode, out errDesc);
                            UpdateReadResultsWithStatus(StatusCodes.Bad, errorCode, errDesc, ref result, itemList, item);
                            continue;
                        }

                        // A Good unpack without parameters runs two updates. The status call marks
                        // the items BadUnexpectedError, then UpdateReadResults sets
                        // BadConfigurationError and a diagnostic from the device error code. The
                        // second call runs last, so it decides the final status of every item it
                        // reaches.
                        if (responseParameters == null)
                        {
                            _Logger.Error($"ProfibusDataSource::Read:Command {cmd} execution fail, Invalid Transaction Response Received, Data Conversion failed");
                            UpdateReadResultsWithStatus(StatusCodes.BadUnexpectedError, string.Empty, "Invalid Transaction Response Received", ref result, itemList, item);
                            UpdateReadResults(StatusCodes.BadConfigurationError, profibusResponse, responseParameters, ref result, itemList, item);
                            continue;
                        }

                        //If Response is success, Update the Read Result instance 
                        UpdateReadResults(StatusCodes.Good, profibusResponse, responseParameters, ref result, itemList, item);
                        // UpdateReadResults above marks this transaction's items Good and sets
                        // their scaled values. The cache step then takes every Good entry in
                        // result, including ones set by earlier transactions, earlier commands or
                        // the cache check. Existing cache entries only get the new value and keep
                        // their slot, while new entries get this command's slot. That slot is also
                        // added to _ActiveBlocks for the monitor.
                        UpdateCacheValues(new DpiList<ReadResult>(result.Where(R => R.StatusCode == StatusCodes.Good)), profibusRequest.Slot);
                    }
                }
            }
            finally
            {
                // Updating the value to read result , on completion of all commands
                (readRequest.AsyncResult as DpiAsyncOperation<DpiList<ReadResult>>)?.Complete(result);
            }
        }

        /// <summary>
        /// Overrides the base Write method, used for processing the batch Write requests
        /// </summary>
        /// <param name="writeRequest">Write request instance containg details of variables to write</param>
        protected override void Write(DPIWriteRequest writeRequest)
        {
            // As in Read, a request without specifiers completes its async result with null.
            if (writeRequest == null || writeRequest.WriteSpecifiers == null)
            {
                _Logger.Error("ProfibusDataSource::Write:Failed to process the write request, input argument is null or invalid");

                (writeRequest.AsyncResult as DpiAsyncOperation<DpiList<WriteResult>>)?.Complete(null);
                return;
            }

            var writeSpecifiers = writeRequest.WriteSpecifiers;
            // result starts as the base-built defaults and is changed in place by name. Entries
            // that no transaction reaches keep their defaults.
            DpiList<WriteResult> result = GetDefaultWriteResults(ref writeSpecifiers);

            // The finally block completes the operation on every exit, including the early return
            // and exceptions.
            try
            {
                // Writes do not check the cache; every specifier is grouped by its write command.
                var commandItemMap = GetWriteCommandMap(writeRequest.WriteSpecifiers);

                if (commandItemMap == null)
                {
                    _Logger.Error("ProfibusDataSource::Write:Failed to get command information for request items, unable to process the request");
                    return;
                }

                foreach (var commandName in commandItemMap.Keys)
                {
                    if (string.IsNullOrEmpty(commandName))
                    {
                        continue;
                    }

                    var itemList = commandItemMap[commandName];

                    // If the command is missing or is not a ProfibusCommand, its items keep their
                    // default write results.
                    var cmd = _Configuration?.GetCommand(commandName);

                    if (cmd == null || cmd is ProfibusCommand == false)
                    {
                        _Logger.Error($"ProfibusDataSource::Write:Command configuration is not avilable, failed to process the item for the command {cmd}");
                        continue;
                    }

                    //Packing of the variables to generate Profibus specific command
                    var profibusCommand = cmd as ProfibusCommand;
                    // As in Read, one request object and one Id serve all transactions of the
                    // command.
                    var profibusRequest = new ProfibusDpv1WriteRequest
                    {
                        Id = Guid.NewGuid().ToString()
                    };

                    var trans = profibusCommand.GetTransactionCollection();
                    foreach (var item in trans)
                    {
                        if (item == null)
                        {
                            continue;
                        }
                        // Pack receives every write specifier of the request, not only this
                        // command's itemList. A null result skips the transaction.
                        profibusRequest.CommunicationData = cmd.Pack(item, writeRequest.WriteSpecifiers);

                        if (profibusRequest.CommunicationData == null)
                        {
                            continue;
                        }

                        profibusRequest.Slot = profibusCommand.CommandDefinition.Slot;
                        profibusRequest.Index = profibusCommand.CommandDefinition.Index;
                        profibusRequest.Operation = DataTypes.Communication.Profibus.Operation.Write;
                        // As in Read, the response is taken on this thread before the next
                        // transaction is packed.
                        IAsyncResult asyncResult = _CommunicationChannel.BeginTransaction(profibusRequest, (ar) => { }, null);
                        TransactionResponse response = _CommunicationChannel.EndTransaction(asyncResult);

                        // A missing response leaves the items at their default results, with only
                        // a log entry.
                        if (response == null)
                        {
                            _Logger.Error("ProfibusDataSource::Write: Failed. Transaction response is invalid or null");
                            continue;
                        }

                        // An Id mismatch marks the items that the status helper selects as
                        // BadConfigurationError.
                        if (response.Id != profibusRequest.Id)
                        {
                            _Logger.Error($"ProfibusDataSource::Write:Transaction Response Id is not matches with transaction Request, return Bad StatusCode");
                            UpdateWriteResultsWithStatus(StatusCodes.BadConfigurationError, string.Empty, "Transaction Response Id is not matches with transaction Request", ref result, itemList, item);
                            continue;
                        }

                        // A channel-level error uses the channel's error code and descriptor, with
                        // BadUnexpectedError.
                        if (response.ErrorInformation != null && response.ErrorInformation.Error != CommunicationErrors.Success)
                        {
                            _Logger.Error($"ProfibusDataSource::Write:Command {cmd} execution fail, return error information");
                            UpdateWriteResultsWithStatus(StatusCodes.BadUnexpectedError, response.ErrorInformation.ErrorCode, response.ErrorInformation.ErrorDescriptor, ref result, itemList, item);
                            continue;
                        }

                        // Unlike Read, a wrong response type gets BadUnexpectedError here.
                        if (!(response is ProfibusDpv1TransactionResponse))
                        {
                            _Logger.Error($"ProfibusDataSource::Write:Command {cmd} execution fail, Invalid Transaction Response Received");
                            UpdateWriteResultsWithStatus(StatusCodes.BadUnexpectedError, string.Empty, "Invalid Transaction Response Received", ref result, itemList, item);
                            continue;
                        }

                        var profibusResponse = response as ProfibusDpv1TransactionResponse;
                        string errorCode = string.Empty;
                        string errDesc = string.Empty;
                        // Writes are not unpacked; the device ErrorCode string alone decides
                        // success. Null, empty or "0" counts as success. Any other value is mapped
                        // through GetErrorResponse with status Bad; for example, "xxB6yy" gives
                        // code "B6" and "Profibus Access Denied".
                        if ((!string.IsNullOrEmpty(profibusResponse.ErrorCode)) && (!profibusResponse.ErrorCode.Equals("0")))
                        {
                            GetErrorResponse(profibusResponse.ErrorCode, out errorCode, out errDesc);
                            UpdateWriteResultsWithStatus(StatusCodes.Bad, errorCode, errDesc, ref result, itemList, item);
                            continue;
                        }

                        //If Response is success, 
                        //Update the Read Result instance
                        UpdateCacheValues(new DpiList<WriteSpecifier>(writeRequest.WriteSpecifiers.Where(W => item.GetElement("Request")?.ContainsElement(W.Name) == true)), profibusRequest.Slot);
                        // The cache step above takes only the write specifiers named under this
                        // transaction's Request element. A transaction without one caches nothing
                        // but still adds its slot to _ActiveBlocks. UpdateWriteResults then sets
                        // Good without an item list: with no Request children every entry in
                        // result gets it, otherwise only each entry named by a Request child.
                        UpdateWriteResults(StatusCodes.Good, profibusResponse, ref result, item);
                    }
                }
            }
            finally
            {
                //Updating the value to write result , on completion of all commands
                (writeRequest.AsyncResult as DpiAsyncOperation<DpiList<WriteResult>>)?.Complete(result);
            }
        }

        /// <summary>
        /// Batch Read method, used for processing the read request to read multiple variables
        /// </summary>
        /// <param name="itemsToRead">list of read specifiers variable and its attributes details</param>
        /// <returns>returns the batch read result for the provided read specifiers</returns>
        public DpiList<ReadResult> Read(DpiList<ReadSpecifier> itemsToRead)
        {
            // Null or empty input returns an empty list without building a request or contacting
            // the device.
            if (itemsToRead == null || itemsToRead.Count == 0)
            {
                return new DpiList<ReadResult>();
            }

            // The operation is created without a callback or state. Read(DPIReadRequest) completes
            // it in its finally block before returning, so operation.Result is read only after
            // completion.
            DpiAsyncOperation<DpiList<ReadResult>> operation = new DpiAsyncOperation<DpiList<ReadResult>>(null, null);
            DPIReadRequest readRequest = new DPIReadRequest(itemsToRead, new OperationContext() { Priority = Priorities.Normal },null, operation);

            if (readRequest == null)
            {
                _Logger.Error("ProfibusDataSource::Read:Failed to read the request parameters, unable to prepare the readRequest.");
                operation.HandleException(new InvalidOperationException("ReadRequest is null"));

                return new DpiList<ReadResult>();
            }

            // The protected overload runs on this thread, so this call blocks until every device
            // transaction of the batch has been answered.
            Read(readRequest);

            return operation.Result;
        }

        /// <summary>
        /// Batch Write method, used for processing the write request to write multiple variables
        /// </summary>
        /// <param name="itemsToWrite">list of write specifiers variable and its attributes details</param>
        /// <returns>returns the batch write result for the provided write specifiers</returns>
        public DpiList<WriteResult> Write(DpiList<WriteSpecifier> itemsToWrite)
        {
            // Null or empty input returns an empty list without building a request or contacting
            // the device.
            if (itemsToWrite == null || itemsToWrite.Count == 0)
            {
                return new DpiList<WriteResult>();
            }

            // Write(DPIWriteRequest) completes this operation in its finally block before
            // returning, so operation.Result is read only after completion.
            DpiAsyncOperation<DpiList<WriteResult>> operation = new DpiAsyncOperation<DpiList<WriteResult>>(null, null);
            DPIWriteRequest writeRequest = new DPIWriteRequest(itemsToWrite, new OperationContext() { Priority = Priorities.Normal }, null, operation);

            if (writeRequest == null)
            {
                _Logger.Error("ProfibusDataSource::Write:Failed to read the request parameters, unable to prepare the Write Request.");
                operation.HandleException(new InvalidOperationException("WriteRequest is null"));

                return new DpiList<WriteResult>();
            }

            // This call blocks until every write transaction of the batch has been answered.
            Write(writeRequest);

            return operation.Result;
        }

        /// <summary>
        /// Group variables by it's command
        /// </summary>
        /// <param name="lstReadItems">requested parameters list</param>
        /// <param name="operation"> Operation(Read/Write)</param>
        /// <returns> returns mapped Read/Write commands for the requested variable names </returns>
        public override Dictionary<string, List<string>> GroupVariablesByCommand(List<ReadSpecifier> lstReadItems,
            Operations operation)
        {
            // Keys are command names, and each value lists each item name once, in first-seen
            // order. For example, items A, B and A read by command X and C read by command Y give
            // X: [A, B] and Y: [C].
            Dictionary<string, List<string>> groupedCommandList = new Dictionary<string, List<string>>();

            // Null input gives an empty map, whereas GetReadCommandMap returns null for null
            // input.
            if (lstReadItems == null)
            {
                return groupedCommandList;
            }

            foreach (var item in lstReadItems)
            {
                // Without a configuration the map built so far is returned. Before Initialize that
                // map is empty.
                if (_Configuration == null)
                {
                    return groupedCommandList;
                }

                // Items with no command for the requested operation are logged and left out of
                // every list.
                var command = _Configuration?.GetCommandNameByItem(item.Name, operation);

                if (string.IsNullOrEmpty(command))
                {
                    _Logger.Error($"ProfibusDataSource::GroupItemsByCommand:Command is not available for the item {item.Name}");
                    continue;
                }

                if (groupedCommandList.ContainsKey(command))
                {
                    if (!groupedCommandList[command].Contains(item.Name))
                    {
                        groupedCommandList[command].Add(item.Name);
                    }
                }
                else
                {
                    List<string> itemList = new List<string>();
                    itemList.Add(item.Name);
                    groupedCommandList.Add(command, itemList);
                }
            }
            return groupedCommandList;
        }

        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// Updates the read result parameter with the given status code
        /// </summary>
        /// <param name="statusCode">status code to be updated to read result</param>
        /// <param name="errorCode">error code to be updated to read result</param>
        /// <param name="errorInfo">error information to be updated to read result</param>
        /// <param name="readResults">instance of read results</param>
        /// <param name="itemList">failed variable name list</param>
        void UpdateReadResultsWithStatus(StatusCode statusCode, string errorCode, string errorInfo, ref DpiList<ReadResult> readResults, List<string> itemList, IConfigurationElement transaction)
        {
            // Items are picked in one of two ways. With no Reply element or no Reply children,
            // every read result named in itemList changes. Otherwise only results that a Reply
            // child names and that are also in itemList change. For example, with itemList [A, B,
            // C] and Reply children B and D, only B changes.
            var replyElement = transaction?.GetElement("Reply");
            if (replyElement == null || replyElement.Children == null || replyElement.Children.Count <= 0)
            {
                foreach (var readResult in readResults)
                {
                    // itemList.Find returns null for an absent name, which skips the entry. An
                    // item whose name is the empty string is skipped as well.
                    if (string.IsNullOrEmpty(itemList.Find(I => I.Equals(readResult.Name))))
                    {
                        continue;
                    }
                    // The diagnostic is replaced, not merged, so the latest failure decides what
                    // an item reports.
                    readResult.DiagnosticInfo = new DiagnosticInformation(errorCode, new LocalizedText(errorInfo, string.Empty));
                    readResult.StatusCode = statusCode;
                }
            }
            else
            {
                // Reply children without a matching read result, or whose result is outside
                // itemList, change nothing.
                foreach (var replyParameter in replyElement.Children)
                {
                    if (replyParameter == null || replyParameter.Name == null)
                    {
                        continue;
                    }
                    //Find the corresponding read result from the readResults, if exists update the status 
                    var readResult = readResults.Find(Item => Item != null && Item.Name != null && Item.Name.Equals(replyParameter.Name));

                    if (readResult == null)
                    {
                        continue;
                    }

                    if (string.IsNullOrEmpty(itemList.Find(I => I.Equals(readResult.Name))))
                    {
                        continue;
                    }

                    readResult.DiagnosticInfo = new DiagnosticInformation(errorCode, new LocalizedText(errorInfo, string.Empty));
                    readResult.StatusCode = statusCode;
                }
            }
        }

        /// <summary>
        /// Updates the write result parameter with the given status code and error message
        /// </summary>
        /// <param name="statusCode">status code to be updated to write result</param>
        /// <param name="errorCode">error code to be updated to write result</param>
        /// <param name="errorInfo">error information to be updated to write result</param>
        /// <param name="writeResults">instance of write results</param>
        /// <param name="itemList">failed variable name list</param>
        void UpdateWriteResultsWithStatus(StatusCode statusCode, string errorCode, string errorInfo, ref DpiList<WriteResult> writeResults, List<string> itemList, IConfigurationElement transaction)
        {
            // The selection works as in UpdateReadResultsWithStatus but uses the transaction's
            // Request children instead of Reply. Without them, every write result named in
            // itemList gets the status.
            var reqTrans = transaction?.GetElement("Request");
            if (reqTrans == null || reqTrans.Children == null || reqTrans.Children.Count <= 0)
            {
                foreach (var writeResult in writeResults)
                {
                    if (string.IsNullOrEmpty(itemList.Find(I => I.Equals(writeResult.Name))))
                    {
                        continue;
                    }

                    writeResult.DiagnosticInfo = new DiagnosticInformation(errorCode, new LocalizedText(errorInfo, string.Empty));
                    writeResult.StatusCode = statusCode;
                }
            }
            else
            {
                foreach (var requestParameter in reqTrans.Children)
                {
                    if (requestParameter == null || requestParameter.Name == null)
                    {
                        continue;
                    }

                    //Find the corresponding write result from the writeResults, if exists update the status 
                    var writeResult = writeResults.Find(Item => Item != null && Item.Name != null && Item.Name.Equals(requestParameter.Name));

                    if (writeResult == null)
                    {
                        continue;
                    }

                    // Request children whose names are not in itemList leave their write results
                    // unchanged.
                    if (string.IsNullOrEmpty(itemList.Find(I => I.Equals(writeResult.Name))))
                    {
                        continue;
                    }

                    writeResult.DiagnosticInfo = new DiagnosticInformation(errorCode, new LocalizedText(errorInfo, string.Empty));
                    writeResult.StatusCode = statusCode;
                }
            }
        }

        /// <summary>
        /// Updates the read result parameter with the given status code and error message
        /// </summary>
        /// <param name="statusCode">status code to be updated to read result</param>
        /// <param name="transResponse">Profibus transaction response instance</param>
        /// <param name="responses">response parameters, containing variable name and it's response value</param>
        /// <param name="readResults">instance of read results</param>
        /// <param name="itemList">names of the items this command reads</param>
        void UpdateReadResults(StatusCode statusCode, ProfibusDpv1TransactionResponse transResponse, DpiList<Parameter> responses, ref DpiList<ReadResult> readResults, List<string> itemList, IConfigurationElement transaction)
        {
            // Without Reply children, the status, diagnostics and any matching value are applied
            // to every read result named in itemList, as for a failed transaction.
            var replyElement = transaction?.GetElement("Reply");
            if (replyElement == null || replyElement.Children == null || replyElement.Children.Count <= 0)
            {
                foreach (var readResult in readResults)
                {
                    // In this branch only the items in itemList change.
                    if (string.IsNullOrEmpty(itemList.Find(I => I.Equals(readResult.Name))))
                    {
                        continue;
                    }
                    //Update the read result
                    readResult.StatusCode = statusCode;
                    string errDesc = string.Empty;
                    string errorCode = string.Empty;
                    // The first out value receives the two-character code and the second receives
                    // its text. That is why errorCode is passed before errDesc.
                    GetErrorResponse(transResponse.ErrorCode, out errorCode, out errDesc);
                    // The LocalizedText keeps the raw ErrorCode string next to the mapped text.
                    // When ErrorCode is not a six-character string, both mapped parts are empty
                    // and only the raw string remains.
                    readResult.DiagnosticInfo = new DiagnosticInformation(errorCode, new LocalizedText(errDesc, transResponse.ErrorCode));
                    // A null parameter list still leaves the status and diagnostic set above; only
                    // the value stays as it was.
                    if (responses == null)
                    {
                        continue;
                    }

                    //Find the corresponding response from the response parameters, if exists update the status and copy the value
                    var response = responses.Find(R => R.Name.Equals(readResult.Name));

                    // The first parameter with the read result's name supplies the value. A result
                    // with no matching parameter keeps its value but still gets the status.
                    if (response == null)
                    {
                        continue;
                    }

                    // Read values go through the configured operation: a "Multiplication" factor of
                    // 0.1 turns a raw 250 into 25. Written values go through its inverse.
                    var scaledValue = CalculateScalingFactor(response.Name, response.Value);
                    // The scaled value is converted to the data type named by the response
                    // parameter.
                    readResult.Value = DataValue.GetDataValue(DPIUtility.GetDataType(response.DataType), scaledValue);
                }
            }
            else
            {
                // Unlike the branch above, this one does not check itemList. Every read result
                // named by a Reply child is updated, whichever command requested it.
                foreach (var replyParameter in replyElement.Children)
                {
                    if (replyParameter == null || replyParameter.Name == null)
                    {
                        continue;
                    }
                    //Find the corresponding read result from the readResults, if exists update the status 
                    var readResult = readResults.Find(Item => Item != null && Item.Name != null && Item.Name.Equals(replyParameter.Name));
                    if (readResult == null)
                    {
                        continue;
                    }

                    readResult.StatusCode = statusCode;
                    string errDesc = string.Empty;
                    string errorCode = string.Empty;
                    GetErrorResponse(transResponse.ErrorCode, out errorCode, out errDesc);
                    readResult.DiagnosticInfo = new DiagnosticInformation(errorCode, new LocalizedText(errDesc, transResponse.ErrorCode));

                    if (responses == null)
                    {
                        continue;
                    }

                    //Find the corresponding response from the response parameters, if exists update the status and copy the value
                    var response = responses.Find(R => R.Name.Equals(readResult.Name));

                    if (response == null)
                    {
                        continue;
                    }

                    var scaledValue = CalculateScalingFactor(response.Name, response.Value);

                    readResult.Value = DataValue.GetDataValue(DPIUtility.GetDataType(response.DataType), scaledValue);
                }
            }
        }

        /// <summary>
        /// Updates the write result parameter with the given status code and error message
        /// </summary>
        /// <param name="statusCode">status code to be updated to write result</param>
        /// <param name="transResponse">Profibus transaction response instance</param>
        /// <param name="writeResults">instance of write results</param>
        void UpdateWriteResults(StatusCode statusCode, ProfibusDpv1TransactionResponse transResponse, ref DpiList<WriteResult> writeResults, IConfigurationElement transaction)
        {
            var reqTrans = transaction?.GetElement("Request");
            // This helper has no item list, so without Request children every entry in
            // writeResults gets the status and diagnostic. With Request children, only the entries
            // they name change.
            if (reqTrans == null || reqTrans.Children == null || reqTrans.Children.Count <= 0)
            {
                foreach (var writeResult in writeResults)
                {
                    //Update the write result
                    writeResult.StatusCode = statusCode;
                    string errDesc = string.Empty;
                    string errorCode = string.Empty;
                    // On the success path ErrorCode was null, empty or "0", so both mapped parts
                    // come out empty.
                    GetErrorResponse(transResponse.ErrorCode, out errorCode, out errDesc);
                    writeResult.DiagnosticInfo = new DiagnosticInformation(errorCode, new LocalizedText(errDesc, transResponse.ErrorCode));
                }
            }
            else
            {
                foreach (var requestParameter in reqTrans.Children)
                {
                    if (requestParameter == null || requestParameter.Name == null)
                    {
                        continue;
                    }
                    //Find the corresponding write result from the writeResults, if exists update the status 
                    var writeResult = writeResults.Find(Item => Item != null && Item.Name != null && Item.Name.Equals(requestParameter.Name));

                    if (writeResult == null)
                    {
                        continue;
                    }

                    writeResult.StatusCode = statusCode;
                    string errDesc = string.Empty;
                    string errorCode = string.Empty;
                    GetErrorResponse(transResponse.ErrorCode, out errorCode, out errDesc);
                    writeResult.DiagnosticInfo = new DiagnosticInformation(errorCode, new LocalizedText(errDesc, transResponse.ErrorCode));
                }
            }
        }

        /// <summary>
        /// Precedure to create the command maps based on the read items, Grouped by the command
        /// </summary>
        /// <param name="readSpecifiers">Read items from command request</param>
        /// <returns>returns mapped commands for the read items</returns>
        Dictionary<string, List<string>> GetReadCommandMap(DpiList<ReadSpecifier> readSpecifiers)
        {
            // Null input returns null, and Read then logs the failure and sends no transaction.
            if (readSpecifiers == null)
            {
                _Logger.Error("ProfibusDataSource::GetReadCommandMap:Failed to prepare command map, input argument is invalid or null");
                return null;
            }

            var commandMap = new Dictionary<string, List<string>>();

            // Null specifiers are skipped. An item without a read command is logged and not
            // mapped, so it keeps its default result.
            foreach (var item in readSpecifiers)
            {
                if (item == null)
                {
                    continue;
                }

                //Get the command from configuration by it's name
                var command = _Configuration?.GetCommandNameByItem(item.Name, Operations.Read);

                if (string.IsNullOrEmpty(command))
                {
                    _Logger.Error($"ProfibusDataSource::GetReadCommandMap:Command is not available for the item {item.Name}");
                }
                else if (commandMap.ContainsKey(command))
                {
                    // Each item is added once per command, so a repeated name in the request does
                    // not add a second entry.
                    var itemList = commandMap[command];

                    if (itemList == null || itemList.Contains(item.Name) == false)
                    {
                        itemList.Add(item.Name);
                    }
                }
                else
                {
                    var itemList = new List<string>();
                    itemList.Add(item.Name);
                    commandMap.Add(command, itemList);
                }
            }

            // For example, specifiers T1, T2 and T1, all read by command X, give X: [T1, T2].
            return commandMap;
        }

        /// <summary>
        /// Precedure to create the command maps based on the write items, Grouped by the command
        /// </summary>
        /// <param name="writeSpecifiers">Write items from command request</param>
        /// <returns>returns mapped commands for the write items</returns>
        Dictionary<string, List<string>> GetWriteCommandMap(DpiList<WriteSpecifier> writeSpecifiers)
        {
            // Works like GetReadCommandMap but resolves each item's write command.
            if (writeSpecifiers == null)
            {
                _Logger.Error("ProfibusDataSource::GetWriteCommandMap:Failed to prepare command map, input argument is invalid or null");
                return null;
            }

            var commandMap = new Dictionary<string, List<string>>();

            foreach (var item in writeSpecifiers)
            {
                if (item == null)
                {
                    continue;
                }

                //Get the command from configuration by it's name
                var command = _Configuration?.GetCommandNameByItem(item.Name, Operations.Write);

                // Write items without a write command are logged and keep their default write
                // result.
                if (string.IsNullOrEmpty(command))
                {
                    _Logger.Error($"ProfibusDataSource::GetWriteCommandMap:Command is not available for the item {item.Name}");
                }
                else if (commandMap.ContainsKey(command))
                {
                    var itemList = commandMap[command];

                    if (itemList == null || itemList.Contains(item.Name) == false)
                    {
                        itemList.Add(item.Name);
                    }
                }
                else
                {
                    var itemList = new List<string>();
                    itemList.Add(item.Name);
                    commandMap.Add(command, itemList);
                }
            }

            return commandMap;
        }

        /// <summary>
        /// Method to calculate the scaling factor for the registers/coils
        /// For Read request, process should be denormalisation, need perform on the read responses
        /// For Write Request, Vice versa
        /// </summary>
        /// <param name="name">variable name</param>
        /// <param name="value">variable value to modify</param>
        /// <param name="toDevice">true for a value to write, which gets the inverse operation</param>
        /// <returns>modified value, after applying scaling factor</returns>
        protected internal object CalculateScalingFactor(string name, object value, bool toDevice = false)
        {
            // result stays null when Operation matches none of the four cases, so such a
            // definition yields null rather than the input value.
            object result = null;

            // Each early return gives back the input unchanged. That happens when there is no
            // name, no FDA configuration, no definition or scaling factor, or when the value or
            // factor does not parse as a double.
            if (string.IsNullOrEmpty(name) || _FDAConfiguration == null)
            {
                _Logger.Error("ProfibusDataSource::CalculateScalingFactor:Failed to calculate scaling factor, invalid arguments");
                return value;
            }

            var definition = _FDAConfiguration.GetVariableDefinition(name);

            if (definition == null || string.IsNullOrEmpty(definition.ScalingFactor))
            {
                _Logger.Debug($"ProfibusDataSource::CalculateScalingFactor:No scaling factor found for variable {name}");
                return value;
            }

            double originalValue = 0;

            // The value is parsed from its ToString text and the factor from the definition
            // string. Both use double.TryParse in the current culture, so a factor written with
            // another decimal separator may fail to parse or parse to a different number.
            bool isParsed = double.TryParse(value.ToString(), out originalValue);

            if (!isParsed)
            {
                _Logger.Error($"ProfibusDataSource::CalculateScalingFactor:Failed to convert the parameter value for the parameter {name}");
                return value;
            }

            double scalingFactor = 0;
            isParsed = double.TryParse(definition.ScalingFactor, out scalingFactor);

            if (!isParsed)
            {
                _Logger.Error($"ProfibusDataSource::CalculateScalingFactor:Failed to convert the scalingFactor for the parameter {name}");
                return value;
            }

            // Reads apply the operation and writes (toDevice true) apply its inverse, so a value
            // survives a round trip. When a case applies, the result is a boxed double whatever
            // type came in.
            switch (definition.Operation)
            {
                // With factor 5, a raw 20 reads as 25, and writing 25 sends 20.
                case "Addition":
                    result = toDevice ? originalValue - scalingFactor : scalingFactor + originalValue;
                    break;

                case "Subtraction":
                    result = toDevice ? originalValue + scalingFactor : originalValue - scalingFactor;
                    break;

                // A factor of 0 gives infinity or NaN in the divisions, because double division
                // does not throw.
                case "Multiplication":
                    result = toDevice ? originalValue / scalingFactor : scalingFactor * originalValue;
                    break;

                // With factor 10, a raw 250 reads as 25, and writing 25 sends 250.
                case "Division":
                    result = toDevice ? originalValue * scalingFactor : originalValue / scalingFactor;
                    break;
            }

            return result;
        }

        /// <summary>
        /// Initializes the Error Map constants
        /// </summary>
        void InitializeErrorMap()
        {
            // Keys are the two characters GetErrorResponse cuts from a device error string.
            // Lookups use the default case-sensitive comparer, so a lower-case code finds no text.
            // Add throws on a repeated key, so each code may appear only once.
            _ErrorCodeMap = new Dictionary<string, string>();

            //Application Errors
            _ErrorCodeMap.Add("A0", "Profibus Application Read Error");
            _ErrorCodeMap.Add("A1", "Profibus Application Write Error");
            _ErrorCodeMap.Add("A2", "Profibus Application Module Error");
            _ErrorCodeMap.Add("A8", "Profibus Application Version Conflict");
            _ErrorCodeMap.Add("A9", "Profibus Application Feature Not Supported");

            //Access Errors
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

            //Resource Errors
            _ErrorCodeMap.Add("C0", "Profibus Resource Read Constraint Conflict");
            _ErrorCodeMap.Add("C1", "Profibus Resource Write Constaint Conflict");
            _ErrorCodeMap.Add("C2", "Profibus Resource Busy");
            _ErrorCodeMap.Add("C3", "Profibus Resource Unavilable");
        }

        /// <summary>
        /// Updates the error response for the provided error code
        /// </summary>
        /// <param name="errorResponse">error response</param>
        /// <param name="errorCode">Error code</param>
        /// <param name="errorInfo">Error information</param>
        void GetErrorResponse(string errorResponse, out string errorCode, out string errorInfo)
        {
            // Both outputs start empty, so callers get empty strings for any input that cannot be
            // mapped.
            errorCode = string.Empty;
            errorInfo = string.Empty;

            // Only a six-character string is decoded. Null, "0" or a string of any other length
            // leaves both outputs empty.
            if ((errorResponse == null) || (errorResponse?.Length != 6))
            {
                return;
            }

            // The code is the third and fourth characters; for example, "xxB2yy" gives "B2".
            errorCode = errorResponse?.Substring(2, 2);

            // An unknown code is still returned in errorCode, with an empty errorInfo.
            if (_ErrorCodeMap.ContainsKey(errorCode) == false)
            {
                return;
            }

            // For example, "B2" yields "Profibus Access Invalid Slot".
            errorInfo = _ErrorCodeMap[errorCode];
        }

        /// <summary>
        /// Block Revision Monitoring, Reads the desired blocks and checks the modfication in block
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">elapased event</param>
        void OnTimerElapsed(object sender, ElapsedEventArgs e)
        {
            // Runs on each timer tick. With no block definitions or no active slots it only logs
            // and returns, so no block is read until a read or write has added a slot.
            if (_BlockParameters?.Count <= 0)
            {
                _Logger.Info("ProfibusDataSource::OnTimerElapsed:Parameter List is null or empty");
                return;
            }

            if (_ActiveBlocks == null || _ActiveBlocks.Count == 0)
            {
                _Logger.Info("ProfibusDataSource::OnTimerElapsed:Active Blocks is null or empty");
                return;
            }

            // The device reads run in this delegate, so the tick handler itself returns at once.
            Func<bool> statusmonitor = () =>
            {
                var blockList = new List<byte>();

                lock (_ActiveBlocks)
                {
                    // blockList is a copy taken under the lock, because the slot is removed from
                    // _ActiveBlocks inside the loop, and reads and writes add to it meanwhile.
                    blockList = _ActiveBlocks.ToList();
                }

                foreach (var activeSlot in blockList)
                {
                    //Get the block definition which is having the same slot
                    var activeBlock = _BlockParameters.Find(B => B.Slot.Equals(activeSlot));

                    // Slots without a block definition are skipped and stay in _ActiveBlocks, so
                    // they are seen again on every tick.
                    if (activeBlock == null)
                    {
                        continue;
                    }

                    // The slot is removed before its block is read. A read or write that touches
                    // the slot during the check adds it back for a later tick, and a failed check
                    // is not repeated until that happens.
                    lock (_ActiveBlocks)
                    {
                        _ActiveBlocks.Remove(activeSlot);
                    }

                    var profibusRequest = new ProfibusDpv1ReadRequest
                    {
                        Id = Guid.NewGuid().ToString()
                    };

                    // The block read sends no data; the slot and index come from the block
                    // definition.
                    profibusRequest.CommunicationData = new byte[0];
                    profibusRequest.Slot = activeBlock.Slot;
                    profibusRequest.Index = activeBlock.Index;
                    profibusRequest.Operation = DataTypes.Communication.Profibus.Operation.Read;

                    // As in Read, the response is taken on this thread before the next slot is
                    // handled.
                    IAsyncResult asyncResult = _CommunicationChannel.BeginTransaction(profibusRequest, (result) => { }, null);
                    TransactionResponse response = _CommunicationChannel.EndTransaction(asyncResult);

                    // Any failure returns false and ends this run, so slots later in blockList are
                    // not checked now. They are still in _ActiveBlocks and are tried on the next
                    // tick.
                    if (response == null)
                    {
                        _Logger.Error("ProfibusDataSource::OnTimerElapsed: Failed. Transaction response is invalid or null");
                        return false;
                    }

                    if (response.Id != profibusRequest.Id)
                    {
                        _Logger.Error($"ProfibusDataSource::OnTimerElapsed:Transaction Response Id is not matches with transaction Request for Slot : {profibusRequest.Slot} and Index : {profibusRequest.Index}, return Bad StatusCode");
                        return false;
                    }

                    if (response.ErrorInformation != null && response.ErrorInformation.Error != CommunicationErrors.Success)
                    {
                        _Logger.Error($"ProfibusDataSource::OnTimerElapsed:Command execution fail for Slot : {profibusRequest.Slot} and Index : {profibusRequest.Index}, retrun error information");
                        return false;
                    }

                    // The monitor requires a ProfibusDpv1ReadResponse, a different type from the
                    // one Read and Write check for.
                    if (!(response is ProfibusDpv1ReadResponse))
                    {
                        _Logger.Error($"ProfibusDataSource::OnTimerElapsed:Command execution fail for Slot : {profibusRequest.Slot} and Index : {profibusRequest.Index}, Invalid Transaction Response Received");
                        return false;
                    }

                    var profibusResponse = response as ProfibusDpv1ReadResponse;

                    // The first two bytes of CommunicationData form the change counter.
                    // BitConverter.ToUInt16 reads them in the machine's byte order and throws if
                    // fewer than two bytes are present.
                    if (profibusResponse == null || profibusResponse.CommunicationData == null)
                    {
                        _Logger.Error($"ProfibusDataSource::OnTimerElapsed:Command execution fail for Slot : {profibusRequest.Slot} and Index : {profibusRequest.Index}, Response or Communication is null");
                        return false;
                    }

                    //If Response is success, Compare the change counter.
                    int changeCounter = BitConverter.ToUInt16(profibusResponse.CommunicationData, 0);

                    int lastChangeCounter = 0;

                    // The first reading of a slot is stored as its baseline and clears nothing.
                    // For example, a first reading of 5 stores 5, a later 5 does nothing, and a
                    // later 6 stores 6 and clears the slot's cached values.
                    bool hasLastChangeCounter = _ChangeCounterMap.TryGetValue(activeBlock.Slot, out lastChangeCounter);

                    //Initialize the dictionary if it doesnt have the "key"
                    if (!hasLastChangeCounter)
                    {
                        _ChangeCounterMap.Add(activeBlock.Slot, changeCounter);
                    }
                    else
                    {
                        //Compare the "key - value" if the change counter is different, clear the cache
                        if (!(lastChangeCounter == changeCounter))
                        {
                            _ChangeCounterMap[activeBlock.Slot] = changeCounter;

                            var listConfigParameters = new List<string>();

                            // Names are collected and cleared under the same lock
                            // UpdateCacheValues takes, so no entry for the slot is added or
                            // updated between the two steps.
                            lock (_CachedParametersMap)
                            {
                                // Only ProfibusCacheParameter entries whose Slot equals this
                                // block's slot are cleared. Entries of other slots and other cache
                                // types stay.
                                _CachedParametersMap?.Where(C => C != null && C is ProfibusCacheParameter
                                       && ((C as ProfibusCacheParameter).Slot == activeBlock.Slot))
                                        .ToList().ForEach(P => listConfigParameters.Add(P.Name));

                                ClearCache(listConfigParameters);
                            }
                        }
                    }
                }
                // Returns true only when every slot in the copy was handled without a failed
                // transaction.
                return true;
            };
            // BeginInvoke starts the delegate asynchronously, and the handler returns without
            // waiting. Because the timer keeps firing, runs from consecutive ticks can overlap.
            statusmonitor.BeginInvoke(null, null);
        }

        /// <summary>
        /// Adds the slot to _ActiveBlocks even when readResults is empty, then stores the value of
        /// each cacheable result. Results whose variable definition is missing or not cacheable are
        /// skipped.
        /// </summary>
        protected void UpdateCacheValues(DpiList<ReadResult> readResults, byte slot)
        {
            if (readResults == null)
            {
                return;
            }

            lock (_ActiveBlocks)
            {
                // Checking Contains before Add keeps each slot in the list only once.
                if (!_ActiveBlocks.Contains(slot))
                {
                    _ActiveBlocks.Add(slot);
                }
            }

            foreach (var readResult in readResults)
            {
                if (readResult == null)
                {
                    continue;
                }

                var variableDefinition = _FDAConfiguration?.GetVariableDefinition(readResult.Name);

                if (variableDefinition == null || !variableDefinition.IsCacheable)
                {
                    continue;
                }

                lock (_CachedParametersMap)
                {
                    // Entries are found by name only. An existing entry keeps the slot it was
                    // created with, and only a new entry takes this slot.
                    var cachedParameter = _CachedParametersMap.Find(C => C.Name.Equals(readResult.Name));

                    if (cachedParameter == null)
                    {
                        cachedParameter = new ProfibusCacheParameter(readResult.Name, readResult?.Value, slot);
                        _CachedParametersMap.Add(cachedParameter);
                    }
                    else
                    {
                        cachedParameter.SetValue(readResult.Value);
                    }
                }
            }
        }

        /// <summary>
        /// Method to update the cache value, for the given list of write specifiers and its values
        /// </summary>
        /// <param name="writeSpecifiers"> specifiers instance, name and value</param>
        /// <param name="slot">slot number for the specifier</param>
        protected void UpdateCacheValues(DpiList<WriteSpecifier> writeSpecifiers, byte slot)
        {
            if (writeSpecifiers == null)
            {
                return;
            }

            // Registers the slot the same way as the read overload, so a successful write also
            // schedules a revision check for its slot.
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
                {
                    continue;
                }

                var variableDefinition = _FDAConfiguration?.GetVariableDefinition(writeItem.Name);

                if (variableDefinition == null || !variableDefinition.IsCacheable)
                {
                    continue;
                }

                lock (_CachedParametersMap)
                {
                    // Entries are found by name only. An existing entry keeps its slot and takes
                    // the written value.
                    var cachedParameter = _CachedParametersMap.Find(C => C.Name.Equals(writeItem.Name));

                    if (cachedParameter == null)
                    {
                        // On write, the cached value is the written value as given, not a value
                        // read back from the device.
                        cachedParameter = new ProfibusCacheParameter(writeItem.Name, writeItem?.Value, slot);
                        _CachedParametersMap.Add(cachedParameter);
                    }
                    else
                    {
                        cachedParameter.SetValue(writeItem.Value);
                    }
                }
            }
        }

        /// <summary>
        /// Dispose method for releasing the resources
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Each field is set to null after it is disposed, so a second call with disposing true
            // skips them. base.Dispose runs in every case.
            if (disposing)
            {
                if (_Configuration != null)
                {
                    _Configuration.Dispose();
                    _Configuration = null;
                }

                if (_CommunicationChannel != null)
                {
                    _CommunicationChannel.Dispose();
                    _CommunicationChannel = null;
                }

                if (_ConfigTimer != null)
                {
                    // Unhooking Elapsed before disposing the timer means later ticks no longer
                    // call OnTimerElapsed.
                    _ConfigTimer.Elapsed -= OnTimerElapsed;

                    _ConfigTimer.Dispose();
                    _ConfigTimer = null;
                }
            }

            base.Dispose(disposing);
        }
        #endregion Private Methods
    }
}
