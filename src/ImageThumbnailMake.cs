using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Web;
namespace jallaria.Web.UI
{
    /// <summary>
    /// Builds thumbnails from files under the site root. Both paths are app-relative and mapped
    /// through the current HTTP context, so this only works inside a request.
    /// </summary>
    public   class ImageThumbnailMake
   {
        #region 无水印制作生成缩略图
        /// <summary>
        /// 无水印制作生成缩略图,如果该文件已存在，则会覆盖
        /// </summary>
        /// <param name="originalImagePath">要处理的文件路径，注意要网站根目录配对 例如~/UploadFiles/Pro/test.jpg</param>
        /// <param name="thumbnailPath">生成的文件路径,注意要网站根目录配对例如~/UploadFiles/Pro/test.jpg</param>
        /// <param name="width">要生成的图片宽度</param>
        /// <param name="height">要生成的图片高度</param>
        /// <param name="mode">生成图片的方式，主要有“HW”，“W”，“H”，“Cut”四种</param>
        public static void MakeThumbnail(string originalImagePath, string thumbnailPath, int width, int height, string mode)
        {
            // The source image stays open until the finally block disposes it.
            Image orgnImg = Image.FromFile(HttpContext.Current.Server.MapPath(originalImagePath));
            //缩略图宽、高计算
            int ntwidth = width;
            int ntheight = height;
            int x = 0;
            int y = 0;
            int orgWidth = orgnImg.Width;
            int orgHeight = orgnImg.Height;

            Image img;
            Graphics g;

            //缩略图宽、高计算
            switch (mode)
            {
                // Stretches to exactly width by height. Any unrecognised mode falls through to
                // default and behaves the same way.
                case "HW"://指定高宽缩放（可能变形）
                    break;
                case "W"://指定宽，高按比例
                    // Integer math truncates. For example, 800x600 at width 200 gives height
                    // 600*200/800 = 150.
                    ntheight = orgnImg.Height * width / orgnImg.Width;
                    break;
                case "H"://指定高，宽按比例
                    ntwidth = orgnImg.Width * height / orgnImg.Height;
                    break;
                case "Cut"://指定高宽裁减（不变形）
                    // Compares aspect ratios. A wider source is cropped at the sides, a taller one
                    // at the top and bottom, and the crop is always centred. For example, 800x400
                    // into 200x200 gives a crop 400 wide at x = 200.
                    if ((double)orgnImg.Width / (double)orgnImg.Height > (double)ntwidth / (double)ntheight)
                    {
                        orgHeight = orgnImg.Height;
                        orgWidth = orgnImg.Height * ntwidth / ntheight;
                        y = 0;
                        x = (orgnImg.Width - orgWidth) / 2;
                    }
                    else
                    {
                        orgWidth = orgnImg.Width;
                        orgHeight = orgnImg.Width * height / ntwidth;
                        x = 0;
                        y = (orgnImg.Height - orgHeight) / 2;
                    }
                    break;
                default:
                    break;
            }

            //新建一个bmp图片
            img = new System.Drawing.Bitmap(ntwidth, ntheight);

            //新建一个画板
            g = System.Drawing.Graphics.FromImage(img);

            //设置高质量插值法
            g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.High;

            //设置高质量,低速度呈现平滑程度
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;

            //清空画布并以透明背景色填充
            g.Clear(Color.Transparent);

            //在指定位置并且按指定大小绘制原图片的指定部分
            g.DrawImage(orgnImg, new Rectangle(0, 0, ntwidth, ntheight),
                new Rectangle(x, y, orgWidth, orgHeight),
                GraphicsUnit.Pixel);

            try
            {
                // Saved in the source's own format, overwriting any existing file.
                img.Save(HttpContext.Current.Server.MapPath(thumbnailPath), orgnImg.RawFormat);
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                orgnImg.Dispose();
                img.Dispose();
                g.Dispose();
            }

        }
        #endregion
    }
}
