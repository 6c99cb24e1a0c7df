// Stand-in for the package gong-wpf-dragdrop (GongSolutions.Wpf.DragDrop, not served here), holding
// only what the App uses: the App imports this namespace (ReportsViewModel) and calls none of its
// members, so the class is empty and only makes the namespace exist.
namespace GongSolutions.Wpf.DragDrop.Utilities
{
    public static class ItemsControlExtensions
    {
    }
}
