/*
 * Thin wrapper over the ASP.NET application cache, using absolute, time-based expiry.
 */
using System;
using System.Web;
using System.Web.Caching;
namespace jallaria.Web.UI
{
    /// <summary>
    /// ASP.NET 缓存
    /// </summary>
    public class CacheHelp
    {
        public static object Get(string key)
        {
            // Gives null for a key that was never stored or has expired.
            return HttpRuntime.Cache[key];
        }

        /// <summary>
        /// 缓存 seconds 秒
        /// </summary>
        public static void Insert(string key, object value, int seconds, CacheItemPriority priority)
        {
            // Expiry is fixed at now plus seconds; reads do not extend it, because sliding
            // expiration is off.
            HttpRuntime.Cache.Insert(key, value, null, DateTime.Now.AddSeconds(seconds), Cache.NoSlidingExpiration, priority, null);
        }
    }
}
