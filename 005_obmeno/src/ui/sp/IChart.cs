namespace obmeno.ui.sp
{
    /// <summary>
    /// A chart view that shows the chart of an exchange's product.
    /// </summary>
    public interface IChart
    {
        void setExchangeProduct(string a_exchange, string a_product);
        void loadChart();
    }
}
