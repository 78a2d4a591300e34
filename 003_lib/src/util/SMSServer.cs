/*
 * Declares an SMS sender contract that is started per site and later stopped, returns a string per
 * send, and maps phone numbers and vendor references.
 */
using System;
using lib.data;
using lib.security;

namespace lib.util
{
  public
  interface SMSServer
  {

    string sendSMS(String a_mobile, String a_msg, String a_lang);

    string sendSMS(String a_mobile, String a_msg, String a_lang, string a_code, string a_ref, string a_params, bool a_resend);

    void start(String a_site);
    void stop();

    String getSMSID();
    String getVendorCode();

    String getRawPhoneNumber(String a_phone);

    String decodeVendorRef(String a_return);
  }
}
