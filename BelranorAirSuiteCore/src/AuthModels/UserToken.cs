using System;

namespace Belranor.AirSuite.Core.AuthModels
{
    /// <summary>
    /// The sign-in of a user on this machine: the user's object id and when the sign-in expires,
    /// in local time.
    /// </summary>
    public class UserToken : BaseEntity
    {
        public UserToken()
        {
        }

        public UserToken(string objectId, DateTime expiresOn)
        {
            ObjectId = objectId;
            ExpiresOn = expiresOn;
        }

        /// <summary>
        /// Keeps the expiry as the local time of the given instant.
        /// </summary>
        public UserToken(string objectId, DateTimeOffset expiresOn)
            : this(objectId, expiresOn.LocalDateTime)
        {
        }

        public string ObjectId { get; set; }
        public DateTime ExpiresOn { get; set; }
    }
}
