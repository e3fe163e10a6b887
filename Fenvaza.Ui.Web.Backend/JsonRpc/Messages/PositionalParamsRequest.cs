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
            // Returns the JArray set by either constructor; when it is null, "params" is left out.
            return Parameters;
        }

        #endregion JsonRpcRequest members

        #region Public constructors

        /// <summary>
        /// Stores the list in the private field and converts it to the array used by serialization.
        /// </summary>
        public PositionalParamsRequest(MessageId id, string method, IReadOnlyList<object> parameters)
            : base(id, method)
        {
            _parameters = parameters;
            Parameters = parameters == null ? null : JArray.FromObject(parameters);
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
