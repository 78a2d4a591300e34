using System;
using System.Windows.Forms;
using lib.util;
using lib.ui.form;
using System.Runtime.Remoting;
using System.Timers;
using System.Threading.Tasks;

namespace lib.ui.appform
{
	/// <summary>
	/// Main Form 에서 Task Panel 에 속하는 초기기능을 담당하는 Action이다.
	/// </summary>
	public class UIMainFormTaskAction : UITaskAction
	{
		public String func_code = null;
		public String func_class_name = null;
		public String func_class_init_param = null;
		public String func_class_init_param_2 = null;
		public String eng_name = null;
		public String additional_where_cond = null;
		public String layout_rpx_path = null;
		public String submenu = null;
		public UIMainForm mainForm = null;
		/// <summary>
		/// Upper bound on windows this action may have open at once; the default of 1 allows a
		/// single instance.
		/// </summary>
		public int maxNumOfWindow = 1;
		public bool isHideMenu = false;
		public bool isPasswordProtected = false;
		public bool isMakerCheckerEnabled = false;

		#region 생성자 - public UIMainFormTaskAction()
		/// <summary>
		/// 생성자이다.
		/// </summary>
		/// <param name="container">IContainer</param>
		public UIMainFormTaskAction(System.ComponentModel.IContainer container)
		{
			///
			/// Required for Windows.Forms Class Composition Designer support
			///
			container.Add(this);
			InitializeComponent();


		}
		/// <summary>
		/// Parameterless form for code that builds actions directly without a designer container.
		/// </summary>
		public UIMainFormTaskAction()
		{
			InitializeComponent();
		}
		#endregion

		#region public void startFunction(object sender, System.EventArgs e)
		/// <summary>
		/// UIMainForm 의 TaskGroup 에 ADD 되어있는 UIMainFormTaskAction 유형 TaskPanel Action 이 Command 유형일 경우 실 수행되는 Method이다.
		/// </summary>
		/// <param name="sender">Object: conformer</param>
		/// <param name="e">EventArgs: arguments</param>
		public void startFunction(object sender, System.EventArgs e)
		{
			mainForm.startFunction(func_code);
		}
		#endregion
	}

	/// <summary>
	/// Summary description for UITaskActions.
	/// </summary>
	public class UIMainFormTaskActions : UITaskActions
	{
		#region public UIMainFormTaskActions()
		/// <summary>
		/// 생성자이다.
		/// </summary>
		public UIMainFormTaskActions()
		{
			InitializeComponent();
		}
		#endregion

		#region public UIMainFormTaskActions(System.ComponentModel.IContainer container)
		public UIMainFormTaskActions(System.ComponentModel.IContainer container)
		{

			///
			/// Required for Windows.Forms Class Composition Designer support
			///
			container.Add(this);
			InitializeComponent();

		}
		#endregion

		#region public UITaskActionCollection actions
		/// <summary>
		/// TaskPanel의 Action Get/Set 속성이다.
		/// </summary>
		public UITaskActionCollection actions
		{
			get
			{
				// The cast assumes the inherited controlCollection is a UITaskActionCollection;
				// any other type stored there makes this getter throw InvalidCastException.
				return (UITaskActionCollection)this.controlCollection;
			}
		}
		#endregion
	}
}
