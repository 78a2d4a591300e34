/*
 * Sends one Email or an IList of them. An attachment server path can optionally be given. The
 * widest overloads also take an SMTP server and a single string holding both user and password.
 */
using System.Collections.Generic;
using System.Collections;
using System;
using lib.info;
using lib.util;

namespace lib.service
{
    public interface IEmailService
    {
        void connectServerService();
        void sendEmails(IList a_list);
        void sendEmails(IList a_list,String a_attach_server_path);
        void sendEmail(lib.info.Email a_email);
        void sendEmail(lib.info.Email a_email,String a_attach_server_path);
        void sendEmails(String a_smtp_server, String a_smtp_user_and_pwd, IList a_list, String a_attach_server_path);
        void sendEmail(String a_smtp_server, String a_smtp_user_and_pwd, lib.info.Email a_email, String a_attach_server_path);
    }
}
