/*
 * Declares attribute metadata for fields: a field id, a fixed length and a content kind, passed to
 * the constructor, with LengthRef and RepeatCountRef settable only as named arguments.
 * OpParseMetaData pairs one such attribute with a byte position, byte length and an exception
 * slot.
 */
using System;

namespace OpenProtocol
{
    public class ParseInfoAttribute : Attribute
    {
        public enum ContentType
        {
            Integer, String, ParameterizedInteger, ParameterizedString, Message, Binary
        }

        public int FieldId { get; set; }
        public int Length { get; set; }
        public ContentType Content { get; set; }
        public int LengthRef { get; set; }
        public int RepeatCountRef { get; set; }

        public ParseInfoAttribute(int fieldId, int length, ContentType content)
        {
            this.FieldId = fieldId;
            this.Length = length;
            this.Content = content;
        }
    }

    public class ValidationAttribute : Attribute
    {
        public ValidationAttribute()
        {
        }
    }

    internal class OpParseMetaData
    {
        public ParseInfoAttribute Attribute { get; set; }
        public int BytePos { get; set; }
        public int ByteLen { get; set; }
        public Exception ParseException { get; set; }
    }

}
