namespace BillCommon.AeonixService
{
    using System.Xml.Serialization;
    using System;
    using System.ServiceModel;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.ecma-international.org/standards/ecma-348/csta-wsdl/ed5", ConfigurationName="AeonixService.CSTA3_AllServices")]
    public interface CSTA3_AllServices
    {
    
    [System.ServiceModel.OperationContractAttribute(Action="urn:deflectCall", ReplyAction="http://www.ecma-international.org/standards/ecma-348/csta-wsdl/ed5/CSTA3_AllSe" +
        "rvices/Deflect-CallResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(UniversalFailure), Action="http://www.ecma-international.org/standards/ecma-348/csta-wsdl/ed5/CSTA3_AllServices/D" +
        "eflect-Call/Fault/NegResponse", Name="CSTAErrorCode", Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
    DeflectCallResponse1 DeflectCall(DeflectCallRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="urn:clearConnection", ReplyAction="http://www.ecma-international.org/standards/ecma-348/csta-wsdl/ed5/CSTA3_AllSe" +
        "rvices/Clear-ConnectionResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(UniversalFailure), Action="http://www.ecma-international.org/standards/ecma-348/csta-wsdl/ed5/CSTA3_AllServices/C" +
        "lear-Connection/Fault/NegResponse", Name="CSTAErrorCode", Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
    ClearConnectionResponse1 ClearConnection(ClearConnectionRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="urn:sendMessage", ReplyAction="http://www.ecma-international.org/standards/ecma-348/csta-wsdl/ed5/CSTA3_AllSe" +
        "rvices/Send-MessageResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(UniversalFailure), Action="http://www.ecma-international.org/standards/ecma-348/csta-wsdl/ed5/CSTA3_AllServices/S" +
        "end-Message/Fault/NegResponse", Name="CSTAErrorCode", Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
    SendMessageResponse1 SendMessage(SendMessageRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="urn:escape", ReplyAction="http://www.ecma-international.org/standards/ecma-348/csta-wsdl/ed5/CSTA3_AllSe" +
        "rvices/EscapeResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(UniversalFailure), Action="http://www.ecma-international.org/standards/ecma-348/csta-wsdl/ed5/CSTA3_AllServices/E" +
        "scape/Fault/NegResponse", Name="CSTAErrorCode", Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
    EscapeResponse Escape(EscapeRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="urn:getEvents", ReplyAction="http://www.ecma-international.org/standards/ecma-348/csta-wsdl/ed5/CSTA3_AllSe" +
        "rvices/Get-EventsResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(UniversalFailure), Action="http://www.ecma-international.org/standards/ecma-348/csta-wsdl/ed5/CSTA3_AllServices/G" +
        "et-Events/Fault/NegResponse", Name="CSTAErrorCode", Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
    GetEventsResponse1 GetEvents(GetEventsRequest1 request);
    
    [System.ServiceModel.OperationContractAttribute(Action="urn:monitorStart", ReplyAction="http://www.ecma-international.org/standards/ecma-348/csta-wsdl/ed5/CSTA3_AllSe" +
        "rvices/Monitor-StartResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(UniversalFailure), Action="http://www.ecma-international.org/standards/ecma-348/csta-wsdl/ed5/CSTA3_AllServices/M" +
        "onitor-Start/Fault/NegResponse", Name="CSTAErrorCode", Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
    MonitorStartResponse1 MonitorStart(MonitorStartRequest1 request);
    
    [System.ServiceModel.OperationContractAttribute(Action="urn:monitorStop", ReplyAction="http://www.ecma-international.org/standards/ecma-348/csta-wsdl/ed5/CSTA3_AllS" +
        "ervices/Monitor-StopResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(UniversalFailure), Action="http://www.ecma-international.org/standards/ecma-348/csta-wsdl/ed5/CSTA3_AllServices/Mo" +
        "nitor-Stop/Fault/NegResponse", Name="CSTAErrorCode", Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
    MonitorStopResponse1 MonitorStop(MonitorStopRequest1 request);
    
    [System.ServiceModel.OperationContractAttribute(Action="urn:holdCall", ReplyAction="http://www.ecma-international.org/standards/ecma-348/csta-wsdl/ed5/CSTA3_AllSe" +
        "rvices/Hold-CallResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(UniversalFailure), Action="http://www.ecma-international.org/standards/ecma-348/csta-wsdl/ed5/CSTA3_AllServices/H" +
        "old-Call/Fault/NegResponse", Name="CSTAErrorCode", Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
    HoldCallResponse1 HoldCall(HoldCallRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="urn:makeCall", ReplyAction="http://www.ecma-international.org/standards/ecma-348/csta-wsdl/ed5/CSTA3_AllSe" +
        "rvices/Make-CallResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(UniversalFailure), Action="http://www.ecma-international.org/standards/ecma-348/csta-wsdl/ed5/CSTA3_AllServices/M" +
        "ake-Call/Fault/NegResponse", Name="CSTAErrorCode", Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
    MakeCallResponse1 MakeCall(MakeCallRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="urn:getAutoAnswer", ReplyAction="http://www.ecma-international.org/standards/ecma-348/csta-wsdl/ed5/CSTA3_AllSe" +
        "rvices/Get-AutoAnswerResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(UniversalFailure), Action="http://www.ecma-international.org/standards/ecma-348/csta-wsdl/ed5/CSTA3_AllServices/G" +
        "et-AutoAnswer/Fault/NegResponse", Name="CSTAErrorCode", Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
    GetAutoAnswerResponse1 GetAutoAnswer(GetAutoAnswerRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="urn:setAutoAnswer", ReplyAction="http://www.ecma-international.org/standards/ecma-348/csta-wsdl/ed5/CSTA3_AllS" +
        "ervices/Set-AutoAnswerResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(UniversalFailure), Action="http://www.ecma-international.org/standards/ecma-348/csta-wsdl/ed5/CSTA3_AllServices/S" +
        "et-AutoAnswer/Fault/NegResponse", Name="CSTAErrorCode", Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
    SetAutoAnswerResponse1 SetAutoAnswer(SetAutoAnswerRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="urn:answerCall", ReplyAction="http://www.ecma-international.org/standards/ecma-348/csta-wsdl/ed5/CSTA3_AllSe" +
        "rvices/Answer-CallResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(UniversalFailure), Action="http://www.ecma-international.org/standards/ecma-348/csta-wsdl/ed5/CSTA3_AllServices/A" +
        "nswer-Call/Fault/NegResponse", Name="CSTAErrorCode", Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
    AnswerCallResponse1 AnswerCall(AnswerCallRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="urn:getDoNotDisturb", ReplyAction="http://www.ecma-international.org/standards/ecma-348/csta-wsdl/ed5/CSTA3_AllSe" +
        "rvices/Get-DoNotDisturbResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(UniversalFailure), Action="http://www.ecma-international.org/standards/ecma-348/csta-wsdl/ed5/CSTA3_AllServices/G" +
        "et-DoNotDisturb/Fault/NegResponse", Name="CSTAErrorCode", Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
    GetDoNotDisturbResponse1 GetDoNotDisturb(GetDoNotDisturbRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="urn:getMessageWaitingIndicator", ReplyAction="http://www.ecma-international.org/standards/ecma-348/csta-wsdl/ed5/CSTA3_AllSe" +
        "rvices/Get-Message-Waiting-IndicatorResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(UniversalFailure), Action="http://www.ecma-international.org/standards/ecma-348/csta-wsdl/ed5/CSTA3_AllServices/G" +
        "et-Message-Waiting-Indicator/Fault/NegResponse", Name="CSTAErrorCode", Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
    GetMessageWaitingIndicatorResponse1 GetMessageWaitingIndicator(GetMessageWaitingIndicatorRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="urn:startRecording", ReplyAction="http://www.ecma-international.org/standards/ecma-348/csta-wsdl/ed5/CSTA3_AllSe" +
        "rvices/Start-RecordingResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(UniversalFailure), Action="http://www.ecma-international.org/standards/ecma-348/csta-wsdl/ed5/CSTA3_AllServices/S" +
        "tart-Recording/Fault/NegResponse", Name="CSTAErrorCode", Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
    StartRecordingResponse1 StartRecording(StartRecordingRequest1 request);
    
    [System.ServiceModel.OperationContractAttribute(Action="urn:setMessageWaitingIndicator", ReplyAction="http://www.ecma-international.org/standards/ecma-348/csta-wsdl/ed5/CSTA3_AllSe" +
        "rvices/Set-Message-Waiting-IndicatorResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(UniversalFailure), Action="http://www.ecma-international.org/standards/ecma-348/csta-wsdl/ed5/CSTA3_AllServices/S" +
        "et-Message-Waiting-Indicator/Fault/NegResponse", Name="CSTAErrorCode", Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
    SetMessageWaitingIndicatorResponse1 SetMessageWaitingIndicator(SetMessageWaitingIndicatorRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="urn:setDoNotDisturb", ReplyAction="http://www.ecma-international.org/standards/ecma-348/csta-wsdl/ed5/CSTA3_AllS" +
        "ervices/Set-DoNotDisturbResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(UniversalFailure), Action="http://www.ecma-international.org/standards/ecma-348/csta-wsdl/ed5/CSTA3_AllServices/S" +
        "et-DoNotDisturb/Fault/NegResponse", Name="CSTAErrorCode", Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
    SetDoNotDisturbResponse1 SetDoNotDisturb(SetDoNotDisturbRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="urn:setForwarding", ReplyAction="http://www.ecma-international.org/standards/ecma-348/csta-wsdl/ed5/CSTA3_AllSe" +
        "rvices/Set-ForwardingResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(UniversalFailure), Action="http://www.ecma-international.org/standards/ecma-348/csta-wsdl/ed5/CSTA3_AllServices/S" +
        "et-Forwarding/Fault/NegResponse", Name="CSTAErrorCode", Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
    SetForwardingResponse1 SetForwarding(SetForwardingRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="urn:getForwarding", ReplyAction="http://www.ecma-international.org/standards/ecma-348/csta-wsdl/ed5/CSTA3_AllSe" +
        "rvices/Get-ForwardingResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(UniversalFailure), Action="http://www.ecma-international.org/standards/ecma-348/csta-wsdl/ed5/CSTA3_AllServices/G" +
        "et-Forwarding/Fault/NegResponse", Name="CSTAErrorCode", Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
    GetForwardingResponse1 GetForwarding(GetForwardingRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="urn:snapshotCall", ReplyAction="http://www.ecma-international.org/standards/ecma-348/csta-wsdl/ed5/CSTA3_AllSe" +
        "rvices/Snapshot-CallResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(UniversalFailure), Action="http://www.ecma-international.org/standards/ecma-348/csta-wsdl/ed5/CSTA3_AllServices/S" +
        "napshot-Call/Fault/NegResponse", Name="CSTAErrorCode", Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
    SnapshotCallResponse1 SnapshotCall(SnapshotCallRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="urn:systemStatus", ReplyAction="http://www.ecma-international.org/standards/ecma-348/csta-wsdl/ed5/CSTA3_AllS" +
        "ervices/System-StatusResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(UniversalFailure), Action="http://www.ecma-international.org/standards/ecma-348/csta-wsdl/ed5/CSTA3_AllServices/S" +
        "ystem-Status/Fault/NegResponse", Name="CSTAErrorCode", Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
    SystemStatusResponse1 SystemStatus(SystemStatusRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="urn:snapshotDevice", ReplyAction="http://www.ecma-international.org/standards/ecma-348/csta-wsdl/ed5/CSTA3_AllSe" +
        "rvices/Snapshot-DeviceResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(UniversalFailure), Action="http://www.ecma-international.org/standards/ecma-348/csta-wsdl/ed5/CSTA3_AllServices/S" +
        "napshot-Device/Fault/NegResponse", Name="CSTAErrorCode", Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
    SnapshotDeviceResponse1 SnapshotDevice(SnapshotDeviceRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="urn:conferenceCall", ReplyAction="http://www.ecma-international.org/standards/ecma-348/csta-wsdl/ed5/CSTA3_AllS" +
        "ervices/Conference-CallResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(UniversalFailure), Action="http://www.ecma-international.org/standards/ecma-348/csta-wsdl/ed5/CSTA3_AllServices/C" +
        "onference-Call/Fault/NegResponse", Name="CSTAErrorCode", Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
    ConferenceCallResponse1 ConferenceCall(ConferenceCallRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="urn:stopRecording", ReplyAction="http://www.ecma-international.org/standards/ecma-348/csta-wsdl/ed5/CSTA3_AllS" +
        "ervices/Stop-RecordingResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(UniversalFailure), Action="http://www.ecma-international.org/standards/ecma-348/csta-wsdl/ed5/CSTA3_AllServices/S" +
        "top-Recording/Fault/NegResponse", Name="CSTAErrorCode", Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
    StopRecordingResponse StopRecording(StopRecordingRequest1 request);
    
    [System.ServiceModel.OperationContractAttribute(Action="urn:transferCall", ReplyAction="http://www.ecma-international.org/standards/ecma-348/csta-wsdl/ed5/CSTA3_AllS" +
        "ervices/Transfer-CallResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(UniversalFailure), Action="http://www.ecma-international.org/standards/ecma-348/csta-wsdl/ed5/CSTA3_AllServices/T" +
        "ransfer-Call/Fault/NegResponse", Name="CSTAErrorCode", Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
    TransferCallResponse1 TransferCall(TransferCallRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="urn:retrieveCall", ReplyAction="http://www.ecma-international.org/standards/ecma-348/csta-wsdl/ed5/CSTA3_AllS" +
        "ervices/Retrieve-CallResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(UniversalFailure), Action="http://www.ecma-international.org/standards/ecma-348/csta-wsdl/ed5/CSTA3_AllServices/R" +
        "etrieve-Call/Fault/NegResponse", Name="CSTAErrorCode", Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
    RetrieveCallResponse1 RetrieveCall(RetrieveCallRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="urn:getMicrophoneMute", ReplyAction="http://www.ecma-international.org/standards/ecma-348/csta-wsdl/ed5/CSTA3_AllSe" +
        "rvices/Get-Microphone-MuteResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(UniversalFailure), Action="http://www.ecma-international.org/standards/ecma-348/csta-wsdl/ed5/CSTA3_AllServices/G" +
        "et-Microphone-Mute/Fault/NegResponse", Name="CSTAErrorCode", Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
    GetMicrophoneMuteResponse1 GetMicrophoneMute(GetMicrophoneMuteRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="urn:singleStepTransferCall", ReplyAction="http://www.ecma-international.org/standards/ecma-348/csta-wsdl/ed5/CSTA3_AllSe" +
        "rvices/Single-Step-Transfer-CallResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(UniversalFailure), Action="http://www.ecma-international.org/standards/ecma-348/csta-wsdl/ed5/CSTA3_AllServices/S" +
        "ingle-Step-Transfer-Call/Fault/NegResponse", Name="CSTAErrorCode", Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
    SingleStepTransferCallResponse1 SingleStepTransferCall(SingleStepTransferCallRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="urn:clearCall", ReplyAction="http://www.ecma-international.org/standards/ecma-348/csta-wsdl/ed5/CSTA3_AllS" +
        "ervices/Clear-CallResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(UniversalFailure), Action="http://www.ecma-international.org/standards/ecma-348/csta-wsdl/ed5/CSTA3_AllServices/C" +
        "lear-Call/Fault/NegResponse", Name="CSTAErrorCode", Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
    ClearCallResponse1 ClearCall(ClearCallRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="urn:consultationCall", ReplyAction="http://www.ecma-international.org/standards/ecma-348/csta-wsdl/ed5/CSTA3_AllS" +
        "ervices/Consultation-CallResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(UniversalFailure), Action="http://www.ecma-international.org/standards/ecma-348/csta-wsdl/ed5/CSTA3_AllServices/C" +
        "onsultation-Call/Fault/NegResponse", Name="CSTAErrorCode", Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
    ConsultationCallResponse1 ConsultationCall(ConsultationCallRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="urn:alternateCall", ReplyAction="http://www.ecma-international.org/standards/ecma-348/csta-wsdl/ed5/CSTA3_AllS" +
        "ervices/Alternate-CallResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(UniversalFailure), Action="http://www.ecma-international.org/standards/ecma-348/csta-wsdl/ed5/CSTA3_AllServices/A" +
        "lternate-Call/Fault/NegResponse", Name="CSTAErrorCode", Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
    AlternateCallResponse1 AlternateCall(AlternateCallRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="urn:reconnectCall", ReplyAction="http://www.ecma-international.org/standards/ecma-348/csta-wsdl/ed5/CSTA3_AllS" +
        "ervices/Reconnect-CallResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(UniversalFailure), Action="http://www.ecma-international.org/standards/ecma-348/csta-wsdl/ed5/CSTA3_AllServices/R" +
        "econnect-Call/Fault/NegResponse", Name="CSTAErrorCode", Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
    ReconnectCallResponse1 ReconnectCall(ReconnectCallRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="urn:setMicrophoneMute", ReplyAction="http://www.ecma-international.org/standards/ecma-348/csta-wsdl/ed5/CSTA3_AllS" +
        "ervices/Set-Microphone-MuteResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(UniversalFailure), Action="http://www.ecma-international.org/standards/ecma-348/csta-wsdl/ed5/CSTA3_AllServices/S" +
        "et-Microphone-Mute/Fault/NegResponse", Name="CSTAErrorCode", Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
    SetMicrophoneMuteResponse1 SetMicrophoneMute(SetMicrophoneMuteRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="urn:getAgentState", ReplyAction="http://www.ecma-international.org/standards/ecma-348/csta-wsdl/ed5/CSTA3_AllSe" +
        "rvices/Get-Agent-StateResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(UniversalFailure), Action="http://www.ecma-international.org/standards/ecma-348/csta-wsdl/ed5/CSTA3_AllServices/G" +
        "et-Agent-State/Fault/NegResponse", Name="CSTAErrorCode", Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
    GetAgentStateResponse1 GetAgentState(GetAgentStateRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="urn:intrudeCall", ReplyAction="http://www.ecma-international.org/standards/ecma-348/csta-wsdl/ed5/CSTA3_AllS" +
        "ervices/Intrude-CallResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(UniversalFailure), Action="http://www.ecma-international.org/standards/ecma-348/csta-wsdl/ed5/CSTA3_AllServices/I" +
        "ntrude-Call/Fault/NegResponse", Name="CSTAErrorCode", Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
    IntrudeCallResponse1 IntrudeCall(IntrudeCallRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="urn:generateDigits", ReplyAction="http://www.ecma-international.org/standards/ecma-348/csta-wsdl/ed5/CSTA3_AllS" +
        "ervices/Generate-DigitsResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(UniversalFailure), Action="http://www.ecma-international.org/standards/ecma-348/csta-wsdl/ed5/CSTA3_AllServices/G" +
        "enerate-Digits/Fault/NegResponse", Name="CSTAErrorCode", Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
    GenerateDigitsResponse1 GenerateDigits(GenerateDigitsRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="urn:joinCall", ReplyAction="http://www.ecma-international.org/standards/ecma-348/csta-wsdl/ed5/CSTA3_AllS" +
        "ervices/Join-CallResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(UniversalFailure), Action="http://www.ecma-international.org/standards/ecma-348/csta-wsdl/ed5/CSTA3_AllServices/J" +
        "oin-Call/Fault/NegResponse", Name="CSTAErrorCode", Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
    JoinCallResponse1 JoinCall(JoinCallRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="urn:getSwitchingFunctionDevices", ReplyAction="http://www.ecma-international.org/standards/ecma-348/csta-wsdl/ed5/CSTA3_AllSe" +
        "rvices/Get-Switching-Function-DevicesResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(UniversalFailure), Action="http://www.ecma-international.org/standards/ecma-348/csta-wsdl/ed5/CSTA3_AllServices/G" +
        "et-Switching-Function-Devices/Fault/NegResponse", Name="CSTAErrorCode", Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
    GetSwitchingFunctionDevicesResponse1 GetSwitchingFunctionDevices(GetSwitchingFunctionDevicesRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="urn:setAgentState", ReplyAction="http://www.ecma-international.org/standards/ecma-348/csta-wsdl/ed5/CSTA3_AllS" +
        "ervices/Set-Agent-StateResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(UniversalFailure), Action="http://www.ecma-international.org/standards/ecma-348/csta-wsdl/ed5/CSTA3_AllServices/S" +
        "et-Agent-State/Fault/NegResponse", Name="CSTAErrorCode", Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
    SetAgentStateResponse1 SetAgentState(SetAgentStateRequest1 request);
    
    [System.ServiceModel.OperationContractAttribute(Action="urn:singleStepConferenceCall", ReplyAction="http://www.ecma-international.org/standards/ecma-348/csta-wsdl/ed5/CSTA3_AllSe" +
        "rvices/Single-Step-Conference-CallResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(UniversalFailure), Action="http://www.ecma-international.org/standards/ecma-348/csta-wsdl/ed5/CSTA3_AllServices/S" +
        "ingle-Step-Conference-Call/Fault/NegResponse", Name="CSTAErrorCode", Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
    SingleStepConferenceCallResponse1 SingleStepConferenceCall(SingleStepConferenceCallRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="urn:dialDigitsCall", ReplyAction="http://www.ecma-international.org/standards/ecma-348/csta-wsdl/ed5/CSTA3_AllSe" +
        "rvices/Dial-Digits-CallResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(UniversalFailure), Action="http://www.ecma-international.org/standards/ecma-348/csta-wsdl/ed5/CSTA3_AllServices/D" +
        "ial-Digits-Call/Fault/NegResponse", Name="CSTAErrorCode", Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
    DialDigitsCallResponse DialDigitsCall(DialDigitsCallRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="urn:callBackCallRelated", ReplyAction="http://www.ecma-international.org/standards/ecma-348/csta-wsdl/ed5/CSTA3_AllSe" +
        "rvices/Call-Back-Call-RelatedResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(UniversalFailure), Action="http://www.ecma-international.org/standards/ecma-348/csta-wsdl/ed5/CSTA3_AllServices/C" +
        "all-Back-Call-Related/Fault/NegResponse", Name="CSTAErrorCode", Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
    CallBackCallRelatedResponse CallBackCallRelated(CallBackCallRelatedRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="urn:requestSystemStatus", ReplyAction="http://www.ecma-international.org/standards/ecma-348/csta-wsdl/ed5/CSTA3_AllSe" +
        "rvices/Request-System-StatusResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(UniversalFailure), Action="http://www.ecma-international.org/standards/ecma-348/csta-wsdl/ed5/CSTA3_AllServices/R" +
        "equest-System-Status/Fault/NegResponse", Name="CSTAErrorCode", Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
    RequestSystemStatusResponse1 RequestSystemStatus(RequestSystemStatusRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="urn:cancelCallBack", ReplyAction="http://www.ecma-international.org/standards/ecma-348/csta-wsdl/ed5/CSTA3_AllS" +
        "ervices/Cancel-Call-BackResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(UniversalFailure), Action="http://www.ecma-international.org/standards/ecma-348/csta-wsdl/ed5/CSTA3_AllServices/C" +
        "ancel-Call-Back/Fault/NegResponse", Name="CSTAErrorCode", Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
    CancelCallBackResponse1 CancelCallBack(CancelCallBackRequest request);
    
    [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="urn:routeSelect")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
    void RouteSelect(RouteSelect1 request);
    
    [System.ServiceModel.OperationContractAttribute(Action="urn:startSession", ReplyAction="http://www.ecma-international.org/standards/ecma-348/csta-wsdl/ed5/CSTA3_AllSe" +
        "rvices/Start-SessionResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(UniversalFailure), Action="http://www.ecma-international.org/standards/ecma-348/csta-wsdl/ed5/CSTA3_AllServices/S" +
        "tart-Session/Fault/NegResponse", Name="CSTAErrorCode", Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
    StartSessionResponse1 StartSession(StartSessionRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="urn:terminateSession", ReplyAction="http://www.ecma-international.org/standards/ecma-348/csta-wsdl/ed5/CSTA3_AllS" +
        "ervices/Terminate-SessionResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(UniversalFailure), Action="http://www.ecma-international.org/standards/ecma-348/csta-wsdl/ed5/CSTA3_AllServices/T" +
        "erminate-Session/Fault/NegResponse", Name="CSTAErrorCode", Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
    TerminateSessionResponse TerminateSession(TerminateSessionRequest1 request);
}
}
