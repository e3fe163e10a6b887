namespace uFdiUIP.Profibus
{
    #region Using Directives

    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using uFdiUIP.Core;
    using uFdiUIP.Core.Common;
    using uFdiUIP.Core.Configuration;
    using uFdiUIP.Core.DataAccess;
    using uFdiUIP.Core.Log;
    using uFdiUIP.DataTypes;
    using uFdiUIP.DataTypes.Communication;
    using uFdiUIP.DataTypes.Communication.Profibus;
    using uFdiUIP.DataTypes.DataValues;

    #endregion Using Directives

    /// <summary>
    /// DeviceStatusRead command implementation is customized as therer is no direct command\response information
    /// which is defined in similar to other transactions.
    /// This command first read all the information related read-status (pfa-status-read item) and based on that command will
    /// process the information to update appropriate device status as defined in the read-status derived from configuration
    /// </summary>
    public class DeviceStatusReadCommand : ProfibusCommand
    {
        /// <summary>
        /// Live record of the transaction which is is used for post read to check the
        /// device status to delare the device is present or not.
        /// This transaction is defined with all above state item associated with the transaction.
        /// </summary>
        private IConfigurationElement _DeviceStatusTransaction;

        /// <summary>
        /// DeviceStatus read requeest items loaded from the config xml for define the associated transaction and param count
        /// </summary>
        private string _StatusItemName = string.Empty;

        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceStatusReadCommand"/> class.
        /// This constructor is used to create the command instance for a specific configuration
        /// </summary>
        /// <param name="dataSource">Data source instance which is used to provide all data access</param>
        /// <param name="tag">Command that this instance need to execute on the provided data source</param>
        /// <param name="config">Configuartion related to the provided protocol</param>
        /// <param name="logger">Logger instance</param>
        public DeviceStatusReadCommand(IDataSource dataSource, ProfibusCommandDefinition tag, ProfibusConfiguration config, ILogger logger) : base(dataSource, tag, config, logger)
        {
        }

        #region Public Methods

        /// <summary>
        /// This method is used to pack the command, method will iterate through state description derived from
        /// the command, check for the command associated with the items and based those command prepare the
        /// state map.
        /// This state map further used to filter out the transactions to be executed.
        /// </summary>
        /// <param name="configurationElement">Configuration element for the command to be packed</param>
        /// <param name="readSpecifiers">Read specifier details</param>
        /// <returns>Packed data request for the specified command</returns>
        public override byte[] Pack(IConfigurationElement configurationElement, DpiList<ReadSpecifier> readSpecifiers)
        {
            // Only the first read specifier names the status item; an empty list makes
            // FirstOrDefault return null and the Name access throws. Unpack relies on this field
            // being set here first.
            this._StatusItemName = readSpecifiers.FirstOrDefault().Name;

            // Get the responses defined for the items within the read request of the command
            // Irrespective of request type this responses parameters are required
            this._Responses = this._Configuration.GetReplyParameters(configurationElement);

            #region Get state items information

            // Get the expression section
            Section expressionSection = this._Configuration.GetSection("expressionSection");
            // Each configuration lookup that fails returns null instead of packed bytes, so
            // callers must treat null as "nothing to send".
            if (null == expressionSection)
            {
                this._Log.Error("DeviceStatusReadCommand::Read:ExpressionSection is not defined in Hart Configuration xml", LogType.ErrorLog);
                return null;
            }

            // get transaction for read request
            var expressionTag = expressionSection.GetElement(this._StatusItemName) as ExprCommandDefinition;
            if (null == expressionTag)
            {
                this._Log.Error(string.Format("DeviceStatusReadCommand::Read:Unable to get expressionCommandDefinition for the item {0}", this._StatusItemName), LogType.ErrorLog);
                return null;
            }

            // Cast throws if any child is not a StateDefinition; it never yields null, so the null
            // check after it cannot trigger.
            IEnumerable<StateDefinition> stateDescriptions = expressionTag.GetChildren().Cast<StateDefinition>();
            if (null == stateDescriptions)
            {
                return null;
            }

            // based on the priority of the state transaction first state need to be applied
            StateDefinition stateDescription = stateDescriptions.OrderBy(p => p.Priority).FirstOrDefault();
            if (null == stateDescription)
            {
                return null;
            }

            // Get the command names associated with the state items
            var readCommandMap = this.GetReadCommandMap(stateDescription.GetChildren());
            // GetReadCommandMap returns null only when the state has no children collection; an
            // empty map is handled by the next check.
            if (null == readCommandMap)
            {
                this._Log.Error("DeviceStatusReadCommand::ExecuteReadRequest:Failed to get command information for request items, unable to process the request", LogType.ErrorLog);
                return null;
            }

            // When the state's items map to several commands, only the first key in the dictionary
            // is queried and the rest are ignored.
            string gatewayCommandName = readCommandMap.Keys.FirstOrDefault();
            if (string.IsNullOrEmpty(gatewayCommandName))
            {
                return null;
            }

            #endregion Get state items information

            #region Prepare request data for live transactions

            // The command must be a ProfibusCommand because its transaction collection supplies
            // the live status transaction.
            ICommand currentCommand = this._Configuration.GetCommand(gatewayCommandName);
            if ((null == currentCommand) || !(currentCommand is ProfibusCommand))
            {
                this._Log.Error(string.Format("DeviceStatusReadCommand::ExecuteReadRequest:Command configuration is not avilable, failed to process the item for the command {0}", currentCommand), LogType.ErrorLog);
                return null;
            }

            var profibusCommand = currentCommand as ProfibusCommand;

            // Get transaction collection
            ConfigurationElementCollection transactions = profibusCommand.GetTransactionCollection();

            // first transaction in the transaction collection is used for the PFA status read
            this._DeviceStatusTransaction = transactions.FirstOrDefault();

            // Get the request definition information.
            this._Requests = this._Configuration.GetRequestParameters(this._DeviceStatusTransaction);

            // Packing uses the request parameters of the status transaction, not those of this
            // command's own definition.
            return this.PackData();

            #endregion Prepare request data for live transactions
        }

        /// <summary>
        /// This method is used to Post Execution of the Profibus command.
        /// Process the response from device and generates the NamedValue instance and
        /// add it to the response parameter list
        /// of the command class.
        /// </summary>
        /// <param name="response">Response data returned by the device for the command executed</param>
        /// <param name="responseParameter">Response parameter to be returned</param>
        /// <param name="errorCode">Error message to be returned</param>
        /// <param name="errorInfo">Error string to be returned</param>
        /// <returns>Status of the data processing</returns>
        public override StatusCode Unpack(TransactionResponse response, out DpiList<Parameter> responseParameter, out string errorCode, out string errorInfo)
        {
            responseParameter = null;
            errorInfo = string.Empty;
            errorCode = string.Empty;

            // Only DPV1 responses are accepted; anything else is reported as invalid input before
            // any parsing.
            if ((null == response) || !(response is ProfibusDpv1TransactionResponse))
            {
                this._Log.Error("DeviceStatusReadCommand::Unpack:Failed to unpack the response data for command, input arguments are invalid.", LogType.ErrorLog);
                return uFdiStatusCode.Pcb_InvalidInputArguments;
            }

            ProfibusDpv1TransactionResponse profibusResponse = response as ProfibusDpv1TransactionResponse;
            if (null == profibusResponse)
            {
                this._Log.Error("DeviceStatusReadCommand::Unpack:Failed to unpack the response data for command {0}, Received response is not Hart Response.", LogType.ErrorLog);
                return uFdiStatusCode.Pcb_CommandNotValid;
            }
            else if ((null != profibusResponse) && !string.IsNullOrEmpty(profibusResponse.ErrorCode))
            {
                // A non-empty device error code stops processing and is passed back to the caller
                // unchanged.
                errorCode = profibusResponse.ErrorCode;
                this._Log.Error(string.Format("DeviceStatusReadCommand::Unpack:Command execution fail, received response code {0} for transaction", profibusResponse.ErrorCode), LogType.ErrorLog);
                return uFdiStatusCode.Pcb_CommandError;
            }

            // The command's own reply list is kept as the result template before _Responses is
            // replaced by the transaction's replies.
            DpiList<Parameter> commandParameters = this._Responses;

            // Prepare template
            commandParameters.Find(R => R.Name.Equals(this._StatusItemName)).Value = 0;

            // Unpacking fills the transaction's reply parameters, which hold the per-item values
            // tested below.
            this._Responses = this._Configuration.GetReplyParameters(this._DeviceStatusTransaction);

            // unpack the response from device
            if (!this.UnpackData(profibusResponse.CommunicationData))
            {
                this._Log.Error("DeviceStatusReadCommand::Unpack:Failed to unpack the received data from device.", LogType.ErrorLog);
                return uFdiStatusCode.Pcb_ConfigurationError;
            }

            // Get the status
            Section expressionSection = this._Configuration.GetSection("expressionSection");
            if (null == expressionSection)
            {
                this._Log.Error("DeviceStatusReadCommand::Unpack:ExpressionSection is not defined in Hart Configuration xml", LogType.ErrorLog);
                return uFdiStatusCode.Pcb_ConfigurationError;
            }

            // get transaction for request
            ExprCommandDefinition expressionTag = expressionSection.GetElement(this._StatusItemName) as ExprCommandDefinition;
            if (null == expressionTag)
            {
                this._Log.Error(string.Format("DeviceStatusReadCommand::Unpack:Unable to get expressionCommandDefinition for the item {0}", this._StatusItemName), LogType.ErrorLog);
                return uFdiStatusCode.Pcb_CommandNotValid;
            }

            IEnumerable<StateDefinition> stateDescriptions = expressionTag.GetChildren().Cast<StateDefinition>();
            if (null == stateDescriptions)
            {
                return uFdiStatusCode.Pcb_ConfigurationError;
            }

            bool isItemEntryAvailable = false;

            // get the state which is satisfied
            foreach (StateDefinition stateDefinition in stateDescriptions.OrderBy(p => p.Priority))
            {
                if (null == stateDefinition)
                {
                    continue;
                }

                // move through all the items defined as the part of state
                foreach (ItemDefinition itemDef in stateDefinition.GetChildren())
                {
                    if (null == itemDef)
                    {
                        continue;
                    }

                    // Get response value for this item
                    Parameter responseData = this._Responses.Where(R => R.Name.Equals(itemDef.Name)).FirstOrDefault();
                    // Items with no reply parameter or no value are skipped and cannot satisfy the
                    // state.
                    if ((null == responseData) || (null == responseData.Value))
                    {
                        continue;
                    }

                    // A value that does not parse as "true" or "false" leaves the flag false, so
                    // only a literal boolean true counts.
                    bool.TryParse(responseData.Value.ToString(), out isItemEntryAvailable);

                    // an available item entry satisfies the state
                    if (isItemEntryAvailable)
                    {
                        break;
                    }
                }

                // One true item is enough to satisfy the state; the flag can still hold the last
                // parsed value when the inner loop ends.
                if (isItemEntryAvailable)
                {
                    // This means the state is satisfied.
                    commandParameters.Find(R => R.Name.Equals(this._StatusItemName)).Value = stateDefinition.Value;
                    break;
                }
            }

            // The template, now holding the status value, becomes both the result and the stored
            // responses.
            this._Responses = responseParameter = commandParameters;
            return uFdiStatusCode.Good;
        }

        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// This method is used to get the command map for the items
        /// </summary>
        /// <param name="stateItems">State items for which command map is required</param>
        /// <returns>Dictionary which contains the command for items</returns>
        private Dictionary<string, List<string>> GetReadCommandMap(ReadOnlyObservableConfigurationElementCollection stateItems)
        {
            // Returns null only for a missing collection; items with no read command are logged
            // and skipped.
            if (null == stateItems)
            {
                this._Log.Error("DeviceStatusReadCommand::GetReadCommandMap:Failed to prepare command map, input argument is invalid or null", LogType.ErrorLog);
                return null;
            }

            // Maps each read command name to the distinct item names it serves, in the order first
            // seen.
            var commandMap = new Dictionary<string, List<string>>();

            foreach (var item in stateItems)
            {
                if (null == item)
                {
                    continue;
                }

                // ReweriteCommand is expected to have only the read transaction !
                string commandName = this._Configuration.GetCommandNameByItem(item.Name, Operations.Read);
                if (string.IsNullOrEmpty(commandName))
                {
                    this._Log.Error(string.Format("DeviceStatusReadCommand::ExecuteReadRequest:Command is not available for the item {0}", item.Name), LogType.ErrorLog);
                    continue;
                }
                else if (commandMap.ContainsKey(commandName))
                {
                    List<string> items = commandMap[commandName];
                    // An item is added once per command, so repeated items in a state do not
                    // repeat in the query list.
                    if ((null == items) || !items.Contains(item.Name))
                    {
                        // Add the item in the items list
                        items.Add(item.Name);
                    }
                }
                else
                {
                    // command does not exist in the map...

                    // Collection of items for the map
                    List<string> items = new List<string>();

                    // Add item in the collection
                    items.Add(item.Name);

                    // Add parameter to the dictionary
                    commandMap.Add(commandName, items);
                }
            }

            return commandMap;
        }
        #endregion Private Methods
    }
}
