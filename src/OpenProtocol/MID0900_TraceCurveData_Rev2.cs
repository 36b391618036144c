/*
 * Describes the layout of MID 900 revision 2 as a series of properties, each tagged with ParseInfo
 * giving an ordinal from 1 to 14, a width and a content type. Three arrays take their lengths from
 * count properties named by RepeatCountRef, and the message ends with a binary sample block.
 */
using System;

namespace OpenProtocol
{
    //[8.4.97 MID 0900 Curve Data, Add Trace to CIROS®]
    public class MID0900_TraceCurveData_Rev2 : OpMessage
    {
        // mid 0900 (αρίθμηση πρότυπου open Protocol).  900 (εμείς)
        // rev 0002
        // CIROS - Scope
        public MID0900_TraceCurveData_Rev2() : base(900, 2)
        {
        }
        [ParseInfo(1, 10, ParseInfoAttribute.ContentType.Integer)]
        public int ResultDataId { get; set; }
        [ParseInfo(2, 19, ParseInfoAttribute.ContentType.String)]
        public string TimeStamp { get; set; }
        [ParseInfo(3, 3, ParseInfoAttribute.ContentType.Integer)]
        public int DataFieldCount { get; set; }
        /// <summary>
        /// RepeatCountRef = 3 points at DataFieldCount, the ordinal-3 property, so that count and
        /// this array must stay in step. Width 0 is used on every nested-message array in these
        /// classes.
        /// </summary>
        [ParseInfo(4, 0, ParseInfoAttribute.ContentType.Message, RepeatCountRef = 3)]
        public VariableData[] DataFields { get; set; }
        [ParseInfo(5, 2, ParseInfoAttribute.ContentType.Integer)]
        public int TraceType { get; set; }
        [ParseInfo(6, 2, ParseInfoAttribute.ContentType.Integer)]
        public int TransducerId { get; set; }
        [ParseInfo(7, 3, ParseInfoAttribute.ContentType.Integer)]
        public int Unit { get; set; }
        [ParseInfo(8, 4, ParseInfoAttribute.ContentType.Integer)]
        public int RequestMID { get; set; }
        [ParseInfo(9, 3, ParseInfoAttribute.ContentType.Integer)]
        public int ParameterFieldCount { get; set; }
        [ParseInfo(10, 0, ParseInfoAttribute.ContentType.Message, RepeatCountRef = 9)]
        public VariableData[] ParameterFields { get; set; }
        [ParseInfo(11, 3, ParseInfoAttribute.ContentType.Integer)]
        public int ResolutionFieldCount { get; set; }
        [ParseInfo(12, 0, ParseInfoAttribute.ContentType.Message, RepeatCountRef = 11)]
        public ResolutionData[] ResolutionFields { get; set; }
        [ParseInfo(13, 5, ParseInfoAttribute.ContentType.Integer)]
        public int SampleCount { get; set; }
        /// <summary>
        /// Each sample is an Int16 of two bytes, matching width 2, and SampleCount at ordinal 13
        /// sets how many there are, so 500 samples span 1000 bytes. This is the only Binary field
        /// in these classes.
        /// </summary>
        [ParseInfo(14, 2, ParseInfoAttribute.ContentType.Binary, RepeatCountRef = 13)]
        public Int16[] Samples { get; set; }
    }
}
