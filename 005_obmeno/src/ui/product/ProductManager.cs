using System;
using System.Data;
using lib.data;
using lib.info;

namespace obmeno.ui.product
{
    /// <summary>
    /// A product of the client: its settings are kept under stitchedKeyName, exchange and code.
    /// </summary>
    public class ProductProfile
    {
        public string productId;
        public string stitchedKeyName;
    }

    public class ProductManager
    {
        /// <summary>
        /// The profile of the product of that id or code; null when there is none.
        /// </summary>
        public static ProductProfile getProductProfile(string a_key)
        {
            if (String.IsNullOrEmpty(a_key))
                return null;
            ParameterRow _param = new ParameterRow();
            _param.add("product_key", a_key);
            DataTable _table = ClientInfo.CurrentDBEngine.retrieveTable("ProductManager.GetProductProfile", _param);
            if (_table.Rows.Count == 0)
                return null;
            DataRow _row = _table.Rows[0];
            return new ProductProfile { productId = _row["product_id"].ToString(), stitchedKeyName = _row["exchange_code"] + "." + _row["product_code"] };
        }
    }
}
