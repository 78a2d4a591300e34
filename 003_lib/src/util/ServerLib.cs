using System;
using System.Web;

using lib.data;
using lib.util;

namespace lib.util {
	/// <summary>
	/// Base class for server side lib
	/// </summary>
	public class ServerLib {
		/// <summary>
		/// One generator is shared by the whole process through newSeqGuid.
		/// </summary>
		private static SeqGuidInfo idGenerator;

		static ServerLib() {
			idGenerator = new SeqGuidInfo();
		}

		#region GUID
		public class SeqGuidInfo {
			private string header;
			private int nextId;
			private Random randomNumber;

			string dateTimeFormat;
			public SeqGuidInfo() {
				dateTimeFormat = "yyyyMMddHHmmss";
				nextId = 1;
				randomNumber = new Random();
				// The header is the formatted time, then a random value of 6 digits, then the date
				// again. With the default format that is 14 + 6 + 8 = 28 characters, so each id is
				// 34 characters.
				header = getSysDate().ToString(dateTimeFormat) + randomNumber.Next(100000, 999999).ToString() + lib.util.ServerLib.getSysDate().ToString("yyyyMMdd");
			}

			/// <summary>
			/// create a new id generator with assigned datetime format
			/// </summary>
			/// <param name="a_datetime_format">format in [yyyyMMddHHmmss], refer to .net datetime format</param>
			public SeqGuidInfo(string a_datetime_format) {
				dateTimeFormat = a_datetime_format;
				nextId = 1;
				randomNumber = new Random();
				header = getSysDate().ToString(dateTimeFormat) + randomNumber.Next(100000, 999999).ToString() + lib.util.ServerLib.getSysDate().ToString("yyyyMMdd");
			}

			/// <summary>
			/// get new guid
			/// </summary>
			public string nextGuid() {
				// The lock keeps the increment and a header reset atomic between threads.
				lock (this) {
					// Ids run from 1 to 999998. The call that reaches 999999 gets a new header and
					// returns it with suffix "000000", and numbering then restarts at 000001.
					if (nextId >= 999999) {
						/// reset counter and datetime header
						nextId = 1;
						header = getSysDate().ToString(dateTimeFormat) + randomNumber.Next(100000, 999999).ToString() + lib.util.ServerLib.getSysDate().ToString("yyyyMMdd");
						return header + "000000";
					}
					return header + nextId++.ToString("000000");
				}
			}
		}
		#endregion


		#region SysDate
		public static System.DateTime getSysDate() {
			return System.DateTime.Now;
		}

		public static System.DateTime getSysDateTime() {
			return getSysDate();
		}

		public static string newSeqGuid() {
			return idGenerator.nextGuid();
		}

		public static string getReportLanguage(object a_user_data) {
			// Always returns "EN", whatever a_user_data holds.
			return "EN";
		}

		public static void displayCLRMonitors(object state) {
		}
		#endregion

	} // end of class ServerLib
} // end of namespace lib.util
