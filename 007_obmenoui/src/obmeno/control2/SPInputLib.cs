/*
 * Provides two input controls for picking an exchange and a product. TextBoxExchange is a lookup
 * combo that adds an input_channel filter to its lookup parameters and can pre-fill the user's
 * default exchange. TextBoxProduct is an upper-case text box. It turns typed codes, including '#'
 * shortcut forms, into product rows through MTSClientInfo when validated, and records the
 * product_id in _last_valid_id. It also shows the product name in an optional linked label. F1
 * opens a lookup view, and the LookupValueChanging event fires before the chosen code is written
 * into the box. A host must set exchangeCode before validation, because product resolution depends
 * on it unless isUniqueByCode is set.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using lib.ui;
using lib.ui.events;
using lib.util;
using lib.exception;
using lib.data;
using lib.ui.form;
using lib.ui.control;
using lib.info;
using mts.info;
using Janus.Windows.GridEX;
using System.Data;
using Janus.Windows.GridEX.EditControls;
namespace obmeno.control2
{
    /// <summary>
    /// Lookup combo whose key defaults to "EXCHANGE". A host or designer can replace the key before
    /// initializeUI runs.
    /// </summary>
    public class TextBoxExchange : UICombo
    {
        bool _setDefaultExchange = true;
        public TextBoxExchange()
        {
            this.lookupKey = "EXCHANGE";
        }
        [System.ComponentModel.DefaultValue("EXCHANGE")]
        public override string lookupKey { get { return base.lookupKey; } set { base.lookupKey = value; } }
        public override void initializeUI()
        {
            // add special filter on client-input-channel
            if (this.lookupParameter == null) this.lookupParameter = new lib.data.ParameterRow();
            // An existing parameter row is reused, so parameters a host added earlier are kept
            // next to input_channel.
            this.lookupParameter.addParameter("input_channel", mts.info.MTSClientInfo.getStationOrderInputChannel());

            // The filter is added before the base setup runs, so it is already in place when that
            // setup executes.
            base.initializeUI();
            // The default exchange overrides Text and Value only after base setup and only when
            // non-empty. An empty default leaves whatever the base setup chose.
            if (this.setDefaultExchange)
            {
                string defaultExchange = MTSClientInfo.getUserDefaultExchangeCode();
                if (!lib.util.Library.isEmpty(defaultExchange))
                {
                    this.Text = defaultExchange;
                    this.Value = defaultExchange;
                }
            }
        }
        [System.ComponentModel.DefaultValue(true)]
        public bool setDefaultExchange { get { return _setDefaultExchange; } set { _setDefaultExchange = value;}}
    }
    [ToolboxBitmap(typeof(System.Windows.Forms.TextBox))]
    public class TextBoxProduct : UITextBox
    {
        public string lookupExchangeKey { get; set; } // exchange key to be used when do lookup
        public string lookupProductKey { get; set; } // product key to be used when do lookup
        
        System.Windows.Forms.Label _lblName = null;
        bool _activeOnly = true;
        bool _fieldValidation = true; // perform any field validation, .
        /// <summary>
        /// product_id of the last row accepted by setInfo, or null when there is none.
        /// isValidProduct, findProductInfo and productInfo all depend on it.
        /// </summary>
        string _last_valid_id = null;
        /// <summary>
        /// Exchange used to format and resolve typed codes. It is ignored by getProduct when
        /// isUniqueByCode is true.
        /// </summary>
        string _exchangeCode = null;
        /// <summary>
        /// When true, codes are resolved across all exchanges and the label shows the product-group
        /// name.
        /// </summary>
        public bool isUniqueByCode = false;

        // ========== events =============

        public event LookupValueChangingEventHandler LookupValueChanging;
        public TextBoxProduct()  //Product always in upper case
        {
            InitializeComponent();
            this.CharacterCasing = CharacterCasing.Upper;
        }
        private void init()
        {
        }
        private void InitializeComponent()
        {
            this.Name = "TextBoxProduct";
            this.Size = new System.Drawing.Size(280, 24);
        }
        /// <summary>
        /// Set cursor at start for new input
        /// </summary>
        /// <param name="e"></param>

        private bool alreadyFocused; // auto highlight textbox on first click

        protected override void OnGotFocus(EventArgs e)
        {

            base.OnGotFocus(e);
            // On the first click on the form, the whole text is selected and alreadyFocused is
            // set, so OnMouseUp does not select it again. Otherwise the caret moves to the start.
            if (this.selectOnEntry)
            {
                if (lib.util.ClientLib.isFirstClickOnForm(this))
                {
                    SelectAll();
                    alreadyFocused = true;
                }
                else Select(0, 0);
            }
        }

        /// <summary>
        /// Added to implement auto highlight textbox for every first clicks
        /// </summary>
        /// <param name="mevent"></param>
        protected override void OnMouseUp(System.Windows.Forms.MouseEventArgs mevent)
        {
            base.OnMouseUp(mevent);
            if (this.selectOnEntry)
            {
                // SelectionLength is used to sense whether the user has selected a few chars before
                //this is to prevent automatic reject user keyChar.
                if (!alreadyFocused && this.SelectionLength == 0)
                {
                    // The flag is set before SelectAll, so later mouse-ups during the same focus
                    // keep any selection the user makes.
                    alreadyFocused = true;
                    SelectAll();
                }
            }
        }

        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            if (this.selectOnEntry)
            {
                // reset alreadyFocused on each loss of focus to the other controls
                alreadyFocused = false;
            }
        }
        private void debugOut(Object a_msg, params object[] a_param)
        {
            lib.util.Library.debugOut(this, a_msg, a_param);
        }
        [System.ComponentModel.DefaultValue(true)]
        public bool fieldValidation { get { return _fieldValidation; } set { _fieldValidation = value; } }

        [System.ComponentModel.DefaultValue(true)]
        public bool activeOnly { get { return _activeOnly; } set { _activeOnly = value; } }

        [System.ComponentModel.DefaultValue(null)]
        public string exchangeCode { get { return _exchangeCode; } set { _exchangeCode = value; } }
        /// <summary>
        /// True only after setInfo accepted a row with no later clear or failed validation since.
        /// </summary>
        public bool isValidProduct()
        {
            return _last_valid_id != null;
        }
        /// <summary>
        /// setInfo runs before Text is changed. If setInfo throws (an inactive product while
        /// activeOnly is set), the text and the previous valid id stay as they were.
        /// </summary>
        public void setProductCode(string a_code)
        {
            setInfo(getProduct(a_code));
            this.Text = a_code;
        }
        /// <summary>
        /// A '#' in the stored id marks the shortcut form "EXCH:CODE#n" written by getProduct. It
        /// is split on ':', the code part is mapped back through getProductCodeFromShortcut, and
        /// the row is fetched by that id. Column 0 is then reset to the stored shortcut id.
        /// Example: "AB:XYZ#1" gives exchange "AB" and code "XYZ#1".
        /// </summary>
        public DataRow findProductInfo()
        {
            if (_last_valid_id == null) return null;
            string id = "";
            DataRow row;
            // if it is unique by code where the loaded row has not changed exchange code, use temporary method : reload
            if (_last_valid_id.IndexOf('#') > -1)
            {
                string origExchg = _last_valid_id.ToString().Split(':')[0];
                string prodCode = _last_valid_id.ToString().Split(':')[1];
                id = origExchg + ":" + MTSClientInfo.getProductCodeFromShortcut(origExchg, prodCode); // product code may change, started with full-id
                row = MTSClientInfo.getProductById(id);
                row[0] = _last_valid_id; //take back original product_id!, incase there is a change in the value.
            }
            else
            {
                row = MTSClientInfo.getProductById(_last_valid_id);
            }
            return row;
        }
        /// <summary>
        /// Throws when there is no valid product. Unlike findProductInfo, it passes _last_valid_id
        /// to getProductById as is, even when it carries a '#'.
        /// </summary>
        public DataRow productInfo
        {
            get
            {
                if (_last_valid_id == null)
                    throw new lib.exception.AppException("Error.NotFound", "=Product");
                return MTSClientInfo.getProductById(_last_valid_id);
            }
        }
        /// <summary>
        /// Clears the text, the label and the valid id together.
        /// </summary>
        public void clearText()
        {
            this.Text = null;
            setInfo(null);
        }
        [System.ComponentModel.DefaultValue(null)]
        public System.Windows.Forms.Label labelName { get { return _lblName; } set { _lblName = value; } }
        /// <summary>
        /// Single place where the valid id and the label change. Null clears both. An inactive row
        /// with activeOnly set throws before any state changes, with a message looked up by its
        /// status. Otherwise the label and the id are filled from the row.
        /// </summary>
        private void setInfo(DataRow a_row)
        {
            if (a_row != null)
            {
                string status = a_row["status"].ToString();
                if (this.activeOnly && status != "A")
                {
                    throw new lib.exception.AppException("Error.NotActiveProduct", ClientInfo.msg("Lookup.PRO_STATUS." + status));
                }
                if (this.labelName != null )
                {
                    if (isUniqueByCode)
                    {
                        this.labelName.Text = MTSClientInfo.getProductNameFromProductGroup(a_row);
                    }else
                    {
                        this.labelName.Text = a_row["name"].ToString();
                    }
                }
                _last_valid_id = a_row["product_id"].ToString();
            }
            else
            {
                if (this.labelName != null) this.labelName.Text = null;
                _last_valid_id = null;
            }
        }
        /// <summary>
        /// Redeclared so the designer default matches the Upper casing set in the constructor.
        /// </summary>
        [System.ComponentModel.DefaultValue(CharacterCasing.Upper)]
        public new CharacterCasing CharacterCasing
        {
            get { return base.CharacterCasing; }
            set { base.CharacterCasing = value; }
        }
        /// <summary>
        /// Returns null instead of throwing. OnValidating uses it when fieldValidation is off, so
        /// an unknown code just clears the state.
        /// </summary>
        public DataRow findProduct(string a_code)
        {
            try
            {
                return getProduct(a_code);
            }
            catch (Exception)
            {
                return null;
            }
        }
        /// <summary>
        /// In unique mode, the shortcut is resolved with "%" as the exchange and the first product
        /// with that code is taken. Its exchange is read from the text before ':' in column 0. In
        /// both modes, a code containing '#' has column 0 rewritten to "exchange:code". Example:
        /// row id "AB:XYZ" and input "XYZ#1" give "AB:XYZ#1", which findProductInfo later
        /// recognises.
        /// </summary>
        private DataRow getProduct(string a_code)
        {
            if(isUniqueByCode)
            {
                // "STI" can point to "SES:STI" or "SESSF:STI"
                // 2021-09-14: take the oldest product product. bug: SESSF:STI is ora stk,, and do not have pricefeed information, hence cannot be linked to.

                //2023-12-08: shortcut not loading due to TESTFF#STI is found but getProductByCode return null because the first match is "SIN  :TESTFF"

                var anyExch = "%";
                var prodCode = MTSClientInfo.getProductCodeFromShortcut(anyExch, a_code);
                var row = MTSClientInfo.getFirstProductByCode(prodCode); // product may not exist in client, querry form db. loaded on demand
                // fix failing the lookup because contains the shortcut
                var exchg = row[0].ToString().Split(':')[0];
                if(a_code.IndexOf('#') > -1)
                {
                    row[0] = exchg + ":" + a_code; //gudang#1 instead of gudang
                }
                return row;
            }else
            {
                debugOut("exchange_code={0};product_code={1}",this.exchangeCode, a_code);
                var prodCode = MTSClientInfo.getProductCodeFromShortcut(this.exchangeCode, a_code);
                var row = MTSClientInfo.getProductByCode(this.exchangeCode, MTSInfo.formatProductCode(this.exchangeCode, prodCode));
                // fix failing the lookup because .. contains the shortcut
                if (a_code.IndexOf('#') > -1)
                {
                    row[0] = this.exchangeCode + ":" + a_code; //gudang#1 instead of gudang
                }
                return row;
            }
        }
        /// <summary>
        /// The lookup view receives the uniqueness flag, any optional keys and the current
        /// exchangeCode. On a pick, LookupValueChanging is raised before Text is set, so handlers
        /// can update the exchange first. setInfo is not called here; the pick is resolved when the
        /// box is next validated.
        /// </summary>
        public DataRow showLookup()
        {
            DataRow row= null;
            obmeno.control.ViewLookupProduct view = new control.ViewLookupProduct(this.isUniqueByCode);
            if (!string.IsNullOrEmpty(this.lookupExchangeKey))
            {
                view.setLookupExchangeKey(this.lookupExchangeKey);
            }
            if (!string.IsNullOrEmpty(this.lookupProductKey))
            {
                view.setLookupProductKey(this.lookupProductKey);
            }
            row = view.showLookup(this, this.exchangeCode);
            if (row != null)
            {
                if (row != null) this.OnLookupValueChanging(new LookupValueChangingEventArgs(row));
                this.Text = row["product_code"].ToString();
                this.SelectAll();
            }
            return row;
        }
        /// <summary>
        /// Exceptions from handlers are reported through errHandle and not passed on. The cursor is
        /// reset in every case.
        /// </summary>
        protected virtual void OnLookupValueChanging(LookupValueChangingEventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                if (this.LookupValueChanging != null) LookupValueChanging(this, e);
            }
            catch (Exception ex)
            {
                lib.util.ClientLib.errHandle(this, ex);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }
        /// <summary>
        /// Enter Key: validating event
        /// </summary>
        /// <param name="e"></param>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            try
            {
                if (!e.Handled)
                {
                    Cursor.Current = Cursors.WaitCursor;
                    // F1 marks the key as handled and opens the lookup. base.OnKeyDown still runs
                    // afterwards, so KeyDown subscribers see Handled as true.
                    if (e.KeyCode == Keys.F1)
                    {
                        e.Handled = true;
                        this.showLookup();
                    }
                }

            }
            catch (Exception ex)
            {
                lib.util.ClientLib.errHandle(this, ex);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
            base.OnKeyDown(e);
        }
        protected override void OnValidating(System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                // The text is normalised with formatProductCode and written back before any
                // lookup. Empty text clears the valid product.
                if (!lib.util.Library.isEmpty(this.Text))
                {
                    string _productCode = MTSInfo.formatProductCode(exchangeCode, this.Text);
                    this.Text = _productCode;
                    // The code is re-resolved only when the text changed or no valid product is
                    // held. getProduct lets errors surface, while findProduct turns them into a
                    // cleared state.
                    if (this.isValueModified() || _last_valid_id == null)
                    {
                        DataRow row;
                        if (fieldValidation) //used in maintenance
                        {
                            row = getProduct(_productCode);
                        }else //used in lookup purpose
                        {
                            row = findProduct(_productCode);
                        }
                        setInfo(row);
                    }
                }
                else //nulled
                {
                    setInfo(null);
                }
            }
            catch (Exception ex)
            {
                // On any failure, the error is reported, the state is cleared and validation is
                // cancelled, so focus stays in the box.
                lib.util.ClientLib.errHandle(this, ex);
                setInfo(null);
                e.Cancel = true;
            }
            base.OnValidating(e);
        }
    }
}
