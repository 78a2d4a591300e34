using System;
using lib.ui.control;
using obmeno.pricefeed;

namespace obmeno.ui.sp
{
    /// <summary>
    /// The condition of a delayed chart's load of older data: the product and the time the data
    /// ends at. filter loads the parent chart up to that time.
    /// </summary>
    public class ViewSPChartAutoLoadCondition : UIView
    {
        public string productId;
        public string symbol;
        public DateTime toDate;
        public ViewSPChartDelayed parent;

        public void initUI()
        {
            Text = symbol;
        }

        public void filter()
        {
            TickData l_tick = new TickData();
            l_tick.time = toDate;
            parent.loadDelayedChartData(l_tick);
        }
    }
}
