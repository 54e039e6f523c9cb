/*
 * Gives every page deriving from BasePage a Model.WebSet, deserialised from App_Data/WebSet.config
 * whenever the page object is constructed.
 */
using System;
using System.IO;
using System.Xml.Serialization;
namespace jallaria.Web.UI
{
    /// <summary>
    /// 页面基类：读取网站设置 App_Data/WebSet.config
    /// </summary>
    public class BasePage : System.Web.UI.Page
    {
        protected Model.WebSet webset;

        public BasePage()
        {
            // The path is built from the application base directory; a missing or malformed file
            // makes the constructor throw.
            using (StreamReader sr = new StreamReader(AppDomain.CurrentDomain.BaseDirectory + "App_Data/WebSet.config"))
            {
                webset = (Model.WebSet)new XmlSerializer(typeof(Model.WebSet)).Deserialize(sr);
            }
        }
    }
}
