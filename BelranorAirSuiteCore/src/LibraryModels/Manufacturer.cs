/*
 * Lookup record holding a manufacturer name on top of BaseEntity2.
 */
namespace Belranor.AirSuite.Core.LibraryModels
{
    public class Manufacturer : BaseEntity2
    {
        #region Properties

        public string Name { get; set; }

        #endregion
    }
}
