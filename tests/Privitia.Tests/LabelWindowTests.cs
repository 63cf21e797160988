using Privitia;
using Xunit;

namespace Privitia.Tests
{
    // find_replace, used_unused_label_description, Compile_Option and properties keep their logic in Window members
    // (WPF): only the address lookup that memory_address hands to the model and fun_tools runs here; what the
    // duplicate-output option changes in the compiler is in CompilerTests.
    public class LabelWindowTests
    {
        /// <summary>
        /// Expected texts are read by resource id, so the assertions follow the application's
        /// wording.
        /// </summary>
        static string S(int id) => ResourceStrings.ResourceStrings.GetString(id);

        // as memory_address.update_adress joins it: a tag stands for its register
        static string address_of(string input_st, project_data proj_data)
        {
            // The memory starts as the typed text, so a register typed directly is checked as it
            // stands.
            Memory mymemory = new Memory { valid = new[] { "X", "Y", "M", "S", "T", "C", "W", "D", "F" }, memory_ = input_st };
            int position_memory = mymemory.check_tag_exist(input_st, proj_data);
            // check_tag_exist gives the tag's index or a negative value, and only a found tag
            // replaces the text with its register.
            if (position_memory >= 0)
                mymemory.memory_ = (string)proje_proprties.tags_value_format(proj_data.tags[position_memory]);
            // Text outside the valid letters or range gives "" instead of a tooltip.
            return mymemory.chek_valid_range(mymemory.memory_) ? fun_tools.get_tooltip_address(mymemory, "|", 2) : "";
        }

        [Fact]
        public void Address_of_a_register_and_of_a_tag()
        {
            // program_setting is static, so the master selection is set before any lookup.
            program_setting.selection_hmi_master = MasterHMI.Resources.word_db.dictionary[(int)d.master_plc];
            project_data proj_data = new project_data();
            proj_data.tags.Add(new tags_reg { tag_name = "speed", Variable = "word", Registry_number = "D5" });

            string by_register = address_of("D5", proj_data);
            // D5 shows as number 11 and X0 as 1, and get_variabelOf_adres below turns 11 and 1
            // back into D5 and X0.
            Assert.Contains(S(20366) + "11" + S(16692), by_register);
            Assert.Equal(by_register, address_of("speed", proj_data));
            Assert.Contains(S(20366) + "1" + S(16692), address_of("X0", proj_data));
            // the other way (Register_name_PreviewKeyDown): a register address ("-", tag_separator) and a coil address ("|")
            Assert.Equal("D5", fun_tools.get_variabelOf_adres(11, "-"));
            Assert.Equal("X0", fun_tools.get_variabelOf_adres(1, "|"));
        }
    }
}
