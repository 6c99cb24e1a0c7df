namespace Belranor.AirSuite.Core.Projects
{
    /// <summary>
    /// The web API's answer to whether an email address belongs to a registered user.
    /// </summary>
    public class ExistingUser
    {
        public bool Exists { get; set; }
    }
}
