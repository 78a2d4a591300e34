#pragma warning disable 1574,1591

using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Media;

using lib.data;
using lib.info;
using lib.ui;
using lib.Properties;
using System.Runtime.InteropServices;
using System.Drawing.Imaging;
using System.Threading;
using lib.message;

#pragma warning restore 1574,1591

namespace lib.util {
	/// <summary>
	/// Client-side common library to support various logic handling
	/// </summary>
	public class ClientLib {
		/// <summary>
		/// Cache dictionary for images
		/// </summary>
		static IDictionary imageCache = new Hashtable();
		/// <summary>
		/// Cache dictionary for icons
		/// </summary>
		static IDictionary iconCache = new Hashtable();
		/// <summary>
		/// Thread item for syncing sound playing process
		/// </summary>
		static KeyItemProcess pSyncSoundThread = new KeyItemProcess("SyncSoundThread", new WaitCallback(PlaySoundSync), true);

		/// <summary>
		/// Get the image by name and size
		/// </summary>
		/// <param name="a_name">Name of the image</param>
		/// <param name="a_size">Size of the image</param>
		/// <returns>image object</returns>
		static public Image getImage(string a_name, Size a_size) {
			return null;
		}

		/// <summary>
		/// Get the image by name and size. Size used a integer version (for square image). Convert <paramref name="a_size" /> to a Size object and call
		/// <paramref name="ClientLib.getImage(string, Size)" /> to get the image
		/// </summary>
		/// <param name="a_name">Name of the image</param>
		/// <param name="a_size">Size of the image</param>
		/// <returns>image object</returns>
		static public Image getImage(string a_name, int a_size) {
			return null;
		}



		/// <summary>
		/// Get the image by name and its auto size (under tag Image). It is designed for applying logic dependent images like tab page header
		/// </summary>
		/// <param name="a_name">Name of the image</param>
		/// <returns>image object</returns>
		static public Image getImage(string a_name) {
			return null;
		}



		/// <summary>
		/// Get the icon by name for form icon
		/// </summary>
		/// <param name="a_name">Name of the icon</param>
		/// <returns></returns>
		static public Icon getIcon(string a_name) {
			return null;
		}

		/// <summary>
		/// Get margin call and collateral call image info
		/// </summary>
		/// <param name="a_cacc">Collateral account info</param>
		/// <returns>dictionary loaded with image info</returns>
		static public Dictionary<string, string> getMFImageInfo(DataRow a_cacc) {
			return null;
		}

		/// <summary>
		/// Convert the input exception to localized message if the input exception is <c>ResponseException</c>.
		/// </summary>
		/// <param name="a_exception">the exception to be handled to see if the message is localizable</param>
		/// <returns>localized message if <paramref name="a_exception" /> is <c>ResponseException</c>
		/// or the original message in the exception
		/// </returns>
		static public string getLocalizedExceptionMessage(Exception a_exception) {
			return null;
		}

		/// <summary>
		/// Convert the input exception to localized message if the input exception is <c>ResponseException</c>.
		/// </summary>
		/// <param name="a_exception">the exception to be handled to see if the message is localizable</param>
		/// <returns>localized message if <paramref name="a_exception" /> is <c>ResponseException</c>
		/// or the original message in the exception
		/// </returns>
		static public string getLocalizedExceptionMessageTradingLimitCust(Exception a_exception) {
			return null;
		}

		/// <summary>
		/// Handle all unexpected exceptions will be redirected to this method, displaying error message with fenvarix warnings
		/// </summary>
		/// <param name="a_sender">calling form</param>
		/// <param name="a_exception">unexpected exception</param>
		static public void errHandle(object a_sender, Exception a_exception) {
		}

		/// <summary>
		/// Traverse up the parent chains to find the calling form
		/// </summary>
		/// <param name="a_control">source form</param>
		/// <returns>found form</returns>
		static public Form findForm(object a_control) {
			return null;
		}

		/// <summary>
		/// Whether the control got its focus from a click of the mouse, the first click that
		/// reaches it.
		/// </summary>
		public static bool isFirstClickOnForm(Control a_control) {
			return Control.MouseButtons == MouseButtons.Left;
		}

		/// <summary>
		/// Set the DataRow numeric field to zero (for adding a new row)
		/// </summary>
		/// <param name="a_row">modified DataRow</param>
		public static void setDataRowNumericFieldZero(DataRow a_row) {
		}

		/// <summary>
		/// Set the DataRow date time field to system date (for adding a new row)
		/// </summary>
		/// <param name="a_row">modified DataRow</param>
		/// /// <param name="a_date">input date</param>
		public static void setDataRowDataTimeFieldSystemDate(DataRow a_row, DateTime a_date) {
		}

		/// <summary>
		/// Set the DataRow date time field to system date (for adding a new row)
		/// </summary>
		/// <param name="a_row">modified DataRow</param>
		public static void setDataRowDataTimeFieldSystemDate(DataRow a_row) {
		}

		/// <summary>
		/// Show Yes/No/Cancel confirm messages to end user with default button as <c>default_button</c>
		/// </summary>
		/// <param name="a_control">show message form</param>
		/// <param name="a_msg">showing message</param>
		/// <param name="a_buttons">button options</param>
		/// <param name="a_default_button">default button</param>
		/// <returns>Yes, No or Cancel button click result</returns>
		public static DialogResult showConfirm(object a_control, string a_msg, MessageBoxButtons a_buttons, MessageBoxDefaultButton  a_default_button) {
            return default(DialogResult);
        }

		/// <summary>
		/// Show Yes/No/Cancel confirm messages to end user with default button as first button
		/// </summary>
		/// <param name="a_control">show message form</param>
		/// <param name="a_msg">showing message</param>
		/// <param name="a_buttons">button options</param>
		/// <returns>Yes, No or Cancel button click result</returns>
		public static DialogResult showConfirm(object a_control, string a_msg, MessageBoxButtons a_buttons) {
            return default(DialogResult);
        }

		/// <summary>
		/// Show error message in message box
		/// </summary>
		/// <param name="a_control">show message form</param>
		/// <param name="a_msg">showing message</param>
		/// <returns>return on Dialog result</returns>
		public static void showError(object a_control, string a_msg) {
        }

		/// <summary>
		/// Debug outpuut message
		/// </summary>
		/// <param name="a_msg">showing message</param>
		/// <param name="a_param"></param>
		/// <returns>return on Dialog result</returns>
		private static void debugOut(object a_msg, params object[] a_param) {
		}


		/// <summary>
		/// Show normal message in message box
		/// </summary>
		/// <param name="a_control">show message form</param>
		/// <param name="a_msg">showing message</param>
		/// <returns></returns>
		public static void showMessage(object a_control, string a_msg) {
		}

		/// <summary>
		/// Show normal message in message box
		/// </summary>
		/// <param name="a_control">show message form</param>
		/// <param name="a_msg">showing message</param>
		/// <returns></returns>
		public static void showMessage(object a_control, string a_msg, MessageBoxIcon a_icon) {
		}

		/// <summary>
		/// Unbind control datasource
		/// </summary>
		/// <param name="a_control">bind control</param>
		/// <param name="a_bindname">ADO.NET control property name (e.g. Text or Value)</param>
		public static void unbindControlDataSource(Control a_control, string a_bindname) {
		}

		/// <summary>
		/// Bind control datasource
		/// </summary>
		/// <param name="a_control"></param>
		/// <param name="a_bindname"></param>
		/// <param name="a_datasource"></param>
		/// <param name="a_datamember"></param>
		public static void bindControlDataSource(Control a_control, string a_bindname, object a_datasource, string a_datamember) {
		}

		/// <summary>
		/// Work around for UI designer to determine whether it is in design mode
		/// </summary>
		/// <param name="a_control">the control implemented <c>IComponent</c></param>
		/// <returns><c>true</c> if in design mode</returns>
		/// <returns><c>false</c> if not in design mode</returns>
		public static bool isDesignMode(IComponent a_control) {
            return (bool) true;
        }

		/// <summary>
		/// Return the litral string if match with the one in language table
		/// </summary>
		/// <param name="a_text">literal text to be matched</param>
		/// <returns>matched literal text</returns>
		public static string getLocalizedString(string a_text) {
			return null;
		}

		/// <summary>
		/// Return the litral string if match with the one in language table
		/// </summary>
		/// <param name="a_control">the form calling this routine</param>
		/// <param name="a_text">language controlled text</param>
		/// <returns>localized text</returns>
		public static string getLocalizedString(IComponent a_control, string a_text) {
			return null;
		}

		/// <summary>
		/// get the server sys date
		/// </summary>
		/// <returns></returns>
		public static DateTime getServerSysDate() {
			return default(DateTime);
		}
		/// <summary>
		/// get the server sys date time
		/// </summary>
		/// <returns></returns>
		public static DateTime getServerSysDateTime() {
			return default(DateTime);
		}

		/// <summary>
		/// To set focus to control in Rich Client, same as lib.util.setFocus
		/// </summary>
		/// <param name="a_current_control">current control</param>
		/// <param name="a_focus_control">focus to control</param>
		public static void setFocus(Control a_current_control, Control a_focus_control) {
        }

		/// <summary>
		/// To set the  Control a_control  focus
		/// </summary>
		/// <param name="a_control">current control</param>
		public static void setFirstControlFocus(Control a_control) {
		}

		/// <summary>
		/// To set the  Control  focus
		/// </summary>
		/// <param name="a_control">current control</param>
		/// <param name="a_invoke_mode">for background thread, need to used InvokeRequired</param>
		private static void setFirstControlFocus(Control a_control, bool a_invoke_mode) {
		}

		/// <summary>
		/// To focus the first control
		/// </summary>
		/// <param name="a_control">current control</param>
		private static void focusFirstControl(object a_control) {
		}

		/// <summary>
		/// To focus the control
		/// </summary>
		/// <param name="a_control">current control</param>
		private static void focusControl(object a_control) {
        }

		/// <summary>
		/// To play sound on the client side.
		/// </summary>
		/// <param name="a_file">file path</param>
		public static void playSound(string a_file) {
		}


		private static int nPlayCnt;
		/// <summary>
		/// To play sound in async mode, not wait while sound playing in client side.
		/// </summary>
		/// <param name="a_file">file path</param>
		public static void playSyncSound(string a_file) {
		}

		/// <summary>
		/// To async play sound in background thread
		/// </summary>
		/// <param name="state"></param>
		private static void PlaySoundSync(object state) {
        }

		/// <summary>
		/// To async end the play sound bg thread
		/// </summary>
		public static void EndthdAsyncPlaySound() {
        }

		/// <summary>
		/// To play sound on the client side.
		/// </summary>
		/// <param name="a_file">file path</param>
		/// <returns>true or false</returns>
		[DllImport("winmm.dll", EntryPoint = "PlaySound", CharSet = CharSet.Ansi, SetLastError = true)]
		private static extern bool PlaySound(string pszSound, IntPtr hMod, SoundFlags sf);

		/// <summary>
		/// HKID validation checking
		/// </summary>
		public static bool CheckDigitForHKID(string id) {
            return true;
        }

		/// <summary>
		/// Chinese passport / business ID / national ID validation checking
		/// </summary>
		public static bool CheckDigitForCNID(string id) {
            return true;
        }
	}
}
