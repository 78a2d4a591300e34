/*
 * Implements IFINIService for IPO listings, IPO reference data and e-IPO subscription entries,
 * with the same operations as FINIServiceProxyImpl. Each query method returns null, and the
 * constructor and helper methods have empty bodies.
 */
using System;
using lib.service;
using lib.info;

namespace lib.proxy {
  public class FINIServiceBridgeImpl : IFINIService {
    private IFINIService host;

    public FINIServiceBridgeImpl(object a_host) {
    }

    private void debugOut(object a_msg, params object[] a_param) {
    }

    /// <summary>Connect server service</summary>
    public void connectServerService() {
    }

    public virtual string testRemote() {
      return null;
    }

    /// <summary>
    /// Takes the page size and next cursor as strings without parsing them, and returns null
    /// whatever their values, including null or empty.
    /// </summary>
    public virtual EnquireIPOListResp enquireIPOList(String a_size, String a_nextCursor) {
      return null;
    }

    public virtual EnquireIPOReferenceDataResp enquireIPOReferenceData(String a_ipoID) {
      return null;
    }

    public virtual EnquireEIPOSubscriptionEntriesResp enquireEIPOSubscriptionEntries(EnquireEIPOSubscriptionEntriesReq a_req) {
      return null;
    }

    public virtual AddEIPOSubscriptionEntriesResp addEIPOSubscriptionEntries(AddEIPOSubscriptionEntriesReq a_req) {
      return null;
    }

    public virtual InvalidateEIPOSubscriptionEntriesResp invalidateEIPOSubscriptionEntries(InvalidateEIPOSubscriptionEntriesReq a_req) {
      return null;
    }
  }
}
