namespace BillCommon.SeldalioS10Service {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class SeldalioS10PortTypeClient : System.ServiceModel.ClientBase<BillCommon.SeldalioS10Service.SeldalioS10PortType>, BillCommon.SeldalioS10Service.SeldalioS10PortType {
        
        public SeldalioS10PortTypeClient() {
        }
        
        public SeldalioS10PortTypeClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public SeldalioS10PortTypeClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public SeldalioS10PortTypeClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public SeldalioS10PortTypeClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BillCommon.SeldalioS10Service.extenbitstatusSearchResponse BillCommon.SeldalioS10Service.SeldalioS10PortType.extenbitstatusSearch(BillCommon.SeldalioS10Service.extenbitstatusSearchRequest request) {
            return base.Channel.extenbitstatusSearch(request);
        }
        
        public string extenbitstatusSearch(string userNum) {
            BillCommon.SeldalioS10Service.extenbitstatusSearchRequest inValue = new BillCommon.SeldalioS10Service.extenbitstatusSearchRequest();
            inValue.userNum = userNum;
            BillCommon.SeldalioS10Service.extenbitstatusSearchResponse retVal = ((BillCommon.SeldalioS10Service.SeldalioS10PortType)(this)).extenbitstatusSearch(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BillCommon.SeldalioS10Service.getauthorityListResponse BillCommon.SeldalioS10Service.SeldalioS10PortType.getauthorityList(BillCommon.SeldalioS10Service.getauthorityListRequest request) {
            return base.Channel.getauthorityList(request);
        }
        
        public string getauthorityList(string query_c) {
            BillCommon.SeldalioS10Service.getauthorityListRequest inValue = new BillCommon.SeldalioS10Service.getauthorityListRequest();
            inValue.query_c = query_c;
            BillCommon.SeldalioS10Service.getauthorityListResponse retVal = ((BillCommon.SeldalioS10Service.SeldalioS10PortType)(this)).getauthorityList(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BillCommon.SeldalioS10Service.getextenauthorityListResponse BillCommon.SeldalioS10Service.SeldalioS10PortType.getextenauthorityList(BillCommon.SeldalioS10Service.getextenauthorityListRequest request) {
            return base.Channel.getextenauthorityList(request);
        }
        
        public string getextenauthorityList(string query_c) {
            BillCommon.SeldalioS10Service.getextenauthorityListRequest inValue = new BillCommon.SeldalioS10Service.getextenauthorityListRequest();
            inValue.query_c = query_c;
            BillCommon.SeldalioS10Service.getextenauthorityListResponse retVal = ((BillCommon.SeldalioS10Service.SeldalioS10PortType)(this)).getextenauthorityList(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BillCommon.SeldalioS10Service.getextenauthorityListinfoResponse BillCommon.SeldalioS10Service.SeldalioS10PortType.getextenauthorityListinfo(BillCommon.SeldalioS10Service.getextenauthorityListinfoRequest request) {
            return base.Channel.getextenauthorityListinfo(request);
        }
        
        public string getextenauthorityListinfo(string query_c) {
            BillCommon.SeldalioS10Service.getextenauthorityListinfoRequest inValue = new BillCommon.SeldalioS10Service.getextenauthorityListinfoRequest();
            inValue.query_c = query_c;
            BillCommon.SeldalioS10Service.getextenauthorityListinfoResponse retVal = ((BillCommon.SeldalioS10Service.SeldalioS10PortType)(this)).getextenauthorityListinfo(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BillCommon.SeldalioS10Service.extenbitstatusSetResponse BillCommon.SeldalioS10Service.SeldalioS10PortType.extenbitstatusSet(BillCommon.SeldalioS10Service.extenbitstatusSetRequest request) {
            return base.Channel.extenbitstatusSet(request);
        }
        
        public string extenbitstatusSet(string userNum, string position, string statusFlag) {
            BillCommon.SeldalioS10Service.extenbitstatusSetRequest inValue = new BillCommon.SeldalioS10Service.extenbitstatusSetRequest();
            inValue.userNum = userNum;
            inValue.position = position;
            inValue.statusFlag = statusFlag;
            BillCommon.SeldalioS10Service.extenbitstatusSetResponse retVal = ((BillCommon.SeldalioS10Service.SeldalioS10PortType)(this)).extenbitstatusSet(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BillCommon.SeldalioS10Service.abbreviatedialinfoAddResponse BillCommon.SeldalioS10Service.SeldalioS10PortType.abbreviatedialinfoAdd(BillCommon.SeldalioS10Service.abbreviatedialinfoAddRequest request) {
            return base.Channel.abbreviatedialinfoAdd(request);
        }
        
        public string abbreviatedialinfoAdd(string userNum, string abbreviateDial, string longNum) {
            BillCommon.SeldalioS10Service.abbreviatedialinfoAddRequest inValue = new BillCommon.SeldalioS10Service.abbreviatedialinfoAddRequest();
            inValue.userNum = userNum;
            inValue.abbreviateDial = abbreviateDial;
            inValue.longNum = longNum;
            BillCommon.SeldalioS10Service.abbreviatedialinfoAddResponse retVal = ((BillCommon.SeldalioS10Service.SeldalioS10PortType)(this)).abbreviatedialinfoAdd(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BillCommon.SeldalioS10Service.passwordlimitinfoAddResponse BillCommon.SeldalioS10Service.SeldalioS10PortType.passwordlimitinfoAdd(BillCommon.SeldalioS10Service.passwordlimitinfoAddRequest request) {
            return base.Channel.passwordlimitinfoAdd(request);
        }
        
        public string passwordlimitinfoAdd(string userNum, string pwd, string chkList) {
            BillCommon.SeldalioS10Service.passwordlimitinfoAddRequest inValue = new BillCommon.SeldalioS10Service.passwordlimitinfoAddRequest();
            inValue.userNum = userNum;
            inValue.pwd = pwd;
            inValue.chkList = chkList;
            BillCommon.SeldalioS10Service.passwordlimitinfoAddResponse retVal = ((BillCommon.SeldalioS10Service.SeldalioS10PortType)(this)).passwordlimitinfoAdd(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BillCommon.SeldalioS10Service.fwdinfoAddResponse BillCommon.SeldalioS10Service.SeldalioS10PortType.fwdinfoAdd(BillCommon.SeldalioS10Service.fwdinfoAddRequest request) {
            return base.Channel.fwdinfoAdd(request);
        }
        
        public string fwdinfoAdd(BillCommon.SeldalioS10Service.fwdadd fwdadd) {
            BillCommon.SeldalioS10Service.fwdinfoAddRequest inValue = new BillCommon.SeldalioS10Service.fwdinfoAddRequest();
            inValue.fwdadd = fwdadd;
            BillCommon.SeldalioS10Service.fwdinfoAddResponse retVal = ((BillCommon.SeldalioS10Service.SeldalioS10PortType)(this)).fwdinfoAdd(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BillCommon.SeldalioS10Service.DNDinfoAddResponse BillCommon.SeldalioS10Service.SeldalioS10PortType.DNDinfoAdd(BillCommon.SeldalioS10Service.DNDinfoAddRequest request) {
            return base.Channel.DNDinfoAdd(request);
        }
        
        public string DNDinfoAdd(BillCommon.SeldalioS10Service.DNDadd DNDadd) {
            BillCommon.SeldalioS10Service.DNDinfoAddRequest inValue = new BillCommon.SeldalioS10Service.DNDinfoAddRequest();
            inValue.DNDadd = DNDadd;
            BillCommon.SeldalioS10Service.DNDinfoAddResponse retVal = ((BillCommon.SeldalioS10Service.SeldalioS10PortType)(this)).DNDinfoAdd(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BillCommon.SeldalioS10Service.calllimitinfoAddResponse BillCommon.SeldalioS10Service.SeldalioS10PortType.calllimitinfoAdd(BillCommon.SeldalioS10Service.calllimitinfoAddRequest request) {
            return base.Channel.calllimitinfoAdd(request);
        }
        
        public string calllimitinfoAdd(BillCommon.SeldalioS10Service.calllimit calllimit) {
            BillCommon.SeldalioS10Service.calllimitinfoAddRequest inValue = new BillCommon.SeldalioS10Service.calllimitinfoAddRequest();
            inValue.calllimit = calllimit;
            BillCommon.SeldalioS10Service.calllimitinfoAddResponse retVal = ((BillCommon.SeldalioS10Service.SeldalioS10PortType)(this)).calllimitinfoAdd(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BillCommon.SeldalioS10Service.getSelectiongrpListResponse BillCommon.SeldalioS10Service.SeldalioS10PortType.getSelectiongrpList(BillCommon.SeldalioS10Service.getSelectiongrpListRequest request) {
            return base.Channel.getSelectiongrpList(request);
        }
        
        public string getSelectiongrpList(string page, string pageSize, string order, string query) {
            BillCommon.SeldalioS10Service.getSelectiongrpListRequest inValue = new BillCommon.SeldalioS10Service.getSelectiongrpListRequest();
            inValue.page = page;
            inValue.pageSize = pageSize;
            inValue.order = order;
            inValue.query = query;
            BillCommon.SeldalioS10Service.getSelectiongrpListResponse retVal = ((BillCommon.SeldalioS10Service.SeldalioS10PortType)(this)).getSelectiongrpList(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BillCommon.SeldalioS10Service.selectgrpinfoAddResponse BillCommon.SeldalioS10Service.SeldalioS10PortType.selectgrpinfoAdd(BillCommon.SeldalioS10Service.selectgrpinfoAddRequest request) {
            return base.Channel.selectgrpinfoAdd(request);
        }
        
        public string selectgrpinfoAdd(BillCommon.SeldalioS10Service.selectgrpinfo selectgrpinfo) {
            BillCommon.SeldalioS10Service.selectgrpinfoAddRequest inValue = new BillCommon.SeldalioS10Service.selectgrpinfoAddRequest();
            inValue.selectgrpinfo = selectgrpinfo;
            BillCommon.SeldalioS10Service.selectgrpinfoAddResponse retVal = ((BillCommon.SeldalioS10Service.SeldalioS10PortType)(this)).selectgrpinfoAdd(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BillCommon.SeldalioS10Service.selectgrpinfoDelResponse BillCommon.SeldalioS10Service.SeldalioS10PortType.selectgrpinfoDel(BillCommon.SeldalioS10Service.selectgrpinfoDelRequest request) {
            return base.Channel.selectgrpinfoDel(request);
        }
        
        public string selectgrpinfoDel(string groupNum) {
            BillCommon.SeldalioS10Service.selectgrpinfoDelRequest inValue = new BillCommon.SeldalioS10Service.selectgrpinfoDelRequest();
            inValue.groupNum = groupNum;
            BillCommon.SeldalioS10Service.selectgrpinfoDelResponse retVal = ((BillCommon.SeldalioS10Service.SeldalioS10PortType)(this)).selectgrpinfoDel(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BillCommon.SeldalioS10Service.getSelectiongrpuserinfoListResponse BillCommon.SeldalioS10Service.SeldalioS10PortType.getSelectiongrpuserinfoList(BillCommon.SeldalioS10Service.getSelectiongrpuserinfoListRequest request) {
            return base.Channel.getSelectiongrpuserinfoList(request);
        }
        
        public string getSelectiongrpuserinfoList(string groupNo) {
            BillCommon.SeldalioS10Service.getSelectiongrpuserinfoListRequest inValue = new BillCommon.SeldalioS10Service.getSelectiongrpuserinfoListRequest();
            inValue.groupNo = groupNo;
            BillCommon.SeldalioS10Service.getSelectiongrpuserinfoListResponse retVal = ((BillCommon.SeldalioS10Service.SeldalioS10PortType)(this)).getSelectiongrpuserinfoList(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BillCommon.SeldalioS10Service.selectgrpuserinfoAddResponse BillCommon.SeldalioS10Service.SeldalioS10PortType.selectgrpuserinfoAdd(BillCommon.SeldalioS10Service.selectgrpuserinfoAddRequest request) {
            return base.Channel.selectgrpuserinfoAdd(request);
        }
        
        public string selectgrpuserinfoAdd(BillCommon.SeldalioS10Service.selectgrpuserinfo selectgrpuserinfo) {
            BillCommon.SeldalioS10Service.selectgrpuserinfoAddRequest inValue = new BillCommon.SeldalioS10Service.selectgrpuserinfoAddRequest();
            inValue.selectgrpuserinfo = selectgrpuserinfo;
            BillCommon.SeldalioS10Service.selectgrpuserinfoAddResponse retVal = ((BillCommon.SeldalioS10Service.SeldalioS10PortType)(this)).selectgrpuserinfoAdd(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BillCommon.SeldalioS10Service.selectgrpuserinfoDelResponse BillCommon.SeldalioS10Service.SeldalioS10PortType.selectgrpuserinfoDel(BillCommon.SeldalioS10Service.selectgrpuserinfoDelRequest request) {
            return base.Channel.selectgrpuserinfoDel(request);
        }
        
        public string selectgrpuserinfoDel(string groupNum, string userNum) {
            BillCommon.SeldalioS10Service.selectgrpuserinfoDelRequest inValue = new BillCommon.SeldalioS10Service.selectgrpuserinfoDelRequest();
            inValue.groupNum = groupNum;
            inValue.userNum = userNum;
            BillCommon.SeldalioS10Service.selectgrpuserinfoDelResponse retVal = ((BillCommon.SeldalioS10Service.SeldalioS10PortType)(this)).selectgrpuserinfoDel(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BillCommon.SeldalioS10Service.blackandwhitelistinfoAddResponse BillCommon.SeldalioS10Service.SeldalioS10PortType.blackandwhitelistinfoAdd(BillCommon.SeldalioS10Service.blackandwhitelistinfoAddRequest request) {
            return base.Channel.blackandwhitelistinfoAdd(request);
        }
        
        public string blackandwhitelistinfoAdd(BillCommon.SeldalioS10Service.blackandwhitelistinfo blackandwhitelistinfo) {
            BillCommon.SeldalioS10Service.blackandwhitelistinfoAddRequest inValue = new BillCommon.SeldalioS10Service.blackandwhitelistinfoAddRequest();
            inValue.blackandwhitelistinfo = blackandwhitelistinfo;
            BillCommon.SeldalioS10Service.blackandwhitelistinfoAddResponse retVal = ((BillCommon.SeldalioS10Service.SeldalioS10PortType)(this)).blackandwhitelistinfoAdd(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BillCommon.SeldalioS10Service.getRbtfileinfoDetailResponse BillCommon.SeldalioS10Service.SeldalioS10PortType.getRbtfileinfoDetail(BillCommon.SeldalioS10Service.getRbtfileinfoDetailRequest request) {
            return base.Channel.getRbtfileinfoDetail(request);
        }
        
        public string getRbtfileinfoDetail(string query_c) {
            BillCommon.SeldalioS10Service.getRbtfileinfoDetailRequest inValue = new BillCommon.SeldalioS10Service.getRbtfileinfoDetailRequest();
            inValue.query_c = query_c;
            BillCommon.SeldalioS10Service.getRbtfileinfoDetailResponse retVal = ((BillCommon.SeldalioS10Service.SeldalioS10PortType)(this)).getRbtfileinfoDetail(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BillCommon.SeldalioS10Service.RBTfileinfoUploadResponse BillCommon.SeldalioS10Service.SeldalioS10PortType.RBTfileinfoUpload(BillCommon.SeldalioS10Service.RBTfileinfoUploadRequest request) {
            return base.Channel.RBTfileinfoUpload(request);
        }
        
        public string RBTfileinfoUpload(string filename, string filetype, string filesize, string files) {
            BillCommon.SeldalioS10Service.RBTfileinfoUploadRequest inValue = new BillCommon.SeldalioS10Service.RBTfileinfoUploadRequest();
            inValue.filename = filename;
            inValue.filetype = filetype;
            inValue.filesize = filesize;
            inValue.files = files;
            BillCommon.SeldalioS10Service.RBTfileinfoUploadResponse retVal = ((BillCommon.SeldalioS10Service.SeldalioS10PortType)(this)).RBTfileinfoUpload(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BillCommon.SeldalioS10Service.RBTfileinfoDelResponse BillCommon.SeldalioS10Service.SeldalioS10PortType.RBTfileinfoDel(BillCommon.SeldalioS10Service.RBTfileinfoDelRequest request) {
            return base.Channel.RBTfileinfoDel(request);
        }
        
        public string RBTfileinfoDel(string id) {
            BillCommon.SeldalioS10Service.RBTfileinfoDelRequest inValue = new BillCommon.SeldalioS10Service.RBTfileinfoDelRequest();
            inValue.id = id;
            BillCommon.SeldalioS10Service.RBTfileinfoDelResponse retVal = ((BillCommon.SeldalioS10Service.SeldalioS10PortType)(this)).RBTfileinfoDel(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BillCommon.SeldalioS10Service.RBTinfoAddResponse BillCommon.SeldalioS10Service.SeldalioS10PortType.RBTinfoAdd(BillCommon.SeldalioS10Service.RBTinfoAddRequest request) {
            return base.Channel.RBTinfoAdd(request);
        }
        
        public string RBTinfoAdd(BillCommon.SeldalioS10Service.rbtuserinfo rbtuserinfo) {
            BillCommon.SeldalioS10Service.RBTinfoAddRequest inValue = new BillCommon.SeldalioS10Service.RBTinfoAddRequest();
            inValue.rbtuserinfo = rbtuserinfo;
            BillCommon.SeldalioS10Service.RBTinfoAddResponse retVal = ((BillCommon.SeldalioS10Service.SeldalioS10PortType)(this)).RBTinfoAdd(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BillCommon.SeldalioS10Service.extenbusinessinfoSearchResponse BillCommon.SeldalioS10Service.SeldalioS10PortType.extenbusinessinfoSearch(BillCommon.SeldalioS10Service.extenbusinessinfoSearchRequest request) {
            return base.Channel.extenbusinessinfoSearch(request);
        }
        
        public string extenbusinessinfoSearch(string userNum, string type, string id, string page, string pageSize, string order) {
            BillCommon.SeldalioS10Service.extenbusinessinfoSearchRequest inValue = new BillCommon.SeldalioS10Service.extenbusinessinfoSearchRequest();
            inValue.userNum = userNum;
            inValue.type = type;
            inValue.id = id;
            inValue.page = page;
            inValue.pageSize = pageSize;
            inValue.order = order;
            BillCommon.SeldalioS10Service.extenbusinessinfoSearchResponse retVal = ((BillCommon.SeldalioS10Service.SeldalioS10PortType)(this)).extenbusinessinfoSearch(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BillCommon.SeldalioS10Service.extenbusinessinfoDelResponse BillCommon.SeldalioS10Service.SeldalioS10PortType.extenbusinessinfoDel(BillCommon.SeldalioS10Service.extenbusinessinfoDelRequest request) {
            return base.Channel.extenbusinessinfoDel(request);
        }
        
        public string extenbusinessinfoDel(string userNum, string type) {
            BillCommon.SeldalioS10Service.extenbusinessinfoDelRequest inValue = new BillCommon.SeldalioS10Service.extenbusinessinfoDelRequest();
            inValue.userNum = userNum;
            inValue.type = type;
            BillCommon.SeldalioS10Service.extenbusinessinfoDelResponse retVal = ((BillCommon.SeldalioS10Service.SeldalioS10PortType)(this)).extenbusinessinfoDel(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BillCommon.SeldalioS10Service.extenbusinessinfoDelByIDResponse BillCommon.SeldalioS10Service.SeldalioS10PortType.extenbusinessinfoDelByID(BillCommon.SeldalioS10Service.extenbusinessinfoDelByIDRequest request) {
            return base.Channel.extenbusinessinfoDelByID(request);
        }
        
        public string extenbusinessinfoDelByID(string id) {
            BillCommon.SeldalioS10Service.extenbusinessinfoDelByIDRequest inValue = new BillCommon.SeldalioS10Service.extenbusinessinfoDelByIDRequest();
            inValue.id = id;
            BillCommon.SeldalioS10Service.extenbusinessinfoDelByIDResponse retVal = ((BillCommon.SeldalioS10Service.SeldalioS10PortType)(this)).extenbusinessinfoDelByID(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BillCommon.SeldalioS10Service.clockinfoAddResponse BillCommon.SeldalioS10Service.SeldalioS10PortType.clockinfoAdd(BillCommon.SeldalioS10Service.clockinfoAddRequest request) {
            return base.Channel.clockinfoAdd(request);
        }
        
        public string clockinfoAdd(BillCommon.SeldalioS10Service.clockInsert clockInsert, int alarmNum) {
            BillCommon.SeldalioS10Service.clockinfoAddRequest inValue = new BillCommon.SeldalioS10Service.clockinfoAddRequest();
            inValue.clockInsert = clockInsert;
            inValue.alarmNum = alarmNum;
            BillCommon.SeldalioS10Service.clockinfoAddResponse retVal = ((BillCommon.SeldalioS10Service.SeldalioS10PortType)(this)).clockinfoAdd(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BillCommon.SeldalioS10Service.clockinfoDelResponse BillCommon.SeldalioS10Service.SeldalioS10PortType.clockinfoDel(BillCommon.SeldalioS10Service.clockinfoDelRequest request) {
            return base.Channel.clockinfoDel(request);
        }
        
        public string clockinfoDel(int id) {
            BillCommon.SeldalioS10Service.clockinfoDelRequest inValue = new BillCommon.SeldalioS10Service.clockinfoDelRequest();
            inValue.id = id;
            BillCommon.SeldalioS10Service.clockinfoDelResponse retVal = ((BillCommon.SeldalioS10Service.SeldalioS10PortType)(this)).clockinfoDel(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BillCommon.SeldalioS10Service.clockinfoDelMassResponse BillCommon.SeldalioS10Service.SeldalioS10PortType.clockinfoDelMass(BillCommon.SeldalioS10Service.clockinfoDelMassRequest request) {
            return base.Channel.clockinfoDelMass(request);
        }
        
        public string clockinfoDelMass(string userNum) {
            BillCommon.SeldalioS10Service.clockinfoDelMassRequest inValue = new BillCommon.SeldalioS10Service.clockinfoDelMassRequest();
            inValue.userNum = userNum;
            BillCommon.SeldalioS10Service.clockinfoDelMassResponse retVal = ((BillCommon.SeldalioS10Service.SeldalioS10PortType)(this)).clockinfoDelMass(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BillCommon.SeldalioS10Service.getVoiceMailInfoResponse BillCommon.SeldalioS10Service.SeldalioS10PortType.getVoiceMailInfo(BillCommon.SeldalioS10Service.getVoiceMailInfoRequest request) {
            return base.Channel.getVoiceMailInfo(request);
        }
        
        public string getVoiceMailInfo(string userNum) {
            BillCommon.SeldalioS10Service.getVoiceMailInfoRequest inValue = new BillCommon.SeldalioS10Service.getVoiceMailInfoRequest();
            inValue.userNum = userNum;
            BillCommon.SeldalioS10Service.getVoiceMailInfoResponse retVal = ((BillCommon.SeldalioS10Service.SeldalioS10PortType)(this)).getVoiceMailInfo(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BillCommon.SeldalioS10Service.getVoiceMailInfoDetailListResponse BillCommon.SeldalioS10Service.SeldalioS10PortType.getVoiceMailInfoDetailList(BillCommon.SeldalioS10Service.getVoiceMailInfoDetailListRequest request) {
            return base.Channel.getVoiceMailInfoDetailList(request);
        }
        
        public string getVoiceMailInfoDetailList(BillCommon.SeldalioS10Service.VoiceMailInfoDetailQuery VoiceMailInfoDetailQuery) {
            BillCommon.SeldalioS10Service.getVoiceMailInfoDetailListRequest inValue = new BillCommon.SeldalioS10Service.getVoiceMailInfoDetailListRequest();
            inValue.VoiceMailInfoDetailQuery = VoiceMailInfoDetailQuery;
            BillCommon.SeldalioS10Service.getVoiceMailInfoDetailListResponse retVal = ((BillCommon.SeldalioS10Service.SeldalioS10PortType)(this)).getVoiceMailInfoDetailList(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BillCommon.SeldalioS10Service.getVoiceMailInfoDetailListByOrderResponse BillCommon.SeldalioS10Service.SeldalioS10PortType.getVoiceMailInfoDetailListByOrder(BillCommon.SeldalioS10Service.getVoiceMailInfoDetailListByOrderRequest request) {
            return base.Channel.getVoiceMailInfoDetailListByOrder(request);
        }
        
        public string getVoiceMailInfoDetailListByOrder(BillCommon.SeldalioS10Service.VoiceMailInfoDetailQuery VoiceMailInfoDetailQuery) {
            BillCommon.SeldalioS10Service.getVoiceMailInfoDetailListByOrderRequest inValue = new BillCommon.SeldalioS10Service.getVoiceMailInfoDetailListByOrderRequest();
            inValue.VoiceMailInfoDetailQuery = VoiceMailInfoDetailQuery;
            BillCommon.SeldalioS10Service.getVoiceMailInfoDetailListByOrderResponse retVal = ((BillCommon.SeldalioS10Service.SeldalioS10PortType)(this)).getVoiceMailInfoDetailListByOrder(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BillCommon.SeldalioS10Service.getCdrListResponse BillCommon.SeldalioS10Service.SeldalioS10PortType.getCdrList(BillCommon.SeldalioS10Service.getCdrListRequest request) {
            return base.Channel.getCdrList(request);
        }
        
        public string getCdrList(BillCommon.SeldalioS10Service.VoiceMailInfoDetailQuery VoiceMailInfoDetailQuery) {
            BillCommon.SeldalioS10Service.getCdrListRequest inValue = new BillCommon.SeldalioS10Service.getCdrListRequest();
            inValue.VoiceMailInfoDetailQuery = VoiceMailInfoDetailQuery;
            BillCommon.SeldalioS10Service.getCdrListResponse retVal = ((BillCommon.SeldalioS10Service.SeldalioS10PortType)(this)).getCdrList(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BillCommon.SeldalioS10Service.cdrVoicefileDelResponse BillCommon.SeldalioS10Service.SeldalioS10PortType.cdrVoicefileDel(BillCommon.SeldalioS10Service.cdrVoicefileDelRequest request) {
            return base.Channel.cdrVoicefileDel(request);
        }
        
        public string cdrVoicefileDel(string query) {
            BillCommon.SeldalioS10Service.cdrVoicefileDelRequest inValue = new BillCommon.SeldalioS10Service.cdrVoicefileDelRequest();
            inValue.query = query;
            BillCommon.SeldalioS10Service.cdrVoicefileDelResponse retVal = ((BillCommon.SeldalioS10Service.SeldalioS10PortType)(this)).cdrVoicefileDel(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BillCommon.SeldalioS10Service.getVoiceMailUrlResponse BillCommon.SeldalioS10Service.SeldalioS10PortType.getVoiceMailUrl(BillCommon.SeldalioS10Service.getVoiceMailUrlRequest request) {
            return base.Channel.getVoiceMailUrl(request);
        }
        
        public string getVoiceMailUrl(string chknum) {
            BillCommon.SeldalioS10Service.getVoiceMailUrlRequest inValue = new BillCommon.SeldalioS10Service.getVoiceMailUrlRequest();
            inValue.chknum = chknum;
            BillCommon.SeldalioS10Service.getVoiceMailUrlResponse retVal = ((BillCommon.SeldalioS10Service.SeldalioS10PortType)(this)).getVoiceMailUrl(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BillCommon.SeldalioS10Service.getVoiceMailUrlEResponse BillCommon.SeldalioS10Service.SeldalioS10PortType.getVoiceMailUrlE(BillCommon.SeldalioS10Service.getVoiceMailUrlERequest request) {
            return base.Channel.getVoiceMailUrlE(request);
        }
        
        public string getVoiceMailUrlE(string chknum) {
            BillCommon.SeldalioS10Service.getVoiceMailUrlERequest inValue = new BillCommon.SeldalioS10Service.getVoiceMailUrlERequest();
            inValue.chknum = chknum;
            BillCommon.SeldalioS10Service.getVoiceMailUrlEResponse retVal = ((BillCommon.SeldalioS10Service.SeldalioS10PortType)(this)).getVoiceMailUrlE(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BillCommon.SeldalioS10Service.voicemailinfoAddResponse BillCommon.SeldalioS10Service.SeldalioS10PortType.voicemailinfoAdd(BillCommon.SeldalioS10Service.voicemailinfoAddRequest request) {
            return base.Channel.voicemailinfoAdd(request);
        }
        
        public string voicemailinfoAdd(BillCommon.SeldalioS10Service.vmInsert vmInsert) {
            BillCommon.SeldalioS10Service.voicemailinfoAddRequest inValue = new BillCommon.SeldalioS10Service.voicemailinfoAddRequest();
            inValue.vmInsert = vmInsert;
            BillCommon.SeldalioS10Service.voicemailinfoAddResponse retVal = ((BillCommon.SeldalioS10Service.SeldalioS10PortType)(this)).voicemailinfoAdd(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BillCommon.SeldalioS10Service.voicemailinfoDelmassResponse BillCommon.SeldalioS10Service.SeldalioS10PortType.voicemailinfoDelmass(BillCommon.SeldalioS10Service.voicemailinfoDelmassRequest request) {
            return base.Channel.voicemailinfoDelmass(request);
        }
        
        public string voicemailinfoDelmass(string userNum) {
            BillCommon.SeldalioS10Service.voicemailinfoDelmassRequest inValue = new BillCommon.SeldalioS10Service.voicemailinfoDelmassRequest();
            inValue.userNum = userNum;
            BillCommon.SeldalioS10Service.voicemailinfoDelmassResponse retVal = ((BillCommon.SeldalioS10Service.SeldalioS10PortType)(this)).voicemailinfoDelmass(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BillCommon.SeldalioS10Service.getcentrexgrpuserinfolistResponse BillCommon.SeldalioS10Service.SeldalioS10PortType.getcentrexgrpuserinfolist(BillCommon.SeldalioS10Service.getcentrexgrpuserinfolistRequest request) {
            return base.Channel.getcentrexgrpuserinfolist(request);
        }
        
        public string getcentrexgrpuserinfolist(string query_c) {
            BillCommon.SeldalioS10Service.getcentrexgrpuserinfolistRequest inValue = new BillCommon.SeldalioS10Service.getcentrexgrpuserinfolistRequest();
            inValue.query_c = query_c;
            BillCommon.SeldalioS10Service.getcentrexgrpuserinfolistResponse retVal = ((BillCommon.SeldalioS10Service.SeldalioS10PortType)(this)).getcentrexgrpuserinfolist(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BillCommon.SeldalioS10Service.centrexserviceListResponse BillCommon.SeldalioS10Service.SeldalioS10PortType.centrexserviceList(BillCommon.SeldalioS10Service.centrexserviceListRequest request) {
            return base.Channel.centrexserviceList(request);
        }
        
        public string centrexserviceList(string query_c) {
            BillCommon.SeldalioS10Service.centrexserviceListRequest inValue = new BillCommon.SeldalioS10Service.centrexserviceListRequest();
            inValue.query_c = query_c;
            BillCommon.SeldalioS10Service.centrexserviceListResponse retVal = ((BillCommon.SeldalioS10Service.SeldalioS10PortType)(this)).centrexserviceList(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BillCommon.SeldalioS10Service.userNumOfCentrexServiceResponse BillCommon.SeldalioS10Service.SeldalioS10PortType.userNumOfCentrexService(BillCommon.SeldalioS10Service.userNumOfCentrexServiceRequest request) {
            return base.Channel.userNumOfCentrexService(request);
        }
        
        public string userNumOfCentrexService(string groupNum) {
            BillCommon.SeldalioS10Service.userNumOfCentrexServiceRequest inValue = new BillCommon.SeldalioS10Service.userNumOfCentrexServiceRequest();
            inValue.groupNum = groupNum;
            BillCommon.SeldalioS10Service.userNumOfCentrexServiceResponse retVal = ((BillCommon.SeldalioS10Service.SeldalioS10PortType)(this)).userNumOfCentrexService(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BillCommon.SeldalioS10Service.operatorSelectCentrexServiceResponse BillCommon.SeldalioS10Service.SeldalioS10PortType.operatorSelectCentrexService(BillCommon.SeldalioS10Service.operatorSelectCentrexServiceRequest request) {
            return base.Channel.operatorSelectCentrexService(request);
        }
        
        public string operatorSelectCentrexService(string userNum, string groupIDAndPriority) {
            BillCommon.SeldalioS10Service.operatorSelectCentrexServiceRequest inValue = new BillCommon.SeldalioS10Service.operatorSelectCentrexServiceRequest();
            inValue.userNum = userNum;
            inValue.groupIDAndPriority = groupIDAndPriority;
            BillCommon.SeldalioS10Service.operatorSelectCentrexServiceResponse retVal = ((BillCommon.SeldalioS10Service.SeldalioS10PortType)(this)).operatorSelectCentrexService(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BillCommon.SeldalioS10Service.centrexserviceAddResponse BillCommon.SeldalioS10Service.SeldalioS10PortType.centrexserviceAdd(BillCommon.SeldalioS10Service.centrexserviceAddRequest request) {
            return base.Channel.centrexserviceAdd(request);
        }
        
        public string centrexserviceAdd(BillCommon.SeldalioS10Service.centrexserviceInsert centrexserviceInsert) {
            BillCommon.SeldalioS10Service.centrexserviceAddRequest inValue = new BillCommon.SeldalioS10Service.centrexserviceAddRequest();
            inValue.centrexserviceInsert = centrexserviceInsert;
            BillCommon.SeldalioS10Service.centrexserviceAddResponse retVal = ((BillCommon.SeldalioS10Service.SeldalioS10PortType)(this)).centrexserviceAdd(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BillCommon.SeldalioS10Service.centrexserviceUpdateResponse BillCommon.SeldalioS10Service.SeldalioS10PortType.centrexserviceUpdate(BillCommon.SeldalioS10Service.centrexserviceUpdateRequest request) {
            return base.Channel.centrexserviceUpdate(request);
        }
        
        public string centrexserviceUpdate(BillCommon.SeldalioS10Service.centrexserviceUpdate centrexserviceUpdate1, int id) {
            BillCommon.SeldalioS10Service.centrexserviceUpdateRequest inValue = new BillCommon.SeldalioS10Service.centrexserviceUpdateRequest();
            inValue.centrexserviceUpdate = centrexserviceUpdate1;
            inValue.id = id;
            BillCommon.SeldalioS10Service.centrexserviceUpdateResponse retVal = ((BillCommon.SeldalioS10Service.SeldalioS10PortType)(this)).centrexserviceUpdate(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BillCommon.SeldalioS10Service.centrexserviceDelResponse BillCommon.SeldalioS10Service.SeldalioS10PortType.centrexserviceDel(BillCommon.SeldalioS10Service.centrexserviceDelRequest request) {
            return base.Channel.centrexserviceDel(request);
        }
        
        public string centrexserviceDel(int id) {
            BillCommon.SeldalioS10Service.centrexserviceDelRequest inValue = new BillCommon.SeldalioS10Service.centrexserviceDelRequest();
            inValue.id = id;
            BillCommon.SeldalioS10Service.centrexserviceDelResponse retVal = ((BillCommon.SeldalioS10Service.SeldalioS10PortType)(this)).centrexserviceDel(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BillCommon.SeldalioS10Service.getcentrexserviceInfoResponse BillCommon.SeldalioS10Service.SeldalioS10PortType.getcentrexserviceInfo(BillCommon.SeldalioS10Service.getcentrexserviceInfoRequest request) {
            return base.Channel.getcentrexserviceInfo(request);
        }
        
        public string getcentrexserviceInfo(string query_c) {
            BillCommon.SeldalioS10Service.getcentrexserviceInfoRequest inValue = new BillCommon.SeldalioS10Service.getcentrexserviceInfoRequest();
            inValue.query_c = query_c;
            BillCommon.SeldalioS10Service.getcentrexserviceInfoResponse retVal = ((BillCommon.SeldalioS10Service.SeldalioS10PortType)(this)).getcentrexserviceInfo(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BillCommon.SeldalioS10Service.onepassinfoAddResponse BillCommon.SeldalioS10Service.SeldalioS10PortType.onepassinfoAdd(BillCommon.SeldalioS10Service.onepassinfoAddRequest request) {
            return base.Channel.onepassinfoAdd(request);
        }
        
        public string onepassinfoAdd(string userNum, string terminalStr, string otherStr) {
            BillCommon.SeldalioS10Service.onepassinfoAddRequest inValue = new BillCommon.SeldalioS10Service.onepassinfoAddRequest();
            inValue.userNum = userNum;
            inValue.terminalStr = terminalStr;
            inValue.otherStr = otherStr;
            BillCommon.SeldalioS10Service.onepassinfoAddResponse retVal = ((BillCommon.SeldalioS10Service.SeldalioS10PortType)(this)).onepassinfoAdd(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BillCommon.SeldalioS10Service.onepassinfoModifyResponse BillCommon.SeldalioS10Service.SeldalioS10PortType.onepassinfoModify(BillCommon.SeldalioS10Service.onepassinfoModifyRequest request) {
            return base.Channel.onepassinfoModify(request);
        }
        
        public string onepassinfoModify(string chkNum, string dataString) {
            BillCommon.SeldalioS10Service.onepassinfoModifyRequest inValue = new BillCommon.SeldalioS10Service.onepassinfoModifyRequest();
            inValue.chkNum = chkNum;
            inValue.dataString = dataString;
            BillCommon.SeldalioS10Service.onepassinfoModifyResponse retVal = ((BillCommon.SeldalioS10Service.SeldalioS10PortType)(this)).onepassinfoModify(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BillCommon.SeldalioS10Service.dialAMIResponse BillCommon.SeldalioS10Service.SeldalioS10PortType.dialAMI(BillCommon.SeldalioS10Service.dialAMIRequest request) {
            return base.Channel.dialAMI(request);
        }
        
        public string dialAMI(string callingNum, string calledNum) {
            BillCommon.SeldalioS10Service.dialAMIRequest inValue = new BillCommon.SeldalioS10Service.dialAMIRequest();
            inValue.callingNum = callingNum;
            inValue.calledNum = calledNum;
            BillCommon.SeldalioS10Service.dialAMIResponse retVal = ((BillCommon.SeldalioS10Service.SeldalioS10PortType)(this)).dialAMI(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BillCommon.SeldalioS10Service.getcalllimitaddinfolistDetialResponse BillCommon.SeldalioS10Service.SeldalioS10PortType.getcalllimitaddinfolistDetial(BillCommon.SeldalioS10Service.getcalllimitaddinfolistDetialRequest request) {
            return base.Channel.getcalllimitaddinfolistDetial(request);
        }
        
        public string getcalllimitaddinfolistDetial(string query_c) {
            BillCommon.SeldalioS10Service.getcalllimitaddinfolistDetialRequest inValue = new BillCommon.SeldalioS10Service.getcalllimitaddinfolistDetialRequest();
            inValue.query_c = query_c;
            BillCommon.SeldalioS10Service.getcalllimitaddinfolistDetialResponse retVal = ((BillCommon.SeldalioS10Service.SeldalioS10PortType)(this)).getcalllimitaddinfolistDetial(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BillCommon.SeldalioS10Service.setbitstatusResponse BillCommon.SeldalioS10Service.SeldalioS10PortType.setbitstatus(BillCommon.SeldalioS10Service.setbitstatusRequest request) {
            return base.Channel.setbitstatus(request);
        }
        
        public string setbitstatus(string userNum, string chkList, string id) {
            BillCommon.SeldalioS10Service.setbitstatusRequest inValue = new BillCommon.SeldalioS10Service.setbitstatusRequest();
            inValue.userNum = userNum;
            inValue.chkList = chkList;
            inValue.id = id;
            BillCommon.SeldalioS10Service.setbitstatusResponse retVal = ((BillCommon.SeldalioS10Service.SeldalioS10PortType)(this)).setbitstatus(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BillCommon.SeldalioS10Service.ModifybitstatusResponse BillCommon.SeldalioS10Service.SeldalioS10PortType.Modifybitstatus(BillCommon.SeldalioS10Service.ModifybitstatusRequest request) {
            return base.Channel.Modifybitstatus(request);
        }
        
        public string Modifybitstatus(string chknum, string chkList) {
            BillCommon.SeldalioS10Service.ModifybitstatusRequest inValue = new BillCommon.SeldalioS10Service.ModifybitstatusRequest();
            inValue.chknum = chknum;
            inValue.chkList = chkList;
            BillCommon.SeldalioS10Service.ModifybitstatusResponse retVal = ((BillCommon.SeldalioS10Service.SeldalioS10PortType)(this)).Modifybitstatus(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BillCommon.SeldalioS10Service.DelbitstatusResponse BillCommon.SeldalioS10Service.SeldalioS10PortType.Delbitstatus(BillCommon.SeldalioS10Service.DelbitstatusRequest request) {
            return base.Channel.Delbitstatus(request);
        }
        
        public string Delbitstatus(string chknum) {
            BillCommon.SeldalioS10Service.DelbitstatusRequest inValue = new BillCommon.SeldalioS10Service.DelbitstatusRequest();
            inValue.chknum = chknum;
            BillCommon.SeldalioS10Service.DelbitstatusResponse retVal = ((BillCommon.SeldalioS10Service.SeldalioS10PortType)(this)).Delbitstatus(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BillCommon.SeldalioS10Service.DelmassbitstatusResponse BillCommon.SeldalioS10Service.SeldalioS10PortType.Delmassbitstatus(BillCommon.SeldalioS10Service.DelmassbitstatusRequest request) {
            return base.Channel.Delmassbitstatus(request);
        }
        
        public string Delmassbitstatus(string userNum) {
            BillCommon.SeldalioS10Service.DelmassbitstatusRequest inValue = new BillCommon.SeldalioS10Service.DelmassbitstatusRequest();
            inValue.userNum = userNum;
            BillCommon.SeldalioS10Service.DelmassbitstatusResponse retVal = ((BillCommon.SeldalioS10Service.SeldalioS10PortType)(this)).Delmassbitstatus(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BillCommon.SeldalioS10Service.getexteninfoAuthResponse BillCommon.SeldalioS10Service.SeldalioS10PortType.getexteninfoAuth(BillCommon.SeldalioS10Service.getexteninfoAuthRequest request) {
            return base.Channel.getexteninfoAuth(request);
        }
        
        public string getexteninfoAuth(string query_c) {
            BillCommon.SeldalioS10Service.getexteninfoAuthRequest inValue = new BillCommon.SeldalioS10Service.getexteninfoAuthRequest();
            inValue.query_c = query_c;
            BillCommon.SeldalioS10Service.getexteninfoAuthResponse retVal = ((BillCommon.SeldalioS10Service.SeldalioS10PortType)(this)).getexteninfoAuth(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BillCommon.SeldalioS10Service.getexteninfoDetailResponse BillCommon.SeldalioS10Service.SeldalioS10PortType.getexteninfoDetail(BillCommon.SeldalioS10Service.getexteninfoDetailRequest request) {
            return base.Channel.getexteninfoDetail(request);
        }
        
        public string getexteninfoDetail(string query_c) {
            BillCommon.SeldalioS10Service.getexteninfoDetailRequest inValue = new BillCommon.SeldalioS10Service.getexteninfoDetailRequest();
            inValue.query_c = query_c;
            BillCommon.SeldalioS10Service.getexteninfoDetailResponse retVal = ((BillCommon.SeldalioS10Service.SeldalioS10PortType)(this)).getexteninfoDetail(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BillCommon.SeldalioS10Service.getExtenRuleArrResponse BillCommon.SeldalioS10Service.SeldalioS10PortType.getExtenRuleArr(BillCommon.SeldalioS10Service.getExtenRuleArrRequest request) {
            return base.Channel.getExtenRuleArr(request);
        }
        
        public string getExtenRuleArr(string query_c) {
            BillCommon.SeldalioS10Service.getExtenRuleArrRequest inValue = new BillCommon.SeldalioS10Service.getExtenRuleArrRequest();
            inValue.query_c = query_c;
            BillCommon.SeldalioS10Service.getExtenRuleArrResponse retVal = ((BillCommon.SeldalioS10Service.SeldalioS10PortType)(this)).getExtenRuleArr(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BillCommon.SeldalioS10Service.getPswFromSipuserResponse BillCommon.SeldalioS10Service.SeldalioS10PortType.getPswFromSipuser(BillCommon.SeldalioS10Service.getPswFromSipuserRequest request) {
            return base.Channel.getPswFromSipuser(request);
        }
        
        public string getPswFromSipuser(string query_c) {
            BillCommon.SeldalioS10Service.getPswFromSipuserRequest inValue = new BillCommon.SeldalioS10Service.getPswFromSipuserRequest();
            inValue.query_c = query_c;
            BillCommon.SeldalioS10Service.getPswFromSipuserResponse retVal = ((BillCommon.SeldalioS10Service.SeldalioS10PortType)(this)).getPswFromSipuser(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BillCommon.SeldalioS10Service.getRowCountsResponse BillCommon.SeldalioS10Service.SeldalioS10PortType.getRowCounts(BillCommon.SeldalioS10Service.getRowCountsRequest request) {
            return base.Channel.getRowCounts(request);
        }
        
        public string getRowCounts(string table, string query_c) {
            BillCommon.SeldalioS10Service.getRowCountsRequest inValue = new BillCommon.SeldalioS10Service.getRowCountsRequest();
            inValue.table = table;
            inValue.query_c = query_c;
            BillCommon.SeldalioS10Service.getRowCountsResponse retVal = ((BillCommon.SeldalioS10Service.SeldalioS10PortType)(this)).getRowCounts(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BillCommon.SeldalioS10Service.getTableOneRowResponse BillCommon.SeldalioS10Service.SeldalioS10PortType.getTableOneRow(BillCommon.SeldalioS10Service.getTableOneRowRequest request) {
            return base.Channel.getTableOneRow(request);
        }
        
        public string getTableOneRow(string table, string field, string query_c) {
            BillCommon.SeldalioS10Service.getTableOneRowRequest inValue = new BillCommon.SeldalioS10Service.getTableOneRowRequest();
            inValue.table = table;
            inValue.field = field;
            inValue.query_c = query_c;
            BillCommon.SeldalioS10Service.getTableOneRowResponse retVal = ((BillCommon.SeldalioS10Service.SeldalioS10PortType)(this)).getTableOneRow(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BillCommon.SeldalioS10Service.getTableRowsResponse BillCommon.SeldalioS10Service.SeldalioS10PortType.getTableRows(BillCommon.SeldalioS10Service.getTableRowsRequest request) {
            return base.Channel.getTableRows(request);
        }
        
        public string getTableRows(string table, string fileds, string query_c) {
            BillCommon.SeldalioS10Service.getTableRowsRequest inValue = new BillCommon.SeldalioS10Service.getTableRowsRequest();
            inValue.table = table;
            inValue.fileds = fileds;
            inValue.query_c = query_c;
            BillCommon.SeldalioS10Service.getTableRowsResponse retVal = ((BillCommon.SeldalioS10Service.SeldalioS10PortType)(this)).getTableRows(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BillCommon.SeldalioS10Service.updateTableRowsResponse BillCommon.SeldalioS10Service.SeldalioS10PortType.updateTableRows(BillCommon.SeldalioS10Service.updateTableRowsRequest request) {
            return base.Channel.updateTableRows(request);
        }
        
        public string updateTableRows(string table, string fields, string query_c) {
            BillCommon.SeldalioS10Service.updateTableRowsRequest inValue = new BillCommon.SeldalioS10Service.updateTableRowsRequest();
            inValue.table = table;
            inValue.fields = fields;
            inValue.query_c = query_c;
            BillCommon.SeldalioS10Service.updateTableRowsResponse retVal = ((BillCommon.SeldalioS10Service.SeldalioS10PortType)(this)).updateTableRows(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BillCommon.SeldalioS10Service.SetextenAuthResponse BillCommon.SeldalioS10Service.SeldalioS10PortType.SetextenAuth(BillCommon.SeldalioS10Service.SetextenAuthRequest request) {
            return base.Channel.SetextenAuth(request);
        }
        
        public string SetextenAuth(string userNum, string baseAuth) {
            BillCommon.SeldalioS10Service.SetextenAuthRequest inValue = new BillCommon.SeldalioS10Service.SetextenAuthRequest();
            inValue.userNum = userNum;
            inValue.baseAuth = baseAuth;
            BillCommon.SeldalioS10Service.SetextenAuthResponse retVal = ((BillCommon.SeldalioS10Service.SeldalioS10PortType)(this)).SetextenAuth(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BillCommon.SeldalioS10Service.GetextenAuthResponse BillCommon.SeldalioS10Service.SeldalioS10PortType.GetextenAuth(BillCommon.SeldalioS10Service.GetextenAuthRequest request) {
            return base.Channel.GetextenAuth(request);
        }
        
        public string GetextenAuth(string userNum) {
            BillCommon.SeldalioS10Service.GetextenAuthRequest inValue = new BillCommon.SeldalioS10Service.GetextenAuthRequest();
            inValue.userNum = userNum;
            BillCommon.SeldalioS10Service.GetextenAuthResponse retVal = ((BillCommon.SeldalioS10Service.SeldalioS10PortType)(this)).GetextenAuth(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BillCommon.SeldalioS10Service.SetSBCinfoResponse BillCommon.SeldalioS10Service.SeldalioS10PortType.SetSBCinfo(BillCommon.SeldalioS10Service.SetSBCinfoRequest request) {
            return base.Channel.SetSBCinfo(request);
        }
        
        public string SetSBCinfo(BillCommon.SeldalioS10Service.sbcinfo sbcinfo) {
            BillCommon.SeldalioS10Service.SetSBCinfoRequest inValue = new BillCommon.SeldalioS10Service.SetSBCinfoRequest();
            inValue.sbcinfo = sbcinfo;
            BillCommon.SeldalioS10Service.SetSBCinfoResponse retVal = ((BillCommon.SeldalioS10Service.SeldalioS10PortType)(this)).SetSBCinfo(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BillCommon.SeldalioS10Service.SetIMSinfoResponse BillCommon.SeldalioS10Service.SeldalioS10PortType.SetIMSinfo(BillCommon.SeldalioS10Service.SetIMSinfoRequest request) {
            return base.Channel.SetIMSinfo(request);
        }
        
        public string SetIMSinfo(BillCommon.SeldalioS10Service.IMSinfo IMSinfo) {
            BillCommon.SeldalioS10Service.SetIMSinfoRequest inValue = new BillCommon.SeldalioS10Service.SetIMSinfoRequest();
            inValue.IMSinfo = IMSinfo;
            BillCommon.SeldalioS10Service.SetIMSinfoResponse retVal = ((BillCommon.SeldalioS10Service.SeldalioS10PortType)(this)).SetIMSinfo(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BillCommon.SeldalioS10Service.DelIMSinfoResponse BillCommon.SeldalioS10Service.SeldalioS10PortType.DelIMSinfo(BillCommon.SeldalioS10Service.DelIMSinfoRequest request) {
            return base.Channel.DelIMSinfo(request);
        }
        
        public string DelIMSinfo(string IMSNum) {
            BillCommon.SeldalioS10Service.DelIMSinfoRequest inValue = new BillCommon.SeldalioS10Service.DelIMSinfoRequest();
            inValue.IMSNum = IMSNum;
            BillCommon.SeldalioS10Service.DelIMSinfoResponse retVal = ((BillCommon.SeldalioS10Service.SeldalioS10PortType)(this)).DelIMSinfo(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BillCommon.SeldalioS10Service.getTableOptionsShortResponse BillCommon.SeldalioS10Service.SeldalioS10PortType.getTableOptionsShort(BillCommon.SeldalioS10Service.getTableOptionsShortRequest request) {
            return base.Channel.getTableOptionsShort(request);
        }
        
        public string getTableOptionsShort(string table, string fileds, string order, string chked, string query_c) {
            BillCommon.SeldalioS10Service.getTableOptionsShortRequest inValue = new BillCommon.SeldalioS10Service.getTableOptionsShortRequest();
            inValue.table = table;
            inValue.fileds = fileds;
            inValue.order = order;
            inValue.chked = chked;
            inValue.query_c = query_c;
            BillCommon.SeldalioS10Service.getTableOptionsShortResponse retVal = ((BillCommon.SeldalioS10Service.SeldalioS10PortType)(this)).getTableOptionsShort(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BillCommon.SeldalioS10Service.getOutPrefixResponse BillCommon.SeldalioS10Service.SeldalioS10PortType.getOutPrefix(BillCommon.SeldalioS10Service.getOutPrefixRequest request) {
            return base.Channel.getOutPrefix(request);
        }
        
        public string getOutPrefix(string groupNum) {
            BillCommon.SeldalioS10Service.getOutPrefixRequest inValue = new BillCommon.SeldalioS10Service.getOutPrefixRequest();
            inValue.groupNum = groupNum;
            BillCommon.SeldalioS10Service.getOutPrefixResponse retVal = ((BillCommon.SeldalioS10Service.SeldalioS10PortType)(this)).getOutPrefix(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BillCommon.SeldalioS10Service.getsNumResponse BillCommon.SeldalioS10Service.SeldalioS10PortType.getsNum(BillCommon.SeldalioS10Service.getsNumRequest request) {
            return base.Channel.getsNum(request);
        }
        
        public string getsNum(string extenNum) {
            BillCommon.SeldalioS10Service.getsNumRequest inValue = new BillCommon.SeldalioS10Service.getsNumRequest();
            inValue.extenNum = extenNum;
            BillCommon.SeldalioS10Service.getsNumResponse retVal = ((BillCommon.SeldalioS10Service.SeldalioS10PortType)(this)).getsNum(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BillCommon.SeldalioS10Service.getCTIchannelnumResponse BillCommon.SeldalioS10Service.SeldalioS10PortType.getCTIchannelnum(BillCommon.SeldalioS10Service.getCTIchannelnumRequest request) {
            return base.Channel.getCTIchannelnum(request);
        }
        
        public string getCTIchannelnum() {
            BillCommon.SeldalioS10Service.getCTIchannelnumRequest inValue = new BillCommon.SeldalioS10Service.getCTIchannelnumRequest();
            BillCommon.SeldalioS10Service.getCTIchannelnumResponse retVal = ((BillCommon.SeldalioS10Service.SeldalioS10PortType)(this)).getCTIchannelnum(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BillCommon.SeldalioS10Service.getPCnumResponse BillCommon.SeldalioS10Service.SeldalioS10PortType.getPCnum(BillCommon.SeldalioS10Service.getPCnumRequest request) {
            return base.Channel.getPCnum(request);
        }
        
        public string getPCnum() {
            BillCommon.SeldalioS10Service.getPCnumRequest inValue = new BillCommon.SeldalioS10Service.getPCnumRequest();
            BillCommon.SeldalioS10Service.getPCnumResponse retVal = ((BillCommon.SeldalioS10Service.SeldalioS10PortType)(this)).getPCnum(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BillCommon.SeldalioS10Service.dialChangeResponse BillCommon.SeldalioS10Service.SeldalioS10PortType.dialChange(BillCommon.SeldalioS10Service.dialChangeRequest request) {
            return base.Channel.dialChange(request);
        }
        
        public string dialChange(string callingNum, string calledNum, string callingtype, string bindtype) {
            BillCommon.SeldalioS10Service.dialChangeRequest inValue = new BillCommon.SeldalioS10Service.dialChangeRequest();
            inValue.callingNum = callingNum;
            inValue.calledNum = calledNum;
            inValue.callingtype = callingtype;
            inValue.bindtype = bindtype;
            BillCommon.SeldalioS10Service.dialChangeResponse retVal = ((BillCommon.SeldalioS10Service.SeldalioS10PortType)(this)).dialChange(inValue);
            return retVal.@return;
        }
    }
}
