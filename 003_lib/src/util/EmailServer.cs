/*
 * Declares an email sender contract: container setup, native SMTP and connection pooling flags,
 * and a templated send with a data dictionary.
 */
using System;
using System.ComponentModel;
using lib.data;
using lib.security;
using System.Collections;

namespace lib.util
{
  public
  interface EmailServer
  {
    void setContainer(IContainer a_container);

    bool isNativeSMTP();
    bool isSupportConnectionPool();

    void sendEmail(String a_notifyCode, String a_lang, 
                   String a_fromAddr, String a_toAddr, String a_subject, 
                   String a_content, IDictionary a_data); 

  }
}
