/*
 * Answers whether an authority type is licensed, either from a Sentinel HASP key or from an
 * offline code string, and also reads the key's id, applies key updates and checks that a key is
 * present. The static EncryptionType chooses the source for every IsAuthority call: 0 logs in to a
 * key feature picked per authority type, any other value parses AuthorizationCode, which must be
 * filled in beforehand. IsAuthority, LoginDefaultDemo and CheckSoftDog all log in with the same
 * vendor code and scope constants. IsAuthority and GetSafeNetCode store their session in the
 * shared hasp field, replacing any earlier one, while CheckSoftDog uses its own session and
 * disposes it.
 */
using System;
using System.Linq;
using Aladdin.HASP;
using System.Xml;
using TELSALIA.BillCommon.Models.CustomModel.Enums;

namespace SafeNetAuthorized
{
    public class AuthorizedInfo
    {

        /*****授权类型，取值0代表硬件加密;1代表离线授权*****/
        public static int EncryptionType = 0;
        
        /// <summary>
        /// 授权代码字符串
        /// </summary>
        public static string AuthorizationCode = "";


        /// <summary>
        /// 登录对象
        /// </summary>
        private Hasp hasp;

        /// <summary>
        /// Scope XML holding a single empty haspscope element, passed with the vendor code to every
        /// Login call in this class.
        /// </summary>
        private const string defaultScope = "<?xml version=\"1.0\" encoding=\"UTF-8\" ?> <haspscope/> ";

        /// <summary>
        /// Vendor code string handed to Login in IsAuthority, LoginDefaultDemo and CheckSoftDog, so
        /// all three sessions depend on it.
        /// </summary>
        private const string vendorCodeString = "<VENDOR_CODE>";

        /// <summary>
        /// 检查是否是有权限的
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public bool IsAuthority( AUTHORITYTYPE type )
        {
            // Any non-zero value, not only 1, selects the offline code branch below.
            if(EncryptionType == 0)
            {
                HaspFeature hasFeature = HaspFeature.Default;
                // Each authority type maps to one fixed feature id on the key; types without a
                // case, such as AUTHORITY_CROWDSIMPLEX or AUTHORITY_WEBSERVICE, keep
                // HaspFeature.Default.
                switch( type )
                {
                    case AUTHORITYTYPE.AUTHORITY_PMS:
                        hasFeature = HaspFeature.FromFeature( 3 );
                        break;
                    case AUTHORITYTYPE.AUTHORITY_REPORT:
                        hasFeature = HaspFeature.FromFeature( 4 );
                        break;
                    case AUTHORITYTYPE.AUTHORITY_DEPTBILLVIEW:
                        hasFeature = HaspFeature.FromFeature( 5 );
                        break;
                    case AUTHORITYTYPE.AUTHORITY_BILLSET:
                        hasFeature = HaspFeature.FromFeature( 6 );
                        break;
                    case AUTHORITYTYPE.AUTHORITY_AD:
                        hasFeature = HaspFeature.FromFeature( 7 );
                        break;
                    case AUTHORITYTYPE.AUTHORITY_SMSSWING:
                        hasFeature = HaspFeature.FromFeature( 15 );
                        break;
                    case AUTHORITYTYPE.AUTHORITY_VOICERECOVERY:
                        hasFeature = HaspFeature.FromFeature( 16 );
                        break;
                    case AUTHORITYTYPE.AUTHORITY_BILLFEECONTROL:
                        hasFeature = HaspFeature.FromFeature( 17 );
                        break;
                    case AUTHORITYTYPE.AUTHORITY_SPECIAL:
                        hasFeature = HaspFeature.FromFeature( 18 );
                        break;
                    case AUTHORITYTYPE.AUTHORITY_CHANNELLIMIT:
                        hasFeature = HaspFeature.FromFeature( 19 );
                        break;
                    case AUTHORITYTYPE.AUTHORITY_ASSISTANTANSWER:
                        hasFeature = HaspFeature.FromFeature( 20 );
                        break;
                    case AUTHORITYTYPE.AUTHORITY_JOBNUMBER:
                        hasFeature = HaspFeature.FromFeature( 21 );
                        break;
                    case AUTHORITYTYPE.AUTHORITY_CALLOUTTASK:
                        hasFeature = HaspFeature.FromFeature( 22 );
                        break;
                    case AUTHORITYTYPE.AUTHORITY_CUSTOMIZEDEXTENSION:
                        hasFeature = HaspFeature.FromFeature( 23 );
                        break;
                    case AUTHORITYTYPE.AUTHORITY_VOICEMAIL:
                        hasFeature = HaspFeature.FromFeature( 24 );
                        break;
                    case AUTHORITYTYPE.AUTHORITY_FLOORROOM:
                        hasFeature = HaspFeature.FromFeature( 29 );
                        break;
                }

                // Replaces the shared hasp field on every call, so afterwards it holds the session
                // for the last type checked.
                hasp = new Hasp( hasFeature );

                // An unmapped type still has the default feature, and the method answers false
                // without logging in to the key.
                if( hasp.Feature.IsDefault )
                {
                    return false;
                }

                HaspStatus loginStatus = hasp.Login( vendorCodeString, defaultScope );

                // Success is judged by the status enum's name, so only StatusOk grants the
                // authority; every other status falls through to the final false.
                if( "StatusOk" == loginStatus.ToString() )
                {

                    return true;
                }
            }
            else
            {
                // An empty code means no offline licence, and every type is refused.
                if(AuthorizationCode.Length > 0)
                {
                    string[ ] ary = AuthorizationCode.Split( ',' );

                    // The code is comma separated and needs at least eight fields; only the fifth
                    // field (index 4) is read.
                    if(ary.Length >= 8)
                    {
                        // Reference list of names joined by '‖'; an entry from the code counts
                        // when it occurs anywhere inside this text, because Contains matches
                        // substrings.
                        string sz = "单点计费‖停复机控制‖统一分析平台‖话单输出‖入住退房‖叫醒、房态迷你吧‖语音信箱‖挂机短信‖电话录音‖语音识别‖AD集成‖微信集成‖话务台‖会议室录音‖话费";
                        // The fifth field is itself a '‖'-separated list whose positions stand for
                        // authorities; at least nine positions are needed before any type is
                        // checked.
                        string[ ] szFewAry = ary[ 4 ].Split( '‖' );

                        if(szFewAry.Length >= 9)
                        {
                            bool bRet = false;

                            // Positions do not follow enum order: FLOORROOM reads position 0,
                            // DEPTBILLVIEW 1, REPORT 2, BILLSET 3, SMSSWING 4, VOICERECOVERY 5,
                            // BILLFEECONTROL 6, AD 7 and CHANNELLIMIT 8. For example, with nine
                            // entries in the fifth field, AUTHORITY_REPORT returns true when the
                            // third entry is found in sz.
                            switch( type )
                            {
                                // PMS and the later break-only cases have no offline position and
                                // always return false on this branch.
                                case AUTHORITYTYPE.AUTHORITY_PMS:
                                    break;
                                case AUTHORITYTYPE.AUTHORITY_REPORT:
                                    if(sz.Contains( szFewAry[ 2 ] ))
                                       bRet = true;
                                    break;
                                case AUTHORITYTYPE.AUTHORITY_DEPTBILLVIEW:
                                    if(sz.Contains( szFewAry[ 1 ] ))
                                       bRet = true;
                                    break;
                                case AUTHORITYTYPE.AUTHORITY_BILLSET:
                                    if(sz.Contains( szFewAry[ 3 ] ))
                                       bRet = true;
                                    break;
                                case AUTHORITYTYPE.AUTHORITY_AD:
                                    if(sz.Contains( szFewAry[ 7 ] ))
                                       bRet = true;
                                    break;
                                case AUTHORITYTYPE.AUTHORITY_SMSSWING:
                                    if(sz.Contains( szFewAry[ 4 ] ))
                                        bRet = true;
                                    break;
                                case AUTHORITYTYPE.AUTHORITY_VOICERECOVERY:
                                    if(sz.Contains( szFewAry[ 5 ] ))
                                        bRet = true;
                                    break;
                                case AUTHORITYTYPE.AUTHORITY_BILLFEECONTROL:
                                    if(sz.Contains( szFewAry[ 6 ] ))
                                       bRet = true;
                                    break;
                                case AUTHORITYTYPE.AUTHORITY_CHANNELLIMIT:
                                    if(sz.Contains( szFewAry[ 8 ] ))
                                       bRet = true;
                                    break;
                                case AUTHORITYTYPE.AUTHORITY_ASSISTANTANSWER:
                                    break;
                                case AUTHORITYTYPE.AUTHORITY_JOBNUMBER:
                                    break;
                                case AUTHORITYTYPE.AUTHORITY_CALLOUTTASK:
                                    break;
                                case AUTHORITYTYPE.AUTHORITY_CUSTOMIZEDEXTENSION:
                                    break;
                                case AUTHORITYTYPE.AUTHORITY_VOICEMAIL:
                                    break;
                                case AUTHORITYTYPE.AUTHORITY_FLOORROOM:
                                    if(sz.Contains( szFewAry[ 0 ] ))
                                       bRet = true;
                                    break;
                                // Positions 9 and up are optional and each has its own length
                                // guard; a ten-entry list can grant CROWDSIMPLEX but refuses
                                // BROADCAST and every later type.
                                case AUTHORITYTYPE.AUTHORITY_CROWDSIMPLEX:
                                    if(szFewAry.Length >= 10)
                                    {
                                        if(sz.Contains( szFewAry[ 9 ] ))
                                           bRet = true;
                                    }
                                    break;
                                case AUTHORITYTYPE.AUTHORITY_BROADCAST:
                                    if(szFewAry.Length >= 11)
                                    {
                                        if(sz.Contains( szFewAry[ 10 ] ))
                                           bRet = true;
                                    }
                                    break;
                                case AUTHORITYTYPE.AUTHORITY_CIRCUITEXTENSION:
                                    if(szFewAry.Length >= 12)
                                    {
                                        if(sz.Contains( szFewAry[ 11 ] ))
                                           bRet = true;
                                    }
                                    break;
                                case AUTHORITYTYPE.AUTHORITY_WEBSERVICE:
                                    // WEBSERVICE reads position 13 and MEETINGRECORD position 12,
                                    // so their length guards are swapped relative to case order.
                                    if(szFewAry.Length >= 14)
                                    {
                                        if(sz.Contains( szFewAry[ 13 ] ))
                                           bRet = true;
                                    }
                                    break;
                                case AUTHORITYTYPE.AUTHORITY_MEETINGRECORD:
                                    if(szFewAry.Length >= 13)
                                    {
                                        if(sz.Contains( szFewAry[ 12 ] ))
                                           bRet = true;
                                    }
                                    break;
                                case AUTHORITYTYPE.AUTHORITY_TELFEE:
                                    if(szFewAry.Length >= 15)
                                    {
                                        if(sz.Contains( szFewAry[ 14 ] ))
                                           bRet = true;
                                    }
                                    break;
                            }

                            // A type with no case in the switch also ends here with false.
                            return bRet;
                        }
                    }
                }
            }

            // Reached when the key login fails, or when the offline code or its fifth field is too
            // short.
            return false;
        }


        /// <summary>
        /// 获取授权码
        /// </summary>
        /// <param name="errorInfo"></param>
        /// <returns></returns>
        public string GetSafeNetCode(out string errorInfo )
        {
            // Logs in with the default feature; the result, which may be null, replaces the shared
            // hasp field.
            hasp = LoginDefaultDemo();
            errorInfo = string.Empty;
            if( hasp == null )
            {
                errorInfo = "Error while logging in to Sentinel key";
                return "";
            }
            string sentinelKeyXML = null;

            // Asks the logged-in key for its KeyInfo session XML, which is written into
            // sentinelKeyXML.
            HaspStatus status = hasp.GetSessionInfo( Hasp.KeyInfo, ref sentinelKeyXML );

            if( status != HaspStatus.StatusOk )
            {
                // On failure the status name goes into errorInfo, and the method falls through to
                // return an empty string.
                errorInfo = "Error while retrieving Sentinel key Ids ErrorCode :" +  status.ToString() ;
            }
            else
            {
                XmlDocument xmlDoc = new System.Xml.XmlDocument();
                xmlDoc.LoadXml( sentinelKeyXML );

                XmlElement rootElement = xmlDoc.DocumentElement;

                // The XPath picks the last haspid element anywhere in the document, so when
                // several are present only the final one's text is returned.
                XmlNode haspid = rootElement.SelectSingleNode( "//haspid[last()]" );

                return haspid.InnerText;
            }

            return "";
        }

        /// <summary>
        /// Returns the session only when IsLoggedIn reports success, otherwise null; the login
        /// status is dropped, so callers cannot tell why the login failed.
        /// </summary>
        protected Hasp LoginDefaultDemo()
        {
            HaspFeature feature = HaspFeature.Default;
            Hasp hasp = new Hasp( feature );
            HaspStatus status = hasp.Login( vendorCodeString, defaultScope );
            return hasp.IsLoggedIn() ? hasp : null;

        }

        /// <summary>
        /// 授权加密狗，方法一
        /// </summary>
        /// <param name="update"></param>
        /// <param name="commandResult"></param>
        public void CommandV2CFile( string update ,out string commandResult )
        {
            try
            {
                commandResult = string.Empty;
                string bufferUpdateInfo = null;
                // Update is called statically, with no session from this class; any reply from the
                // key lands in bufferUpdateInfo, which is not passed back to the caller.
                HaspStatus statusUpdate = Hasp.Update( update, ref bufferUpdateInfo );

                // An empty commandResult means success; otherwise it carries a message with the
                // status name.
                if( statusUpdate != HaspStatus.StatusOk )
                {
                    commandResult = "授权失败，原因是:" + statusUpdate.ToString();
                }
            }catch(Exception ex)
            {
                // Exceptions are not rethrown; the caller sees only their message in
                // commandResult.
                commandResult = ex.Message;
            }

        }

        /// <summary>
        /// 检查加密狗
        /// </summary>
        /// <returns></returns>
        public bool CheckSoftDog()
        {
            HaspFeature feature = HaspFeature.Default;
            // The using block disposes this local session on every return, and the shared hasp
            // field is left untouched.
            using( Hasp hasp = new Hasp( feature ) )
            {
                HaspStatus status = hasp.Login( vendorCodeString, defaultScope );

                // TooManyUsers is tested on its own but returns the same false as any other status
                // that is not StatusOk.
                if( HaspStatus.TooManyUsers == status )
                {
                    return false;

                }
                if( status == HaspStatus.StatusOk )
                {
                    return true;

                }
                return false;
            }
        }

    }
}
