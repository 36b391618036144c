using System;
using System.ComponentModel;

namespace OpenProtocol
{
    internal class ExpandableHeaderDataConverter : ExpandableObjectConverter
    {
        /// <summary>
        /// Builds the collapsed one-line summary of a message header, e.g. "MID 0002 Rev 6".
        /// </summary>
        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destType)
        {
            if (destType == typeof(string) && value is HeaderData)
            {
                var header = (HeaderData)value;
                return string.Format("MID {0:D4} Rev {1}", header.MID, header.Revision);
            }
            return base.ConvertTo(context, culture, value, destType);
        }
    }
}
