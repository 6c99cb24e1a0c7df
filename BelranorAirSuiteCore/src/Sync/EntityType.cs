/*
 * Defines one singleton IEntityType class for each syncable entity. Each pairs a fixed id with a
 * description: Customer 1, Site 2, Utility 3, Compressor 4, UserActivity 5, Project 6, AirAudit 7,
 * AuditDataFileChannel 8 and Simulator 9. EntityDate pairs an entity id with its modification
 * time. UserEntitySyncState records, for each user and entity type, the latest entity modification
 * date and the sync date.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Belranor.AirSuite.Core.Sync
{
    public class EntityTypeUserActivity : IEntityType
    {
        /// <summary>
        /// Each descriptor class has its own static field, filled the first time GetInstance is
        /// called.
        /// </summary>
        private static IEntityType _instance;

        /// <summary>
        /// Returns the cached descriptor, or creates and caches it on the first call.
        /// </summary>
        public static IEntityType GetInstance()
        {
            if (_instance != null)
            {
                return _instance;
            }

            _instance = new EntityTypeUserActivity();
            return _instance;
        }

        /// <summary>
        /// Fixed id. The descriptions and ids are constants, so all instances would be equal
        /// anyway.
        /// </summary>
        public int EntityTypeId => 5;

        public string Description => "UserActivity";
    }

    public class EntityTypeAuditDataFileChannel : IEntityType
    {
        private static IEntityType _instance;

        public static IEntityType GetInstance()
        {
            if (_instance != null)
            {
                return _instance;
            }

            _instance = new EntityTypeAuditDataFileChannel();
            return _instance;
        }

        public int EntityTypeId => 8;
        public string Description => "AuditDataFileChannel";
    }

    public class EntityTypeSimulator : IEntityType
    {
        private static IEntityType _instance;

        public static IEntityType GetInstance()
        {
            if (_instance != null)
            {
                return _instance;
            }

            _instance = new EntityTypeSimulator();
            return _instance;
        }

        public int EntityTypeId => 9;
        public string Description => "Simulator";
    }

    public class EntityTypeAirAudit : IEntityType
    {
        private static IEntityType _instance;

        public static IEntityType GetInstance()
        {
            if (_instance != null)
            {
                return _instance;
            }

            _instance = new EntityTypeAirAudit();
            return _instance;
        }

        public int EntityTypeId => 7;
        public string Description => "AirAudit";
    }

    public class EntityTypeProject : IEntityType
    {
        private static IEntityType _instance;

        public static IEntityType GetInstance()
        {
            if (_instance != null)
            {
                return _instance;
            }

            _instance = new EntityTypeProject();
            return _instance;
        }

        public int EntityTypeId => 6;
        public string Description => "Project";
    }

    public class EntityTypeCompressor : IEntityType
    {
        private static IEntityType _instance;

        public static IEntityType GetInstance()
        {
            if (_instance != null)
            {
                return _instance;
            }

            _instance = new EntityTypeCompressor();
            return _instance;
        }

        public int EntityTypeId => 4;

        public string Description => "Compressor";
    }

    public class EntityTypeUtility : IEntityType
    {
        private static IEntityType _instance;

        public static IEntityType GetInstance()
        {
            if (_instance != null)
            {
                return _instance;
            }

            _instance = new EntityTypeUtility();
            return _instance;
        }

        public int EntityTypeId => 3;

        public string Description => "Utility";
    }
    public class EntityTypeSite : IEntityType
    {
        private static IEntityType _instance;

        public static IEntityType GetInstance()
        {
            if (_instance != null)
            {
                return _instance;
            }

            _instance = new EntityTypeSite();
            return _instance;
        }

        public int EntityTypeId => 2;

        public string Description => "Site";
    }

    public class EntityTypeCustomer : IEntityType
    {
        private static IEntityType _instance;

        public static IEntityType GetInstance()
        {
            if (_instance != null)
            {
                return _instance;
            }

            _instance = new EntityTypeCustomer();
            return _instance;
        }

        public int EntityTypeId => 1;

        public string Description => "Customer";
    }

    /// <summary>
    /// A lightweight pair of an entity id and its last modification time.
    /// </summary>
    public class EntityDate
    {
        public Guid Id { get; set; }
        public DateTime DateModified { get; set; }
    }

    public class UserEntitySyncState
    {
        public UserEntitySyncState()
        {
            // NOTE: This default contructor is needed for the database to function properly. 
        }

        /// <summary>
        /// Sets the key pair and the modified date. SyncDate keeps its default value until it is
        /// assigned.
        /// </summary>
        public UserEntitySyncState(Guid userProfileId, int entityTypeId, DateTime entityModifiedDate)
        {
            UserProfileId = userProfileId;
            EntityTypeId = entityTypeId;
            EntityModifiedDate = entityModifiedDate;
        }

        /// <summary>
        /// Together with EntityTypeId this forms a composite key in column order 1 then 2. That
        /// allows one row for each user and entity type, with values supplied by the code rather
        /// than generated by the database.
        /// </summary>
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        [Column(Order = 1)]
        public Guid UserProfileId { get; set; }

        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        [Column(Order = 2)]
        public int EntityTypeId { get; set; }

        /// <summary>
        /// The modification date of the entity type that this sync state refers to.
        /// </summary>
        public DateTime EntityModifiedDate { get; set; }

        public DateTime SyncDate { get; set; }
    }
}
