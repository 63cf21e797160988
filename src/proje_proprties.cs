using System;
using System.Windows;
using System.Windows.Controls;

namespace Privitia
{
    /// <summary>
    /// How a tag shows on the ladder operands (register view or tag view).
    /// </summary>
    public static class proje_proprties
    {
        // the register that a tag names, as the operand windows read it: Registry_number holds it, only a
        // "Variable" tag splits it into Variable + Registry_number
        public static object tags_value_format(tags_reg tag)
        {
            if (tag.Variable == ResourceStrings.ResourceStrings.GetString(7796))
                return tag.Variable + tag.Registry_number;
            return tag.Registry_number;
        }

        // the operand uses the tag when it shows the tag's name or holds its register; it keeps the tag for the tag view
        public static bool tag_used(Memory memory, tags_reg tag)
        {
            if (!string.Equals(memory.memory_, tag.tag_name, StringComparison.OrdinalIgnoreCase)
                && !string.Equals(memory.Tag ?? memory.memory_, (string)tags_value_format(tag), StringComparison.OrdinalIgnoreCase))
                return false;
            memory.DataContext = tag.tag_name;
            return true;
        }

        // tag view: the operand keeps its register in Tag and shows the tag it was picked under
        public static void value_foramt_node_selection(Memory memory, string registry_number)
        {
            memory.Tag = registry_number;
            if (memory.DataContext != null)
                memory.memory_ = (string)memory.DataContext;
        }

        // the element that shows the operand gets its text
        public static void diaply_change_data_Text_tag(Memory memory, string variable, FrameworkElement element)
        {
            if (element is TextBox)
                ((TextBox)element).Text = memory.memory_;
            else if (element is TextBlock)
                ((TextBlock)element).Text = memory.memory_;
            else if (element is ContentControl)
                ((ContentControl)element).Content = memory.memory_;
        }

        public static void diaply_change_data_process(Memory memory, string text)
        {
            memory.memory_ = text;
        }
    }
}
