namespace obmeno.ui2.ui
{
    //this code is required by CEFSharp since nuget only reference one default dll bu not anyCPU one
    class ViewPriceFeedHTML5Config
    {
        public ViewPriceFeedHTML5Config()
        {
        }

        /// <summary>
        /// Set once the AnyCPU CefSharp resolver has been subscribed in this process.
        /// </summary>
        public static bool ResolvedCefRuntime = false; 
    }
}
