namespace uFdiUIP.Core.DataAccess
{
    using uFdiUIP.DataTypes;

    /// <summary>
    /// A batch read request handed to a data source; the data source completes the async operation with the results.
    /// </summary>
    public class DPIReadRequest
    {
        /// <summary>
        /// Creates a read request.
        /// </summary>
        /// <param name="readSpecifiers">variables to read</param>
        /// <param name="context">context of the request</param>
        /// <param name="state">caller state</param>
        /// <param name="asyncResult">operation completed with the results</param>
        public DPIReadRequest(DpiList<ReadSpecifier> readSpecifiers, OperationContext context, object state, DpiAsyncOperation asyncResult)
        {
            ReadSpecifiers = readSpecifiers;
            Context = context;
            State = state;
            AsyncResult = asyncResult;
        }

        /// <summary>Gets the variables to read.</summary>
        public DpiList<ReadSpecifier> ReadSpecifiers { get; }

        /// <summary>Gets the context of the request.</summary>
        public OperationContext Context { get; }

        /// <summary>Gets the caller state.</summary>
        public object State { get; }

        /// <summary>Gets the operation completed with the results.</summary>
        public DpiAsyncOperation AsyncResult { get; }
    }

    /// <summary>
    /// A batch write request handed to a data source; the data source completes the async operation with the results.
    /// </summary>
    public class DPIWriteRequest
    {
        /// <summary>
        /// Creates a write request.
        /// </summary>
        /// <param name="writeSpecifiers">variables and values to write</param>
        /// <param name="context">context of the request</param>
        /// <param name="state">caller state</param>
        /// <param name="asyncResult">operation completed with the results</param>
        public DPIWriteRequest(DpiList<WriteSpecifier> writeSpecifiers, OperationContext context, object state, DpiAsyncOperation asyncResult)
        {
            WriteSpecifiers = writeSpecifiers;
            Context = context;
            State = state;
            AsyncResult = asyncResult;
        }

        /// <summary>Gets the variables and values to write.</summary>
        public DpiList<WriteSpecifier> WriteSpecifiers { get; }

        /// <summary>Gets the context of the request.</summary>
        public OperationContext Context { get; }

        /// <summary>Gets the caller state.</summary>
        public object State { get; }

        /// <summary>Gets the operation completed with the results.</summary>
        public DpiAsyncOperation AsyncResult { get; }
    }
}
