/*
 * Saves uploaded images into the folder mapped from the UpLoadShow setting, and can also write a
 * thumbnail next to each one. UpLoadImageAndThumb first saves the upload through UpLoadImage, then
 * reopens the saved file to draw a scaled copy named with an "mm" prefix. Folder creates the
 * directory on demand and always returns a path ending in one separator.
 */
using System.Configuration;
using System.Drawing;
using System.IO;
using System.Web;
using System.Web.UI.WebControls;

namespace CALRELIO.Common
{
    /// <summary>
    /// 图片上传：存入上传目录（UpLoadShow 所指的网址），缩略图以 mm 加文件名保存
    /// </summary>
    public class PicPro
    {
        /// <summary>
        /// Maximum thumbnail width in pixels; narrower images keep their own size.
        /// </summary>
        private const int ThumbWidth = 200;

        /// <summary>
        /// 保存上传的图片为 name 加原扩展名，返回文件名
        /// </summary>
        public string UpLoadImage(FileUpload fileUpload, string name)
        {
            // The stored name is name plus the lowercased extension, so "Photo.JPG" saved with
            // name "12" becomes "12.jpg".
            string fileName = name + Path.GetExtension(fileUpload.PostedFile.FileName).ToLower();
            fileUpload.PostedFile.SaveAs(Folder() + fileName);
            return fileName;
        }

        /// <summary>
        /// 保存图片并生成缩略图，返回 [0] 图片文件名、[1] 缩略图文件名
        /// </summary>
        public string[] UpLoadImageAndThumb(FileUpload fileUpload, string name)
        {
            string fileName = UpLoadImage(fileUpload, name);
            string thumbName = "mm" + fileName;
            string folder = Folder();
            using (System.Drawing.Image image = System.Drawing.Image.FromFile(folder + fileName))
            {
                // Height keeps the aspect ratio using integer division: 800×600 gives 200×150, and
                // 100×80 stays 100×80.
                int width = image.Width > ThumbWidth ? ThumbWidth : image.Width;
                int height = image.Height * width / image.Width;
                using (Bitmap thumb = new Bitmap(width, height))
                {
                    using (Graphics g = Graphics.FromImage(thumb))
                    {
                        g.DrawImage(image, 0, 0, width, height);
                    }
                    // The thumbnail is saved in the source image's format, so a PNG stays PNG.
                    thumb.Save(folder + thumbName, image.RawFormat);
                }
            }
            return new string[] { fileName, thumbName };
        }

        private static string Folder()
        {
            // Uses HttpContext.Current, so it works only during a web request.
            string folder = HttpContext.Current.Server.MapPath(ConfigurationManager.AppSettings["UpLoadShow"]);
            Directory.CreateDirectory(folder);
            // Guarantees exactly one trailing separator, so callers can append a file name
            // directly.
            return folder.TrimEnd('/', '\\') + Path.DirectorySeparatorChar;
        }
    }
}
