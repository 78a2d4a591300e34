-- MariaDB schema of the server's data engine, and the SQL keys the engine's jobs use.
-- Loaded by .ci/run into the database named in local_file_system_dbconfig.xml.

-- The given statements call SQL Server's getdate().
DROP FUNCTION IF EXISTS getdate;
CREATE FUNCTION getdate() RETURNS DATETIME NOT DETERMINISTIC RETURN NOW();

-- SQL keys: the statement of each key, and the parameters of lookup keys
-- (SQLP_TYPE_CTGRY 'F' a fixed value, 'C' a column of the caller's row).
CREATE TABLE IF NOT EXISTS T_SQL (
  SQL_PK_ID VARCHAR(100) COLLATE utf8mb4_bin NOT NULL PRIMARY KEY,
  SQL_STATEMENT1 TEXT NOT NULL
);
CREATE TABLE IF NOT EXISTS T_SQL_PARAM (
  SQL_PK_ID VARCHAR(100) COLLATE utf8mb4_bin NOT NULL,
  SQLP_NAME VARCHAR(100) NOT NULL,
  SQLP_VALUE VARCHAR(255),
  SQLP_TYPE_CTGRY CHAR(1) NOT NULL,
  PRIMARY KEY (SQL_PK_ID, SQLP_NAME)
);

-- The key and update fields of each control table.
CREATE TABLE IF NOT EXISTS T_CONTROL_INFO_DEF (
  CNTL_PK_ID VARCHAR(100) NOT NULL PRIMARY KEY,
  CNTL_PK VARCHAR(255) NOT NULL,
  CNTL_TABLE_UPD_CHNG VARCHAR(1000) NOT NULL
);

CREATE TABLE IF NOT EXISTS T_AUDIT_TRAIL (
  AC_ID VARCHAR(100),
  AC_OPERATION VARCHAR(20),
  AC_REC_KEY VARCHAR(255),
  AC_TBL_ROW_KEY VARCHAR(255),
  AC_TBL_NAME VARCHAR(100),
  AC_STATUS_1 VARCHAR(20),
  AC_STATUS_2 VARCHAR(20),
  AC_AUDIT_DEFAULT VARCHAR(255)
);

-- The statements of the controls (DBEngine.getControlSql).
CREATE TABLE IF NOT EXISTS SQLStatement (
  sql_id VARCHAR(100) NOT NULL PRIMARY KEY,
  description TEXT
);

-- Report criteria (DBEngine.retrieveReportCriteria).
CREATE TABLE IF NOT EXISTS T_REPORT_CRITERIA (
  report_key VARCHAR(100) NOT NULL,
  language_code VARCHAR(10) NOT NULL,
  title VARCHAR(255),
  PRIMARY KEY (report_key, language_code)
);
CREATE TABLE IF NOT EXISTS T_REPORT_CRITERIA_FIELD (
  report_key VARCHAR(100) NOT NULL,
  language_code VARCHAR(10) NOT NULL,
  field_name VARCHAR(100) NOT NULL,
  seq INT NOT NULL,
  PRIMARY KEY (report_key, language_code, field_name)
);

REPLACE INTO T_SQL (SQL_PK_ID, SQL_STATEMENT1) VALUES
  ('SQLStatement', 'select sql_id, description from SQLStatement'),
  ('SQLStatementById', 'select sql_id, description from SQLStatement where sql_id = :sql_id'),
  ('SQLStatementLookup', 'select sql_id, description from SQLStatement where sql_id like ''#PREFIX#%'' order by #ORDER#'),
  ('ReportCriteria', 'select report_key, language_code, title from T_REPORT_CRITERIA where report_key = :report_key and language_code = :language_code'),
  ('ReportCriteriaField', 'select field_name, seq from T_REPORT_CRITERIA_FIELD where report_key = :report_key and language_code = :language_code order by seq'),
  ('reportCriteria', 'select report_key as rpt_key, language_code as rs_language, title from T_REPORT_CRITERIA where report_key = :rpt_key and report_key = :rs_report_key and language_code = :rs_language');

REPLACE INTO T_SQL_PARAM (SQL_PK_ID, SQLP_NAME, SQLP_VALUE, SQLP_TYPE_CTGRY) VALUES
  ('SQLStatementLookup', 'PREFIX', 'prefix', 'C'),
  ('SQLStatementLookup', 'ORDER', 'sql_id', 'F');

REPLACE INTO T_CONTROL_INFO_DEF (CNTL_PK_ID, CNTL_PK, CNTL_TABLE_UPD_CHNG) VALUES
  ('SQLStatement', 'sql_id', 'description');

REPLACE INTO T_REPORT_CRITERIA (report_key, language_code, title) VALUES
  ('RptUserListing', 'eng', 'User Listing');
REPLACE INTO T_REPORT_CRITERIA_FIELD (report_key, language_code, field_name, seq) VALUES
  ('RptUserListing', 'eng', 'user_code', 1),
  ('RptUserListing', 'eng', 'user_name', 2);

-- Client login sessions (SecurityServiceUtil's token check).
CREATE TABLE IF NOT EXISTS T_LOGIN_SESSION (
  session_token VARCHAR(100) NOT NULL PRIMARY KEY,
  app_kind VARCHAR(20),
  last_request_time VARCHAR(40),
  last_screen_time VARCHAR(40)
);

REPLACE INTO T_SQL (SQL_PK_ID, SQL_STATEMENT1) VALUES
  ('DI0005', 'select :p0 as caller, :p1 as remark'),
  ('SE00026', 'select session_token from T_LOGIN_SESSION where session_token = :p0 and app_kind <> ''lite'''),
  ('SE00026-LT', 'select session_token from T_LOGIN_SESSION where session_token = :p0 and app_kind = ''lite'''),
  ('SE00027', 'update T_LOGIN_SESSION set last_request_time = :p0 where session_token = :p1'),
  ('SE00028', 'update T_LOGIN_SESSION set last_screen_time = :p0 where session_token = :p1');

-- The server-set rows of each site (SiteConfig; the API controllers).
CREATE TABLE IF NOT EXISTS T_SERVER_SET (
  site VARCHAR(20) NOT NULL,
  server_id VARCHAR(50) NOT NULL,
  api_class VARCHAR(50),
  server_class VARCHAR(255),
  enabled_flag VARCHAR(10),
  exec_grp VARCHAR(20),
  remark VARCHAR(255),
  ip1 VARCHAR(50),
  ip2 VARCHAR(50),
  active_ip VARCHAR(5),
  PRIMARY KEY (site, server_id)
);

-- The notifications that the e-mail servers sent (DefaultEmailServer).
CREATE TABLE IF NOT EXISTS SEMT_NOTIFICATION_LOG (
  NOTIFICATION_ID INT AUTO_INCREMENT PRIMARY KEY,
  TO_EMAIL VARCHAR(255), CC_EMAIL VARCHAR(255), BCC_EMAIL VARCHAR(255), FROM_EMAIL VARCHAR(255),
  LANGUAGE VARCHAR(10), NOTIFY_CODE VARCHAR(50), STATUS VARCHAR(5), SEND_TIME DATETIME,
  SJ VARCHAR(255), BODY TEXT, TABLE_NAME VARCHAR(100), PURCHASE_ORD_ID VARCHAR(50), SALES_ORD_ID VARCHAR(50),
  ALLOCATION_RUNNING_ID VARCHAR(50), SUPPLIER_SEQ VARCHAR(50), AO_SEQ VARCHAR(50), RO_SEQ VARCHAR(50), PO_SEQ VARCHAR(50),
  ATT1 VARCHAR(255), ATT2 VARCHAR(255), ATT3 VARCHAR(255), ATT4 VARCHAR(255), ATT5 VARCHAR(255),
  SITE_SEQ VARCHAR(20), WEB_USER VARCHAR(50), WEB_TIME DATETIME, Err_Subject VARCHAR(255)
);

-- Report functions and schedule jobs (ReportScheduler).
CREATE TABLE IF NOT EXISTS T_REPORT_FUNC (
  func_code VARCHAR(50) NOT NULL PRIMARY KEY,
  func_class VARCHAR(255) NOT NULL,
  init_param VARCHAR(255),
  init_param2 VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS T_REPORT_SCHEDULE_JOB (
  job_id VARCHAR(50) NOT NULL PRIMARY KEY,
  job_name VARCHAR(100),
  schedule_day INT NOT NULL,
  schedule_time VARCHAR(5),
  mode VARCHAR(10),
  start_time VARCHAR(5),
  end_time VARCHAR(5),
  export_checksum VARCHAR(64),
  time_period VARCHAR(20)
);
CREATE TABLE IF NOT EXISTS T_REPORT_SCHEDULE_JOB_ITEM (
  job_id VARCHAR(50) NOT NULL,
  seq INT NOT NULL,
  func_code VARCHAR(50) NOT NULL,
  param_setting VARCHAR(1000),
  group_filter VARCHAR(255),
  export_file_name VARCHAR(255),
  export_file_format VARCHAR(10),
  export_file_path VARCHAR(255),
  sftp_file_path VARCHAR(255),
  PRIMARY KEY (job_id, seq)
);

REPLACE INTO T_SQL (SQL_PK_ID, SQL_STATEMENT1) VALUES
  ('ServerSet', 'select * from T_SERVER_SET where site = :site'),
  ('ReportFunction', 'select * from T_REPORT_FUNC'),
  ('ReportScheduleJob', 'select * from T_REPORT_SCHEDULE_JOB'),
  ('ReportScheduleJobItem', 'select * from T_REPORT_SCHEDULE_JOB_ITEM where job_id = :job_id order by seq');

-- File interface jobs, their exports, reports and procedures, runs and upload status
-- (FileInterfaceScheduler), and the holidays and working days of its next run.
CREATE TABLE IF NOT EXISTS DOB_M_FileInterfaceScheduleJob (
  Seq VARCHAR(20) NOT NULL PRIMARY KEY,
  Item VARCHAR(100) NOT NULL,
  ScheduleDay INT NOT NULL,
  ScheduleTime VARCHAR(5),
  IsActive CHAR(1) NOT NULL,
  RetryUploadFile INT
);
CREATE TABLE IF NOT EXISTS DOB_M_FileInterfaceScheduleJobItem (
  Item VARCHAR(100) NOT NULL,
  File_Seq VARCHAR(20) NOT NULL,
  FileUploadDownload VARCHAR(2) NOT NULL,
  FileName VARCHAR(255),
  FileFormat VARCHAR(10),
  FilePath VARCHAR(255),
  PRIMARY KEY (Item, File_Seq)
);
CREATE TABLE IF NOT EXISTS DOB_M_FileInterfaceFileExport (
  Seq VARCHAR(20) NOT NULL PRIMARY KEY,
  FileName VARCHAR(255),
  FileFormat VARCHAR(10),
  ExportFile_Type INT NOT NULL,
  ExportFileReport_Seq VARCHAR(20),
  NextRunTime DATETIME,
  SUGGESTED_RETRY INT,
  FINISH_CALLING_SP VARCHAR(20)
);
CREATE TABLE IF NOT EXISTS DOB_M_FileInterfaceReport (
  Seq VARCHAR(20) NOT NULL PRIMARY KEY,
  ReportClass VARCHAR(255) NOT NULL,
  ReportName VARCHAR(100),
  ReportPageUrl VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS DOB_M_FileInterfaceStoredProcedure (
  File_Seq VARCHAR(20) NOT NULL,
  OrderInSeq INT NOT NULL,
  StoredProcedure VARCHAR(1000) NOT NULL,
  FilePath VARCHAR(255),
  FileFormat VARCHAR(10),
  Status CHAR(1) NOT NULL,
  PRIMARY KEY (File_Seq, OrderInSeq)
);
CREATE TABLE IF NOT EXISTS DOB_M_RunningFileInterfaceExport (
  Seq INT AUTO_INCREMENT PRIMARY KEY,
  File_Seq VARCHAR(20), File_Name VARCHAR(255), File_Format VARCHAR(10), Export_Type CHAR(1),
  Export_Param_List VARCHAR(255), StartTime DATETIME, EndTime DATETIME, Web_User VARCHAR(50),
  Web_Site VARCHAR(20), TimeDelay CHAR(1) DEFAULT 'N', FileLastModifiedTime DATETIME
);
CREATE TABLE IF NOT EXISTS DOB_M_FileInterfaceUploadStatus (
  ImportID VARCHAR(20), ImportTime DATETIME, Status VARCHAR(50), Description VARCHAR(1000)
);
CREATE TABLE IF NOT EXISTS SYS_M_HOLIDAY (
  HOLIDAY DATE NOT NULL,
  SITE_SEQ VARCHAR(20) NOT NULL,
  PRIMARY KEY (HOLIDAY, SITE_SEQ)
);
CREATE TABLE IF NOT EXISTS SYS_M_WORKING_DOW (
  DOW VARCHAR(2) NOT NULL,
  IS_WORKING CHAR(1) NOT NULL,
  SITE_SEQ VARCHAR(20) NOT NULL,
  PRIMARY KEY (DOW, SITE_SEQ)
);

-- The client's screens (004_libui): each function reads the SQL key of its function code.
CREATE TABLE IF NOT EXISTS static_param (
  param_type VARCHAR(4) NOT NULL,
  param_code VARCHAR(40) NOT NULL,
  name VARCHAR(40),
  numeric_default BIGINT,
  char_default VARCHAR(40),
  `numeric` BIGINT,
  `char` VARCHAR(40),
  prerequisite TINYINT(1) NOT NULL DEFAULT 0,
  PRIMARY KEY (param_type, param_code)
);
CREATE TABLE IF NOT EXISTS checker_approval (
  action VARCHAR(20) NOT NULL,
  func_code VARCHAR(100) NOT NULL,
  control_key_value VARCHAR(255) NOT NULL,
  create_user VARCHAR(50),
  create_time DATETIME NOT NULL,
  remark VARCHAR(255),
  PRIMARY KEY (action, func_code, control_key_value, create_time)
);
CREATE TABLE IF NOT EXISTS active_schedule (
  sche_seq BIGINT NOT NULL PRIMARY KEY,
  exe_status CHAR(1) NOT NULL,
  prog_name VARCHAR(100),
  sche_name VARCHAR(100),
  sche_description VARCHAR(255),
  hske_next_schedule_dt DATETIME,
  sche_days_recur VARCHAR(20),
  hske_max_retries INT,
  hske_retries INT,
  hske_last_runtime DATETIME,
  hske_last_execute_by VARCHAR(50),
  hske_last_execute_status VARCHAR(50),
  func_param VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS report_master (
  ReportCode VARCHAR(50) NOT NULL PRIMARY KEY,
  ReportName VARCHAR(100)
);
CREATE TABLE IF NOT EXISTS export_option (
  ExportOption VARCHAR(20) NOT NULL PRIMARY KEY,
  Description VARCHAR(100)
);
CREATE TABLE IF NOT EXISTS report_job_item (
  REPORT_JOB_CODE VARCHAR(20) NOT NULL,
  CODE VARCHAR(18) NOT NULL,
  NAME VARCHAR(1000),
  REPORT_CODE VARCHAR(50),
  EXPORT_OPTION VARCHAR(20),
  USE_AUTO_DATE_PARAMS CHAR(1) NOT NULL DEFAULT '0',
  ADV_AE_OPTIONS VARCHAR(1000) NOT NULL DEFAULT '',
  PRIMARY KEY (REPORT_JOB_CODE, CODE)
);

REPLACE INTO T_SQL (SQL_PK_ID, SQL_STATEMENT1) VALUES
  ('appform.ViewSystemStaticParam', 'select param_type, param_code, numeric_default, char_default, `numeric`, `char`, name from static_param order by param_type, param_code'),
  ('appform.ViewSystemStaticParamDetail', 'select param_type, param_code, name, numeric_default, char_default, `numeric`, `char`, prerequisite from static_param order by param_type, param_code'),
  ('SmartUtility.UISystemParam', 'select `char` from static_param where param_code = :param_code'),
  ('appform.ViewReportSchedule', 'select exe_status, prog_name, sche_seq, hske_next_schedule_dt, sche_days_recur, hske_max_retries, hske_retries, hske_last_runtime, hske_last_execute_by, hske_last_execute_status, func_param, sche_name, sche_description from active_schedule order by sche_seq'),
  ('appform.ViewReportJobItem', 'select REPORT_JOB_CODE, CODE, NAME, REPORT_CODE, EXPORT_OPTION, USE_AUTO_DATE_PARAMS, ADV_AE_OPTIONS from report_job_item order by REPORT_JOB_CODE, CODE'),
  ('SITE0_MST.Report', 'select ReportCode, ReportName from report_master order by ReportCode'),
  ('SITE0_MST.Export', 'select ExportOption, Description from export_option order by ExportOption'),
  ('SITE0_MST.ReportJobItemCount', 'select CODE from report_job_item where REPORT_JOB_CODE = :REPORT_JOB_CODE and CODE = :REPORT_JOB_ITEM_CODE');

REPLACE INTO T_CONTROL_INFO_DEF (CNTL_PK_ID, CNTL_PK, CNTL_TABLE_UPD_CHNG) VALUES
  ('static_param', 'param_type,param_code', 'numeric_default,char_default,numeric,char,name'),
  ('checker_approval', 'action,func_code,control_key_value,create_time', 'create_user,remark'),
  ('report_job_item', 'REPORT_JOB_CODE,CODE', 'NAME,REPORT_CODE,EXPORT_OPTION,USE_AUTO_DATE_PARAMS,ADV_AE_OPTIONS');

-- The client's price-feed and chart views (007_obmenoui).
CREATE TABLE IF NOT EXISTS price_quote_access (
  cacc_user_code VARCHAR(50) NOT NULL,
  iv_code VARCHAR(20) NOT NULL,
  login_id VARCHAR(100),
  password VARCHAR(100),
  iv_broker_code VARCHAR(50),
  iv_param VARCHAR(255),
  rt_quote_page_url VARCHAR(255),
  PRIMARY KEY (cacc_user_code, iv_code)
);
CREATE TABLE IF NOT EXISTS rt_quote_url (
  iv_code VARCHAR(20) NOT NULL,
  `rank` INT NOT NULL,
  exchange_code VARCHAR(20) NOT NULL,
  iv_broker_code VARCHAR(50),
  iv_param VARCHAR(255),
  rt_quote_page_url VARCHAR(255),
  PRIMARY KEY (iv_code, `rank`, exchange_code)
);
CREATE TABLE IF NOT EXISTS user_remark (
  user_code VARCHAR(50) NOT NULL,
  remark_key VARCHAR(100) NOT NULL,
  remark_value VARCHAR(255),
  PRIMARY KEY (user_code, remark_key)
);
CREATE TABLE IF NOT EXISTS product_group_mapping (
  mapping_code VARCHAR(20) NOT NULL,
  exchange_code VARCHAR(20) NOT NULL,
  product_group VARCHAR(20) NOT NULL,
  mapping_exchange VARCHAR(20),
  mapping_product_group VARCHAR(20),
  PRIMARY KEY (mapping_code, exchange_code, product_group)
);
CREATE TABLE IF NOT EXISTS exchange (
  exchange_code VARCHAR(20) NOT NULL PRIMARY KEY,
  name VARCHAR(100)
);
CREATE TABLE IF NOT EXISTS product (
  product_id VARCHAR(60) NOT NULL PRIMARY KEY,
  exchange_code VARCHAR(20) NOT NULL,
  product_code VARCHAR(40) NOT NULL,
  name VARCHAR(100),
  status CHAR(1) NOT NULL DEFAULT 'A'
);

REPLACE INTO T_SQL (SQL_PK_ID, SQL_STATEMENT1) VALUES
  ('MeldaviaMktData.GetPriceQuoteAccess', 'select iv_code, login_id, password, iv_broker_code, iv_param, rt_quote_page_url from price_quote_access where cacc_user_code = :cacc_user_code'),
  ('RTQuotes.GetURL', 'select iv_broker_code, iv_param, rt_quote_page_url from rt_quote_url where iv_code = :iv_code and `rank` = :rank and exchange_code = :exchange_code'),
  ('SecurityService.GetUserRemarks', 'select remark_key, remark_value from user_remark where user_code = :user_code'),
  ('PatsOrderRouter.GetProductGroupMapping', 'select exchange_code, product_group, mapping_exchange, mapping_product_group from product_group_mapping where mapping_code = :mapping_code'),
  ('EXCHANGE', 'select exchange_code, name from exchange order by exchange_code'),
  ('EXCHANGE_MELDAVIA', 'select exchange_code from exchange order by exchange_code'),
  ('PRODUCT', 'select product_id, exchange_code, product_code, name, status from product where exchange_code like :exchange_code order by product_code'),
  ('MTSClientInfo.GetProductById', 'select product_id, exchange_code, product_code, name, status from product where product_id = :product_id'),
  ('MTSClientInfo.GetProductByCode', 'select product_id, exchange_code, product_code, name, status from product where exchange_code = :exchange_code and product_code = :product_code'),
  ('MTSClientInfo.GetFirstProductByCode', 'select product_id, exchange_code, product_code, name, status from product where product_code = :product_code order by product_id limit 1'),
  ('ProductManager.GetProductProfile', 'select product_id, exchange_code, product_code from product where :product_key in (product_id, product_code) order by product_id limit 1');

-- The delayed-quote login page of the DZHI view when the user has no access row of its own.
REPLACE INTO rt_quote_url (iv_code, `rank`, exchange_code, iv_broker_code, iv_param, rt_quote_page_url) VALUES
  ('MELDAVIA', 1, 'HKEX', 'MELDAVIA', '', 'http://127.0.0.1/mts.web/MeldaviaQuoteLogin.aspx');

-- The client's cached setup tables (obmeno.client.ClientCacheWorker): the first column is the key.
CREATE TABLE IF NOT EXISTS function_setup (
  function_type VARCHAR(50) NOT NULL PRIMARY KEY,
  client_setting VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS redis_parameter (
  param_key VARCHAR(100) NOT NULL PRIMARY KEY,
  param_value VARCHAR(255)
);

REPLACE INTO T_SQL (SQL_PK_ID, SQL_STATEMENT1) VALUES
  ('ClientCache.Function_Setup', 'select function_type, client_setting from function_setup'),
  ('ClientCache.Redis_Parameter', 'select param_key, param_value from redis_parameter');
