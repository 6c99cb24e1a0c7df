/*
 * Declares attachments for any reference type: a base path, the attachment path for one entity,
 * and an asynchronous save that reports success as a bool.
 */
using System.IO;
using System.Threading.Tasks;

namespace Belranor.AirSuite.Service.Services.Interfaces
{
    public interface IAttachmentService<T> where T : class
    {
        string BasePath { get; }

        string GetAttachmentPathForEntity(T entity);

        Task<bool> SaveAttachment(T entity, FileInfo attachment);
    }
}
