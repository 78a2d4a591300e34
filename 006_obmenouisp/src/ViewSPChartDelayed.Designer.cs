#region Using Directives

using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using ModulusFE.StockChartX;
using ModulusFE;
using lib.ui.control;
using obmeno.ui.product;

#endregion

namespace obmeno.ui.sp
{
    partial class ViewSPChartDelayed
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Integration.ElementHost elementHost;
        private System.Windows.Forms.SaveFileDialog saveFileDialog;
        private mo3.ui.control.chart.implementation.NeuesChart neuesChartObj = new mo3.ui.control.chart.implementation.NeuesChart();

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.elementHost = new System.Windows.Forms.Integration.ElementHost();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
        }
    }
}
