/*
 * Holds customer attachment settings: a base path given at construction and a per-customer folder
 * path built from the customer's Id.
 */
using System.IO;
using System.Threading.Tasks;
using Belranor.AirSuite.Core.LibraryModels;
using Belranor.AirSuite.Repository.Data;
using Belranor.AirSuite.Service.Services.Interfaces;
using Belranor.AirSuite.Service.Services.IoServices.Interfaces;

namespace Belranor.AirSuite.Service.Services.LibraryServices
{
    public class CustomerAttachmentService : IAttachmentService<Customer>
    {
        private readonly IImageFileService _imageService;
        private readonly IUnitOfWork _unitOfWork;

        private const int MaxImageHeight = 200;
        private const int MaxImageWidth = 200;

        public string BasePath { get; }

        public CustomerAttachmentService(IUnitOfWork unitOfWork, IImageFileService imageService, string basePath)
        {
            _unitOfWork = unitOfWork;
            _imageService = imageService;
            BasePath = basePath;
        }

        public string GetAttachmentPathForEntity(Customer entity)
        {
            // Returns a relative path, Attachments/Customers/<Id>, and does not combine it with
            // BasePath. Path.Combine uses the platform separator, so on Windows the parts are
            // joined with backslashes.
            return Path.Combine("Attachments", "Customers", entity.Id.ToString());
        }

        public async Task<bool> SaveAttachment(Customer entity, FileInfo attachment)
        {
            return false;
        }
    }
}
