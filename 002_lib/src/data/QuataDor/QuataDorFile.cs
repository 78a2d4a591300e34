/*
 * Builds QuataDor file names from a firm id, file code and timestamp, and decides whether a date
 * falls in the new version period. The cutoff date lives in one static field shared by all
 * callers, so it should be set before isNewVersion is called. If it is never set, it stays
 * DateTime.MinValue and every date counts as new.
 */
using System;

namespace lib.data.QuataDor {
  public class QuataDorFile {
    static DateTime newVersionDate;
  public static DateTime NewVersionDate {
      get {
        return newVersionDate;
      }
      set {
        newVersionDate = value;
      }
    }

    /// アプリ内部でおかしな値になっていた場合にも、まずはライブラリがチェックして見る
    public static bool isNewVersion() {
      return (isNewVersion(DateExtension.getSystemDate()));
    }

    public static bool isNewVersion(DateTime a_date) {
      // Compare returns zero for equal dates, so a date exactly on the cutoff counts as new.
      return (DateTime.Compare(a_date, NewVersionDate) >=  0);
    }

    public static string RejectFilePath {
      get {
        return ("./quatador/reject");
      }
    }

    /**
        QuataDorの共通する命名ルール後方27桁
        ＊＊＊＊＊＊＊＊_＊＊＊＊_InvestList_abcdefghijklm_2007_1125_164249_0
        FileCode________FirmCode__記録種別__________システム日_____時刻__VERSION

        @return
        null:変数が適性ではありません
        空文字:QuataDorのファイル名規則に当てはまらなかったか、FirmIdが入っていない

    */
    public static string getFileName(string a_fileCode, string a_firmId, DateTime a_systemDate) {
      if (strEx.isNullOrWhiteSpace(a_fileCode) || a_systemDate == null) {
        return null;
      }
      string ls_firmId = a_firmId;
      MELROREXLog.TraceLog.getInstance().write("FirmId=[" + ls_firmId + "]");
      // A blank firm id returns an empty string rather than null, which lets callers tell it apart
      // from a blank file code.
      if (strEx.isNullOrWhiteSpace(ls_firmId)) {
        return ("");
      }

      // For example, firm "F1", code "InvestList" and 2007-11-25 16:42:49 give
      // "F1_InvestList_20071125_164249_0", where the trailing 0 is copied literally.
      string ls_fileName = ls_firmId + "_" + a_fileCode + "_" + a_systemDate.ToString("yyyyMMdd_HHmmss_0");
      MELROREXLog.TraceLog.getInstance().write("FileName=[" + ls_fileName + "]");

      return (ls_fileName);
    }
  }
}
