/*
 * Defines status_page, a serializable record holding a page name and three lists, memory, value
 * and view_seting, each created empty by the constructor.
 */
using System;
using System.Collections.Generic;

namespace Privitia
{
    [Serializable()]
    public class status_page
    {
        public string name_page;
        public List<string> memory;
        public List<string> value;
        public List<int> view_seting;
        public status_page()
        {
            memory = new List<string>();
            value = new List<string>();
            view_seting = new List<int>();
        }
    }
}
