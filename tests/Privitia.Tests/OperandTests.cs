using System.Linq;
using Privitia;
using Xunit;

namespace Privitia.Tests
{
    // input_value_element keeps its logic in Window members (WPF): the operand rules it calls on Memory run here,
    // with the valid letters that Cell.craet_element gives a coil and a word operand.
    public class OperandTests
    {
        static string S(int id) => ResourceStrings.ResourceStrings.GetString(id);

        // chek_box_output: an address the coil does not take turns the box red and is not stored
        [Fact]
        public void Coil_refuses_an_input_and_an_address_without_number()
        {
            Memory coil = new Memory { valid = new[] { S(718), S(724), S(730) } };
            Assert.True(coil.chek_valid_range("Y5"));
            Assert.False(coil.chek_valid_range("X5"));
            Assert.False(coil.chek_valid_range("Y"));
        }

        // the function list of a timer block: each entry its own code, so the code stored selects the entry again
        [Fact]
        public void Timer_function_list_gives_each_entry_its_own_code()
        {
            var list = fun_tools.list_st_memory_fun_combobox(new System.Collections.Generic.List<Memory>(), 40, 2);
            Assert.Equal(list.Count, list.Select(entry => entry.stic).Distinct().Count());
        }

        // a two-letter word over the bit block (WM) ends 16 before the block itself
        [Fact]
        public void Word_over_bits_refused_past_its_block()
        {
            Memory word = new Memory
            {
                valid = new[] { S(748), S(754), S(760), S(736), S(742), S(766), S(774), S(782), S(790), S(4388), S(4396), S(4404), S(4412), S(4420) },
                minimum = int.MinValue,
                maximum = int.MaxValue
            };
            Assert.True(word.chek_valid_range("WM" + (vars_main.max_MB_M - 17)));
            Assert.False(word.chek_valid_range("WM" + (vars_main.max_MB_M - 16)));
            Assert.True(word.chek_valid_range("-25"));
        }

        // ok_input_windows_element_fun: a typed register that a tag stands for is found through check_name_in_tag_exist,
        // a tag name as the upper-case box types it through check_tag_exist (tags as the Text Library keeps them)
        [Fact]
        public void Register_and_typed_name_find_their_tag()
        {
            project_data proj_data = new project_data();
            proj_data.tags.Add(new tags_reg { tag_name = "pump", Variable = "bit", Registry_number = "Y2" });
            proj_data.tags.Add(new tags_reg { tag_name = "speed", Variable = "word", Registry_number = "D10" });
            Memory memory = new Memory();

            Assert.Equal(0, memory.check_name_in_tag_exist("Y2", proj_data));
            Assert.Equal(1, memory.check_name_in_tag_exist("D10", proj_data));
            Assert.Equal(-1, memory.check_name_in_tag_exist("pump", proj_data));
            Assert.Equal(0, memory.check_tag_exist("PUMP", proj_data));
            Assert.Equal(-1, memory.check_tag_exist("Y2", proj_data));
        }

        // the search list of an operand box: a label of a register the operand takes, and a tag by its register
        [Fact]
        public void Label_and_tag_search_find_the_register()
        {
            Memory_alluction.creat_memory_list();
            Memory_alluction.set_variable_lable_("Pump on", "Y4");
            project_data proj_data = new project_data();
            proj_data.tags.Add(new tags_reg { tag_name = "pump", Variable = "bit", Registry_number = "Y2" });
            string[] coil = { S(718), S(724), S(730) };

            Assert.Equal("Y4", fun_tools.get_search_label("pump", proj_data, coil).Single().Name);
            Assert.Equal("Y2", fun_tools.get_search_tag("pump", proj_data, coil).Single().Name);
        }
    }
}
