/*
 * Groups unrelated string codes: batch interface submenu access-right codes with upload and export
 * markers, report type codes and short-sell flag codes. Values are matched literally, so case and
 * the surrounding dots matter.
 */
namespace lib.info {
  public class InterfaceFileAccessRight
  {
    /* Access Right */
    public const string BatchInterfaceSubmenuCode = "BITFF";
    public const string BatchInterfaceSchedulerSubmenuCode = "BITFFSC";

    public const string UploadInterface   = ".U.";
    public const string ExportInterface   = ".D.";
  }


  public class HKIDR_RptType 
  {
    public const string Aggr = "AGGR";
    public const string Bcan_Err = "BCAN_ERR";
    public const string Off_ExCh = "OFF_EXCH";
  }

  public class ShortSellFlag
  {
    public const string BuyCover = "BC";
    public const string ShortSell = "SS";
  }
}
