using System;

namespace lib.util
{
    /// <summary>
    /// The server's registry of shared objects, such as the thread pool and the site id.
    /// </summary>
    public class CoreGloabls : ObjectRepository
    {
        public const string GLOBAL_THREAD_POOL = "GlobalThreadPool";
        public const string GLOBAL_CACHE_ENGINE = "GlobalCacheEngine";

        public static readonly CoreGloabls Instance = new CoreGloabls();

        public void debugOut(object a_msg, params object[] a_param)
        {
            System.Diagnostics.Debug.WriteLine(a_param == null || a_param.Length == 0 ? Convert.ToString(a_msg) : String.Format(Convert.ToString(a_msg), a_param));
        }
    }
}
