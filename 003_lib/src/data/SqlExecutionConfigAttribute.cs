/*
 * Holds a single SqlStatement, sqlExecuteTestConnection, as SQL execution configuration.
 */
namespace lib.data {
  public class SqlExecutionConfigAttribute {
    public SqlStatement sqlExecuteTestConnection;
  }
}
