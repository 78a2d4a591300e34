/*
 * Groups the user-account and database-connection configuration holders into one server setting
 * object.
 */
namespace lib.data {
  public class ServerSettingConfigAttribute {
    public UserAccountConfigAttribute userAccountConfig;
    public DbConnectionInfoConfigAttribute dbConnectionInfoConfig;
  }
}
