using System;

namespace Fenvaza.DeviceModelServices.Managed.Errors
{
    /// <summary>
    /// Defines an invalid subscription id passed with an API
    /// <br/> e.g. unsubscribe for parameters supplied with invalid subscriptionId.
    /// </summary>
    public class InvalidSubscriptionIdError : Error
    {
        /// <summary>
        /// The rejected id is kept so that callers can tell which of several ids caused the
        /// failure.
        /// </summary>
        private SubscriptionId _subscriptionId;

        /// <summary>
        /// Sets the status code to bad_subscriptionId_invalid
        /// </summary>
        /// <param name="subscriptionId">Subscription Id</param>
        public InvalidSubscriptionIdError(SubscriptionId subscriptionId)
            : base("Invalid subscription id", StatusCode.Bad_SubscriptionIdInvalid)
        {
            _subscriptionId = subscriptionId;

        }

        /// <summary>
        /// Retrieves the subscription ID which caused the error
        /// </summary>
        public SubscriptionId SubscriptionId
        {
            get { return _subscriptionId; }
        }
    }

    /// <summary>
    /// Defines an invalid node path error
    /// <br/> e.g.Subscribe for layouts supplied with invalid node path
    /// </summary>
    public class InvalidNodePathError : Error
    {
        /// <summary>
        /// The rejected path is kept so that callers can tell which path caused the failure.
        /// </summary>
        private String _nodePath;

        /// <summary>
        /// Sets the status code to bad_node_invalid
        /// </summary>
        /// <param name="nodePath">Node path</param>
        public InvalidNodePathError(String nodePath)
            : base("Invalid node path", StatusCode.Bad_NodeInvalid)
        {
            _nodePath = nodePath;
        }

        /// <summary>
        /// Retrieves the invalid node Path
        /// </summary>
        public string NodePath
        {
            get { return _nodePath; }
        }
    }

    /// <summary>
    /// Carries the fixed status Bad_MaxAgeInvalid with a fixed message and takes no arguments.
    /// </summary>
    public class InvalidMaxAgeError : Error
    {
        public InvalidMaxAgeError()
            : base("Invalid MaxAge value", StatusCode.Bad_MaxAgeInvalid)
        {

        }
    }

    /// <summary>
    /// Defines an error due to an invalid attribute
    /// </summary>
    public class InvalidAttributeError : Error
    {
        public InvalidAttributeError()
            : base("Invalid attribute", StatusCode.Bad_AttributeInvalid)
        {
        }
    }

    /// <summary>
    /// Defines an unknown Edit Context error
    /// </summary>
    public class UnknownEditContextError : Error
    {
        /// <summary>
        /// Unlike the other errors here, the caller chooses the status code, so this one type can
        /// report several different statuses.
        /// </summary>
        public UnknownEditContextError(String message, StatusCode statusCode)
            : base(message, statusCode)
        {
        }

    }
}
