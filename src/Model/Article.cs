/*
 * Holds one Article row as mapped by BLL.Article.ToModel; each property is filled from its
 * matching column.
 */
using System;
namespace jallaria.Model
{
    /// <summary>
    /// 文章与产品（IsType 区分）
    /// </summary>
    [Serializable]
    public class Article
    {
        public int Id { get; set; }
        public string Title { get; set; }
        public string Form { get; set; }
        public string ImgUrl { get; set; }
        /// <summary>
        /// This and UpdateTime are set with Convert.ToDateTime, so their columns must hold values
        /// that convert to a date.
        /// </summary>
        public DateTime AddTime { get; set; }
        public DateTime UpdateTime { get; set; }
        public string Author { get; set; }
        public string Keyword { get; set; }
        public string Zhaiyao { get; set; }
        public string Content { get; set; }
        public string Daodu { get; set; }
        public string ClassList { get; set; }
    }
}
