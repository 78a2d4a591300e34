namespace obmeno.ui.sp
{
    partial class ViewSPChart
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Integration.ElementHost elementHost;
        private System.Windows.Forms.SaveFileDialog saveFileDialog;
        private ModulusFE.StockChart chartObj = new ModulusFE.StockChart();
        private mo3.ui.control.chart.implementation.NeuesChart neuesChartObj = new mo3.ui.control.chart.implementation.NeuesChart();
        private System.Collections.Generic.List<object> dummy_list = new System.Collections.Generic.List<object>();
    }
}
