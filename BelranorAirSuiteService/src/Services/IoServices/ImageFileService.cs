/*
 * Checks file names for image extensions, lets a user pick JPEG or PNG files through a dialog, and
 * copies an image to a new path at a new size. TransferImage is the main path: it decodes the
 * source bitmap, scales it with ResizeImage, creates the target folder, and saves with the encoder
 * that GetEncoderInfo picks from the target extension. The work runs on a thread-pool task. Any
 * exception becomes a false result.
 */
using Belranor.AirSuite.Service.Services.IoServices.Interfaces;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace Belranor.AirSuite.Service.Services.IoServices
{
    public class ImageFileService : BaseFileManagerService, IImageFileService
    {
        public bool IsFileImage(string fileName)
        {
            // The extension is lowercased so matching ignores case. A name without an extension
            // throws.
            var extension = GetFileExtension(fileName).ToLower();
            switch (extension)
            {
                case ".bmp":
                case ".ico":
                case ".gif":
                case ".jpg":
                case ".png":
                case ".jpeg":
                case ".tif":
                case ".tiff":
                case ".wmf":
                    return true;
            }
            return false;
        }

        public Bitmap ResizeImage(Bitmap image, int maxHeight, int maxWidth, bool preserveAspectRatio = true)
        {
            int newHeight, newWidth;
            // When the aspect ratio is not kept, the image is stretched to exactly maxWidth ×
            // maxHeight and may be distorted.
            if (preserveAspectRatio)
            {
                double widthScale = (double)maxWidth / image.Width;
                double heightScale = (double)maxHeight / image.Height;
                double scale = Math.Min(widthScale, heightScale);
                // The smaller of the two scales is used, so the image fits inside both limits. For
                // example, 1000×500 into 200×200 gives scale 0.2, so 200×100. The result can be
                // larger than the original.
                newWidth = (int)(image.Width * scale);
                // The casts truncate, so a thin image can reach zero. For example, 1000×2 into
                // 200×200 gives a height of 0.4, which becomes 0, and new Bitmap then throws on
                // the zero size.
                newHeight = (int)(image.Height * scale);
            }
            else
            {
                newHeight = maxHeight;
                newWidth = maxWidth;
            }
            // The caller owns the returned bitmap and must dispose it.
            var result = new Bitmap(newWidth, newHeight);
            using (var g = Graphics.FromImage(result))
            {
                // These settings favour smooth resampling over speed.
                g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                g.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;
                g.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
                g.DrawImage(image, 0, 0, newWidth, newHeight);
            }
            return result;
        }

        /// <summary>
        /// An unrecognised extension falls to the default branch and gets the PNG encoder, so a
        /// name like "x.webp" is written as PNG data under that name.
        /// </summary>
        private ImageCodecInfo GetEncoderInfo(string fileName)
        {
            ImageFormat format;
            //Select the image format
            switch (GetFileExtension(fileName).ToLower())
            {
                case ".bmp":
                    format = ImageFormat.Bmp;
                    break;
                case ".gif":
                    format = ImageFormat.Gif;
                    break;
                case ".ico":
                    format = ImageFormat.Icon;
                    break;
                case ".jpg":
                case ".jpeg":
                    format = ImageFormat.Jpeg;
                    break;
                case ".tif":
                case ".tiff":
                    format = ImageFormat.Tiff;
                    break;
                case ".wmf":
                    format = ImageFormat.Wmf;
                    break;
                case ".png":
                default:
                    format = ImageFormat.Png;
                    break;
            }
            // Looks up encoders by format GUID and returns null when none matches.
            var encoderInfo = ImageCodecInfo.GetImageEncoders().SingleOrDefault(c => c.FormatID == format.Guid);
            return encoderInfo;
        }

        public IEnumerable<FileInfo> SelectImages(bool allowMultiselect = false)
        {
            // This list is narrower than IsFileImage: only JPEG and PNG variants are offered.
            var filter = "Image files (*.jpg, *.jpeg, *.jpe, *.jfif, *.png) | *.jpg; *.jpeg; *.jpe; *.jfif; *.png";

            // CheckPathExists and CheckFileExists make the dialog accept only files that already
            // exist.
            var fileDialog = new Microsoft.Win32.OpenFileDialog()
            {
                Multiselect = allowMultiselect,
                Filter = filter,
                CheckPathExists = true,
                CheckFileExists = true,
                Title = "Select An Image"
            };
            return OpenFileDialog(fileDialog);
        }

        public async Task<bool> TransferImage(string newPath, string oldPath, int maxHeight, int maxWidth, bool preserveAspectRatio = true)
        {
            // Task.Run keeps the blocking GDI+ decode and encode off the caller's thread.
            return await Task.Run(() =>
            {
                try
                {
                    // A Bitmap loaded from a file keeps that file locked until it is disposed. If
                    // newPath equals oldPath, the save fails and the method returns false.
                    using (var originalImage = new Bitmap(oldPath))
                    {
                        using (var resizedImage = ResizeImage(originalImage, maxHeight, maxWidth, preserveAspectRatio))
                        {
                            // A bare file name gives an empty directory name, and CreateDirectory
                            // then throws. The catch turns that into false.
                            var directoryName = Path.GetDirectoryName(newPath);
                            if (!Directory.Exists(directoryName))
                            {
                                Directory.CreateDirectory(directoryName);
                            }

                            // The encoder is chosen from the target extension; when none exists,
                            // Save with a path and no format argument lets GDI+ pick the format.
                            var encoderInfo = GetEncoderInfo(newPath);
                            if (encoderInfo != null)
                                resizedImage.Save(newPath, encoderInfo, null);
                            else
                                resizedImage.Save(newPath);
                            return true;
                        }
                    }
                }
                catch (Exception)
                {
                    return false;
                }
            });
        }

    }
}
