/*
 * Defines a lookup entity that gives a user activity type a text description.
 */
namespace Belranor.AirSuite.Core.LookupModels
{
    public class UserActivityType : LookupEntity
    {
        public string Description { get; set; }
    }
}
