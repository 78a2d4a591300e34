/*
 * Contract of a service that connects to its server, answers a test call, lists IPOs given a size
 * and next cursor, reads one IPO's reference data, and enquires, adds and invalidates EIPO
 * subscription entries.
 */
using System;
using lib.info;

namespace lib.service
{
    public interface IFINIService
    {
        void connectServerService();
        string testRemote();
        EnquireIPOListResp enquireIPOList(String a_size, String a_nextCursor);
        EnquireIPOReferenceDataResp enquireIPOReferenceData(String a_ipoID);
        EnquireEIPOSubscriptionEntriesResp enquireEIPOSubscriptionEntries(EnquireEIPOSubscriptionEntriesReq a_req);
        AddEIPOSubscriptionEntriesResp addEIPOSubscriptionEntries(AddEIPOSubscriptionEntriesReq a_req);
        InvalidateEIPOSubscriptionEntriesResp invalidateEIPOSubscriptionEntries(InvalidateEIPOSubscriptionEntriesReq a_req);
    }
}
