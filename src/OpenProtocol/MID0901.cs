/*
 * Declares two revisions of the MID 901 plot-parameters layout as ParseInfo-tagged properties.
 * Revision 2 adds a 4-wide RequestMID at ordinal 4 and moves DataFields to ordinal 5, while the
 * count stays at ordinal 3.
 */
using System;

namespace OpenProtocol
{
    //[8.4.98] MID 0901 Plot Parameters,Add Plot to CIROS®]
    public class MID0901_TracePlotParameters_Rev1 : OpMessage
    {
        public MID0901_TracePlotParameters_Rev1() : base(901, 1)
        {
        }
        [ParseInfo(1, 10, ParseInfoAttribute.ContentType.Integer)]
        public int ResultDataId { get; set; }
        [ParseInfo(2, 19, ParseInfoAttribute.ContentType.String)]
        public string TimeStamp { get; set; }
        [ParseInfo(3, 3, ParseInfoAttribute.ContentType.Integer)]
        public int DataFieldCount { get; set; }
        [ParseInfo(4, 0, ParseInfoAttribute.ContentType.Message, RepeatCountRef = 3)]
        public VariableData[] DataFields { get; set; }
    }

    //[8.4.98 Add Plot to CIROS®] 8.4.98.1 Scope
    public class MID0901_TracePlotParameters_Rev2 : OpMessage
    {
        public MID0901_TracePlotParameters_Rev2() : base(901, 2)
        {
        }
        [ParseInfo(1, 10, ParseInfoAttribute.ContentType.Integer)]
        public int ResultDataId { get; set; }
        [ParseInfo(2, 19, ParseInfoAttribute.ContentType.String)]
        public string TimeStamp { get; set; }
        [ParseInfo(3, 3, ParseInfoAttribute.ContentType.Integer)]
        public int DataFieldCount { get; set; }
        /// <summary>
        /// RequestMID sits between DataFieldCount and DataFields, so the array finds its count
        /// through RepeatCountRef = 3, not by being next to it. Inserting another field means
        /// renumbering later ordinals while keeping that reference on the count.
        /// </summary>
        [ParseInfo(4, 4, ParseInfoAttribute.ContentType.Integer)]
        public int RequestMID { get; set; }
        [ParseInfo(5, 0, ParseInfoAttribute.ContentType.Message, RepeatCountRef = 3)]
        public VariableData[] DataFields { get; set; }
    }
}
