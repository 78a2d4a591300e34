namespace obmeno.ui.sp
{
    partial class ViewSPChart
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Integration.ElementHost elementHost;
        private System.Windows.Forms.SaveFileDialog saveFileDialog;
    }
}
