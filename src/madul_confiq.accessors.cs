/*
 * Static helpers that take untyped object arguments, cast them to concrete types, and forward each
 * call to a member of that object or to a static helper on hardware, fun_tools or ResourceStrings.
 */
#pragma warning disable 1591

namespace Privitia {
    
	/// <summary>
	/// madul_confiq
	/// </summary>
	public partial class madul_confiq : System.Windows.Window, System.Windows.Markup.IComponentConnector
	{
		internal static int GetModelNumber(object e) {
			// A direct cast is used, so an argument of another type throws InvalidCastException
			// instead of returning a default.
			return ((hardware_inf_madul)e).madul_model_number;
		}
		
		internal static bool IsValidRange(object e, object o) {
			// The range text must arrive as a string, since o is cast before chek_valid_range
			// runs.
			return ((Memory_hardware_information)e).chek_valid_range((string)o);
		}
		
		internal static object GetMemoryValue(object e) {
			return ((Memory_hardware_information)e).memory_;
		}
		
		internal static object GetTooltipForHardwareBox(object e, object o) {
			return fun_tools.get_Tooltip_hardware_box((Memory_hardware_information)e, (Cell)o);
		}
		
		/// <summary>
		/// Writes memory_ on the given object, so the change is seen by anything else holding that
		/// same instance.
		/// </summary>
		internal static void SetMemoryValue(object e, object o) {
			((Memory_hardware_information)e).memory_ = (string)o;
		}
		
		internal static int GetMemoryStartIndex(int filter_index) {
			return hardware.get__index_reg_start_memmory_(filter_index);
		}
		
		internal static void UpdateHeadersInformation() {
			hardware.update_headers_information();
		}
		
		/// <summary>
		/// Returns the GetString result typed as object.
		/// </summary>
		internal static object ResolveByIndex(int id) => ResourceStrings.ResourceStrings.GetString(id);
	}
}

#pragma warning restore 1591
