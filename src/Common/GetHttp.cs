/*
 * Downloads a remote page and returns it as text.
 */
using System.Net;
using System.Text;
namespace jallaria.Common
{
    /// <summary>
    /// 取远程页面内容
    /// </summary>
    public class GetHttp
    {
        /// <summary>
        /// 以 UTF-8 文本返回 url 的内容，取不到时返回空串
        /// </summary>
        public static string GetHttpData(string url)
        {
            try
            {
                using (WebClient wc = new WebClient())
                {
                    // DownloadString uses this encoding to turn the response bytes into text.
                    wc.Encoding = Encoding.UTF8;
                    return wc.DownloadString(url);
                }
            }
            catch (WebException)
            {
                // Only a WebException becomes an empty string; any other exception propagates to
                // the caller.
                return "";
            }
        }
    }
}
