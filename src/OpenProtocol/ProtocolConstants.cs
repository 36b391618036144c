/*
 * Two protocol-level enumerations: a controller flavour selector and a table of message IDs. Each
 * MessageId member's integer value equals the number in its name, so a MID read from a message
 * header can be cast straight to the enum and compared, as the acknowledge check does. The values
 * are sparse, following the protocol's numbering rather than a contiguous range.
 */
namespace OpenProtocol
{
    public enum OpenProtocolType
    {
        /// <summary>
        /// Generic is the first member, so it is the default value of an uninitialised
        /// OpenProtocolType field.
        /// </summary>
        Generic,
        MicroTorque
    }

    /// <summary>
    /// An int that matches no member still casts to MessageId without error; it simply matches no
    /// named case in a switch.
    /// </summary>
    public enum MessageId : int
    {
        /// <summary>
        /// Names carry the zero-padded four-digit MID, matching the "{0:D4}" formatting used when
        /// MIDs are shown.
        /// </summary>
        MID0001_ApplicationCommunicationStart = 1,
        MID0002_ApplicationCommunicationStartAck = 2,
        MID0003_ApplicationCommunicationStop = 3,
        MID0004_ApplicationNegativeAcknowledge = 4,
        MID0005_ApplicationPositiveAcknowledge = 5,
        MID0006_ApplicationDataMessageRequest = 6,
        MID0008_ApplicationDataMessageSubscribe = 8,
        MID0009_ApplicationDataMessageUnsubscribe = 9,
        MID0010_ParameterSetIdRequest = 10,
        MID0011_ParameterSetIdReply = 11,
        MID0015_ParameterSetSelected = 15,
        MID0018_SelectParameterSet = 18,
        MID0030_JobIdRequest = 30,
        MID0031_JobIdReply = 31,
        MID0035_JobInfo = 35,
        MID0038_SelectJob = 38,
        MID0040_ToolDataRequest = 40,
        MID0041_ToolDataReply = 41,
        MID0067_UploadTighteningResultList = 67,
        MID0070_AlarmSubscribe = 70,
        MID0071_Alarm = 71,
        MID0072_AlarmAcknowledge = 72,
        MID0073_AlarmUnSubscribe = 73,
        MID0074_AlarmAcknowledgedOnController = 74,
        MID0076_AlarmStatus = 76,
        MID0078_AcknowledgeAlarm = 78,
        MID0080_ReadTimeRequest = 80,
        MID0081_ReadTimeReply = 81,
        MID0082_SetTime = 82,
        MID0150_IdentifierDownloadRequest = 150,
        MID0157_ResetAllIdentifiers = 157,
        MID0200_SetExternallyMonitoredRelays = 200,
        MID0211_ExternallyMonitoredInputs = 211,
        MID0215_IOStateReply = 215,
        MID0217_RelayFunction = 217,
        MID0221_DigitalInputFunction = 221,
        MID0224_SetDigitalInputFunction = 224,
        MID0225_ResetDigitalInputFunction = 225,
        MID0900_TraceCurveData = 900,
        MID0901_TracePlotParameters = 901,
        MID1201_OperationResultOverallData = 1201,
        MID1202_OperationResultObjectData = 1202,
        MID1601_DynamicResultData = 1601,
        MID2201_MeasuringResultOverallData = 2201,
        MID2202_MeasuringResultObjectData = 2202,
        MID2500_TighteningProgramDownload = 2500,
        MID2501_TighteningProgramUpload = 2501,
        MID9999_KeepAlive = 9999
    }
}
