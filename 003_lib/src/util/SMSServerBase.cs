/*
 * Abstract base for SMS sending components that gives the SMSServer interface its default
 * behaviour. The full sendSMS returns null until a subclass overrides it. Vendor code and SMS id
 * are set through write-only properties and read back through virtual getters.
 */
using System;
using System.ComponentModel;
using System.Net.Sockets;

using lib.data;

namespace lib.util {
	// ========================================================================================
	// Definition for SMS Server Base Component
	// ========================================================================================
    public  abstract partial class SMSServerBase : System.ComponentModel.Component, SMSServer
    {
        public virtual string sendSMS(string a_mobile, string a_msg, string a_lang, string a_code, string a_ref, string a_params, bool a_resend) {
            return null;
        }

        /// <summary>
        /// Forwards to the full overload with empty code, reference and params and with resend off,
        /// so subclasses only need to override the full one.
        /// </summary>
        public string sendSMS(string a_mobile, string a_msg, string a_lang) {
            return sendSMS(a_mobile, a_msg, a_lang, "", "", "", false);
        }

		public SMSServerBase(string a_defaultVendorCode) {
			_defaultVendorCode = a_defaultVendorCode;
		}

		public string VendorCode {
			set { _vendorCode  = value; }
		}

		public string SMSID {
			set { _smsId  = value; }
		}

		public virtual void start(string a_site) {
		}

		public virtual void stop() {
		}

		public virtual string getSMSID() {
			return _smsId;
		}

		public virtual string getVendorCode() {
			return _vendorCode;
		}

        /// <summary>
        /// Strips a leading 852, so 85291234567 becomes 91234567; any other number is returned
        /// unchanged.
        /// </summary>
        public virtual string getRawPhoneNumber(string a_phone) {
            if (a_phone.StartsWith("852"))    // be backward compatible
            {
                return a_phone.Substring(3);
            }
            else
            {
                return a_phone;
            }

        }

        /// <summary>
        /// A gateway return of exactly "0" becomes "-1"; any other value is passed to
        /// getErrorReturned, and that result is returned.
        /// </summary>
        public virtual string decodeVendorRef(string a_return)
        {
            if (a_return == "0")
            {
                return "-1";
            }
            string _gw_ref = SMSServerBase.getErrorReturned(a_return);

            return _gw_ref;
        }

		private string _smsId;
		private string _vendorCode;
		private string _defaultVendorCode;

    }

}
