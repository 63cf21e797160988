/*
 * Builds and holds the hardware setup of a PLC project in static state: the selected series
 * number, the chosen CPU, the ordered list of extension modules, and the lists offered for
 * display. Factory methods create new CPU and module objects from fixed per-model tables, and give
 * each one register record per digital input. Offset helpers walk list_maduls in order and add up
 * the counts of the CPU and every earlier module to find where a module's inputs, outputs or
 * analog points begin. update_headers_information uses those offsets to write each module's header
 * text, and the register search collects the memory names already used to find a free block of 50.
 * plc_series has to be set before the list builders or factories are called, since all of them
 * branch on it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;

namespace Privitia
{
    /// <summary>
    /// All members are static, so the process holds one configuration that every caller shares.
    /// </summary>
    public class hardware
    {
        /// <summary>
        /// Series selector read by every factory, list builder and name search; the code recognizes
        /// 0, 1 and 2, and any other value yields empty objects, empty lists or -1.
        /// </summary>
        public static int plc_series;

        /// <summary>
        /// The CPU in use; its input count is the base offset for every module's input numbers, and
        /// its Reg_setting names count as used registers.
        /// </summary>
        public static hardware_inf_cpu cpu_model = new hardware_inf_cpu();
        /// <summary>
        /// Modules in slot order; a module's position sets its start addresses, because the offset
        /// helpers sum the counts of all entries before it.
        /// </summary>
        public static List<hardware_inf_madul> list_maduls = new List<hardware_inf_madul>();

        /// <summary>
        /// Display lists are cleared and refilled by the creat_ methods below, never appended to
        /// across calls.
        /// </summary>
        public static List<string> plc_series_disp = new List<string>();
        public static List<hardware_inf_cpu> cpu_list_disp = new List<hardware_inf_cpu>();
        public static List<hardware_inf_madul> madul_list_disp = new List<hardware_inf_madul>();
        /// <summary>
        /// Returns the same list instance as cpu_list_disp rather than a copy, so it shows every
        /// rebuild.
        /// </summary>
        public static List<hardware_inf_cpu> list_cpu_model => cpu_list_disp;

        /// <summary>
        /// Scratch list refilled by each call to get__index_reg_start_memmory_; it holds the result
        /// of the last search only.
        /// </summary>
        public static List<string> registers_used= new List<string>();
        /// <summary>
        /// Finds the first block of 50 consecutive register names (prefix LookupText(748) plus a
        /// number) that no CPU or module register uses, and returns the block's first number.
        /// </summary>
        public static int get__index_reg_start_memmory_(int filter_index)
        {
            ClearStringList(registers_used);

            // The CPU's register names go in first; module names follow in slot order.
            foreach(string n in cpu_model.Reg_setting.Select(x=>x.memory_))
            {
                registers_used.Add(n);
            }

            for(int j=0;j < CountMadul(list_maduls);j++)
            {
                // The module at filter_index is left out; -1 or any index outside the list leaves
                // out nothing, so every module is included.
                bool enable_add = (filter_index != j);
                if(enable_add)
                {
                    // Runs the Select again on each pass and builds a list to read item i; the
                    // effect is that every memory_ name of the module is added in order.
                    for(int i=0 ; i < list_maduls[j].Reg_setting.Select(x => x.memory_).Count();i++)
                    {
                        registers_used.Add(list_maduls[j].Reg_setting.Select(x => x.memory_).ToList()[i]);
                    }
                }
            }

            // Starts 50 below 5000 because the loop adds 50 before its first check, so the first
            // block tested is 5000 to 5049.
            int memory_index = 4950;
            bool found_end = false;

            while (true)
            {
                memory_index += 50;
                bool found_max = false;

                // Each pass builds the 50 names of the current block, for example prefix5000
                // through prefix5049.
                string[] name_memory = new string[50];
                for(int i=0 ; i < 50;i++)
                {
                    int number_index = memory_index + i;
                    name_memory[i] = string.Concat(LookupText(748), number_index.ToString());
                }

                // The block counts as taken when any used name equals any block name, ignoring
                // case; the first match stops both loops.
                for (int i = 0; i < registers_used.Count; i++)
                {
                    for (int u = 0; u < name_memory.Length; u++)
                    {
                        if (string.Equals(registers_used[i], name_memory[u], StringComparison.OrdinalIgnoreCase))
                        {
                            found_max = true;
                            break;
                        }
                    }
                    if (found_max)
                    {
                        break;
                    }
                }

                // Past vars_main.max_Reg_W the scan wraps once: memory_index goes back to 0, so
                // the next block tested is 50 to 99, and a second overflow returns 0. Because the
                // reset comes before the free check, a free block found beyond the limit also
                // returns 0.
                if (memory_index > vars_main.max_Reg_W)
                {
                    if (found_end)
                    {
                        return 0;
                    }
                    found_end = true;
                    memory_index = 0;
                }

                // Used names that do not carry the prefix, or fall outside the current 50 numbers,
                // never mark a block as taken.
                if (!found_max)
                {
                    return memory_index;
                }
            }
        }
        /// <summary>
        /// Start number of a module's digital inputs: the CPU's input count plus the inputs of
        /// every module before madul_index. With a CPU of 8 inputs and modules of 8 and 4 inputs,
        /// index 2 gives 8 + 8 + 4 = 20 and index 0 gives 8; an index above list_maduls.Count
        /// throws from the list indexer.
        /// </summary>
        public static int get_input_start_digital_maduls(int madul_index)
        {
            int value_return = 0;
            int i = 0;
            i = GetCpuTotalInputDigital(cpu_model);
            for (int j = 0; j < madul_index; j++)
            {
                i = i + list_maduls[j].total_input_digital;
            }
            value_return = i;
            return value_return;
        }
        /// <summary>
        /// The same sum for digital outputs, starting from the CPU's total_output_digital: a CPU
        /// with 6 outputs and a first module with 8 outputs puts module 1's outputs at 14.
        /// </summary>
        public static int get_output_start_digital_maduls(int madul_index)
        {
            int value_return = 0;

            int i = 0;
            i = cpu_model.total_output_digital;

            for (int j = 0; j < madul_index; j++)
            {
                i = i + GetMadulTotalOutputDigital(list_maduls[j]);
            }
            value_return = i;
            return value_return;
        }
        /// <summary>
        /// Analog start offset: the CPU's analog outputs plus its analog inputs, then each earlier
        /// module's total_input_analog, read twice per pass. Modules from get_hardware_madul_object
        /// have 0 analog points, so with those the result is the CPU's two analog totals alone.
        /// </summary>
        public static int get_other_madul_start_analog_maduls(int madul_index)
        {
            int value_return = 0;
            int i = 0;

            i = cpu_model.total_output_analog;
            i = i + GetCpuTotalInputAnalog(cpu_model);

            for (int j = 0; j < madul_index; j++)
            {
                i = i + GetMadulTotalInputAnalog(list_maduls[j]);

                i = i + GetMadulTotalInputAnalog(list_maduls[j]);
            }
            value_return = i;
            return value_return;
        }
        /// <summary>
        /// Rewrites headers for every module in list_maduls: a line with the slot index, a line
        /// with the name, a line with the information, each ended by LookupText(16692), then one
        /// entry per input and per output carrying its number.
        /// </summary>
        public static void update_headers_information()
        {
            // Label text ids for positions 0 to 15; 16 entries in each array cover the largest
            // count set below, so indexing by a stays in range.
            int[] input_labels = new int[] { 16728, 16770, 16798, 16826, 16854, 16882, 16910, 16938,
                17190, 17218, 17246, 17276, 17306, 17336, 17366, 17396 };
            int[] output_labels = new int[] { 16966, 16994, 17022, 17050, 17078, 17106, 17134, 17162,
                17426, 17454, 17482, 17512, 17542, 17572, 17602, 17632 };

            for (int i = 0; i < CountMadul(list_maduls); i++)
            {
                int madul_number = GetMadulModelNumber(list_maduls[i]);
                int j = get_input_start_digital_maduls(i);
                // The output offset comes through GetOutputStartDigital, which forwards to
                // get_output_start_digital_maduls.
                int k = GetOutputStartDigital(i);
                hardware_inf_madul x_xy_y = list_maduls[i];

                // Modules with a model number outside 0 to 19 keep their old headers; 6 to 19 pass
                // but get only the three text lines, since only 0 to 5 set counts below.
                if (madul_number < 0 || madul_number > 19)
                {
                    continue;
                }

                int total_inputs = 0;
                int total_outputs = 0;

                // These counts follow the model number, not the module's own total fields, so they
                // agree with the tables in get_hardware_madul_object only while both are kept the
                // same.
                if (madul_number == 0)
                {
                    total_inputs = 8;
                    total_outputs = 8;
                }
                if (madul_number == 1)
                {
                    total_inputs = 4;
                    total_outputs = 4;
                }
                if (madul_number == 2)
                {
                    total_inputs = 16;
                }
                if (madul_number == 3)
                {
                    total_inputs = 8;
                }
                if (madul_number == 4)
                {
                    total_outputs = 16;
                }
                if (madul_number == 5)
                {
                    total_outputs = 8;
                }

                int madul_index = i;
                // The first SetMadulHeaders replaces the old text, so repeated calls do not stack
                // lines; the next two append to it.
                SetMadulHeaders(x_xy_y, string.Concat(LookupText(16658), madul_index.ToString(), LookupText(16692)));
                SetMadulHeaders(x_xy_y, string.Concat((string)GetMadulHeaders(x_xy_y), LookupText(16698), (string)GetMadulName(x_xy_y), LookupText(16692)));
                SetMadulHeaders(x_xy_y, string.Concat((string)GetMadulHeaders(x_xy_y), (string)GetMadulInformation(x_xy_y), LookupText(16692)));

                for (int a = 0; a < total_inputs; a++)
                {
                    // Input numbers continue from j: a module whose inputs start at 14 labels its
                    // 8 inputs 14 to 21.
                    int number = j + a;
                    SetMadulHeaders(x_xy_y, string.Concat(x_xy_y.headers, LookupText(input_labels[a]), number.ToString(), LookupText(16756)));
                }

                for (int a = 0; a < total_outputs; a++)
                {
                    int number = k + a;
                    // Output numbers continue from k, the sum of the CPU's outputs and those of
                    // earlier modules.
                    SetMadulHeaders(x_xy_y, string.Concat(x_xy_y.headers, LookupText(output_labels[a]), number.ToString(), LookupText(16756)));
                }
            }
        }
        /// <summary>
        /// Builds one register record for a sticker label; every record gets the same memory_ text,
        /// 2 bytes, limits 0 to 10000 and its own new array of three valid type texts, so no two
        /// records share that array.
        /// </summary>
        private static Memory_hardware_information new_memory_information(string sticker_memory)
        {
            Memory_hardware_information memory_information = new Memory_hardware_information();

            SetMemoryStickerMemory(memory_information, sticker_memory);
            string[] valid_analog = new string[] { LookupText(4412), LookupText(4420), LookupText(4388) };
            SetMemoryMemory(memory_information, LookupText(1524));
            SetMemoryTotalByteReadWrite(memory_information, 2);
            SetMemoryType(memory_information, LookupText(6740));
            SetMemoryMaximum(memory_information, 10000);
            SetMemoryMinimum(memory_information, 0);
            SetMemoryValid(memory_information, valid_analog);

            return memory_information;
        }
        public static hardware_inf_madul get_hardware_madul_object(int madul_number)
        {
            // Modules exist only for series 1 and model numbers 0 to 5; any other call returns an
            // empty module with no registers.
            if (plc_series != 1 || madul_number < 0 || madul_number > 5)
            {
                return new hardware_inf_madul();
            }

            // Parallel tables indexed by model number: model 2 has 16 inputs and no outputs, model
            // 4 has 16 outputs and no inputs.
            int[] name_texts = new int[] { 17662, 18066, 18170, 18516, 18576, 18672 };
            int[] information_texts = new int[] { 17684, 18086, 18190, 18534, 18596, 18690 };
            int[] total_input_digital = new int[] { 8, 4, 16, 8, 0, 0 };
            int[] total_output_digital = new int[] { 8, 4, 0, 0, 16, 8 };
            // Sticker label ids for input positions 0 to 15, enough for the 16-input model.
            int[] sticker_texts = new int[] { 17826, 17856, 17886, 17916, 17946, 17976, 18006, 18036,
                18264, 18294, 18324, 18356, 18388, 18420, 18452, 18484 };

            hardware_inf_madul madul = new hardware_inf_madul();

            SetMadulName(madul, LookupText(name_texts[madul_number]));
            SetMadulInformation(madul, LookupText(information_texts[madul_number]));
            SetMadulModelNumber(madul, madul_number);
            SetMadulTotalInputDigital(madul, total_input_digital[madul_number]);
            SetMadulTotalOutputDigital(madul, total_output_digital[madul_number]);
            SetMadulTotalInputAnalog(madul, 0);
            SetMadulTotalOutputAnalog(madul, 0);
            SetMadulRangeStart(madul, 0);
            SetMadulRangeEnd(madul, 0);
            SetMadulImageSource(madul, BitmapImage_proj.Ata2S8xyIcon);

            // One register record per digital input, so output-only models 4 and 5 get none and
            // add nothing to the used-register list.
            for (int z = 0; z < madul.total_input_digital; z++)
            {
                madul.Reg_setting.Add(new_memory_information(LookupText(sticker_texts[z])));
            }

            // Each call returns a new object, so modules in list_maduls share no state.
            return madul;
        }
        /// <summary>
        /// Returns a new CPU for the series and model: series 0 has models 0 and 1, series 1 has
        /// model 1 and series 2 has model 0; any other pair gets an empty hardware_inf_cpu. Direct
        /// field writes and the Set helpers do the same thing, since each helper just casts and
        /// assigns.
        /// </summary>
        public static hardware_inf_cpu get_hardware_cpu_object(int cpu_number)
        {
            if (plc_series == 0)
            {
                if (cpu_number == 0)
                {
                    hardware_inf_cpu plc = new hardware_inf_cpu();

                    SetCpuName(plc, LookupText(18734));
                    plc.information = LookupText(18758);
                    SetCpuPlcSeries(plc, 0);
                    SetCpuModelNumber(plc, 0);

                    SetCpuTotalInputDigital(plc, 6);
                    SetCpuTotalOutputDigital(plc, 4);
                    SetCpuTotalInputAnalog(plc, 0);
                    SetCpuTotalOutputAnalog(plc, 0);

                    SetCpuEthernetIp(plc, LookupText(18884));
                    SetCpuEthernetSubnetMask(plc, LookupText(1632));
                    plc.ethernet_gateway = LookupText(18910);
                    SetCpuFtpPassword(plc, LookupText(1554));
                    SetCpuCellularConnectName(plc, LookupText(18940));
                    plc.wifi_celint_connect_password = LookupText(1554);

                    SetCpuLevelFun(plc, 1);
                    SetCpuLevelMemory(plc, 1);
                    SetCpuLevelHardware(plc, 1);
                    plc.fw_valid = 1;

                    // One register per digital input, labelled LookupText(18960) plus its index,
                    // so this model gets six records numbered 0 to 5.
                    for (int z = 0; z < GetCpuTotalInputDigital(plc); z++)
                    {
                        int input_index = z;
                        plc.Reg_setting.Add(new_memory_information(string.Concat(LookupText(18960), input_index.ToString())));
                    }

                    plc.force_run = GetCpuTotalInputDigital(plc);
                    SetCpuCanBusHave(plc, false);
                    SetCpuWifiHave(plc, false);
                    SetCpuEthernetHave(plc, false);
                    SetCpuSerialPortCount(plc, 3);

                    return plc;
                }

                if (cpu_number == 1)
                {
                    hardware_inf_cpu plc = new hardware_inf_cpu();

                    SetCpuName(plc, LookupText(18988));
                    SetCpuInformation(plc, LookupText(19012));
                    SetCpuPlcSeries(plc, 1);
                    SetCpuModelNumber(plc, 1);

                    plc.total_input_digital = 8;
                    plc.total_output_digital = 6;
                    SetCpuTotalInputAnalog(plc, 0);
                    SetCpuTotalOutputAnalog(plc, 0);

                    SetCpuEthernetIp(plc, LookupText(18884));
                    plc.ethernet_subnetmasck = LookupText(1632);
                    SetCpuEthernetGateway(plc, LookupText(18910));
                    SetCpuFtpPassword(plc, LookupText(1554));
                    SetCpuCellularConnectName(plc, LookupText(18940));
                    SetCpuCellularPassword(plc, LookupText(1554));

                    plc.fw_valid = 1;
                    SetCpuLevelFun(plc, 1);
                    plc.level_memory = 1;
                    SetCpuLevelHardware(plc, 1);

                    // The loop bound is read after the input count of 8 is set above, so eight
                    // records are made.
                    for (int z = 0; z < GetCpuTotalInputDigital(plc); z++)
                    {
                        int input_index = z;
                        plc.Reg_setting.Add(new_memory_information(string.Concat(LookupText(18960), input_index.ToString())));
                    }

                    plc.force_run = GetCpuTotalInputDigital(plc);
                    SetCpuCanBusHave(plc, false);
                    SetCpuWifiHave(plc, false);
                    SetCpuEthernetHave(plc, false);
                    SetCpuSerialPortCount(plc, 4);

                    return plc;
                }

                return new hardware_inf_cpu();
            }

            if (plc_series == 1)
            {
                if (cpu_number == 1)
                {
                    hardware_inf_cpu plc = new hardware_inf_cpu();

                    SetCpuName(plc, LookupText(19138));
                    SetCpuInformation(plc, LookupText(19012));
                    SetCpuPlcSeries(plc, 1);
                    SetCpuModelNumber(plc, 1);

                    SetCpuTotalInputDigital(plc, 8);
                    SetCpuTotalOutputDigital(plc, 6);
                    SetCpuTotalInputAnalog(plc, 0);
                    SetCpuTotalOutputAnalog(plc, 0);

                    // This model sets ethernet_have and wifi_have to true; the later setters write
                    // the same values again.
                    plc.ethernet_have = true;
                    SetCpuWifiHave(plc, true);

                    SetCpuEthernetIp(plc, LookupText(18884));
                    plc.ethernet_subnetmasck = LookupText(1632);
                    plc.ethernet_gateway = LookupText(18910);
                    SetCpuFtpPassword(plc, LookupText(1554));
                    SetCpuCellularConnectName(plc, LookupText(18940));
                    SetCpuCellularPassword(plc, LookupText(1554));

                    SetCpuFwValid(plc, 3);
                    SetCpuLevelFun(plc, 51);
                    SetCpuLevelMemory(plc, 51);
                    SetCpuLevelHardware(plc, 51);

                    for (int z = 0; z < plc.total_input_digital; z++)
                    {
                        int input_index = z;
                        plc.Reg_setting.Add(new_memory_information(string.Concat(LookupText(18960), input_index.ToString())));
                    }

                    SetCpuForceRun(plc, GetCpuTotalInputDigital(plc));
                    SetCpuCanBusHave(plc, false);
                    SetCpuWifiHave(plc, true);
                    SetCpuEthernetHave(plc, true);
                    SetCpuSerialPortCount(plc, 4);

                    return plc;
                }

                return new hardware_inf_cpu();
            }

            if (plc_series == 2)
            {
                if (cpu_number == 0)
                {
                    hardware_inf_cpu plc = new hardware_inf_cpu();

                    SetCpuName(plc, LookupText(19164));
                    SetCpuInformation(plc, LookupText(19190));
                    SetCpuPlcSeries(plc, 2);
                    SetCpuModelNumber(plc, 0);

                    SetCpuTotalInputDigital(plc, 6);
                    SetCpuTotalOutputDigital(plc, 4);
                    SetCpuTotalInputAnalog(plc, 0);
                    plc.total_output_analog = 0;

                    SetCpuEthernetIp(plc, LookupText(18884));
                    SetCpuEthernetSubnetMask(plc, LookupText(1632));
                    SetCpuEthernetGateway(plc, LookupText(18910));
                    plc.ethernet_open_ftp_password = LookupText(1554);
                    SetCpuCellularConnectName(plc, LookupText(18940));
                    SetCpuCellularPassword(plc, LookupText(1554));

                    SetCpuFwValid(plc, 2);
                    plc.level_fun = 100;
                    plc.level_memory = 100;
                    SetCpuLevelHardware(plc, 100);

                    // Record count follows total_input_digital, set to 6 just above.
                    for (int z = 0; z < plc.total_input_digital; z++)
                    {
                        int input_index = z;
                        plc.Reg_setting.Add(new_memory_information(string.Concat(LookupText(18960), input_index.ToString())));
                    }

                    plc.force_run = GetCpuTotalInputDigital(plc);
                    SetCpuCanBusHave(plc, false);
                    plc.wifi_have = false;
                    SetCpuEthernetHave(plc, false);
                    SetCpuSerialPortCount(plc, 3);

                    return plc;
                }

                return new hardware_inf_cpu();
            }

            return new hardware_inf_cpu();
        }
        /// <summary>
        /// Tries model numbers 0 to 99 of the current series and returns the first whose CPU name
        /// equals name_ ignoring case, or -1; each try builds a new object, so one call can create
        /// up to 100.
        /// </summary>
        public static int get_model_cpu_number_of_name(string name_)
        {
            int ref_value = -1;

            if (plc_series == 0 || plc_series == 1 || plc_series == 2)
            {
                for (int i = 0; i < 100; i++)
                {
                    hardware_inf_cpu pyof_pp = (hardware_inf_cpu)GetCpuObject(i);

                    if (string.Equals((string)GetCpuName(pyof_pp), name_, StringComparison.OrdinalIgnoreCase))
                    {
                        ref_value = i;
                        break;
                    }
                }
            }

            return ref_value;
        }
        /// <summary>
        /// Same search for modules; only series 1 produces named modules, for numbers 0 to 5, while
        /// higher numbers give empty ones.
        /// </summary>
        public static int get_model_madul_number_of_name(string name_)
        {
            int ref_value = -1;

            if (plc_series == 0 || plc_series == 1 || plc_series == 2)
            {
                for (int i = 0; i < 100; i++)
                {
                    hardware_inf_madul pyof_pp = (hardware_inf_madul)GetMadulObject(i);

                    bool found = string.Equals((string)GetMadulName(pyof_pp), name_, StringComparison.OrdinalIgnoreCase);

                    if (found)
                    {
                        ref_value = i;
                        break;
                    }
                }
            }

            return ref_value;
        }
        /// <summary>
        /// Refills plc_series_disp with three series names in a fixed order.
        /// </summary>
        public static void creat_list_plc_series()
        {
            ClearStringList(plc_series_disp);

            string name_filter = LookupText(19320);

            plc_series_disp.Add(name_filter);

            name_filter = LookupText(19334);

            plc_series_disp.Add(name_filter);

            name_filter = LookupText(19354);

            plc_series_disp.Add(name_filter);
        }

        // the cpu and madul lists of the selected series (the hardware panel draws them)
        public static void wrigh_default_s7_200smart()
        {
            // Both builders read only plc_series, so it has to be set before this call.
            creat_list_cpu();
            creat_list_madul();
        }

        public static void creat_list_cpu()
        {
            // Cleared first, so every series other than 1 ends with an empty list; series 1 lists
            // its single model 1.
            ClearCpuList(cpu_list_disp);

            if (plc_series == 0)
            {
                return;
            }

            if (plc_series == 1)
            {
                cpu_list_disp.Add((hardware_inf_cpu)GetCpuObject(1));

                return;
            }
        }
        public static void creat_list_madul()
        {
            madul_list_disp.Clear();

            // Filled only when plc_series is 1; models go in 0 to 5 in order, so a module's
            // position in madul_list_disp equals its model number.
            bool process_series_2 = plc_series == 1;

            if (process_series_2)
            {
                for (int i = 0; i < 6; i++)
                {
                    madul_list_disp.Add((hardware_inf_madul)GetMadulObject(i));
                }
                return;
            }
        }

        /// <summary>
        /// Cast-and-forward helpers: each casts its object argument to the expected type, so
        /// passing another type throws InvalidCastException.
        /// </summary>
        internal static void ClearStringList(object e) => ((List<string>)e).Clear();
        internal static object GetMemoryValue(object e) => ((Memory_hardware_information)e).memory_;
        internal static int CountMadul(object e) => ((List<hardware_inf_madul>)e).Count;
        internal static int CountMemoryInfos(object e) => ((List<Memory_hardware_information>)e).Count;
        /// <summary>
        /// Every text in this file, from names and labels to default network values, comes from
        /// this numbered resource lookup.
        /// </summary>
        internal static string LookupText(int e)
        {
            return ResourceStrings.ResourceStrings.GetString(e);
        }
        internal static int CountRegisters(object e) => ((List<string>)e).Count;
        internal static int GetCpuTotalInputDigital(object e) => ((hardware_inf_cpu)e).total_input_digital;
        internal static int GetMadulTotalOutputDigital(object e) => ((hardware_inf_madul)e).total_output_digital;
        internal static int GetCpuTotalInputAnalog(object e) => ((hardware_inf_cpu)e).total_input_analog;
        internal static int GetMadulTotalInputAnalog(object e) => ((hardware_inf_madul)e).total_input_analog;
        internal static int GetMadulModelNumber(object e) => ((hardware_inf_madul)e).madul_model_number;
        /// <summary>
        /// Used by update_headers_information to get a module's output offset.
        /// </summary>
        internal static int GetOutputStartDigital(int madul_index)
        {
            return get_output_start_digital_maduls(madul_index);
        }
        internal static void SetMadulHeaders(object e, object o) => ((hardware_inf_madul)e).headers = (string)o;
        internal static object GetMadulHeaders(object e) => ((hardware_inf_madul)e).headers;
        internal static object GetMadulInformation(object e) => ((hardware_inf_madul)e).information;
        internal static object GetMadulName(object e) => ((hardware_inf_madul)e).name;
        internal static void SetMadulModelNumber(object e, int value) => ((hardware_inf_madul)e).madul_model_number = value;
        internal static void SetMadulTotalInputDigital(object e, int value) => ((hardware_inf_madul)e).total_input_digital = value;
        internal static void SetMadulTotalInputAnalog(object e, int value) => ((hardware_inf_madul)e).total_input_analog = value;
        internal static void SetMadulTotalOutputAnalog(object e, int value) => ((hardware_inf_madul)e).total_output_analog = value;
        internal static void SetMadulRangeStart(object e, int value) => ((hardware_inf_madul)e).range_start = value;
        internal static void SetMadulImageSource(object e, object o) => ((hardware_inf_madul)e).img_source = (ImageSource)o;
        internal static void SetMemoryTotalByteReadWrite(object e, int value) => ((Memory_hardware_information)e).total_byte_read_write = value;
        internal static void SetMemoryType(object e, object o) => ((Memory_hardware_information)e).type_memory = (string)o;
        internal static void SetMemoryMaximum(object e, int value) => ((Memory_hardware_information)e).maximum = value;
        internal static void SetMemoryMinimum(object e, int value) => ((Memory_hardware_information)e).minimum = value;
        internal static void SetMemoryValid(object e, object o) => ((Memory_hardware_information)e).valid = (string[])o;
        internal static void SetMemoryStickerMemory(object e, object o) => ((Memory_hardware_information)e).Sticker_memory = (string)o;
        internal static void SetMemoryMemory(object e, object o) => ((Memory_hardware_information)e).memory_ = (string)o;
        internal static void SetMadulName(object e, object o) => ((hardware_inf_madul)e).name = (string)o;
        internal static void SetMadulInformation(object e, object o) => ((hardware_inf_madul)e).information = (string)o;
        internal static void SetMadulRangeEnd(object e, int value) => ((hardware_inf_madul)e).range_end = value;
        internal static void SetMadulTotalOutputDigital(object e, int value) => ((hardware_inf_madul)e).total_output_digital = value;
        internal static void SetCpuName(object e, object o) => ((hardware_inf_cpu)e).name = (string)o;
        internal static void SetCpuPlcSeries(object e, int value) => ((hardware_inf_cpu)e).plc_series = value;
        internal static void SetCpuModelNumber(object e, int value) => ((hardware_inf_cpu)e).cpu_model_number = value;
        internal static void SetCpuTotalInputDigital(object e, int value) => ((hardware_inf_cpu)e).total_input_digital = value;
        internal static void SetCpuTotalOutputDigital(object e, int value) => ((hardware_inf_cpu)e).total_output_digital = value;
        internal static void SetCpuTotalInputAnalog(object e, int value) => ((hardware_inf_cpu)e).total_input_analog = value;
        internal static void SetCpuTotalOutputAnalog(object e, int value) => ((hardware_inf_cpu)e).total_output_analog = value;
        internal static void SetCpuEthernetIp(object e, object o) => ((hardware_inf_cpu)e).ethernet_ip = (string)o;
        internal static void SetCpuEthernetSubnetMask(object e, object o) => ((hardware_inf_cpu)e).ethernet_subnetmasck = (string)o;
        internal static void SetCpuFtpPassword(object e, object o) => ((hardware_inf_cpu)e).ethernet_open_ftp_password = (string)o;
        internal static void SetCpuCellularConnectName(object e, object o) => ((hardware_inf_cpu)e).wifi_celint_connect_name = (string)o;
        internal static void SetCpuLevelFun(object e, int value) => ((hardware_inf_cpu)e).level_fun = value;
        internal static void SetCpuLevelMemory(object e, int value) => ((hardware_inf_cpu)e).level_memory = value;
        internal static void SetCpuLevelHardware(object e, int value) => ((hardware_inf_cpu)e).level_hardware = value;
        internal static void SetCpuCanBusHave(object e, bool value) => ((hardware_inf_cpu)e).can_bus_have = value;
        internal static void SetCpuWifiHave(object e, bool value) => ((hardware_inf_cpu)e).wifi_have = value;
        internal static void SetCpuEthernetHave(object e, bool value) => ((hardware_inf_cpu)e).ethernet_have = value;
        internal static void SetCpuSerialPortCount(object e, int value) => ((hardware_inf_cpu)e).totla_serial_port = value;
        internal static void SetCpuInformation(object e, object o) => ((hardware_inf_cpu)e).information = (string)o;
        internal static void SetCpuEthernetGateway(object e, object o) => ((hardware_inf_cpu)e).ethernet_gateway = (string)o;
        internal static void SetCpuCellularPassword(object e, object o) => ((hardware_inf_cpu)e).wifi_celint_connect_password = (string)o;
        internal static void SetCpuFwValid(object e, int value) => ((hardware_inf_cpu)e).fw_valid = value;
        internal static void SetCpuForceRun(object e, int value) => ((hardware_inf_cpu)e).force_run = value;
        /// <summary>
        /// Builds a new CPU on each call; there is no cached instance.
        /// </summary>
        internal static object GetCpuObject(int cpu_number)
        {
            return get_hardware_cpu_object(cpu_number);
        }
        internal static object GetCpuName(object e) => ((hardware_inf_cpu)e).name;
        /// <summary>
        /// Builds a new module on each call, like GetCpuObject.
        /// </summary>
        internal static object GetMadulObject(int madul_number)
        {
            return get_hardware_madul_object(madul_number);
        }
        internal static void ClearCpuList(object e) => ((List<hardware_inf_cpu>)e).Clear();
    }
}
