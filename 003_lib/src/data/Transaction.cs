using System;

namespace lib.data
{
    /// <summary>
    /// Work a data engine executes as one transaction. stackTrace tells where it was made.
    /// </summary>
    [Serializable]
    public abstract class Transaction
    {
        public Exception stackTrace;

        protected Transaction()
        {
            stackTrace = new Exception("Transaction created at:" + Environment.NewLine + new System.Diagnostics.StackTrace(1));
        }
    }
}
