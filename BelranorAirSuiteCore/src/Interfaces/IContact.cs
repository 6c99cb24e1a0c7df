namespace Belranor.AirSuite.Core.Interfaces
{
    /// <summary>
    /// Marks a contact record. No member is read through this interface.
    /// </summary>
    public interface IContact
    {
    }
}
