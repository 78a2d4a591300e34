using System;
using System.Transactions;

namespace lib.util
{
    /// <summary>
    /// A transaction of the current thread: the statements run between beginTransaction and
    /// endTransaction are kept when commit was called, and undone otherwise.
    /// </summary>
    public class TransactionUtil
    {
        [ThreadStatic]
        private static TransactionScope scope;

        public static void beginTransaction()
        {
            scope = new TransactionScope();
        }

        public static void commit()
        {
            scope.Complete();
        }

        public static void rollback()
        {
            scope.Dispose();
            scope = null;
        }

        public static void endTransaction()
        {
            if (scope != null)
                scope.Dispose();
            scope = null;
        }
    }
}
