using System;

namespace Privitia
{
    // one search hit: register name, its label, its tag name
    [Serializable]
    public class mamory_name_label_tag
    {
        public string Name { get; set; }

        public string Label { get; set; }

        public string Tag { get; set; }

        public string name_label { get => Name; set => Name = value; }

        public string description_tag { get => Label; set => Label = value; }

        public string name_tag { get => Tag; set => Tag = value; }
    }
}
