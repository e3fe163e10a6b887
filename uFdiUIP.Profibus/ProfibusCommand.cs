/*
 * Builds and parses Profibus DPV1 data frames for a single command definition, using request and
 * reply parameter lists that the Profibus configuration supplies for each transaction. A read Pack
 * or a write Pack picks the transaction's request parameters, fills in their values, stores them
 * in _Requests and stores the reply parameters in _Responses, then PackData lays the requests out
 * into one byte array by Position. On the write path, request values not supplied by the caller
 * are first read through the data source, and every value is passed through its scaling
 * calculation. Unpack must follow a Pack on the same instance, because it fills and returns the
 * _Responses list that Pack stored. Parameters that name another parameter as their process item
 * are packed into, or unpacked from, that parent parameter's bytes rather than getting bytes of
 * their own.
 */
using System;
using System.Linq;
using uFdiUIP.Core;
using uFdiUIP.Core.Configuration;
using uFdiUIP.Core.DataAccess;
using uFdiUIP.Core.Log;
using uFdiUIP.DataTypes;
using uFdiUIP.DataTypes.Communication;
using uFdiUIP.DataTypes.Communication.Profibus;

namespace uFdiUIP.Profibus
{
    /// <summary>
    /// ProfibusCommand class defines the functions to pack and unpack the profibus data by using ProfiDataType, ProfibusCommandDefinition
    /// </summary>
    public class ProfibusCommand : Command
    {
        #region Attributes

        #region Protected Data Members

        /// <summary>
        /// Profibus configuration
        /// </summary>
        protected ProfibusConfiguration _Configuration;

        /// <summary>
        /// ProfibusCommand definition
        /// </summary>
        protected ProfibusCommandDefinition _CommandDefinition;
        /// <summary>
        /// Exposes the definition whose Index and Slot appear in Unpack's error messages and whose
        /// Children GetTransactionCollection scans, so replacing it changes both.
        /// </summary>
        public ProfibusCommandDefinition CommandDefinition
        {
            get { return _CommandDefinition; }
            set { _CommandDefinition = value; }
        }

        /// <summary>
        /// DataSource
        /// </summary>
        protected IDataSource _DataSource = null;

        #endregion Protected Data Members

        #endregion Attributes

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="ProfibusCommand"/> class.
        /// </summary>
        /// <param name="dataSource">Data source</param>
        /// <param name="commandDefinition">ProfibusCommand definition</param>
        /// <param name="config">Profibus configuration</param>
        /// <param name="logger">Logger to log</param>
        public ProfibusCommand(IDataSource dataSource, ProfibusCommandDefinition commandDefinition, ProfibusConfiguration config, ILogger logger)
            : base(logger)
        {
            // The data source is later cast to ProfibusDataSource on the write path for reading
            // and scaling, so write packing depends on it being that type.
            _DataSource = dataSource;
            _Configuration = config;
            _CommandDefinition = commandDefinition;
        }
        #endregion Constructor

        /// <summary>
        /// Packs the profibus parameter data based on the command definition
        /// </summary>
        /// <param name="transaction">Transaction for which the request to be packed</param>
        /// <param name="readSpecifiers">Reference to a collection of parameter values</param>
        /// <returns>Returns the byte array for profibus request</returns>
        public override byte[] Pack(IConfigurationElement transaction, DpiList<ReadSpecifier> readSpecifiers)
        {
            //If given transaction element is null, log an error and return.
            if (transaction == null)
            {
                _Log.Error("ProfibusCommand::Pack:Failed. No transaction is available to pack the data.");
                return null;
            }
            // Nothing is packed unless at least one read specifier names a reply parameter of this
            // transaction; beyond this check the specifiers are not used.
            if (!IsReadTransactionRequested(transaction, readSpecifiers))
            {
                return null;
            }

            // _Responses is stored before packing so that a later Unpack on this instance fills
            // and returns this same list.
            _Responses = _Configuration.GetReplyParameters(transaction);
            DpiList<Parameter> profibusRequestParameters = _Configuration.GetRequestParameters(transaction);

            // Parameters must be calculated only in case if they exist
            if (profibusRequestParameters.Count > 0)
            {
                // Each request value is turned into an int, with a null value becoming 0; a value
                // that does not parse as an int drops that parameter from the request, e.g. "12"
                // becomes 12 while "1.5" is left out.
                profibusRequestParameters = CalculateDataToWrite(profibusRequestParameters);
            }
            _Requests = profibusRequestParameters;
            return PackData();
        }

        /// <summary>
        /// Packs the profibus parameter data based on the command definition
        /// </summary>
        /// <param name="transaction">Transaction for which the request to be packed</param>
        /// <param name="writeSpecifiers">Reference to a collection of parameter values</param>
        /// <returns>Returns the byte array for profibus request</returns>
        public override byte[] Pack(IConfigurationElement transaction, DpiList<WriteSpecifier> writeSpecifiers)
        {
            //If given transaction element is null, log an error and return.
            if (transaction == null)
            {
                _Log.Error("ProfibusCommand::Pack:Failed. No transaction is available to pack the data.");
                return null;
            }
            // Nothing is packed unless at least one write specifier names a request parameter of
            // this transaction.
            if (!IsWriteTransactionRequested(transaction, writeSpecifiers))
            {
                return null;
            }

            DpiList<Parameter> profibusRequestParameters = _Configuration.GetRequestParameters(transaction);
            // Lists request parameters that have no value yet and are not being written, so their
            // current values can be read and sent alongside the written ones.
            DpiList<ReadSpecifier> readItems = GetReadSpecifiers(transaction, writeSpecifiers);
            if(readItems != null)
            { 
                // An empty read list still reaches this call, because GetReadSpecifiers returns
                // null only when the write specifiers are null.
                DpiList<ReadResult> readResults = (_DataSource as ProfibusDataSource).Read(readItems);
                // Replaces the configuration's request list with one in which written values and
                // read-back values are scaled into place.
                profibusRequestParameters = GetRequest(transaction, readResults, writeSpecifiers);
            }
            else
            {
                _Log.Info("ProfibusCommand::Pack:No items available to read the request items");
            }

            _Requests = profibusRequestParameters;
            // Reply parameters are stored so that the matching Unpack call has a target list to
            // fill.
            _Responses = _Configuration.GetReplyParameters(transaction);
            return PackData();
        }

        /// <summary>
        /// Unpacks the received data into response object
        /// </summary>
        /// <param name="response">Reference to the response obatined for the user command request</param>
        /// <param name="responseParameter">Reference to the collection of parameters containing the values read from DataSource</param>
        /// <returns>Returns the status whether the data unpacking done successfully</returns>
        public override StatusCode Unpack(TransactionResponse response, out DpiList<Parameter> responseParameter, out string errorCode, out string errorInfo)
        {
            // Outputs are reset first, so that every early return leaves null and empty strings
            // rather than stale values.
            responseParameter = null;
            errorInfo = string.Empty;
            errorCode = string.Empty;
            if (response == null || !(response is ProfibusDpv1TransactionResponse))
            {
                _Log.Error(string.Format("ProfibusCommand::Unpack:Failed to unpack the response data for command Index : {0} and Slot : {1}, input arguments are invalid.", _CommandDefinition.Index, _CommandDefinition.Slot));
                return unchecked((StatusCode)0x80350000);
            }

            ProfibusDpv1TransactionResponse profibusDPV1Response = response as ProfibusDpv1TransactionResponse;
            if (profibusDPV1Response == null)
            {
                _Log.Error(string.Format("ProfibusCommand::Unpack:Failed to unpack the response data for command Index : {0} and Slot : {1}, Received response is not ProfibusDpv1 Response.", _CommandDefinition.Index, _CommandDefinition.Slot));
                return StatusCodes.BadTypeMismatch;
            }
            // The device error code is copied before unpacking, so the caller receives it even
            // when unpacking then fails.
            errorCode = profibusDPV1Response.ErrorCode;


            // Fills the _Responses list stored by the last Pack; if no Pack ran, _Responses is
            // null and this reports failure.
            bool isUnpacked = UnpackData(profibusDPV1Response.CommunicationData);
            if (!isUnpacked)
            {
                _Log.Error("ProfibusCommand::Unpack:Unpack failed for the received response data.");
                return StatusCodes.BadConfigurationError;
            }

            // Hands back the same list that Pack stored, now holding the unpacked values.
            responseParameter = _Responses;
            return UfdiStatusCodes.Good;
        }

        /// <summary>
        /// This function is used to Initailize the command.
        /// </summary>
        /// <returns></returns>
        public override bool Initialize()
        {
            // No setup is done here; the command is ready once constructed.
            return true;
        }

        /// <summary>
        /// Collects the child elements of the command definition that contain a "Reply" or
        /// "Request" element; returns an empty collection when there is no definition, and skips
        /// null children and children that are not ConfigurationElement.
        /// </summary>
        public ConfigurationElementCollection GetTransactionCollection()
        {
            ConfigurationElementCollection transactionElementCollections = new ConfigurationElementCollection();
            if (_CommandDefinition == null)
            {
                _Log.Error("ProfibusCommand :: GetTransactionCollection : Failed to get transaction collection. ProfibusDpv1 Command tag is Null");
                return transactionElementCollections;
            }
            foreach (IConfigurationElement transactionElement in _CommandDefinition.Children)
            {
                if (transactionElement == null) continue;

                ConfigurationElement transactionElementDefinition = transactionElement as ConfigurationElement;
                if (transactionElementDefinition == null)
                {
                    _Log.Error(string.Format("ProfibusCommand::GetTransactionCollection: Failed to typecast transaction element {0} to configuration element definition , transactionElement defintion is Null", transactionElement.Name));
                    continue;
                }
                if (transactionElementDefinition.ContainsElement("Reply") || transactionElementDefinition.ContainsElement("Request"))
                {
                    transactionElementCollections.Add(transactionElementDefinition);
                }
            }
            return transactionElementCollections;
        }

        /// <summary>
        /// Unpacks the Response data received from the Profibus slave
        /// </summary>
        /// <param name="dataBuffer">data received from the profibus</param>
        /// <returns>returns whether the response parameters were unpacked successfully</returns>
        public virtual bool UnpackData(byte[] dataBuffer)
        {
            // With no stored responses or no received data, nothing can be mapped, so the call
            // fails.
            if (_Responses == null || dataBuffer == null)
            {
                _Log.Error("ProfibusCommand :: UnpackData : Unable to unpack the data buffer. Response is Null.");
                return false;
            }

            // First pass: each parameter without a process item takes its own bytes from the
            // buffer at its Position; this must run first because the second pass reads these
            // values.
            foreach (Parameter param in _Responses)
            {
                if (param == null) continue;
                if (!string.IsNullOrEmpty(param.ProcessItemName)) continue;

                byte[] buffer = new byte[param.Length];

                // The slice must fit inside the buffer, e.g. Position 2 with Length 2 needs at
                // least 4 bytes. On failure, parameters unpacked earlier in this loop keep their
                // new values.
                if (dataBuffer.Length < (param.Length + param.Position))
                {
                    return false;
                }

                Array.Copy(dataBuffer, param.Position, buffer, 0, param.Length);

                param.Unpack(buffer);
            }

            // Second pass: each parameter with a process item is unpacked from the value of the
            // parent parameter it names rather than from the buffer.
            foreach (Parameter profibusParam in _Responses)
            {
                if (string.IsNullOrEmpty(profibusParam.ProcessItemName)) continue;

                // Only a parent that is a ProfibusParameter is used; a child whose parent is
                // missing, of another type, or still without a value is skipped.
                if (_Responses.Find(P => P.Name == profibusParam.ProcessItemName) is ProfibusParameter parentParam)
                {
                    if (parentParam.Value == null)
                    {
                        continue;
                    }

                    // The parent value must parse as a long; otherwise the whole unpack is
                    // reported as failed.
                    bool isValid = long.TryParse(parentParam.Value.ToString(), out long parentValue);

                    if (!isValid)
                    {
                        _Log.Error("ProfibusCommand::Read:Failed to parse the ProcessItem value");
                        return false;
                    }

                    // The child receives all eight bytes of the long in the platform's byte order
                    // and extracts its own part in its Unpack.
                    byte[] buffer = BitConverter.GetBytes(parentValue);
                    profibusParam.Unpack(buffer);
                }
            }
            return true;
        }

        /// <summary>
        /// Packs the profibus request based on the command pack logic
        /// </summary>
        /// <returns>Returns the byte array for the profibus request</returns>
        public virtual byte[] PackData()
        {
            //Stores the byte array to be returned
            byte[] retBytes = null;

            // With no stored request, no frame can be built and null is returned.
            if (_Requests == null)
            {
                _Log.Error("ProfibusCommand :: Pack : Failed to pack data. Hart Request is Null");
                return retBytes;
            }

            //GetTotal Length
            int iLength = 0;
            // The frame length counts each parameter's Length only when its Position differs from
            // the previous parameter's, so children that share their parent's Position add no
            // bytes; e.g. Position 0 Length 2, Position 2 Length 1, then a child at Position 2
            // give 3 bytes.
            int previousPosition = -1;
            foreach (Parameter param in _Requests)
            {
                if (param.Position != previousPosition)
                {
                    iLength += param.Length;
                    previousPosition = param.Position;
                }
            }

            //Temp variable.
            int currentPosition = 0;

            //Create the byte array.
            retBytes = new byte[iLength];
            // State shared across the packing loop: iValueCount counts children packed for the
            // current parent, iSize is how many children the parent has, subValues holds their
            // byte values and singleparamPosition is the offset just past the parent's bytes.
            previousPosition = -1;
            int iValueCount = 0;
            int iSize = 0;
            int[] subValues = new int[iSize];
            int singleparamPosition = 0;

            //Pack each given parameter.
            foreach (Parameter parm in _Requests)
            {
                if (parm == null) continue;
                try
                {
                    // A parameter at a new Position is written as it packs itself, at the next
                    // free offset; this relies on the requests being ordered so that each parent
                    // directly precedes the children sharing its Position.
                    if (parm.Position != previousPosition)
                    {
                        byte[] parmBytes = parm.Pack();
                        Array.Copy(parmBytes, 0, retBytes, currentPosition, parm.Length);

                        //Increment the temp length
                        currentPosition += parm.Length;

                        //Store the position.
                        previousPosition = parm.Position;

                        // Counts the requests that name this parameter as their process item,
                        // which sets how many children must be packed before the parent's bytes
                        // are rewritten.
                        iSize = _Requests.FindAll(P => P.ProcessItemName.Equals(parm.Name)).Count;
                        subValues = new int[iSize];
                        singleparamPosition = currentPosition;
                    }
                    else
                    {
                        // A "Byte" child adds its byte to the set that is combined into the
                        // parent's last byte.
                        if (parm.DataType == "Byte")
                        {
                            var byteValue = PackProcessItemValues(parm);
                            // subValues is empty when no parameter names this one as its process
                            // item, so the value is counted but not stored.
                            if (subValues.Length != 0)
                            {
                                subValues[iValueCount] = byteValue;
                            }

                            iValueCount++;

                            // The parent is rewritten only after its last child; until then each
                            // child is only recorded.
                            if (iSize != iValueCount)
                            {
                                continue;
                            }
                            byte totalByteValue = 0;

                            // Child bytes are combined with OR, e.g. children giving 0x01 and 0x04
                            // produce 0x05.
                            foreach (int val in subValues)
                            {
                                totalByteValue |= (byte)val;
                            }

                            Parameter parentParam = _Requests.Where(P => P.Name.Equals(parm.ProcessItemName)).FirstOrDefault();

                            if (parentParam != null)
                            {
                                // Steps back from the end of the parent's bytes to its start, then
                                // overwrites the whole slot with zeros except the last byte, which
                                // holds the combined value.
                                singleparamPosition -= parentParam.Length;
                                byte[] buffer = new byte[parentParam.Length];
                                buffer[parentParam.Length - 1] = totalByteValue;
                                Array.Copy(buffer, 0, retBytes, singleparamPosition, parentParam.Length);
                            }
                            iValueCount = 0;
                        }
                        else if (parm.DataType == "Bit")
                        {
                            // A "Bit" child is not stored; PackProcessItemValues writes each
                            // child's result back into the parent's Value, so after the last child
                            // the parent holds the combined value.
                            byte byteValue = PackProcessItemValues(parm);
                            iValueCount++;
                            if (iSize != iValueCount)
                            {
                                continue;
                            }

                            byte totalByteValue = 0;
                            Parameter parentParam = _Requests.Where(P => P.Name.Equals(parm.ProcessItemName)).FirstOrDefault();
                            if (parentParam != null)
                            {
                                singleparamPosition -= parentParam.Length;
                                // The parent's accumulated Value is written as its last byte; if
                                // it does not parse as a byte, a 0 is written there.
                                byte.TryParse(parentParam.Value.ToString(), out totalByteValue);
                                byte[] buffer = new byte[parentParam.Length];
                                buffer[parentParam.Length - 1] = totalByteValue;
                                Array.Copy(buffer, 0, retBytes, singleparamPosition, parentParam.Length);
                            }
                            iValueCount = 0;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // An exception while packing one parameter is logged and that parameter is
                    // skipped, leaving its bytes in the frame as zeros or as earlier written.
                    _Log.Exception(string.Format("ProfibusCommand::Pack:Failed to pack the parameter {0}", parm.Name), ex);
                    continue;
                }
            }
            return retBytes;
        }

        #region Private

        /// <summary>
        /// Check whether the requested ProfibusDPv1 command is of read type
        /// </summary>
        /// <param name="transaction">ProfibusDPv1 command</param>
        /// <param name="itemRequest">Read specifier items</param>
        /// <returns>Returns flag indicates whether the requested command is of read type</returns>
        private bool IsReadTransactionRequested(IConfigurationElement transaction, DpiList<ReadSpecifier> itemRequest)
        {
            // True as soon as one non-null read specifier matches a reply parameter by name; an
            // empty specifier list gives false.
            bool isRequested = false;
            foreach (var item in itemRequest)
            {
                if (item == null) continue;
                DpiList<Parameter> replyCollection = _Configuration.GetReplyParameters(transaction);
                Parameter matchingParam = replyCollection.Where(P => P.Name == item.Name).FirstOrDefault();
                if (matchingParam != null)
                {
                    isRequested = true;
                    break;
                }
            }
            return isRequested;
        }

        /// <summary>
        /// Get the Requested collection items list
        /// </summary>
        /// <param name="requestCollection">Request collection</param>
        /// <returns>Returns the array of requested collection items</returns>
        private DpiList<Parameter> CalculateDataToWrite(DpiList<Parameter> requestCollection)
        {
            // Builds a new list but changes each kept Parameter's Value in place, so the
            // configuration's parameter objects carry the int values afterwards.
            DpiList<Parameter> collections = new DpiList<Parameter>();
            foreach (Parameter param in requestCollection)
            {
                if (param == null) continue;
                int val = 0;
                if (param.Value != null)
                {
                    bool isValid = int.TryParse(param.Value.ToString(), out val);
                    if (!isValid)
                    {
                        _Log.Error(string.Format("ProfibusCommand::CalculateDataToWrite:Failed to parse the request value for the parameter {0}", param.Name));
                        continue;
                    }
                }
                param.Value = val;
                collections.Add(param);
            }
            return collections;
        }

        /// <summary>
        /// Check whether the requested ProfibusDPv1 command is of write type
        /// </summary>
        /// <param name="transaction">ProfibusDPv1 command</param>
        /// <param name="itemRequest">Item requested collection</param>
        /// <returns>Returns flag indicates whether the requested command is of write type</returns>
        private bool IsWriteTransactionRequested(IConfigurationElement transaction, DpiList<WriteSpecifier> itemRequest)
        {
            // True as soon as one non-null write specifier matches a request parameter by name; an
            // empty specifier list gives false.
            bool isRequested = false;
            foreach (var item in itemRequest)
            {
                if (item == null) continue;
                DpiList<Parameter> requestCollection = _Configuration.GetRequestParameters(transaction);
                Parameter matchingParam = requestCollection.Where(P => P.Name == item.Name).FirstOrDefault();
                if (matchingParam != null)
                {
                    isRequested = true;
                    break;
                }
            }
            return isRequested;
        }

        /// <summary>
        /// Gets the requested collection.
        /// </summary>
        /// <param name="transaction">ProfibusDpv1 command</param>
        /// <param name="itemRequest">Read specifier item requested</param>
        DpiList<ReadSpecifier> GetReadSpecifiers(IConfigurationElement transaction, DpiList<WriteSpecifier> itemRequest)
        {
            // Returns null only for a null specifier list; otherwise a list, possibly empty, is
            // returned.
            if(itemRequest == null)
            {
                return null;
            }
            DpiList<ReadSpecifier> collections = new DpiList<ReadSpecifier>();
            DpiList<Parameter> requestCollection = _Configuration.GetRequestParameters(transaction);
            foreach (Parameter item in requestCollection)
            {
                // Parameters that already have a value are not read back.
                if (item == null || item.Value != null)
                {
                    continue;
                }
                // Parameters being written get their value from the write specifier, so they need
                // no read.
                if (itemRequest.Find(P => P.Name.Equals(item.Name)) != null)
                {
                    continue;
                }
                ReadSpecifier specifier = new ReadSpecifier(item.Name);
                if (specifier == null)
                {
                    continue;
                }
                collections.Add(specifier);
            }

            return collections;
        }

        /// <summary>
        /// Gets the requested collection.
        /// </summary>
        /// <param name="transaction">ProfibusDpv1 command</param>
        /// <param name="readResults">Reference to a collection of type <see cref="ReadResult"/>.</param>
        /// <param name="writeSpecifiers">Item requested</param>
        DpiList<Parameter> GetRequest(IConfigurationElement transaction, DpiList<ReadResult> readResults, DpiList<WriteSpecifier> writeSpecifiers)
        {
            // Request parameters are fetched again from the configuration and have their Value set
            // in place; a missing read-result list is treated as empty.
            DpiList<Parameter> requestCollection = _Configuration.GetRequestParameters(transaction);
            if (readResults == null)
            {
                readResults = new DpiList<ReadResult>();
            }

            foreach (Parameter item in requestCollection)
            {
                if (item == null)
                {
                    continue;
                }
                // A written value takes priority over a read value for the same parameter.
                WriteSpecifier specifier = writeSpecifiers.Find(R => R.Name.Equals(item.Name));
                if (specifier != null)
                {
                    // The written value passes through the data source's scaling calculation
                    // before it is packed.
                    item.Value = (_DataSource as ProfibusDataSource).CalculateScalingFactor(item.Name, specifier.Value.Value, true);
                    continue;
                }
                // A parameter that was neither written nor read keeps whatever Value it already
                // had.
                ReadResult result = readResults.Find(R => R.Name.Equals(item.Name));
                if (result == null)
                {
                    continue;
                }
                item.Value = (_DataSource as ProfibusDataSource).CalculateScalingFactor(item.Name, result.Value.Value, true);
            }
            return requestCollection;
        }
        /// <summary>
        /// Gives the byte value of a child parameter for packing into its parent: the parent's
        /// current value is passed to the child as its ProcessItemValue, the child is packed, and
        /// its resulting ProcessItemValue is parsed as a byte and written back into the parent's
        /// Value, so successive children build on one another. Returns 0 for a null parameter, a
        /// null ProcessItemValue or a value outside 0 to 255.
        /// </summary>
        private byte PackProcessItemValues(Parameter param)
        {
            byte parsedByteValue = 0;

            if (param == null) return parsedByteValue;

            // The parent is looked up by name among the stored requests, so _Requests must be set
            // before this is called.
            Parameter processParam = _Requests.Where(P => P.Name.Equals(param.ProcessItemName)).FirstOrDefault();

            if (processParam != null && processParam.Value != null)
            {
                param.ProcessItemValue = processParam.Value;
            }
            // The packed bytes are not used here; the call runs for the ProcessItemValue it leaves
            // behind, which is what is parsed next.
            param.Pack();
            if (param.ProcessItemValue == null)
            {
                _Log.Debug(string.Format("ProfibusCommand::Write:Unable to pack the data, processItemvalue is null for the parameter {0}", param.Name));
                return parsedByteValue;
            }
            // A value that is not a whole number from 0 to 255 is logged and gives 0, yet the next
            // step still writes it back into the parent.
            bool isvalid = byte.TryParse(param.ProcessItemValue.ToString(), out parsedByteValue);
            if (!isvalid)
            {
                _Log.Debug(string.Format("ProfibusCommand::Write:Failed to parse the processItemvalue for the parameter {0}", param.Name));
            }
            if (processParam != null)
            {
                // Writing back into the parent carries the accumulated value to the next child and
                // to the "Bit" branch of PackData, which packs the parent's final value.
                processParam.Value = param.ProcessItemValue;
            }

            return parsedByteValue;
        }
        #endregion
    }
}
