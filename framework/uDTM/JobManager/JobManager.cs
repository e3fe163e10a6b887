using System;
using System.Collections.Concurrent;
using System.Threading;

namespace uDTM.Common.JobManager
{
    /// <summary>
    /// Runs jobs one after another on a worker thread of its own. A job that throws completes its
    /// operation with no result (null).
    /// </summary>
    public class JobManager : IJobManager, IDisposable
    {
        private BlockingCollection<Tuple<Job, AsyncOperation<object>>> _Jobs = new BlockingCollection<Tuple<Job, AsyncOperation<object>>>();
        private Thread _Worker;

        /// <summary>
        /// Starts the worker thread.
        /// </summary>
        public JobManager()
        {
            _Worker = new Thread(RunJobs) { IsBackground = true, Name = "JobManager" };
            _Worker.SetApartmentState(ApartmentState.STA);
            _Worker.Start();
        }

        /// <summary>
        /// Queues the job; the callback runs when it has completed.
        /// </summary>
        public IAsyncResult BeginJob(Job job, AsyncCallback callback, object asyncState)
        {
            AsyncOperation<object> asyncOperation = new AsyncOperation<object>(callback, asyncState);
            _Jobs.Add(Tuple.Create(job, asyncOperation));
            return asyncOperation;
        }

        /// <summary>
        /// Waits for the job and returns its result.
        /// </summary>
        public object EndJob(IAsyncResult asyncResult)
        {
            asyncResult.AsyncWaitHandle.WaitOne();
            return (asyncResult as AsyncOperation<object>).Result;
        }

        /// <summary>
        /// Stops taking jobs; the worker ends after the queued ones.
        /// </summary>
        public void Dispose()
        {
            _Jobs.CompleteAdding();
        }

        private void RunJobs()
        {
            foreach (Tuple<Job, AsyncOperation<object>> entry in _Jobs.GetConsumingEnumerable())
            {
                try
                {
                    entry.Item1.Run(entry.Item2);
                }
                catch (Exception)
                {
                    entry.Item2.Complete(null);
                }
            }
        }
    }
}
