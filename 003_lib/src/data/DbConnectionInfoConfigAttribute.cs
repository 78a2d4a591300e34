/*
 * Holds the database settings that PropertyReader reads from an XML file. ConfigurationElement
 * attributes tie element names to the fields and to the read methods. Those methods fill one
 * connection description, three maps from SQL keys to files, and the logger map. The constructor
 * gives every field an empty default, so a file with no matching section still leaves empty maps
 * and a blank DbConnectionInfo rather than nulls.
 */
using System;

namespace lib.data {
  [ConfigurationElement("datasource", true)]
  public class DbConnectionInfoConfigAttribute {
    public DbConnectionInfo systemConnectionInfo;
    
    [ConfigurationElement("mapping_database_sql", true)]
    public System.Collections.IDictionary sqlMapping;

    [ConfigurationElement("mapping_query", true)]
    public System.Collections.IDictionary tableSQLMapping;

    [ConfigurationElement("mapping_lookup_query", true)]
    public System.Collections.IDictionary lookupSQLMapping;

    [ConfigurationElement("loggers", true)]
    public LoggerConfigAttribute loggerConfig;
    
    public DbConnectionInfoConfigAttribute() {
      systemConnectionInfo = new DbConnectionInfo();
      sqlMapping = new System.Collections.Hashtable();
      tableSQLMapping = new System.Collections.Hashtable();
      lookupSQLMapping = new System.Collections.Hashtable();
      loggerConfig = new LoggerConfigAttribute();
    }

    [ConfigurationElement("datasource", true)]
    public void readConnectionInfo([ConfigurationElement("type")]String name, [ConfigurationElement("driver")]String driver, [ConfigurationElement("url")]String urlname, 
      [ConfigurationElement("host_name")]String host_name, [ConfigurationElement("user")]String username, [ConfigurationElement("password")]String password, [ConfigurationElement("instance")]String instance) {
      // Parsing ignores case, so "mysql" and "MySQL" give the same DBType. An unknown name makes
      // Enum.Parse throw ArgumentException, and a null name makes it throw ArgumentNullException,
      // before any field changes.
      DbConnectionInfo.DBType type = (DbConnectionInfo.DBType)System.Enum.Parse(typeof(DbConnectionInfo.DBType), name, true);
      DbConnectionInfo info;
      if (type == DbConnectionInfo.DBType.MySQL)
        info = new DbConnectionInfo();
      else
        info = new DbConnectionInfo();

      info.dbType = type;
      info.dbServer = driver;
      
      // When an application client exists, the URL and host come from GetClientInitInfoFunc and
      // the file's url and host_name values are ignored; otherwise the file values are used as
      // given.
      if (lib.util.Util.getApplicationClient() != null) {
        lib.func.GetClientInitInfoFunc func = lib.func.UtilFunc.criateFunc(typeof(lib.func.GetClientInitInfoFunc)) as lib.func.GetClientInitInfoFunc;
        info.name=func.url;
        info.host = func.host;
      }else {
        info.name = urlname;
        info.host = host_name;
      }
      
      info.user = username;
      info.password = password;
      info.database = instance;
      
      // This assignment comes last, so a later datasource element replaces the whole connection
      // set by an earlier one.
      systemConnectionInfo = info;
    }
    
    [ConfigurationElement("mapping_database_sql", true)]
    public void readSqlMapping([ConfigurationElement("sql")]String sql, [ConfigurationElement("file")] String file) {
      // The Hashtable indexer is used, so a repeated sql key keeps the file of the last element
      // instead of throwing.
      sqlMapping[sql] = file;
    }

    [ConfigurationElement("mapping_query", true)]
    public void readTableSQLMapping([ConfigurationElement("sql")]String sql, [ConfigurationElement("file")] String file) {
      tableSQLMapping[sql] = file;
    }

    [ConfigurationElement("mapping_lookup_query", true)]
    public void readLookupSQLMapping([ConfigurationElement("sql")]String sql, [ConfigurationElement("file")] String file) {
      lookupSQLMapping[sql] = file;
    }

    [ConfigurationElement("loggers", true)]
    public void readLoggers([ConfigurationElement("logger")]String name, [ConfigurationElement("level")] String level, [ConfigurationElement("file")] String file) { 
      // Level and file are joined with a semicolon, so level DEBUG and file app.log give
      // "DEBUG;app.log".
      loggerConfig.loggerConfigMapping[name]=level+";"+file;
    }
  }
  
}
