using System.Data;
using System.Windows.Forms;
using lib.data;
using lib.info;
using lib.ui.control;

namespace obmeno.control
{
    /// <summary>
    /// Lists the products of an exchange, read by the product lookup's SQL key, for the user to
    /// pick one. It is a dialog of its own.
    /// </summary>
    public class ViewLookupProduct : lib.ui.form.UIFunctionFormView
    {
        private bool uniqueByCode;
        private string exchangeKey = "EXCHANGE";
        private string productKey = "PRODUCT";
        private UIGrid grid = new UIGrid { Dock = DockStyle.Fill };

        public ViewLookupProduct(bool a_unique_by_code)
        {
            uniqueByCode = a_unique_by_code;
            TopLevel = true;
            Text = "Products";
            Controls.Add(grid);
            grid.DoubleClick += (s, e) => { DialogResult = DialogResult.OK; };
        }

        public void setLookupExchangeKey(string a_key)
        {
            exchangeKey = a_key;
        }

        public void setLookupProductKey(string a_key)
        {
            productKey = a_key;
        }

        /// <summary>
        /// The chosen product's row, null when nothing was chosen. Products unique by code are
        /// listed from every exchange.
        /// </summary>
        public DataRow showLookup(Control a_owner, string a_exchange)
        {
            ParameterRow _param = new ParameterRow();
            _param.add("exchange_code", uniqueByCode ? "%" : a_exchange);
            grid.DataSource = ClientInfo.CurrentDBEngine.retrieveTable(productKey, _param).Copy();
            if (ShowDialog(a_owner) != DialogResult.OK)
                return null;
            return grid.getSelectedRow();
        }
    }
}
