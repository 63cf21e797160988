using System;
using System.Collections;
using System.Windows.Controls;

namespace Privitia
{
    // proxy: the item list of an ItemsControl (Items) or of a panel (Children)
    public static class ListItemsAccessor
    {
        public static readonly Func<object, IList> Instance = o => o is Panel panel ? (IList)panel.Children : ((ItemsControl)o).Items;

        public static IList Get(object control, Func<object, IList> op) => op(control);
    }
}
