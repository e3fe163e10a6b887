/*
 * Holds the Profibus command and variable configuration and turns it into runtime objects. The
 * constructor only stores the caller's command list and variable dictionary. Initialize must then
 * index the commands by name, because GetCommand and GetCommandNameByItem read only that index.
 * GetCommand builds a ProfibusCommand the first time a name is asked for, hands it this
 * configuration, initializes it and caches it under that name. GetCommandNameByItem finds the
 * command whose transactions mention a given item for an operation, and GetRequestParameters and
 * GetReplyParameters turn a transaction's entries into ProfibusParameter lists, taking data type
 * and length from the shared variable dictionary.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using uFdiUIP.Core;
using uFdiUIP.Core.Util;
using uFdiUIP.Core.Log;
using uFdiUIP.Core.Common;
using uFdiUIP.DataTypes;
using uFdiUIP.Core.XmlConfig;
using uFdiUIP.Core.DataAccess;
using uFdiUIP.Core.Configuration;
using MagIF_DP_PrintUIP;
using Command = uFdiUIP.Core.XmlConfig.Command;

namespace MagIF_DP_ImportExportUIP
{
    public class ProfibusConfiguration
    {
        /// <summary>
        /// Keeps references to the caller's command list and variable dictionary, so later changes
        /// the caller makes to them are seen here; the three internal indexes start out empty.
        /// </summary>
        public ProfibusConfiguration(
            IDataSource dataSource,
            ILogger logger,
            List<Command> commands,
            Dictionary<string, VariableDefinition> dicVariableCollection,
            AssemblyPackageInformation assemblyInfo)
        {
            _Log = logger;
            _Commands = commands;
            _DataSource = dataSource;
            _AssemblyInfo = assemblyInfo;
            _VariableDictionary = dicVariableCollection;

            // Stays empty until Initialize runs, so GetCommand reports every name as undefined and
            // GetCommandNameByItem returns an empty string before then.
            _CommandDictionary = new Dictionary<string, Command>();
            _PriorityDictionary = new Dictionary<string, IConfigurationElement>();
            _ProfibusCommandDictionary = new Dictionary<string, ProfibusCommand>();
        }

        /// <summary>
        /// Builds the name index over _Commands, skipping null entries; with a null list it returns
        /// and leaves the index empty.
        /// </summary>
        public void Initialize()
        {
            //Assign the profibus Command's errors list to core command status errors list
            if (_Commands == null)
                return;

            foreach (Command communicationCommand in _Commands)
            {
                if (communicationCommand == null)
                    continue;

                if(communicationCommand == null)
                {
                    _Log.Error(string.Format("ProfibusCommandConfiguration::Initialize:Definition {0} is not ProfibusCommandDefinition type", communicationCommand.Name));
                    continue;
                }

                Command profibusCommand = communicationCommand;
                List<Error> lstError = profibusCommand.CommandStatus?.Errors?.ToList();                
                if(lstError != null)
                {
                    foreach (Error err in lstError)
                    {
                        if (err == null || profibusCommand.CommandStatus.Errors.Contains(err))
                            continue;

                        profibusCommand.CommandStatus.Errors.Add(err);
                    }
                }

                // When two commands share a name, the first one in list order is kept and later
                // ones are ignored; calling Initialize again adds nothing for names already
                // present.
                if (!_CommandDictionary.ContainsKey(communicationCommand.Name))
                    _CommandDictionary?.Add(communicationCommand.Name, profibusCommand);
            }
        }
       

        /// <summary>
        /// Returns the cached ProfibusCommand for a name, or creates, initializes and caches one;
        /// returns null and logs on an empty name, an unknown name, a missing Type or any failure.
        /// </summary>
        public ProfibusCommand GetCommand(string commandName)
        {
            if (string.IsNullOrEmpty(commandName))
            {
                _Log.Error("ProfibusCommandConfiguration::GetCommand:Failed to get Command instance, Argument is invalid or null");
                return null;
            }

            if (!_CommandDictionary.ContainsKey(commandName))
            {
                _Log.Error("ProfibusCommandConfiguration::GetCommand:Failed to get Command instance, Command is not defined");
                return null;
            }

            Command communicationCommand = _CommandDictionary[commandName];
            // The Type check runs before the cache lookup, so a command without a Type yields null
            // even if it was somehow cached.
            if(string.IsNullOrEmpty(communicationCommand.Type))
            {
                _Log.Error(string.Format("ProfibusCommandConfiguration::GetCommand:Command Type Value is not defined for the command {0}", commandName));
                return null;
            }

            // Each name maps to one ProfibusCommand instance, so repeated calls share the same
            // object and its state.
            if (_ProfibusCommandDictionary.ContainsKey(commandName))
                return _ProfibusCommandDictionary[commandName];

            ProfibusCommand profibusCommand = null;
            try
            {
                // Passes this configuration to the new command so it has access to the methods of
                // this class.
                ProfibusCommand cmnd = new ProfibusCommand(_DataSource, communicationCommand, this, _Log);
                if (cmnd == null)
                {
                    _Log.Error(string.Format("ProfibusCommandConfiguration::GetCommand:Created command instance of command {0} is not a ProfibusCommmand", commandName));
                    return null;
                }

                profibusCommand = cmnd;
                bool result = profibusCommand.Initialize();
                // A failed Initialize is not cached, so the next call for the same name builds and
                // initializes a fresh instance.
                if (!result)
                {
                    _Log.Error(string.Format("ProfibusCommandConfiguration::GetCommand:Failed to initialize the command {0}", commandName));
                    return null;
                }

                _ProfibusCommandDictionary.Add(commandName, profibusCommand);
            }
            catch (Exception ex)
            {
                // Exceptions from construction or initialization are logged and turned into a null
                // result; nothing is added to the cache in that case.
                _Log.Exception(string.Format("ProfibusCommandConfiguration::GetCommand:Failed to create instance for Command {0}", commandName), ex);
                profibusCommand = null;
            }

            return profibusCommand;
        }

        /// <summary>
        /// Returns the key of the first command whose Operation text matches the operation's enum
        /// description and whose transactions name the item in a request or reply parameter; null
        /// for bad input, an empty string when nothing matches.
        /// </summary>
        public string GetCommandNameByItem(string itemName, Operations operation)
        {
            if (string.IsNullOrEmpty(itemName))
            {
                _Log.Error("ProfibusCommandConfiguration::GetCommandNameByItem:Failed to get the CommandName, Input Argument is null or invalid");
                return null;
            }
            if (_CommandDictionary == null)
            {
                _Log.Error("ProfibusCommandConfiguration::GetCommandNameByItem:Failed to get the CommandName, Command Tag Collection is null");
                return null;
            }//if (_CommandDictionary == null)
            string strCommandName = string.Empty;

            // Keys are copied to a list and scanned in dictionary enumeration order, and the first
            // command that matches wins, so the order of matching commands decides the result.
            List<string> lstCmdKeys = _CommandDictionary.Keys.ToList();

            foreach (string strCmdKey in lstCmdKeys)
            {
                if (string.IsNullOrEmpty(strCmdKey))
                    continue;

                Command comCommand = _CommandDictionary[strCmdKey];
                if (comCommand == null || comCommand.Transaction == null)
                    continue;

                // Compares the command's Operation string against the Description text of the enum
                // value, not its member name.
                if (!comCommand.Operation.Equals(EnumUtility.GetEnumDescription(operation)))
                    continue;

                foreach (Transaction comCmndTransaction in comCommand.Transaction)
                {
                    if (comCmndTransaction == null)
                        continue;

                    if (IsValidTransaction(itemName, comCommand.Name, comCmndTransaction))
                    {
                        strCommandName = strCmdKey;
                        break;
                    }
                }//foreach (Transaction comCmndTransaction in comCommand.Transaction)

                // Leaves the outer loop once a transaction has matched, so later commands are not
                // examined.
                if (!string.IsNullOrEmpty(strCommandName))
                    break;
            }//foreach (string strCmdKey in lstCmdKeys)

            return strCommandName;
        }

        /// <summary>
        /// Looks up a variable by exact key; returns null without logging when no dictionary was
        /// supplied, and logs an error when the name is absent.
        /// </summary>
        public VariableDefinition GetVariableDefinition(string variableName)
        {
            if (_VariableDictionary == null)
                return null;
            if (_VariableDictionary.ContainsKey(variableName))
                return _VariableDictionary[variableName];

            _Log.Error("Could not find the Variable Defination");
            return null;
        }

        /// <summary>
        /// Never returns null for a missing transaction or request: both cases give an empty list,
        /// so callers cannot tell them apart from a request with no parameters.
        /// </summary>
        public DpiList<uFdiUIP.Core.Parameter> GetRequestParameters(Transaction transaction)
        {
            DpiList<uFdiUIP.Core.Parameter> requestParameters = new DpiList<uFdiUIP.Core.Parameter>();

            if (transaction == null)
            {
                _Log.Error("ProfibusCommandConfiguration::GetRequestParameters: Failed to get request parameters , Transaction is Null");
                return requestParameters;
            }

            Request request = transaction.Request;

            if (request == null)
            {
                // A request-less transaction is treated as normal and logged only at Debug level,
                // unlike a missing reply in GetReplyParameters.
                _Log.Debug("ProfibusCommandConfiguration::GetRequestParameters:Failed to get request parameters, request tag is not part of transaction.");
                return requestParameters;
            }

            foreach (RequestParam parameter in request.RequestParams)
            {
                if (parameter == null)
                    continue;

                RequestParam requestParam = parameter;
                if (requestParam == null)
                {
                    _Log.Error(string.Format("ProfibusCommandConfiguration::GetRequestParameters:Parameter definition {0} is not profibus parameter definition.", parameter.Name));
                    requestParameters.Clear();
                    requestParameters = null;
                    break;
                }

                VariableDefinition variableDefinition = null;
                // A name that is in the variable dictionary but mapped to null is dropped from the
                // result entirely instead of falling back to the parameter's own definition.
                if (_VariableDictionary.ContainsKey(requestParam.Name))
                {
                    variableDefinition = _VariableDictionary[requestParam.Name];
                    if (variableDefinition == null)
                        continue;
                }
                else
                {
                    // Without a dictionary entry the parameter describes itself, so its own
                    // DataType and Length are used.
                    variableDefinition = new VariableDefinition()
                    {
                        Name = requestParam.Name,
                        Value = requestParam.Value,
                        DataType = requestParam.DataType,
                        Length = requestParam.Length
                    };
                }

                // DataType and Length come from the variable definition, which overrides the
                // parameter's own values when a dictionary entry exists; Value, Position, Bitmask
                // and the shifts always come from the request parameter.
                uFdiUIP.Profibus.ProfibusParameter requestProfibusParameter = new uFdiUIP.Profibus.ProfibusParameter(requestParam.Name, variableDefinition.DataType, variableDefinition.Length, _Log)
                {
                    Value = requestParam.Value,
                    Position = requestParam.Position,
                    Bitmask = requestParam.Bitmask,
                    ShiftLeft = requestParam.ShiftLeft,
                    ShiftRight = requestParam.ShiftRight
                };
                requestParameters.Add(requestProfibusParameter);
            }//foreach (RequestParam parameter in request.RequestParams)

            return requestParameters;
        }

        /// <summary>
        /// Mirrors GetRequestParameters for the reply side, with the same empty-list results and
        /// the same dictionary-over-parameter rule for data type and length.
        /// </summary>
        public DpiList<uFdiUIP.Core.Parameter> GetReplyParameters(Transaction transaction)
        {
            DpiList<uFdiUIP.Core.Parameter> replyParameters = new DpiList<uFdiUIP.Core.Parameter>();

            if (transaction == null)
            {
                _Log.Error("ProfibusCommandConfiguration::GetReplyParameters:Failed to get reply parameters , Transaction Element is Null");
                return replyParameters;
            }

            Reply reply = transaction.Reply;
            // A missing reply is logged as an error, while a missing request is only a debug
            // message.
            if (reply == null)
            {
                _Log.Error(string.Format("ProfibusCommandConfiguration::GetRequestParameters:Failed to get Reply parameters, reply tag is not part of transaction {0}.", transaction.Name));
                return replyParameters;
            }

            foreach (Param parameter in reply.Params)
            {
                if (parameter == null)
                    continue;

                Param replyParm = parameter;
                if (replyParm == null)
                {
                    _Log.Error(string.Format("ProfibusCommandConfiguration::GetReplyParameters:Parameter definition {0} is not profibus parameter definition.", parameter.Name));
                    replyParameters.Clear();
                    replyParameters = null;
                    break;
                }

                VariableDefinition variableDefinition = null;
                if (_VariableDictionary.ContainsKey(replyParm.Name))
                {
                    variableDefinition = _VariableDictionary[replyParm.Name];
                    if (variableDefinition == null)
                        continue;
                }
                else
                {
                    variableDefinition = new VariableDefinition()
                    {
                        Name = replyParm.Name,
                        Value = replyParm.Value,
                        DataType = replyParm.DataType,
                        Length = replyParm.Length
                    };
                }

                uFdiUIP.Profibus.ProfibusParameter replyProfibusParameter = new uFdiUIP.Profibus.ProfibusParameter(replyParm.Name, variableDefinition.DataType, variableDefinition.Length, _Log)
                {
                    Value = replyParm.Value,
                    Position = replyParm.Position,
                    Bitmask = replyParm.Bitmask,
                    ShiftLeft = replyParm.ShiftLeft,
                    ShiftRight = replyParm.ShiftRight
                };
                replyParameters.Add(replyProfibusParameter);
            }//foreach (Param parameter in reply.Params)

            return replyParameters;
        }

        /// <summary>
        /// True when any request or reply parameter of the transaction has exactly the item name;
        /// string.Equals is ordinal and case-sensitive, so "Temp" does not match "temp".
        /// </summary>
        private bool IsValidTransaction(string itemName, string cmdName, Transaction transaction)
        {
            if ((transaction.Request != null) || (transaction.Reply != null))
            {
                Request request = transaction.Request;
                if (request != null)
                {
                    // The request is checked first, but the result is the same either way because
                    // a match on either side returns true.
                    RequestParam requestParam = request.RequestParams.Where(I => I.Name.Equals(itemName)).FirstOrDefault();
                    if (requestParam != null)
                    {
                        return true;
                    }
                }//if (request != null)


                Reply reply = transaction.Reply;
                if (reply != null)
                {
                    Param param = reply.Params.Where(I => I.Name.Equals(itemName)).FirstOrDefault();
                    if (param != null)
                    {
                        return true;
                    }
                }//if (reply != null)
            }//if ((transaction.Request != null) || (transaction.Reply != null))

            return false;
        }

        private ILogger _Log;
        private List<Command> _Commands;
        private IDataSource _DataSource = null;
        private AssemblyPackageInformation _AssemblyInfo;
        /// <summary>
        /// Command definitions keyed by Command.Name, filled only by Initialize and read by
        /// GetCommand and GetCommandNameByItem.
        /// </summary>
        private Dictionary<string, Command> _CommandDictionary;
        /// <summary>
        /// The caller's variable definitions, consulted for data type and length when parameter
        /// lists are built.
        /// </summary>
        private Dictionary<string, VariableDefinition> _VariableDictionary;
        private Dictionary<string, IConfigurationElement> _PriorityDictionary;
        /// <summary>
        /// Cache of successfully initialized ProfibusCommand instances, one per command name,
        /// filled lazily by GetCommand.
        /// </summary>
        private Dictionary<string, ProfibusCommand> _ProfibusCommandDictionary;
    }
}
