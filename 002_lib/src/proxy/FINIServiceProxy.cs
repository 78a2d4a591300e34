/*
 * Exposes byte-level entry points for the IPO and e-IPO operations. Every method takes a request
 * byte array and sets its out result to null, and setSecureServiceImpl overrides the
 * AbstractServiceImpl member with an empty body.
 */
using lib.remote;
using lib.info;

namespace lib.proxy {
  public class FINIServiceProxy : AbstractServiceImpl {
    private FINIServiceProxy service;

    private void debugOut(object a_msg, params object[] a_param) {
    }

    public override void setSecureServiceImpl(string a_service_name) {
    }

    /// <summary>
    /// Methods come in pairs: one with a hex-style name, then the named operation, both with the
    /// same numeric suffix.
    /// </summary>
    public virtual void a956a0438f1c206501365d32f10369094_0(byte[] a_data, out byte[] a_return_data) {
      a_return_data = null;
    }

    /// <summary>
    /// The suffix matches the parameter count of the same-named IFINIService method: testRemote
    /// takes none, enquireIPOList takes two, and the rest take one request.
    /// </summary>
    public virtual void testRemote_0(byte[] a_data, out byte[] a_return_data) {
      a_return_data = null;
    }

    public virtual void a9e5247d18ccfeea7da28ee4f92ad6649_2(byte[] a_data, out byte[] a_return_data) {
      a_return_data = null;
    }

    /// <summary>
    /// The input bytes are not read here or anywhere else in this class, so empty or null arrays
    /// give the same null output.
    /// </summary>
    public virtual void enquireIPOList_2(byte[] a_data, out byte[] a_return_data) {
      a_return_data = null;
    }

    public virtual void a599d4102d91c0c5e22cdbbe623df8932_1(byte[] a_data, out byte[] a_return_data) {
      a_return_data = null;
    }

    public virtual void enquireIPOReferenceData_1(byte[] a_data, out byte[] a_return_data) {
      a_return_data = null;
    }

    public virtual void a00816bf91ed374d472a1bc68911f5b52_1(byte[] a_data, out byte[] a_return_data) {
      a_return_data = null;
    }

    public virtual void enquireEIPOSubscriptionEntries_1(byte[] a_data, out byte[] a_return_data) {
      a_return_data = null;
    }

    public virtual void aecb5a36b14bb896c1f013a844341c34b_1(byte[] a_data, out byte[] a_return_data) {
      a_return_data = null;
    }

    public virtual void addEIPOSubscriptionEntries_1(byte[] a_data, out byte[] a_return_data) {
      a_return_data = null;
    }

    public virtual void a35fc86b33af92274643794364a611c31_1(byte[] a_data, out byte[] a_return_data) {
      a_return_data = null;
    }

    public virtual void invalidateEIPOSubscriptionEntries_1(byte[] a_data, out byte[] a_return_data) {
      a_return_data = null;
    }
  }
}
