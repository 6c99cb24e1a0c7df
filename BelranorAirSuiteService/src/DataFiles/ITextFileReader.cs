namespace Belranor.AirSuite.Service.DataFiles
{
    /// <summary>
    /// Adds no members to IFileReader; it marks text file readers as a separate type.
    /// </summary>
    public interface ITextFileReader : IFileReader
    {
    }
}
