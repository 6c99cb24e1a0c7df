/*
 * Declares handing out a color string and taking one back through ReturnColor.
 */
namespace Belranor.AirSuite.Service.Reporting
{
    public interface IColorProvider
    {
        string GetColor();

        void ReturnColor(string color);
    }
}
