namespace Privitia
{
    /// <summary>
    /// Tag of a cpu canvas in the hardware panel: its index in the list, whether it is a cpu, and its job.
    /// </summary>
    public class TagProperties
    {
        public int index;
        public bool cpu_list;
        public string tag_st;
    }
}
