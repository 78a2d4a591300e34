/*
 * Declares the client side of end-to-end encrypted PIN handling, keyed mostly by a site and an
 * account number. Configuration calls (server URLs, trust and key stores, PIN policy, reload, ZPK)
 * return an int, while login, PIN change and initial PIN calls return string arrays. Several
 * public operations have private overloads that take an extra E2eeProcessor.PreAuth or
 * ChallengeTO. PreAuth is the value type of the shared l_dict_pa and the type popChallengeTO
 * returns.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Threading;
using System.Timers;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;

using lib.data;
using lib.exception;
using lib.info;
using lib.util;
using lib.interfaces;
using lib.util.client;
using lib.proxy;

using Timer = System.Timers.Timer;
using com.isprint.am.client;
using com.isprint.am;
using com.isprint.am.dto.bean;


namespace lib.service {
    public class E2eeClientService : IE2eeClientService, IService {
        /// <summary>
        /// Static, so it is created once when the type is initialised, and every E2eeClientService
        /// instance sees the same string-keyed PreAuth entries.
        /// </summary>
        private static Dictionary<string, E2eeProcessor.PreAuth> l_dict_pa = new Dictionary<string, E2eeProcessor.PreAuth>();
        /// <summary>
        /// Created in the constructor, so each instance gets its own QuasatixNotificationUtil,
        /// unlike the shared l_dict_pa.
        /// </summary>
        QuasatixNotificationUtil l_util;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public E2eeClientService() {
            this.l_util = new QuasatixNotificationUtil();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public void connectServerService() {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public int setE2eeConfig(string[] a_urls, string a_trustStorePath, string a_keyStorePath, string a_trustStorePassword, string a_keyStorePassword, string a_loginModuleId) { return 0; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public int registerFactory() { return 0; }
        /// <summary>
        /// Length limits, the consecutive-character limit and a_pinPolicySkipPinIndex are ints.
        /// Mandatory and forbidden characters come as char arrays, and forbidden words as a string
        /// array.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public int setPinPolicy(int a_pinPolicyMinLength, int a_pinPolicyMaxLength, int a_pinPolicyMaxConsecutiveChars, char[] a_pinPolicyMandatoryChars, char[] a_pinPolicyForbiddenChars, string[] a_pinPolicyForbiddenWords, int a_pinPolicySkipPinIndex) { return 0; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public int reloadConfig(string a_site) { return 0; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public int updateZPK() { return 0; }

        /// <summary>
        /// The public lookup returns a Hashtable. The private popChallengeTO, also keyed by account
        /// number, returns the PreAuth object itself, the same type l_dict_pa stores.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public Hashtable getChallengeTO(string a_account_no) { return null; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
private E2eeProcessor.PreAuth popChallengeTO(string a_account_no) { return null; }

        /// <summary>
        /// Only this three-argument form is reachable from outside. The four-argument overload that
        /// also takes a PreAuth is private.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public String VerifyPin(String a_site, String a_accountNumber, String a_RPIN) { return null; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
private String VerifyPin(String a_site, String a_accountNumber, String a_RPIN, E2eeProcessor.PreAuth a_preAuth) { return null; }
        /// <summary>
        /// ChangePinWithOldPin has three overloads. A call with four strings binds to this RPIN
        /// form, which returns a string, and a call with five strings binds to the plain-PIN form
        /// that returns a string array. The PreAuth form is private.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public String ChangePinWithOldPin(String a_site, String a_accountNumber, String a_RPIN, String a_confirmationRPIN) { return null; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
private String ChangePinWithOldPin(String a_site, String a_accountNumber, String a_RPIN, String a_confirmationRPIN, E2eeProcessor.PreAuth a_preAuth) { return null; }
        /// <summary>
        /// Private, returns an int rather than the string array of the public
        /// ChangePinWithoutOldPin, and takes a ChallengeTO instead of a PreAuth.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
private int ChangePinWithoutOldPin(String a_site, String a_accountNumber, String a_RPIN, String a_confirmationRPIN, ChallengeTO a_challenge_TO) { return 0; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public String[] Encryption(string a_pin, string a_newPin, string a_confirmPin, string a_publicKey, string a_serverRandom) { return null; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public String[] Login(String a_site, String a_accountNumber, String a_pin) { return null; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public String[] ChangePinWithOldPin(String a_site, String a_accountNumber, String a_pin, String a_newPin, String a_confirmPin) { return null; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public String[] ChangePinWithoutOldPin(String a_site, String a_accountNumber, String a_newPin, String a_confirmPin) { return null; }
        /// <summary>
        /// The two GenerateInitialPin overloads differ only by the a_send_sms bool, which the
        /// caller chooses.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public String[] GenerateInitialPin(String a_site, String a_accountNumber) { return null; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public String[] GenerateInitialPin(String a_site, String a_accountNumber, bool a_send_sms) { return null; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
private void updateForceChangePwd(String a_site, String a_policy_code,
            String l_client_acc_id, String a_force_change_pwd) {}
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
private DataTable createUserPwdInfo(String a_site, String a_policy_code, String a_user)  { return null; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
private DataTable getPasswordPolicy(String a_site, String a_policy) { return null; }
        /// <summary>
        /// setInitialPin names the account either by number or by its DataRow. Both forms carry the
        /// same initial flag, sequence and version.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
private void setInitialPin(String a_site, String a_policy_code, String a_accountNumber,
            bool a_is_initial_pin, String a_initial_pin_seq, String a_initial_pin_ver) {}
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
private void setInitialPin(String a_site, String a_policy_code, DataRow a_cacc_row,
            bool a_is_initial_pin, String a_initial_pin_seq, String a_initial_pin_ver) {}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
private String saveEncryptedPassword(String a_site, String a_accountNumber, String a_hsm_encrypt_pass, bool a_is_change_pwd)
        { return null; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public void setIpAddress(String a_site, String a_record_id, string a_ip) {}
    }
}
