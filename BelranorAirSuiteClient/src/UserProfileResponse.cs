/*
 * Carries the outcome of fetching the current user: either a profile, or flags for a server error,
 * a missing user or a cancelled login. Callers read the flags before UserProfile, which is null in
 * every case except the profile constructor.
 */
using Belranor.AirSuite.Core.AuthModels;

namespace Belranor.AirSuite.Client
{
    public class UserProfileResponse
    {
        /// <summary>
        /// Private so that IsCancelled can be set only through CreateCancelledResponse.
        /// </summary>
        private UserProfileResponse() { }

        public UserProfileResponse(UserProfile userProfile)
        {
            this.IsError = false;
            this.IsNotFound = false;
            this.UserProfile = userProfile;
            this.IsCancelled = false;
        }

        public UserProfileResponse(bool isError, bool isNotFound)
        {
            this.IsError = isError;
            this.IsNotFound = isNotFound;
            this.UserProfile = null;
            this.IsCancelled = false;
        }

        /// <summary>
        /// The only path that sets IsCancelled. All other fields are left false or null.
        /// </summary>
        public static UserProfileResponse CreateCancelledResponse()
        {
            return new UserProfileResponse()
            {
                IsError = false,
                IsNotFound = false,
                UserProfile = null,
                IsCancelled = true
            };
        }

        public bool IsError { get; private set; }
        public bool IsNotFound { get; private set; }
        public bool IsCancelled { get; private set; }
        public UserProfile UserProfile { get; private set; }
    }
}
