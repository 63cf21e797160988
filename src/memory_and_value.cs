using System;

namespace Privitia
{
    // a register and the value to be written to it (online write / force lists)
    [Serializable]
    public class memory_and_value
    {
        public Memory MemoryBuffer { get; set; }

        public string value { get; set; }

        public string reg_mb { get; set; }

        public string section_name { get; set; }
    }
}
