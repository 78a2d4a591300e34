/*
 * Displays one image supplied from outside and lets the user save it. SetImage and SetFilename
 * only store state. pImage_Paint draws the stored image whenever the panel repaints. The save
 * button's Click passes that same image and filename to the save utility with the all-images
 * filter.
 */
using System;

using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using lib.data;
using lib.ui.control;
using lib.ui.form;

namespace lib.ui.appform {
	public class UIViewImagePreview : UIFunctionFormView {
		private UIPanel        pPanel;
		private Panel          pImage;
		private UIButtonExport btnSave;

		private Image  _image    = null;
		private string _filename = null;

		public UIViewImagePreview( ) {
			this.InitializeComponent();
		}

		/// <summary>
		/// Only stores the reference. Nothing here invalidates pImage, so a new image appears on
		/// the panel's next repaint.
		/// </summary>
		public void SetImage( Image a_image) {
			this._image = a_image;
		}

		public void SetFilename( string a_filename ) {
			this._filename = a_filename;
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.pPanel = new lib.ui.control.UIPanel();
			this.pImage = new System.Windows.Forms.Panel();
			this.btnSave = new lib.ui.control.UIButtonExport();
			this.pPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// pPanel
			// 
			this.pPanel.BackColor = System.Drawing.SystemColors.Control;
			this.pPanel.Controls.Add(this.btnSave);
			this.pPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pPanel.Location = new System.Drawing.Point(0, 0);
			this.pPanel.Name = "pPanel";
			this.pPanel.Size = new System.Drawing.Size(496, 462);
			// 
			// pImage
			// 
			this.pImage.BackColor = System.Drawing.SystemColors.Control;
			this.pImage.Dock = System.Windows.Forms.DockStyle.Top;
			this.pImage.Location = new System.Drawing.Point(0, 0);
			this.pImage.Name = "pImage";
			this.pImage.Size = new System.Drawing.Size(496, 418);
			this.pImage.TabIndex = 5;
			this.pImage.Paint += new System.Windows.Forms.PaintEventHandler(this.pImage_Paint);
			// 
			// btnSave
			// 
			this.btnSave.BackColor = global::lib.ui.Properties.Resources.COLOR_TRANSPARENT;
			this.btnSave.BackgroundImage = global::lib.ui.Properties.Resources.document_save;
			this.btnSave.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
			this.btnSave.Location = new System.Drawing.Point(8, 6);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(24, 24);
			this.btnSave.TabIndex = 0;
			this.btnSave.TabStop = false;
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// UIViewImagePreview
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
			this.ClientSize = new System.Drawing.Size(496, 462);
			this.Controls.Add(this.pImage);
			this.Controls.Add(this.pPanel);
			this.Font = new System.Drawing.Font("Tahoma", (float)(9.75F), System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Name = "UIViewImagePreview";
			this.pPanel.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		#region Events
		private void pImage_Paint( object sender, System.Windows.Forms.PaintEventArgs e) {
			if( this._image != null) {
				Graphics l_grp = e.Graphics;

				l_grp.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
				l_grp.SmoothingMode     = System.Drawing.Drawing2D.SmoothingMode    .HighQuality;
				// The image is drawn at its own pixel size from the top-left corner, so any part
				// beyond the panel's bounds is clipped rather than scaled down.
				l_grp.DrawImage( this._image, new Rectangle( Point.Empty, _image.Size ));
			}
		}

		private void btnSave_BeforeExport( object sender, EventArgs e) {
			BeforeExportEventArgs l_ev = (BeforeExportEventArgs)e;

			l_ev.cancel      = false;
			l_ev.file        = this._filename;
			l_ev.fileTypeExt = Path.GetExtension( this._filename );
		}

		private void btnSave_Click( object sender, EventArgs e) {
			UTUiUtility.saveFileFomImage( this._image, this._filename, UDDataType.IMAGE_FILTER_ALL );
		}
		#endregion
	}
}
