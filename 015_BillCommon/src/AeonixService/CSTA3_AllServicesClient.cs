namespace BillCommon.AeonixService {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class CSTA3_AllServicesClient : System.ServiceModel.ClientBase<BillCommon.AeonixService.CSTA3_AllServices>, BillCommon.AeonixService.CSTA3_AllServices {
        
        public CSTA3_AllServicesClient() {
        }
        
        public CSTA3_AllServicesClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public CSTA3_AllServicesClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public CSTA3_AllServicesClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public CSTA3_AllServicesClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BillCommon.AeonixService.DeflectCallResponse1 BillCommon.AeonixService.CSTA3_AllServices.DeflectCall(BillCommon.AeonixService.DeflectCallRequest request) {
            return base.Channel.DeflectCall(request);
        }
        
        public BillCommon.AeonixService.DeflectCallResponse DeflectCall(BillCommon.AeonixService.DeflectCall DeflectCall1) {
            BillCommon.AeonixService.DeflectCallRequest inValue = new BillCommon.AeonixService.DeflectCallRequest();
            inValue.DeflectCall = DeflectCall1;
            BillCommon.AeonixService.DeflectCallResponse1 retVal = ((BillCommon.AeonixService.CSTA3_AllServices)(this)).DeflectCall(inValue);
            return retVal.DeflectCallResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BillCommon.AeonixService.ClearConnectionResponse1 BillCommon.AeonixService.CSTA3_AllServices.ClearConnection(BillCommon.AeonixService.ClearConnectionRequest request) {
            return base.Channel.ClearConnection(request);
        }
        
        public BillCommon.AeonixService.ClearConnectionResponse ClearConnection(BillCommon.AeonixService.ClearConnection ClearConnection1) {
            BillCommon.AeonixService.ClearConnectionRequest inValue = new BillCommon.AeonixService.ClearConnectionRequest();
            inValue.ClearConnection = ClearConnection1;
            BillCommon.AeonixService.ClearConnectionResponse1 retVal = ((BillCommon.AeonixService.CSTA3_AllServices)(this)).ClearConnection(inValue);
            return retVal.ClearConnectionResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BillCommon.AeonixService.SendMessageResponse1 BillCommon.AeonixService.CSTA3_AllServices.SendMessage(BillCommon.AeonixService.SendMessageRequest request) {
            return base.Channel.SendMessage(request);
        }
        
        public BillCommon.AeonixService.SendMessageResponse SendMessage(BillCommon.AeonixService.SendMessage SendMessage1) {
            BillCommon.AeonixService.SendMessageRequest inValue = new BillCommon.AeonixService.SendMessageRequest();
            inValue.SendMessage = SendMessage1;
            BillCommon.AeonixService.SendMessageResponse1 retVal = ((BillCommon.AeonixService.CSTA3_AllServices)(this)).SendMessage(inValue);
            return retVal.SendMessageResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BillCommon.AeonixService.EscapeResponse BillCommon.AeonixService.CSTA3_AllServices.Escape(BillCommon.AeonixService.EscapeRequest request) {
            return base.Channel.Escape(request);
        }
        
        public BillCommon.AeonixService.EscapeServiceResponse Escape(BillCommon.AeonixService.EscapeServiceRequest EscapeServiceRequest) {
            BillCommon.AeonixService.EscapeRequest inValue = new BillCommon.AeonixService.EscapeRequest();
            inValue.EscapeServiceRequest = EscapeServiceRequest;
            BillCommon.AeonixService.EscapeResponse retVal = ((BillCommon.AeonixService.CSTA3_AllServices)(this)).Escape(inValue);
            return retVal.EscapeServiceResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BillCommon.AeonixService.GetEventsResponse1 BillCommon.AeonixService.CSTA3_AllServices.GetEvents(BillCommon.AeonixService.GetEventsRequest1 request) {
            return base.Channel.GetEvents(request);
        }
        
        public BillCommon.AeonixService.GetEventsResponse GetEvents(BillCommon.AeonixService.GetEventsRequest GetEventsRequest) {
            BillCommon.AeonixService.GetEventsRequest1 inValue = new BillCommon.AeonixService.GetEventsRequest1();
            inValue.GetEventsRequest = GetEventsRequest;
            BillCommon.AeonixService.GetEventsResponse1 retVal = ((BillCommon.AeonixService.CSTA3_AllServices)(this)).GetEvents(inValue);
            return retVal.GetEventsResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BillCommon.AeonixService.MonitorStartResponse1 BillCommon.AeonixService.CSTA3_AllServices.MonitorStart(BillCommon.AeonixService.MonitorStartRequest1 request) {
            return base.Channel.MonitorStart(request);
        }
        
        public BillCommon.AeonixService.MonitorStartResponse MonitorStart(BillCommon.AeonixService.MonitorStartRequest MonitorStartRequest) {
            BillCommon.AeonixService.MonitorStartRequest1 inValue = new BillCommon.AeonixService.MonitorStartRequest1();
            inValue.MonitorStartRequest = MonitorStartRequest;
            BillCommon.AeonixService.MonitorStartResponse1 retVal = ((BillCommon.AeonixService.CSTA3_AllServices)(this)).MonitorStart(inValue);
            return retVal.MonitorStartResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BillCommon.AeonixService.MonitorStopResponse1 BillCommon.AeonixService.CSTA3_AllServices.MonitorStop(BillCommon.AeonixService.MonitorStopRequest1 request) {
            return base.Channel.MonitorStop(request);
        }
        
        public BillCommon.AeonixService.MonitorStopResponse MonitorStop(BillCommon.AeonixService.MonitorStopRequest MonitorStopRequest) {
            BillCommon.AeonixService.MonitorStopRequest1 inValue = new BillCommon.AeonixService.MonitorStopRequest1();
            inValue.MonitorStopRequest = MonitorStopRequest;
            BillCommon.AeonixService.MonitorStopResponse1 retVal = ((BillCommon.AeonixService.CSTA3_AllServices)(this)).MonitorStop(inValue);
            return retVal.MonitorStopResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BillCommon.AeonixService.HoldCallResponse1 BillCommon.AeonixService.CSTA3_AllServices.HoldCall(BillCommon.AeonixService.HoldCallRequest request) {
            return base.Channel.HoldCall(request);
        }
        
        public BillCommon.AeonixService.HoldCallResponse HoldCall(BillCommon.AeonixService.HoldCall HoldCall1) {
            BillCommon.AeonixService.HoldCallRequest inValue = new BillCommon.AeonixService.HoldCallRequest();
            inValue.HoldCall = HoldCall1;
            BillCommon.AeonixService.HoldCallResponse1 retVal = ((BillCommon.AeonixService.CSTA3_AllServices)(this)).HoldCall(inValue);
            return retVal.HoldCallResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BillCommon.AeonixService.MakeCallResponse1 BillCommon.AeonixService.CSTA3_AllServices.MakeCall(BillCommon.AeonixService.MakeCallRequest request) {
            return base.Channel.MakeCall(request);
        }
        
        public BillCommon.AeonixService.MakeCallResponse MakeCall(BillCommon.AeonixService.MakeCall MakeCall1) {
            BillCommon.AeonixService.MakeCallRequest inValue = new BillCommon.AeonixService.MakeCallRequest();
            inValue.MakeCall = MakeCall1;
            BillCommon.AeonixService.MakeCallResponse1 retVal = ((BillCommon.AeonixService.CSTA3_AllServices)(this)).MakeCall(inValue);
            return retVal.MakeCallResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BillCommon.AeonixService.GetAutoAnswerResponse1 BillCommon.AeonixService.CSTA3_AllServices.GetAutoAnswer(BillCommon.AeonixService.GetAutoAnswerRequest request) {
            return base.Channel.GetAutoAnswer(request);
        }
        
        public BillCommon.AeonixService.GetAutoAnswerResponse GetAutoAnswer(BillCommon.AeonixService.GetAutoAnswer GetAutoAnswer1) {
            BillCommon.AeonixService.GetAutoAnswerRequest inValue = new BillCommon.AeonixService.GetAutoAnswerRequest();
            inValue.GetAutoAnswer = GetAutoAnswer1;
            BillCommon.AeonixService.GetAutoAnswerResponse1 retVal = ((BillCommon.AeonixService.CSTA3_AllServices)(this)).GetAutoAnswer(inValue);
            return retVal.GetAutoAnswerResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BillCommon.AeonixService.SetAutoAnswerResponse1 BillCommon.AeonixService.CSTA3_AllServices.SetAutoAnswer(BillCommon.AeonixService.SetAutoAnswerRequest request) {
            return base.Channel.SetAutoAnswer(request);
        }
        
        public BillCommon.AeonixService.SetAutoAnswerResponse SetAutoAnswer(BillCommon.AeonixService.SetAutoAnswer SetAutoAnswer1) {
            BillCommon.AeonixService.SetAutoAnswerRequest inValue = new BillCommon.AeonixService.SetAutoAnswerRequest();
            inValue.SetAutoAnswer = SetAutoAnswer1;
            BillCommon.AeonixService.SetAutoAnswerResponse1 retVal = ((BillCommon.AeonixService.CSTA3_AllServices)(this)).SetAutoAnswer(inValue);
            return retVal.SetAutoAnswerResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BillCommon.AeonixService.AnswerCallResponse1 BillCommon.AeonixService.CSTA3_AllServices.AnswerCall(BillCommon.AeonixService.AnswerCallRequest request) {
            return base.Channel.AnswerCall(request);
        }
        
        public BillCommon.AeonixService.AnswerCallResponse AnswerCall(BillCommon.AeonixService.AnswerCall AnswerCall1) {
            BillCommon.AeonixService.AnswerCallRequest inValue = new BillCommon.AeonixService.AnswerCallRequest();
            inValue.AnswerCall = AnswerCall1;
            BillCommon.AeonixService.AnswerCallResponse1 retVal = ((BillCommon.AeonixService.CSTA3_AllServices)(this)).AnswerCall(inValue);
            return retVal.AnswerCallResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BillCommon.AeonixService.GetDoNotDisturbResponse1 BillCommon.AeonixService.CSTA3_AllServices.GetDoNotDisturb(BillCommon.AeonixService.GetDoNotDisturbRequest request) {
            return base.Channel.GetDoNotDisturb(request);
        }
        
        public BillCommon.AeonixService.GetDoNotDisturbResponse GetDoNotDisturb(BillCommon.AeonixService.GetDoNotDisturb GetDoNotDisturb1) {
            BillCommon.AeonixService.GetDoNotDisturbRequest inValue = new BillCommon.AeonixService.GetDoNotDisturbRequest();
            inValue.GetDoNotDisturb = GetDoNotDisturb1;
            BillCommon.AeonixService.GetDoNotDisturbResponse1 retVal = ((BillCommon.AeonixService.CSTA3_AllServices)(this)).GetDoNotDisturb(inValue);
            return retVal.GetDoNotDisturbResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BillCommon.AeonixService.GetMessageWaitingIndicatorResponse1 BillCommon.AeonixService.CSTA3_AllServices.GetMessageWaitingIndicator(BillCommon.AeonixService.GetMessageWaitingIndicatorRequest request) {
            return base.Channel.GetMessageWaitingIndicator(request);
        }
        
        public BillCommon.AeonixService.GetMessageWaitingIndicatorResponse GetMessageWaitingIndicator(BillCommon.AeonixService.GetMessageWaitingIndicator GetMessageWaitingIndicator1) {
            BillCommon.AeonixService.GetMessageWaitingIndicatorRequest inValue = new BillCommon.AeonixService.GetMessageWaitingIndicatorRequest();
            inValue.GetMessageWaitingIndicator = GetMessageWaitingIndicator1;
            BillCommon.AeonixService.GetMessageWaitingIndicatorResponse1 retVal = ((BillCommon.AeonixService.CSTA3_AllServices)(this)).GetMessageWaitingIndicator(inValue);
            return retVal.GetMessageWaitingIndicatorResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BillCommon.AeonixService.StartRecordingResponse1 BillCommon.AeonixService.CSTA3_AllServices.StartRecording(BillCommon.AeonixService.StartRecordingRequest1 request) {
            return base.Channel.StartRecording(request);
        }
        
        public BillCommon.AeonixService.StartRecordingResponse StartRecording(BillCommon.AeonixService.StartRecordingRequest StartRecordingRequest) {
            BillCommon.AeonixService.StartRecordingRequest1 inValue = new BillCommon.AeonixService.StartRecordingRequest1();
            inValue.StartRecordingRequest = StartRecordingRequest;
            BillCommon.AeonixService.StartRecordingResponse1 retVal = ((BillCommon.AeonixService.CSTA3_AllServices)(this)).StartRecording(inValue);
            return retVal.StartRecordingResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BillCommon.AeonixService.SetMessageWaitingIndicatorResponse1 BillCommon.AeonixService.CSTA3_AllServices.SetMessageWaitingIndicator(BillCommon.AeonixService.SetMessageWaitingIndicatorRequest request) {
            return base.Channel.SetMessageWaitingIndicator(request);
        }
        
        public BillCommon.AeonixService.SetMessageWaitingIndicatorResponse SetMessageWaitingIndicator(BillCommon.AeonixService.SetMessageWaitingIndicator SetMessageWaitingIndicator1) {
            BillCommon.AeonixService.SetMessageWaitingIndicatorRequest inValue = new BillCommon.AeonixService.SetMessageWaitingIndicatorRequest();
            inValue.SetMessageWaitingIndicator = SetMessageWaitingIndicator1;
            BillCommon.AeonixService.SetMessageWaitingIndicatorResponse1 retVal = ((BillCommon.AeonixService.CSTA3_AllServices)(this)).SetMessageWaitingIndicator(inValue);
            return retVal.SetMessageWaitingIndicatorResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BillCommon.AeonixService.SetDoNotDisturbResponse1 BillCommon.AeonixService.CSTA3_AllServices.SetDoNotDisturb(BillCommon.AeonixService.SetDoNotDisturbRequest request) {
            return base.Channel.SetDoNotDisturb(request);
        }
        
        public BillCommon.AeonixService.SetDoNotDisturbResponse SetDoNotDisturb(BillCommon.AeonixService.SetDoNotDisturb SetDoNotDisturb1) {
            BillCommon.AeonixService.SetDoNotDisturbRequest inValue = new BillCommon.AeonixService.SetDoNotDisturbRequest();
            inValue.SetDoNotDisturb = SetDoNotDisturb1;
            BillCommon.AeonixService.SetDoNotDisturbResponse1 retVal = ((BillCommon.AeonixService.CSTA3_AllServices)(this)).SetDoNotDisturb(inValue);
            return retVal.SetDoNotDisturbResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BillCommon.AeonixService.SetForwardingResponse1 BillCommon.AeonixService.CSTA3_AllServices.SetForwarding(BillCommon.AeonixService.SetForwardingRequest request) {
            return base.Channel.SetForwarding(request);
        }
        
        public BillCommon.AeonixService.SetForwardingResponse SetForwarding(BillCommon.AeonixService.SetForwarding SetForwarding1) {
            BillCommon.AeonixService.SetForwardingRequest inValue = new BillCommon.AeonixService.SetForwardingRequest();
            inValue.SetForwarding = SetForwarding1;
            BillCommon.AeonixService.SetForwardingResponse1 retVal = ((BillCommon.AeonixService.CSTA3_AllServices)(this)).SetForwarding(inValue);
            return retVal.SetForwardingResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BillCommon.AeonixService.GetForwardingResponse1 BillCommon.AeonixService.CSTA3_AllServices.GetForwarding(BillCommon.AeonixService.GetForwardingRequest request) {
            return base.Channel.GetForwarding(request);
        }
        
        public BillCommon.AeonixService.GetForwardingResponse GetForwarding(BillCommon.AeonixService.GetForwarding GetForwarding1) {
            BillCommon.AeonixService.GetForwardingRequest inValue = new BillCommon.AeonixService.GetForwardingRequest();
            inValue.GetForwarding = GetForwarding1;
            BillCommon.AeonixService.GetForwardingResponse1 retVal = ((BillCommon.AeonixService.CSTA3_AllServices)(this)).GetForwarding(inValue);
            return retVal.GetForwardingResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BillCommon.AeonixService.SnapshotCallResponse1 BillCommon.AeonixService.CSTA3_AllServices.SnapshotCall(BillCommon.AeonixService.SnapshotCallRequest request) {
            return base.Channel.SnapshotCall(request);
        }
        
        public BillCommon.AeonixService.SnapshotCallResponse SnapshotCall(BillCommon.AeonixService.SnapshotCall SnapshotCall1) {
            BillCommon.AeonixService.SnapshotCallRequest inValue = new BillCommon.AeonixService.SnapshotCallRequest();
            inValue.SnapshotCall = SnapshotCall1;
            BillCommon.AeonixService.SnapshotCallResponse1 retVal = ((BillCommon.AeonixService.CSTA3_AllServices)(this)).SnapshotCall(inValue);
            return retVal.SnapshotCallResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BillCommon.AeonixService.SystemStatusResponse1 BillCommon.AeonixService.CSTA3_AllServices.SystemStatus(BillCommon.AeonixService.SystemStatusRequest request) {
            return base.Channel.SystemStatus(request);
        }
        
        public BillCommon.AeonixService.SystemStatusResponse SystemStatus(BillCommon.AeonixService.SystemStatus SystemStatus1) {
            BillCommon.AeonixService.SystemStatusRequest inValue = new BillCommon.AeonixService.SystemStatusRequest();
            inValue.SystemStatus = SystemStatus1;
            BillCommon.AeonixService.SystemStatusResponse1 retVal = ((BillCommon.AeonixService.CSTA3_AllServices)(this)).SystemStatus(inValue);
            return retVal.SystemStatusResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BillCommon.AeonixService.SnapshotDeviceResponse1 BillCommon.AeonixService.CSTA3_AllServices.SnapshotDevice(BillCommon.AeonixService.SnapshotDeviceRequest request) {
            return base.Channel.SnapshotDevice(request);
        }
        
        public BillCommon.AeonixService.SnapshotDeviceResponse SnapshotDevice(BillCommon.AeonixService.SnapshotDevice SnapshotDevice1) {
            BillCommon.AeonixService.SnapshotDeviceRequest inValue = new BillCommon.AeonixService.SnapshotDeviceRequest();
            inValue.SnapshotDevice = SnapshotDevice1;
            BillCommon.AeonixService.SnapshotDeviceResponse1 retVal = ((BillCommon.AeonixService.CSTA3_AllServices)(this)).SnapshotDevice(inValue);
            return retVal.SnapshotDeviceResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BillCommon.AeonixService.ConferenceCallResponse1 BillCommon.AeonixService.CSTA3_AllServices.ConferenceCall(BillCommon.AeonixService.ConferenceCallRequest request) {
            return base.Channel.ConferenceCall(request);
        }
        
        public BillCommon.AeonixService.ConferenceCallResponse ConferenceCall(BillCommon.AeonixService.ConferenceCall ConferenceCall1) {
            BillCommon.AeonixService.ConferenceCallRequest inValue = new BillCommon.AeonixService.ConferenceCallRequest();
            inValue.ConferenceCall = ConferenceCall1;
            BillCommon.AeonixService.ConferenceCallResponse1 retVal = ((BillCommon.AeonixService.CSTA3_AllServices)(this)).ConferenceCall(inValue);
            return retVal.ConferenceCallResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BillCommon.AeonixService.StopRecordingResponse BillCommon.AeonixService.CSTA3_AllServices.StopRecording(BillCommon.AeonixService.StopRecordingRequest1 request) {
            return base.Channel.StopRecording(request);
        }
        
        public void StopRecording(BillCommon.AeonixService.StopRecordingRequest StopRecordingRequest) {
            BillCommon.AeonixService.StopRecordingRequest1 inValue = new BillCommon.AeonixService.StopRecordingRequest1();
            inValue.StopRecordingRequest = StopRecordingRequest;
            BillCommon.AeonixService.StopRecordingResponse retVal = ((BillCommon.AeonixService.CSTA3_AllServices)(this)).StopRecording(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BillCommon.AeonixService.TransferCallResponse1 BillCommon.AeonixService.CSTA3_AllServices.TransferCall(BillCommon.AeonixService.TransferCallRequest request) {
            return base.Channel.TransferCall(request);
        }
        
        public BillCommon.AeonixService.TransferCallResponse TransferCall(BillCommon.AeonixService.TransferCall TransferCall1) {
            BillCommon.AeonixService.TransferCallRequest inValue = new BillCommon.AeonixService.TransferCallRequest();
            inValue.TransferCall = TransferCall1;
            BillCommon.AeonixService.TransferCallResponse1 retVal = ((BillCommon.AeonixService.CSTA3_AllServices)(this)).TransferCall(inValue);
            return retVal.TransferCallResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BillCommon.AeonixService.RetrieveCallResponse1 BillCommon.AeonixService.CSTA3_AllServices.RetrieveCall(BillCommon.AeonixService.RetrieveCallRequest request) {
            return base.Channel.RetrieveCall(request);
        }
        
        public BillCommon.AeonixService.RetrieveCallResponse RetrieveCall(BillCommon.AeonixService.RetrieveCall RetrieveCall1) {
            BillCommon.AeonixService.RetrieveCallRequest inValue = new BillCommon.AeonixService.RetrieveCallRequest();
            inValue.RetrieveCall = RetrieveCall1;
            BillCommon.AeonixService.RetrieveCallResponse1 retVal = ((BillCommon.AeonixService.CSTA3_AllServices)(this)).RetrieveCall(inValue);
            return retVal.RetrieveCallResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BillCommon.AeonixService.GetMicrophoneMuteResponse1 BillCommon.AeonixService.CSTA3_AllServices.GetMicrophoneMute(BillCommon.AeonixService.GetMicrophoneMuteRequest request) {
            return base.Channel.GetMicrophoneMute(request);
        }
        
        public BillCommon.AeonixService.GetMicrophoneMuteResponse GetMicrophoneMute(BillCommon.AeonixService.GetMicrophoneMute GetMicrophoneMute1) {
            BillCommon.AeonixService.GetMicrophoneMuteRequest inValue = new BillCommon.AeonixService.GetMicrophoneMuteRequest();
            inValue.GetMicrophoneMute = GetMicrophoneMute1;
            BillCommon.AeonixService.GetMicrophoneMuteResponse1 retVal = ((BillCommon.AeonixService.CSTA3_AllServices)(this)).GetMicrophoneMute(inValue);
            return retVal.GetMicrophoneMuteResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BillCommon.AeonixService.SingleStepTransferCallResponse1 BillCommon.AeonixService.CSTA3_AllServices.SingleStepTransferCall(BillCommon.AeonixService.SingleStepTransferCallRequest request) {
            return base.Channel.SingleStepTransferCall(request);
        }
        
        public BillCommon.AeonixService.SingleStepTransferCallResponse SingleStepTransferCall(BillCommon.AeonixService.SingleStepTransferCall SingleStepTransferCall1) {
            BillCommon.AeonixService.SingleStepTransferCallRequest inValue = new BillCommon.AeonixService.SingleStepTransferCallRequest();
            inValue.SingleStepTransferCall = SingleStepTransferCall1;
            BillCommon.AeonixService.SingleStepTransferCallResponse1 retVal = ((BillCommon.AeonixService.CSTA3_AllServices)(this)).SingleStepTransferCall(inValue);
            return retVal.SingleStepTransferCallResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BillCommon.AeonixService.ClearCallResponse1 BillCommon.AeonixService.CSTA3_AllServices.ClearCall(BillCommon.AeonixService.ClearCallRequest request) {
            return base.Channel.ClearCall(request);
        }
        
        public BillCommon.AeonixService.ClearCallResponse ClearCall(BillCommon.AeonixService.ClearCall ClearCall1) {
            BillCommon.AeonixService.ClearCallRequest inValue = new BillCommon.AeonixService.ClearCallRequest();
            inValue.ClearCall = ClearCall1;
            BillCommon.AeonixService.ClearCallResponse1 retVal = ((BillCommon.AeonixService.CSTA3_AllServices)(this)).ClearCall(inValue);
            return retVal.ClearCallResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BillCommon.AeonixService.ConsultationCallResponse1 BillCommon.AeonixService.CSTA3_AllServices.ConsultationCall(BillCommon.AeonixService.ConsultationCallRequest request) {
            return base.Channel.ConsultationCall(request);
        }
        
        public BillCommon.AeonixService.ConsultationCallResponse ConsultationCall(BillCommon.AeonixService.ConsultationCall ConsultationCall1) {
            BillCommon.AeonixService.ConsultationCallRequest inValue = new BillCommon.AeonixService.ConsultationCallRequest();
            inValue.ConsultationCall = ConsultationCall1;
            BillCommon.AeonixService.ConsultationCallResponse1 retVal = ((BillCommon.AeonixService.CSTA3_AllServices)(this)).ConsultationCall(inValue);
            return retVal.ConsultationCallResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BillCommon.AeonixService.AlternateCallResponse1 BillCommon.AeonixService.CSTA3_AllServices.AlternateCall(BillCommon.AeonixService.AlternateCallRequest request) {
            return base.Channel.AlternateCall(request);
        }
        
        public BillCommon.AeonixService.AlternateCallResponse AlternateCall(BillCommon.AeonixService.AlternateCall AlternateCall1) {
            BillCommon.AeonixService.AlternateCallRequest inValue = new BillCommon.AeonixService.AlternateCallRequest();
            inValue.AlternateCall = AlternateCall1;
            BillCommon.AeonixService.AlternateCallResponse1 retVal = ((BillCommon.AeonixService.CSTA3_AllServices)(this)).AlternateCall(inValue);
            return retVal.AlternateCallResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BillCommon.AeonixService.ReconnectCallResponse1 BillCommon.AeonixService.CSTA3_AllServices.ReconnectCall(BillCommon.AeonixService.ReconnectCallRequest request) {
            return base.Channel.ReconnectCall(request);
        }
        
        public BillCommon.AeonixService.ReconnectCallResponse ReconnectCall(BillCommon.AeonixService.ReconnectCall ReconnectCall1) {
            BillCommon.AeonixService.ReconnectCallRequest inValue = new BillCommon.AeonixService.ReconnectCallRequest();
            inValue.ReconnectCall = ReconnectCall1;
            BillCommon.AeonixService.ReconnectCallResponse1 retVal = ((BillCommon.AeonixService.CSTA3_AllServices)(this)).ReconnectCall(inValue);
            return retVal.ReconnectCallResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BillCommon.AeonixService.SetMicrophoneMuteResponse1 BillCommon.AeonixService.CSTA3_AllServices.SetMicrophoneMute(BillCommon.AeonixService.SetMicrophoneMuteRequest request) {
            return base.Channel.SetMicrophoneMute(request);
        }
        
        public BillCommon.AeonixService.SetMicrophoneMuteResponse SetMicrophoneMute(BillCommon.AeonixService.SetMicrophoneMute SetMicrophoneMute1) {
            BillCommon.AeonixService.SetMicrophoneMuteRequest inValue = new BillCommon.AeonixService.SetMicrophoneMuteRequest();
            inValue.SetMicrophoneMute = SetMicrophoneMute1;
            BillCommon.AeonixService.SetMicrophoneMuteResponse1 retVal = ((BillCommon.AeonixService.CSTA3_AllServices)(this)).SetMicrophoneMute(inValue);
            return retVal.SetMicrophoneMuteResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BillCommon.AeonixService.GetAgentStateResponse1 BillCommon.AeonixService.CSTA3_AllServices.GetAgentState(BillCommon.AeonixService.GetAgentStateRequest request) {
            return base.Channel.GetAgentState(request);
        }
        
        public BillCommon.AeonixService.GetAgentStateResponse GetAgentState(BillCommon.AeonixService.GetAgentState GetAgentState1) {
            BillCommon.AeonixService.GetAgentStateRequest inValue = new BillCommon.AeonixService.GetAgentStateRequest();
            inValue.GetAgentState = GetAgentState1;
            BillCommon.AeonixService.GetAgentStateResponse1 retVal = ((BillCommon.AeonixService.CSTA3_AllServices)(this)).GetAgentState(inValue);
            return retVal.GetAgentStateResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BillCommon.AeonixService.IntrudeCallResponse1 BillCommon.AeonixService.CSTA3_AllServices.IntrudeCall(BillCommon.AeonixService.IntrudeCallRequest request) {
            return base.Channel.IntrudeCall(request);
        }
        
        public BillCommon.AeonixService.IntrudeCallResponse IntrudeCall(BillCommon.AeonixService.IntrudeCall IntrudeCall1) {
            BillCommon.AeonixService.IntrudeCallRequest inValue = new BillCommon.AeonixService.IntrudeCallRequest();
            inValue.IntrudeCall = IntrudeCall1;
            BillCommon.AeonixService.IntrudeCallResponse1 retVal = ((BillCommon.AeonixService.CSTA3_AllServices)(this)).IntrudeCall(inValue);
            return retVal.IntrudeCallResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BillCommon.AeonixService.GenerateDigitsResponse1 BillCommon.AeonixService.CSTA3_AllServices.GenerateDigits(BillCommon.AeonixService.GenerateDigitsRequest request) {
            return base.Channel.GenerateDigits(request);
        }
        
        public BillCommon.AeonixService.GenerateDigitsResponse GenerateDigits(BillCommon.AeonixService.GenerateDigits GenerateDigits1) {
            BillCommon.AeonixService.GenerateDigitsRequest inValue = new BillCommon.AeonixService.GenerateDigitsRequest();
            inValue.GenerateDigits = GenerateDigits1;
            BillCommon.AeonixService.GenerateDigitsResponse1 retVal = ((BillCommon.AeonixService.CSTA3_AllServices)(this)).GenerateDigits(inValue);
            return retVal.GenerateDigitsResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BillCommon.AeonixService.JoinCallResponse1 BillCommon.AeonixService.CSTA3_AllServices.JoinCall(BillCommon.AeonixService.JoinCallRequest request) {
            return base.Channel.JoinCall(request);
        }
        
        public BillCommon.AeonixService.JoinCallResponse JoinCall(BillCommon.AeonixService.JoinCall JoinCall1) {
            BillCommon.AeonixService.JoinCallRequest inValue = new BillCommon.AeonixService.JoinCallRequest();
            inValue.JoinCall = JoinCall1;
            BillCommon.AeonixService.JoinCallResponse1 retVal = ((BillCommon.AeonixService.CSTA3_AllServices)(this)).JoinCall(inValue);
            return retVal.JoinCallResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BillCommon.AeonixService.GetSwitchingFunctionDevicesResponse1 BillCommon.AeonixService.CSTA3_AllServices.GetSwitchingFunctionDevices(BillCommon.AeonixService.GetSwitchingFunctionDevicesRequest request) {
            return base.Channel.GetSwitchingFunctionDevices(request);
        }
        
        public BillCommon.AeonixService.GetSwitchingFunctionDevicesResponse GetSwitchingFunctionDevices(BillCommon.AeonixService.GetSwitchingFunctionDevices GetSwitchingFunctionDevices1) {
            BillCommon.AeonixService.GetSwitchingFunctionDevicesRequest inValue = new BillCommon.AeonixService.GetSwitchingFunctionDevicesRequest();
            inValue.GetSwitchingFunctionDevices = GetSwitchingFunctionDevices1;
            BillCommon.AeonixService.GetSwitchingFunctionDevicesResponse1 retVal = ((BillCommon.AeonixService.CSTA3_AllServices)(this)).GetSwitchingFunctionDevices(inValue);
            return retVal.GetSwitchingFunctionDevicesResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BillCommon.AeonixService.SetAgentStateResponse1 BillCommon.AeonixService.CSTA3_AllServices.SetAgentState(BillCommon.AeonixService.SetAgentStateRequest1 request) {
            return base.Channel.SetAgentState(request);
        }
        
        public BillCommon.AeonixService.SetAgentStateResponse SetAgentState(BillCommon.AeonixService.SetAgentStateRequest SetAgentStateRequest) {
            BillCommon.AeonixService.SetAgentStateRequest1 inValue = new BillCommon.AeonixService.SetAgentStateRequest1();
            inValue.SetAgentStateRequest = SetAgentStateRequest;
            BillCommon.AeonixService.SetAgentStateResponse1 retVal = ((BillCommon.AeonixService.CSTA3_AllServices)(this)).SetAgentState(inValue);
            return retVal.SetAgentStateResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BillCommon.AeonixService.SingleStepConferenceCallResponse1 BillCommon.AeonixService.CSTA3_AllServices.SingleStepConferenceCall(BillCommon.AeonixService.SingleStepConferenceCallRequest request) {
            return base.Channel.SingleStepConferenceCall(request);
        }
        
        public BillCommon.AeonixService.SingleStepConferenceCallResponse SingleStepConferenceCall(BillCommon.AeonixService.SingleStepConferenceCall SingleStepConferenceCall1) {
            BillCommon.AeonixService.SingleStepConferenceCallRequest inValue = new BillCommon.AeonixService.SingleStepConferenceCallRequest();
            inValue.SingleStepConferenceCall = SingleStepConferenceCall1;
            BillCommon.AeonixService.SingleStepConferenceCallResponse1 retVal = ((BillCommon.AeonixService.CSTA3_AllServices)(this)).SingleStepConferenceCall(inValue);
            return retVal.SingleStepConferenceCallResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BillCommon.AeonixService.DialDigitsCallResponse BillCommon.AeonixService.CSTA3_AllServices.DialDigitsCall(BillCommon.AeonixService.DialDigitsCallRequest request) {
            return base.Channel.DialDigitsCall(request);
        }
        
        public BillCommon.AeonixService.DialDigitsResponse DialDigitsCall(BillCommon.AeonixService.DialDigits DialDigits) {
            BillCommon.AeonixService.DialDigitsCallRequest inValue = new BillCommon.AeonixService.DialDigitsCallRequest();
            inValue.DialDigits = DialDigits;
            BillCommon.AeonixService.DialDigitsCallResponse retVal = ((BillCommon.AeonixService.CSTA3_AllServices)(this)).DialDigitsCall(inValue);
            return retVal.DialDigitsResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BillCommon.AeonixService.CallBackCallRelatedResponse BillCommon.AeonixService.CSTA3_AllServices.CallBackCallRelated(BillCommon.AeonixService.CallBackCallRelatedRequest request) {
            return base.Channel.CallBackCallRelated(request);
        }
        
        public BillCommon.AeonixService.CallBackResponse CallBackCallRelated(BillCommon.AeonixService.CallBack CallBack) {
            BillCommon.AeonixService.CallBackCallRelatedRequest inValue = new BillCommon.AeonixService.CallBackCallRelatedRequest();
            inValue.CallBack = CallBack;
            BillCommon.AeonixService.CallBackCallRelatedResponse retVal = ((BillCommon.AeonixService.CSTA3_AllServices)(this)).CallBackCallRelated(inValue);
            return retVal.CallBackResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BillCommon.AeonixService.RequestSystemStatusResponse1 BillCommon.AeonixService.CSTA3_AllServices.RequestSystemStatus(BillCommon.AeonixService.RequestSystemStatusRequest request) {
            return base.Channel.RequestSystemStatus(request);
        }
        
        public BillCommon.AeonixService.RequestSystemStatusResponse RequestSystemStatus(BillCommon.AeonixService.RequestSystemStatus RequestSystemStatus1) {
            BillCommon.AeonixService.RequestSystemStatusRequest inValue = new BillCommon.AeonixService.RequestSystemStatusRequest();
            inValue.RequestSystemStatus = RequestSystemStatus1;
            BillCommon.AeonixService.RequestSystemStatusResponse1 retVal = ((BillCommon.AeonixService.CSTA3_AllServices)(this)).RequestSystemStatus(inValue);
            return retVal.RequestSystemStatusResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BillCommon.AeonixService.CancelCallBackResponse1 BillCommon.AeonixService.CSTA3_AllServices.CancelCallBack(BillCommon.AeonixService.CancelCallBackRequest request) {
            return base.Channel.CancelCallBack(request);
        }
        
        public BillCommon.AeonixService.CancelCallBackResponse CancelCallBack(BillCommon.AeonixService.CancelCallBack CancelCallBack1) {
            BillCommon.AeonixService.CancelCallBackRequest inValue = new BillCommon.AeonixService.CancelCallBackRequest();
            inValue.CancelCallBack = CancelCallBack1;
            BillCommon.AeonixService.CancelCallBackResponse1 retVal = ((BillCommon.AeonixService.CSTA3_AllServices)(this)).CancelCallBack(inValue);
            return retVal.CancelCallBackResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void BillCommon.AeonixService.CSTA3_AllServices.RouteSelect(BillCommon.AeonixService.RouteSelect1 request) {
            base.Channel.RouteSelect(request);
        }
        
        public void RouteSelect(BillCommon.AeonixService.RouteSelect RouteSelect1) {
            BillCommon.AeonixService.RouteSelect1 inValue = new BillCommon.AeonixService.RouteSelect1();
            inValue.RouteSelect = RouteSelect1;
            ((BillCommon.AeonixService.CSTA3_AllServices)(this)).RouteSelect(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BillCommon.AeonixService.StartSessionResponse1 BillCommon.AeonixService.CSTA3_AllServices.StartSession(BillCommon.AeonixService.StartSessionRequest request) {
            return base.Channel.StartSession(request);
        }
        
        public BillCommon.AeonixService.StartSessionResponse StartSession() {
            BillCommon.AeonixService.StartSessionRequest inValue = new BillCommon.AeonixService.StartSessionRequest();
            BillCommon.AeonixService.StartSessionResponse1 retVal = ((BillCommon.AeonixService.CSTA3_AllServices)(this)).StartSession(inValue);
            return retVal.StartSessionResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BillCommon.AeonixService.TerminateSessionResponse BillCommon.AeonixService.CSTA3_AllServices.TerminateSession(BillCommon.AeonixService.TerminateSessionRequest1 request) {
            return base.Channel.TerminateSession(request);
        }
        
        public void TerminateSession(BillCommon.AeonixService.TerminateSessionRequest TerminateSessionRequest) {
            BillCommon.AeonixService.TerminateSessionRequest1 inValue = new BillCommon.AeonixService.TerminateSessionRequest1();
            inValue.TerminateSessionRequest = TerminateSessionRequest;
            BillCommon.AeonixService.TerminateSessionResponse retVal = ((BillCommon.AeonixService.CSTA3_AllServices)(this)).TerminateSession(inValue);
        }
    }
}
