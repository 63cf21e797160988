/*
 * Makes a deep copy of an object graph by reflection. Immutable leaves such as primitives, strings
 * and delegates are shared, not copied. Arrays and other objects are copied field by field. A map
 * keyed by reference records each object already copied, so shared references and cycles in the
 * source appear shared, only once, in the copy.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace Privitia
{
    // deep copy of the project model (pages, rows, cells, memories, lists, arrays)
    public static class helper
    {
        public static object DeepClone(object obj)
        {
            // The map compares keys by reference, so two equal but distinct objects still get two
            // separate copies.
            return clone(obj, new Dictionary<object, object>(ReferenceEqualityComparer.Instance));
        }

        private static object clone(object obj, Dictionary<object, object> done)
        {
            if (obj == null)
            {
                return null;
            }
            Type type = obj.GetType();
            // These types are immutable or not meant to be copied, so the same instance goes into
            // the copy.
            if (type.IsPrimitive || type.IsEnum || obj is string || obj is decimal || obj is DateTime || obj is Type || obj is Delegate)
            {
                return obj;
            }
            object copy;
            if (done.TryGetValue(obj, out copy))
            {
                return copy;
            }
            if (type.IsArray)
            {
                Array source = (Array)obj;
                Array target = (Array)source.Clone();
                // The copy is recorded before its elements are visited, so an array that contains
                // itself resolves to this entry instead of recursing forever.
                done[obj] = target;
                // For primitive element types, source.Clone has already copied the values. For any
                // other element type, each element is cloned one by one.
                if (!type.GetElementType().IsPrimitive)
                {
                    int[] index = new int[source.Rank];
                    copy_array(source, target, index, 0, done);
                }
                return target;
            }
            // The object is created without running a constructor, so its state comes only from
            // the copied fields. It is registered before those fields are filled, so a cycle back
            // to obj returns this copy.
            copy = RuntimeHelpers.GetUninitializedObject(type);
            done[obj] = copy;
            // DeclaredOnly on each type in turn reaches the private fields of base classes, which
            // a single call on the derived type would not list.
            for (Type t = type; t != null; t = t.BaseType)
            {
                foreach (FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    field.SetValue(copy, clone(field.GetValue(obj), done));
                }
            }
            return copy;
        }

        private static void copy_array(Array source, Array target, int[] index, int rank, Dictionary<object, object> done)
        {
            // Walks every index of every dimension and honours nonzero lower bounds; for a 2x3
            // array the index goes (0,0), (0,1), (0,2), (1,0), and so on.
            for (int i = source.GetLowerBound(rank); i <= source.GetUpperBound(rank); i++)
            {
                index[rank] = i;
                if (rank + 1 < source.Rank)
                {
                    copy_array(source, target, index, rank + 1, done);
                }
                else
                {
                    target.SetValue(clone(source.GetValue(index), done), index);
                }
            }
        }
    }
}
