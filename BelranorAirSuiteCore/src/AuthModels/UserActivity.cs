using System;

namespace Belranor.AirSuite.Core.AuthModels
{
    /// <summary>
    /// One recorded action of a user on an entity, and whether the device was online then.
    /// </summary>
    public class UserActivity : BaseEntity
    {
        public UserActivity()
        {
        }

        public UserActivity(Guid userProfileId, int userActivityTypeId, Guid entityId, bool isOnline)
        {
            UserProfileId = userProfileId;
            UserActivityTypeId = userActivityTypeId;
            EntityId = entityId;
            IsOnline = isOnline;
        }

        public Guid UserProfileId { get; set; }
        public int UserActivityTypeId { get; set; }
        public Guid EntityId { get; set; }
        public bool IsOnline { get; set; }
    }
}
