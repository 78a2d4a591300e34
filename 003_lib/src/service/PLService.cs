/*
 * Implements IPLService with PLService, whose insert and update operations take a PLSingleEntry
 * and a PLUpdateEntry, and whose queries filter by system, cacc, exchange, product and a DateTime
 * range. Every query returns null, every void operation has an empty body, and the class holds no
 * fields.
 */
using System;
using System.Runtime.CompilerServices;
using lib.info;
using lib.remote;
using lib.data;
using lib.util;
using System.Data;

namespace lib.service
{
    public class PLService : IPLService, IService
    {

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void connectServerService()
        {
        }

        /// <summary>
        /// Virtual, as are all members below while connectServerService is not, so a subclass can
        /// override each PL operation but inherits connectServerService unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void insertPLRecord(PLSingleEntry a_entry)
        {
        }

        /// <summary>
        /// Updates go through PLUpdateEntry, a type separate from the PLSingleEntry used for
        /// inserts; the body is empty.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void updatePLRecord(PLUpdateEntry a_entry)
        {
        }

        /// <summary>
        /// Four DataTable queries share one parameter list, and each returns null here regardless
        /// of its arguments.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual DataTable getPLIncomingRecordSummary(string a_system, string a_cacc, string a_exchange, string a_product, DateTime a_start, DateTime a_end)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual DataTable getPLIncomingRecordDetail(string a_system, string a_cacc, string a_exchange, string a_product, DateTime a_start, DateTime a_end)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual DataTable getPLMatchedRecordSummary(string a_system, string a_cacc, string a_exchange, string a_product, DateTime a_start, DateTime a_end)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual DataTable getPLMatchedRecordDetail(string a_system, string a_cacc, string a_exchange, string a_product, DateTime a_start, DateTime a_end)
        {
            return null;
        }

        /// <summary>
        /// The last four queries return typed PL summary and detail objects instead of a DataTable,
        /// and each of them also returns null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual PLUnmatchedSummary getPLUnmatchedSummary(string a_system, string a_cacc, string a_exchange, string a_product, System.DateTime a_start, System.DateTime a_end)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual PLUnmatchedDetail getPLUnmatchedDetail(string a_system, string a_cacc, string a_exchange, string a_product, System.DateTime a_start, System.DateTime a_end)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual PLMatchedSummary getPLMatchedSummary(string a_system, string a_cacc, string a_exchange, string a_product, System.DateTime a_start, System.DateTime a_end)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual PLMatchedDetail getPLMatchedDetail(string a_system, string a_cacc, string a_exchange, string a_product, System.DateTime a_start, System.DateTime a_end)
        {
            return null;
        }
    }
}
