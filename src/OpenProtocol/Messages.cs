/*
 * Declares Open Protocol messages as plain classes. Each one derives from OpMessage and passes its
 * MID number and revision to the base constructor. Its payload is a set of properties tagged with
 * ParseInfo, which gives each field a position number, a width and a content type; the classes
 * hold no encoding or decoding code. Count and length fields are tied to the fields they govern
 * through LengthRef and RepeatCountRef, which name another field by its position number. Several
 * MIDs have one class per revision, and those classes differ only in field widths or in an added
 * field.
 */
using System;

namespace OpenProtocol
{
  /// <summary>
  /// Has no payload properties, so the MID 1 and revision 6 passed to the base are all this class
  /// carries.
  /// </summary>
  public class MID0001_CommunicationStart_Rev6 : OpMessage {
    public MID0001_CommunicationStart_Rev6() : base(1, 6) {}
  }

  /// <summary>
  /// Fields 1 to 16 are numbered in declaration order by the first ParseInfo argument, and the
  /// second argument is the width; a new field must take the next free number so later numbers stay
  /// unique.
  /// </summary>
  public class MID0002_CommunicationStartAck_Rev6 : OpMessage {
    public MID0002_CommunicationStartAck_Rev6() : base(2, 6) {}

    /// <summary>
    /// CellId and the other ParameterizedInteger fields in this class are declared as string, so
    /// callers get the value as text and must convert it themselves; other classes, such as MID 41
    /// and MID 35, declare the same content type as int.
    /// </summary>
    [ParseInfo(1, 6, ParseInfoAttribute.ContentType.ParameterizedInteger)]
    public string CellId { get; set; }

    [ParseInfo(2, 4, ParseInfoAttribute.ContentType.ParameterizedInteger)]
    public string ChannelId { get; set; }

    /// <summary>
    /// ControllerName and StationName share the widest width here, 27, and the three version
    /// strings share width 21.
    /// </summary>
    [ParseInfo(3, 27, ParseInfoAttribute.ContentType.ParameterizedString)]
    public string ControllerName { get; set; }

    [ParseInfo(4, 5, ParseInfoAttribute.ContentType.ParameterizedString)]
    public string SupplierCode { get; set; }

    [ParseInfo(5, 21, ParseInfoAttribute.ContentType.ParameterizedString)]
    public string OpenProtocolVer { get; set; }

    [ParseInfo(6, 21, ParseInfoAttribute.ContentType.ParameterizedString)]
    public string ControllerSoftwareVer { get; set; }

    [ParseInfo(7, 21, ParseInfoAttribute.ContentType.ParameterizedString)]
    public string ToolSoftwareVer { get; set; }

    [ParseInfo(8, 26, ParseInfoAttribute.ContentType.ParameterizedString)]
    public string RBUType { get; set; }

    [ParseInfo(9, 12, ParseInfoAttribute.ContentType.ParameterizedString)]
    public string ControllerSerialNumber { get; set; }

    [ParseInfo(10, 5, ParseInfoAttribute.ContentType.ParameterizedInteger)]
    public string SystemType { get; set; }

    [ParseInfo(11, 5, ParseInfoAttribute.ContentType.ParameterizedInteger)]
    public string SystemSubtype { get; set; }

    [ParseInfo(12, 3, ParseInfoAttribute.ContentType.ParameterizedInteger)]
    public string SequenceNumberSupport { get; set; }

    [ParseInfo(13, 3, ParseInfoAttribute.ContentType.ParameterizedInteger)]
    public string LinkingHandlingSupport { get; set; }

    [ParseInfo(14, 12, ParseInfoAttribute.ContentType.ParameterizedInteger)]
    public string StationId { get; set; }

    [ParseInfo(15, 27, ParseInfoAttribute.ContentType.ParameterizedString)]
    public string StationName { get; set; }

    [ParseInfo(16, 3, ParseInfoAttribute.ContentType.ParameterizedInteger)]
    public string ClientId { get; set; }

  }

  /// <summary>
  /// Like MID 1, carries only the MID 3 and revision 1 given to the base constructor.
  /// </summary>
  public class MID0003_CommunicationStop_Rev1 : OpMessage {
    public MID0003_CommunicationStop_Rev1() : base(3, 1) {}
  }

  public class MID0004_ApplicationNack_Rev1 : OpMessage {
    public MID0004_ApplicationNack_Rev1() : base(4, 1) {}

    /// <summary>
    /// MID is a four-wide Integer, the same width the data request, subscribe and unsubscribe
    /// classes use for the MID they carry, and ErrorCode follows it in a two-wide field.
    /// </summary>
    [ParseInfo(1, 4, ParseInfoAttribute.ContentType.Integer)]
    public int MID { get; set; }

    [ParseInfo(2, 2, ParseInfoAttribute.ContentType.Integer)]
    public int ErrorCode { get; set; }

  }

  public class MID0005_ApplicationAck_Rev1 : OpMessage {
    public MID0005_ApplicationAck_Rev1() : base(5, 1) {}

    /// <summary>
    /// The only field, again a four-wide Integer holding a MID number.
    /// </summary>
    [ParseInfo(1, 4, ParseInfoAttribute.ContentType.Integer)]
    public int MID { get; set; }

  }

  public class MID0006_ApplicationDataMessageRequest_Rev1 : OpMessage {
    public MID0006_ApplicationDataMessageRequest_Rev1() : base(6, 1) {}

    [ParseInfo(1, 4, ParseInfoAttribute.ContentType.Integer)]
    public int RequestedMID { get; set; }

    [ParseInfo(2, 3, ParseInfoAttribute.ContentType.Integer)]
    public int WantedRevision { get; set; }

    /// <summary>
    /// This is field 3, the field that ExtraData's LengthRef=3 names; renumbering either field
    /// means updating that reference to match.
    /// </summary>
    [ParseInfo(3, 2, ParseInfoAttribute.ContentType.Integer)]
    [System.ComponentModel.Description("Automatically set to length of ExtraData during encode.")]
    public int ExtraDataLength { get; set; }

    /// <summary>
    /// Width 0 is paired with LengthRef, so the extent comes from ExtraDataLength rather than a
    /// fixed width; per the description above, ExtraData "AB" goes out with ExtraDataLength 2, and
    /// an empty ExtraData with 0.
    /// </summary>
    [ParseInfo(4, 0, ParseInfoAttribute.ContentType.String, LengthRef=3)]
    public string ExtraData { get; set; }

  }

  /// <summary>
  /// Same four-field layout as MID 6, where field 3 sizes field 4, with the first field naming the
  /// MID to subscribe to.
  /// </summary>
  public class MID0008_ApplicationDataMessageSubscribe_Rev1 : OpMessage {
    public MID0008_ApplicationDataMessageSubscribe_Rev1() : base(8, 1) {}

    [ParseInfo(1, 4, ParseInfoAttribute.ContentType.Integer)]
    public int SubscriptionMID { get; set; }

    [ParseInfo(2, 3, ParseInfoAttribute.ContentType.Integer)]
    public int WantedRevision { get; set; }

    [ParseInfo(3, 2, ParseInfoAttribute.ContentType.Integer)]
    [System.ComponentModel.Description("Automatically set to length of ExtraData during encode.")]
    public int ExtraDataLength { get; set; }

    /// <summary>
    /// LengthRef=3 points at ExtraDataLength, just as in MID 6; the two properties must keep
    /// positions 3 and 4.
    /// </summary>
    [ParseInfo(4, 0, ParseInfoAttribute.ContentType.String, LengthRef=3)]
    public string ExtraData { get; set; }

  }

  /// <summary>
  /// Same four-field layout as MID 6 and 8, with the second field named ExtraDataRevision instead
  /// of WantedRevision.
  /// </summary>
  public class MID0009_ApplicationDataMessageUnsubscribe_Rev1 : OpMessage {
    public MID0009_ApplicationDataMessageUnsubscribe_Rev1() : base(9, 1) {}

    [ParseInfo(1, 4, ParseInfoAttribute.ContentType.Integer)]
    public int UnsubscriptionMID { get; set; }

    [ParseInfo(2, 3, ParseInfoAttribute.ContentType.Integer)]
    public int ExtraDataRevision { get; set; }

    [ParseInfo(3, 2, ParseInfoAttribute.ContentType.Integer)]
    [System.ComponentModel.Description("Automatically set to length of ExtraData during encode.")]
    public int ExtraDataLength { get; set; }

    /// <summary>
    /// Sized through LengthRef=3 by ExtraDataLength, as in the subscribe and request classes.
    /// </summary>
    [ParseInfo(4, 0, ParseInfoAttribute.ContentType.String, LengthRef=3)]
    public string ExtraData { get; set; }

  }

  public class MID0010_ParameterSetIdRequest_Rev1 : OpMessage {
    public MID0010_ParameterSetIdRequest_Rev1() : base(10, 1) {}
  }

  public class MID0011_ParameterSetIdReply_Rev1 : OpMessage {
    public MID0011_ParameterSetIdReply_Rev1() : base(11, 1) {}

    /// <summary>
    /// PsetCount is field 1, which PsetIdList's RepeatCountRef=1 names, so the count and the list
    /// go together: a PsetCount of 3 pairs with three ids.
    /// </summary>
    [ParseInfo(1, 3, ParseInfoAttribute.ContentType.Integer)]
    public int PsetCount { get; set; }

    /// <summary>
    /// Each id is three wide, so a list of three ids takes nine units of width after the three-wide
    /// count.
    /// </summary>
    [ParseInfo(2, 3, ParseInfoAttribute.ContentType.Integer, RepeatCountRef=1)]
    public int[] PsetIdList { get; set; }

  }

  public class MID0015_ParameterSetSelected_Rev1 : OpMessage {
    public MID0015_ParameterSetSelected_Rev1() : base(15, 1) {}

    [ParseInfo(1, 3, ParseInfoAttribute.ContentType.Integer)]
    public int PsetId { get; set; }

    /// <summary>
    /// A plain String timestamp of width 19, while the ParameterizedString Time fields in other
    /// classes use width 21.
    /// </summary>
    [ParseInfo(2, 19, ParseInfoAttribute.ContentType.String)]
    public string PsetLastChanged { get; set; }

  }

  public class MID0018_SelectParameterSet_Rev1 : OpMessage {
    public MID0018_SelectParameterSet_Rev1() : base(18, 1) {}

    [ParseInfo(1, 3, ParseInfoAttribute.ContentType.Integer)]
    public int ParameterSetId { get; set; }

  }

  public class MID0030_JobIdRequest_Rev1 : OpMessage {
    public MID0030_JobIdRequest_Rev1() : base(30, 1) {}
  }

  /// <summary>
  /// Same empty shape as revision 1; only the revision number passed to the base differs, and MID
  /// 31 has a matching reply class for each revision.
  /// </summary>
  public class MID0030_JobIdRequest_Rev2 : OpMessage {
    public MID0030_JobIdRequest_Rev2() : base(30, 2) {}
  }

  public class MID0031_JobIdReply_Rev1 : OpMessage {
    public MID0031_JobIdReply_Rev1() : base(31, 1) {}

    /// <summary>
    /// In revision 1, JobCount and each JobIdList entry are two wide, and RepeatCountRef=1 ties the
    /// list length to JobCount.
    /// </summary>
    [ParseInfo(1, 2, ParseInfoAttribute.ContentType.Integer)]
    public int JobCount { get; set; }

    [ParseInfo(2, 2, ParseInfoAttribute.ContentType.Integer, RepeatCountRef=1)]
    public int[] JobIdList { get; set; }

  }

  public class MID0031_JobIdReply_Rev2 : OpMessage {
    public MID0031_JobIdReply_Rev2() : base(31, 2) {}

    /// <summary>
    /// Revision 2 widens both JobCount and every JobIdList entry from 2 to 4, so five jobs take 4 +
    /// 5 × 4 = 24 units instead of 2 + 5 × 2 = 12.
    /// </summary>
    [ParseInfo(1, 4, ParseInfoAttribute.ContentType.Integer)]
    public int JobCount { get; set; }

    [ParseInfo(2, 4, ParseInfoAttribute.ContentType.Integer, RepeatCountRef=1)]
    public int[] JobIdList { get; set; }

  }

  public class MID0035_JobInfo_Rev1 : OpMessage {
    public MID0035_JobInfo_Rev1() : base(35, 1) {}

    /// <summary>
    /// JobId is four wide here and six wide in revision 2; the other five fields keep the same
    /// widths and positions in both revisions.
    /// </summary>
    [ParseInfo(1, 4, ParseInfoAttribute.ContentType.ParameterizedInteger)]
    public int JobId { get; set; }

    [ParseInfo(2, 3, ParseInfoAttribute.ContentType.ParameterizedInteger)]
    public int JobStatus { get; set; }

    [ParseInfo(3, 3, ParseInfoAttribute.ContentType.ParameterizedInteger)]
    public int JobBatchMode { get; set; }

    [ParseInfo(4, 6, ParseInfoAttribute.ContentType.ParameterizedInteger)]
    public int JobBatchSize { get; set; }

    [ParseInfo(5, 6, ParseInfoAttribute.ContentType.ParameterizedInteger)]
    public int JobBatchCounter { get; set; }

    /// <summary>
    /// Width 21 as a ParameterizedString, against 19 for the plain String timestamps in MID 15, 81
    /// and 82.
    /// </summary>
    [ParseInfo(6, 21, ParseInfoAttribute.ContentType.ParameterizedString)]
    public string Time { get; set; }

  }

  public class MID0035_JobInfo_Rev2 : OpMessage {
    public MID0035_JobInfo_Rev2() : base(35, 2) {}

    [ParseInfo(1, 6, ParseInfoAttribute.ContentType.ParameterizedInteger)]
    public int JobId { get; set; }

    [ParseInfo(2, 3, ParseInfoAttribute.ContentType.ParameterizedInteger)]
    public int JobStatus { get; set; }

    [ParseInfo(3, 3, ParseInfoAttribute.ContentType.ParameterizedInteger)]
    public int JobBatchMode { get; set; }

    [ParseInfo(4, 6, ParseInfoAttribute.ContentType.ParameterizedInteger)]
    public int JobBatchSize { get; set; }

    [ParseInfo(5, 6, ParseInfoAttribute.ContentType.ParameterizedInteger)]
    public int JobBatchCounter { get; set; }

    [ParseInfo(6, 21, ParseInfoAttribute.ContentType.ParameterizedString)]
    public string Time { get; set; }

  }

  public class MID0038_SelectJob_Rev1 : OpMessage {
    public MID0038_SelectJob_Rev1() : base(38, 1) {}

    /// <summary>
    /// A two-wide JobId, matching the two-wide ids of MID 31 revision 1.
    /// </summary>
    [ParseInfo(1, 2, ParseInfoAttribute.ContentType.Integer)]
    public int JobId { get; set; }

  }

  public class MID0038_SelectJob_Rev2 : OpMessage {
    public MID0038_SelectJob_Rev2() : base(38, 2) {}

    /// <summary>
    /// A four-wide JobId, matching the four-wide ids of MID 31 revision 2.
    /// </summary>
    [ParseInfo(1, 4, ParseInfoAttribute.ContentType.Integer)]
    public int JobId { get; set; }

  }

  /// <summary>
  /// Carries only the MID 40 and revision 5 given to the base constructor; MID 41 has the reply
  /// class at the same revision.
  /// </summary>
  public class MID0040_ToolDataRequest_Rev5 : OpMessage {
    public MID0040_ToolDataRequest_Rev5() : base(40, 5) {}
  }

  public class MID0041_ToolDataReply_Rev5 : OpMessage {
    public MID0041_ToolDataReply_Rev5() : base(41, 5) {}

    /// <summary>
    /// Fields 1 to 16 mix ParameterizedString and ParameterizedInteger content; the integer ones
    /// are declared int, unlike the string-typed numeric fields of MID 2.
    /// </summary>
    [ParseInfo(1, 16, ParseInfoAttribute.ContentType.ParameterizedString)]
    public string ToolSerialNumber { get; set; }

    [ParseInfo(2, 12, ParseInfoAttribute.ContentType.ParameterizedInteger)]
    public int NumberOfTightenings { get; set; }

    [ParseInfo(3, 21, ParseInfoAttribute.ContentType.ParameterizedString)]
    public string LastCalibrationDate { get; set; }

    [ParseInfo(4, 12, ParseInfoAttribute.ContentType.ParameterizedString)]
    public string ControllerSerialNumber { get; set; }

    [ParseInfo(5, 8, ParseInfoAttribute.ContentType.ParameterizedInteger)]
    public int CalibrationValue { get; set; }

    [ParseInfo(6, 21, ParseInfoAttribute.ContentType.ParameterizedString)]
    public string LastServiceDate { get; set; }

    [ParseInfo(7, 12, ParseInfoAttribute.ContentType.ParameterizedInteger)]
    public int TighteningsSinceService { get; set; }

    [ParseInfo(8, 4, ParseInfoAttribute.ContentType.ParameterizedInteger)]
    public int ToolType { get; set; }

    [ParseInfo(9, 4, ParseInfoAttribute.ContentType.ParameterizedInteger)]
    public int MotorSize { get; set; }

    /// <summary>
    /// OpenEndData is declared as a string in spite of its five-wide width, so any numeric meaning
    /// is left to callers.
    /// </summary>
    [ParseInfo(10, 5, ParseInfoAttribute.ContentType.ParameterizedString)]
    public string OpenEndData { get; set; }

    [ParseInfo(11, 21, ParseInfoAttribute.ContentType.ParameterizedString)]
    public string SoftwareVersion { get; set; }

    [ParseInfo(12, 8, ParseInfoAttribute.ContentType.ParameterizedInteger)]
    public int ToolMaxTorque { get; set; }

    [ParseInfo(13, 8, ParseInfoAttribute.ContentType.ParameterizedInteger)]
    public int GearRatio { get; set; }

    [ParseInfo(14, 8, ParseInfoAttribute.ContentType.ParameterizedInteger)]
    public int ToolFullSpeed { get; set; }

    [ParseInfo(15, 4, ParseInfoAttribute.ContentType.ParameterizedInteger)]
    public int PrimaryTool { get; set; }

    [ParseInfo(16, 14, ParseInfoAttribute.ContentType.ParameterizedString)]
    public string ToolModel { get; set; }

  }

  public class MID0067_TighteningResultList_Rev1 : OpMessage {
    public MID0067_TighteningResultList_Rev1() : base(67, 1) {}

    /// <summary>
    /// NumResults is field 1, which TighteningResults names through RepeatCountRef=1, so the count
    /// and the array length go together.
    /// </summary>
    [ParseInfo(1, 3, ParseInfoAttribute.ContentType.Integer)]
    public int NumResults { get; set; }

    /// <summary>
    /// Width 0 with Message content means no fixed element width is given here; each element's
    /// extent is decided by the TighteningResultListData type.
    /// </summary>
    [ParseInfo(2, 0, ParseInfoAttribute.ContentType.Message, RepeatCountRef=1)]
    public TighteningResultListData[] TighteningResults { get; set; }

  }

  /// <summary>
  /// Same four-field shape as MID 8, sending MID 70 at revision 1.
  /// </summary>
  public class MID0070_AlarmSubscribe : OpMessage {
    public MID0070_AlarmSubscribe() : base(70, 1) {}

    [ParseInfo(1, 4, ParseInfoAttribute.ContentType.Integer)]
    public int SubscriptionMID { get; set; }

    [ParseInfo(2, 3, ParseInfoAttribute.ContentType.Integer)]
    public int WantedRevision { get; set; }

    [ParseInfo(3, 2, ParseInfoAttribute.ContentType.Integer)]
    [System.ComponentModel.Description("Automatically set to length of ExtraData during encode.")]
    public int ExtraDataLength { get; set; }

    /// <summary>
    /// Sized by ExtraDataLength through LengthRef=3, as in the other subscribe classes.
    /// </summary>
    [ParseInfo(4, 0, ParseInfoAttribute.ContentType.String, LengthRef=3)]
    public string ExtraData { get; set; }

  }

  public class MID0071_Alarm_Rev2 : OpMessage {
    public MID0071_Alarm_Rev2() : base(71, 2) {}

    /// <summary>
    /// ErrorCode is a seven-wide ParameterizedString, and AlarmText is the widest field at 52.
    /// </summary>
    [ParseInfo(1, 7, ParseInfoAttribute.ContentType.ParameterizedString)]
    public string ErrorCode { get; set; }

    [ParseInfo(2, 3, ParseInfoAttribute.ContentType.ParameterizedInteger)]
    public int ControllerReadyStatus { get; set; }

    [ParseInfo(3, 3, ParseInfoAttribute.ContentType.ParameterizedInteger)]
    public int ToolReadyStatus { get; set; }

    [ParseInfo(4, 21, ParseInfoAttribute.ContentType.ParameterizedString)]
    public string Time { get; set; }

    [ParseInfo(5, 52, ParseInfoAttribute.ContentType.ParameterizedString)]
    public string AlarmText { get; set; }

  }

  public class MID0071_Alarm_Rev3 : OpMessage {
    public MID0071_Alarm_Rev3() : base(71, 3) {}

    [ParseInfo(1, 7, ParseInfoAttribute.ContentType.ParameterizedString)]
    public string ErrorCode { get; set; }

    [ParseInfo(2, 3, ParseInfoAttribute.ContentType.ParameterizedInteger)]
    public int ControllerReadyStatus { get; set; }

    [ParseInfo(3, 3, ParseInfoAttribute.ContentType.ParameterizedInteger)]
    public int ToolReadyStatus { get; set; }

    [ParseInfo(4, 21, ParseInfoAttribute.ContentType.ParameterizedString)]
    public string Time { get; set; }

    /// <summary>
    /// Revision 3 inserts ToolHealth at position 5 and moves AlarmText to position 6; the four
    /// fields before it match revision 2.
    /// </summary>
    [ParseInfo(5, 3, ParseInfoAttribute.ContentType.ParameterizedInteger)]
    public int ToolHealth { get; set; }

    [ParseInfo(6, 52, ParseInfoAttribute.ContentType.ParameterizedString)]
    public string AlarmText { get; set; }

  }

  /// <summary>
  /// Uses the same four-field layout and names as MID 9, with ExtraData sized by field 3.
  /// </summary>
  public class MID0072_AlarmAcknowledge : OpMessage {
    public MID0072_AlarmAcknowledge() : base(72, 1) {}

    [ParseInfo(1, 4, ParseInfoAttribute.ContentType.Integer)]
    public int UnsubscriptionMID { get; set; }

    [ParseInfo(2, 3, ParseInfoAttribute.ContentType.Integer)]
    public int ExtraDataRevision { get; set; }

    [ParseInfo(3, 2, ParseInfoAttribute.ContentType.Integer)]
    [System.ComponentModel.Description("Automatically set to length of ExtraData during encode.")]
    public int ExtraDataLength { get; set; }

    [ParseInfo(4, 0, ParseInfoAttribute.ContentType.String, LengthRef=3)]
    public string ExtraData { get; set; }

  }

  /// <summary>
  /// Same fields as MID 9 and MID 72, with the MID 73 and revision 1 given to the base.
  /// </summary>
  public class MID0073_AlarmUnSubscribe : OpMessage {
    public MID0073_AlarmUnSubscribe() : base(73, 1) {}

    [ParseInfo(1, 4, ParseInfoAttribute.ContentType.Integer)]
    public int UnsubscriptionMID { get; set; }

    [ParseInfo(2, 3, ParseInfoAttribute.ContentType.Integer)]
    public int ExtraDataRevision { get; set; }

    [ParseInfo(3, 2, ParseInfoAttribute.ContentType.Integer)]
    [System.ComponentModel.Description("Automatically set to length of ExtraData during encode.")]
    public int ExtraDataLength { get; set; }

    [ParseInfo(4, 0, ParseInfoAttribute.ContentType.String, LengthRef=3)]
    public string ExtraData { get; set; }

  }

  public class MID0074_AlarmAcknowledgedOnController_Rev1 : OpMessage {
    public MID0074_AlarmAcknowledgedOnController_Rev1() : base(74, 1) {}

    /// <summary>
    /// ErrorCode is a plain four-wide String in revision 1.
    /// </summary>
    [ParseInfo(1, 4, ParseInfoAttribute.ContentType.String)]
    public string ErrorCode { get; set; }

  }

  public class MID0074_AlarmAcknowledgedOnController_Rev2 : OpMessage {
    public MID0074_AlarmAcknowledgedOnController_Rev2() : base(74, 2) {}

    /// <summary>
    /// Revision 2 widens ErrorCode to five, the only difference from revision 1.
    /// </summary>
    [ParseInfo(1, 5, ParseInfoAttribute.ContentType.String)]
    public string ErrorCode { get; set; }

  }

  public class MID0076_AlarmStatus_Rev2 : OpMessage {
    public MID0076_AlarmStatus_Rev2() : base(76, 2) {}

    /// <summary>
    /// Adds AlarmStatus at position 1 ahead of the error code and the ready-status fields, which
    /// carry the same widths as in MID 71.
    /// </summary>
    [ParseInfo(1, 3, ParseInfoAttribute.ContentType.ParameterizedInteger)]
    public int AlarmStatus { get; set; }

    [ParseInfo(2, 7, ParseInfoAttribute.ContentType.ParameterizedString)]
    public string ErrorCode { get; set; }

    [ParseInfo(3, 3, ParseInfoAttribute.ContentType.ParameterizedInteger)]
    public int ControllerReadyStatus { get; set; }

    [ParseInfo(4, 3, ParseInfoAttribute.ContentType.ParameterizedInteger)]
    public int ToolReadyStatus { get; set; }

    [ParseInfo(5, 21, ParseInfoAttribute.ContentType.ParameterizedString)]
    public string Time { get; set; }

  }

  public class MID0078_AcknowledgeAlarm_Rev1 : OpMessage {
    public MID0078_AcknowledgeAlarm_Rev1() : base(78, 1) {}
  }

  public class MID0080_ReadTimeRequest_Rev1 : OpMessage {
    public MID0080_ReadTimeRequest_Rev1() : base(80, 1) {}
  }

  public class MID0081_ReadTimeReply_Rev1 : OpMessage {
    public MID0081_ReadTimeReply_Rev1() : base(81, 1) {}

    /// <summary>
    /// A plain String time of width 19, the same layout MID 82 uses in the other direction.
    /// </summary>
    [ParseInfo(1, 19, ParseInfoAttribute.ContentType.String)]
    public string Time { get; set; }

  }

  public class MID0082_SetTime_Rev1 : OpMessage {
    public MID0082_SetTime_Rev1() : base(82, 1) {}

    /// <summary>
    /// Same width-19 String as the read reply in MID 81.
    /// </summary>
    [ParseInfo(1, 19, ParseInfoAttribute.ContentType.String)]
    public string Time { get; set; }

  }

  public class MID0150_IdentifierDownloadRequest_Rev1 : OpMessage {
    public MID0150_IdentifierDownloadRequest_Rev1() : base(150, 1) {}

    /// <summary>
    /// Width 0 with no LengthRef, unlike the ExtraData fields, so none of these attributes gives
    /// this field a length.
    /// </summary>
    [ParseInfo(1, 0, ParseInfoAttribute.ContentType.String)]
    public string IdentifierData { get; set; }

  }

  public class MID0157_ResetAllIdentifiers_Rev1 : OpMessage {
    public MID0157_ResetAllIdentifiers_Rev1() : base(157, 1) {}
  }

  public class MID0200_SetExternallyMonitoredRelays_Rev1 : OpMessage {
    public MID0200_SetExternallyMonitoredRelays_Rev1() : base(200, 1) {}

    /// <summary>
    /// Each relay status is one wide, so only single-digit codes fit, and relays 1 to 10 take
    /// positions 1 to 10 in order.
    /// </summary>
    [System.ComponentModel.Description("0 = Reset, 1 = Set, 3 = Keep status")]
    [ParseInfo(1, 1, ParseInfoAttribute.ContentType.Integer)]
    public int StatusRelay01 { get; set; }

    [System.ComponentModel.Description("0 = Reset, 1 = Set, 3 = Keep status")]
    [ParseInfo(2, 1, ParseInfoAttribute.ContentType.Integer)]
    public int StatusRelay02 { get; set; }

    [System.ComponentModel.Description("0 = Reset, 1 = Set, 3 = Keep status")]
    [ParseInfo(3, 1, ParseInfoAttribute.ContentType.Integer)]
    public int StatusRelay03 { get; set; }

    [System.ComponentModel.Description("0 = Reset, 1 = Set, 3 = Keep status")]
    [ParseInfo(4, 1, ParseInfoAttribute.ContentType.Integer)]
    public int StatusRelay04 { get; set; }

    [System.ComponentModel.Description("0 = Reset, 1 = Set, 3 = Keep status")]
    [ParseInfo(5, 1, ParseInfoAttribute.ContentType.Integer)]
    public int StatusRelay05 { get; set; }

    [System.ComponentModel.Description("0 = Reset, 1 = Set, 3 = Keep status")]
    [ParseInfo(6, 1, ParseInfoAttribute.ContentType.Integer)]
    public int StatusRelay06 { get; set; }

    [System.ComponentModel.Description("0 = Reset, 1 = Set, 3 = Keep status")]
    [ParseInfo(7, 1, ParseInfoAttribute.ContentType.Integer)]
    public int StatusRelay07 { get; set; }

    [System.ComponentModel.Description("0 = Reset, 1 = Set, 3 = Keep status")]
    [ParseInfo(8, 1, ParseInfoAttribute.ContentType.Integer)]
    public int StatusRelay08 { get; set; }

    [System.ComponentModel.Description("0 = Reset, 1 = Set, 3 = Keep status")]
    [ParseInfo(9, 1, ParseInfoAttribute.ContentType.Integer)]
    public int StatusRelay09 { get; set; }

    [System.ComponentModel.Description("0 = Reset, 1 = Set, 3 = Keep status")]
    [ParseInfo(10, 1, ParseInfoAttribute.ContentType.Integer)]
    public int StatusRelay10 { get; set; }

  }

  public class MID0211_StatusExternallyMonitoredInputs_Rev1 : OpMessage {
    public MID0211_StatusExternallyMonitoredInputs_Rev1() : base(211, 1) {}

    /// <summary>
    /// Eight one-wide Integer input statuses at positions 1 to 8, one for each numbered input.
    /// </summary>
    [ParseInfo(1, 1, ParseInfoAttribute.ContentType.Integer)]
    public int StatusInput1 { get; set; }

    [ParseInfo(2, 1, ParseInfoAttribute.ContentType.Integer)]
    public int StatusInput2 { get; set; }

    [ParseInfo(3, 1, ParseInfoAttribute.ContentType.Integer)]
    public int StatusInput3 { get; set; }

    [ParseInfo(4, 1, ParseInfoAttribute.ContentType.Integer)]
    public int StatusInput4 { get; set; }

    [ParseInfo(5, 1, ParseInfoAttribute.ContentType.Integer)]
    public int StatusInput5 { get; set; }

    [ParseInfo(6, 1, ParseInfoAttribute.ContentType.Integer)]
    public int StatusInput6 { get; set; }

    [ParseInfo(7, 1, ParseInfoAttribute.ContentType.Integer)]
    public int StatusInput7 { get; set; }

    [ParseInfo(8, 1, ParseInfoAttribute.ContentType.Integer)]
    public int StatusInput8 { get; set; }

  }

  public class MID0215_IOStateReply_Rev2 : OpMessage {
    public MID0215_IOStateReply_Rev2() : base(215, 2) {}

    /// <summary>
    /// Two ParameterizedInteger fields, both four wide, declared int.
    /// </summary>
    [ParseInfo(1, 4, ParseInfoAttribute.ContentType.ParameterizedInteger)]
    public int IODeviceID { get; set; }

    [ParseInfo(2, 4, ParseInfoAttribute.ContentType.ParameterizedInteger)]
    public int NumRelays { get; set; }

  }

  public class MID0221_DigitalInputFunction_Rev1 : OpMessage {
    public MID0221_DigitalInputFunction_Rev1() : base(221, 1) {}

    /// <summary>
    /// A five-wide ParameterizedInteger here, while MID 224 and 225 carry the same function as a
    /// three-wide plain Integer; the difference of two matches the 21-to-19 gap between
    /// parameterized and plain timestamps.
    /// </summary>
    [ParseInfo(1, 5, ParseInfoAttribute.ContentType.ParameterizedInteger)]
    public int DigitalInputFunction { get; set; }

    [ParseInfo(2, 3, ParseInfoAttribute.ContentType.ParameterizedInteger)]
    public int DigitalInputFunctionStatus { get; set; }

  }

  public class MID0224_SetDigitalInputFunction_Rev1 : OpMessage {
    public MID0224_SetDigitalInputFunction_Rev1() : base(224, 1) {}

    /// <summary>
    /// A three-wide Integer, the same layout MID 225 uses.
    /// </summary>
    [ParseInfo(1, 3, ParseInfoAttribute.ContentType.Integer)]
    public int DigitalInputFunction { get; set; }

  }

  public class MID0225_ResetDigitalInputFunction_Rev1 : OpMessage {
    public MID0225_ResetDigitalInputFunction_Rev1() : base(225, 1) {}

    /// <summary>
    /// Same single three-wide field as MID 224, sent under MID 225.
    /// </summary>
    [ParseInfo(1, 3, ParseInfoAttribute.ContentType.Integer)]
    public int DigitalInputFunction { get; set; }

  }

  public class MID0900_TraceCurveData_Rev1 : OpMessage {
    public MID0900_TraceCurveData_Rev1() : base(900, 1) {}

    /// <summary>
    /// ResultDataId is ten wide, the widest Integer in this document.
    /// </summary>
    [ParseInfo(1, 10, ParseInfoAttribute.ContentType.Integer)]
    public int ResultDataId { get; set; }

    [ParseInfo(2, 19, ParseInfoAttribute.ContentType.String)]
    public string TimeStamp { get; set; }

    /// <summary>
    /// One of four count fields, at positions 3, 8, 10 and 12, and each names the array right after
    /// it; the RepeatCountRef values depend on these numbers, so inserting a field means
    /// renumbering those references too.
    /// </summary>
    [ParseInfo(3, 3, ParseInfoAttribute.ContentType.Integer)]
    public int DataFieldCount { get; set; }

    /// <summary>
    /// RepeatCountRef=3 sizes this array from DataFieldCount; width 0 with Message content leaves
    /// each element's extent to VariableData.
    /// </summary>
    [ParseInfo(4, 0, ParseInfoAttribute.ContentType.Message, RepeatCountRef=3)]
    public VariableData[] DataFields { get; set; }

    [ParseInfo(5, 2, ParseInfoAttribute.ContentType.Integer)]
    public int TraceType { get; set; }

    [ParseInfo(6, 2, ParseInfoAttribute.ContentType.Integer)]
    public int TransducerId { get; set; }

    [ParseInfo(7, 3, ParseInfoAttribute.ContentType.Integer)]
    public int Unit { get; set; }

    [ParseInfo(8, 3, ParseInfoAttribute.ContentType.Integer)]
    public int ParameterFieldCount { get; set; }

    /// <summary>
    /// Sized from ParameterFieldCount at position 8, using the same element type as DataFields.
    /// </summary>
    [ParseInfo(9, 0, ParseInfoAttribute.ContentType.Message, RepeatCountRef=8)]
    public VariableData[] ParameterFields { get; set; }

    [ParseInfo(10, 3, ParseInfoAttribute.ContentType.Integer)]
    public int ResolutionFieldCount { get; set; }

    /// <summary>
    /// Sized from ResolutionFieldCount at position 10; its elements are ResolutionData, not
    /// VariableData.
    /// </summary>
    [ParseInfo(11, 0, ParseInfoAttribute.ContentType.Message, RepeatCountRef=10)]
    public ResolutionData[] ResolutionFields { get; set; }

    [ParseInfo(12, 5, ParseInfoAttribute.ContentType.Integer)]
    public int SampleCount { get; set; }

    /// <summary>
    /// Binary content with width 2 per entry matches a two-byte short, and RepeatCountRef=12 sizes
    /// the array from SampleCount: 500 samples span 500 × 2 = 1000 units.
    /// </summary>
    [ParseInfo(13, 2, ParseInfoAttribute.ContentType.Binary, RepeatCountRef=12)]
    public short[] Samples { get; set; }
  }
}
