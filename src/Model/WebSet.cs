/*
 * Site settings that XmlSerializer reads from App_Data/WebSet.config in BasePage. XmlSerializer
 * needs these public getters and setters, and by default it fills each property from an element of
 * the same name.
 */
using System;
namespace jallaria.Model
{
    /// <summary>
    /// 网站设置（App_Data/WebSet.config）
    /// </summary>
    [Serializable]
    public class WebSet
    {
        public string SecKey { get; set; }
        public string TemplateName { get; set; }
        public string WebName { get; set; }
        public string WebCopyright { get; set; }
        public string WebLogo { get; set; }
        public string WebTel { get; set; }
        public string WebFax { get; set; }
        public string WebAddress { get; set; }
        public string WebKeywords { get; set; }
        public string WebDescription { get; set; }
    }
}
