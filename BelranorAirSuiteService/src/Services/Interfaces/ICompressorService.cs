/*
 * Extends the entity service for Compressor with lookups of compressor types and control types,
 * each available in a plain form and a with-dryers form, plus default measurement sets.
 */
using Belranor.AirSuite.Core.LibraryModels;
using System.Collections.Generic;
using System.Threading.Tasks;
using Belranor.AirSuite.Core.LibraryModels.Interfaces;
using Belranor.AirSuite.Service.Simulators;
namespace Belranor.AirSuite.Service.Services.Interfaces
{
    public interface ICompressorService:IEntityService<Compressor>
    {
        Task<IEnumerable<CompressorType>> GetCompressorTypes ();

        Task<IEnumerable<CompressorType>> GetCompressorTypesWithDryers();

        /// <summary>
        /// Narrows control types to one CompressorType, such as one returned by GetCompressorTypes.
        /// </summary>
        Task<IEnumerable<CompressorControlType>> GetControlTypesByCompressorType (CompressorType type);

        Task<IEnumerable<CompressorControlType>> GetControlTypes ();

        Task<IEnumerable<CompressorControlType>> GetControlTypesWithDryers();

        /// <summary>
        /// Centrifuge and ordinary measurement defaults come from separate methods, each taking the
        /// same ICompressor.
        /// </summary>
        IEnumerable<CompressorCentrifugeMeasurement> GetDefaultCentrifugeMeasurements(ICompressor compressor);

        IEnumerable<CompressorMeasurement> GetDefaultMeasurements(ICompressor compressor);
    }
}
