/*
 * Gives four record types a collapsed one-line text in a property grid, each in its own format
 * built from its own fields, while the base converter keeps them expandable.
 */
using System;
using System.ComponentModel;

namespace OpenProtocol
{
    internal class ExpandableVariableDataConverter : ExpandableObjectConverter
    {
        /// <summary>
        /// Builds the collapsed one-line summary of a record from its own id and value fields; it
        /// serves variable, resolution, I/O and tightening result records.
        /// </summary>
        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destType)
        {
            // Each match returns at once, so the first test in this order that matches decides the
            // format.
            if (destType == typeof(string))
            {
                if (value is VariableData)
                {
                    var data = (VariableData)value;
                    return string.Format("{0}: {1}", data.ParameterId, data.Value);
                }
                if (value is ResolutionData)
                {
                    var data = (ResolutionData)value;
                    // A resolution record covering indices 0 to 9 with a time value of 5 reads "0
                    // - 9: 5".
                    return string.Format("{0} - {1}: {2}", data.FirstIndex, data.LastIndex, data.TimeValue);
                }
                if (value is IOData)
                {
                    var data = (IOData)value;
                    return string.Format("IO {0}: {1}", data.IONumber, data.IOState);
                }
                if (value is TighteningResultListData)
                {
                    var data = (TighteningResultListData)value;
                    return string.Format("{0}: {1} {2}", data.Index, data.StartTime, data.Status);
                }
            }
            // Non-string targets and other value types, null included, go to the base converter.
            return base.ConvertTo(context, culture, value, destType);
        }
    }
}
