/*
 * Defines SecurityService, the ISecurityService implementation, and the session, one-time-password
 * and configuration state it holds. The six static dictionaries are shared by every instance in
 * the process. pendingLoginSessions, the id generator, the policy and trade-link service
 * references, the Random and the SSO endpoint fields belong to each instance. getUserRemarks is
 * the only method body with logic: it queries the current client's database engine for the
 * logged-on user's rows and folds them into a key-to-value Hashtable. Every other method and
 * constructor has an empty body or returns a fixed null, true or zero. Each of them carries
 * NoInlining, so it keeps its own frame in stack traces; getUserRemarks has no such attribute and
 * may be inlined.
 */
using System;
using System.Collections;
using System.Data;
using System.Runtime.CompilerServices;

using lib.info;
using lib.remote;
using lib.service;

namespace lib.security
{
	/// <summary>
	/// Creating a new SecurityService does not reset the static tables or the static two-factor
	/// manager, so state seen by one instance is seen by all.
	/// </summary>
	public class SecurityService : ISecurityService
	{
		/// <summary>
		/// A public nested type, named outside as SecurityService.DateTimeIDGuidInfo. It holds no
		/// reference to an outer SecurityService, because C# nested classes are not bound to an
		/// enclosing instance.
		/// </summary>
		public class DateTimeIDGuidInfo
		{
			/// <summary>
			/// Starts as an empty string rather than null, so concatenating it into an id never
			/// produces a null reference.
			/// </summary>
			string            header          = "";
			/// <summary>
			/// Starts at zero and has no upper guard. An int counter that is incremented past
			/// int.MaxValue wraps to a negative value in an unchecked context.
			/// </summary>
			int               nextId          = 0;
			/// <summary>
			/// Left null by its initializer, so anything that draws numbers from it must assign it
			/// first or it throws NullReferenceException.
			/// </summary>
			Random            randomNumber    = null;
			/// <summary>
			/// Has no initializer, so it is null unless a constructor assigns it.
			/// </summary>
			string            dateTimeFormat;

			/// <summary>
			/// The parameterless constructor assigns nothing, so dateTimeFormat keeps its default
			/// of null.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			public DateTimeIDGuidInfo() { }
			[MethodImpl(MethodImplOptions.NoInlining)]
			public DateTimeIDGuidInfo(string a_datetime_format) { }
			/// <summary>
			/// Callers receive a string reference that, as the body stands, is null, so a caller
			/// that formats or compares the result must handle null.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			public string nextGuid() { return null; }
		}
		/// <summary>
		/// Serializable lets formatters and remoting copy a token across a process or domain
		/// boundary. Every instance field type must also be serializable; adding a field of a
		/// non-serializable type makes serialization fail at run time with SerializationException.
		/// </summary>
		[Serializable]
		public class LoginToken
		{
			/// <summary>
			/// Public and initialised to an empty string, so a freshly built token serializes with
			/// an empty header rather than null.
			/// </summary>
			public string header = "";
			/// <summary>
			/// The session argument is not kept in any LoginToken field, so serializing a token
			/// carries only header and nothing from the session.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			public LoginToken(string a_header, SecuritySession a_session)
			{
			}
		}

		/// <summary>
		/// Has no initializer, so it stays null until assigned.
		/// </summary>
		private DateTimeIDGuidInfo registerIdGenerator;

		/// <summary>
		/// Per instance and not wrapped by Hashtable.Synchronized. Hashtable permits many readers
		/// alongside one writer, so two threads writing through the same SecurityService need their
		/// own lock.
		/// </summary>
		private IDictionary pendingLoginSessions = new Hashtable();

		/// <summary>
		/// The static session tables are wrapped by Hashtable.Synchronized. That makes single Add,
		/// Remove and indexer calls thread-safe, but enumeration is not. Code that iterates one of
		/// them, for example to build a table of every session, must lock its SyncRoot for the
		/// whole loop or risk InvalidOperationException when another thread changes it.
		/// </summary>
		private static IDictionary                    loginSessions                   = Hashtable.Synchronized(new Hashtable());
		private static IDictionary                    stationSessions                 = Hashtable.Synchronized(new Hashtable());
		private static IDictionary                    userSessions                    = Hashtable.Synchronized(new Hashtable());
		/// <summary>
		/// Static like its neighbours but a plain Hashtable. The one-writer rule therefore applies
		/// across every instance in the process, not just within one SecurityService.
		/// </summary>
		private static IDictionary                    _clientSessionDict              = new Hashtable();
		/// <summary>
		/// These two one-time-password tables are static and synchronized, with the same SyncRoot
		/// rule for enumeration as the session tables. They therefore outlive any single instance.
		/// </summary>
		private static IDictionary                    caccOTPs                        = Hashtable.Synchronized(new Hashtable());
		private static IDictionary                    userOTPs                        = Hashtable.Synchronized(new Hashtable());

		/// <summary>
		/// Both collaborators start null. Any code that dereferences them before they are assigned
		/// throws NullReferenceException.
		/// </summary>
		private PasswordPolicyService                 policyService                   = null;
		private TradeLinkService                      tradeLinkService                = null;
		/// <summary>
		/// Per instance and true by default. Turning it off on one instance leaves other instances
		/// unchanged, even though they share the static session tables.
		/// </summary>
		bool                                          checkSecuritySession            = true;

		/// <summary>
		/// Computed once, during static initialisation, by Int32.ToString with the culture current
		/// at that moment. It is static but not readonly, so an assignment anywhere changes it for
		/// every instance.
		/// </summary>
		static string EncryptKeySuffix = 65.ToString();

		/// <summary>
		/// Static, so one manager value is shared by all instances and by the static
		/// getEncryptionKeyFromRemoteServer. It is null until assigned.
		/// </summary>
		static ITwoFactorManager twoFactorManager = null;
		/// <summary>
		/// Each instance has its own Random. System.Random is not thread-safe, so concurrent use
		/// through one SecurityService must be serialized.
		/// </summary>
		Random random = new Random();
		/// <summary>
		/// Defaults to null. ssoRemotingPort defaults to 0, which is not a usable TCP port, until
		/// both are assigned.
		/// </summary>
		string ssoRemotingIP;
		int ssoRemotingPort;

		/// <summary>
		/// Instance field initializers run before this body, so random and pendingLoginSessions
		/// already exist here. The static tables were built once, before the type's first use.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public SecurityService()
		{
		}

		/// <summary>
		/// Private, so it can run only from inside this class.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		void init()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public IDictionary getClientCustomization()
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void setSecurityCheckingEnabled(bool a_enabled)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public DataTable getAllLoginSessions()
		{
			return null;
		}

		/// <summary>
		/// Takes no arguments, so any state it restores can come only from fields or static tables.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void restoreOldSessions()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void removeLoginSession(string a_site, string a_session_id)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void checkSingleSignOn(SecuritySession a_sess)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void setLoginSession(SecuritySession a_sess)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void setLoginSession(SecuritySession a_sess, bool a_check_single_signon)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void registerLoginSession(SecuritySession a_sess)
		{
		}

		/// <summary>
		/// Sessions are looked up by the pair of site and session id. The same session id under two
		/// sites is a different argument pair.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public SecuritySession getLoginSession(string a_site, string a_session_id)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void checkValidSession(ClientSecuritySession a_sess)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public AppVersion getVersionInfo(string a_site)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string getLoginStatus(string a_lang, string a_policy_code, string a_user)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string getLoginStatus(string a_lang, string a_cacc)
		{
			return null;
		}

		/// <summary>
		/// Static, so it can read only static members such as EncryptKeySuffix, twoFactorManager
		/// and the static tables, never policyService or random.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static byte[] getEncryptionKeyFromRemoteServer()
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public byte[] getEncryptionKey(string a_token, string a_encrypt_key)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public SecurityServiceBeforeLoginInfo getLoginInfo(string a_site, string a_workstation, string a_user, string a_lang)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public SecurityServiceLoginInfo SSOGetLoginInfo(string a_site, string a_pwd_policy, string a_user)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public SecurityServiceBeforeLoginInfo getLoginInfo(string a_site, string a_workstation, string a_user, string a_lang, byte[] a_encrypted_originating_ip)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void logLoginFailureBeforeLogin(string a_site, string a_workstation, string a_user, string a_lang, string error)
		{
		}

		/// <summary>
		/// Private helper taking only the site, so any id it builds is scoped by site and instance
		/// state alone.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		string createSecuritySessionId(string a_site)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public DataSet checkValidStation(string a_site, string a_workstation, string a_ip)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public DataSet checkValidStationAndUser(string a_site, string a_workstation, string a_ip, string a_user)
		{
			return null;
		}

		/// <summary>
		/// Private. Reading and writing the session id through this pair and setSecuritySessionId
		/// keeps access to that value on a SecurityServiceBeforeLoginInfo in one place within this
		/// class.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		string getSecuritySessionId(SecurityServiceBeforeLoginInfo a_login_info)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		void setSecuritySessionId(SecurityServiceBeforeLoginInfo a_login_info, string a_session_id)
		{
		}

		/// <summary>
		/// Takes a key and an encrypted byte array and yields a string, which matches the encrypted
		/// originating IP parameters on getLoginInfo and login.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		string getDecryptedIP(byte[] a_key, byte[] a_encrypted_ip)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string SSOGetEncryptedPassword(string a_site, string a_pwd_policy, string a_user)
		{
			return null;
		}

		/// <summary>
		/// Returns raw bytes rather than a session object, so callers decode the result themselves.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public byte[] login(SecurityServiceBeforeLoginInfo a_login_info, string a_validation_token, byte[] a_encrypted_originating_ip)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		void checkIPAlert(SecuritySession a_sess, SecurityServiceBeforeLoginInfo a_login_info, string a_policy)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool IsSingleSignOnRequest(SecuritySession a_sess, string a_pwd_policy, string a_user)
		{
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool IsSingleSignOnRequest(string a_site_id, string a_pwd_policy, string a_user, string a_user_cacc, string a_license_type, string a_station)
		{
			return true;
		}

		/// <summary>
		/// Takes the same login info object as login plus a token string, and also returns bytes.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public byte[] TwoFactorAuthentication(SecurityServiceBeforeLoginInfo a_login_info, string a_two_factor_token)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void checkLocationAlert(string a_site, string a_policy_code, string a_user, string a_ip_location, string a_ip, SecuritySession a_sess)
		{
		}

		/// <summary>
		/// The success and failure log methods share their first four parameters. logLoginFailure
		/// adds an error string.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public string logLoginSuccess(string a_site, string a_policy, string a_remark, SecuritySession a_sess)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string logLoginFailure(string a_site, string a_policy, string a_remark, SecuritySession a_sess, string a_error)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		void sendWebLoginFailEmailNotification(string a_site, string a_cacc, string a_policy_code)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void logLogout(string a_site, string a_policy, string a_remark, SecuritySession a_sess)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void logLogout(string a_site, string a_policy, string a_remark, SecuritySession a_sess, string a_login_action)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void logout()
		{
		}

		/// <summary>
		/// Takes only a session id, with no site, unlike removeLoginSession, which needs both.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void forceLogout(string a_sess_id)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void removePasswordPolicyCache(string a_policy)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public DataTable getPasswordPolicy(string a_policy)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void resetPasswordStatus(string a_policy_code, string a_user)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string changePinWithOldPin(string a_policy_code, string a_user, string a_rpin, string a_confirm_rpin)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void setIpAddress(string a_site, string a_record_id, string a_ip_addess)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void setPassword(string a_policy_code, string a_user, string a_pw)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void setPassword(string a_policy_code, string a_user, string a_pw, string a_ip)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void changePasswordNotification(string a_site, string a_user, string a_policy_code)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void setInternetPassword(string a_user, string a_pw, string a_ip)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void setSecondPassword(string a_policy_code, string a_user, string a_second_pw)
		{
		}

		/// <summary>
		/// Both setSecondPassword forms take only strings: a policy code, user and password, or an
		/// account and password. The compiler picks by the number of arguments.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void setSecondPassword(string a_cacc, string a_second_pw)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void setUserSecondPassword(string a_user, string a_second_pw)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public SecurityServiceLoginInfo checkUserPassword(string a_policy_code, string a_user, string a_pw)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public SecurityServiceLoginInfo checkUserPasswordWithout2FA(string a_policy_code, string a_user, string a_pw)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public SecurityServiceLoginInfo checkUserPasswordWithout2FA(string a_policy_code, string a_user, string a_pw, bool a_validate_pwd_expire)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void checkTwoFactorToken(string a_cacc, string a_two_factor_token)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void checkUserTwoFactorToken(string a_user_code, string a_two_factor_token)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void checkUserTwoFactorToken(string a_policy_code, string a_user_code, string a_two_factor_token)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void checkUserTwoFactorToken(string a_policy_code, string a_user_code, string a_two_factor_token, bool a_check_login)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public SecurityServiceLoginInfo checkUserPassword(string a_policy_code, string a_user, string a_pw, bool a_validate_pwd_expire)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		SecurityServiceLoginInfo checkUserPassword(string a_site, string a_policy_code, string a_user, string a_pw, bool a_validate_pwd_expire)
		{
			return null;
		}

		/// <summary>
		/// Takes only an account string and returns E2EEKeyInfo, so it needs no session.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public E2EEKeyInfo PreAuthentication(string a_cacc)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		DataTable GetUserByUserCode(string a_site, string a_user_code)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		DataTable GetUserByLoginID(string a_site, string a_user_login_id)
		{
			return null;
		}

		/// <summary>
		/// These software-token checks come in pairs where the second form adds a resend flag. The
		/// shorter form cannot request a resend.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public SecurityServiceTwoFactorInfo checkUserInfoForSWToken(string a_user, string a_password, string a_id_card_digits)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public SecurityServiceTwoFactorInfo checkUserInfoForSWToken(string a_user, string a_password, string a_id_card_digits, bool a_resend)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public SecurityServiceTwoFactorInfo genUserInfoForSWToken(string a_user, string a_notification_type, string a_notification_destination, string a_site_id)
		{
			return null;
		}

		/// <summary>
		/// The client variants add a leading lite-user flag before the user string, unlike the user
		/// variants above.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public SecurityServiceTwoFactorInfo checkClientInfoForSWToken(bool a_lite_user, string a_user, string a_password, string a_id_card_digits)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public SecurityServiceTwoFactorInfo checkClientInfoForSWToken(bool a_lite_user, string a_user, string a_password, string a_id_card_digits, bool a_resend)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public SecurityServiceTwoFactorInfo generateUserSWTokenOTP(string a_user)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public SecurityServiceTwoFactorInfo generateUserSWTokenOTP(string a_user, bool a_resend)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public SecurityServiceTwoFactorInfo generateSWTokenOTP(bool a_lite_user, string a_user)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public SecurityServiceTwoFactorInfo generateSWTokenOTP(bool a_lite_user, string a_user, bool a_resend)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void checkUserTemporaryOTP(string a_user, string a_random_code, string a_otp)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void checkTemporaryOTP(bool a_lite_user, string a_user, string a_random_code, string a_otp)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string generateUserSWTokenKey(string a_user_code, string a_otp)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string generateSWTokenKey(bool a_lite_user, string a_user, string a_otp)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string retryUserSWTokenRegistration(string a_site, string a_user_code, DateTime a_expiry_date, string a_uuid, string a_device_id)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string retrySWTokenRegistration(bool a_lite_user, string a_site, string a_user, DateTime a_expiry_date, string a_uuid, string a_device_id)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string checkUserSWTokenRegistration(string a_site, string a_user_code, DateTime a_expiry_date, string a_uuid, string a_device_id)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string checkSWTokenRegistration(bool a_lite_user, string a_site, string a_user, DateTime a_expiry_date, string a_uuid, string a_device_id)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string getCaccByLiteUser(bool a_lite_user, string a_site, string a_user)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public SecurityServiceTwoFactorInfo checkClientInfo(string a_cacc, string a_name_lang, string a_client_name, string a_mobile)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void checkClientInfoWithout2FA(string a_cacc, string a_name_lang, string a_client_name, string a_mobile)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void userActiviation(string a_site, string a_policy_code, string a_user, string a_client_identify_number)
		{
		}

		/// <summary>
		/// Adds an activation status, remark and a log flag to userActiviation's arguments.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void setUserActiviation(string a_site, string a_policy_code, string a_user, string a_require_activation_status, string remark, bool a_log_login)
		{
		}

		/// <summary>
		/// Private and site-scoped, returning a DataTable rather than a bool, so the caller decides
		/// what an empty table means.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		DataTable checkValidUser(string a_site, string a_user)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void connectServerService()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public System.Data.DataTable getAllFunction(string a_lang)
		{
			return null;
		}

		/// <summary>
		/// With params, a call passing no extra arguments receives an empty array, not null. An
		/// explicit null argument arrives as a null array.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		void debugOut(object a_msg, params object[] a_param)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public System.Data.DataTable getUserAccessFunction(string a_lang)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public PasswordInfo getPasswordInfo(string a_policy_code, string a_user)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public PasswordInfo getPasswordInfo(string a_cacc)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void setPasswordInfo(string a_policy_code, string a_user, PasswordInfo a_info)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void setPasswordInfo(string a_cacc, PasswordInfo a_info)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void validatePassword(string a_policy_code, string a_user, string a_pw)
		{
		}

		/// <summary>
		/// The logged-on user's remarks, key to value, read through the client's engine.
		/// </summary>
		public System.Collections.IDictionary getUserRemarks()
		{
			// The query named below receives its inputs through this parameter row.
			lib.data.ParameterRow _param = new lib.data.ParameterRow();
			// Binds the logged-on user from ClientInfo, so the result always reflects the current
			// client logon, not any user passed in.
			_param.addParameter("user_code", ClientInfo.CurrentLogonUser);
			// The result starts empty, so a query with no rows returns an empty Hashtable rather
			// than null.
			IDictionary _remarks = new Hashtable();
			// Each row writes through the indexer, which replaces rather than throws on a repeated
			// key. Rows (a,1) then (a,2) leave {a:2}. A database NULL arrives as DBNull.Value,
			// which Hashtable accepts as a key or a value.
			foreach (DataRow _row in ClientInfo.CurrentDBEngine.retrieveTable("SecurityService.GetUserRemarks", _param).Rows)
				_remarks[_row["remark_key"]] = _row["remark_value"];
			// Hashtable keeps no insertion order, so callers must not rely on row order when
			// enumerating.
			return _remarks;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string generatePassword(string a_policy, string a_user)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string generatePassword(string a_cacc)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string generatePassword(string a_policy, string a_user, string a_ip)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string generateSecondPassword(string a_policy_code, string a_user)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string generateSecondPassword(string a_acc)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string getPasswordExclusion()
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public RemoteInfo getConnectionInfo(string a_site)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public RemoteInfo getConnectionInfo(string a_site, string a_connect_mode)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void autoLockScreen(ClientSecuritySession a_sess)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void setTwoFactorManager(ITwoFactorManager a_manager)
		{
		}

		/// <summary>
		/// The two-factor info methods come in site, policy and user forms and in site and account
		/// forms. Each has a resend variant and a resend-with-device variant.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public SecurityServiceTwoFactorInfo getUserTwoFactorInfo(string a_site, string a_policy_code, string a_user)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public SecurityServiceTwoFactorInfo getUserTwoFactorInfoResend(string a_site, string a_policy_code, string a_user, bool a_resend)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public SecurityServiceTwoFactorInfo getUserTwoFactorInfoResendWithDevice(string a_site, string a_policy_code, string a_user, string a_device, bool a_resend)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public SecurityServiceTwoFactorInfo getUserTwoFactorInfo(string a_site, string a_cacc)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public SecurityServiceTwoFactorInfo getUserTwoFactorInfoResend(string a_site, string a_cacc, bool a_resend)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public SecurityServiceTwoFactorInfo getUserTwoFactorInfoResendWithDevice(string a_site, string a_cacc, string a_device, bool a_resend)
		{
			return null;
		}

		/// <summary>
		/// Two SetAuthMode overloads: one keyed by site, policy and user, and one by site and
		/// account.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetAuthMode(string a_site, string a_policy_code, string a_user, string a_mode)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetAuthMode(string a_site, string a_cacc, string a_mode)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool checkLoginIpDiscrepancy(string a_site, string user_code, string a_ip_address, bool isLoginPolicyInternet)
		{
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		bool sendCaccLoginIPListWarning(string a_site, string a_cacc_id, string a_ip_address, bool isLoginPolicyInternet)
		{
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		bool sendUserLoginIPListWarning(string a_site, string a_user_code, string a_ip_address, bool isLoginPolicyInternet)
		{
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public SecurityServiceTwoFactorInfo generateOTP(string a_user)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public SecurityServiceTwoFactorInfo generateOTP(string a_user, bool a_resend)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public SecurityServiceTwoFactorInfo generateUserOTP(string a_user)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public SecurityServiceTwoFactorInfo generateUserOTP(string a_user, bool a_resend)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool requireTradeLinkVerification(string a_user, string a_client_acc_id, string a_session_id, string a_site)
		{
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		void sendLoginNotification(string a_site, string a_cacc)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		void sendUserLoginNotification(string a_site, string a_user_code)
		{
		}

		/// <summary>
		/// Private and keyed by site, account and policy, returning a bool rather than a count.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		bool isExceedMaxFailureCount(string a_site, string a_cacc, string a_policy_code)
		{
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		void sendAccountSuspendNotification(string a_site, string a_cacc, string a_policy_code)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		string maskAccIdWithSpecifyFormat(string accId, string maskFormat)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int getPwdResetFailCount(string a_site, string a_policy, string a_user_code)
		{
			return 0;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int getPwdResetMaxFailCount(string a_policy)
		{
			return 0;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int increasePwdResetFailCount(string a_site, string a_policy, string a_user_code)
		{
			return 0;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void resetPwdResetFailCount(string a_site, string a_policy, string a_user_code)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int getTwoFactorPwdResetFailCount(string a_site, string a_policy, string a_user_code)
		{
			return 0;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int getTwoFactorPwdResetMaxFailCount(string a_policy)
		{
			return 0;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int increaseTwoFactorPwdResetFailCount(string a_site, string a_policy, string a_user_code)
		{
			return 0;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void resetTwoFactorPwdResetFailCount(string a_site, string a_policy, string a_user_code)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void logLoginRecord(string a_site, string a_policy_code, string a_user, string a_login_action, string a_ip, string a_remark, string a_channel)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string encryptTokenData(string data)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		string ISecurityService.maskAccIdWithSpecifyFormat(string accId, string maskFormat)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ResetPwdBufferTime(string l_site, string l_client_acc_code, string l_user_policy)
		{
		}

		/// <summary>
		/// The device methods are keyed by site, user and device id. getUserDevices returns a
		/// DataTable, so no match shows as zero rows.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DataTable getUserDevices( string a_site, string a_user, string a_device_id )
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void addUserDevice( string a_site, string a_user, string a_device_id, string a_device_name, string a_platform, string a_ip_address )
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void removeUserDevice( string a_site, string a_user, string a_device_id, string a_device_name )
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void loginUserDevice( string a_site, string a_user, string a_device_id, string a_ip_address, DateTime a_last_login )
		{
		}

		/// <summary>
		/// A method, distinct from the static _clientSessionDict field of a similar name.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public IDictionary clientSessionDict()
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void AddClientSessionDict(string a_client_acc_id, string a_session_id)
		{
		}
	}
}
