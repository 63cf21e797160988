/*
 * xUnit tests of the model's static state: memory labels, descriptions and use flags, address
 * range checks, the byte round trips for tags, labels and CPU settings, duplicate module
 * registers, a full project save and open, and the saved-state check. The model keeps its tables
 * in static members, so each test first rebuilds or clears what it reads, for example with
 * creat_memory_list, label_description_clear or list_maduls.Clear. Some tests also clear what they
 * leave behind, such as the password and module list. Two helpers are shared: set_labels puts a
 * label and description on one bit and one word, and save_and_open runs the steps of a save
 * followed by an open.
 */
using System;
using System.Linq;
using System.Text;
using Privitia;
using Xunit;

namespace Privitia.Tests
{
    // the model's static tables are shared: these tests run one after the other
    public class ModelTests
    {
        // a bit and a word with a label and a description
        static void set_labels()
        {
            // Both X3 and D100 get a label and a description, so round trips can be checked for a
            // bit and a word.
            Memory_alluction.set_variable_lable_("Start", "X3");
            Memory_alluction.set_variable_description_("start button", "X3");
            Memory_alluction.set_variable_lable_("Speed", "D100");
            Memory_alluction.set_variable_description_("motor speed", "D100");
        }

        // the hardware compiled and the project saved as get_byte_save does, the project cleared as open_file does
        // (series 0 until the file says otherwise), then opened
        static project_data save_and_open(project_data proj_data)
        {
            compil_and_decompile_hardware cmp = new compil_and_decompile_hardware();
            cmp.compile_cpu();
            cmp.compile_madul();
            save_and_open_ver0 saved = new save_and_open_ver0();
            // The saved bytes collect in the writer's byte_out.
            saved.save_parametr(proj_data);

            // The reset clears the labels, password and CPU, so anything checked after opening
            // must have come from the bytes.
            vars_main.reset_all_plc(proj_data, true);
            hardware.plc_series = 0;
            save_and_open_ver0 opened = new save_and_open_ver0();
            // The reader gets its own list filled with the saved bytes; it does not share the
            // writer's list.
            opened.byte_out.AddRange(saved.byte_out);
            project_data opened_data = new project_data();
            // Only tags and status pages come back in the returned project; labels, password, CPU
            // and ladder are restored into the static model, which is where the tests read them.
            opened.open_parametr(opened_data);
            return opened_data;
        }

        [Fact]
        public void Register_label_description_and_use_for_bit_and_word()
        {
            Memory_alluction.creat_memory_list();
            // A fresh list with no use flags set, so the counts below come from this test alone.
            Memory_alluction.used_element_clear();

            set_labels();

            Assert.Equal("Start", Memory_alluction.get_variable_lable_("X3"));
            Assert.Equal("start button", Memory_alluction.get_variable_description_("X3"));
            Assert.Equal("Speed", Memory_alluction.get_variable_lable_("D100"));
            Assert.Equal("motor speed", Memory_alluction.get_variable_description_("D100"));

            Memory bit = new Memory { memory_ = "X3" };
            Memory word = new Memory { memory_ = "D100" };
            Memory_alluction.used_mem_true(bit);
            Memory_alluction.used_mem_true(word);
            Assert.True(Memory_alluction.MemoryBlockX[3].used_inproject);
            // Only the named cell is flagged; its neighbour X4 stays unused.
            Assert.False(Memory_alluction.MemoryBlockX[4].used_inproject);
            Assert.True(Memory_alluction.Reg_D[100].used_inproject);
            // Each address was marked once, so each count is 1.
            Assert.Equal(1, Memory_alluction.get_total_used_memory(bit));
            Assert.Equal(1, Memory_alluction.get_total_used_memory(word));

            // an address past the block: not valid, no label; an unknown letter: no description
            Memory past = new Memory { valid = new[] { "X", "D" } };
            // The block size is the first index past the end, so max minus 1 is the last valid
            // address.
            Assert.True(past.chek_valid_range("X" + (vars_main.max_MB_X - 1)));
            Assert.False(past.chek_valid_range("X" + vars_main.max_MB_X));
            Assert.False(past.chek_valid_range("D" + vars_main.max_Reg_D));
            // An address past the end returns an empty label rather than failing.
            Assert.Equal("", Memory_alluction.get_variable_lable_("D" + vars_main.max_Reg_D));
            Assert.Equal("", Memory_alluction.get_variable_description_("Q5"));
        }

        [Fact]
        public void Tags_to_bytes_and_back()
        {
            project_data proj_data = new project_data();
            proj_data.tags.Add(new tags_reg { tag_name = "pump", Variable = "bit", Registry_number = "Y2" });
            proj_data.tags.Add(new tags_reg { tag_name = "speed", Variable = "word", Registry_number = "D10" });

            tag_compil_decompil.creat_byte(proj_data);
            project_data opened = new project_data();
            tag_compil_decompil.upside_down(opened);

            Assert.Equal(2, opened.tags.Count);
            // Tags come back in the order they were added, since they are compared index by index.
            for (int i = 0; i < 2; i++)
            {
                Assert.Equal(proj_data.tags[i].tag_name, opened.tags[i].tag_name);
                Assert.Equal(proj_data.tags[i].Variable, opened.tags[i].Variable);
                Assert.Equal(proj_data.tags[i].Registry_number, opened.tags[i].Registry_number);
            }
        }

        [Fact]
        public void Labels_and_descriptions_to_bytes_and_back()
        {
            Memory_alluction.creat_memory_list();
            Memory_alluction.label_description_clear();
            set_labels();

            creat_byte_label_description_and_upside_down.creat_byte();
            // The list is rebuilt between writing and reading, so the labels checked afterwards
            // can only have come from the bytes.
            Memory_alluction.creat_memory_list();
            creat_byte_label_description_and_upside_down.upside_down();

            Assert.Equal("Start", Memory_alluction.get_variable_lable_("X3"));
            Assert.Equal("start button", Memory_alluction.get_variable_description_("X3"));
            Assert.Equal("Speed", Memory_alluction.get_variable_lable_("D100"));
            Assert.Equal("motor speed", Memory_alluction.get_variable_description_("D100"));
        }

        // a label on a fresh memory list (its description never set): the records after it still read back
        [Fact]
        public void Label_without_description_to_bytes_and_back()
        {
            Memory_alluction.creat_memory_list();
            Memory_alluction.set_variable_lable_("Start", "X3");
            Memory_alluction.set_variable_lable_("Speed", "D100");
            Memory_alluction.set_variable_description_("motor speed", "D100");

            creat_byte_label_description_and_upside_down.creat_byte();
            Memory_alluction.creat_memory_list();
            // Clearing again after the rebuild makes both fields empty before reading, so an empty
            // description is what was stored.
            Memory_alluction.label_description_clear();
            creat_byte_label_description_and_upside_down.upside_down();

            // The missing description reads back as an empty string, and the D100 record after it
            // still reads back whole.
            Assert.Equal(("Start", ""), (Memory_alluction.MemoryBlockX[3].Lable, Memory_alluction.MemoryBlockX[3].Description));
            Assert.Equal(("Speed", "motor speed"), (Memory_alluction.Reg_D[100].Lable, Memory_alluction.Reg_D[100].Description));
        }

        // a register given to two module settings (the same place in two modules, twice in one module) is reported
        [Fact]
        public void Module_register_used_twice_is_reported()
        {
            hardware.plc_series = 1;
            hardware.cpu_model = hardware.get_hardware_cpu_object(1);
            hardware.list_maduls.Clear();
            for (int k = 0; k < 2; k++)
            {
                hardware_inf_madul madul = new hardware_inf_madul { name = "M" + k, madul_model_number = 3 };
                for (int r = 0; r < 4; r++)
                {
                    // All eight settings start as the value 100. Only the four set below become
                    // register addresses.
                    madul.Reg_setting.Add(new Memory_hardware_information { memory_ = "100", valid = new[] { "D", "KU" }, maximum = 10000, minimum = 0, total_byte_read_write = 2 });
                }
                hardware.list_maduls.Add(madul);
            }
            hardware.list_maduls[0].Reg_setting[0].memory_ = "D10";
            hardware.list_maduls[1].Reg_setting[0].memory_ = "D10";
            hardware.list_maduls[0].Reg_setting[2].memory_ = "D11";
            hardware.list_maduls[0].Reg_setting[3].memory_ = "D11";

            new compil_and_decompile_hardware().compile_madul();

            // Exactly one report for each register given twice, in the order D10 then D11. The six
            // repeats of 100 are not reported.
            Assert.Equal(2, publice_maduls_confiq_variable.chap_function.Count);
            Assert.Contains("D10", publice_maduls_confiq_variable.chap_function[0]);
            Assert.Contains("D11", publice_maduls_confiq_variable.chap_function[1]);

            // the used elements count each module register once, not once per cell of the ladder
            Memory_alluction.creat_memory_list();
            Memory_alluction.used_element_creat(CompilerTests.project(CompilerTests.contact_X0_output_Y0));
            // D10 is named by two module settings, so it counts 2 even though the project has a
            // ladder.
            Assert.Equal(2, Memory_alluction.get_total_used_memory(new Memory { memory_ = "D10" }));
            // Later tests start with no modules.
            hardware.list_maduls.Clear();
        }

        [Fact]
        public void Cpu_configuration_to_bytes_and_back_and_an_invalid_value_refused()
        {
            hardware.plc_series = 1;
            hardware.cpu_model = hardware.get_hardware_cpu_object(1);
            hardware.cpu_model.ethernet_have = true;
            hardware.cpu_model.ethernet_ip = "192.168.1.20";
            hardware.cpu_model.ethernet_subnetmasck = "255.255.255.0";
            hardware.cpu_model.ethernet_gateway = "192.168.1.1";
            hardware.cpu_model.ethernet_open_ftp_password = "ftp";
            hardware.cpu_model.Reg_setting[0].memory_ = "200";

            compil_and_decompile_hardware cmp = new compil_and_decompile_hardware();
            cmp.compile_cpu();
            // An empty chap_function means the compile found nothing to refuse.
            Assert.Empty(publice_cpu_confiq_variable.chap_function);

            hardware.cpu_model.ethernet_ip = "";
            hardware.cpu_model.Reg_setting[0].memory_ = "";
            cmp.decompile_cpu(false);

            Assert.Equal((1, 1), (hardware.plc_series, hardware.cpu_model.cpu_model_number));
            Assert.Equal("192.168.1.20", hardware.cpu_model.ethernet_ip);
            Assert.Equal("255.255.255.0", hardware.cpu_model.ethernet_subnetmasck);
            Assert.Equal("192.168.1.1", hardware.cpu_model.ethernet_gateway);
            Assert.Equal("ftp", hardware.cpu_model.ethernet_open_ftp_password);
            Assert.Equal("200", hardware.cpu_model.Reg_setting[0].memory_);

            // a value the register does not take (a word below 0) is refused
            hardware.cpu_model.Reg_setting[0].memory_ = "-5";
            cmp.compile_cpu();
            // The single entry is the refusal of the negative value.
            Assert.Single(publice_cpu_confiq_variable.chap_function);
        }

        // MainWindow.get_byte_save: compile (ladder, cpu, modules) then save_parametr; MainWindow.open_file: the
        // project cleared (reset_all_plc), then open_parametr (the ladder goes to vars_main.buf for the decompiler);
        // saved and opened twice, a label without description and a description without label stay as they were
        [Fact]
        public void Project_file_saved_then_opened_gives_the_project_back()
        {
            hardware.plc_series = 1;
            hardware.cpu_model = hardware.get_hardware_cpu_object(1);
            // A CPU register setting that is not the default must survive save and open.
            hardware.cpu_model.Reg_setting[0].memory_ = "300";
            hardware.list_maduls.Clear();
            Memory_alluction.creat_memory_list();
            Memory_alluction.label_description_clear();
            Memory_alluction.set_variable_lable_("Start", "X3");
            Memory_alluction.set_variable_description_("motor speed", "D100");
            // The password bytes are written from index 0 into vars_main.pasword, and checked
            // after the file is opened.
            Encoding.ASCII.GetBytes("secret").CopyTo(vars_main.pasword, 0);
            project_data proj_data = new project_data();
            proj_data.tags.Add(new tags_reg { tag_name = "pump", Variable = "bit", Registry_number = "Y2" });
            status_page status = new status_page { name_page = "S1" };
            status.memory.Add("D5");
            status.value.Add("12");
            status.view_seting.Add(2);
            proj_data.status_pages.Add(status);

            // The compiled ladder bytes are kept to compare with what opening puts into
            // vars_main.buf.
            byte[] ladder = CompilerTests.compile(CompilerTests.contact_X0_output_Y0);
            // Saving the opened project again shows that a second round trip changes nothing.
            project_data opened_data = save_and_open(save_and_open(proj_data));

            // Only the first flash_read_write_lenght[number_lader_buf] bytes of buf are compared,
            // the length recorded for the ladder.
            Assert.Equal(ladder, vars_main.buf.Take(vars_main.flash_read_write_lenght[vars_main.number_lader_buf]));
            Assert.Equal(("Start", ""), (Memory_alluction.MemoryBlockX[3].Lable, Memory_alluction.MemoryBlockX[3].Description));
            Assert.Equal(("", "motor speed"), (Memory_alluction.Reg_D[100].Lable, Memory_alluction.Reg_D[100].Description));
            // Y0 never had a label or description and still has neither after opening.
            Assert.Equal(("", ""), (Memory_alluction.MemoryBlockY[0].Lable, Memory_alluction.MemoryBlockY[0].Description));
            Assert.Equal("pump", Assert.Single(opened_data.tags).tag_name);
            // Six bytes, the length of the password written above.
            Assert.Equal("secret", Encoding.ASCII.GetString(vars_main.pasword, 0, 6));
            Assert.Equal((1, 1), (hardware.plc_series, hardware.cpu_model.cpu_model_number));
            Assert.Equal("300", hardware.cpu_model.Reg_setting[0].memory_);
            status_page opened_status = Assert.Single(opened_data.status_pages);
            Assert.Equal(("S1", "D5", "12", 2), (opened_status.name_page, opened_status.memory[0], opened_status.value[0], opened_status.view_seting[0]));
            // The password is reset so later tests do not see it.
            vars_main.reset_pasword();
        }

        // new project: the CPU is taken by its list name (ok_select_hardware), then the PLC is reset (ResetAllPlc); Hardware
        // information import reads the CPU back (decompile_cpu); save takes the CPU's series, not hardware.plc_series;
        // the saved project still opens with that CPU
        [Fact]
        public void Cpu_chosen_for_a_new_project_is_kept_by_save_and_open()
        {
            hardware.plc_series = 1;
            // The CPU is picked by the first name in the display list and turned into a model
            // number, as a new project would do it.
            hardware.creat_list_cpu();
            string name = hardware.cpu_list_disp[0].name;
            hardware.cpu_model = hardware.get_hardware_cpu_object(hardware.get_model_cpu_number_of_name(name));
            hardware.list_maduls.Clear();
            project_data proj_data = new project_data();
            vars_main.reset_all_plc(proj_data, true);

            // Reading the CPU back must not change which CPU is selected.
            new compil_and_decompile_hardware().decompile_cpu(false);
            Assert.Equal(name, hardware.cpu_model.name);

            // The series is set to 2 before saving, so a correct open shows the series comes from
            // the CPU, not from this field.
            hardware.plc_series = 2;
            CompilerTests.compile(CompilerTests.contact_X0_output_Y0);
            save_and_open(proj_data);

            Assert.Equal(name, hardware.cpu_model.name);
            // The opened CPU has 8 register settings.
            Assert.Equal(8, hardware.cpu_model.Reg_setting.Count);
            vars_main.reset_pasword();
        }

        // get_byte_save marks the project saved; an edit compiles nothing, then Close, New and auto save ask check_save
        [Fact]
        public void Ladder_edit_after_a_save_is_seen_as_unsaved()
        {
            project_data proj_data = CompilerTests.project(CompilerTests.contact_X0_output_Y0);
            save_and_open_ver0.project_now(proj_data); // get_byte_save compiles first (compile_)
            // The saved state of this project is recorded.
            save_and_open_ver0.save_parametr_check(proj_data);
            // Checking the same unchanged project reports it as saved.
            Assert.True(save_and_open_ver0.check_save(proj_data));

            // Only the first operand of the first element changes, and nothing is recompiled, so
            // check_save must see the edit in the project itself.
            proj_data.pages_project[0].rows_page[0].elements_row[0].memory[0].memory_ = "X1";
            Assert.False(save_and_open_ver0.check_save(proj_data));
        }
    }
}
