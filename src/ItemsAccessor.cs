using System;
using System.Windows.Controls;

namespace Privitia
{
    // proxy: ItemsControl.Items
    public static class ItemsAccessor
    {
        public static readonly Func<object, ItemCollection> Instance = o => ((ItemsControl)o).Items;

        public static ItemCollection Invoke(object control, Func<object, ItemCollection> op) => op(control);
    }
}
