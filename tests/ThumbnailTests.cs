/*
 * Draws a 300×100 three-colour PNG into the shared site's UploadFiles for each test, then checks
 * thumbnails two ways: through a full request to the image handler, and by calling MakeThumbnail
 * directly for each mode while a request is current.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Web;
using jallaria.Web.UI;
using Xunit;

namespace jallaria.Tests
{
    public class ThumbnailTests : IClassFixture<EmptySite>
    {
        private readonly EmptySite site;

        /// <summary>
        /// UploadFiles/t.png: 300×100, red, green and blue thirds from the left.
        /// </summary>
        public ThumbnailTests(EmptySite site)
        {
            this.site = site;
            Directory.CreateDirectory(site.Root + "UploadFiles");
            using (var image = new Bitmap(300, 100))
            using (var g = Graphics.FromImage(image))
            {
                g.FillRectangle(Brushes.Red, 0, 0, 100, 100);
                g.FillRectangle(Brushes.Lime, 100, 0, 100, 100);
                g.FillRectangle(Brushes.Blue, 200, 0, 100, 100);
                image.Save(site.Root + "UploadFiles/t.png", ImageFormat.Png);
            }
        }

        [Fact]
        public void TheListImageAddressAnswersWithAThumbnailOfItsSize()
        {
            string contentType;
            byte[] body = site.Host.GetBytes("Tools/Http_ImgLoad.ashx", "w=50&h=40&gurl=/UploadFiles/t.png", out contentType);
            Assert.Equal("image/png", contentType);
            using (var image = Image.FromStream(new MemoryStream(body)))
            {
                Assert.Equal(new Size(50, 40), image.Size);
            }
            // Besides answering, the handler saves the thumbnail next to its source, with _50x40
            // added before the extension.
            Assert.True(File.Exists(site.Root + "UploadFiles/t_50x40.png"));
        }

        [Fact]
        public void ModesKeepTheRatioFromOneSideTakeBothOrCropTheMiddle()
        {
            // For a 50×50 target: W keeps width 50 with height 100*50/300 = 16, H keeps height 50
            // with width 300*50/100 = 150, and HW and Cut both give exactly 50×50.
            Assert.Equal("50x16,150x50,50x50,50x50", site.Host.Run("Default.aspx", "", () =>
            {
                var sizes = new List<string>();
                foreach (string mode in new[] { "W", "H", "HW", "Cut" })
                {
                    ImageThumbnailMake.MakeThumbnail("/UploadFiles/t.png", "/UploadFiles/" + mode + ".png", 50, 50, mode);
                    // Run makes a request current, so Server.MapPath resolves the virtual path
                    // under the site's root.
                    using (var image = Image.FromFile(HttpContext.Current.Server.MapPath("/UploadFiles/" + mode + ".png")))
                    {
                        sizes.Add(image.Width + "x" + image.Height);
                    }
                }
                return string.Join(",", sizes);
            }));
            using (var cut = new Bitmap(site.Root + "UploadFiles/Cut.png"))
            {
                // A centred square crop of the 300×100 source is its green middle third, so pixels
                // near both edges are lime.
                Assert.Equal(Color.Lime.ToArgb(), cut.GetPixel(5, 25).ToArgb());
                Assert.Equal(Color.Lime.ToArgb(), cut.GetPixel(44, 25).ToArgb());
            }
        }
    }
}
