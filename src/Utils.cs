namespace jallaria.Web.UI
{
    /// <summary>
    /// 字符串工具
    /// </summary>
    public class Utils
    {
        /// <summary>
        /// 从 start 起取 length 个字符，截断时加上 tail
        /// </summary>
        public static string GetSubString(string str, int start, int length, string tail)
        {
            if (str.Length - start <= length) return str.Substring(start);
            return str.Substring(start, length) + tail;
        }
    }
}
