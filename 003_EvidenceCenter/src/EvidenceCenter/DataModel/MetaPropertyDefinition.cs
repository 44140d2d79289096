/*
 * Read-only description of one metadata field: its field name, description text and filter
 * property type. Only FilterProperty can be assigned after construction.
 */
using EvidenceCenter.Base;

namespace EvidenceCenter.DataModel
{
    public sealed class MetaPropertyDefinition
    {
        public string Description { get; private set; }
        public string FieldName { get; private set; }
        public FilterPropertyType TagType { get; private set; }

        public IFilterProperty FilterProperty { get; set; }

        public MetaPropertyDefinition(string fieldName, string description, FilterPropertyType type)
        {
            Description = description;
            FieldName = fieldName;
            TagType = type;
        }
    }
}
