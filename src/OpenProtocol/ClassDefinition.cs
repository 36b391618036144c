/*
 * Declares the byte layout of Open Protocol message parts. On each property, the ParseInfo
 * attribute gives the field's position in order, its width in bytes and its content kind, and
 * OpMessageFactory reads these attributes by reflection to encode and decode. HeaderData is the
 * 20-byte header that every OpMessage carries. The other classes are elements that get embedded,
 * often repeated, inside larger messages. A field declared with zero width takes its size from an
 * earlier integer field through LengthRef, and an array takes its element count from an earlier
 * field through RepeatCountRef.
 */
using System;
using System.Xml.Serialization;
using System.ComponentModel;

namespace OpenProtocol
{
    //****
    //**** HEADER ****
    //****

    [TypeConverter(typeof(ExpandableHeaderDataConverter))]
    public class HeaderData : OpDataDescriptor
    {
        /// <summary>
        /// EncodeMessage writes the total byte count into bytes 0 to 3 as four zero-padded ASCII
        /// digits after everything else has been encoded, so any value assigned here is
        /// overwritten. For example, a header-only message gets "0020".
        /// </summary>
        [ParseInfo(1/*id*/, 4/*length*/, ParseInfoAttribute.ContentType.Integer), Description("Automatically set to length of entire message during encode.")]
        public virtual int Length { get; set; }

        [ParseInfo(2, 4, ParseInfoAttribute.ContentType.Integer)]
        public int MID { get; set; }

        [ParseInfo(3, 3, ParseInfoAttribute.ContentType.Integer)]
        public int Revision { get; set; }

        [ParseInfo(4, 1, ParseInfoAttribute.ContentType.Integer)]
        public int NoAckFlag { get; set; }

        /// <summary>
        /// This is a string property with Integer content, as are the four fields after it. On
        /// encode a non-empty value is zero-padded on the left ("1" becomes "01") and an empty one
        /// is space-padded. On decode a blank field yields "" and a numeric field yields the
        /// integer's text, so "01" comes back as "1".
        /// </summary>
        [ParseInfo(5, 2, ParseInfoAttribute.ContentType.Integer)]
        public string StationId { get; set; }

        [ParseInfo(6, 2, ParseInfoAttribute.ContentType.Integer)]
        public string SpindleId { get; set; }

        [ParseInfo(7, 2, ParseInfoAttribute.ContentType.Integer)]
        public string SequenceNo { get; set; }

        [ParseInfo(8, 1, ParseInfoAttribute.ContentType.Integer)]
        public string MessageParts { get; set; }

        [ParseInfo(9, 1, ParseInfoAttribute.ContentType.Integer)]
        public string MessagePartNo { get; set; }

        public HeaderData() : base()
        {
        }
    }

    public class OpMessage : OpDataDescriptor
    {
        /// <summary>
        /// Pseudo id 0 sorts the header ahead of every field a message subclass declares with a
        /// positive id, so the header lands at offset 0. The nine HeaderData fields add up to
        /// 4+4+3+1+2+2+2+1+1 = 20 bytes. Both encode and decode walk those nested fields in turn.
        /// </summary>
        [ParseInfo(0/*pseudo id*/, 20, ParseInfoAttribute.ContentType.Message)]
        public HeaderData Header { get; set; }

        public OpMessage() : base()
        {
            // A header is created up front because EncodeProperties writes nothing for a null
            // nested object, which would leave the frame without its first 20 bytes.
            this.Header = new HeaderData();
        }

        public OpMessage(int mid, int revision) : base()
        {
            this.Header = new HeaderData { MID = mid, Revision = revision };
        }

        public OpMessage(MessageId mid, int revision) : base()
        {
            // The enum is cast to its integer MID, so this overload builds the same header as the
            // int overload.
            this.Header = new HeaderData { MID = (int)mid, Revision = revision };
        }
    }

    //****
    //**** TIGHTENING RESULT LIST ****
    //****

    [TypeConverter(typeof(ExpandableVariableDataConverter))]
    public class TighteningResultListData : OpDataDescriptor
    {
        [ParseInfo(1, 10, ParseInfoAttribute.ContentType.Integer)]
        public int Index { get; set; }

        [ParseInfo(2, 19, ParseInfoAttribute.ContentType.String)]
        public string StartTime { get; set; }

        [ParseInfo(3, 1, ParseInfoAttribute.ContentType.String)]
        public string Status { get; set; }

        public TighteningResultListData() : base()
        { }
    }

    //****
    //**** IO ELEMENT ****
    //****

    [TypeConverter(typeof(ExpandableVariableDataConverter))]
    public class IOData : OpDataDescriptor
    {
        [ParseInfo(1, 3, ParseInfoAttribute.ContentType.Integer)]
        public int IONumber { get; set; }

        [ParseInfo(2, 1, ParseInfoAttribute.ContentType.Integer)]
        public int IOState { get; set; }

        public IOData()
            : base()
        {
        }
    }

    //****
    //**** OBJECT ELEMENT ****
    //****

    [TypeConverter(typeof(ExpandableObjectDataConverter))]
    public class ObjectData : OpDataDescriptor
    {
        [ParseInfo(1, 4, ParseInfoAttribute.ContentType.Integer)]
        public int ObjectId { get; set; }

        [ParseInfo(2, 1, ParseInfoAttribute.ContentType.Integer)]
        public int ObjectStatus { get; set; }

        public ObjectData()
            : base()
        {
        }
    }

    //****
    //**** VARIABLE ELEMENT ****
    //****

    [TypeConverter(typeof(ExpandableVariableDataConverter))]
    public class VariableData : OpDataDescriptor
    {
        [ParseInfo(1, 5, ParseInfoAttribute.ContentType.Integer)]
        public int ParameterId { get; set; }

        [ParseInfo(2, 3, ParseInfoAttribute.ContentType.Integer)]
        public int Length { get; set; }

        [ParseInfo(3, 2, ParseInfoAttribute.ContentType.Integer)]
        public string DataType { get; set; }

        [ParseInfo(4, 3, ParseInfoAttribute.ContentType.Integer)]
        public int Unit { get; set; }

        [ParseInfo(5, 4, ParseInfoAttribute.ContentType.Integer)]
        public int StepNo { get; set; }

        /// <summary>
        /// Zero width means the size comes from field 2 (Length). Encode writes Value's byte count
        /// back into Length's three digits, and decode reads those digits to know how many bytes to
        /// take. For example, Value "12.5" makes Length "004".
        /// </summary>
        [ParseInfo(6, 0/*special case - 0 length*/, ParseInfoAttribute.ContentType.String, LengthRef = 2)]
        public string Value { get; set; }

        public VariableData() : base()
        {
        }
    }

    //****
    //**** MID 0902 RESOLUTION ELEMENT ****
    //****
    [TypeConverter(typeof(ExpandableVariableDataConverter))]
    public class ResolutionData : OpDataDescriptor
    {
        [ParseInfo(1, 5, ParseInfoAttribute.ContentType.Integer)]
        public int FirstIndex { get; set; }

        [ParseInfo(2, 5, ParseInfoAttribute.ContentType.Integer)]
        public int LastIndex { get; set; }

        /// <summary>
        /// Although it is a string property, its Integer content type makes the encoder record its
        /// position, which lets TimeValue (LengthRef = 3) back-fill its byte count here.
        /// </summary>
        [ParseInfo(3, 3, ParseInfoAttribute.ContentType.Integer)]
        public string Length { get; set; }

        [ParseInfo(4, 2, ParseInfoAttribute.ContentType.Integer)]
        public int DataType { get; set; }

        [ParseInfo(5, 3, ParseInfoAttribute.ContentType.Integer)]
        public int Unit { get; set; }

        [ParseInfo(6, 0/*special case - 0 length*/, ParseInfoAttribute.ContentType.String, LengthRef = 3)]
        public string TimeValue { get; set; }

        public ResolutionData()
            : base()
        {
        }
    }

    //****
    //**** PARAMENTER NODE ****
    //****

    [TypeConverter(typeof(ExpandableParamNodeConverter))]
    public class ParamNode : OpDataDescriptor
    {
        [ParseInfo(1, 3, ParseInfoAttribute.ContentType.Integer)]
        public int NodeType { get; set; }

        [ParseInfo(2, 3, ParseInfoAttribute.ContentType.Integer)]
        public int DataFieldCount { get; set; }

        /// <summary>
        /// DataFieldCount is written first with whatever value it holds. Once this array is
        /// encoded, the real element count overwrites its three digits, for example "002" for two
        /// fields. Decoding reads that count before building the array.
        /// </summary>
        [ParseInfo(3, 0, ParseInfoAttribute.ContentType.Message, RepeatCountRef = 2)]
        public VariableData[] DataFields { get; set; }

        [ParseInfo(4, 2, ParseInfoAttribute.ContentType.Integer)]
        public int ChildCount { get; set; }

        /// <summary>
        /// Children are ParamNodes themselves, so the structure is a tree of any depth. Each node
        /// carries its own ChildCount, because count references are resolved only among fields of
        /// the same object.
        /// </summary>
        [ParseInfo(5, 0, ParseInfoAttribute.ContentType.Message, RepeatCountRef = 4)]
        public ParamNode[] Children { get; set; }

        public ParamNode()
            : base()
        {
        }
    }

}
