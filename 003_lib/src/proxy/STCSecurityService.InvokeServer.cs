/*
 * Adapts a wrapped security service to a byte-level proxy interface. Each override takes a request
 * as a byte array, picks one method of the service held in the service field, and hands both to
 * the inherited invoke_0, which returns the reply bytes through __outdata. Control runs from the
 * caller into an override, through invoke_0, into the chosen service method, and back out as
 * bytes. No override reads or changes the data itself, and the only shared state is the service
 * reference that the constructor sets once. Override names do not describe their targets, so only
 * each body tells which service method it reaches, and several service methods are reached from
 * two overrides.
 */
using System;

namespace lib.proxy {
  /// <summary>
  /// Overrides the virtual or abstract byte-array members of SecurityServiceProxy and also
  /// implements ISecureService. Apart from the logging helper, the forwarding overrides are all of
  /// its behaviour.
  /// </summary>
  public class SecurityServiceImpl : SecurityServiceProxy, lib.service.ISecureService {
    /// <summary>
    /// The one piece of state that every override reads. Each forwarding call reads this field
    /// again. A method group built on a null reference throws NullReferenceException before
    /// invoke_0 is entered, so the field must be non-null before the first request.
    /// </summary>
    private lib.service.ISecurityService service;
    /// <summary>
    /// The base parameterless constructor runs before the field is assigned. The service is stored
    /// without a check, so passing null succeeds here and fails only at the first forwarded call.
    /// </summary>
    public SecurityServiceImpl(lib.service.ISecurityService a_service) : base() {
      this.service = a_service;
    }

    /// <summary>
    /// Converts the message object with ToString and passes it, with the parameter array untouched,
    /// to DebugLogger.Log. A null a_msg throws NullReferenceException at ToString before the logger
    /// is reached. A call with no extra arguments passes an empty array, not null.
    /// </summary>
    private void debugOut(Object a_msg, params Object[] a_param) {
      lib.log.DebugLogger.Log(a_msg.ToString(), a_param);
    }

    /// <summary>
    /// Builds a delegate for the service's Start method and lets invoke_0 run it against __data.
    /// Because __outdata is passed as an out argument, it is definitely assigned once invoke_0
    /// returns normally, and that satisfies this method's own out contract. If invoke_0 throws, the
    /// exception leaves here with no reply. Every override below has this shape and differs only in
    /// the service method it names.
    /// </summary>
    public override void a4f4e4725e69e83aa3a5a57cef24e840d_1(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.Start, out __outdata);
    }
    /// <summary>
    /// Reaches the service's Stop, pairing with the Start forwarder above; the override name says
    /// nothing of the target.
    /// </summary>
    public override void generateOTP_1(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.Stop, out __outdata);
    }
    /// <summary>
    /// Forwards to Connect; like every override, it creates a new delegate from the current field
    /// value on each call.
    /// </summary>
    public override void a4f4e4725e69e83aa3a5a57cef24e840d_2(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.Connect, out __outdata);
    }
    /// <summary>
    /// Forwards to Disconnect; this class returns the reply bytes from invoke_0 without changing
    /// them.
    /// </summary>
    public override void generateOTP_2(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.Disconnect, out __outdata);
    }
    /// <summary>
    /// Forwards to ValidateServerCertificate; the service does any check, and nothing is checked
    /// here.
    /// </summary>
    public override void ad556d42d25b9d906868ea4f64611983b_1(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.ValidateServerCertificate, out __outdata);
    }
    /// <summary>
    /// Reaches CheckSessionValid; this class does no session lookup of its own.
    /// </summary>
    public override void generateUserOTP_1(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.CheckSessionValid, out __outdata);
    }
    public override void ad556d42d25b9d906868ea4f64611983b_2(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.GetServerInfo, out __outdata);
    }
    /// <summary>
    /// Reaches InterruptCurrentTransmission; the service decides whether anything is running.
    /// </summary>
    public override void generateUserOTP_2(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.InterruptCurrentTransmission, out __outdata);
    }
    /// <summary>
    /// Forwards to CheckTransactionCA; the next override reaches the CheckTransactionNoCA variant.
    /// </summary>
    public override void ab0154a444cfbe5d4b0df61a8c2923aea_4(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.CheckTransactionCA, out __outdata);
    }
    /// <summary>
    /// Reaches CheckTransactionNoCA; match callers to this body, not to the override name.
    /// </summary>
    public override void requireTradeLinkVerification_4(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.CheckTransactionNoCA, out __outdata);
    }
    /// <summary>
    /// Forwards to ResetPassword, paired with the user-specific ResetUserPassword below.
    /// </summary>
    public override void ae5312bf8d5eb037eb0198f96c9de865a_3(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.ResetPassword, out __outdata);
    }
    /// <summary>
    /// Reaches ResetUserPassword, not a notification method.
    /// </summary>
    public override void changePasswordNotification_3(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.ResetUserPassword, out __outdata);
    }
    public override void a68df8154a4ecf52954176a281ef9c5c9_3(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.GetNextUserSerialNo, out __outdata);
    }
    /// <summary>
    /// Reaches Authenticate; no address handling happens here.
    /// </summary>
    public override void setIpAddress_3(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.Authenticate, out __outdata);
    }
    public override void af808c1491877564cd0bf70ad7669792f_3(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.GetClientIPAddress, out __outdata);
    }
    /// <summary>
    /// Reaches setUnlockScreenAction, not a fail-count query.
    /// </summary>
    public override void getPwdResetFailCount_3(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.setUnlockScreenAction, out __outdata);
    }
    /// <summary>
    /// Forwards to ShortClientInfo; the next override reaches the fuller ClientInfo.
    /// </summary>
    public override void a157177ea7cfadd3c6f18e4088f65c69a_1(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.ShortClientInfo, out __outdata);
    }
    public override void getPwdResetMaxFailCount_1(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.ClientInfo, out __outdata);
    }
    /// <summary>
    /// Forwards to LogonTransaction; the CA variant is in the next override.
    /// </summary>
    public override void a8164f7ad5b13d7c7e09246e3a3493e6d_3(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.LogonTransaction, out __outdata);
    }
    /// <summary>
    /// Reaches LogonTransactionCA; this class increases no counter.
    /// </summary>
    public override void increasePwdResetFailCount_3(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.LogonTransactionCA, out __outdata);
    }
    public override void a7b63779adc6480fe91d087fb245afc06_3(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.GetUserDetail, out __outdata);
    }
    /// <summary>
    /// Reaches GetExpiryDays; nothing is reset here.
    /// </summary>
    public override void resetPwdResetFailCount_3(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.GetExpiryDays, out __outdata);
    }
    /// <summary>
    /// Forwards to ChangePassword; the next override reaches ChangeUserPassword.
    /// </summary>
    public override void a1da8fb4d514083139e853c9354c47567_3(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.ChangePassword, out __outdata);
    }
    public override void getTwoFactorPwdResetFailCount_3(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.ChangeUserPassword, out __outdata);
    }
    public override void aabc1bf65224eddcbc6580f0133f5bb51_1(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.ApplyUserUnlock, out __outdata);
    }
    /// <summary>
    /// Reaches LogonAggregator.
    /// </summary>
    public override void getTwoFactorPwdResetMaxFailCount_1(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.LogonAggregator, out __outdata);
    }
    /// <summary>
    /// Forwards to ChangeUserPasswordWithToken.
    /// </summary>
    public override void a6dee4f11822d3d45a98f85594250b1d0_3(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.ChangeUserPasswordWithToken, out __outdata);
    }
    /// <summary>
    /// Reaches GetUserTransPassword.
    /// </summary>
    public override void increaseTwoFactorPwdResetFailCount_3(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.GetUserTransPassword, out __outdata);
    }
    /// <summary>
    /// Forwards to ReauthenticateTransactionPassword; the user variant follows.
    /// </summary>
    public override void a1476c5c2c1a325bf25cdb97e189c2243_3(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.ReauthenticateTransactionPassword, out __outdata);
    }
    /// <summary>
    /// Reaches ReauthenticateUserTransactionPassword; no fail count is reset here.
    /// </summary>
    public override void resetTwoFactorPwdResetFailCount_3(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.ReauthenticateUserTransactionPassword, out __outdata);
    }
    /// <summary>
    /// Forwards to CheckUserTwoFactorToken, the method that the next override's name suggests but
    /// does not call.
    /// </summary>
    public override void a48c6074382e1e7119ffd477890f9bf4a_4(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.CheckUserTwoFactorToken, out __outdata);
    }
    /// <summary>
    /// Reaches GetUserLoginRemark, not CheckUserTwoFactorToken, which the override above reaches.
    /// </summary>
    public override void checkUserTwoFactorToken_4(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.GetUserLoginRemark, out __outdata);
    }
    /// <summary>
    /// Forwards to logLoginSuccess. checkValidStation_3 reaches the same service method, so a
    /// change there affects both entry points.
    /// </summary>
    public override void ab46684b37ea1dd340a2828a163dd142d_7(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.logLoginSuccess, out __outdata);
    }
    /// <summary>
    /// Reaches logLoginFailure, as a28d97205c68aade26919e00773ff4c60_4 also does.
    /// </summary>
    public override void logLoginRecord_7(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.logLoginFailure, out __outdata);
    }
    /// <summary>
    /// Forwards to logLoginCA.
    /// </summary>
    public override void af84d4eae067bc585ba9c448bf0b7a7e8_1(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.logLoginCA, out __outdata);
    }
    /// <summary>
    /// Reaches logLogout, which checkValidStationAndUser_4 also reaches; no encryption happens
    /// here.
    /// </summary>
    public override void encryptTokenData_1(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.logLogout, out __outdata);
    }
    /// <summary>
    /// Forwards to forceLogout; the override named forceLogout_1 reaches GetReauthType instead.
    /// </summary>
    public override void aa42feff3b204b23ac981e50182ba0263_5(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.forceLogout, out __outdata);
    }
    /// <summary>
    /// Reaches getLoginSession, shared with a9053afb3ffcea73a0c268a08104e3a72_1.
    /// </summary>
    public override void logLoginFailureBeforeLogin_5(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.getLoginSession, out __outdata);
    }
    /// <summary>
    /// Forwards to getAllLoginSessions, shared with checkValidSession_1.
    /// </summary>
    public override void a8d3d0616b9346d0952fc99f61be58793_3(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.getAllLoginSessions, out __outdata);
    }
    /// <summary>
    /// Reaches addUserDevice; the override named addUserDevice_6 reaches loginUserDevice.
    /// </summary>
    public override void getUserDevices_3(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.addUserDevice, out __outdata);
    }
    /// <summary>
    /// Forwards to removeUserDevice; removeUserDevice_4 reaches getAllFunction instead.
    /// </summary>
    public override void a94090bbfc2baa0adf40a0e8fe0291f9c_6(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.removeUserDevice, out __outdata);
    }
    public override void addUserDevice_6(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.loginUserDevice, out __outdata);
    }
    /// <summary>
    /// Forwards to getConnectionInfo, also reached by a3ba9cd32c9171f06b9db025d38a970d9_3.
    /// </summary>
    public override void a023ec329edd526761f03a3b5d455fd65_4(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.getConnectionInfo, out __outdata);
    }
    /// <summary>
    /// Reaches getAllFunction; the override named getAllFunction_1 reaches gup_GetSysConfigItemVal.
    /// </summary>
    public override void removeUserDevice_4(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.getAllFunction, out __outdata);
    }
    /// <summary>
    /// Forwards to autoLockScreen, also reached by checkUserPassword_3.
    /// </summary>
    public override void ab74a7a5c19d046090c85579d9c9534cd_5(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.autoLockScreen, out __outdata);
    }
    /// <summary>
    /// Reaches getLoginStatus; getLoginStatus_2 and getLoginStatus_3 reach other methods.
    /// </summary>
    public override void loginUserDevice_5(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.getLoginStatus, out __outdata);
    }
    public override void a04e111407543eda417b39f4214e8ad9d_0(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.getLoginInfo, out __outdata);
    }
    /// <summary>
    /// Reaches getClientCustomization; no session dictionary is touched here.
    /// </summary>
    public override void clientSessionDict_0(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.getClientCustomization, out __outdata);
    }
    public override void a3de56fb7989dc8aeab68498d6f227144_2(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.getVersionInfo, out __outdata);
    }
    /// <summary>
    /// Reaches getUserAccessFunction.
    /// </summary>
    public override void AddClientSessionDict_2(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.getUserAccessFunction, out __outdata);
    }
    public override void a5b76704cec204b285978b2b54e1ee057_2(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.getUserRemarks, out __outdata);
    }
    /// <summary>
    /// Reaches getPasswordPolicy; this class produces no key.
    /// </summary>
    public override void getEncryptionKey_2(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.getPasswordPolicy, out __outdata);
    }
    /// <summary>
    /// Forwards to removePasswordPolicyCache.
    /// </summary>
    public override void a263806430a9e0245cc2efc66619d06a9_3(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.removePasswordPolicyCache, out __outdata);
    }
    /// <summary>
    /// Second entry point to logLoginSuccess; this class makes no station check.
    /// </summary>
    public override void checkValidStation_3(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.logLoginSuccess, out __outdata);
    }
    /// <summary>
    /// Second entry point to logLoginFailure.
    /// </summary>
    public override void a28d97205c68aade26919e00773ff4c60_4(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.logLoginFailure, out __outdata);
    }
    /// <summary>
    /// Second entry point to logLogout.
    /// </summary>
    public override void checkValidStationAndUser_4(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.logLogout, out __outdata);
    }
    /// <summary>
    /// Second entry point to getLoginSession.
    /// </summary>
    public override void a9053afb3ffcea73a0c268a08104e3a72_1(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.getLoginSession, out __outdata);
    }
    /// <summary>
    /// Second entry point to getAllLoginSessions; no session validity check is made here.
    /// </summary>
    public override void checkValidSession_1(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.getAllLoginSessions, out __outdata);
    }
    /// <summary>
    /// Forwards to adForceLogout; adLogout follows.
    /// </summary>
    public override void a563a8354af5563216ce4b5035afd22a2_3(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.adForceLogout, out __outdata);
    }
    /// <summary>
    /// Reaches adLogout; no password is validated here.
    /// </summary>
    public override void validatePassword_3(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.adLogout, out __outdata);
    }
    /// <summary>
    /// Second entry point to getConnectionInfo.
    /// </summary>
    public override void a3ba9cd32c9171f06b9db025d38a970d9_3(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.getConnectionInfo, out __outdata);
    }
    /// <summary>
    /// Second entry point to autoLockScreen; no password is checked here.
    /// </summary>
    public override void checkUserPassword_3(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.autoLockScreen, out __outdata);
    }
    /// <summary>
    /// Forwards to controlOrder, while the _3 override with the same prefix reaches
    /// getConnectionInfo.
    /// </summary>
    public override void a3ba9cd32c9171f06b9db025d38a970d9_4(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.controlOrder, out __outdata);
    }
    /// <summary>
    /// Reaches queryOrder.
    /// </summary>
    public override void checkUserPassword_4(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.queryOrder, out __outdata);
    }
    /// <summary>
    /// Forwards to cancelOrder.
    /// </summary>
    public override void a35830fa9682f0ebf0448e0b1a478deb8_3(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.cancelOrder, out __outdata);
    }
    /// <summary>
    /// Reaches createOrderFlowItem; no password is set.
    /// </summary>
    public override void setPassword_3(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.createOrderFlowItem, out __outdata);
    }
    /// <summary>
    /// Forwards to querySingleOrderFlowItem; the plural queryOrderFlowItem is in the next override.
    /// </summary>
    public override void a35830fa9682f0ebf0448e0b1a478deb8_4(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.querySingleOrderFlowItem, out __outdata);
    }
    public override void setPassword_4(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.queryOrderFlowItem, out __outdata);
    }
    /// <summary>
    /// Forwards to getRoleApprovalIDs.
    /// </summary>
    public override void a506c613e94fc75b16c1aba674c71c234_3(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.getRoleApprovalIDs, out __outdata);
    }
    /// <summary>
    /// Reaches getPassEdit; setPassEdit follows.
    /// </summary>
    public override void setInternetPassword_3(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.getPassEdit, out __outdata);
    }
    public override void a79833badf4526a71415673b4c85eeee3_2(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.setPassEdit, out __outdata);
    }
    /// <summary>
    /// Reaches GetTranFuncList; no password status changes here.
    /// </summary>
    public override void resetPasswordStatus_2(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.GetTranFuncList, out __outdata);
    }
    /// <summary>
    /// Forwards to GetTranFuncRoleList.
    /// </summary>
    public override void a4d001f85941340e772bd20c7d4b55941_2(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.GetTranFuncRoleList, out __outdata);
    }
    /// <summary>
    /// Reaches updateTransFunc; no password is generated here.
    /// </summary>
    public override void generatePassword_2(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.updateTransFunc, out __outdata);
    }
    /// <summary>
    /// Forwards to updateTransRole.
    /// </summary>
    public override void a4d001f85941340e772bd20c7d4b55941_3(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.updateTransRole, out __outdata);
    }
    /// <summary>
    /// Reaches querySubOrdList.
    /// </summary>
    public override void generatePassword_3(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.querySubOrdList, out __outdata);
    }
    /// <summary>
    /// Forwards to queryAllOrderStatusList.
    /// </summary>
    public override void a4d001f85941340e772bd20c7d4b55941_1(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.queryAllOrderStatusList, out __outdata);
    }
    /// <summary>
    /// Reaches createOrderResendItem.
    /// </summary>
    public override void generatePassword_1(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.createOrderResendItem, out __outdata);
    }
    /// <summary>
    /// Forwards to GetClientUpdateInfo; ResetClientUpdateInfo follows.
    /// </summary>
    public override void aa7cffbdee91b5f8e7a7205b520b8a452_4(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.GetClientUpdateInfo, out __outdata);
    }
    public override void userActiviation_4(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.ResetClientUpdateInfo, out __outdata);
    }
    /// <summary>
    /// Forwards to InitSmartPin.
    /// </summary>
    public override void ae74512c500b9ec7afdd29c4b938b08b3_6(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.InitSmartPin, out __outdata);
    }
    /// <summary>
    /// Reaches CheckSmartPinSerialNumberExist; no activation flag is set here.
    /// </summary>
    public override void setUserActiviation_6(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.CheckSmartPinSerialNumberExist, out __outdata);
    }
    /// <summary>
    /// Forwards to CheckTransactionUsage.
    /// </summary>
    public override void a4826d7eb0b0a097f5383777ce639c037_2(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.CheckTransactionUsage, out __outdata);
    }
    /// <summary>
    /// Reaches GetAccountFromCoreSystem.
    /// </summary>
    public override void getPasswordInfo_2(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.GetAccountFromCoreSystem, out __outdata);
    }
    /// <summary>
    /// Forwards to updateFileTransferStatus; the next two overrides reach the query methods.
    /// </summary>
    public override void a4826d7eb0b0a097f5383777ce639c037_1(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.updateFileTransferStatus, out __outdata);
    }
    public override void getPasswordInfo_1(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.queryFileTransferStatus, out __outdata);
    }
    public override void acb176a5ba6083ce54e69931e9333d0b4_3(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.queryCUTFileTransferStatus, out __outdata);
    }
    /// <summary>
    /// Reaches GetCIFFromCoreSystem.
    /// </summary>
    public override void setPasswordInfo_3(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.GetCIFFromCoreSystem, out __outdata);
    }
    /// <summary>
    /// Forwards to getGroupMember.
    /// </summary>
    public override void acb176a5ba6083ce54e69931e9333d0b4_2(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.getGroupMember, out __outdata);
    }
    /// <summary>
    /// Reaches getFASelectedGroupSQL; its result leaves as reply bytes with no inspection here.
    /// </summary>
    public override void setPasswordInfo_2(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.getFASelectedGroupSQL, out __outdata);
    }
    /// <summary>
    /// Forwards to GetSWTokenMessage.
    /// </summary>
    public override void a1abc2dd6aef1c2d2a644d3d1188c255f_3(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.GetSWTokenMessage, out __outdata);
    }
    /// <summary>
    /// Reaches GetTransLimitList; no login is performed here.
    /// </summary>
    public override void login_3(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.GetTransLimitList, out __outdata);
    }
    /// <summary>
    /// Forwards to GetLimitActList.
    /// </summary>
    public override void aabf016eb91bfa9fc6b50a2a8ac922433_0(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.GetLimitActList, out __outdata);
    }
    /// <summary>
    /// Reaches GetClientConfig; no logout happens here.
    /// </summary>
    public override void logout_0(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.GetClientConfig, out __outdata);
    }
    /// <summary>
    /// Forwards to gup_GetSysConfigListVer; the next three overrides reach the item and temp
    /// variants.
    /// </summary>
    public override void ade0c1150d0d8c6933a549432bd724f24_1(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.gup_GetSysConfigListVer, out __outdata);
    }
    public override void getAllFunction_1(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.gup_GetSysConfigItemVal, out __outdata);
    }
    public override void a2bc8a61e584485e4063c7cf9abac72a5_3(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.gup_GetSysConfigTempListVer, out __outdata);
    }
    public override void getLoginStatus_3(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.gup_GetSysConfigTempItemVal, out __outdata);
    }
    /// <summary>
    /// Forwards to gup_GetServerDateTime.
    /// </summary>
    public override void a2bc8a61e584485e4063c7cf9abac72a5_2(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.gup_GetServerDateTime, out __outdata);
    }
    public override void getLoginStatus_2(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.gup_GetBOCDLoginInfo, out __outdata);
    }
    /// <summary>
    /// Forwards to LogonTransactionTwoFactor; the next three overrides reach its reauthenticate,
    /// check and info siblings.
    /// </summary>
    public override void a49eb17dba6a388b6a3554cfc9ad3e047_4(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.LogonTransactionTwoFactor, out __outdata);
    }
    public override void getLoginInfo_4(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.ReAuthenticateTransactionTwoFactor, out __outdata);
    }
    public override void a49eb17dba6a388b6a3554cfc9ad3e047_5(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.CheckLogonTransactionTwoFactor, out __outdata);
    }
    public override void getLoginInfo_5(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.GetLogonTransactionTwoFactorInfo, out __outdata);
    }
    /// <summary>
    /// Forwards to BlockCurrentUser; UnblockCurrentUser follows.
    /// </summary>
    public override void a7af2bb9558d2247c5ad967ab5507bea8_0(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.BlockCurrentUser, out __outdata);
    }
    public override void getClientCustomization_0(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.UnblockCurrentUser, out __outdata);
    }
    /// <summary>
    /// Forwards to GetLoginCount.
    /// </summary>
    public override void a0d17c37bee97d27f0b90177ec8ed4d00_1(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.GetLoginCount, out __outdata);
    }
    /// <summary>
    /// Reaches GetIntellAuthList; insert and delete follow.
    /// </summary>
    public override void getVersionInfo_1(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.GetIntellAuthList, out __outdata);
    }
    public override void a5c4bbedd97e39950c8764fa3a317c0a4_1(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.InsertIntellAuthence, out __outdata);
    }
    public override void getUserAccessFunction_1(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.DeleteIntellAuthence, out __outdata);
    }
    /// <summary>
    /// Forwards to UpdateClientMasterKeyRKey; UpdateClientMasterKey follows.
    /// </summary>
    public override void a377687ac96a4b109990597846086bc13_0(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.UpdateClientMasterKeyRKey, out __outdata);
    }
    public override void getUserRemarks_0(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.UpdateClientMasterKey, out __outdata);
    }
    /// <summary>
    /// Forwards to GetLogonInfo.
    /// </summary>
    public override void a79ce150e80fd55e0ed6658e434742e9c_1(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.GetLogonInfo, out __outdata);
    }
    /// <summary>
    /// Reaches GetPasswordAndSecretByMKD; this class fetches no policy.
    /// </summary>
    public override void getPasswordPolicy_1(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.GetPasswordAndSecretByMKD, out __outdata);
    }
    /// <summary>
    /// Forwards to RemoveCacheImageSM2.
    /// </summary>
    public override void a280c4ab11015326b8f7e0b562f835b28_1(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.RemoveCacheImageSM2, out __outdata);
    }
    /// <summary>
    /// Reaches removeCacheBasedOnClient.
    /// </summary>
    public override void removePasswordPolicyCache_1(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.removeCacheBasedOnClient, out __outdata);
    }
    /// <summary>
    /// Forwards to getAllCacheBasedOnClient.
    /// </summary>
    public override void a4a055616ebcb51af9e828f188b6f37d0_4(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.getAllCacheBasedOnClient, out __outdata);
    }
    /// <summary>
    /// Reaches reloadCacheBasedOnClient, not logLoginSuccess, which two other overrides reach.
    /// </summary>
    public override void logLoginSuccess_4(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.reloadCacheBasedOnClient, out __outdata);
    }
    /// <summary>
    /// Forwards to getKeepAliveSessions.
    /// </summary>
    public override void ad2f7c421918c7302ea546b1f6a4a20e6_5(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.getKeepAliveSessions, out __outdata);
    }
    /// <summary>
    /// Reaches removeKeepAliveSessions, not logLoginFailure.
    /// </summary>
    public override void logLoginFailure_5(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.removeKeepAliveSessions, out __outdata);
    }
    /// <summary>
    /// Forwards to getKeepAliveSessionHistory.
    /// </summary>
    public override void af12c51ef9753eec98ec17e09f703cf59_4(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.getKeepAliveSessionHistory, out __outdata);
    }
    /// <summary>
    /// Reaches SSOLogonUsingAssertionId, not logLogout.
    /// </summary>
    public override void logLogout_4(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.SSOLogonUsingAssertionId, out __outdata);
    }
    /// <summary>
    /// Forwards to SSORedirectUsingAssertionId.
    /// </summary>
    public override void a0b4c1d7e9f8e83d6b8794d0a67650315_2(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.SSORedirectUsingAssertionId, out __outdata);
    }
    /// <summary>
    /// Reaches SSOClientCheckLogin, not getLoginSession.
    /// </summary>
    public override void getLoginSession_2(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.SSOClientCheckLogin, out __outdata);
    }
    /// <summary>
    /// Forwards to SwitchLanguage; GetLanguageVersionForClient follows.
    /// </summary>
    public override void acac979af222c864d6516f429459a6dad_0(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.SwitchLanguage, out __outdata);
    }
    public override void getAllLoginSessions_0(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.GetLanguageVersionForClient, out __outdata);
    }
    /// <summary>
    /// Forwards to GetReauthData.
    /// </summary>
    public override void ab3dd60b25a9b8c968571d441ecb4aef8_1(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.GetReauthData, out __outdata);
    }
    /// <summary>
    /// Reaches GetReauthType; no logout is forced here.
    /// </summary>
    public override void forceLogout_1(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.GetReauthType, out __outdata);
    }
    /// <summary>
    /// Forwards to SetReauthType.
    /// </summary>
    public override void a71f06910409fb91673df1dfc48f46895_1(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.SetReauthType, out __outdata);
    }
    /// <summary>
    /// Reaches GetSSLConstant; the set and history methods follow.
    /// </summary>
    public override void getConnectionInfo_1(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.GetSSLConstant, out __outdata);
    }
    public override void a71f06910409fb91673df1dfc48f46895_2(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.SetSSLConstant, out __outdata);
    }
    public override void getConnectionInfo_2(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.GetSSLConstantHistories, out __outdata);
    }
    /// <summary>
    /// Forwards to LogonMBB.
    /// </summary>
    public override void a6abea1116442c19fcc15e60ab3bd3de8_1(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.LogonMBB, out __outdata);
    }
    /// <summary>
    /// Reaches ModifyMobileDevice; nothing locks the screen here.
    /// </summary>
    public override void autoLockScreen_1(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.ModifyMobileDevice, out __outdata);
    }
    /// <summary>
    /// Forwards to DeleteMobileDevice.
    /// </summary>
    public override void ac093fbbc061e08182fa0298f73706f5a_3(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.DeleteMobileDevice, out __outdata);
    }
    /// <summary>
    /// Reaches ReAuthenticateMBB.
    /// </summary>
    public override void getUserTwoFactorInfo_3(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.ReAuthenticateMBB, out __outdata);
    }
    /// <summary>
    /// Forwards to CheckClientInfoMBB.
    /// </summary>
    public override void a79ead3aff9545d31d964966f77cb2cd0_4(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.CheckClientInfoMBB, out __outdata);
    }
    /// <summary>
    /// Reaches CheckSessionActive.
    /// </summary>
    public override void getUserTwoFactorInfoResend_4(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.CheckSessionActive, out __outdata);
    }
    /// <summary>
    /// Forwards to CreateOcraSession; CheckOcraSession follows.
    /// </summary>
    public override void a5d5346cdf10e52556534b53ba0eed6c2_5(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.CreateOcraSession, out __outdata);
    }
    public override void getUserTwoFactorInfoResendWithDevice_5(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.CheckOcraSession, out __outdata);
    }
    /// <summary>
    /// Forwards to AuthenciateCW; ReAuthenciateCW follows.
    /// </summary>
    public override void ac093fbbc061e08182fa0298f73706f5a_2(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.AuthenciateCW, out __outdata);
    }
    public override void getUserTwoFactorInfo_2(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.ReAuthenciateCW, out __outdata);
    }
    /// <summary>
    /// Forwards to CheckClientInfoCW.
    /// </summary>
    public override void a79ead3aff9545d31d964966f77cb2cd0_3(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.CheckClientInfoCW, out __outdata);
    }
    /// <summary>
    /// Reaches UserDeviceLogonCW.
    /// </summary>
    public override void getUserTwoFactorInfoResend_3(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.UserDeviceLogonCW, out __outdata);
    }
    /// <summary>
    /// Forwards to ModifyCRVToken.
    /// </summary>
    public override void a5d5346cdf10e52556534b53ba0eed6c2_4(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.ModifyCRVToken, out __outdata);
    }
    /// <summary>
    /// Reaches ChangeCRVTokenPassword.
    /// </summary>
    public override void getUserTwoFactorInfoResendWithDevice_4(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.ChangeCRVTokenPassword, out __outdata);
    }
    /// <summary>
    /// Forwards to ForceLogoutCW.
    /// </summary>
    public override void af40c98321b6a8bfa413c2585925261fe_4(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.ForceLogoutCW, out __outdata);
    }
    /// <summary>
    /// Reaches LogonCW; no auth mode is set here.
    /// </summary>
    public override void SetAuthMode_4(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.LogonCW, out __outdata);
    }
    /// <summary>
    /// Forwards to LogouCWt under that exact service name.
    /// </summary>
    public override void af40c98321b6a8bfa413c2585925261fe_3(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.LogouCWt, out __outdata);
    }
    /// <summary>
    /// Reaches LogonCWSimpleInfo.
    /// </summary>
    public override void SetAuthMode_3(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.LogonCWSimpleInfo, out __outdata);
    }
    /// <summary>
    /// Forwards to ChangeTokenPasswordOfCW.
    /// </summary>
    public override void ac69ec143201a666c853eb0f7edbf4da6_2(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.ChangeTokenPasswordOfCW, out __outdata);
    }
    /// <summary>
    /// Reaches ReAuthenticateCWWithOtpData.
    /// </summary>
    public override void TwoFactorAuthentication_2(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.ReAuthenticateCWWithOtpData, out __outdata);
    }
    /// <summary>
    /// Forwards to ModifyCRVTokenWithOtpData.
    /// </summary>
    public override void a3f288e5e428ae6b0ba9ac3ba3f7fdb88_2(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.ModifyCRVTokenWithOtpData, out __outdata);
    }
    /// <summary>
    /// Reaches ChangeCRVTokenPasswordWithOtpData.
    /// </summary>
    public override void checkTwoFactorToken_2(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.ChangeCRVTokenPasswordWithOtpData, out __outdata);
    }
    /// <summary>
    /// Forwards to gup_GetLogonInfoWithOtpData.
    /// </summary>
    public override void a48c6074382e1e7119ffd477890f9bf4a_3(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.gup_GetLogonInfoWithOtpData, out __outdata);
    }
    /// <summary>
    /// Reaches gup_CheckOTP, not CheckUserTwoFactorToken.
    /// </summary>
    public override void checkUserTwoFactorToken_3(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.gup_CheckOTP, out __outdata);
    }
    /// <summary>
    /// Forwards to gup_GetQAInfo; the dynamic variant follows.
    /// </summary>
    public override void a48c6074382e1e7119ffd477890f9bf4a_2(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.gup_GetQAInfo, out __outdata);
    }
    public override void checkUserTwoFactorToken_2(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.gup_GetDynamicQAInfo, out __outdata);
    }
    /// <summary>
    /// Forwards to SetSecondPassword.
    /// </summary>
    public override void a8cf43383a7851999a03bbab1e762c2b3_3(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.SetSecondPassword, out __outdata);
    }
    /// <summary>
    /// Reaches ChangeSecondPassword, not SetSecondPassword, which the override above reaches.
    /// </summary>
    public override void setSecondPassword_3(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.ChangeSecondPassword, out __outdata);
    }
    /// <summary>
    /// Forwards to ResetSecondPassword.
    /// </summary>
    public override void a8cf43383a7851999a03bbab1e762c2b3_2(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.ResetSecondPassword, out __outdata);
    }
    /// <summary>
    /// Reaches GetSecondPolicy.
    /// </summary>
    public override void setSecondPassword_2(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.GetSecondPolicy, out __outdata);
    }
    /// <summary>
    /// Forwards to VerifySecondPassword.
    /// </summary>
    public override void a67771cff8417145c720ab7fa9cfd0ef7_2(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.VerifySecondPassword, out __outdata);
    }
    /// <summary>
    /// Reaches GenerateSecondPassword.
    /// </summary>
    public override void generateSecondPassword_2(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.GenerateSecondPassword, out __outdata);
    }
    /// <summary>
    /// Forwards to SSOGetAssertionIdForanotherUser.
    /// </summary>
    public override void a67771cff8417145c720ab7fa9cfd0ef7_1(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.SSOGetAssertionIdForanotherUser, out __outdata);
    }
    /// <summary>
    /// Reaches SSOTransactionPrecheck.
    /// </summary>
    public override void generateSecondPassword_1(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.SSOTransactionPrecheck, out __outdata);
    }
    /// <summary>
    /// Forwards to SSOGetLoginInfo; the override named SSOGetLoginInfo_3 reaches another method.
    /// </summary>
    public override void ac8b0aaee566abc8e5d17e81344badb88_3(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.SSOGetLoginInfo, out __outdata);
    }
    /// <summary>
    /// Reaches SSOGetEncryptedPasswordPartition.
    /// </summary>
    public override void SSOGetLoginInfo_3(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.SSOGetEncryptedPasswordPartition, out __outdata);
    }
    /// <summary>
    /// Forwards to SSOGetEncryptedPassword.
    /// </summary>
    public override void a7170528ddcc0e10d395be32bce866cbe_3(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.SSOGetEncryptedPassword, out __outdata);
    }
    /// <summary>
    /// Reaches SaveFormatAccountToSession.
    /// </summary>
    public override void SSOGetEncryptedPassword_3(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.SaveFormatAccountToSession, out __outdata);
    }
    /// <summary>
    /// Forwards to CACommit.
    /// </summary>
    public override void aebd49ec1dffdcc154ee3945b22711418_4(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.CACommit, out __outdata);
    }
    /// <summary>
    /// Reaches GetAdRetest; no IP comparison is made here.
    /// </summary>
    public override void checkLoginIpDiscrepancy_4(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.GetAdRetest, out __outdata);
    }
    /// <summary>
    /// Forwards to InitSessionID.
    /// </summary>
    public override void ad2491545b1633d4297df712f6b5a42c9_4(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.InitSessionID, out __outdata);
    }
    /// <summary>
    /// Reaches GetAuditErrorMessage.
    /// </summary>
    public override void checkClientInfo_4(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.GetAuditErrorMessage, out __outdata);
    }
    /// <summary>
    /// Forwards to StaffSignOff.
    /// </summary>
    public override void a9138a4271c374a273e9c6fc9b6505cc9_4(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.StaffSignOff, out __outdata);
    }
    /// <summary>
    /// Reaches InsertTsRecord.
    /// </summary>
    public override void checkClientInfoWithout2FA_4(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.InsertTsRecord, out __outdata);
    }
    /// <summary>
    /// Forwards to GetAuditMode.
    /// </summary>
    public override void a3101ff3ac2d3163955b1c68daa61271c_1(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.GetAuditMode, out __outdata);
    }
    /// <summary>
    /// Reaches ResetUsernamePassword.
    /// </summary>
    public override void PreAuthentication_1(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.ResetUsernamePassword, out __outdata);
    }
    /// <summary>
    /// Forwards to SwitchClientServerLanguage.
    /// </summary>
    public override void a7e22fc4c0d20015601904ea04aba596c_4(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.SwitchClientServerLanguage, out __outdata);
    }
    public override void changePinWithOldPin_4(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.queryCCASSAccountList, out __outdata);
    }
    /// <summary>
    /// Forwards to CheckUserAccAssign1.
    /// </summary>
    public override void a6d5a9f578a2565c4d33734ec13ccdbab_3(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.CheckUserAccAssign1, out __outdata);
    }
    /// <summary>
    /// Reaches getUserGroupID.
    /// </summary>
    public override void checkUserPasswordWithout2FA_3(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.getUserGroupID, out __outdata);
    }
    public override void a6d5a9f578a2565c4d33734ec13ccdbab_4(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.getCCASSForTranTypeHint, out __outdata);
    }
    /// <summary>
    /// Reaches getAllConnectionsInfo.
    /// </summary>
    public override void checkUserPasswordWithout2FA_4(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.getAllConnectionsInfo, out __outdata);
    }
    /// <summary>
    /// Forwards to checkClientInfoByOrgID.
    /// </summary>
    public override void ab4922521eb5bb4b8fa0970f0d9b5b385_4(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.checkClientInfoByOrgID, out __outdata);
    }
    /// <summary>
    /// Reaches getClientInfoMBBMsg.
    /// </summary>
    public override void checkClientInfoForSWToken_4(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.getClientInfoMBBMsg, out __outdata);
    }
    /// <summary>
    /// Forwards to getUserGroupIDByOrgID.
    /// </summary>
    public override void ab4922521eb5bb4b8fa0970f0d9b5b385_5(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.getUserGroupIDByOrgID, out __outdata);
    }
    /// <summary>
    /// Reaches gup_GetLogonInfo.
    /// </summary>
    public override void checkClientInfoForSWToken_5(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.gup_GetLogonInfo, out __outdata);
    }
    /// <summary>
    /// Forwards to CheckUserInfoForSWToken, while the override with that name reaches
    /// GetSWTokenList.
    /// </summary>
    public override void ac8bf722442f251a209b30958bb7c5483_3(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.CheckUserInfoForSWToken, out __outdata);
    }
    public override void checkUserInfoForSWToken_3(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.GetSWTokenList, out __outdata);
    }
    /// <summary>
    /// Forwards to DeleteSWToken.
    /// </summary>
    public override void ac8bf722442f251a209b30958bb7c5483_4(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.DeleteSWToken, out __outdata);
    }
    /// <summary>
    /// Reaches SWTokenCheck.
    /// </summary>
    public override void checkUserInfoForSWToken_4(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.SWTokenCheck, out __outdata);
    }
    /// <summary>
    /// Forwards to SWTokenLogon.
    /// </summary>
    public override void ae9209c28d41aed347c53555aca2bdaef_2(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.SWTokenLogon, out __outdata);
    }
    /// <summary>
    /// Reaches CheckSWTokenPassword; no OTP is generated here.
    /// </summary>
    public override void generateSWTokenOTP_2(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.CheckSWTokenPassword, out __outdata);
    }
    /// <summary>
    /// Forwards to ChangeSWTokenPassword.
    /// </summary>
    public override void ae9209c28d41aed347c53555aca2bdaef_3(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.ChangeSWTokenPassword, out __outdata);
    }
    /// <summary>
    /// Reaches ReAuthenticateSWToken.
    /// </summary>
    public override void generateSWTokenOTP_3(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.ReAuthenticateSWToken, out __outdata);
    }
    /// <summary>
    /// Forwards to GetRedirectURL.
    /// </summary>
    public override void a84fb9095013a44dfe411ff5f1aa338d9_1(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.GetRedirectURL, out __outdata);
    }
    /// <summary>
    /// Reaches IsSWTokenRequested.
    /// </summary>
    public override void generateUserSWTokenOTP_1(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.IsSWTokenRequested, out __outdata);
    }
    /// <summary>
    /// Forwards to ChangeTokenMethod.
    /// </summary>
    public override void a84fb9095013a44dfe411ff5f1aa338d9_2(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.ChangeTokenMethod, out __outdata);
    }
    /// <summary>
    /// Reaches CheckTransProtectLimit.
    /// </summary>
    public override void generateUserSWTokenOTP_2(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.CheckTransProtectLimit, out __outdata);
    }
    /// <summary>
    /// Forwards to IndirectTransactionOwnershipCheck.
    /// </summary>
    public override void ab8321acaf50ead168f5a282fd862a6eb_4(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.IndirectTransactionOwnershipCheck, out __outdata);
    }
    /// <summary>
    /// Reaches GetClientPublicKey; the next several overrides reach the list, add, remove, update
    /// and set variants.
    /// </summary>
    public override void genUserInfoForSWToken_4(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.GetClientPublicKey, out __outdata);
    }
    public override void a3cd22d97560dcdef6d95714ed4eee5f5_4(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.GetClientPublicKeys, out __outdata);
    }
    public override void checkTemporaryOTP_4(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.AddClientPublicKey, out __outdata);
    }
    public override void a2f5f8cbc39d1f5f3501d7ca93133b9a3_3(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.RemoveClientPublicKey, out __outdata);
    }
    public override void checkUserTemporaryOTP_3(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.UpdateClientPublicKey, out __outdata);
    }
    public override void ab3c53f5b3993ebc34119fcbbd61b20e0_3(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.SetClientPublicKey, out __outdata);
    }
    /// <summary>
    /// Reaches GetClientPrivateKey; set, add, remove and update follow in the next overrides.
    /// </summary>
    public override void generateSWTokenKey_3(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.GetClientPrivateKey, out __outdata);
    }
    public override void aaf80ffcc9472fdabbdf895d42304ed0c_2(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.SetClientPrivateKey, out __outdata);
    }
    public override void generateUserSWTokenKey_2(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.AddClientPrivateKey, out __outdata);
    }
    public override void a49d7efdab9d0e4cf17956935c35e8c00_2(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.RemoveClientPrivateKey, out __outdata);
    }
    /// <summary>
    /// Reaches UpdateClientPrivateKey; no account masking happens here.
    /// </summary>
    public override void maskAccIdWithSpecifyFormat_2(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.UpdateClientPrivateKey, out __outdata);
    }
    /// <summary>
    /// Forwards to getTraceID.
    /// </summary>
    public override void a9fd88e6c8823289afc3215a8c88d6932_6(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.getTraceID, out __outdata);
    }
    /// <summary>
    /// Reaches reqUpdateExpiredPwdNotification; the lockout and nearly-expired variants follow.
    /// </summary>
    public override void checkSWTokenRegistration_6(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.reqUpdateExpiredPwdNotification, out __outdata);
    }
    public override void a3b5083e96b6342952b2c9c1768e8335d_5(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.reqUpdateLockoutPwdNotification, out __outdata);
    }
    public override void checkUserSWTokenRegistration_5(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.reqUpdateNearlyExpiredPwdNotification, out __outdata);
    }
    /// <summary>
    /// Forwards to reqUpdateLockoutPwdNotification2, separate from reqUpdateLockoutPwdNotification
    /// above.
    /// </summary>
    public override void a83e37e4b7fbb48b22640b2b5e2aeebce_6(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.reqUpdateLockoutPwdNotification2, out __outdata);
    }
    /// <summary>
    /// Reaches getAuthenticationRegSetting; nothing is retried here.
    /// </summary>
    public override void retrySWTokenRegistration_6(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.getAuthenticationRegSetting, out __outdata);
    }
    /// <summary>
    /// Forwards to CheckAccountMatch.
    /// </summary>
    public override void ac9a874489a88c2c89c091457c1fefbf8_5(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.CheckAccountMatch, out __outdata);
    }
    /// <summary>
    /// Reaches GetUserDefaultAccSettings; like every override above, it returns whatever bytes
    /// invoke_0 assigns.
    /// </summary>
    public override void retryUserSWTokenRegistration_5(byte[] __data, out byte[] __outdata) {
      invoke_0(__data, this.service.GetUserDefaultAccSettings, out __outdata);
    }
  } // class SecurityServiceImpl
} // namespace lib.proxy
