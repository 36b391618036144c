/*
 * Formats a MicroTorque.PsetParamData as the one-line text of its collapsed row in a property
 * grid, built from its step, parameter id, value and unit. Values of other types, or targets other
 * than string, go to the base expandable converter.
 */
using System;
using System.ComponentModel;
using System.Text;

namespace OpenProtocol
{
    internal class ExpandableMtPsetParamDataConverter : ExpandableObjectConverter
    {
        /// <summary>
        /// Builds the collapsed one-line summary of a tightening program parameter, e.g. "S2 &lt;id&gt;:
        /// &lt;value&gt; &lt;unit&gt;".
        /// </summary>
        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destType)
        {
            if (destType == typeof(string) && value is MicroTorque.PsetParamData)
            {
                var result = (MicroTorque.PsetParamData)value;
                try
                {
                    StringBuilder sb = new StringBuilder();
                    // A StepNo of zero or below adds no prefix; StepNo 3 gives "S3 " before the
                    // parameter id.
                    if (result.StepNo > 0)
                        sb.AppendFormat("S{0} ", result.StepNo);
                    sb.AppendFormat("{0}: {1} {2}",
                        result.ParameterId,
                        MicroTorque.ParamValueToString(result.Value, result.DataType),
                        MicroTorque.UnitTypeToString(result.Unit));
                    return sb.ToString();
                }
                catch (Exception ex)
                {
                    // If formatting throws, the exception message is shown as the row's text
                    // rather than the error escaping ConvertTo.
                    return ex.Message;
                }
            }
            return base.ConvertTo(context, culture, value, destType);
        }
    }
}
