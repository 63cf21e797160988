/*
 * Serializable data record holding a label, a description, a usage flag and a usage count.
 */
using System;

namespace Privitia
{
    [Serializable()]
    public class Memory_inf
    {
        public string Lable { get; set; }
        public string Description { get; set; }
        public bool used_inproject { get; set; }

        public int total_used_inproject { get; set; }

    }
}
