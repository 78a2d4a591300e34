/*
 * Maximum worksheet rows: 2^16 for .xls, 2^20 for .xlsx.
 */
namespace lib.info
{
    public class ExcelMaxRowLimit
    {
        public const int xls = 65536;

        public const int xlsx = 1048576;
    }
}
