/*
 * Plain settings bag of public fields with no logic, covering database timeouts and backup times,
 * directories, remoting and broadcast options, ports, encryption keys, authentication-code timing,
 * tokens, SMS, upgrade URLs and external API options. An instance starts with every field at its
 * type default (false, 0 or null) until something assigns it. ServerInfo.CurrentSetting holds the
 * shared instance, and its trust check reads TrustedServers and EnableHostNameForTrustedServer.
 */
using System;
using System.IO;
using System.Windows.Forms;
using lib.data;

namespace lib.info
{
	/// <summary>
	/// A class with public fields, so the instance held by ServerInfo.CurrentSetting is shared by
	/// reference; assigning a field through it changes the value for every reader at once.
	/// </summary>
	public class ServerSetting
	{
		public bool AllowPlainTextFuncNameRemoteCall;
		public bool BinaryEncryptionKey;
		public string CodeBaseUpgrade;
		public string ChannelRemoting;
		public int DbBackupDays;
		public string DbBackupTime;
		public string BODbBackupTime;
		public string DbBackupRemoteTime; //和LocalTime分开,因返佣需求备份获取相对较晚时间，故另搞一套，目前只供多leg分成返佣的业务逻辑生成使用
		public string DbBackupRemotePath;
		public int DbMinPoolSize;
		public int DbTimeoutSec;
		public int DbDMLTimeoutSec;
		public string DirectoryMailAttachment;
		public string DirectoryFaxAttachment;
		public string DirectoryFoxpro;
		public string DirectoryTempFile;
		public string DirectoryAssessmentForm;
		public string DirectoryArchiveFile;
		public bool DuplicateServerSessionCheck;
		public string EmailServer;
		public string EmailServerUser;
		public string EmailServerPassword;
		public bool EnableServerLog;
		public bool EnableDbMinPoolSize;
		public bool EnableLevel2DbCache;
		public string GCCollectTime;
		public string HashAlgorithm;
		public string HostRemoting;
		public string HostLDAP;
		public int IntervalSysMonitor;
		public bool IsBroadcastMessageCompressed;
		public bool IsCallingPlainTextNameRemoteCall;
		public bool IsFastSerialization;
		public bool IsRemotingDataCompressed;
		public bool IsRemotingDataEncrypted;
		public bool IsRemotingKeyAutoRefresh;
		public bool EnableOrderTradeBroadcastNewHandling;
		/// <summary>
		/// When false, ServerInfo.isTrustedServer accepts a caller only if its text parses as an IP
		/// address; when true, host-name entries in TrustedServers can match as well.
		/// </summary>
		public bool EnableHostNameForTrustedServer;
		public int NoOfReportServiceReleased;
		public string RemotingEncryptionMode;
		/// <summary>
		/// PortService, PortRemoting, PortBroadcast, PortWatchDog and PortPelvodexAPI are separate
		/// listeners and need distinct values on one host.
		/// </summary>
		public int PortService;
		public int PortRemoting;
		public int PortBroadcast;
		/// <summary>
		/// Holds 0 until set, as does every int field here that has no loader assignment.
		/// </summary>
		public int PurgeLogDay;
        public int LogFileSizeLimitMB;
        public string MinimumLogLevel;
		public int RestoreOldSessionsDay;
		public string SeqGuidSuffix;
		public int SQLRunningTime;
		public bool SQLServerReadUncommitted;
		public int SupportedWinPlatform;
		public string SystemName;
		/// <summary>
		/// Comma-separated list read once by ServerInfo.isTrustedServer through
		/// getTrustedServerList. Entries are trimmed and blanks dropped, and matching is by exact
		/// string. Changing this field after the first trust check has no effect on that check,
		/// because the parsed list is cached.
		/// </summary>
		public string TrustedServers;
		public string UrlInstallerUpgrade;
		public string UrlUpgrade;
		public string UpgradeProgramName;
        public int AutoLockScreenAfterSpecifiedMinutes;
        public int IntervalAutoLockScreenMonitor;
		
		//个别stationID自动锁屏
		public string AutoLockScreenAfterSpecifiedMinutesByStationID; //format:stationID,p2pmobilestationA=120,p2pappstationB=90

		public int AuthCodeValidTime; //验证码有效期-min
		public int AuthCodeSecondValidTime; //验证码失效后多久可再送,毫秒,为0时取2*AuthCodeValidTime
		public int ResendResetPwdOTPAgainDuration;//重发reset_pwd_otp间隔，毫秒
		public int ActiviateSecondPwdValidTime;  //启动二级密码后，30分钟有效期
		
		/// <summary>
		/// Left null unless configured; like every string field in this class it has no
		/// initializer.
		/// </summary>
		public string DbEncryptionKey;
		public string DbEncryptionMethod; //设定SQLite加密Raw-Key, Build-Key, Byte Order[0:Little|1:Big|2:Native]
        public string MasterEncryptionKey;

        //try not to use these, can get from ConstructorEnum
		public string SecondPasswordEncryptKey;

        public bool PreloadSSORemoting;
        public string SingleSignOnRemoting;
        public string SingleSignOnSite;
        public int AuthCodeLength; //目前系统默认有设置验证码字数为4，但实际上系统可允许为6，故加新字节存储比用返回值存储更好用（Def: not set, use sms_template)

		//令牌相关
		public string SWTokenEncryptKey;//令牌种子密钥，加密/解密
		public string SWTokenAES256Key; //AES256密钥（对称密钥），用户获取令牌激活码操作码
		public string RPQPDFGenerationKey; //Sales SLORQ Module用于生成客户账户开户单对账单等PDF的私钥
		public string SWTokenSeed;//系统令牌种子
		public string BIOAccountKeyAES256Key; //AES256密钥（对称密钥）* 是BIOAccountKeySeed的key；增量保留autoincrement
		public string BIOAccountKeySeed;//生物认证关键账户HashKey-Seed
		public string MaskCaccFormat;
        public int MinMaskCaccRemain;
        public int RetrySWTokenExpireTime;//重试软令牌过期时间，单位秒

        public string CAAgreementFile; //CA协议书的默认模板路径：比如(d:\CATool\CA30.doc)
        public string AccountOpenPDFPath;//网上开户成功后生成的PDF的路径：比如(d:\CATool\PDF\)；
        public string CANotifyURL;//通知开户成功：比如(http://WebSite/CAOpen/Notify.aspx;
        public string CAFilePath; //存放证书的目录：比如(d:\CATool\File\);

        public string AEOIFileName;
        public string AEOIFilePassword;

        public bool EnableArithAbortByDefault; //ture=>每次执行stored procedure之前都会尝试设定SET ARITHABORT ON

        /// <summary>
        /// Defaults to false, so the watchdog stays off unless a loader sets it, whatever
        /// PortWatchDog holds.
        /// </summary>
        public bool EnableWatchDog;
        public bool WatchDogWaitAll;
        public int PortWatchDog;

        public int PortPelvodexAPI;
        public string PelvodexAPIKey;
        /// <summary>
        /// Defaults to false when not set, like every bool field in this class.
        /// </summary>
        public bool PelvodexAPITestMode;
        public string PelvodexAPIReloadTime;

        /// <summary>
        /// OTP Monitor 执行线程数量
        /// </summary>
        public int PelvodexAPIThreadCnt;

		//SMS
		public int SMSDefaultDailyLimit;
		public int TokenOTPSetCount; //单用户单天最多可申请发送6个动态口令

        public int TokenOTPRefreshInterval; //动态口令更新间隔 分

        public int LocationAlertPeriodTime;//地点改变间隔 分
		public int BankEnquiryCount;
		
		public string CodeBaseUpgradeWeb;
		public string UrlUpgradeWeb;
		public string UrlInstallerUpgradeWeb;

        public bool EnableBufferPool;
        public bool EnablePoolOptimization;
        public bool PriceQuoteDebugMode;

        public string DataSetSerializeMode;
        public string RegexPatternForParamDBTypeVarchar;

        public bool AutoStartWaitStopAllListening; //系统启动的时候自动stop

        public string TwoFactorTradeLinkLoginUrl;
        public string TwoFactorTradeLinkQueryUrl;
        public int TwoFactorTradeLinkPoolingInterval;

        public string MELDAVIA_HKServerIP;
        public string MELDAVIA_SGServerIP;

        public string AdditionMQMessageAdapterParams;
	}
}
