using System;
using System.Collections;

namespace Privitia
{
    // proxy: Items.Add(item)
    public static class ItemAdder
    {
        public static readonly Func<IList, object, int> Instance1 = (list, item) => list.Add(item);

        public static int Add(IList list, object item, Func<IList, object, int> op) => op(list, item);
    }
}
