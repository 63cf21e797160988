using System;
using System.Windows;

namespace Privitia
{
    /// <summary>
    /// MainWindow members called from the main loop, compile, simulation and PLC link pieces
    /// (most point at their twins among the wrappers in Privitia_UDP/Privitia_UDP/MainWindow.xaml.cs)
    /// </summary>
    public partial class MainWindow : Window
    {
        // string forwarders
        internal static object LoadString(int id) => ResourceStrings.ResourceStrings.GetString(id);
        internal static object GetStringResource(int id) => ResourceStrings.ResourceStrings.GetString(id);
        internal static object get_resource_string(int id) => ResourceStrings.ResourceStrings.GetString(id);

        // main loop (its timer is joined in the constructor, Code_mapa2/MainWindow.xaml.cs)
        private static bool IsCpuConfigRequested() => IsCpuConfigDisplayed();
        private static bool IsCpuConfigWritten() => IsCpuConfigWriteConfirmed();
        private static void RefreshProjectView(object e) => ClearOnlineLineSelection(e);
        private static bool IsRunRequested() => IsSimulationRunning();
        private static void StartRun() => ResetNonRetentiveMemory();
        private static bool IsUploadRequested() => IsOnlineRunAgain();
        private static void SetCommunicationMode(bool value) => SetAgainOnlineRun(value);
        private static bool IsLadderViewOpen() => IsOnlineRunning();
        private static bool IsStatusViewOpen() => IsSimulationEnabled();
        private static int CountEntries(object e) => CountByteArrays(e);
        private static object GetSpecialFolder(Environment.SpecialFolder e) => GetSpecialFolderPath(e);
        private static void UpdateProjectState(object e) => SetProjectData(e);

        // simulation: one scan of the compiled program
        private static void ProcessSimulation(object e, int org) => SetSimulationOrg(e, (byte)org);
        private static void ShowSimulation(object e) => RunSimulationRegisterOperation(e);
        private static int LoadSimulationBuffer(object e, object o, int start_index, int end_index, int index_stack_power_, int index_stack_TR_) => RunSimulation(e, o, start_index, end_index, index_stack_power_, index_stack_TR_);

        // run, stop, online, simulation (menu)
        private static bool IsOnlineMode() => IsOnlineRunning();
        private static bool IsSimulationMode() => IsSimulationEnabled();
        private static void SetSimulationMode(bool value) => SetSimulationEnabled(value);
        private static void SetRunMode(bool value) => SetSimulationRunning(value);
        private static int Number_of_select_element_in_table(object e) => CountSelections(e);
        private static int get_element_selected_ladder(object e) => GetSelectedRow(e);

        // compile and decompile
        private static void HrP(object e) => ClearCompilSelections(e);
        private static void jru(object e) => ClearStrings(e);
        private static void xro(object e, object o) => SetCompileProjectData(e, o);
        private static void kr4(object e) => CompileProject(e);
        private static void rrS(object e) => CompileModule(e);
        private static void frh(object e) => CompileCpu(e);
        private static void wr0(object e, bool upload) => DecompileModule(e, upload);
        private static void IrI(object e, bool upload) => DecompileCpu(e, upload);
        private static void jr3() => UpdateHeadersInformation();

        // upload, close, PLC tools
        private static void remove_recent_entry(object e, int o) => RemoveByteArrayAt(e, o);
        private static void reset_project_data(object e, bool memory_reset) => ResetAllPlc(e, memory_reset);
        private static bool port_ready() => IsOnlineRunning();
        private static void load_ladder_data() => ApplyUpsideDown();
        private static void load_variable_data() => CreatePlcSeriesList();
        private static void refresh_workspace() => CreateModuleList();
        private static bool project_saved(object e) => CheckSave(e);
        private static bool is_communicating() => IsSimulationEnabled();
        private static void set_edit_mode(bool value) => SetOnlineRunning(value);
        private static void set_online_mode(bool value) => SetSimulationEnabled(value);
        private static bool check_online_connect() => IsOnlineRunning();
        private static bool check_simulation_connect() => IsSimulationEnabled();
        private static void set_simulation(bool value) => SetSimulationEnabled(value);
        private static void reset_plc_memory(int reset_step, object e) => ResetDefault(reset_step, e);
        private static void refresh_memory_address(object e) => SetProjectData(e);

        // link: send_creat_byte / recive_byte stand in MainWindow.online.cs
        private static void req_cI_whil(bool value) => SetOnlineRunning(value);
        private void Say(string text) => Mesage_view.Items.Add(text);
        private static string plc_ip => Properties.Settings.Default.plc_ip;
    }
}
