/*
 * Defines MicroTorque message layouts as nested types: numeric code enums, descriptor classes and
 * OpMessage subclasses whose properties carry ParseInfo attributes giving each field's order,
 * width and content kind. Variable parts depend on earlier fields. RepeatCountRef names the index
 * of the count field for a repeated array, and LengthRef names the index of the Length field that
 * sizes a descriptor's Value. Two static helpers turn a raw Value and a unit code into display
 * text. MessageTable pairs each MID and revision with the class that models it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Globalization;

namespace OpenProtocol
{
    /// <summary>
    /// A static container, so every member is a nested type or a static helper; the only static
    /// data is the read-only MessageTable.
    /// </summary>
    public static class MicroTorque
    {
        /// <summary>
        /// Ids placed in ResultParamData.ParameterId and written there as a 5-digit integer.
        /// BarCodeData stands apart at 60, and the rest run from 30200 upward with explicit values
        /// until the step block below.
        /// </summary>
        public enum ResultParamIds
        {
            BarCodeData = 60,
            ResultId = 30200,
            ResultType = 30201,
            ResultCode = 30202,
            StartTime = 30203,
            ErrorStepnumber = 30204,
            ErrorCode = 30205,
            ErrorValue = 30206, 
            ControllerSerial = 30207,
            ControllerName = 30208,
            ControllerId = 30209,
            StationName = 30210,
            StationId = 30211,
            LineName = 30212,
            LineId = 30213,
            ToolSerial = 30214,
            ToolName = 30215,
            PsetNumber = 30216,
            PsetName = 30217, 
            PsetRevision = 30218,
            PsetCreationDate = 30219,
            PsetModifiedDate = 30220,
            BseqNumber = 30221,
            BseqName = 30222,
            BseqRevision = 30223,
            BseqCreationDate = 30224,
            BseqModifiedDate = 30225,
            BseqStepCount = 30226,
            BseqStepNumber = 30227,
            BatchSize = 30228,
            Batchcount = 30229,
            PeakTorque = 30230,
            TotalAngle = 30231,
            TotalDuration = 30232,
            ToolTemperature = 30233,
            TotalAngleStatus = 30234,
            TotalDurationStatus = 30235,
            FinalTorqueType = 30236,
            FinalTorque = 30237, 
            FinalAngle = 30238,
            FinalAngle_type = 30239,
            FinalReportStep = 30240,
            FinalTorqueStatus = 30241,
            FinalAngleStatus = 30242,
            TorqueTuning = 30243,
            CustomIdKey1 = 30244,
            CustomIdValue1 = 30245,
            CustomIdKey2 = 30246,
            CustomIdValue2 = 30247,
            CustomIdKey3 = 30248,
            CustomIdValue3 = 30249,
            CustomIdKey4 = 30250,
            CustomIdValue4 = 30251,
            ScrewPickupAttempts = 30252,
            TotalPickupTime = 30253,
            BatchScrewNumber = 30254,
            FinalTorqueLimitHigh = 30255,
            FinalTorqueLimitLow = 30256,
            FinalAngleLimitHigh = 30257,
            FinalAngleLimitLow = 30258,
            FinalSeatingPoint = 30259,
            ScrewPickedUpLimit = 30260,
            ScrewAlignedLimit = 30261,
            ScrewPickedUpStatus = 30262,
            ScrewAlignedStatus = 30263,
            PsetType = 30264,
            VerificationSize = 30265,
            VerificationCount = 30266,
            ToolCalibrationDate = 30267,
            ToolConfigRevision = 30268,
            ToolTorqueType = 30269,
            /// <summary>
            /// StepStart is the only explicit value in this block; each later member takes the
            /// previous value plus one, giving StepType 30301 through StepSeatingPoint 30316.
            /// Inserting or reordering a member here shifts every id after it.
            /// </summary>
            StepStart = 30300,
            StepType,
            StepPeakTorque,
            StepAngle,
            StepDuration,
            StepTransitionTorque,
            StepTighteningMethod,
            StepTighteningAngle,
            StepClampTorque,
            StepClampAngle,
            StepTorqueStatus,
            StepAngleStatus,
            StepDurationStatus,
            StepTighteningAngleStatus,
            StepClampTorqueStatus,
            StepClampAngleStatus,
            StepSeatingPoint
        }

        /// <summary>
        /// The TypeConverter attribute makes System.ComponentModel consumers, such as a property
        /// grid, use ExpandableMtResultParamDataConverter for this type. The five fixed fields take
        /// 5 + 3 + 2 + 3 + 4 = 17 characters, and Value follows with a width taken from Length.
        /// </summary>
        [TypeConverter(typeof(ExpandableMtResultParamDataConverter))]
        public class ResultParamData : OpDataDescriptor
        {
            /// <summary>
            /// The first ParseInfo argument orders the field and the second gives its width; five
            /// digits hold any id up to 99999, which covers every ResultParamIds member.
            /// </summary>
            [ParseInfo(1, 5, ParseInfoAttribute.ContentType.Integer)]
            public ResultParamIds ParameterId { get; set; }

            /// <summary>
            /// Value's LengthRef = 2 points back to this field's index, so this number sets how
            /// many characters Value takes; three digits cap it at 999.
            /// </summary>
            [ParseInfo(2, 3, ParseInfoAttribute.ContentType.Integer)]
            public int Length { get; set; }

            /// <summary>
            /// Holds a ParamDataTypes code, such as 4 for String or 90 for ScientificFloat;
            /// ParamValueToString switches on it to decide how to read Value.
            /// </summary>
            [ParseInfo(3, 2, ParseInfoAttribute.ContentType.Integer)]
            public ParamDataTypes DataType { get; set; }

            /// <summary>
            /// Holds a ParamUnitTypes code; UnitTypeToString turns it into a display symbol.
            /// </summary>
            [ParseInfo(4, 3, ParseInfoAttribute.ContentType.Integer)]
            public ParamUnitTypes Unit { get; set; }

            [ParseInfo(5, 4, ParseInfoAttribute.ContentType.Integer)]
            public int StepNo { get; set; }

            /// <summary>
            /// Width 0 marks a field with no fixed width; LengthRef = 2 takes it from Length.
            /// Example: Length 5 with Value "12.50" makes the whole record 17 + 5 = 22 characters.
            /// </summary>
            [ParseInfo(6, 0, ParseInfoAttribute.ContentType.String, LengthRef = 2)]
            public string Value { get; set; }
        }

        /// <summary>
        /// MID 1202 revision 1: four fixed header fields, then DataFieldCount, then that many
        /// ResultParamData records.
        /// </summary>
        public class MID1202_OperationResultObjectData_Rev1 : OpMessage
        {
            /// <summary>
            /// Passes MID 1202 and revision 1 to OpMessage, matching the MID = 1202, Revision = 1
            /// entry in MessageTable.
            /// </summary>
            public MID1202_OperationResultObjectData_Rev1() : base(1202, 1) 
            {
            }

            /// <summary>
            /// TotalNoOfMessages and MessageNo are 3-digit fields, so each holds 0 to 999.
            /// </summary>
            [ParseInfo(1, 3, ParseInfoAttribute.ContentType.Integer)]
            public int TotalNoOfMessages { get; set; }

            [ParseInfo(2, 3, ParseInfoAttribute.ContentType.Integer)]
            public int MessageNo { get; set; }

            /// <summary>
            /// Kept as 10 characters of text. MID 900 and MID 901 read a ResultDataId of the same
            /// width as an integer.
            /// </summary>
            [ParseInfo(3, 10, ParseInfoAttribute.ContentType.String)]
            public string ResultDataId { get; set; }

            [ParseInfo(4, 4, ParseInfoAttribute.ContentType.String)]
            public string ObjectId { get; set; }

            /// <summary>
            /// Field 6 names this index in RepeatCountRef, so the number written here sets how many
            /// records follow; three digits allow up to 999.
            /// </summary>
            [ParseInfo(5, 3, ParseInfoAttribute.ContentType.Integer)]
            public string DataFieldCount { get; set; }

            /// <summary>
            /// Records sit back to back, each with its own 17-character head and Length-sized
            /// Value, so a record's end is known only after its Length has been read.
            /// </summary>
            [ParseInfo(6, 0, ParseInfoAttribute.ContentType.Message, RepeatCountRef = 5)]
            public ResultParamData[] DataFields { get; set; }
        }

        /// <summary>
        /// MID 1601 revision 1: like MID 1202, but a 1-character FormatType replaces ResultDataId
        /// and ObjectId, so the repeat count moves to index 4.
        /// </summary>
        public class MID1601_DynamicResultData_Rev1 : OpMessage
        {
            public MID1601_DynamicResultData_Rev1() : base(1601, 1)
            {
            }

            /// <summary>
            /// Same 3-digit counters as MID 1202.
            /// </summary>
            [ParseInfo(1, 3, ParseInfoAttribute.ContentType.Integer)]
            public int TotalNoOfMessages { get; set; }

            [ParseInfo(2, 3, ParseInfoAttribute.ContentType.Integer)]
            public int MessageNo { get; set; }

            [ParseInfo(3, 1, ParseInfoAttribute.ContentType.Integer)]
            public string FormatType { get; set; }

            [ParseInfo(4, 3, ParseInfoAttribute.ContentType.Integer)]
            public string DataFieldCount { get; set; }

            /// <summary>
            /// RepeatCountRef = 4 points at DataFieldCount; the index is one lower than in MID 1202
            /// because this header has one field fewer.
            /// </summary>
            [ParseInfo(5, 0, ParseInfoAttribute.ContentType.Message, RepeatCountRef = 4)]
            public ResultParamData[] DataFields { get; set; }
        }

        /// <summary>
        /// Ids for MeasurementParamData, grouped as a measurement block from 30500, a
        /// tightening-controller and tool block from 30601, a verification program block from 30700
        /// and verification statistics from 30800. Every member has an explicit value, so
        /// declaration order does not change any id; 30504 to 30506 have no member.
        /// </summary>
        public enum MeasurementParamIds
        {
            MeasurementId = 30500,
            MeasurementType = 30501,
            MeasurementCode = 30502,
            MeasurementStartTime = 30503,

            // QA Controller
            MeasurementQAControllerSerial = 30507,
            MeasurementQAControllerName = 30508,
            MeasurementQAControllerId = 30509,
            MeasurementQAStationName = 30510,
            MeasurementQAStationId = 30511,
            MeasurementQALineName = 30512,
            MeasurementQALineId = 30513,

            // Transducer
            MeasurementTransducerSerial = 30514,
            MeasurementTransducerName = 30515,
            MeasurementTransducerModel = 30516,
            MeasurementTransducerCalibrationDate = 30517,
            MeasurementTraceabilitySource = 30518,

            MeasurementOperatorId = 30519,
            MeasurementTargetTorque = 30520,
            MeasurementControlLimitPct = 30521,
            MeasurementRefPeakTorque = 30522,
            MeasurementRefAngleDeg = 30523,
            MeasurementDuration = 30524,
            MeasurementTargetDeviationPct = 30525,
            MeasurementTargetDeviationStatus = 30526,
            MeasurementToolDeviationPct = 30527,
            MeasurementToolDeviationStatus = 30528,
            MeasurementEvaluationMode = 30529,
            MeasurementVerificationMode = 30530,

            // Tightening Controller
            MeasurementTighteningControllerSerial = 30601,
            MeasurementTighteningControllerName = 30602,
            MeasurementTighteningControllerId = 30603,
            MeasurementTighteningStationName = 30604,
            MeasurementTighteningStationId = 30605,
            MeasurementTighteningLineName = 30606,
            MeasurementTighteningLineId = 30607,

            // Tool
            MeasurementToolSerial = 30608,
            MeasurementToolName = 30609,
            MeasurementToolCalibrationDate = 30610,
            MeasurementToolConfigRevision = 30611,
            MeasurementToolTorqueType = 30612,
            MeasurementToolStatsCycleCount = 30613,
            MeasurementToolStatsOKCount = 30614,
            MeasurementToolStatsNOKCount = 30615,
            MeasurementToolStatsAvgTorque = 30616,
            MeasurementToolStatsAvgTemp = 30617,
            MeasurementToolStatsAvgMaxSpeed_rpm = 30618,
            MeasurementToolStatsAvgTorqueOverAngle = 30619,
            MeasurementToolStatsAvgCycleDuration_s = 30620,
            MeasurementToolStatsLifetimeCycleCount = 30621,
            MeasurementToolStatsLifetime_OKCount = 30622,
            MeasurementToolStatsLifetime_NOKCount = 30623,
            MeasurementToolStatsLifetimeAvgTorque = 30624,
            MeasurementToolStatsLifetimeAvgTemp = 30625,
            MeasurementToolStatsLifetimeAvgMaxSpeed_rpm = 30626,
            MeasurementToolStatsLifetimeAvgTorqueOverAngle = 30627,
            MeasurementToolStatsLifetimeAvgCycleDuration_s = 30628,

            // Verification program
            MeasurementVerificationProgramNumber = 30700,
            MeasurementVerificationProgram_Name = 30701,
            /// <summary>
            /// Created is declared before Revision yet holds the higher number, 30703 against
            /// 30702; the explicit values, not the listing order, define the ids.
            /// </summary>
            MeasurementVerificationProgramCreated = 30703,
            MeasurementVerificationProgramRevision = 30702,
            MeasurementVerificationProgramModified = 30704,
            MeasurementVerificationSize = 30705,
            MeasurementVerificationCriteria = 30706,
            MeasurementVerificationMaxAllowedNOK = 30707,
            MeasurementVerificationMinAllowedCMK = 30708,
            MeasurementVerificationCount = 30709,
            MeasurementVerificationNOKCount = 30710,
            MeasurementVerificationFinalResult = 30711,
            /// <summary>
            /// Statistics restart at 30800, so no member falls between 30711 and 30800.
            /// </summary>
            MeasurementVerificationStatsAvgRefPeakTorque = 30800,
            MeasurementVerificationStatsAvgTargetDeviationPct = 30801,
            MeasurementVerificationStatsRefPeakTorqueCMK = 30802,
            MeasurementVerificationStatsControlLimitPct = 30803,
            MeasurementVerificationStatsAvgToolPeakTorque = 30804,
            MeasurementVerificationStatsAvgToolDeviationPct = 30805
        }

        /// <summary>
        /// Same 17-character head and Length-sized Value as ResultParamData, with ParameterId typed
        /// as MeasurementParamIds and its own expandable converter.
        /// </summary>
        [TypeConverter(typeof(ExpandableMtMeasurementParamDataConverter))]
        public class MeasurementParamData : OpDataDescriptor
        {
            [ParseInfo(1, 5, ParseInfoAttribute.ContentType.Integer)]
            public MeasurementParamIds ParameterId { get; set; }

            [ParseInfo(2, 3, ParseInfoAttribute.ContentType.Integer)]
            public int Length { get; set; }

            [ParseInfo(3, 2, ParseInfoAttribute.ContentType.Integer)]
            public ParamDataTypes DataType { get; set; }

            [ParseInfo(4, 3, ParseInfoAttribute.ContentType.Integer)]
            public ParamUnitTypes Unit { get; set; }

            [ParseInfo(5, 4, ParseInfoAttribute.ContentType.Integer)]
            public int StepNo { get; set; }

            /// <summary>
            /// Sized by Length through LengthRef = 2, as in the other descriptor classes;
            /// ParamValueToString can read it using DataType.
            /// </summary>
            [ParseInfo(6, 0, ParseInfoAttribute.ContentType.String, LengthRef = 2)]
            public string Value { get; set; }
        }

        /// <summary>
        /// MID 2202 revision 1, with the same header fields and indexes as MID 1202 but carrying
        /// MeasurementParamData records.
        /// </summary>
        public class MID2202_MeasurementResultObjectData_Rev1 : OpMessage
        {
            public MID2202_MeasurementResultObjectData_Rev1() : base(2202, 1) 
            {
            }

            [ParseInfo(1, 3, ParseInfoAttribute.ContentType.Integer)]
            public int TotalNoOfMessages { get; set; }

            [ParseInfo(2, 3, ParseInfoAttribute.ContentType.Integer)]
            public int MessageNo { get; set; }

            /// <summary>
            /// Same 10-character text id and 4-character ObjectId as MID 1202.
            /// </summary>
            [ParseInfo(3, 10, ParseInfoAttribute.ContentType.String)]
            public string ResultDataId { get; set; }

            [ParseInfo(4, 4, ParseInfoAttribute.ContentType.String)]
            public string ObjectId { get; set; }

            /// <summary>
            /// Index 5 is the repeat count for field 6, up to 999 records.
            /// </summary>
            [ParseInfo(5, 3, ParseInfoAttribute.ContentType.Integer)]
            public string DataFieldCount { get; set; }

            [ParseInfo(6, 0, ParseInfoAttribute.ContentType.Message, RepeatCountRef = 5)]
            public MeasurementParamData[] DataFields { get; set; }
        }

        /// <summary>
        /// Ids for GraphParamData. Only the first member of each block is explicit, so the Index
        /// block runs from 30400 to 30405 and the Value block from 30420 to 30425. Each Value id is
        /// its Index id plus 20: SnugIndex is 30402 and SnugValue is 30422.
        /// </summary>
        public enum GraphParamIds
        {
            SeatingIndex = 30400,
            SeatingDetectedIndex,
            SnugIndex,
            SnugDetectedIndex,
            FinalPeakTorqueIndex,
            FinalClampTorqueIndex,

            /// <summary>
            /// The explicit restart keeps this block at 30420 whatever is appended to the Index
            /// block, until that block grows to 20 members and its ids reach these. Members here
            /// are still numbered by position.
            /// </summary>
            SeatingValue = 30420,
            SeatingDetectedValue,
            SnugValue,
            SnugDetectedValue,
            FinalPeakTorqueValue,
            FinalClampTorqueValue
        }

        /// <summary>
        /// Descriptor used by MID 901, with the same field layout as the other descriptor classes
        /// and GraphParamIds as its id type.
        /// </summary>
        [TypeConverter(typeof(ExpandableMtGraphParamDataConverter))]
        public class GraphParamData : OpDataDescriptor
        {
            [ParseInfo(1, 5, ParseInfoAttribute.ContentType.Integer)]
            public GraphParamIds ParameterId { get; set; }

            [ParseInfo(2, 3, ParseInfoAttribute.ContentType.Integer)]
            public int Length { get; set; }

            [ParseInfo(3, 2, ParseInfoAttribute.ContentType.Integer)]
            public ParamDataTypes DataType { get; set; }

            [ParseInfo(4, 3, ParseInfoAttribute.ContentType.Integer)]
            public ParamUnitTypes Unit { get; set; }

            [ParseInfo(5, 4, ParseInfoAttribute.ContentType.Integer)]
            public int StepNo { get; set; }

            [ParseInfo(6, 0, ParseInfoAttribute.ContentType.String, LengthRef = 2)]
            public string Value { get; set; }
        }

        /// <summary>
        /// MID 900 revision 1. It carries a result header and DataFieldCount VariableData records,
        /// then trace settings and ParameterFieldCount VariableData records. ResolutionFieldCount
        /// ResolutionData records and SampleCount binary samples come last. Each repeated field
        /// takes its count from the field one index before it.
        /// </summary>
        public class MID0900_TraceCurveData_Rev1 : OpMessage
        {
            public MID0900_TraceCurveData_Rev1() : base(900, 1)
            {
            }

            [ParseInfo(1, 10, ParseInfoAttribute.ContentType.Integer)]
            public int ResultDataId { get; set; }

            /// <summary>
            /// Held as 19 characters of text; nothing in this class parses it.
            /// </summary>
            [ParseInfo(2, 19, ParseInfoAttribute.ContentType.String)]
            public string TimeStamp { get; set; }

            [ParseInfo(3, 3, ParseInfoAttribute.ContentType.Integer)]
            public int DataFieldCount { get; set; }

            [ParseInfo(4, 0, ParseInfoAttribute.ContentType.Message, RepeatCountRef = 3)]
            public VariableData[] DataFields { get; set; }

            /// <summary>
            /// TraceType and TransducerId are 2-digit codes, 0 to 99.
            /// </summary>
            [ParseInfo(5, 2, ParseInfoAttribute.ContentType.Integer)]
            public int TraceType { get; set; }

            [ParseInfo(6, 2, ParseInfoAttribute.ContentType.Integer)]
            public int TransducerId { get; set; }

            /// <summary>
            /// A 3-digit ParamUnitTypes code for the whole trace; UnitTypeToString gives its
            /// symbol.
            /// </summary>
            [ParseInfo(7, 3, ParseInfoAttribute.ContentType.Integer)]
            public ParamUnitTypes Unit { get; set; }

            [ParseInfo(8, 3, ParseInfoAttribute.ContentType.Integer)]
            public int ParameterFieldCount { get; set; }

            [ParseInfo(9, 0, ParseInfoAttribute.ContentType.Message, RepeatCountRef = 8)]
            public VariableData[] ParameterFields { get; set; }

            [ParseInfo(10, 3, ParseInfoAttribute.ContentType.Integer)]
            public int ResolutionFieldCount { get; set; }

            [ParseInfo(11, 0, ParseInfoAttribute.ContentType.Message, RepeatCountRef = 10)]
            public ResolutionData[] ResolutionFields { get; set; }

            /// <summary>
            /// Five digits, so at most 99999 samples; Samples takes its count from here.
            /// </summary>
            [ParseInfo(12, 5, ParseInfoAttribute.ContentType.Integer)]
            public int SampleCount { get; set; }

            /// <summary>
            /// ContentType.Binary with width 2: each sample takes 2 bytes, held as a 16-bit short.
            /// For example, 500 samples take 1000 bytes.
            /// </summary>
            [ParseInfo(13, 2, ParseInfoAttribute.ContentType.Binary, RepeatCountRef = 12)]
            public short[] Samples { get; set; }
        }

        /// <summary>
        /// Revision 2 of MID 900 inserts a 4-digit RequestMID after Unit. Every later field moves
        /// up one index, and each RepeatCountRef moves with it to 9, 11 and 13 instead of 8, 10 and
        /// 12. Editing an index in either revision means updating any reference that names it.
        /// </summary>
        public class MID0900_TraceCurveData_Rev2 : OpMessage
        {
            public MID0900_TraceCurveData_Rev2() : base(900, 2)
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

            [ParseInfo(5, 2, ParseInfoAttribute.ContentType.Integer)]
            public int TraceType { get; set; }

            [ParseInfo(6, 2, ParseInfoAttribute.ContentType.Integer)]
            public int TransducerId { get; set; }

            [ParseInfo(7, 3, ParseInfoAttribute.ContentType.Integer)]
            public ParamUnitTypes Unit { get; set; }

            /// <summary>
            /// Four digits fit every MID in MessageTable, the largest being 9999.
            /// </summary>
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
            /// Count taken from SampleCount at index 13; each sample uses the same 2-byte layout as
            /// revision 1.
            /// </summary>
            [ParseInfo(14, 2, ParseInfoAttribute.ContentType.Binary, RepeatCountRef = 13)]
            public short[] Samples { get; set; }
        }

        /// <summary>
        /// MID 901 revision 1: a result header followed by DataFieldCount GraphParamData records.
        /// </summary>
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
            public GraphParamData[] DataFields { get; set; }
        }

        /// <summary>
        /// Revision 2 of MID 901 places RequestMID at index 4, between the count and the records it
        /// counts.
        /// </summary>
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

            [ParseInfo(4, 4, ParseInfoAttribute.ContentType.Integer)]
            public int RequestMID { get; set; }

            /// <summary>
            /// RepeatCountRef still names index 3, so the count is read before RequestMID even
            /// though the records come after it; a count field need not be adjacent to its array.
            /// </summary>
            [ParseInfo(5, 0, ParseInfoAttribute.ContentType.Message, RepeatCountRef = 3)]
            public GraphParamData[] DataFields { get; set; }
        }

        /// <summary>
        /// Ids for PsetParamData. PsetNumber stands apart at 1000, program-level ids run from 30000
        /// and step-level ids from 30100. Every value is explicit; 30055 has no member.
        /// </summary>
        public enum PsetParamIds
        {
            PsetNumber = 1000,
            AdjustToLimits = 30000,
            StepCount = 30001,
            Name = 30002,
            Revision = 30003,
            Created = 30004,
            Modified = 30005,
            ConfiguredToolType = 30006,
            ConfiguredToolName = 30007,
            MinTime = 30008,
            MaxTime = 30009,
            MinTotalAngle = 30010,
            MaxTotalAngle = 30011,
            LooseningTorque = 30012,
            LooseningAngle = 30013,
            LooseningSpeed = 30014,
            LooseningVacuumEnabled = 30015,
            LooseningGraphEnabled = 30016,
            LooseningStartDelay = 30017,
            GraphStartStep = 30018,
            TorqueTuning = 30019,
            FinalReportStep = 30020,
            FinalReportTorque = 30021,
            FinalReportAngle = 30022,
            BitSlipDetection = 30023,
            LooseningMaxTime = 30024,
            TriggerLostTorque = 30025,
            CustomFieldCount = 30026,
            /// <summary>
            /// The four custom fields repeat a block of Type, Data, StepNumber and StepData, four
            /// ids apart: field n starts at 30027 + 4 × (n − 1), so field 3 starts at 30035.
            /// </summary>
            CustomField1Type = 30027,
            CustomField1Data = 30028,
            CustomField1StepNumber = 30029,
            CustomField1StepData = 30030,
            CustomField2Type = 30031,
            CustomField2Data = 30032,
            CustomField2StepNumber = 30033,
            CustomField2StepData = 30034,
            CustomField3Type = 30035,
            CustomField3Data = 30036,
            CustomField3StepNumber = 30037,
            CustomField3StepData = 30038,
            CustomField4Type = 30039,
            CustomField4Data = 30040,
            CustomField4StepNumber = 30041,
            CustomField4StepData = 30042,
            PsetGuid = 30043,
            ScrewPickupEnabled = 30044,
            ScrewPickupVacuum = 30045,
            ScrewPickupRotation = 30046,
            ScrewPickupTimeout = 30047,
            DamagedThreadDetection = 30048,
            ScrewPickupLimit = 30049,
            ScrewAlignedLimit = 30050,
            PickupGuiding = 30051,
            PsetType = 30052,
            VerificationSize = 30053,
            ControlLimit = 30054,
            OnVerificationComplete = 30056,
            VerificationMode = 30057,
            MeasEvaluationMode = 30058,
            MinimumCMK = 30059,
            OperatorIDRequired = 30060,
            /// <summary>
            /// Step-level ids start here at 30100.
            /// </summary>
            StepType = 30100,
            Speed = 30101,
            TransitionTorque = 30102,
            TransitionAngle = 30103,
            Direction = 30104,
            StepStartDelay = 30105,
            MinStepTime = 30106,
            MaxStepTime = 30107,
            VacuumEnabled = 30108,
            TargetAngle = 30109,
            MinTorqueLimit = 30110,
            MaxTorqueLimit = 30111,
            TargetTorque = 30112,
            MinAngleLimit = 30113,
            MaxAngleLimit = 30114,
            TighteningAngleTrigger = 30115,
            MinTighteningAngleLimit = 30116,
            MaxTighteningAngleLimit = 30117,
            SeatingAngleDisplacement = 30118,
            GradientTriggerPoint = 30119,
            MinClampTorqueLimit = 30120,
            MaxClampTorqueLimit = 30121,
            MinClampAngleLimit = 30122,
            MaxClampAngleLimit = 30123,
            FinalTighteningMethod = 30124,
            ClampTorque = 30125,
            ClampAngle = 30126,
            FastSpeedChange = 30127,
            RescindingTorque = 30128
        }

        /// <summary>
        /// Descriptor for tightening program parameters, with the shared 17-character head and
        /// Length-sized Value; PsetParamNode and the MID 2500 and 2501 classes hold arrays of it.
        /// </summary>
        [TypeConverter(typeof(ExpandableMtPsetParamDataConverter))]
        public class PsetParamData : OpDataDescriptor
        {
            [ParseInfo(1, 5, ParseInfoAttribute.ContentType.Integer)]
            public PsetParamIds ParameterId { get; set; }

            [ParseInfo(2, 3, ParseInfoAttribute.ContentType.Integer)]
            public int Length { get; set; }

            [ParseInfo(3, 2, ParseInfoAttribute.ContentType.Integer)]
            public ParamDataTypes DataType { get; set; }

            [ParseInfo(4, 3, ParseInfoAttribute.ContentType.Integer)]
            public ParamUnitTypes Unit { get; set; }

            [ParseInfo(5, 4, ParseInfoAttribute.ContentType.Integer)]
            public int StepNo { get; set; }

            [ParseInfo(6, 0, ParseInfoAttribute.ContentType.String, LengthRef = 2)]
            public string Value { get; set; }
        }

        /// <summary>
        /// One node of a tree: its own PsetParamData records, then ChildCount nested nodes of the
        /// same type, each of which can hold children in turn. The nesting stops at a node whose
        /// ChildCount is 0.
        /// </summary>
        [TypeConverter(typeof(ExpandableMtPsetParamNodeConverter))]
        public class PsetParamNode : OpDataDescriptor
        {
            [ParseInfo(1, 3, ParseInfoAttribute.ContentType.Integer)]
            public int NodeType { get; set; }

            /// <summary>
            /// Sets how many PsetParamData records field 3 holds, up to 999.
            /// </summary>
            [ParseInfo(2, 3, ParseInfoAttribute.ContentType.Integer)]
            public int DataFieldCount { get; set; }

            [ParseInfo(3, 0, ParseInfoAttribute.ContentType.Message, RepeatCountRef = 2)]
            public PsetParamData[] DataFields { get; set; }

            /// <summary>
            /// Two digits, so a node has at most 99 direct children; Children at index 5 takes its
            /// count from here.
            /// </summary>
            [ParseInfo(4, 2, ParseInfoAttribute.ContentType.Integer)]
            public int ChildCount { get; set; }

            /// <summary>
            /// Each child is a full PsetParamNode, with its own records and children, ahead of the
            /// next child. Nodes therefore appear in depth-first order.
            /// </summary>
            [ParseInfo(5, 0, ParseInfoAttribute.ContentType.Message, RepeatCountRef = 4)]
            public PsetParamNode[] Children { get; set; }
        }

        /// <summary>
        /// MID 2500 revision 1. Its body has the same five fields as PsetParamNode, so the message
        /// itself serves as the root node of the program tree.
        /// </summary>
        public class MID2500_TighteningProgramDownload_Rev1 : OpMessage
        {
            public MID2500_TighteningProgramDownload_Rev1() : base(2500, 1)
            {
            }

            [ParseInfo(1, 3, ParseInfoAttribute.ContentType.Integer)]
            public int NodeType { get; set; }

            [ParseInfo(2, 3, ParseInfoAttribute.ContentType.Integer)]
            public int DataFieldCount { get; set; }

            [ParseInfo(3, 0, ParseInfoAttribute.ContentType.Message, RepeatCountRef = 2)]
            public PsetParamData[] DataFields { get; set; }

            [ParseInfo(4, 2, ParseInfoAttribute.ContentType.Integer)]
            public int ChildCount { get; set; }

            [ParseInfo(5, 0, ParseInfoAttribute.ContentType.Message, RepeatCountRef = 4)]
            public PsetParamNode[] Children { get; set; }
        }

        /// <summary>
        /// MID 2501 revision 1, laid out exactly like MID 2500; only the MID passed to OpMessage
        /// differs.
        /// </summary>
        public class MID2501_TighteningProgramUpload_Rev1 : OpMessage
        {
            public MID2501_TighteningProgramUpload_Rev1() : base(2501, 1)
            {
            }

            [ParseInfo(1, 3, ParseInfoAttribute.ContentType.Integer)]
            public int NodeType { get; set; }

            [ParseInfo(2, 3, ParseInfoAttribute.ContentType.Integer)]
            public int DataFieldCount { get; set; }

            [ParseInfo(3, 0, ParseInfoAttribute.ContentType.Message, RepeatCountRef = 2)]
            public PsetParamData[] DataFields { get; set; }

            [ParseInfo(4, 2, ParseInfoAttribute.ContentType.Integer)]
            public int ChildCount { get; set; }

            [ParseInfo(5, 0, ParseInfoAttribute.ContentType.Message, RepeatCountRef = 4)]
            public PsetParamNode[] Children { get; set; }
        }

        /// <summary>
        /// Codes for digital input functions, used by MID 221, 224 and 225. All values are explicit
        /// except StopMeasurement and StartMeasurementHold, which follow StartMeasurement. Codes
        /// such as 2, 4 and 7 have no member.
        /// </summary>
        public enum InputFunctions
        {
            StartTightening = 1,
            StartLoosening = 3,
            StopOperation = 5,
            Reset = 6,
            DisableTool = 8,
            InitializeTool = 9,
            DisconnectTool = 10,
            ClearEvent = 11,
            ClearAllEvents = 12,
            AbortBatchSequence = 22,
            IncrementBatch = 23,
            DecrementBatch = 24,
            ResetBatch = 25,
            BseqInputPin1 = 26,
            BseqInputPin2 = 27,
            BseqInputPin3 = 28,
            BseqInputPin4 = 29,
            BseqInputPin5 = 30,
            BseqInputPin6 = 31,
            BseqInputPin7 = 32,
            BseqInputPin8 = 33,
            BseqInputPin9 = 34,
            BseqInputPin10 = 35,
            BseqInputPin11 = 36,
            BseqInputPin12 = 37,
            Standby = 38,
            Reboot = 39,
            IncBatchSequence = 40,
            EnableVacuum = 42,
            VacuumClean = 43,
            WakeUp = 44,
            ToolGuidingLight = 45,
            ToolStatusRed = 46,
            ToolStatusGreen = 47,
            ToolStatusBlue = 48,
            ToolStatusWhite = 49,
            ExternalMonitored1 = 50,
            ExternalMonitored2 = 51,
            ExternalMonitored3 = 52,
            ExternalMonitored4 = 53,
            ExternalMonitored5 = 54,
            ExternalMonitored6 = 55,
            ExternalMonitored7 = 56,
            ExternalMonitored8 = 57,
            StartMeasurement = 59,
            /// <summary>
            /// Takes 60 and StartMeasurementHold takes 61; changing StartMeasurement's value moves
            /// both.
            /// </summary>
            StopMeasurement,
            StartMeasurementHold,
            ResetVerification = 65
        }

        /// <summary>
        /// Codes for relay functions, used by MID 217. Every value is explicit; 42 and 43 have no
        /// member.
        /// </summary>
        public enum RelayFunctions
        {
            Ready = 1,
            Busy = 2,
            Error = 3,
            OK = 4,
            NOK = 5,
            BatchOK = 6,
            EventActive = 7,
            EventBlocking = 8,
            EventClearable = 9,
            ToolInitializing = 10,
            ToolDisabled = 11,
            VacuumEnabled = 12,
            StartSignal = 13,
            LooseningSignal = 14,
            PushToStartSignal = 15,
            BseqOutPutPin1 = 16,
            BseqOutPutPin2 = 17,
            BseqOutPutPin3 = 18,
            BseqOutPutPin4 = 19,
            BseqOutPutPin5 = 20,
            BseqOutPutPin6 = 21,
            BseqOutPutPin7 = 22,
            BseqOutPutPin8 = 23,
            BseqOK = 24,
            BseqError = 25,
            BatchError = 26,
            StandByActive = 27,
            ScrewPickedUp = 28,
            ScrewAligned = 29,
            ExternalMonitored1 = 30,
            ExternalMonitored2 = 31,
            ExternalMonitored3 = 32,
            ExternalMonitored4 = 33,
            ExternalMonitored5 = 34,
            ExternalMonitored6 = 35,
            ExternalMonitored7 = 36,
            ExternalMonitored8 = 37,
            ExternalMonitored9 = 38,
            ExternalMonitored10 = 39,
            VacuumCleanEnabled = 40,
            VacuumConnected = 41,
            VerificationComplete = 44,
            VerificationActive = 45,
            ServiceRequired = 46,
            BatteryConnected = 47,
            BatteryLow = 48,
            VerificationOK = 49,
            VerificationNOK = 50
        }

        /// <summary>
        /// MID 217 revision 1: a relay function code and its status, both read as
        /// ParameterizedInteger rather than plain Integer.
        /// </summary>
        public class MID0217_RelayFunction_Rev1 : OpMessage
        {
            public MID0217_RelayFunction_Rev1() : base(217, 1) { }

            /// <summary>
            /// Five positions for the code, though the largest RelayFunctions value, 50, needs only
            /// two digits.
            /// </summary>
            [ParseInfo(1, 5, ParseInfoAttribute.ContentType.ParameterizedInteger)]
            public RelayFunctions RelayFunction { get; set; }

            [ParseInfo(2, 3, ParseInfoAttribute.ContentType.ParameterizedInteger)]
            public int RelayFunctionStatus { get; set; }
        }

        /// <summary>
        /// MID 221 revision 1, laid out like MID 217 but carrying an InputFunctions code.
        /// </summary>
        public class MID0221_DigitalInputFunction_Rev1 : OpMessage
        {
            public MID0221_DigitalInputFunction_Rev1() : base(221, 1) { }

            [ParseInfo(1, 5, ParseInfoAttribute.ContentType.ParameterizedInteger)]
            public InputFunctions DigitalInputFunction { get; set; }

            [ParseInfo(2, 3, ParseInfoAttribute.ContentType.ParameterizedInteger)]
            public int DigitalInputFunctionStatus { get; set; }
        }

        /// <summary>
        /// MID 224 revision 1: a single 3-digit plain Integer code, so values up to 999 fit, which
        /// covers every InputFunctions member up to 65.
        /// </summary>
        public class MID0224_SetDigitalInputFunction_Rev1 : OpMessage
        {
            public MID0224_SetDigitalInputFunction_Rev1() : base(224, 1) { }

            [ParseInfo(1, 3, ParseInfoAttribute.ContentType.Integer)]
            public InputFunctions DigitalInputFunction { get; set; }
        }

        /// <summary>
        /// MID 225 revision 1, with the same single-field layout as MID 224 under a different MID.
        /// </summary>
        public class MID0225_ResetDigitalInputFunction_Rev1 : OpMessage
        {
            public MID0225_ResetDigitalInputFunction_Rev1() : base(225, 1) { }

            [ParseInfo(1, 3, ParseInfoAttribute.ContentType.Integer)]
            public InputFunctions DigitalInputFunction { get; set; }
        }

        /// <summary>
        /// Values rise down the list (0, 1, 10, 20, 30, 40), so a numeric comparison ranks the
        /// tiers in their listed order.
        /// </summary>
        public enum LicenseLevel
        {
            /// <summary>No License.</summary>
            None = 0,

            /// <summary>Lowest Nexo License.</summary>
            Prototype = 1,

            /// <summary>Workstation Nexo License.</summary>
            Workstation = 10,

            /// <summary>Process Nexo License.</summary>
            Process = 20,

            /// <summary>Automation Nexo License.</summary>
            Automation = 30,

            /// <summary>QAT Nexo License.</summary>
            QAT = 40
        }

        /// <summary>
        /// Codes held in each descriptor's DataType field; ParamValueToString switches on them.
        /// Code 3 and codes 7 to 89 have no member.
        /// </summary>
        public enum ParamDataTypes
        {
            UInt = 1,
            Int = 2,
            String = 4,
            DateTime = 5,
            Boolean = 6,
            ScientificFloat = 90
        }

        /// <summary>
        /// Unit codes held in the descriptors' Unit fields and in MID 900's Unit. mNm_012 and
        /// mNm_090 are two codes, 12 and 90, that UnitTypeToString renders identically.
        /// </summary>
        public enum ParamUnitTypes
        {
            None = 0,
            Nm = 1,
            lbf_ft = 2,
            cNm = 3,
            kNm = 4, // Obsolete
            MNm = 5,
            lbf_in = 6,
            kpm = 7,
            kfcnm_OBSOLETE = 8,
            Percent_OBSOLETE = 9,
            ozf_in = 10,
            dNm = 11,
            mNm_012 = 12,
            kgfcm = 13,
            gfcm = 14,
            ozf_ft = 15,
            Degrees = 50,
            mNm_090 = 90,
            rpm = 101,
            Seconds = 200,
            Celsius = 251,
            Fahrenheit = 252,
            Percent = 800
        }

        /// <summary>
        /// Turns a raw descriptor Value into display text according to its DataType. No parse call
        /// is guarded. A value that does not fit its type throws to the caller, and so does a null
        /// value for any parsed type. String, Boolean and unlisted codes return the input as is,
        /// null included.
        /// </summary>
        public static string ParamValueToString(string value, ParamDataTypes dataType)
        {
            switch (dataType)
            {
                case ParamDataTypes.Int:
                    // Parsed and printed with the current culture, so leading zeros drop away:
                    // "0042" gives "42". A value outside the int range throws OverflowException.
                    return int.Parse(value).ToString();
                case ParamDataTypes.UInt:
                    // A minus sign or a value above 4294967295 makes uint.Parse throw
                    // OverflowException; "-1" fails this way.
                    return uint.Parse(value).ToString();
                case ParamDataTypes.ScientificFloat:
                    {
                        // Both parse and print use the invariant culture, so a dot is the decimal
                        // separator on both sides: "1.5E+01" gives "15" and "2.50" gives "2.5".
                        return float.Parse(value, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
                    }
                case ParamDataTypes.DateTime:
                    {
                        DateTime dt;
                        // The exact pattern expects a colon between date and time, not a space or
                        // T. AssumeLocal treats the parsed value as local time. If the fallback
                        // parse also fails, DateTime.Parse throws FormatException, and a
                        // successful result is printed in the current culture's general "G"
                        // format.
                        if (!DateTime.TryParseExact(value, "yyyy-MM-dd:HH:mm:ss", CultureInfo.InvariantCulture, DateTimeStyles.AssumeLocal, out dt))
                        {
                            // Fallback on machine culture
                            dt = DateTime.Parse(value);
                        }
                        // Date and time in full format
                        return dt.ToString("G");
                    }
                default:
                    // Covers String, Boolean and any code outside the enum; the text, or null,
                    // comes back untouched.
                    return value;
            }
        }

        /// <summary>
        /// Maps a unit code to a short symbol built with a middle dot (U+00B7) and a degree sign
        /// (U+00B0). lbf_ft gives "lbf·ft" and Celsius gives "°C".
        /// </summary>
        public static string UnitTypeToString(ParamUnitTypes unit)
        {
            // Declared as char, so each case that adds a string relies on string concatenation:
            // "m" + "N" + DOT + "m" gives "mN·m".
            const char DOT = '\u00B7';
            const char DEGREE = '\u00B0';

            switch (unit)
            {
                // Codes 12 and 90 both give "mN·m".
                case ParamUnitTypes.mNm_012:
                case ParamUnitTypes.mNm_090:
                    return "m" + "N" + DOT + "m";
                case ParamUnitTypes.Nm:
                    return "N" + DOT + "m";
                case ParamUnitTypes.Celsius:
                    return DEGREE + "C";
                case ParamUnitTypes.Fahrenheit:
                    return DEGREE + "F";
                case ParamUnitTypes.Degrees:
                    // DEGREE is a lone char, so it needs ToString to become a string; the other
                    // cases become strings through concatenation.
                    return DEGREE.ToString();
                case ParamUnitTypes.Seconds:
                    return "s";
                case ParamUnitTypes.lbf_ft:
                    return "lbf" + DOT + "ft";
                case ParamUnitTypes.cNm:
                    return "cN" + DOT + "m";
                case ParamUnitTypes.MNm:
                    return "MN" + DOT + "m";
                case ParamUnitTypes.lbf_in:
                    return "lbf" + DOT + "in";
                case ParamUnitTypes.kpm:
                    return "kpm";
                case ParamUnitTypes.kfcnm_OBSOLETE:
                    return "kfcnm";
                // Codes 800 and 9 both give "%".
                case ParamUnitTypes.Percent:
                case ParamUnitTypes.Percent_OBSOLETE:
                    return "%";
                case ParamUnitTypes.ozf_in:
                    return "ozf" + DOT + "in";
                case ParamUnitTypes.dNm:
                    return "dN" + DOT + "m";
                case ParamUnitTypes.kgfcm:
                    return "kgf" + DOT + "cm";
                case ParamUnitTypes.gfcm:
                    return "gf" + DOT + "cm";
                case ParamUnitTypes.ozf_ft:
                    return "ozf" + DOT + "ft";
                // Codes without a case, such as None (0), kNm (4) and rpm (101), get no symbol.
                default:
                    return "";
            }
        }

        #region List of custom messages
        /// <summary>
        /// MID 215 revision 2. Five 2-digit Label fields are interleaved with a device id, a relay
        /// count with its IOData list and a digital-input count with its list. Each 2-digit count
        /// allows at most 99 entries per list.
        /// </summary>
        public class MID0215_IOStateReply_Rev2 : OpMessage
        {
            public MID0215_IOStateReply_Rev2() : base (215, 2) 
            {
            }

            [ParseInfo(1, 2, ParseInfoAttribute.ContentType.Integer)]
            public int Label1 { get; set; }

            [ParseInfo(2, 2, ParseInfoAttribute.ContentType.Integer)]
            public int IODeviceID { get; set; }

            [ParseInfo(3, 2, ParseInfoAttribute.ContentType.Integer)]
            public int Label2 { get; set; }

            [ParseInfo(4, 2, ParseInfoAttribute.ContentType.Integer)]
            public int NumRelays { get; set; }

            [ParseInfo(5, 2, ParseInfoAttribute.ContentType.Integer)]
            public int Label3 { get; set; }

            /// <summary>
            /// Takes its length from NumRelays at index 4, not from Label3 just before it.
            /// </summary>
            [ParseInfo(6, 0, ParseInfoAttribute.ContentType.Message, RepeatCountRef = 4)]
            public IOData[] RelayList { get; set; }

            [ParseInfo(7, 2, ParseInfoAttribute.ContentType.Integer)]
            public int Label4 { get; set; }

            [ParseInfo(8, 2, ParseInfoAttribute.ContentType.Integer)]
            public int NumDigitalInputs { get; set; }

            [ParseInfo(9, 2, ParseInfoAttribute.ContentType.Integer)]
            public int Label5 { get; set; }

            /// <summary>
            /// Takes its length from NumDigitalInputs at index 8; the relay list at index 6 comes
            /// entirely before that count.
            /// </summary>
            [ParseInfo(10, 0, ParseInfoAttribute.ContentType.Message, RepeatCountRef = 8)]
            public IOData[] DigitalInputList { get; set; }
        }
        #endregion

        /// <summary>
        /// OpMessageFactory entries pairing a MID and revision with a message class. Each pair
        /// matches what that class passes to OpMessage; MID0900_TraceCurveData_Rev2 calls base(900,
        /// 2) and is listed as MID = 900, Revision = 2. MIDs 71, 74, 900, 901 and 1201 each appear
        /// twice, once per revision, so a MID alone does not pick one type. The field is readonly,
        /// but its array elements can still be replaced.
        /// </summary>
        public static readonly OpMessageFactory.OpMessageTableEntry[] MessageTable =
        {
            new OpMessageFactory.OpMessageTableEntry { MID = 1, Revision = 6, MessageType = typeof(MID0001_CommunicationStart_Rev6) },
            new OpMessageFactory.OpMessageTableEntry { MID = 2, Revision = 6, MessageType = typeof(MID0002_CommunicationStartAck_Rev6) },
            new OpMessageFactory.OpMessageTableEntry { MID = 3, Revision = 1, MessageType = typeof(MID0003_CommunicationStop_Rev1) },
            new OpMessageFactory.OpMessageTableEntry { MID = 4, Revision = 1, MessageType = typeof(MID0004_ApplicationNack_Rev1) },
            new OpMessageFactory.OpMessageTableEntry { MID = 5, Revision = 1, MessageType = typeof(MID0005_ApplicationAck_Rev1) },
            new OpMessageFactory.OpMessageTableEntry { MID = 6, Revision = 1, MessageType = typeof(MID0006_ApplicationDataMessageRequest_Rev1) },
            new OpMessageFactory.OpMessageTableEntry { MID = 8, Revision = 1, MessageType = typeof(MID0008_ApplicationDataMessageSubscribe_Rev1) },
            new OpMessageFactory.OpMessageTableEntry { MID = 9, Revision = 1, MessageType = typeof(MID0009_ApplicationDataMessageUnsubscribe_Rev1) },
            new OpMessageFactory.OpMessageTableEntry { MID = 10, Revision = 1, MessageType = typeof(MID0010_ParameterSetIdRequest_Rev1) },
            new OpMessageFactory.OpMessageTableEntry { MID = 11, Revision = 1, MessageType = typeof(MID0011_ParameterSetIdReply_Rev1) },
            new OpMessageFactory.OpMessageTableEntry { MID = 15, Revision = 1, MessageType = typeof(MID0015_ParameterSetSelected_Rev1) },
            new OpMessageFactory.OpMessageTableEntry { MID = 18, Revision = 1, MessageType = typeof(MID0018_SelectParameterSet_Rev1) },
            new OpMessageFactory.OpMessageTableEntry { MID = 30, Revision = 2, MessageType = typeof(MID0030_JobIdRequest_Rev2) },
            new OpMessageFactory.OpMessageTableEntry { MID = 31, Revision = 2, MessageType = typeof(MID0031_JobIdReply_Rev2) },
            new OpMessageFactory.OpMessageTableEntry { MID = 35, Revision = 2, MessageType = typeof(MID0035_JobInfo_Rev2) },
            new OpMessageFactory.OpMessageTableEntry { MID = 38, Revision = 2, MessageType = typeof(MID0038_SelectJob_Rev2) },
            new OpMessageFactory.OpMessageTableEntry { MID = 40, Revision = 5, MessageType = typeof(MID0040_ToolDataRequest_Rev5) },
            new OpMessageFactory.OpMessageTableEntry { MID = 41, Revision = 5, MessageType = typeof(MID0041_ToolDataReply_Rev5) },
            new OpMessageFactory.OpMessageTableEntry { MID = 67, Revision = 1, MessageType = typeof(MID0067_TighteningResultList_Rev1) },
            new OpMessageFactory.OpMessageTableEntry { MID = 70, Revision = 1, MessageType = typeof(MID0070_AlarmSubscribe) },
            new OpMessageFactory.OpMessageTableEntry { MID = 71, Revision = 2, MessageType = typeof(MID0071_Alarm_Rev2) },
            new OpMessageFactory.OpMessageTableEntry { MID = 71, Revision = 3, MessageType = typeof(MID0071_Alarm_Rev3) },
            new OpMessageFactory.OpMessageTableEntry { MID = 73, Revision = 1, MessageType = typeof(MID0073_AlarmUnSubscribe) },
            new OpMessageFactory.OpMessageTableEntry { MID = 74, Revision = 1, MessageType = typeof(MID0074_AlarmAcknowledgedOnController_Rev1) },
            new OpMessageFactory.OpMessageTableEntry { MID = 74, Revision = 2, MessageType = typeof(MID0074_AlarmAcknowledgedOnController_Rev2) },
            new OpMessageFactory.OpMessageTableEntry { MID = 76, Revision = 2, MessageType = typeof(MID0076_AlarmStatus_Rev2) },
            new OpMessageFactory.OpMessageTableEntry { MID = 78, Revision = 1, MessageType = typeof(MID0078_AcknowledgeAlarm_Rev1) },
            new OpMessageFactory.OpMessageTableEntry { MID = 80, Revision = 1, MessageType = typeof(MID0080_ReadTimeRequest_Rev1) },
            new OpMessageFactory.OpMessageTableEntry { MID = 81, Revision = 1, MessageType = typeof(MID0081_ReadTimeReply_Rev1) },
            new OpMessageFactory.OpMessageTableEntry { MID = 82, Revision = 1, MessageType = typeof(MID0082_SetTime_Rev1) },
            new OpMessageFactory.OpMessageTableEntry { MID = 150, Revision = 1, MessageType = typeof(MID0150_IdentifierDownloadRequest_Rev1) },
            new OpMessageFactory.OpMessageTableEntry { MID = 157, Revision = 1, MessageType = typeof(MID0157_ResetAllIdentifiers_Rev1) },
            new OpMessageFactory.OpMessageTableEntry { MID = 200, Revision = 1, MessageType = typeof(MID0200_SetExternallyMonitoredRelays_Rev1) },
            new OpMessageFactory.OpMessageTableEntry { MID = 211, Revision = 1, MessageType = typeof(MID0211_StatusExternallyMonitoredInputs_Rev1) },
            new OpMessageFactory.OpMessageTableEntry { MID = 215, Revision = 2, MessageType = typeof(MID0215_IOStateReply_Rev2) },
            new OpMessageFactory.OpMessageTableEntry { MID = 217, Revision = 1, MessageType = typeof(MID0217_RelayFunction_Rev1) },
            new OpMessageFactory.OpMessageTableEntry { MID = 221, Revision = 1, MessageType = typeof(MID0221_DigitalInputFunction_Rev1) },
            new OpMessageFactory.OpMessageTableEntry { MID = 224, Revision = 1, MessageType = typeof(MID0224_SetDigitalInputFunction_Rev1) },
            new OpMessageFactory.OpMessageTableEntry { MID = 225, Revision = 1, MessageType = typeof(MID0225_ResetDigitalInputFunction_Rev1) },
            new OpMessageFactory.OpMessageTableEntry { MID = 900, Revision = 1, MessageType = typeof(MID0900_TraceCurveData_Rev1) },
            new OpMessageFactory.OpMessageTableEntry { MID = 900, Revision = 2, MessageType = typeof(MID0900_TraceCurveData_Rev2) },
            new OpMessageFactory.OpMessageTableEntry { MID = 901, Revision = 1, MessageType = typeof(MID0901_TracePlotParameters_Rev1) },
            new OpMessageFactory.OpMessageTableEntry { MID = 901, Revision = 2, MessageType = typeof(MID0901_TracePlotParameters_Rev2) },
            new OpMessageFactory.OpMessageTableEntry { MID = 1201, Revision = 1, MessageType = typeof(MID1201_OperationResultOverallData_Rev1) },
            new OpMessageFactory.OpMessageTableEntry { MID = 1201, Revision = 2, MessageType = typeof(MID1201_OperationResultOverallData_Rev2) },
            new OpMessageFactory.OpMessageTableEntry { MID = 1202, Revision = 1, MessageType = typeof(MID1202_OperationResultObjectData_Rev1) },
            new OpMessageFactory.OpMessageTableEntry { MID = 1601, Revision = 1, MessageType = typeof(MID1601_DynamicResultData_Rev1) },
            new OpMessageFactory.OpMessageTableEntry { MID = 2201, Revision = 1, MessageType = typeof(MID2201_MeasurementResultOverallData_Rev1) },
            new OpMessageFactory.OpMessageTableEntry { MID = 2202, Revision = 1, MessageType = typeof(MID2202_MeasurementResultObjectData_Rev1) },
            new OpMessageFactory.OpMessageTableEntry { MID = 2500, Revision = 1, MessageType = typeof(MID2500_TighteningProgramDownload_Rev1) },
            new OpMessageFactory.OpMessageTableEntry { MID = 2501, Revision = 1, MessageType = typeof(MID2501_TighteningProgramUpload_Rev1) },
            new OpMessageFactory.OpMessageTableEntry { MID = 9999, Revision = 1, MessageType = typeof(MID9999_KeepAlive_Rev1) }
        };
    }
}
