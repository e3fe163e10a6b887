using System;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

namespace Fenvaza.Ui.Web.Backend.JsonRpc.Messages
{
    /// <summary>
    /// Request whose "params" is a JSON array of positional arguments.
    /// </summary>
    public class PositionalParamsRequest : JsonRpcRequest
    {
        #region Public properties

        public JArray Parameters { get; }

        #endregion Public properties

        #region JsonRpcRequest members

        internal override T Accept<T>(IJsonRpcRequestVisitor<T> visitor)
        {
            return visitor.VisitPositionalParamsRequest(this);
        }

        protected override JContainer SerializeParameters()
        {
            // Returns the JArray given to the internal constructor; the public constructor does
            // not set it, so it is null there and "params" is left out.
            return Parameters;
        }

        #endregion JsonRpcRequest members

        #region Public constructors

        /// <summary>
        /// Stores the list only in the private field, which serialization does not read.
        /// </summary>
        public PositionalParamsRequest(MessageId id, string method, IReadOnlyList<object> parameters)
            : base(id, method)
        {
            _parameters = parameters;
        }

        #endregion Public constructors

        #region Internal constructors

        /// <summary>
        /// Used by deserialization and the factory with an already-built array, which must not be
        /// null.
        /// </summary>
        internal PositionalParamsRequest(MessageId id, string method, JArray parameters)
            : base(id, method)
        {
            Parameters = parameters ?? throw new ArgumentNullException(nameof(parameters));
        }
        IReadOnlyList<object> _parameters;
        #endregion Internal constructors
    }
}
