/*
 * Inserts one PLSingleEntry at a time, updates a record from a PLUpdateEntry, and answers eight
 * queries over incoming, matched and unmatched records.
 */
using System.Data;
using System;
using lib.util;

namespace lib.service
{
    public interface IPLService
    {
        void connectServerService();
        void insertPLRecord(PLSingleEntry a_entry);
        void updatePLRecord(PLUpdateEntry a_entry);
        /// <summary>
        /// Each query takes system, cacc, exchange, product and a start-to-end DateTime range.
        /// These four return summary or detail rows as a DataTable.
        /// </summary>
        DataTable getPLIncomingRecordSummary(string a_system, string a_cacc, string a_exchange, string a_product, DateTime a_start, DateTime a_end);
        DataTable getPLIncomingRecordDetail(string a_system, string a_cacc, string a_exchange, string a_product, DateTime a_start, DateTime a_end);
        DataTable getPLMatchedRecordSummary(string a_system, string a_cacc, string a_exchange, string a_product, DateTime a_start, DateTime a_end);
        DataTable getPLMatchedRecordDetail(string a_system, string a_cacc, string a_exchange, string a_product, DateTime a_start, DateTime a_end);
        /// <summary>
        /// These four return typed unmatched and matched summary or detail objects for the same
        /// filter.
        /// </summary>
        PLUnmatchedSummary getPLUnmatchedSummary(string a_system, string a_cacc, string a_exchange, string a_product, System.DateTime a_start, System.DateTime a_end);
        PLUnmatchedDetail getPLUnmatchedDetail(string a_system, string a_cacc, string a_exchange, string a_product, System.DateTime a_start, System.DateTime a_end);
        PLMatchedSummary getPLMatchedSummary(string a_system, string a_cacc, string a_exchange, string a_product, System.DateTime a_start, System.DateTime a_end);
        PLMatchedDetail getPLMatchedDetail(string a_system, string a_cacc, string a_exchange, string a_product, System.DateTime a_start, System.DateTime a_end);
    }
}
