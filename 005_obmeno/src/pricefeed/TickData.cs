using System;

namespace obmeno.pricefeed
{
    /// <summary>
    /// A trade of a product: its time and last price.
    /// </summary>
    public class TickData
    {
        public DateTime time;
        public decimal Last;

        public int getIntDate()
        {
            return time.Year * 10000 + time.Month * 100 + time.Day;
        }

        public int getIntTime()
        {
            return time.Hour * 10000 + time.Minute * 100 + time.Second;
        }

        public DateTime toDateTime()
        {
            return time;
        }
    }

    /// <summary>
    /// A price quote of a product.
    /// </summary>
    public class PriceQuoteData
    {
    }
}
