/*
 * HTTP handler that serves a resized copy of an image named in the query string. It asks
 * ImageThumbnailMake for the copy, then streams that file with a content type matched to its image
 * format.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Web;
using jallaria.Web.UI;
namespace jallaria.Web.Tools
{
    /// <summary>
    /// 列表图片：?w=宽&amp;h=高&amp;gurl=原图站内路径，按 Cut 方式生成 w×h 缩略图，存在原图旁后输出
    /// </summary>
    public class Http_ImgLoad : IHttpHandler
    {
        public bool IsReusable
        {
            // The handler keeps no per-request fields, so one instance can serve many requests.
            get { return true; }
        }

        public void ProcessRequest(HttpContext context)
        {
            // A missing w or h converts to 0.
            int width = Convert.ToInt32(context.Request.QueryString["w"]);
            int height = Convert.ToInt32(context.Request.QueryString["h"]);
            string gurl = context.Request.QueryString["gurl"];
            // gurl /UploadFiles/Pro/c.png with w 60 and h 40 gives /UploadFiles/Pro/c_60x40.png,
            // next to the original.
            string thumbnail = Path.ChangeExtension(gurl, null) + "_" + width + "x" + height + Path.GetExtension(gurl);
            ImageThumbnailMake.MakeThumbnail(gurl, thumbnail, width, height, "Cut");
            string file = context.Server.MapPath(thumbnail);
            using (Image img = Image.FromFile(file))
            {
                // The MIME type comes from the GDI+ decoder whose format ID matches the image;
                // First throws when no decoder matches.
                context.Response.ContentType = ImageCodecInfo.GetImageDecoders().First(c => c.FormatID == img.RawFormat.Guid).MimeType;
            }
            context.Response.BinaryWrite(File.ReadAllBytes(file));
        }
    }
}
