#region Using Directives
using System;
using System.Collections.Generic;
using System.Linq;
using uFdiUIP.Core;
using uFdiUIP.Core.Configuration;
using uFdiUIP.Core.DataAccess;
using uFdiUIP.Core.Log;
using uFdiUIP.DataTypes;
using uFdiUIP.DataTypes.Communication;
using uFdiUIP.DataTypes.Communication.Profibus;
using uFdiUIP.Profibus;

using StatusCode = uFdiUIP.DataTypes.StatusCode;
using uFdiUIP.Core.XmlConfig;
using Command = uFdiUIP.Core.XmlConfig.Command;
using ProfibusConfiguration = MagIF_DP_ImportExportUIP.ProfibusConfiguration;
#endregion
namespace MagIF_DP_PrintUIP
{
    //============================================================================
    /// <summary>
    /// Represents a ProfibusCommand, used for configuring the ProfibusCommand
    /// </summary>
    public class ProfibusCommand : uFdiUIP.Core.Command
    {
        #region --- Private Data Members ---
        /// <summary>
        /// Gets or Sets the data store configuration containing all the channels
        /// </summary>
        protected ProfibusConfiguration _Configuration;
        /// <summary>
        /// Data Souce for accessing vfd commands.
        /// </summary>
        protected IDataSource _DataSource = null;
        #endregion
        #region --- Constructor/Destructor ---
        /// <summary>
        /// Default Constructor
        /// </summary>
        public ProfibusCommand(IDataSource dataSource, Command commandDefinition, ProfibusConfiguration config, ILogger logger)
            : base(logger)
        {
            //Store the configuration for use
            _Configuration = config;

            _DataSource = dataSource;

            _CommandDefinition = commandDefinition;
        }
        #endregion
        #region --- Public Methods ---
        /// <summary>
        /// This method packs the data. It checks whether any read transaction is available
        /// for the request parameter name. Once all the write request is completed
        /// this methods reads the parameter value and assign to its response.
        /// </summary>
        /// <param name="transaction">Transaction for which data has to be packed</param>
        /// <param name="readSpecifiers">write specifier request</param>
        /// <returns>Returns the packed data request as byte[]</returns>
        public byte[] PackCommand(Transaction transaction, DpiList<ReadSpecifier> readSpecifiers)
        {
            if (transaction == null)
            {
                _Log.Error("ProfibusCommand::Pack:Failed. No transaction is available to pack the data.", LogType.FILE);
                return null;
            }

            // Returns null, with nothing packed, when none of the requested names is a reply
            // parameter of this transaction.
            if (IsReadTransactionRequested(transaction, readSpecifiers) == false)
            {
                return null;
            }

            // Replies are stored here so Unpack can fill them from the answer frame.
            _Responses = _Configuration.GetReplyParameters(transaction);

            DpiList<Parameter> requestCollection = _Configuration.GetRequestParameters(transaction);

            if (requestCollection.Count > 0)
            {
                // Values are normalised to integers. Entries that cannot be parsed are dropped,
                // which shortens the frame.
                requestCollection = CalculateDataToWrite(requestCollection);
            }

            _Requests = requestCollection;

            return PackData();
        }

        /// <summary>
        /// This method packs the data. It checks whether any write transaction is available
        /// for the request parameter name. Once all the write request is completed
        /// this methods reads the parameter value and assign to its response.
        /// </summary>
        /// <param name="transaction">Transaction for which data has to be packed</param>
        /// <param name="writeSpecifiers">write specifier request</param>
        /// <returns>Returns the packed data request as byte[]</returns>
        public byte[] PackCommand(Transaction transaction, DpiList<WriteSpecifier> writeSpecifiers)
        {
            if (transaction == null)
            {
                _Log.Error("ProfibusCommand::Pack:Failed. No transaction is available to pack the data.", LogType.FILE);
                return null;
            }

            if (IsWriteTransactionRequested(transaction, writeSpecifiers) == false)
            {
                return null;
            }

            DpiList<Parameter> requestCollection = _Configuration.GetRequestParameters(transaction);

            // Request values that the caller does not give and that have no value yet are first
            // read from the device, so the frame carries current values for the fields left
            // untouched.
            DpiList<ReadSpecifier> readSpecifiers = GetReadSpecifiers(transaction, writeSpecifiers);

            if (readSpecifiers == null)
            {
                _Log.Info("ProfibusCommand::Pack:No items available to read the request items", LogType.FILE);
            }
            else
            {
                DpiList<ReadResult> readResults = (_DataSource as ProfibusDataSource).Read(readSpecifiers);

                // This replaces the collection fetched above with one filled from the write
                // specifiers and read results.
                requestCollection = GetRequest(transaction, readResults, writeSpecifiers);
            }

            _Requests = requestCollection;

            _Responses = _Configuration.GetReplyParameters(transaction);

            return PackData();
        }

        /// <summary>
        /// Method for unpacking the response read from the data source and return 
        /// the corresponding response parameter.
        /// </summary>
        /// <param name="response">Command Response</param>
        /// <param name="responseParameter">gets the parameter collection from the response</param>
        /// <param name="errorCode">error code for negative response</param>
        /// <param name="errorInfo">error information for the negative response</param>
        /// <returns>
        /// Returns the statuscode for the operation
        /// </returns>
        public override StatusCode Unpack(TransactionResponse response,
              out DpiList<Parameter> responseParameter, out string errorCode, out string errorInfo)
        {
            // Out values are preset so callers get null and empty strings on every failure path.
            responseParameter = null;
            errorInfo = string.Empty;
            errorCode = string.Empty;

            if (response == null || (response is ProfibusDpv1TransactionResponse) == false)
            {
                _Log.Error(string.Format("ProfibusCommand::Unpack:Failed to unpack the response data for command Index : {0} and Slot : {1}, input arguments are invalid.",
                                        _CommandDefinition.Index, _CommandDefinition.Slot), LogType.FILE);

                return StatusCode.INVALID_PARAMETER;
            }

            ProfibusDpv1TransactionResponse commandResponse = response as ProfibusDpv1TransactionResponse;

            if (commandResponse == null)
            {
                _Log.Error(string.Format("ProfibusCommand::Unpack:Failed to unpack the response data for command Index : {0} and Slot : {1}, Received response is not ProfibusDpv1 Response.",
                                        _CommandDefinition.Index, _CommandDefinition.Slot), LogType.FILE);

                return StatusCode.INVALID_ARG_TYPE;
            }

            // The error code is taken before unpacking so it is returned even when unpacking
            // fails.
            errorCode = commandResponse.ErrorCode;

            //--------Unpack the DataBuffer---------
            bool unpackStatus = UnpackData(commandResponse.CommunicationData);

            if (unpackStatus == false)
            {
                _Log.Error("ProfibusCommand::Unpack:Unpack failed for the received response data.", LogType.FILE);
                return StatusCode.INVALID_ARG_NAME;
            }

            // _Responses was filled by the preceding PackCommand, so Unpack must follow a pack of
            // the same transaction.
            responseParameter = _Responses;
            return StatusCode.STATUS_OK;
        }

        /// <summary>
        /// This method used to perform the profibus Mandateory Operations.
        /// Eg. Profibus Reboot.
        /// </summary>
        /// <returns>Returns TRUE - operation successfull otherwise false.</returns>
        public override bool Initialize()
        {
            return true;
        }

        /// <summary>
        /// This method used to get the Transaction Collection
        /// </summary>
        /// <returns>Returns List<Transaction> - Transaction Collection.</returns>
        public List<Transaction> GetTransactionCollection()
        {
            List<Transaction> transactionCollection = new List<Transaction>();
            if (_CommandDefinition == null)
            {
                return transactionCollection;
            }

            foreach (Transaction transaction in _CommandDefinition.Transaction)
            {

                if (transaction == null)
                {
                    continue;
                }

                // Only transactions with both a request and a reply are returned. A missing
                // command definition gives an empty list.
                if (transaction.Reply != null && transaction.Request != null)
                {
                    transactionCollection.Add(transaction);
                }
            }
            return transactionCollection;
        }
        #endregion
        #region --- Private Methods ---

        //============================================================================
        /// <summary>
        /// Unpacks the data of the request and assigns the Processitem value once
        /// all the request is completed to the required processitem parameter.
        /// </summary>
        /// <param name="dataBuffer">Data Buffer Containing the data.</param>
        public virtual bool UnpackData(byte[] dataBuffer)
        {
            if (_Responses == null || dataBuffer == null)
            {
                _Log.Error("ProfibusCommand :: UnpackData : Unable to unpack the data buffer. Response is Null.", LogType.FILE);
                return false;
            }

            // Owners must be unpacked before their sub-values, hence two passes. This pass reads
            // the raw bytes of parameters without a ProcessItemName.
            foreach (Parameter parameter in _Responses)
            {
                if (parameter == null)
                {
                    continue;
                }
                //Normal Case
                if (string.IsNullOrEmpty(parameter.ProcessItemName) == true)
                {
                    byte[] tempData = new byte[parameter.Length];

                    // A buffer shorter than Position plus Length stops the unpack with false.
                    // Parameters handled before this one keep their new values.
                    if (dataBuffer.Length < parameter.Length + parameter.Position)
                    {
                        return false;
                    }

                    Array.Copy(dataBuffer, parameter.Position, tempData, 0, parameter.Length);
                    parameter.Unpack(tempData);
                }
            }

            // Sub-values are filled from their owner's already unpacked Value rather than from the
            // buffer.
            foreach (Parameter profibusParam in _Responses)
            {
                if (string.IsNullOrEmpty(profibusParam.ProcessItemName) == false)
                {
                    ProfibusParameter processItemParam = _Responses.Find(P => P.Name == profibusParam.ProcessItemName) as ProfibusParameter;

                    if (processItemParam == null || processItemParam.Value == null)
                    {
                        continue;
                    }
                    long tempValue = 0;
                    bool parseStatus = long.TryParse(processItemParam.Value.ToString(), out tempValue);

                    if (parseStatus == false)
                    {
                        // An owner value that is not an integer aborts the whole unpack.
                        _Log.Error("ProfibusCommand::Read:Failed to parse the ProcessItem value", LogType.FILE);
                        return false;
                    }

                    // The owner value is passed as 8 bytes in the machine's byte order. Example: 5
                    // becomes 05 00 00 00 00 00 00 00 on little-endian hardware.
                    byte[] tempData = BitConverter.GetBytes(tempValue);

                    profibusParam.Unpack(tempData);
                }
            }

            return true;
        }

        //============================================================================
        /// <summary>
        /// This function packs all the parameters that are contained in the collection
        /// Requests. Each parameter is packed into the marshal buffer containing
        /// the data.
        /// </summary>
        /// <returns>Given request parameters packed as a byte array</returns>
        public virtual byte[] PackData()
        {
            byte[] data = null;
            if (_Requests == null)
            {
                _Log.Error("ProfibusCommand :: Pack : Failed to pack data. Profibus Request is Null", LogType.FILE);
                return data;
            }

            int profibusSize = 0;

            // The size counts a run of consecutive parameters with the same Position only once,
            // because sub-values share their owner's bytes. Example: an owner at Position 0 with
            // Length 2, followed by two sub-values at Position 0, then a parameter at Position 2
            // with Length 1, gives 3 bytes.
            int previousPosition = -1;
            foreach (Parameter param in _Requests)
            {
                if (param.Position == previousPosition)
                {
                    continue;
                }

                profibusSize += param.Length;
                previousPosition = param.Position;
            }

            int currentPosition = 0;
            data = new byte[profibusSize];

            previousPosition = -1;

            int bitRequests = 0;
            int count = 0;
            int profibusLength = 0;
            int[] processItemValues = new int[bitRequests];

            foreach (Parameter param in _Requests)
            {
                if (param == null)
                {
                    continue;
                }

                try
                {
                    // Bytes are laid out in list order at currentPosition, not at param.Position.
                    // The request list must therefore be ordered by position, with each owner
                    // directly followed by its sub-values.
                    if (param.Position != previousPosition)
                    {
                        byte[] tempData = param.Pack();

                        Array.Copy(tempData, 0, data, currentPosition, param.Length);

                        currentPosition = currentPosition + param.Length;
                        previousPosition = param.Position;

                        // Sub-values name their owner in ProcessItemName. Their count says how
                        // many same-position entries to collect before the merged byte is written.
                        bitRequests = _Requests.FindAll(P => P.ProcessItemName.Equals(param.Name)).Count;
                        processItemValues = new int[bitRequests];

                        // profibusLength marks the end of the owner's slot, so the merged value
                        // lands in the slot just written.
                        profibusLength = currentPosition;
                    }
                    else
                    {
                        //For same Position we will have multiBits 
                        if (param.DataType == "Byte")
                        {
                            byte packedValue = PackProcessItemValues(param);

                            if (processItemValues.Length > 0)
                            {
                                processItemValues[count] = packedValue;
                            }

                            count++;
                            // Nothing is written until the owner's last sub-value has been seen.
                            // count is then reset for the next owner.
                            if (bitRequests != count)
                            {
                                continue;
                            }

                            //We Perform OR Operation to calculate the Bit Value
                            byte processItemValue = 0;
                            // Byte sub-values are merged by OR. Example: sub-values 0x01 and 0x04
                            // give 0x05.
                            foreach (int subValue in processItemValues)
                            {
                                processItemValue |= (byte)subValue;
                            }

                            Parameter profibusProcessItemParam = _Requests.Where(P => P.Name.Equals(param.ProcessItemName)).FirstOrDefault();

                            if (profibusProcessItemParam != null)
                            {
                                profibusLength = profibusLength - profibusProcessItemParam.Length;

                                byte[] processItemData = new byte[profibusProcessItemParam.Length];
                                // Only the last byte of the owner's slot gets the merged value.
                                // The other bytes are zeroed, replacing what the owner's own Pack
                                // wrote. Example: a 2-byte owner with merged value 0x05 becomes 00
                                // 05.
                                processItemData[profibusProcessItemParam.Length - 1] = processItemValue;
                                Array.Copy(processItemData, 0, data, profibusLength, profibusProcessItemParam.Length);
                            }

                            count = 0;
                        }
                        else if (param.DataType == "Bit")
                        {
                            // The returned byte is not used here. The call matters because it
                            // stores each bit's result back into the owner's Value, so the owner's
                            // Value after the last bit is what gets written.
                            byte packedValue = PackProcessItemValues(param);

                            count++;
                            if (bitRequests != count)
                            {
                                continue;
                            }

                            byte processItemValue = 0;
                            Parameter processItemParam = _Requests.Where(P => P.Name.Equals(param.ProcessItemName)).FirstOrDefault();

                            if (processItemParam != null)
                            {
                                profibusLength = profibusLength - processItemParam.Length;

                                // A value that is not numeric or lies outside 0 to 255 leaves
                                // processItemValue at 0.
                                byte.TryParse(processItemParam.Value.ToString(), out processItemValue);
                                byte[] processItemData = new byte[processItemParam.Length];

                                processItemData[processItemParam.Length - 1] = processItemValue;

                                Array.Copy(processItemData, 0, data, profibusLength, processItemParam.Length);
                            }

                            count = 0;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // A failing parameter is logged and skipped. Its bytes stay zero and the rest
                    // of the frame is still packed.
                    _Log.Exception("ProfibusCommand::Pack:Failed to pack the parameter " + param.Name, ex, LogType.FILE);
                }

            }

            return data;
        }

        /// <summary>
        /// This method checks whether any reply parameter of the transaction
        /// matches one of the requested read items.
        /// </summary>
        /// <param name="transaction">Transaction for which data has to be packed</param>
        /// <param name="itemRequest">Read Specifier</param>
        /// <returns>Returns TRUE - a requested item belongs to the transaction otherwise false</returns>
        private bool IsReadTransactionRequested(Transaction transaction, DpiList<ReadSpecifier> itemRequest)
        {
            bool result = false;
            foreach (ReadSpecifier item in itemRequest)
            {
                if (item == null)
                {
                    continue;
                }

                DpiList<Parameter> replyParameters = _Configuration.GetReplyParameters(transaction);

                // Matching is by exact name against the reply parameters. An empty specifier list
                // gives false.
                Parameter replyParam = replyParameters.Where(P => P.Name == item.Name).FirstOrDefault();

                if (replyParam != null)
                {
                    result = true;
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// This method converts the values of the request parameters to integers.
        /// Parameters whose value cannot be parsed are left out.
        /// </summary>
        /// <param name="requestCollection">request parameters of the transaction</param>
        /// <returns>Returns the request parameters with integer values</returns>
        private DpiList<Parameter> CalculateDataToWrite(DpiList<Parameter> requestCollection)
        {
            DpiList<Parameter> tempCollection = new DpiList<Parameter>();
            // Process the remaining requests
            foreach (Parameter param in requestCollection)
            {
                if (param == null)
                {
                    continue;
                }
                //Parameter value is not null
                int value = 0;
                // A null value is written as 0. A value that is not an int drops the parameter
                // from the frame.
                if (param.Value != null)
                {
                    bool paramResult = int.TryParse(param.Value.ToString(), out value);
                    if (paramResult == false)
                    {
                        _Log.Error(string.Format("ProfibusCommand::CalculateDataToWrite:Failed to parse the request value for the parameter {0}", param.Name), LogType.FILE);
                        continue;
                    }
                }

                // Overwrites Value on the parameter objects obtained from the configuration.
                param.Value = value;
                tempCollection.Add(param);

            }

            return tempCollection;
        }

        /// <summary>
        /// This method checks whether any request parameter of the transaction
        /// matches one of the requested write items.
        /// </summary>
        /// <param name="transaction">Transaction for which data has to be packed</param>
        /// <param name="itemRequest">Write Specifier</param>
        /// <returns>Returns TRUE - a requested item belongs to the transaction otherwise false</returns>
        private bool IsWriteTransactionRequested(Transaction transaction, DpiList<WriteSpecifier> itemRequest)
        {
            bool result = false;
            foreach (WriteSpecifier item in itemRequest)
            {
                if (item == null)
                {
                    continue;
                }

                DpiList<Parameter> transactionRequests = _Configuration.GetRequestParameters(transaction);

                Parameter requestParam = transactionRequests.Where(P => P.Name == item.Name).FirstOrDefault();

                if (requestParam != null)
                {
                    result = true;
                    break;
                }
            }
            return result;
        }
        /// <summary>
        /// GetReadSpecifiers() compares two parameter collection Request and item
        /// , to get the parameter names that has no processitem value and add to the same collection as readRequest
        /// to perform the read operation
        /// </summary>
        /// <param name="transaction">Transaction for which Read Request is to be Get</param>
        /// <param name="itemRequest">Write Specifier Collection</param>
        /// <returns>Read Specifier Collection</returns>
        private DpiList<ReadSpecifier> GetReadSpecifiers(Transaction transaction, DpiList<WriteSpecifier> itemRequest)
        {
            if (itemRequest == null)
            {
                return null;
            }

            DpiList<ReadSpecifier> readRequest = new DpiList<ReadSpecifier>();
            DpiList<Parameter> transactionRequest = _Configuration.GetRequestParameters(transaction);

            // Process the Request and check whether the value is available
            foreach (Parameter param in transactionRequest)
            {
                // Only parameters without a value are read; those with a value keep it.
                if (param == null || param.Value != null)
                {
                    continue;
                }

                //check whether the name is contained in the name specified in the request list
                if (itemRequest.Find(P => P.Name.Equals(param.Name)) != null)
                {
                    continue;
                }

                ReadSpecifier specifier = new ReadSpecifier(param.Name);

                if (specifier == null)
                {
                    continue;
                }

                readRequest.Add(specifier);
            }

            return readRequest;
        }

        /// <summary>
        /// GetRequest() provides to Get the Request for which Read operation is to be Performed .
        /// </summary>
        /// <param name="readResults">read Results  Specifier</param>
        /// <returns>Requests</returns>
        private DpiList<Parameter> GetRequest(Transaction transaction, DpiList<ReadResult> readResults, DpiList<WriteSpecifier> writeSpecifiers)
        {
            DpiList<Parameter> requestCollection = _Configuration.GetRequestParameters(transaction);

            if (readResults == null)
            {
                readResults = new DpiList<ReadResult>();
            }
            // Fill all the readResults in the Request.
            foreach (Parameter param in requestCollection)
            {
                if (param == null)
                {
                    continue;
                }

                WriteSpecifier writeSpecifier = writeSpecifiers.Find(R => R.Name.Equals(param.Name));

                // A caller's write value takes precedence over a value read from the device.
                // Parameters found in neither keep their configured value.
                if (writeSpecifier != null)
                {
                    //Get the value from the write specifier; the device takes the inverse of its scaling
                    param.Value = (_DataSource as ProfibusDataSource).CalculateScalingFactor(param.Name, writeSpecifier.Value.Value, true);
                }
                else
                {
                    //Get the value from the readResult
                    ReadResult result = readResults.Find(R => R.Name.Equals(param.Name));

                    if (result == null)
                    {
                        continue;
                    }

                    param.Value = (_DataSource as ProfibusDataSource).CalculateScalingFactor(param.Name, result.Value.Value, true);
                }
            }

            return requestCollection;
        }

        //============================================================================
        /// <summary>
        /// This method packs the transaction parameter Request and Reply Processitem values
        /// If there are request parameters that are associated with the
        /// response parameters then the request parameters are packed with the corresponding
        /// associated reply parameter values.
        /// </summary>
        /// <param name="param">param representing the request parameter</param>
        /// <returns>Returns the packed Value for the parameter</returns>
        private byte PackProcessItemValues(Parameter param)
        {
            byte processItemValue = 0;
            if (param == null)
            {
                return processItemValue;
            }

            // The owner is looked up by name in the current request list, so _Requests must be set
            // before this is called.
            Parameter processItemParam = _Requests.Where(P => P.Name.Equals(param.ProcessItemName)).FirstOrDefault();

            if (processItemParam != null && processItemParam.Value != null)
            {
                // The owner's current value seeds ProcessItemValue before Pack, so consecutive
                // sub-values build on each other's result.
                param.ProcessItemValue = processItemParam.Value;
            }

            param.Pack();

            if (param.ProcessItemValue == null)
            {
                _Log.Debug(string.Format("ProfibusCommand::Write:Unable to pack the data, processItemvalue is null for the parameter {0}", param.Name), LogType.FILE);
                return processItemValue;
            }
            // Returns 0 when the value is null or is not a whole number from 0 to 255.
            bool parseResult = byte.TryParse(param.ProcessItemValue.ToString(), out processItemValue);

            if (parseResult == false)
            {
                _Log.Debug(string.Format("ProfibusCommand::Write:Failed to parse the processItemvalue for the parameter {0}", param.Name), LogType.FILE);
            }

            // Writes the sub-value's result back to the owner, for the next sub-value and for the
            // Bit case in PackData.
            processItemParam.Value = param.ProcessItemValue;

            return processItemValue;
        }
        #endregion

        #region --- Public Properties ---
        protected Command _CommandDefinition;
        public Command CommandDefinition
        {
            get { return _CommandDefinition; }
            set { _CommandDefinition = value; }
        }
        #endregion
    }
}
