// Stand-in for the package gong-wpf-dragdrop (GongSolutions.Wpf.DragDrop, not served here), holding
// only what the App uses: the App imports this namespace (two calculator view models) and calls
// none of its members, so the class is empty and only makes the namespace exist.
namespace GongSolutions.Wpf.DragDrop
{
    public static class DragDrop
    {
    }
}
