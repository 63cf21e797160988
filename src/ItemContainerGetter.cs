using System;
using System.Collections;

namespace Privitia
{
    // proxy: list[index]
    public static class ItemContainerGetter
    {
        public static readonly Func<IList, int, object> Instance = (list, index) => list[index];

        public static object Get(IList list, int index, Func<IList, int, object> op) => op(list, index);
    }
}
