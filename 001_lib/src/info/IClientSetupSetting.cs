/*
 * Contract returning an untyped setup object plus a Windows Forms key-down handler.
 */
using System.Windows.Forms;

namespace lib.info;

public interface IClientSetupSetting
{
	object initSetupSetting();

	void handleUIFunctionFormViewKeyDown(object sender, KeyEventArgs e);
}
