namespace uFdiUIP.Core
{
    using uFdiUIP.Core.Configuration;
    using uFdiUIP.Core.Log;
    using uFdiUIP.DataTypes;
    using uFdiUIP.DataTypes.Communication;

    /// <summary>
    /// A device command: packs the request of a configured transaction and unpacks its response.
    /// </summary>
    public interface ICommand
    {
        /// <summary>Prepares the command; false when it cannot be used.</summary>
        bool Initialize();

        /// <summary>Packs the read request of the transaction; null when there is nothing to send.</summary>
        byte[] Pack(IConfigurationElement transaction, DpiList<ReadSpecifier> readSpecifiers);

        /// <summary>Packs the write request of the transaction; null when there is nothing to send.</summary>
        byte[] Pack(IConfigurationElement transaction, DpiList<WriteSpecifier> writeSpecifiers);

        /// <summary>Unpacks the response into the response parameters.</summary>
        StatusCode Unpack(TransactionResponse response, out DpiList<Parameter> responseParameter, out string errorCode, out string errorInfo);
    }

    /// <summary>
    /// Base of the device commands, holding the request and response parameters of the last packed transaction.
    /// </summary>
    public abstract class Command : ICommand
    {
        /// <summary>Logger.</summary>
        protected ILogger _Log;

        /// <summary>Request parameters of the transaction being packed.</summary>
        protected DpiList<Parameter> _Requests;

        /// <summary>Response parameters the response is unpacked into.</summary>
        protected DpiList<Parameter> _Responses;

        /// <summary>
        /// Creates a command.
        /// </summary>
        /// <param name="logger">logger</param>
        protected Command(ILogger logger)
        {
            _Log = logger;
        }

        /// <summary>Prepares the command; false when it cannot be used.</summary>
        public abstract bool Initialize();

        /// <summary>Packs the read request of the transaction; this base has nothing to send.</summary>
        public virtual byte[] Pack(IConfigurationElement transaction, DpiList<ReadSpecifier> readSpecifiers)
        {
            return null;
        }

        /// <summary>Packs the write request of the transaction; this base has nothing to send.</summary>
        public virtual byte[] Pack(IConfigurationElement transaction, DpiList<WriteSpecifier> writeSpecifiers)
        {
            return null;
        }

        /// <summary>Unpacks the response into the response parameters.</summary>
        public abstract StatusCode Unpack(TransactionResponse response, out DpiList<Parameter> responseParameter, out string errorCode, out string errorInfo);
    }
}
