namespace Privitia
{
    public static class Tag_alluction
    {
        // index of the project's tag named by the typed text, -1 when none
        public static int get_index_by_variable(Memory mem, string input_st, project_data proj_data)
        {
            return mem.check_tag_exist(input_st, proj_data);
        }
    }
}
