// Stand-in for the package SharpVectors (not served here), holding only what the App uses.
namespace SharpVectors.Renderers.Wpf
{
    public class WpfDrawingSettings
    {
        public bool IncludeRuntime { get; set; }

        public bool TextAsGeometry { get; set; }
    }
}
