using System;
using System.ComponentModel;

namespace OpenProtocol
{
    internal class ExpandableParamNodeConverter : ExpandableObjectConverter
    {
        /// <summary>
        /// Builds the collapsed one-line summary of a program node, e.g. "Node 2: 3 fields, 1
        /// children".
        /// </summary>
        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destType)
        {
            if (destType == typeof(string) && value is ParamNode)
            {
                var node = (ParamNode)value;
                return string.Format("Node {0}: {1} fields, {2} children", node.NodeType, node.DataFieldCount, node.ChildCount);
            }
            return base.ConvertTo(context, culture, value, destType);
        }
    }
}
