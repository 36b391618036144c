/*
 * Describes one property of an OpDataDescriptor to a property grid, adding parse details to the
 * standard reflection view. When parse metadata is present, the descriptor shows the field's byte
 * range and any parse exception in the description, marks failed fields with an asterisk, reports
 * "Undefined" as their value and makes the field read-only. Values are read and written directly
 * through the wrapped PropertyInfo.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Text;

namespace OpenProtocol
{
    internal class OpDataPropertyDescriptor : PropertyDescriptor
    {
        private PropertyInfo m_propertyInfo;
        private OpParseMetaData m_parseData;
        private OpDataDescriptor m_component;

        #region Inherited PropertyDescriptor members

        /// <summary>
        /// Passing the property's own attributes to the base lets the base supply DisplayName and
        /// Description from them.
        /// </summary>
        public OpDataPropertyDescriptor(OpDataDescriptor component, PropertyInfo propertyInfo, OpParseMetaData parseData)
            : base(propertyInfo.Name, propertyInfo.GetCustomAttributes().ToArray())
        {
            m_component = component;
            m_propertyInfo = propertyInfo;
            m_parseData = parseData;
        }

        public override AttributeCollection Attributes
        {
            get
            {
                return base.Attributes;
            }
        }

        public override bool CanResetValue(object component)
        {
            return true;
        }

        public override string Category
        {
            get
            {
                // Properties of type HeaderData are grouped under the component's class name in
                // brackets, so a component of class X gives "[X]". All other properties share one
                // category.
                if (this.PropertyType == typeof(HeaderData))
                    return "[" + m_component.GetType().Name + "]";
                return "Message data";
            }
        }

        public override Type ComponentType
        {
            get { return m_component.GetType(); }
        }

        public override string Description
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                if (m_parseData != null)
                {
                    // A zero-length field adds no byte line. Otherwise the end position is
                    // inclusive: ByteLen 4 at BytePos 20 gives "Bytes: 4 (20 - 23)".
                    if (m_parseData.ByteLen > 0)
                    {
                        sb.Append(string.Format("Bytes: {0} ({1} - {2})\n", m_parseData.ByteLen, m_parseData.BytePos, m_parseData.BytePos + m_parseData.ByteLen - 1));
                    }
                    if (m_parseData.ParseException != null)
                    {
                        sb.AppendLine("Exception: " + m_parseData.ParseException.Message);
                    }
                }
                // The text from the property's own description attribute follows any parse
                // details.
                sb.Append(base.Description);
                return sb.ToString();
            }
        }

        public override string DisplayName
        {
            get
            {
                // The asterisk flags fields whose parsing failed, so they stand out in the grid.
                if (m_parseData != null && m_parseData.ParseException != null)
                    return "* " + base.DisplayName;
                return base.DisplayName;
            }
        }

        public override bool IsReadOnly
        {
            // A property is editable only when it has no parse metadata and its component is not
            // HeaderData.
            get { return m_parseData != null || m_component is HeaderData;  }
        }

        public override Type PropertyType
        {
            get { return m_propertyInfo.PropertyType; }
        }

        public override object GetValue(object component)
        {
            // For a failed field, the string "Undefined" is returned whatever the PropertyType is.
            if (m_parseData != null && m_parseData.ParseException != null)
                return "Undefined";
            return m_propertyInfo.GetValue(component);
        }

        public override void ResetValue(object component)
        {
            
        }

        public override void SetValue(object component, object value)
        {
            // The value is not converted, so it must already match PropertyType for the reflection
            // call to succeed.
            m_propertyInfo.SetValue(component, value);
        }

        public override bool ShouldSerializeValue(object component)
        {
            return true;
        }
    #endregion
    }
}
