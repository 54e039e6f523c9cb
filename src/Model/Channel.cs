/*
 * Holds one channel row as mapped by BLL.Channel.ToModel, which carries these five columns.
 */
using System;
namespace jallaria.Model
{
    /// <summary>
    /// 栏目
    /// </summary>
    [Serializable]
    public class Channel
    {
        public int Id { get; set; }
        public string Title { get; set; }
        public string TypeName { get; set; }
        public int ClassLayer { get; set; }
        public string ClassList { get; set; }
    }
}
