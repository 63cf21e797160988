/*
 * Static helpers for the register and memory classes, with strings looked up by integer key
 * through ResourceStrings.ResolveString. get_reg_mb maps the first letter of a register name to a
 * text, but only once the shared current instance exists. get_minimum and get_maximum return a
 * register type's value limits as text. The remaining members take plain object arguments, cast
 * them to Memory, Memory_inf or list types, and read or write one field or forward one call.
 */
using System;
using System.Collections.Generic;

namespace Privitia
{

  /// <summary>
  /// Gestion des mémoires externes
  /// </summary>
  public partial class Memory_alluction
  {

    #region pretraitement sur les string des inputs
    /// <summary>
    /// Uppercases the input and keeps only its first character, so null or empty input throws. The
    /// result starts as resource 9632 and stays that way when current is null. Otherwise it becomes
    /// resource 50610 if the character equals any of resources 712, 718, 724 or 730. The
    /// do/while(false) only gives the early exit a break to jump to.
    /// </summary>
    public static string get_reg_mb(string input_string)
    {
      string stringH = null;
      do
      {
        // manipulation string input
        input_string = input_string.ToUpper().Substring(0, 1);
        stringH = (string)ResolveString(9632);
        if (!IsUninitialized()) break;
        if (string.Equals(input_string, (string)ResolveString(712), StringComparison.OrdinalIgnoreCase)
          | string.Equals(input_string, (string)ResolveString(718), StringComparison.OrdinalIgnoreCase)
          | string.Equals(input_string, (string)ResolveString(724), StringComparison.OrdinalIgnoreCase)
          | string.Equals(input_string, (string)ResolveString(730), StringComparison.OrdinalIgnoreCase))
          stringH = (string)ResolveString(50610);
      }
      while (false);
      return stringH;
    }

    // smallest and largest value a register of this type holds (the types Set_value writes)
    public static string get_minimum(string reg_type)
    {
      return get_limit(reg_type, false);
    }

    public static string get_maximum(string reg_type)
    {
      return get_limit(reg_type, true);
    }

    /// <summary>
    /// Compares the uppercased type against resource strings, and null is treated as an empty
    /// string. Each match returns a type's range as text. For example, a match on resource 748
    /// gives "32767" for the maximum and "-32768" for the minimum. Unsigned-style types return "0"
    /// as their minimum. Any unmatched type falls back to "1" and "0".
    /// </summary>
    private static string get_limit(string reg_type, bool maximum)
    {
      string reg = reg_type == null ? "" : reg_type.ToUpper();
      if (reg == (string)ResolveString(748)) return maximum ? short.MaxValue.ToString() : short.MinValue.ToString();
      if (reg == (string)ResolveString(754)) return maximum ? int.MaxValue.ToString() : int.MinValue.ToString();
      if (reg == (string)ResolveString(760)) return maximum ? float.MaxValue.ToString() : float.MinValue.ToString();
      if (reg == (string)ResolveString(766) || reg == (string)ResolveString(774) || reg == (string)ResolveString(782) || reg == (string)ResolveString(790)) return maximum ? ushort.MaxValue.ToString() : "0";
      if (reg == (string)ResolveString(736) || reg == (string)ResolveString(742)) return maximum ? int.MaxValue.ToString() : "0";
      return maximum ? "1" : "0";
    }
    #endregion

    #region memory method

    /// <summary>
    /// Each accessor casts its object argument directly, so an argument of the wrong type throws
    /// InvalidCastException.
    /// </summary>
    internal static void SetLabel(object e, object o) => ((Memory_inf)e).Lable = (string)o;
    internal static void SetDescription(object e, object o) => ((Memory_inf)e).Description = (string)o;
    /// <summary>
    /// Returns object, so every caller casts the result to string.
    /// </summary>
    internal static object ResolveString(int e) { return ResourceStrings.ResourceStrings.GetString(e); }
    internal static bool IsUninitialized() => current == null;
    internal static Memory_alluction GetInstance() => current;
    /// <summary>
    /// Shared static instance that IsUninitialized, GetInstance and get_reg_mb all read.
    /// </summary>
    public static Memory_alluction current;
    internal static object GetMemoryText(object e) => ((Memory)e).memory_;
    internal static object GetTag(object e) => ((Memory)e).Tag;
    internal static uint HashString(object e) { return StringHasher.ComputeStringHash((string)e); }
    internal static int GetTotalUsed(object e) => ((Memory_inf)e).total_used_inproject;
    internal static void ClearUsedElements() { used_element_clear(); }
    internal static int CountMemoryInfos(object e) => ((List<Memory_inf>)e).Count;
    internal static void SetTotalUsed(object e, int value) => ((Memory_inf)e).total_used_inproject = value;
    internal static void SetUsedInProject(object e, bool value) => ((Memory_inf)e).used_inproject = value;
    internal static void MarkMemoryUsed(object e) { used_mem_true((Memory)e); }
    internal static int CountMemories(object e) => ((List<Memory>)e).Count;
    internal static object GetHardwareMemoryText(object e) => ((Memory_hardware_information)e).memory_;
    internal static int CountHardwareMemoryInfos(object e) => ((List<Memory_hardware_information>)e).Count;
    internal static void SetMemoryText(object e, object o) => ((Memory)e).memory_ = (string)o;
    internal static int CountHardwareModules(object e) => ((List<hardware_inf_madul>)e).Count;
    internal static int CountRows(object e) => ((List<Row>)e).Count;
    internal static int CountPages(object e) => ((List<Page>)e).Count;
    internal static void ClearMemoryInfos(object e) => ((List<Memory_inf>)e).Clear();
    /// <summary>
    /// Forwards the string to the memory's own chek_valid_range and returns its answer unchanged.
    /// </summary>
    internal static bool IsValidRange(object e, object o) => ((Memory)e).chek_valid_range((string)o);

    #endregion


    #region method for hexa and string

    internal static bool IsBinary(object e) { return isbinary((string)e); }
    internal static bool IsHex(object e) { return ishex((string)e); }
    internal static object GetLabel(object e) => ((Memory_inf)e).Lable;
    internal static object GetDescription(object e) => ((Memory_inf)e).Description;

    #endregion


    /// <summary>
    /// Building an instance and calling ResetAll both make the same AFrW4ctLtG call. ResetAll lets
    /// that step run again without creating an object.
    /// </summary>
    public Memory_alluction() { ResourceStrings.ResourceStrings.AFrW4ctLtG(); }

    internal static void ResetAll() { ResourceStrings.ResourceStrings.AFrW4ctLtG(); }
  }
}
