/*
 * Reads Profibus command definitions from the "commandSection" of the loaded configuration into a
 * name-keyed dictionary, and answers lookups against it and the other configuration sections.
 * GetCommand resolves a definition's Type through the "typeSection", loads that type, builds it
 * with the data source, definition, this configuration and logger, then initializes it.
 * GetRequestParameters and GetReplyParameters turn a transaction's Request or Reply children into
 * parameters, taking data type and length from the FDA device configuration. GetCommandNameByItem
 * scans the commands for the requested operation, and IsValidTransaction fills a shared priority
 * map that GetCommandNameBasedOnPriority resolves. Initialize must run before GetCommand or
 * GetCommandNameByItem can find anything.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using uFdiUIP.Core;
using uFdiUIP.Core.Common;
using uFdiUIP.Core.Configuration;
using uFdiUIP.Core.DataAccess;
using uFdiUIP.Core.Interfaces;
using uFdiUIP.Core.Log;
using uFdiUIP.Core.Util;
using uFdiUIP.DataTypes;

namespace uFdiUIP.Profibus
{
    /// <summary>
    /// This class is used as configuration manager to get configuration details.
    /// This class inheriting the Configuration and Commands configuration.
    /// </summary>
    public class ProfibusConfiguration : Configuration, ICommandConfiguration
    {
        #region Private

        /// <summary>
        /// Passed as the first constructor argument to every command that GetCommand creates;
        /// released on dispose.
        /// </summary>
        private IDataSource _DataSource = null;
        /// <summary>
        /// Looked up by parameter name in GetRequestParameters and GetReplyParameters; a parameter
        /// with no matching variable definition is left out of the result.
        /// </summary>
        private FDADeviceConfiguration _FdaDeviceConfiguration = null;// FDA Device configuration information
        /// <summary>
        /// Filled only by Initialize; when several definitions share a name, the first one read is
        /// kept.
        /// </summary>
        private Dictionary<string, ProfibusCommandDefinition> _CommandTagCollection = null;
        /// <summary>
        /// Per-call scratch state for GetCommandNameByItem. Each call clears it, IsValidTransaction
        /// adds command name to prioritised parameter definition entries, and
        /// GetCommandNameBasedOnPriority reads it. It is a field, so its content survives until the
        /// next call clears it.
        /// </summary>
        private Dictionary<string, IConfigurationElement> _PriorityMap = null;
        #endregion

        #region Constructors and Initialization

        /// <summary>
        /// Configuration constructor
        /// </summary>
        /// <param name="dataSource">DataSource Object.</param>
        /// <param name="fdaConfiguration">FDA Device configuration Object.</param>
        /// <param name="typeLoader">TypeLoader Object.</param>
        /// <param name="logger">Logger Object.</param>
        public ProfibusConfiguration(IDataSource dataSource, FDADeviceConfiguration fdaConfiguration, ITypeLoader typeLoader, ILogger logger) : base(typeLoader, logger)
        {
            _DataSource = dataSource;
            _FdaDeviceConfiguration = fdaConfiguration;
            // Both dictionaries start empty; only Initialize adds commands, and only
            // GetCommandNameByItem fills the priority map.
            _CommandTagCollection = new Dictionary<string, ProfibusCommandDefinition>();
            _PriorityMap = new Dictionary<string, IConfigurationElement>();
        }


        #endregion

        #region Public Methods
        /// <summary>
        /// Method to initialize the Command Configuration.
        /// </summary>
        public override void Initialize()
        {
            // GetElement is inherited from the base Configuration and looks up an element of the
            // already loaded configuration by name.
            IConfigurationElement commandSec = GetElement("commandSection");

            if (commandSec == null)
            {
                // A missing section is only logged. The collection stays empty, so every later
                // GetCommand call fails with "Command is not defined".
                _Log.Error("ProfibusConfiguration::Initialize:Command Section is not defined in Profibus Configuration xml");
            }
            else
            {
                // Children are read in configuration order, which decides which definition wins
                // when names repeat.
                foreach (IConfigurationElement definition in commandSec.Children)
                {
                    if (definition == null)
                    {
                        continue;
                    }
                    else if (! (definition is ProfibusCommandDefinition))
                    {
                        // A wrong-typed child is skipped on its own and does not stop the
                        // remaining definitions from loading.
                        _Log.Error(String.Format("ProfibusConfiguration::Initialize:Definition {0} is not ProfibusCommandDefinition type", definition.Name));
                        continue;
                    }

                    //Get the command definition of CommandDef type
                    ProfibusCommandDefinition commandDef = definition as ProfibusCommandDefinition;
                    // A later definition with a name already present is dropped without any log
                    // entry.
                    if (_CommandTagCollection != null && !_CommandTagCollection.ContainsKey(definition.Name))
                    {
                        _CommandTagCollection.Add(definition.Name, commandDef);
                    }
                }
            }
        }


        /// <summary>
        /// This method is used to get Command instance for the given Command Name.
        /// </summary>
        /// <param name="commandName"> commandTag(i.e. "(GetTransductorConnection)").</param>
        /// <returns></returns>
        public ICommand GetCommand(string commandName)
        {
            // Callers must check for null, which is the only failure result of this method.
            if (String.IsNullOrEmpty(commandName))
            {
                _Log.Error("ProfibusConfiguration::GetCommand:Failed to get Command instance, Argument is invalid or null");
                return null;
            }

            //Check if the Command is defined in Configuration XML
            if (_CommandTagCollection != null && !_CommandTagCollection.ContainsKey(commandName))
            {
                // Lookup is by exact dictionary key, so the name must match the definition's Name
                // as written in the configuration.
                _Log.Error("ProfibusConfiguration::GetCommand:Failed to get Command instance, Command is not defined");
                return null;
            }

            //Based on the commandName get the ProfibusCommandDefinition
            ProfibusCommandDefinition commandDefinition = _CommandTagCollection?[commandName];

            // Initialize stores only non-null definitions. An empty Type is still possible and
            // means there is no typeSection entry to resolve.
            if (commandDefinition == null || String.IsNullOrEmpty(commandDefinition.Type))
            {
                _Log.Error(String.Format("ProfibusConfiguration::GetCommand:Failed to get Command instance, Command Type Value is not defined for the command {0}", commandName));
                return null;
            }

            //Get the CommandInstance based on the ProfibusCommandDefinition
            Type commandType = GetCommandType(commandDefinition.Type);

            // GetCommandType returns null when typeSection is absent, when it has no entry with
            // this name, when the entry has no Type, or when the type loader returns null.
            if (commandType == null)
            {
                _Log.Error(String.Format("ProfibusConfiguration::GetCommand: Failed to get Command instance, Command Type is null for command {0}", commandName));
                return null;
            }
            ProfibusCommand command = null;
            try
            {
                // The loaded type needs a public constructor that accepts these four arguments in
                // this order. Otherwise Activator throws, and the catch below turns that into a
                // null result.
                Object instance = Activator.CreateInstance(commandType, _DataSource, commandDefinition, this, _Log);

                // Any type can be named in typeSection, so the created object is checked before it
                // is used as a ProfibusCommand.
                if (instance == null || !(instance is ProfibusCommand))
                {
                    _Log.Error(String.Format("ProfibusConfiguration::GetCommand:Created command instance of command {0} is not a Profibus Command", commandName));
                    return null;
                }

                //Retrieve the type instance.
                command = instance as ProfibusCommand;
                //Initialize the command, if the initialization fails return null.
                bool isInitialized = command.Initialize();
                // A command whose own Initialize reports false is discarded, so callers never
                // receive a half-initialized command.
                if (!isInitialized)
                {
                    _Log.Error(String.Format("ProfibusConfiguration::GetCommand:Failed to initialize the command {0}", commandName));
                    return null;
                }
            }
            catch (Exception e)
            {
                // Exceptions from the constructor or from command.Initialize reach the caller as a
                // null result rather than as an exception.
                _Log.Exception(String.Format("ProfibusConfiguration::GetCommand:Failed to create instance for Command {0}", commandName), e);
                command = null;
            }

            // Non-null only when creation, the type check and initialization all succeeded.
            return command;
        }

        /// <summary>
        /// Method to get request parameters collections for a transaction.
        /// </summary>
        /// <param name="transaction">command transaction configuration in xml.</param>
        /// <returns>List of Parameters.</returns>
        public DpiList<Parameter> GetRequestParameters(IConfigurationElement transaction)
        {
            // The result comes in three forms. A null transaction or a missing Request gives an
            // empty list, a wrong-typed child gives null, and otherwise the list holds the matched
            // parameters. Callers must handle both empty and null.
            DpiList<Parameter> requestParameters = new DpiList<Parameter>();
            if (transaction == null)
            {
                _Log.Error("ProfibusConfiguration::GetRequestParameters: Failed to get request parameters , Transaction is Null");
                return requestParameters;
            }
            // A transaction with no Request is logged only at Debug level; the Reply counterpart
            // logs at Error.
            IConfigurationElement requestTag = transaction.GetElement("Request");
            if (requestTag == null || !(requestTag is ConfigurationElement))
            {
                _Log.Debug("ProfibusConfiguration::GetRequestParameters:Failed to get request parameters, request tag is not part of transaction.");
                return requestParameters;
            }

            // Children of the Request element are the parameter definitions, read in configuration
            // order.
            ConfigurationElement parameters = requestTag as ConfigurationElement;

            foreach (ConfigurationElement element in parameters.Children)
            {
                if (element == null)
                {
                    continue;
                }

                // One child that is not a ProfibusParamDefinition voids the whole result.
                // Parameters already collected are cleared, and the method returns null.
                ProfibusParamDefinition paramDef = element as ProfibusParamDefinition;
                if (paramDef == null)
                {
                    _Log.Error(String.Format("ProfibusConfiguration::GetRequestParameters:Parameter definition {0} is not profibus parameter definition.", element.Name));
                    requestParameters.Clear();
                    requestParameters = null;
                    break;
                }

                // Type information comes from the FDA device configuration, keyed by the
                // parameter's name.
                VariableDefinition varDef = _FdaDeviceConfiguration.GetVariableDefinition(paramDef.Name);

                if (varDef == null)
                {
                    // A parameter with no variable definition is skipped silently, so the result
                    // can be shorter than the Request's child list.
                    continue;
                }

                // Data type and length come from the variable definition. Value, position and
                // bit-layout settings come from the parameter definition.
                ProfibusParameter param = new ProfibusParameter(paramDef.Name, varDef.DataType, varDef.Length,_Log)
                {
                    Bitmask = paramDef.Bitmask,
                    Value = paramDef.Value,
                    Position = paramDef.Position,
                    ShiftLeft = paramDef.ShiftLeft,
                    ShiftRight = paramDef.ShiftRight,
                    ProcessItemName = paramDef.ProcessItemName,
                    BitPosition = paramDef.BitPosition
                };
                // List order follows the order of the Request children.
                requestParameters.Add(param);
            }
            return requestParameters;
        }

        /// <summary>
        /// Method to get reply parameters collection for a transaction.
        /// </summary>
        /// <param name="transaction">given transaction for getting reply parameters.</param>
        /// <returns>List of Parameters.</returns>
        public DpiList<Parameter> GetReplyParameters(IConfigurationElement transaction)
        {
            // Same three result forms as GetRequestParameters: empty on a null transaction or
            // missing Reply, null on a wrong-typed child, otherwise the built list.
            DpiList<Parameter> replyParameters = new DpiList<Parameter>();
            if (transaction == null)
            {
                _Log.Error("ProfibusConfiguration::GetReplyParameters:Failed to get reply parameters , Transaction Element is Null");
                return replyParameters;
            }
            // Unlike the Request case, a missing Reply is logged as an Error.
            IConfigurationElement replyTag = transaction.GetElement("Reply");

            if (replyTag == null || !(replyTag is ConfigurationElement))
            {
                _Log.Error(String.Format("ProfibusConfiguration::GetRequestParameters:Failed to get Reply parameters, reply tag is not part of transaction {0}.", transaction.Name));
                return replyParameters;
            }

            ConfigurationElement parameters = replyTag as ConfigurationElement;
            foreach (ConfigurationElement element in parameters.Children)
            {
                if (element == null)
                {
                    continue;
                }

                // As in GetRequestParameters, one non-Profibus child clears the list and makes the
                // method return null.
                ProfibusParamDefinition paramDef = element as ProfibusParamDefinition;
                if (paramDef == null)
                {
                    _Log.Error(String.Format("ProfibusConfiguration::GetReplyParameters:Parameter definition {0} is not profibus parameter definition.", element.Name));
                    replyParameters.Clear();
                    replyParameters = null;
                    break;
                }

                // Parameters are matched to variable definitions by name; a parameter with no
                // match is left out.
                VariableDefinition varDef = _FdaDeviceConfiguration.GetVariableDefinition(paramDef.Name);

                if (varDef == null)
                {
                    continue;
                }

                // Built the same way as the request parameters: type and length from the variable
                // definition, the other settings from the parameter definition.
                ProfibusParameter param = new ProfibusParameter(paramDef.Name, varDef.DataType, varDef.Length,_Log)
                {
                    Bitmask = paramDef.Bitmask,
                    Value = paramDef.Value,
                    Position = paramDef.Position,
                    ShiftLeft = paramDef.ShiftLeft,
                    ShiftRight = paramDef.ShiftRight,
                    ProcessItemName = paramDef.ProcessItemName,
                    BitPosition = paramDef.BitPosition
                };
                // List order follows the order of the Reply children.
                replyParameters.Add(param);
            }
            return replyParameters;
        }

        /// <summary>
        /// Retrieve the CommandName for the given ItemName and operation type.
        /// </summary>
        /// <param name="itemName">ItemName on which command to be retrieve.</param>
        /// <param name="operation">Type of operation Read/Write on the memer of itemName</param>
        /// <returns></returns>
        public string GetCommandNameByItem(string itemName, Operations operation)
        {
            // A null or empty item gives null, while an item that no command matches gives
            // String.Empty, so callers see two different "not found" values.
            if (String.IsNullOrEmpty(itemName))
            {
                _Log.Error("ProfibusConfiguration::GetCommandNameByItem:Failed to get the CommandName, Input Argument is null or invalid");
                return null;
            }
            string commandName = String.Empty;
            // IsValidTransaction adds to this map. Clearing it first stops entries from an earlier
            // item from steering this call's priority choice.
            _PriorityMap.Clear();
            // The collection is null only after Dispose, and then the result is an empty name.
            if (_CommandTagCollection == null)
                return commandName;
            foreach (string key in _CommandTagCollection.Keys)
            {

                if (String.IsNullOrEmpty(key))
                {
                    continue;
                }
                ProfibusCommandDefinition commandDef = _CommandTagCollection[key];

                if (commandDef == null || commandDef.Children == null)
                {
                    continue;
                }
                // The configured Operation string must equal the enum's description text exactly;
                // a definition for another operation is skipped.
                if (!commandDef.Operation.Equals(EnumUtility.GetEnumDescription(operation)))
                {
                    continue;
                }
                // Every non-null child of the command is passed on as a transaction, provided the
                // command holds a Transaction element.
                foreach (IConfigurationElement transaction in commandDef.Children)
                {
                    //Check if the command has transaction element 
                    if (transaction == null || !commandDef.ContainsElement("Transaction"))
                    {
                        continue;
                    }
                    // True means an item parameter without Priority was found in the Request or
                    // Reply. Prioritised matches are stored in _PriorityMap instead and give
                    // false.
                    if (IsValidTransaction(itemName, commandDef.Name, transaction: transaction))
                    {
                        // Once any prioritised match exists, plain matches are ignored. Example,
                        // in dictionary enumeration order: A has the item with Priority "2", then
                        // B has it with no priority. A goes into the map, B's match is skipped,
                        // and the result is A. In the order B then A, B matches plain and the loop
                        // stops there, so A is never visited and the result is B.
                        if (_PriorityMap.Count > 0)
                        {
                            continue;
                        }

                        // The first plain match found while the map is still empty ends both
                        // loops.
                        commandName = key;
                        break;
                    }

                }
                if (!String.IsNullOrEmpty(commandName))
                {
                    break;
                }
            }
            // A non-empty priority map overrides any match found by the loop above; the map holds
            // only this call's prioritised matches.
            if(_PriorityMap.Count > 0)
            {
                // Picks the map entry with the smallest Priority string; see
                // GetCommandNameBasedOnPriority for how strings are ordered.
                commandName = GetCommandNameBasedOnPriority();
            }

            // This is either a command key, String.Empty when nothing matched, or the priority
            // winner.
            return commandName;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Method to get the Command Type(Object Type. Check TypeSection Configuration)for the Command.
        /// </summary>
        /// <param name="commandTypeName">Command type name.</param>
        /// <returns></returns>
        private Type GetCommandType(string commandTypeName)
        {
            Type commandType = null;

            // Entries in "typeSection" are named by the command definition's Type value. Their own
            // Type is the type name handed to the type loader.
            Section typeSections = GetSection("typeSection");

            if (typeSections == null)
            {
                _Log.Error(String.Format("ProfibusConfiguration::GetCommandType:Failed to get CommandType, unable to retain type for command {0}", commandTypeName));
                return commandType;
            }


            // Resolution has two steps. The command definition's Type names a typeSection element,
            // and that element's Type is what gets loaded.
            if (typeSections.ContainsElement(commandTypeName))
            {
                //Get the type definition for the specified command name (i.e. GetTransductor Connection)
                ConfigurationElement typeDefinition = typeSections.GetElement(commandTypeName) as ConfigurationElement;

                // An entry with no Type, or one that is not a ConfigurationElement, gives null,
                // which GetCommand logs as a failure.
                if (typeDefinition == null || typeDefinition.Type == null)
                {
                    _Log.Error(String.Format("ProfibusConfiguration::GetCommandType:Failed to get CommandType, typeDefintion is empty for command {0}", commandTypeName));
                    return commandType;
                }

                // LoadType may still return null, and GetCommand checks for that.
                commandType = _TypeLoader.LoadType(typeDefinition.Type);
            }
            else
            {
                // An unknown type name is logged and gives null, the same result as the other
                // failures.
                _Log.Error(String.Format("ProfibusConfiguration::GetCommandType:Typesections doesn't have the command type : {0} ", commandTypeName));
            }
            return commandType;
        }
        /// <summary>
        /// Looks for an item in one transaction and records prioritised matches as a side effect.
        /// It returns true only for a matching parameter without Priority; a matching parameter
        /// with Priority is written to _PriorityMap, and the search goes on.
        /// </summary>
        private bool IsValidTransaction(string itemName, string cmdName, IConfigurationElement transaction)
        {
            // if both request and reply does not exist, skip
            if (!transaction.ContainsElement("Request") && !transaction.ContainsElement("Reply"))
            {
                return false;
            }
            ConfigurationElement requestTag = transaction.GetElement("Request") as ConfigurationElement;
            if (requestTag != null)
            {
                // Only the first child whose Name equals the item name, with a case-sensitive
                // compare, is considered on the Request side.
                IConfigurationElement pElement = requestTag.Children.Where(I => I.Name.Equals(itemName)).FirstOrDefault();
                if (pElement != null && pElement is ProfibusParamDefinition)
                {
                    ProfibusParamDefinition paramDef = pElement as ProfibusParamDefinition;
                    // Keyed by command name, so a later prioritised match for the same command,
                    // from another transaction or the Reply side, replaces the earlier entry.
                    if (paramDef != null && !String.IsNullOrEmpty(paramDef.Priority))
                    {
                        if (_PriorityMap.ContainsKey(cmdName)){
                            _PriorityMap[cmdName] = paramDef;
                        }
                        else
                        {
                            _PriorityMap.Add(cmdName, paramDef);
                        }
                    }
                    else
                    {
                        // A plain Request match returns at once, so the Reply is not examined and
                        // records nothing.
                        return true;
                    }
                }
            }

            // The Reply side follows the same rules. If both sides hold prioritised matches, the
            // Reply entry replaces the Request entry for this command.
            ConfigurationElement replyTag = transaction.GetElement("Reply") as ConfigurationElement;
            if (replyTag != null)
            {
                IConfigurationElement pElement = replyTag.Children.Where(I => I.Name.Equals(itemName)).FirstOrDefault();
                if (pElement != null && pElement is ProfibusParamDefinition)
                {
                    var paramDef = pElement as ProfibusParamDefinition;
                    if (paramDef != null && !String.IsNullOrEmpty(paramDef.Priority))
                    {
                        if (_PriorityMap.ContainsKey(cmdName))
                        {
                            _PriorityMap[cmdName] = paramDef;
                        }
                        else
                        {
                            _PriorityMap.Add(cmdName, paramDef);
                        }
                    }
                    else
                    {
                        return true;
                    }
                }
            }
            // False covers both no match and prioritised matches only; in the second case the
            // match is in _PriorityMap.
            return false;
        }

        /// <summary>
        /// Yields one ReadSpecifier per non-null direct child of "deviceConfigurationSection",
        /// named after that child. A missing section gives null, and a section with no non-null
        /// children gives an empty list. GetBlockConfigurationParameters reads these same children
        /// as block groups.
        /// </summary>
        public DpiList<ReadSpecifier> GetDeviceConfigurationParameters()
        {
            Section deviceSection = GetSection("deviceConfigurationSection");
            if (deviceSection == null || deviceSection.Children == null)
            {
                _Log.Error("ProfibusConfiguration::GetDeviceConfigurationParameters:Failed to get the parameters, deviceConfigurationSection is not defined");
                return null;
            }
            DpiList<ReadSpecifier> readSpecifierList = new DpiList<ReadSpecifier>();
            foreach (IConfigurationElement definition in deviceSection.Children)
            {
                if (definition == null)
                {
                    continue;
                }

                readSpecifierList.Add(new ReadSpecifier(definition.Name));

            }

            return readSpecifierList;

        }

        /// <summary>
        /// Chooses a command name from the prioritised matches. Every map value is a
        /// ProfibusParamDefinition, because IsValidTransaction adds only those.
        /// </summary>
        private string GetCommandNameBasedOnPriority()
        {
            ProfibusParamDefinition paramDef;
            if (_PriorityMap == null || _PriorityMap.Count == 0)
            {
                return string.Empty;
            }
            // Priority is ordered as a string with the default comparer, not as a number. Example:
            // "1", "2", "10" sort as "1", "10", "2", and "9" sorts after "10".
            var definitionsByPriority = from P in _PriorityMap.Values orderby (P as ProfibusParamDefinition).Priority select P;

            if(definitionsByPriority == null || definitionsByPriority.ToList().Count() == 0)
            {
                return string.Empty;
            }

            // The first element holds the smallest Priority string, which is the value the lookup
            // below matches against.
            var element = definitionsByPriority.FirstOrDefault();

            if(element == null && !(element is ProfibusParamDefinition))
            {
                return string.Empty;
            }

            paramDef = element as ProfibusParamDefinition;

            if(paramDef == null)
            {
                return string.Empty;
            }

            // The name returned is the map key whose Priority equals that smallest value. When
            // several commands tie, the first in the dictionary's enumeration order is returned.
            return _PriorityMap?.Where(P => (P.Value as ProfibusParamDefinition).Priority.Equals(paramDef.Priority)).FirstOrDefault().Key;
        }

        /// <summary>
        /// Method to get the BLock Confiuration parameters from the XMl file.
        /// </summary>
        /// <returns>List of BLockConfigiuration</returns>
        public List<BlockDefinition> GetBlockConfigurationParameters()
        {
            // This is the same section that GetDeviceConfigurationParameters and
            // GetStaticRevMonitorInterval read.
            Section deviceSection = GetSection("deviceConfigurationSection");
            if (deviceSection == null || deviceSection.Children == null)
            {
                _Log.Error("ProfibusConfiguration::GetBlockConfigurationParameters:Failed to get the parameters, deviceConfigurationSection is not defined");
                return null;
            }
            List<BlockDefinition> blockConfigList = new List<BlockDefinition>();
            foreach (IConfigurationElement definition in deviceSection.Children)
            {
                if (definition == null)
                {
                    continue;
                }

                // Reading each block defined in Profibus Configuration XML file
                BlockGroupDefinition blockGroup = definition as BlockGroupDefinition;
                // A child that is not a BlockGroupDefinition, or that has no Children, stops the
                // scan. The blocks gathered so far are returned, and later groups are ignored.
                if (blockGroup == null || blockGroup.Children == null)
                {
                    _Log.Error("ProfibusConfiguration::GetBlockConfigurationParameters:Failed to typecast blockGroup definition, return blockConfigList is null");
                    return blockConfigList;
                }

                // Blocks from all groups are flattened into one list in configuration order.
                // Children that are not BlockDefinitions are skipped.
                foreach (IConfigurationElement childDefinition in blockGroup.Children)
                {
                    if (childDefinition == null || (!(childDefinition is BlockDefinition)))
                    {
                        continue;
                    }
                    blockConfigList.Add(childDefinition as BlockDefinition);
                }
            }

            return blockConfigList;
        }
        public int GetStaticRevMonitorInterval()
        {
            // Stays 0 when the section is missing or holds no BlockGroupDefinition.
            int monitorInterval = 0;
            Section deviceSection = GetSection("deviceConfigurationSection");
            if (deviceSection == null || deviceSection.Children == null)
            {
                _Log.Error("ProfibusConfiguration::GetStaticRevMonitorInterval: Failed to get the MonitorInterval, DeviceconfigSection or it children is not defined in Profibus Configuration");
                return monitorInterval;
            }
            foreach (IConfigurationElement definition in deviceSection.Children)
            {
                if (definition == null || (!(definition is BlockGroupDefinition)))
                {
                    continue;
                }
                BlockGroupDefinition blockGroup = definition as BlockGroupDefinition;
                if (blockGroup != null)
                {
                    // Each group overwrites the value, so the last group wins. Example: groups
                    // with intervals 5 and 30 give 30.
                    monitorInterval = blockGroup.MonitorInterval;
                }

            }
            return monitorInterval;
        }

        /// <summary>
        /// Method to Dispose the ProfibusConfiguration objects.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // References are released only on an explicit dispose. Afterwards GetCommand skips the
            // existence check, the null-conditional lookup yields null, and the call logs a
            // missing Type and returns null.
            if (disposing)
            {

                _DataSource = null;
                _FdaDeviceConfiguration = null;

                _CommandTagCollection.Clear();
                _CommandTagCollection = null;
            }

            // The base class is disposed whether or not disposing is true.
            base.Dispose(disposing);
        }
        #endregion
    }
}
