using System;

namespace uDTM.Common.JobManager
{
    /// <summary>
    /// Reports how far a job has come.
    /// </summary>
    public delegate void ProgressCallback(ProgressInfo progressInfo);

    /// <summary>
    /// Reports that a job was aborted.
    /// </summary>
    public delegate void AbortCallback();

    /// <summary>
    /// Reports an error of a job.
    /// </summary>
    public delegate void ErrorCallback(string message);

    /// <summary>
    /// The progress of a job in percent.
    /// </summary>
    public class ProgressInfo
    {
        /// <summary>
        /// Creates the progress for the given percentage.
        /// </summary>
        public ProgressInfo(short percentage)
        {
            Percentage = percentage;
        }

        /// <summary>
        /// The percentage done.
        /// </summary>
        public short Percentage { get; }
    }

    /// <summary>
    /// A piece of work a DTM runs through its job manager. Execute completes _AsyncResult with the
    /// job's result.
    /// </summary>
    public abstract class Job
    {
        /// <summary>
        /// The operation the job completes with its result.
        /// </summary>
        protected IAsyncResult _AsyncResult;

        /// <summary>
        /// The manager that runs the job.
        /// </summary>
        protected IJobManager _JobManager;

        /// <summary>
        /// Creates a job run by the given manager.
        /// </summary>
        protected Job(IJobManager jobManager)
        {
            _JobManager = jobManager;
        }

        /// <summary>
        /// Does the job's work and completes _AsyncResult.
        /// </summary>
        protected abstract void Execute();

        /// <summary>
        /// Runs the job for the given operation.
        /// </summary>
        internal void Run(AsyncOperation<object> asyncOperation)
        {
            _AsyncResult = asyncOperation;
            Execute();
        }
    }

    /// <summary>
    /// Runs the jobs of a DTM.
    /// </summary>
    public interface IJobManager
    {
        /// <summary>
        /// Starts the job; the callback runs when it has completed.
        /// </summary>
        IAsyncResult BeginJob(Job job, AsyncCallback callback, object asyncState);

        /// <summary>
        /// Waits for the job and returns its result.
        /// </summary>
        object EndJob(IAsyncResult asyncResult);
    }
}
