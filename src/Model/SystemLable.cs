/*
 * Holds one SystemLable row filled by BLL.SystemLable.GetModelByName; the Name used for the lookup
 * is not kept.
 */
using System;
namespace jallaria.Model
{
    /// <summary>
    /// 自定义标签
    /// </summary>
    [Serializable]
    public class SystemLable
    {
        public int Id { get; set; }
        public string Title { get; set; }
        public string Info { get; set; }
        public string Content { get; set; }
    }
}
