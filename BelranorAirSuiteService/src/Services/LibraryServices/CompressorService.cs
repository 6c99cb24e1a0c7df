/*
 * Serves the compressor library: it reads and writes compressors, compressor types and control
 * types through the unit of work, and builds default performance points from a compressor's rated
 * specs. Delete and Save reload the library compressor cache only after the repository write has
 * run. Save takes the owner from the cached user profile, stamps a UTC modification time, and
 * gives a new compressor and its children fresh Ids before syncing. The two "WithDryers" methods
 * add matching in-memory Dryer entries to both sides of the type and control-type filter, so each
 * list can find the other.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Belranor.AirSuite.Client;
using Belranor.AirSuite.Core.LibraryModels;
using Belranor.AirSuite.Core.LibraryModels.Interfaces;
using Belranor.AirSuite.Repository.Data;
using Belranor.AirSuite.Service.Compressors;
using Belranor.AirSuite.Service.Services.Interfaces;

namespace Belranor.AirSuite.Service.Services.LibraryServices
{
    public class CompressorService : ICompressorService
    {
        private readonly IUnitOfWork _unitOfWork;
        private readonly IManufacturerService _manfService;
        private readonly ILibraryCompressorCache _compressorCache;
        private readonly IAuthenticationHelper _authenticationHelper;

        public CompressorService(IUnitOfWork unitOfWork,
            IManufacturerService manfService,
            ILibraryCompressorCache compressorCache,
            IAuthenticationHelper authenticationHelper,
            IAirSuiteSyncClient client)
        {
            _unitOfWork = unitOfWork;
            _manfService = manfService;
            _compressorCache = compressorCache;
            _authenticationHelper = authenticationHelper;
        }

        /// <summary>
        /// Removes the compressor and commits with Complete before reloading the cache, so the
        /// reload happens after the delete is committed.
        /// </summary>
        public async Task Delete(Compressor entity)
        {
            _unitOfWork.Compressors.Delete(entity);
            await _unitOfWork.Complete();

            await _compressorCache.LoadAsync();
        }

        public async Task<Compressor> Get(object id)
        {
            return await _unitOfWork.Compressors.GetAsync(id);
        }

        public async Task<IEnumerable<Compressor>> GetAll()
        {
            return await _unitOfWork.Compressors.GetAll();
        }

        public async Task<IEnumerable<CompressorType>> GetCompressorTypes()
        {
            IList<CompressorType> types = await _unitOfWork.CompressorTypes.GetAll();

            // Drops the type whose name is exactly "Dryer" (case-sensitive), so this list holds
            // compressor types only; GetCompressorTypesWithDryers appends its own Dryer entry
            // instead.
            return types.Where(x => x.Name != "Dryer");
        }

        public async Task<IEnumerable<CompressorControlType>> GetControlTypes()
        {
            IList<CompressorControlType> controlTypes = await _unitOfWork.CompressorControlTypes.GetAll();

            return controlTypes;
        }

        public async Task<IEnumerable<CompressorType>> GetCompressorTypesWithDryers()
        {
            IList<CompressorType> types = await _unitOfWork.CompressorTypes.GetAll();
            // The Dryer entry gets Id 100 and lists control types 3, 102 and 103.
            // GetControlTypesWithDryers adds the reverse links: type 100 under "Variable Speed
            // Drive", and 102 and 103 each pointing at 100. Choosing either side of the filter
            // therefore finds the other. The entry is only appended to the returned list; nothing
            // here saves it.
            types.Add(new CompressorType
            {
                // this is not valid - only used in UI to allow cascading filters
                Id = 100,
                Name = "Dryer",
                IsReciprocating = false,
                IsCentrifugal = false,
                ControlTypes = new List<CompressorControlType>
                {
                    new CompressorControlType
                    {
                        Id = 3,
                        Name = "Variable Speed Drive"
                    },
                    new CompressorControlType
                    {
                        Id = 102,
                        Name = "Cycling",
                    },
                    new CompressorControlType
                    {
                        Id = 103,
                        Name = "Non-Cycling",
                    }
                }
            });

            return types;
        }

        public async Task<IEnumerable<CompressorControlType>> GetControlTypesWithDryers()
        {
            IList<CompressorControlType> controlTypes = await _unitOfWork.CompressorControlTypes.GetAll();

            // Finds the variable-speed control type by its exact name and links the Dryer type (Id
            // 100) into its Types, so that control type also appears when Dryer is chosen.
            var vfd = controlTypes.FirstOrDefault(x => x.Name == "Variable Speed Drive").Types;
            vfd.Add(new CompressorType
            {
                // this is not valid - only used in UI to allow cascading filters
                Id = 100,
            });

            // Cycling (102) and Non-Cycling (103) are linked only to type 100, so they show up for
            // the Dryer type and no other.
            controlTypes.Add(new CompressorControlType
            {
                // this is not valid - only used in UI to allow cascading filters
                Id = 102,
                Name = "Cycling",
                Types = new List<CompressorType>
                {
                    new CompressorType
                    {
                        Id = 100
                    }
                }
            });

            controlTypes.Add(new CompressorControlType
            {
                // this is not valid - only used in UI to allow cascading filters
                Id = 103,
                Name = "Non-Cycling",
                Types = new List<CompressorType>
                {
                    new CompressorType
                    {
                        Id = 100
                    }
                }
            });

            return controlTypes;
        }

        public async Task<IEnumerable<CompressorControlType>> GetControlTypesByCompressorType(CompressorType type)
        {
            if (type == null)
            {
                // if type is null that means we are in 'dryer' mode. show all types
                return await _unitOfWork.CompressorControlTypes.GetAll();
            }

            IEnumerable<CompressorControlType> controlTypes =
                await _unitOfWork.CompressorControlTypes.GetControlTypesByCompressorType(type);

            return controlTypes;
        }

        /// <summary>
        /// Returns an empty list when the compressor or its specs are null. Otherwise it returns
        /// three default points in this order: full load, minimum flow and unload.
        /// </summary>
        public IEnumerable<CompressorMeasurement> GetDefaultMeasurements(ICompressor compressor)
        {
            var list = new List<CompressorMeasurement>();

            if (compressor?.CompressorSpecs != null)
            {
                var specs = compressor.CompressorSpecs;

                // Full load takes power, flow and pressure straight from the rated package power,
                // rated full-load capacity and rated full-load pressure.
                list.Add(new CompressorMeasurement
                {
                    Name = "Full Load",
                    PowerMeasurement = specs.RatedPackage,
                    FlowMeasurement = specs.RatedFullLoadCapacity,
                    PressureMeasurement = specs.RatedFullLoadPressure,
                    IsDefaultMeasurement = true
                });

                // Minimum flow carries only its name; its power, flow and pressure are left unset.
                list.Add(new CompressorMeasurement
                {
                    Name = "Minimum Flow",
                    IsDefaultMeasurement = true
                });

                // Unload has flow fixed at zero and reuses the full-load pressure with the rated
                // unload power. For example, package 100 and unload 30 give power 100 at rated
                // flow and power 30 at flow 0, both at the rated full-load pressure.
                list.Add(new CompressorMeasurement
                {
                    Name = "Unload (Zero Flow)",
                    PowerMeasurement = specs.RatedUnloadPower,
                    FlowMeasurement = 0m,
                    PressureMeasurement = specs.RatedFullLoadPressure,
                    IsDefaultMeasurement = true

                });
            }
            return list;
        }

        /// <summary>
        /// Nothing calls this and no centrifugal default points are given, so it is not supported.
        /// </summary>
        public IEnumerable<CompressorCentrifugeMeasurement> GetDefaultCentrifugeMeasurements(ICompressor compressor)
        {
            throw new NotSupportedException();
        }

        public void InsertRange(IEnumerable<Compressor> entity)
        {
            // Only hands the entities to the repository; no Complete call or cache reload runs
            // here.
            _unitOfWork.Compressors.InsertRange(entity);
        }

        /// <summary>
        /// Requires a cached user profile. For a new compressor it also requires non-null
        /// CompressorSpecs and Measurements; an existing compressor keeps all of its Ids.
        /// </summary>
        public async Task<Guid> Save(Compressor entity)
        {
            // get user id
            var user = _authenticationHelper.GetCachedUserProfile();
            entity.UserProfileId = user.Id;

            entity.DateModified = DateTime.UtcNow;

            // An empty Id marks a new compressor. The compressor, its specs and every measurement
            // get fresh Guids, and each measurement's CompressorId is set to the new compressor Id
            // before the sync.
            if (entity.Id == Guid.Empty)
            {
                entity.Id = Guid.NewGuid();

                // Guid.Empty Ids are cached by the DB context as nil ids, and when 
                // you look up an enitty by nil - it returns the Entity you are 
                // trying to update in the DBContext. Prevent this by creating a 
                // new id for a new entity
                entity.CompressorSpecs.Id = Guid.NewGuid();

                // set id of all child "Measurements"
                foreach (var measurement in entity.Measurements)
                {
                    measurement.Id = Guid.NewGuid();
                    measurement.CompressorId = entity.Id;
                }
            }

            // Api handles checking if this is an 'update'
            // or an 'insert'
            await _unitOfWork.Compressors.SyncAsync(entity);

            // Reloads the cache after the sync completes. The returned Id is the newly created one
            // when the compressor was new.
            await _compressorCache.LoadAsync();

            return entity.Id;
        }
    }
}
