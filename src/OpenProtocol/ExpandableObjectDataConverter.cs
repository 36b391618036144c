/*
 * Gives an object record a collapsed one-line text of its id and status in a property grid, while
 * the base converter keeps it expandable.
 */
using System;
using System.ComponentModel;

namespace OpenProtocol
{
    internal class ExpandableObjectDataConverter : ExpandableObjectConverter
    {
        /// <summary>
        /// Builds the collapsed one-line summary of an object record, e.g. "Object 12: 1".
        /// </summary>
        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destType)
        {
            if (destType == typeof(string) && value is ObjectData)
            {
                var data = (ObjectData)value;
                return string.Format("Object {0}: {1}", data.ObjectId, data.ObjectStatus);
            }
            // Anything other than a record converted to string is left to the base converter.
            return base.ConvertTo(context, culture, value, destType);
        }
    }
}
