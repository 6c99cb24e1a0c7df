/*
 * Extends the file service with image picks that are single unless multiselect is requested, a
 * check on whether a file name is an image, and bitmap resizing to a maximum height and width.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Threading.Tasks;

namespace Belranor.AirSuite.Service.Services.IoServices.Interfaces
{
    public interface IImageFileService : IFileService
    {
        IEnumerable<FileInfo> SelectImages(bool allowMultiselect = false);
        /// <summary>
        /// Arguments run newPath before oldPath and height before width, and aspect ratio is
        /// preserved by default.
        /// </summary>
        Task<bool> TransferImage(string newPath, string oldPath, int maxHeight, int maxWidth, bool preserveAspectRatio = true);
        bool IsFileImage(string fileName);
        Bitmap ResizeImage(Bitmap image, int maxHeight, int maxWidth, bool preserveAspectRatio = true);
    }
}
