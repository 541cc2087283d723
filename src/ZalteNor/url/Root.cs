using System.Collections.Generic;

namespace ZalteNor.url
{
    /// <summary>The part of the commercial register's deed answer that the look-ups read:
    /// sections[0].subDeeds[0].groups[0].fields[4].htmlData.</summary>
    public class Root
    {
        public List<Section> sections { get; set; }
    }

    public class Section
    {
        public List<SubDeed> subDeeds { get; set; }
    }

    public class SubDeed
    {
        public List<Group> groups { get; set; }
    }

    public class Group
    {
        public List<Field> fields { get; set; }
    }

    public class Field
    {
        public string htmlData { get; set; }
    }
}
