/*
 * The E2ee client contract. Its configuration, factory, policy, reload and key calls return int,
 * and its per-site, per-account login, verify, change and initial-PIN calls return strings. All of
 * them take plain strings or chars as arguments.
 */
using System.Collections;
using System;
using lib.util;

namespace lib.service
{
    public interface IE2eeClientService
    {
        void connectServerService();
        int setE2eeConfig(string[] a_urls, string a_trustStorePath, string a_keyStorePath, string a_trustStorePassword, string a_keyStorePassword, string a_loginModuleId);
        int registerFactory();
        int setPinPolicy(int a_pinPolicyMinLength, int a_pinPolicyMaxLength, int a_pinPolicyMaxConsecutiveChars, char[] a_pinPolicyMandatoryChars, char[] a_pinPolicyForbiddenChars, string[] a_pinPolicyForbiddenWords, int a_pinPolicySkipPinIndex);
        int reloadConfig(string a_site);
        int updateZPK();
        Hashtable getChallengeTO(string a_account_no);
        String VerifyPin(String a_site, String a_accountNumber, String a_RPIN);
        /// <summary>
        /// This overload takes four strings and returns one String. The other ChangePinWithOldPin
        /// overload takes five strings and returns a String[].
        /// </summary>
        String ChangePinWithOldPin(String a_site, String a_accountNumber, String a_RPIN, String a_confirmationRPIN);
        String[] Encryption(string a_pin, string a_newPin, string a_confirmPin, string a_publicKey, string a_serverRandom);
        String[] Login(String a_site, String a_accountNumber, String a_pin);
        String[] ChangePinWithOldPin(String a_site, String a_accountNumber, String a_pin, String a_newPin, String a_confirmPin);
        String[] ChangePinWithoutOldPin(String a_site, String a_accountNumber, String a_newPin, String a_confirmPin);
        String[] GenerateInitialPin(String a_site, String a_accountNumber);
        /// <summary>
        /// Same as the two-argument GenerateInitialPin, with an added flag for sending by SMS.
        /// </summary>
        String[] GenerateInitialPin(String a_site, String a_accountNumber, bool a_send_sms);
        void setIpAddress(String a_site, String a_record_id, string a_ip);
    }
}
