using System.Data;
using lib.data;
using lib.util;
using System.Runtime.CompilerServices;
using lib.margin.interfaces;

namespace lib.info
{
	/// <summary>
	/// Client data collector entry
	/// </summary>
	public class ClientDataCollector : IDataCollector {
		/// <summary>
		/// Retrieve batch data from the
		/// client implemented <c>IDataCollector</c> object. This implemented object is designed to support batch retrieval. Not suited for common client side lookup.
		/// </summary>
		/// <param name="a_key">TYPE-UID field</param>
		/// <param name="a_param">table view definition</param>
		/// <param name="a_sql_param">query condition</param>
		/// <returns>retrieved table</returns>
		public DataTable retrieveTable(string a_key, ParameterRow a_param, SqlParameterRow a_sql_param) {
			return null;
		}
	}
}
