/*
 * Derives from UIWinCombo and adds webLicenseOnly, a property whose setter stores into the public
 * field _webLicenseOnly and whose designer default is false.
 */
using System.ComponentModel;


namespace lib.ui.appform
{
    public class UIWinComboLicenseType : lib.ui.control.UIWinCombo
    {
        public bool _webLicenseOnly;

        public UIWinComboLicenseType()
        {             
        }

        [DefaultValue(false)]
        public bool webLicenseOnly
        {            
            set { _webLicenseOnly = value; }
            get { return true; }
        }
        public override void initializeUI()
        {
        }
    }
}
