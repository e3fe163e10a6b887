using System;
using System.Threading;

namespace uDTM.Common
{
    /// <summary>
    /// An asynchronous operation that the code completes itself: it signals its wait handle and
    /// calls the callback once, either with a result or with an exception.
    /// </summary>
    public class AsyncOperation : IAsyncResult
    {
        private readonly AsyncCallback _Callback;
        private readonly ManualResetEvent _WaitHandle = new ManualResetEvent(false);
        private int _Completed;

        /// <summary>
        /// Creates an operation that calls <paramref name="callback"/> when it completes.
        /// </summary>
        public AsyncOperation(AsyncCallback callback, object asyncState)
        {
            _Callback = callback;
            AsyncState = asyncState;
        }

        /// <summary>The state given by the caller.</summary>
        public object AsyncState { get; }

        /// <summary>Signalled when the operation completes.</summary>
        public WaitHandle AsyncWaitHandle
        {
            get { return _WaitHandle; }
        }

        /// <summary>The operation never completes within the call that starts it.</summary>
        public bool CompletedSynchronously
        {
            get { return false; }
        }

        /// <summary>True once the operation has completed.</summary>
        public bool IsCompleted
        {
            get { return _Completed != 0; }
        }

        /// <summary>The exception the operation ended with, if any.</summary>
        public Exception Exception { get; private set; }

        /// <summary>True when a cancel was requested for the operation.</summary>
        public bool IsCancellationRequested { get; set; }

        /// <summary>
        /// Completes the operation without a result.
        /// </summary>
        public void Complete()
        {
            Finish();
        }

        /// <summary>
        /// Completes the operation with the exception that ended it.
        /// </summary>
        public void HandleException(Exception exception)
        {
            Exception = exception;
            Finish();
        }

        /// <summary>
        /// Throws <see cref="OperationCanceledException"/> when a cancel was requested.
        /// </summary>
        public void ThrowIfCancellationRequested()
        {
            if (IsCancellationRequested)
            {
                throw new OperationCanceledException();
            }
        }

        /// <summary>
        /// Marks the operation completed once, signals the wait handle and calls the callback.
        /// </summary>
        protected void Finish()
        {
            if (Interlocked.Exchange(ref _Completed, 1) != 0)
            {
                return;
            }
            _WaitHandle.Set();
            _Callback?.Invoke(this);
        }
    }

    /// <summary>
    /// An asynchronous operation with a result.
    /// </summary>
    public class AsyncOperation<T> : AsyncOperation
    {
        /// <summary>
        /// Creates an operation that calls <paramref name="callback"/> when it completes.
        /// </summary>
        public AsyncOperation(AsyncCallback callback, object asyncState)
            : base(callback, asyncState)
        {
        }

        /// <summary>The result the operation completed with.</summary>
        public T Result { get; private set; }

        /// <summary>
        /// Completes the operation with its result.
        /// </summary>
        public void Complete(T result)
        {
            Result = result;
            Finish();
        }
    }
}
