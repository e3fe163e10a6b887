/*
 * Represents the response to an ISA100 write. It stores the operation, the app, object and
 * attribute ids, the sub index and the service error as keyed parameters of the base
 * TransactionResponse. The constructors write these keys and the Get methods read them back with
 * casts, so the type stored under each key must match the type its getter casts to. Cast builds a
 * typed response from a generic one by reading each key and then checking that the operation is
 * WRITE.
 */
using System;
using Fenvaza.DeviceModelServices.Managed;

namespace Fenvaza.DeviceModelServices.Managed.Communication
{
    public class Isa100WriteResponse : TransactionResponse
    {
        #region Public Static Methods

        /// <summary>
        /// All parameters are read from baseTransaction before the operation check, so any error
        /// raised while reading a parameter happens before that check.
        /// </summary>
        public static Isa100WriteResponse Cast(TransactionResponse baseTransaction)
        {
            String TransactionID = ParamKeyTransactionId;
            String transaction_id = CommunicationParameter<String>.Get(baseTransaction.GetParameter(TransactionID), TransactionID);

            String Operation = ParamKeyOperation;
            String operation = CommunicationParameter<String>.Get(baseTransaction.GetParameter(Operation), Operation);

            String AppID = ParamKeyAppID;
            UInt16 appId = CommunicationParameter<UInt16>.Get(baseTransaction.GetParameter(AppID), AppID);

            String ObjectID = ParamKeyObjectID;
            UInt16 objectId = CommunicationParameter<UInt16>.Get(baseTransaction.GetParameter(ObjectID), ObjectID);

            String AttributeID = ParamKeyAttributeID;
            UInt16 attributeId = CommunicationParameter<UInt16>.Get(baseTransaction.GetParameter(AttributeID), AttributeID);

            String SubIndex = ParamKeySubIndex;
            UInt16 subIndex = CommunicationParameter<UInt16>.Get(baseTransaction.GetParameter(SubIndex), SubIndex, true);

            String ServiceError = ParamKeyServiceError;
            int serviceError = CommunicationParameter<int>.Get(baseTransaction.GetParameter(ServiceError), ServiceError);

            String ErrorInfo = ParamKeyErrorInfo;
            CommunicationError errorInfo = CommunicationParameter<CommunicationError>.Get(baseTransaction.GetParameter(ErrorInfo), ErrorInfo, true);

            // String inequality is ordinal and case-sensitive, so "write" is rejected. The
            // ArgumentException names the key, the value found and the expected value.
            if (operation != "WRITE")
            {
                throw new ArgumentException(String.Format("Communication parameter '{0}' has invalid value '{1}' (expected '{2}')", Operation, operation, "WRITE"));
            }

            // Builds a new response instead of returning baseTransaction, so the result's
            // parameters are the ones this constructor sets.
            return new Isa100WriteResponse(transaction_id, appId, objectId, attributeId, subIndex, serviceError, errorInfo);
        }

        #endregion Public Static Methods

        #region Private Static Members
        /// <summary>
        /// Keys under which each value is stored. A constructor and a getter must use the same key
        /// for the value to be found.
        /// </summary>
        private static String ParamKeyOperation = "OPERATION";
        private static String ParamKeyAppID = "AppID";
        private static String ParamKeyObjectID = "ObjectID";
        private static String ParamKeyAttributeID = "AttributeID";
        private static String ParamKeySubIndex = "SUB_INDEX";
        private static String ParamKeyServiceError = "ServiceError";
        #endregion

        #region Public Constructors

        public Isa100WriteResponse(String transactionId, UInt16 appID, UInt16 objectID, UInt16 attributeID, UInt16 subIndex, int serviceError, CommunicationError errorInfo)
            : base(transactionId, CommunicationProtocol.ISA100, errorInfo)
        {
            // Operation is always stored as WRITE, the value that Cast requires.
            SetParameter(ParamKeyOperation, "WRITE");
            SetParameter(ParamKeyAppID, appID);
            SetParameter(ParamKeyObjectID, objectID);
            SetParameter(ParamKeyAttributeID, attributeID);
            SetParameter(ParamKeySubIndex, subIndex);
            SetParameter(ParamKeyServiceError, serviceError);
        }

        /// <summary>
        /// This overload takes no sub index and stores zero, which IsSubIndexValid reports as
        /// invalid.
        /// </summary>
        public Isa100WriteResponse(String transactionId, UInt16 appId, UInt16 objectId, UInt16 attributeId, int serviceError, CommunicationError errorInfo)
            : base(transactionId, CommunicationProtocol.ISA100, errorInfo)
        {
            SetParameter(ParamKeyOperation, "WRITE");
            SetParameter(ParamKeyAppID, appId);
            SetParameter(ParamKeyObjectID, objectId);
            SetParameter(ParamKeyAttributeID, attributeId);
            // The cast stores a UInt16 like the other ids, matching the (UInt16) casts in
            // GetSubIndex and IsSubIndexValid.
            SetParameter(ParamKeySubIndex, (UInt16)0);
            SetParameter(ParamKeyServiceError, serviceError);
        }
        #endregion Public Constructors

        #region Public Methods

        /// <summary>
        /// Gets the operation.
        /// </summary>
        public String GetOperation() { return (String)GetParameter(ParamKeyOperation); }

        /// <summary>
        /// Gets the app id.
        /// </summary>
        public UInt16 GetAppID() { return (UInt16)GetParameter(ParamKeyAppID); }

        /// <summary>
        /// Gets the object id.
        /// </summary>
        public UInt16 GetObjectID() { return (UInt16)GetParameter(ParamKeyObjectID); }

        /// <summary>
        /// Gets the attribute id.
        /// </summary>
        public UInt16 GetAttributeID() { return (UInt16)GetParameter(ParamKeyAttributeID); }

        /// <summary>
        /// Gets the sub index.
        /// </summary>
        public UInt16 GetSubIndex() { return (UInt16)GetParameter(ParamKeySubIndex); }
        /// <summary>
        /// Zero means no sub index. For example, a response built by the six-argument constructor
        /// stores 0 and returns false, while sub index 3 returns true.
        /// </summary>
        public bool IsSubIndexValid()
        {
            var subIndex = (UInt16)GetParameter(ParamKeySubIndex);
            return subIndex != 0;
        }

        /// <summary>
        /// Gets the service error.
        /// </summary>
        public int GetServiceError() { return (int)GetParameter(ParamKeyServiceError); }
        #endregion Public Methods
    }

}
