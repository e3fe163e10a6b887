/*
 * Carries device communication transactions as name-to-object parameter dictionaries.
 * CommunicationParameter<T> reads one entry, checks it for presence and null, and casts it to T,
 * turning each failure into an ArgumentException for "parameters". TransactionBase keeps a private
 * dictionary; every constructor sets the transaction id and protocol in it. Subclasses add their
 * own entries through SetParameter and read them back with casts. TransactionResponse, built from
 * a received dictionary, first validates the id, the protocol and the optional error info, then
 * copies every received entry, so unknown keys survive.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Fenvaza.DeviceModelServices.Managed.Communication
{
    public class CommunicationError
    {
        private CommunicationErrors _error;
        private string _errorCode;
        private string _errorDescriptor;

        public CommunicationError(CommunicationErrors error, String errorCode, String errorDescriptor)
        {
            _error = error;
            _errorCode = errorCode;
            _errorDescriptor = errorDescriptor;
        }

        public CommunicationErrors GetError()
        {
            return _error;
        }

        public String GetErrorCode()
        {
            return _errorCode;
        }

        public String GetErrorDescriptor()
        {
            return _errorDescriptor;
        }
    }

    internal sealed class CommunicationParameter<T>
    {
        public static T Get(Object genericValue, String name)
        {
            return CommunicationParameter<T>.Get(genericValue, name, false);
        }

        public static T Get(Object genericValue, String name, bool allowNull)
        {
            // With allowNull, a null input skips both checks and the caller gets default(T): null
            // for reference types, zero for numbers such as UInt16.
            T value = default(T);

            if (genericValue == null)
            {
                if (!allowNull)
                {
                    throw new ArgumentException(String.Format("Communication parameter '{0}' is null", name), "parameters");
                }
            }
            else
            {
                try
                {
                    // For a value type T this unboxes, and the boxed type must match exactly: a
                    // boxed Int32 of 5 read as UInt16 throws here and is rethrown as an invalid
                    // type.
                    value = (T)genericValue;
                }
                catch (InvalidCastException ex)
                {
                    throw new ArgumentException(String.Format("Communication parameter '{0}' has invalid type '{1}' (expected '{2}')",
                                                               name, genericValue.GetType().ToString(), typeof(T).ToString()),
                                                "parameters",
                                                ex);
                }
            }

            return value;
        }

        public static T Get(Dictionary<String, Object> parameters, String name)
        {
            return CommunicationParameter<T>.Get(parameters, name, false);
        }

        public static T Get(Dictionary<String, Object> parameters, String name, bool allowNull)
        {
            Object genericValue = null;
            // TryGetValue leaves genericValue null on a missing key, so with allowNull a missing
            // key and a null entry both yield default(T). Without allowNull a missing key reports
            // "missing" here, and a present null entry reports "is null" in the call below.
            if (!parameters.TryGetValue(name, out genericValue) && !allowNull)
            {
                throw new ArgumentException(String.Format("Communication parameter '{0}' is missing", name), "parameters");
            }

            return CommunicationParameter<T>.Get(genericValue, name, allowNull);
        }
    }

    public abstract class TransactionBase
    {
        private Dictionary<String, Object> _parameters;

        protected static String ParamKeyTransactionId = "TransactionId";
        protected static String ParamKeyCommunicationProtocol = "CommunicationProtocol";

        protected TransactionBase(Dictionary<String, Object> parameters)
        {
            // A fresh dictionary holds only the two validated entries, so later SetParameter calls
            // never change the caller's dictionary. Other entries are not taken over here.
            _parameters = new Dictionary<String, Object>();
            String key = CommunicationParameter<String>.Get(parameters, ParamKeyTransactionId);
            CommunicationProtocol value = CommunicationParameter<CommunicationProtocol>.Get(parameters, ParamKeyCommunicationProtocol);
            _parameters[ParamKeyTransactionId] = key;
            _parameters[ParamKeyCommunicationProtocol] = value;
        }

        protected TransactionBase(String transactionId, CommunicationProtocol protocol)
        {
            _parameters = new Dictionary<String, Object>();
            _parameters[ParamKeyTransactionId] = transactionId;
            _parameters[ParamKeyCommunicationProtocol] = protocol;
        }

        /// <summary>
        /// Adds or replaces the entry with no type check, so the getters' casts rely on each key
        /// being set with its expected type.
        /// </summary>
        protected void SetParameter(String name, Object value)
        {
            _parameters[name] = value;
        }

        public String GetTransactionId()
        {
            return (String)_parameters[ParamKeyTransactionId];
        }

        public CommunicationProtocol GetCommunicationProtocol()
        {
            return (CommunicationProtocol)_parameters[ParamKeyCommunicationProtocol];
        }

        public bool HasParameter(String name)
        {
            return _parameters.ContainsKey(name);
        }

        /// <summary>
        /// Gives null for an absent name, so an optional key may be missing; HasParameter tells an
        /// absent name from a null value.
        /// </summary>
        public Object GetParameter(String name)
        {
            return _parameters.ContainsKey(name) ? _parameters[name] : null;
        }

        public IEnumerable<KeyValuePair<String, Object>> GetParameters()
        {
            return _parameters.AsEnumerable();
        }

        public Dictionary<String, Object>.KeyCollection GetParameterNames()
        {
            // Returns the dictionary's live key view, which also reflects entries set after the
            // call.
            return _parameters.Keys;
        }
    }

    public abstract class TransactionRequest : TransactionBase
    {
        protected TransactionRequest( String transactionId, CommunicationProtocol protocol ) : base(transactionId, protocol) {}
    }


    public abstract class TransactionResponse : TransactionBase
    {
        protected static String ParamKeyErrorInfo = "ErrorInfo";

        public TransactionResponse(Dictionary<String, Object> parameters) : base(parameters)
        {
            // ErrorInfo may be absent or null, but if it is present it must be a
            // CommunicationError or construction throws. The entry is set even when null, so
            // HasParameter for it is always true afterwards.
            CommunicationError error = CommunicationParameter<CommunicationError>.Get(parameters, ParamKeyErrorInfo, true);
            SetParameter(ParamKeyErrorInfo, error);

            // Copies every received entry, including the three already read, which are rewritten
            // with the same objects. Entries beyond those three are kept without validation.
            foreach (KeyValuePair<String, Object> pair in parameters)
            {
                SetParameter(pair.Key, pair.Value);
            }
        }

        protected TransactionResponse(String transactionId, CommunicationProtocol protocol, CommunicationError errorInfo) : base(transactionId, protocol)
        {
            SetParameter(ParamKeyErrorInfo, errorInfo);
        }

        public bool HasError()
        {
            // An explicit null ErrorInfo entry counts as no error, the same as a missing one.
            return GetParameter(ParamKeyErrorInfo) != null;
        }

        public CommunicationError GetErrorInfo()
        {
            return (CommunicationError)GetParameter(ParamKeyErrorInfo);
        }
    }
}
