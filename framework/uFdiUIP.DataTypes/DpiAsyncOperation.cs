namespace uFdiUIP.DataTypes
{
    using System;
    using System.Threading;

    /// <summary>
    /// An asynchronous data-access operation that is completed by the data source.
    /// </summary>
    public class DpiAsyncOperation : IAsyncResult
    {
        /// <summary>
        /// Callback called once the operation is complete.
        /// </summary>
        private readonly AsyncCallback _Callback;

        /// <summary>
        /// Set once the operation is complete.
        /// </summary>
        private readonly ManualResetEvent _CompletedEvent = new ManualResetEvent(false);

        /// <summary>
        /// Creates an operation.
        /// </summary>
        /// <param name="callback">callback called on completion, may be null</param>
        /// <param name="state">caller state</param>
        public DpiAsyncOperation(AsyncCallback callback, object state)
        {
            _Callback = callback;
            AsyncState = state;
        }

        /// <summary>
        /// Gets the caller state.
        /// </summary>
        public object AsyncState { get; }

        /// <summary>
        /// Gets the handle set on completion.
        /// </summary>
        public WaitHandle AsyncWaitHandle
        {
            get { return _CompletedEvent; }
        }

        /// <summary>
        /// Gets whether the operation completed on the caller's thread; completion always comes from the data source, so false.
        /// </summary>
        public bool CompletedSynchronously
        {
            get { return false; }
        }

        /// <summary>
        /// Gets whether the operation is complete.
        /// </summary>
        public bool IsCompleted { get; private set; }

        /// <summary>
        /// Gets the exception the operation ended with, if any.
        /// </summary>
        public Exception Exception { get; private set; }

        /// <summary>
        /// Completes an operation that gives no result.
        /// </summary>
        public void Complete()
        {
            SetCompleted();
        }

        /// <summary>
        /// Ends the operation with an exception.
        /// </summary>
        /// <param name="exception">the exception</param>
        public void HandleException(Exception exception)
        {
            Exception = exception;
            SetCompleted();
        }

        /// <summary>
        /// Marks the operation complete and calls the callback.
        /// </summary>
        protected void SetCompleted()
        {
            IsCompleted = true;
            _CompletedEvent.Set();
            _Callback?.Invoke(this);
        }
    }

    /// <summary>
    /// An asynchronous data-access operation with a result.
    /// </summary>
    /// <typeparam name="T">result type</typeparam>
    public class DpiAsyncOperation<T> : DpiAsyncOperation
    {
        /// <summary>
        /// Creates an operation.
        /// </summary>
        /// <param name="callback">callback called on completion, may be null</param>
        /// <param name="state">caller state</param>
        public DpiAsyncOperation(AsyncCallback callback, object state) : base(callback, state)
        {
        }

        /// <summary>
        /// Gets the result.
        /// </summary>
        public T Result { get; private set; }

        /// <summary>
        /// Completes the operation with its result.
        /// </summary>
        /// <param name="result">the result</param>
        public void Complete(T result)
        {
            Result = result;
            SetCompleted();
        }
    }
}
