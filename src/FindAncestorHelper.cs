/*
 * Climbs from a WPF object toward the root one parent at a time and returns the first ancestor of
 * the asked type, or null once no parent is left.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Privitia
{
    public static class FindAncestorHelper
    {
        // walks up the visual/logical tree; a ContextMenu continues at its PlacementTarget
        public static T FindAncestor<T>(DependencyObject current) where T : DependencyObject
        {
            while (current != null)
            {
                ContextMenu menu = current as ContextMenu;
                if (menu != null)
                {
                    // A context menu's visual parent is not the element it belongs to, so the
                    // climb jumps to the element the menu was opened on.
                    current = menu.PlacementTarget;
                }
                else if (current is Visual || current is System.Windows.Media.Media3D.Visual3D)
                {
                    current = VisualTreeHelper.GetParent(current) ?? LogicalTreeHelper.GetParent(current);
                }
                else
                {
                    current = LogicalTreeHelper.GetParent(current);
                }

                // The starting object itself is never tested; only objects reached by a step are.
                if (current is T)
                {
                    return (T)current;
                }
            }
            return null;
        }
    }
}
