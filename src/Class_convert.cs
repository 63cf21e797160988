/*
 * Passes an object to helper.DeepClone and returns that call's result unchanged.
 */
namespace Privitia
{
    public static class Class_convert
    {
        public static object DeepCopy(object obj)
        {
            return helper.DeepClone(obj);
        }
    }
}
