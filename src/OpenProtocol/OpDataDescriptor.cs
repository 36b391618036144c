/*
 * Serves as the base for message-data objects and controls how their properties appear to
 * TypeDescriptor consumers such as a property grid. ParseData holds per-field parse metadata,
 * which is matched to properties through the FieldId of their ParseInfoAttribute. GetProperties
 * wraps each attributed property in an OpDataPropertyDescriptor that carries its metadata, and
 * gives every other property its default descriptor. The remaining ICustomTypeDescriptor members
 * hand off to TypeDescriptor with the flag that bypasses this custom descriptor. ParseData should
 * be set before properties are queried, because otherwise every attributed property gets null
 * metadata.
 */
using System;
using System.ComponentModel;
using System.Reflection;

namespace OpenProtocol
{
    public abstract class OpDataDescriptor : ICustomTypeDescriptor
    {
        internal OpParseMetaData[] ParseData
        {
            get;
            set;
        }

        internal byte[] DataBuffer
        {
            get;
            set;
        }

        internal OpParseMetaData GetParseDataByFieldId(int fieldId)
        {
            if (ParseData != null)
            {
                // Array.Find returns the first entry with a matching FieldId, or null when there
                // is none. If FieldIds are duplicated, only the first entry is used.
                return Array.Find(ParseData, x => x.Attribute.FieldId == fieldId);
            }
            // With no ParseData yet, every lookup yields null.
            return null;
        }

        #region Inherited Methods

        public string GetClassName()
        {
            // Passing true makes TypeDescriptor ignore this ICustomTypeDescriptor. Without it,
            // these calls would come back into the same methods and recurse.
            return TypeDescriptor.GetClassName(this, true);
        }

        public System.ComponentModel.AttributeCollection GetAttributes()
        {
            return TypeDescriptor.GetAttributes(this, true);
        }

        public string GetComponentName()
        {
            return TypeDescriptor.GetComponentName(this, true);
        }

        public TypeConverter GetConverter()
        {
            return TypeDescriptor.GetConverter(this, true);
        }

        public EventDescriptor GetDefaultEvent()
        {
            return TypeDescriptor.GetDefaultEvent(this, true);
        }

        public PropertyDescriptor GetDefaultProperty()
        {
            return TypeDescriptor.GetDefaultProperty(this, true);
        }

        public object GetEditor(Type editorBaseType)
        {
            return TypeDescriptor.GetEditor(this, editorBaseType, true);
        }

        public EventDescriptorCollection GetEvents(Attribute[] attributes)
        {
            return TypeDescriptor.GetEvents(this, attributes, true);
        }

        public EventDescriptorCollection GetEvents()
        {
            return TypeDescriptor.GetEvents(this, true);
        }

        public Object GetPropertyOwner(PropertyDescriptor pd)
        {
            // Every descriptor reads and writes its values on this instance itself.
            return this;
        }

        public PropertyDescriptorCollection GetProperties(Attribute[] attributes)
        {
            // The attribute filter is ignored, so filtered and unfiltered requests return the same
            // set.
            return GetProperties();
        }

        public PropertyDescriptorCollection GetProperties()
        {
            // Create a collection object to hold property descriptors
            PropertyDescriptorCollection pds = new PropertyDescriptorCollection(null);

            // Iterate the properties
            foreach (PropertyInfo pi in this.GetType().GetProperties())
            {
                // Only properties that carry ParseInfoAttribute are tied to parse metadata.
                ParseInfoAttribute attribute = pi.GetCustomAttribute(typeof(ParseInfoAttribute)) as ParseInfoAttribute;
                if (attribute != null)
                {
                    // Create the property descriptor object  
                    OpParseMetaData parseData = GetParseDataByFieldId(attribute.FieldId);
                    // parseData may be null when no entry matches the FieldId. The descriptor then
                    // treats the property as unparsed.
                    var pd = new OpDataPropertyDescriptor(this, pi, parseData);
                    pds.Add(pd);
                }
                else
                    pds.Add(TypeDescriptor.GetProperties(pi.DeclaringType)[pi.Name]);
            }

            // return the property descriptor collection
            return pds;
        }
    #endregion
    }
}
