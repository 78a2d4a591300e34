/*
 * Implements IFINIService with the same operations as the bridge, and declares a service name and
 * a FINIServiceProxy reference. Every member has an empty body or returns null.
 */
using System;
using lib.service;
using lib.remote;
using lib.info;
using Newtonsoft.Json;

namespace lib.proxy {
  /// <summary>FINIServiceProxyImpl</summary>
  public class FINIServiceProxyImpl : IFINIService {
    private string serviceName;
    private FINIServiceProxy service;

    /// <summary>Constructor</summary>
    public FINIServiceProxyImpl(string a_name, object a_service) {
    }

    private void debugOut(object a_msg, params object[] a_param) {
    }

    public void connectServerService() {
    }

    /// <summary>
    /// Returns null rather than a string, so callers that print or compare the result must handle
    /// null.
    /// </summary>
    public string testRemote() {
      return null;
    }

    public EnquireIPOListResp enquireIPOList(String a_size, String a_nextCursor) {
      return null;
    }

    public EnquireIPOReferenceDataResp enquireIPOReferenceData(String a_ipoID) {
      return null;
    }

    public EnquireEIPOSubscriptionEntriesResp enquireEIPOSubscriptionEntries(EnquireEIPOSubscriptionEntriesReq a_req) {
      return null;
    }

    public AddEIPOSubscriptionEntriesResp addEIPOSubscriptionEntries(AddEIPOSubscriptionEntriesReq a_req) {
      return null;
    }

    /// <summary>
    /// Returns null whatever the request, including a null request.
    /// </summary>
    public InvalidateEIPOSubscriptionEntriesResp invalidateEIPOSubscriptionEntries(InvalidateEIPOSubscriptionEntriesReq a_req) {
      return null;
    }
  }
}
