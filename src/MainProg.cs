/*
 * Drives a networked device's HTTP JSON API from a Crestron program. Each operation serializes a
 * request body, posts it to m_hostIp through HttpPostWithCookie, and deserializes a reply that
 * carries a numeric status. On status 0 it passes the reply, or an Arg wrapper built from it, to
 * an optional callback property. Public methods return the status as an int, or
 * MW_STATUS_INVALID_ARG when the reply is missing or unparsable or an exception occurs. sLogin (or
 * sSetApiCookie) must run first to supply the session id. List queries cache their results for the
 * index-based select, name and annotation methods.
 */
using Crestron.SimplSharp;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Text;
using Newtonsoft.Json.Linq;              

namespace IPToUSB
{
    /// <summary>
    /// Every per-call result lives in shared instance fields: the trace, the last reply code, the
    /// session id, the selected names and the cached lists. One instance therefore talks to one
    /// host at a time, and each call overwrites what the previous call left in m_message and
    /// m_code. Callers read those values back through GetMessage and GetCode after the call they
    /// care about and before issuing another.
    /// </summary>
    public class MainProg
    {
        /// <summary>
        /// The Reboot and FactoryResetPermission callbacks fire only after the device answers a
        /// reboot or permission request with status 0. RebootCallBack gets a RebootArg built from
        /// the reply. FactoryResetPermissionCallBack gets the deserialized reply object itself.
        /// </summary>
        public delegate void DelegateReboot(RebootArg arg);
        public delegate void DelegateFactoryResetPermission(RetStructFactoryResetPermission arg);

        #region Dante(Transmitter = out, Receiver = in)
        /// <summary>
        /// Every delegate in this region is invoked synchronously, inside the request method and
        /// before it returns its status, so the callback runs on the caller's thread. An exception
        /// thrown by a callback is caught by that request method's own catch block. The method then
        /// returns MW_STATUS_INVALID_ARG even though the device accepted the request.
        /// </summary>
        public delegate void DelegateHdmiRxDesc(HdmiRxDescArg arg);
        public delegate void DelegateFactoryReset(RetStructFactoryReset ret);
        public delegate void DelegateHdmiRxInfo(HdmiRxInfoArg arg);
        public delegate void DelegateHdmiTxDesc(HdmiTxDescArg arg);
        /// <summary>
        /// These four receive the parsed dante-out reply objects unchanged, not wrapper Arg
        /// objects. Whatever a callback does to the object is not seen by later calls, because the
        /// dante_out_* methods keep no cached copy of their replies.
        /// </summary>
        public delegate void DelegateDante_out_audio_desc(RetStruct_dante_out_audio_desc arg);
        public delegate void DelegateDante_out_audio_matrix(RetStruct_dante_out_audio_matrix arg);
        public delegate void DelegateDante_out_audio_meter(RetStruct_dante_out_audio_meter arg);
        public delegate void DelegateDante_out_audio_limit_meter(RetStruct_dante_out_audio_meter_limit arg);
        /// <summary>
        /// The Delegate_* signatures are likewise handed the raw deserialized reply. The matching
        /// methods (device_info, info, summary_get and the rest) invoke them only when the reply
        /// status is 0.
        /// </summary>
        public delegate void Delegate_DeviceInfo(RetStructDeviceInfo arg);
        public delegate void Delegate_Info(RetStructInfo arg);
        public delegate void Delegate_SummaryGet(RetStructSummaryGet arg);
        public delegate void Delegate_USBModeGet(RetStructUSBModeGet arg);
        public delegate void Delegate_VideoConfigGet(RetStructVideoConfigGet arg);
        public delegate void Delegate_NDIConfigGet(RetStructNDIConfigGet arg);
        public delegate void Delegate_SourceListGet(RetStructSourceListGet arg);
        public delegate void Delegate_StreamStatusGet(RetStructStreamStatusGet arg);
        public delegate void Delegate_NetworkCardInfo(RetStructNetworkCardInfo arg);
        public delegate void DelegateHdmiTxInfo(HdmiTxInfoArg arg);
        /// <summary>
        /// The select callbacks receive the cached Arg object plus the index that has just passed
        /// the bounds check in sHdmiRxSelectByIndex or sHdmiTxSelectByIndex. The receiver can
        /// therefore read the chosen entry directly from the same object without checking the range
        /// again.
        /// </summary>
        public delegate void DelegateHdmiRxSelect(HdmiRxInfoArg arg, ushort item_index);
        public delegate void DelegateHdmiTxSelect(HdmiTxInfoArg arg, ushort item_index);
        public delegate void DelegateDesc(DescArg arg);
        public delegate void DelegateNdiList(NdiSourcesArg arg);
        /// <summary>
        /// NdiListSelectCallBack is called from sNdiSourceSelectByIndex with ndiSourceArg and an
        /// index already checked against GetSourceCount.
        /// </summary>
        public delegate void DelegateNdiListSelect(NdiSourcesArg arg, ushort index);
        public delegate void DelegateNdiConfig(NdiConfigArg arg);
        public delegate void DelegateSinkInfo(SinkInfoArg arg);
        public delegate void DelegateSinkStatus(SinkStatusArg arg);
        public delegate void DelegateSourceInfo(SourceInfoArg arg);
        public delegate void DelegateSourceStatus(SourceStatusArg arg);
        public delegate void DelegateAudioDesc(AudioDescArg arg);
        public delegate void DelegateAudioMatrix(AudioMatrixArg arg);
        public delegate void DelegateAudioMeter(AudioMeterArg arg);
        public delegate void DelegateAudioMeterLimit(AudioMeterLimitArg arg);
        public delegate void DelegateVideoDesc(VideoDescArg arg);
        public delegate void DelegateVideoMatrix(VideoMatrixArg arg);
        public delegate void DelegateDiskStatus(DiskStatusArg arg);
        public delegate void DelegateMediaFiles(GetMediaFilesArg arg);
        public delegate void DelegateChannelStatus(ChannelStatusArg arg);
        public delegate void DelegateExportStatus(ExportStatusArg arg);
        public delegate void DelegateExportFiles(GetExportFilesArg arg);
        public delegate void DelegateBoundDevices(BoundDevicesArg arg);
        #endregion
        /// <summary>
        /// Cached wrappers from the last successful reply of each list query, null until that query
        /// first succeeds. A query replaces its cache only when the device returns status 0, so a
        /// failed refresh keeps the earlier list. Select, name and annotation lookups then keep
        /// working on the older data. The same object that is cached is the one handed to the
        /// callback.
        /// </summary>
        private HdmiTxInfoArg hdmiTxInfoArg;
        private HdmiRxInfoArg hdmiRxInfoArg;
        private NdiSourcesArg ndiSourceArg;
        private SinkInfoArg sinkInfoArg;
        private SinkStatusArg sinkStatusArg;
        private SourceInfoArg sourceInfoArg;
        private SourceStatusArg sourceStatusArg;
        private AudioMatrixArg audioMatrixArg;
        private AudioMeterArg audioMeterArg;
        private AudioMeterLimitArg audioMeterLimitArg;
        private VideoMatrixArg videoMatrixArg;
        private DiskStatusArg diskStatusArg;
        private ChannelStatusArg channelStatusArg;
        private ExportStatusArg exportStatusArg;
        /// <summary>
        /// Read by the sAnnotation* methods, which index devices (and info) with caller-supplied
        /// indexes and no prior length check. An out-of-range index throws inside their try block,
        /// so the call returns MW_STATUS_INVALID_ARG without sending any request.
        /// </summary>
        private BoundDevicesArg boundDevicesArg;
        /// <summary>
        /// mediaFilesArg backs sGetMediaFileName and exportFilesArg backs sGetExportFileName. Both
        /// lookups return an empty string until the matching query has succeeded once.
        /// </summary>
        private GetMediaFilesArg mediaFilesArg;
        private GetExportFilesArg exportFilesArg;
        /// <summary>
        /// Every callback property starts as null, and every invocation site tests for null first.
        /// Leaving a callback unassigned simply skips the notification; the request still runs and
        /// its status is still returned.
        /// </summary>
        public DelegateReboot RebootCallBack { get; set; }
        public DelegateFactoryResetPermission FactoryResetPermissionCallBack { get; set; }

        #region Dante(Transmitter = out, Receiver = in)
        public DelegateHdmiRxDesc HdmiRxDescCallBack { get; set; }
        public DelegateFactoryReset FactoryResetCallBack { get; set; }
        public DelegateHdmiRxInfo HdmiRxInfoCallBack { get; set; }
        public DelegateHdmiTxDesc HdmiTxDescCallBack { get; set; }
        public DelegateDante_out_audio_desc Dante_out_audio_desc_CallBack { get; set; }
        public DelegateDante_out_audio_matrix Dante_out_audio_matrix_CallBack { get; set; }
        public DelegateDante_out_audio_meter Dante_out_audio_meter_CallBack { get; set; }
        public DelegateDante_out_audio_limit_meter Dante_out_audio_meter_limit_CallBack { get; set; }
        /// <summary>
        /// These snake-case callbacks serve the public API methods below. Those methods also write
        /// m_message and, in most cases, m_code, unlike the private helpers further down.
        /// </summary>
        public Delegate_DeviceInfo delegate_deviceinfo_callBack { get; set; }   
        public Delegate_Info delegate_info_callback { get; set; }  
        public Delegate_SummaryGet delegate_summary_get_callback { get; set; }
        public Delegate_USBModeGet delegate_usb_mode_get_callback { get; set; }
        public Delegate_VideoConfigGet delegate_video_config_get_callback { get; set; }
        public Delegate_NDIConfigGet delegate_ndi_config_get_callback { get; set; }
        public Delegate_SourceListGet delegate_source_list_get_callback { get; set; }
        public Delegate_StreamStatusGet delegate_stream_status_get_callback { get; set; }
        public Delegate_NetworkCardInfo delegate_network_card_info_callback { get; set; }
        /// <summary>
        /// The HDMI output info callback receives hdmiTxInfoArg itself. Changes a callback makes to
        /// it are therefore visible to sHdmiTxSelectByIndex and sHdmiTxModeSelectByIndex until the
        /// next successful refresh.
        /// </summary>
        public DelegateHdmiTxInfo HdmiTxInfoCallBack { get; set; }
        public DelegateHdmiRxSelect HdmiRxSelectCallBack { get; set; }
        public DelegateHdmiTxSelect HdmiTxSelectCallBack { get; set; }
        public DelegateDesc DescCallBack { get; set; }
        public DelegateNdiList NdiListCallBack { get; set; }
        public DelegateNdiListSelect NdiListSelectCallBack { get; set; }
        public DelegateNdiConfig NdiConfigCallBack { get; set; }
        public DelegateSinkInfo SinkInfoCallBack { get; set; }
        public DelegateSinkStatus SinkStatusCallBack { get; set; }
        public DelegateSourceInfo SourceInfoCallBack { get; set; }
        public DelegateSourceStatus SourceStatusCallBack { get; set; }
        public DelegateAudioDesc AudioDescCallBack { get; set; }
        public DelegateAudioMatrix AudioMatrixCallBack { get; set; }
        public DelegateAudioMeter AudioMeterCallBack { get; set; }
        public DelegateAudioMeterLimit AudioMeterLimitCallBack { get; set; }
        public DelegateVideoDesc VideoDescCallBack { get; set; }
        public DelegateVideoMatrix VideoMatrixCallBack { get; set; }
        public DelegateDiskStatus DiskStatusCallBack { get; set; }
        public DelegateMediaFiles MediaFilesCallBack { get; set; }
        public DelegateChannelStatus ChannelStatusCallBack { get; set; }
        public DelegateExportStatus ExportStatusCallBack { get; set; }
        public DelegateExportFiles ExportFilesCallBack { get; set; }
        public DelegateBoundDevices BoundDevicesCallBack { get; set; }

        //Hdmi Rx selecte name
        private string hdmiRxSelectName = "";
        //Hdmi Tx selecte name
        private string hdmiTxSelectName = "";
        //Ndi source selecte name
        private string ndiSelectName = string.Empty;
        //All valid aspect ratios
        private AspectRatio[] aspectRatios = new AspectRatio[15];
        #endregion

        //Param stringlist, using to add or delete export files, broadcast files
        private List<string> m_listParamStr = new List<string>();
        //Return information
        private string m_message = "";
        //Return value
        private string m_code = "";
        //api cookie
        private string m_apiCookie = string.Empty;
        /// <summary>
        /// Host part of every request URL. HttpPost writes it straight after the scheme and before
        /// the path, so a ":port" suffix is carried through into the URL. It must hold neither its
        /// own scheme nor a trailing slash.
        /// </summary>
        private string m_hostIp;
        /// <summary>
        /// Sent in the login body and, on every cookie post, as the userId value in the Cookie
        /// header.
        /// </summary>
        private string m_username;
        /// <summary>
        /// Kept exactly as set. Only the hex digest produced by CalcClientPassword goes into the
        /// login body, and Login writes *** in place of it in m_message.
        /// </summary>
        private string m_password;
        /// <summary>
        /// The credential properties are write-only. Login refuses to send a request while Username
        /// or Password is null or empty, so both must be set before sLogin. SetHostIp writes the
        /// same field as HostIp.
        /// </summary>
        public string HostIp
        {
            set
            {
                this.m_hostIp = value;
            }
        }
        /// <summary>
        /// Also read by HttpPostWithCookie on every request, so changing it after login alters the
        /// userId cookie sent alongside the existing sid.
        /// </summary>
        public string Username
        {
            set
            {
                this.m_username = value;
            }
        }
        /// <summary>
        /// Read only when Login runs; setting a new value has no effect on an already stored
        /// session id.
        /// </summary>
        public string Password
        {
            set
            {
                this.m_password = value;
            }               
        }

        /// <summary>
        /// Fills the 15 width:height pairs that sGetAspectRatioString compares decimal ratios
        /// against. Array position is the search order, and the first entry within 0.01 of the
        /// input wins.
        /// </summary>
        public MainProg()
        {

            // 11:9 is the narrowest entry at about 1.222; the entries then rise in ratio up to
            // 9:5, with the wider formats at the end.
            aspectRatios[0].widthRatio = 11;
            aspectRatios[0].heightRatio = 9;

            aspectRatios[1].widthRatio = 5;
            aspectRatios[1].heightRatio = 4;

            aspectRatios[2].widthRatio = 4;
            aspectRatios[2].heightRatio = 3;

            aspectRatios[3].widthRatio = 3;
            aspectRatios[3].heightRatio = 2;

            // 25:16 (1.5625) and 19:12 (1.5833) are the closest pair in the table, about 0.021
            // apart. No input can fall within 0.01 of both, so the search order never decides
            // between two entries.
            aspectRatios[4].widthRatio = 25;
            aspectRatios[4].heightRatio = 16;

            aspectRatios[5].widthRatio = 19;
            aspectRatios[5].heightRatio = 12;

            aspectRatios[6].widthRatio = 16;
            aspectRatios[6].heightRatio = 10;

            aspectRatios[7].widthRatio = 5;
            aspectRatios[7].heightRatio = 3;

            // 16:9 gives 1.7778, so an input of "1.78" differs by about 0.0022 and maps to "16:9".
            // The next entry, 9:5 = 1.8, is 0.02 away and is not reached.
            aspectRatios[8].widthRatio = 16;
            aspectRatios[8].heightRatio = 9;

            aspectRatios[9].widthRatio = 9;
            aspectRatios[9].heightRatio = 5;

            aspectRatios[10].widthRatio = 64;
            aspectRatios[10].heightRatio = 35;

            // 64:35 (about 1.829) and 256:135 (about 1.896) are roughly 0.068 apart, well outside
            // the matching window.
            aspectRatios[11].widthRatio = 256;
            aspectRatios[11].heightRatio = 135;
            // The last three entries are the wide formats: 21:9 at 2.333, 64:27 at about 2.370 and
            // 32:9 at about 3.556.
            aspectRatios[12].widthRatio = 21;
            aspectRatios[12].heightRatio = 9;
            aspectRatios[13].widthRatio = 64;
            aspectRatios[13].heightRatio = 27;
            aspectRatios[14].widthRatio = 32;
            aspectRatios[14].heightRatio = 9;
        }
        #region Common
        //Login, obtain API cookie
        private MW_STATUS_ENUM Login()
        {
            // Login posts without a cookie because no session id exists yet. A null or empty
            // username or password skips the request entirely and returns MW_STATUS_INVALID_ARG,
            // as do a null reply and a reply that deserializes to null. The trace keeps the host
            // and username but masks the password. It is not updated after a successful reply.
            m_message = "Login() enter. use IP=" + m_hostIp + ", username=" + m_username + ", password=***";
            BodyStructLogin body = new BodyStructLogin();
            try
            {
                if (!string.IsNullOrEmpty(m_username) && !string.IsNullOrEmpty(m_password))
                {
                    body.username = m_username;
                    // Only the 64-character hex string from CalcClientPassword is placed in the
                    // body, never the password text itself.
                    body.password = this.CalcClientPassword(m_password);
                    string BodyJsonText = JsonConvert.SerializeObject(body);
                    // HttpPost is called with null headers, so no Cookie header accompanies the
                    // login request.
                    String tempString = HttpPost("/api/user/login", BodyJsonText, null);
                    if (tempString != null)
                    {
                        RetStructLogin result = JsonConvert.DeserializeObject<RetStructLogin>(tempString);
                        if (result != null)
                        {
                            m_code = result.code;
                            // Status 0 stores the returned sid for HttpPostWithCookie. Any other
                            // status clears the stored cookie, so a failed login also stops later
                            // requests from sending an earlier session id held here.
                            if (result.status == 0)
                            {
                                m_apiCookie = result.sid;
                            }
                            else
                            {
                                m_apiCookie = "";
                            }
                            // The device's status number is cast to MW_STATUS_ENUM, and sLogin
                            // casts it back to int. Callers therefore see the device's own number,
                            // not a value remapped here.
                            return (MW_STATUS_ENUM)result.status;
                        }
                    }
                }
                // Reached both when a credential is missing and when the reply is null or parses
                // to null. The caller cannot tell these apart from the return value alone, only
                // from m_message.
                return MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
            }
            catch (Exception e)
            {
                m_message = "exception=" + e.Message;
                return MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
            }
        }
        //Logout
        private MW_STATUS_ENUM Logout()
        {
            try
            {
                // Sends the current sid. The stored cookie is not cleared afterwards, so
                // sGetApiCookie still returns it and later cookie posts keep sending it. m_message
                // is written only if an exception occurs.
                String tempString = HttpPostWithCookie("/api/user/logout", string.Empty);
                if (tempString != null)
                {
                    RetStruct2 result = JsonConvert.DeserializeObject<RetStruct2>(tempString);
                    if (result != null)
                    {
                        m_code = result.code;
                        return (MW_STATUS_ENUM)result.status;
                    }
                    else
                    {
                        return MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
                    }
                }
                else
                {
                    return MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
                }
            }
            catch (Exception e)
            {
                m_message = "exception=" + e.Message;
                return MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
            }
        }

        //check oob session
        private MW_STATUS_ENUM Ping()
        {
            int step = 0;
            // The step counter numbers each trace fragment. A successful ping leaves m_message as
            // " 1 Ping() enter. 2 code=" followed by the reply code. Most public API methods build
            // their traces the same way.
            m_message = " " + (++step) + " Ping() enter.";
            try
            {
                // Posted through HttpPost with no headers, so no session cookie is attached. Ping
                // can therefore be sent before sLogin.
                String tempString = HttpPost("/api/ping", string.Empty, null);
                if (tempString != null)
                {
                    RetStructPing result = JsonConvert.DeserializeObject<RetStructPing>(tempString);
                    if (result != null)
                    {
                        m_message = m_message + " " + (++step) + " code=" + result.code;
                        m_code = result.code;
                        return (MW_STATUS_ENUM)result.status;
                    }
                    else
                    {
                        return MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
                    }
                }
                else
                {
                    return MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
                }
            }
            catch (Exception e)
            {
                m_message = m_message + " " + (++step) + " exception=" + e.Message;
                return MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
            }
        }
        //This interface is used to reboot the device.
        private MW_STATUS_ENUM Reboot()
        {
            try
            {
                // Needs a valid session cookie. The callback fires only for status 0 and before
                // the status is returned; RebootArg wraps the parsed reply for it.
                String tempString = HttpPostWithCookie("/api/reboot", string.Empty);
                if (tempString != null)
                {
                    RetStructReboot result = JsonConvert.DeserializeObject<RetStructReboot>(tempString);
                    if (result != null)
                    {
                        m_code = result.code;
                        if (result.status == 0)
                        {
                            RebootArg arg = new RebootArg(result);
                            if (RebootCallBack != null)
                            {
                                RebootCallBack(arg);
                            }
                        }
                        return (MW_STATUS_ENUM)result.status;
                    }
                    else
                    {
                        return MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
                    }
                }
                else
                {
                    return MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
                }
            }
            catch (Exception e)
            {
                m_message = "exception=" + e.Message;
                return MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
            }
        }
        #endregion

        #region DanteApi

        //dante_out_audio_desc
        public int dante_out_audio_desc()
        {
            // Each stage replaces m_message rather than extending it. After a successful call with
            // a callback set, the trace holds only the callback marker; after a device error it
            // holds only the status name.
            m_message = "dante_out_audio_desc() enter";
            try
            {
                String tempString = HttpPostWithCookie("/api/dante-out/audio-desc", string.Empty);
                if (tempString != null)
                {
                    m_message = "obtain_audio_matrix_details() response " + tempString;
                    // The whole reply is deserialized into the typed structure, so members the
                    // structure lacks are dropped before the callback sees the data.
                    RetStruct_dante_out_audio_desc result = JsonConvert.DeserializeObject<RetStruct_dante_out_audio_desc>(tempString);
                    if (result != null)
                    {
                        if (result.status == 0)
                        {
                            if (Dante_out_audio_desc_CallBack != null)
                            {
                                m_message = "Dante_out_audio_desc_CallBack.Invoke(ret)";
                                Dante_out_audio_desc_CallBack(result);
                            }
                        }
                        else
                        {
                            m_message = ((MW_STATUS_ENUM)result.status).ToString();
                        }
                        // Nonzero device statuses are returned unchanged. Only a null reply, a
                        // null parse or an exception map to MW_STATUS_INVALID_ARG.
                        return result.status;
                    }
                    else
                    {
                        return (int)MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
                    }
                }
                else
                {
                    m_message = "dante_out_audio_desc() response is null.";
                    return (int)MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
                }
            }
            catch (Exception e)
            {
                m_message = "dante_out_audio_desc() Exception " + e.Message;
                return (int)MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
            }
        }
        //dante_out_audio_matrix
        public int dante_out_audio_matrix()
        {
            // This method appends to whatever m_message already held instead of resetting it
            // first. Its trace therefore follows on from the text left by the previous call.
            int step = 0;
            m_message = m_message + " " + (++step) + " dante_out_audio_matrix() enter ";
            try
            {
                String tempString = HttpPostWithCookie("/api/dante-out/audio-matrix", string.Empty);
                if (tempString != null)
                {
                    // Only the first 50 characters of the reply go into the trace. Math.Min keeps
                    // Substring inside the string for shorter replies: a 30-character reply is
                    // copied whole, a 400-character one is cut to 50.
                    m_message = m_message + " " + (++step) + " dante_out_audio_matrix() response " + tempString.Substring(0, Math.Min(50, tempString.Length));
                    RetStruct_dante_out_audio_matrix result = JsonConvert.DeserializeObject<RetStruct_dante_out_audio_matrix>(tempString);
                    if (result != null)
                    {
                        if (result.status == 0)
                        {
                            if (Dante_out_audio_matrix_CallBack != null)
                            {
                                m_message = m_message + " " + (++step) + " Dante_out_audio_matrix_CallBack.Invoke(ret)";
                                Dante_out_audio_matrix_CallBack(result);
                            }
                        }
                        else
                        {
                            m_message = m_message + ((MW_STATUS_ENUM)result.status).ToString();
                        }
                        return result.status;
                    }
                    else
                    {
                        return (int)MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
                    }
                }
                else
                {
                    m_message = m_message + " " + (++step) + " dante_out_audio_matrix() response is null.";
                    return (int)MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
                }
            }
            catch (Exception e)
            {
                m_message = m_message + " " + (++step) + " dante_out_audio_matrix() Exception " + e.Message;
                return (int)MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
            }
        }
        //dante_out_set_audio_matrix
        public int dante_out_set_audio_matrix(ushort[] tx_idx, ushort[] rx_idx, ushort[] is_use, ushort count)
        {
            // Sends count routing entries in one request, where entry i pairs tx_idx[i] with
            // rx_idx[i] and sets is_use[i].
            int step = 0;
            m_message = " " + (++step) + " dante_out_set_audio_matrix() enter. count=" + count;
            try
            {
                BodyStructDanteOutSetAudioMatrix body = new BodyStructDanteOutSetAudioMatrix();
                body.matrix = new List<BodyStructDanteOutSetAudioMatrixMatrixInfo>();
                //Add SetMatrixInfo
                for (ushort i = 0; i < count; ++i)
                {
                    // Each array must hold at least count items. If one is shorter, the indexing
                    // throws, the catch records it and nothing is posted. A count of 0 sends an
                    // empty matrix list.
                    BodyStructDanteOutSetAudioMatrixMatrixInfo info = new BodyStructDanteOutSetAudioMatrixMatrixInfo();
                    info.tx_idx = tx_idx[i];
                    info.rx_idx = rx_idx[i];
                    info.is_use = is_use[i];
                    body.matrix.Add(info);
                }
                string BodyJsonText = JsonConvert.SerializeObject(body);
                String tempString = HttpPostWithCookie("/api/dante-out/set-audio-matrix", BodyJsonText);
                if (tempString != null)
                {
                    m_message = m_message + " " + (++step) + "  response " + tempString;
                    // The reply is read only for its status. No callback runs for this setter, and
                    // m_code is not updated.
                    RetStruct result = JsonConvert.DeserializeObject<RetStruct>(tempString);
                    if (result != null)
                    {
                        m_message = m_message + " " + (++step) + " " + ((MW_STATUS_ENUM)result.status).ToString();
                        return result.status;
                    }
                    else
                    {
                        return (int)MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
                    }
                }
                else
                {
                    m_message = m_message + " " + (++step) + "  response is null.";
                    return (int)MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
                }
            }
            catch (Exception e)
            {
                m_message = m_message + " " + (++step) + "  Exception " + e.Message;
                return (int)MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
            }
        }
        //dante_out_audio_meter
        public int dante_out_audio_meter()
        {
            // Besides the full reply, the trace records the host the request went to.
            int step = 0;
            m_message = " " + (++step) + " dante_out_audio_meter() enter";
            try
            {
                String tempString = HttpPostWithCookie("/api/dante-out/audio-meter", string.Empty);
                if (tempString != null)
                {
                    m_message = m_message + " " + (++step) + " dante_out_audio_meter() response " + tempString + ", IP=" + GetHostIP();
                    RetStruct_dante_out_audio_meter result = JsonConvert.DeserializeObject<RetStruct_dante_out_audio_meter>(tempString);
                    if (result != null)
                    {
                        if (result.status == 0)
                        {
                            if (Dante_out_audio_meter_CallBack != null)
                            {
                                m_message = m_message + " " + (++step) + " Dante_out_audio_meter_CallBack.Invoke(ret)";
                                // The meter callback receives the raw reply object; nothing is
                                // cached, so each reading exists only for the length of the
                                // callback.
                                Dante_out_audio_meter_CallBack(result);
                            }
                        }
                        else
                        {
                            m_message = m_message + " " + (++step) + " " + ((MW_STATUS_ENUM)result.status).ToString();
                        }
                        return result.status;
                    }
                    else
                    {
                        return (int)MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
                    }
                }
                else
                {
                    return (int)MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
                }
            }
            catch (Exception e)
            {
                m_message = m_message + " " + (++step) + " dante_out_audio_meter() Exception " + e.Message;
                return (int)MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
            }
        }

        //dante_out_audio_meter_limit
        public int dante_out_audio_meter_limit(ushort tx_idx)
        {
            // Requests the meter limit readings for one transmit index, which is sent as tx_idx in
            // the request body. The callback gets the raw reply only when the status is 0.
            int step = 0;
            m_message = " " + (++step) + " dante_out_audio_meter_limit() enter. idx=" + tx_idx;
            try
            {
                BodyStructDanteOutAudioMeterLimit body = new BodyStructDanteOutAudioMeterLimit();
                body.tx_idx = tx_idx;
                string BodyJsonText = JsonConvert.SerializeObject(body);
                String tempString = HttpPostWithCookie("/api/dante-out/audio-meter-limit", BodyJsonText);
                if (tempString != null)
                {
                    m_message = m_message + " " + (++step) + " dante_out_audio_meter_limit() response " + tempString;
                    RetStruct_dante_out_audio_meter_limit result = JsonConvert.DeserializeObject<RetStruct_dante_out_audio_meter_limit>(tempString);
                    if (result != null)
                    {
                        if (result.status == 0)
                        {
                            if (Dante_out_audio_meter_limit_CallBack != null)
                            {
                                m_message = m_message + " " + (++step) + " Dante_out_audio_meter_limit_CallBack.Invoke(ret)";
                                Dante_out_audio_meter_limit_CallBack(result);
                            }
                        }
                        else
                        {
                            m_message = m_message + " " + (++step) + " " + ((MW_STATUS_ENUM)result.status).ToString();
                        }
                        return result.status;
                    }
                    else
                    {
                        return (int)MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
                    }
                }
                else
                {
                    return (int)MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
                }
            }
            catch (Exception e)
            {
                m_message = m_message + " " + (++step) + " dante_out_audio_meter_limit() Exception " + e.Message;
                return (int)MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
            }
        }

        //dante_out_volume_tx
        public int dante_out_volume_tx(ushort[] idx, ushort[] mute, short[] gain, ushort count)
        {
            // Builds one tx_channels entry per index from 0 to count - 1, taking idx, mute and
            // gain from the same position in each array. gain is signed, so negative values go
            // into the JSON unchanged.
            int step = 0;
            m_message = " " + (++step) + " dante_out_volume_tx() enter. count=" + count;
            try
            {
                BodyStructDanteOutVolumeTx body = new BodyStructDanteOutVolumeTx();
                body.tx_channels = new List<BodyStructDanteOutVolumeMeterInfo>();
                //Add SetMatrixInfo
                for (ushort i = 0; i < count; ++i)
                {
                    BodyStructDanteOutVolumeMeterInfo info = new BodyStructDanteOutVolumeMeterInfo();
                    info.idx = idx[i];
                    info.mute = mute[i];
                    info.gain = gain[i];
                    body.tx_channels.Add(info);
                }
                string BodyJsonText = JsonConvert.SerializeObject(body);
                String tempString = HttpPostWithCookie("/api/dante-out/volume-tx", BodyJsonText);
                if (tempString != null)
                {
                    m_message = m_message + " " + (++step) + " dante_out_volume_tx() response " + tempString;
                    // With count 2, a successful call leaves m_message as " 1
                    // dante_out_volume_tx() enter. count=2 2 dante_out_volume_tx() response ",
                    // followed by the reply, " 3 " and the status name.
                    RetStruct result = JsonConvert.DeserializeObject<RetStruct>(tempString);
                    if (result != null)
                    {
                        m_message = m_message + " " + (++step) + " " + ((MW_STATUS_ENUM)result.status).ToString();
                        return result.status;
                    }
                    else
                    {
                        return (int)MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
                    }
                }
                else
                {
                    return (int)MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
                }
            }
            catch (Exception e)
            {
                m_message = m_message + " " + (++step) + "  Exception " + e.Message;
                return (int)MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
            }
        }

        //dante_out_volume_mix
        public int dante_out_volume_mix(ushort tx_idx, ushort[] rx_idx, ushort[] rx_mute, short[] rx_gain, ushort count)
        {
            int step = 0;
            m_message = " " + (++step) + " dante_out_volume_mix() enter";
            try
            {
                BodyStructDanteOutVolumeMix body = new BodyStructDanteOutVolumeMix();
                body.rx_channels = new List<BodyStructDanteOutVolumeMeterInfo>();
                //Add SetMatrixInfo
                body.tx_idx = tx_idx;
                // All rx entries in one call share the single tx_idx set above. Arrays shorter
                // than count make the loop throw before anything is posted.
                for (ushort i = 0; i < count; ++i)
                {
                    BodyStructDanteOutVolumeMeterInfo info = new BodyStructDanteOutVolumeMeterInfo();
                    info.idx = rx_idx[i];
                    info.mute = rx_mute[i];
                    info.gain = rx_gain[i];
                    body.rx_channels.Add(info);
                }
                string BodyJsonText = JsonConvert.SerializeObject(body);
                String tempString = HttpPostWithCookie("/api/dante-out/volume-mix", BodyJsonText);
                if (tempString != null)
                {
                    m_message = m_message + " " + (++step) + "  response " + tempString;
                    RetStruct result = JsonConvert.DeserializeObject<RetStruct>(tempString);
                    if (result != null)
                    {
                        m_message = m_message + " " + (++step) + " " + ((MW_STATUS_ENUM)result.status).ToString();
                        return result.status;
                    }
                    else
                    {
                        return (int)MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
                    }
                }
                else
                {
                    return (int)MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
                }
            }
            catch (Exception e)
            {
                m_message = m_message + " " + (++step) + "  Exception " + e.Message;
                return (int)MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
            }
        }

        //device_info
        //This interface is used to obtain the device information of the device.
        public int device_info()
        {
            // m_code is updated before the callback runs, so a callback that calls GetCode sees
            // this reply's code.
            int step = 0;
            m_message = " " + (++step) + " device_info()";
            try
            {
                String tempString = HttpPostWithCookie("/api/system/device-info", string.Empty);
                m_message = m_message + " " + (++step) + "  response=" + tempString;
                if (tempString != null)
                {
                    RetStructDeviceInfo result = JsonConvert.DeserializeObject<RetStructDeviceInfo>(tempString);
                    if (result != null)
                    {
                        m_code = result.code;
                        if (result.status == 0 && delegate_deviceinfo_callBack != null)
                        {
                            m_message = m_message + " " + (++step) + " delegate_deviceinfo_callBack.Invoke(ret)";
                            delegate_deviceinfo_callBack(result);
                        }
                        m_message = m_message + " " + (++step) + " " + ((MW_STATUS_ENUM)result.status).ToString();
                        return result.status;
                    }
                    else
                    {
                        return (int)MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
                    }
                }
                else
                {
                    return (int)MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
                }
            }
            catch (Exception e)
            {
                m_message = m_message + " " + (++step) + "  exception=" + e.Message;
                return (int)MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
            }
        }

        //info
        //This interface is used to obtain the basic information of the device.
        public int info()
        {
            // Unlike device_info, this method updates m_code only after the callback returns.
            // GetCode called inside the callback therefore still yields the previous call's code.
            int step = 0;
            m_message = " " + (++step) + " info()";
            try
            {
                String tempString = HttpPostWithCookie("/api/system/info", string.Empty);
                m_message = m_message + " " + (++step) + "  response=" + tempString;
                if (tempString != null)
                {
                    RetStructInfo result = JsonConvert.DeserializeObject<RetStructInfo>(tempString);
                    if (result != null)
                    {
                        if (result.status == 0 && delegate_info_callback != null)
                        {
                            m_message = m_message + " " + (++step) + " delegate_info_callback.Invoke(ret)";
                            delegate_info_callback(result);
                        }
                        m_message = m_message + " " + (++step) + " " + ((MW_STATUS_ENUM)result.status).ToString();
                        m_code = result.code;
                        return result.status;
                    }
                    else
                    {
                        return (int)MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
                    }
                }
                else
                {
                    return (int)MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
                }
            }
            catch (Exception e)
            {
                m_message = m_message + " " + (++step) + "  exception=" + e.Message;
                return (int)MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
            }
        }

        //set-device-name
        //This interface is used to set device name.
        public int set_device_name(string new_name)
        {
            // The reply is parsed with the same RetStructInfo shape as info(), but only its status
            // and code are used, and no callback runs.
            int step = 0;
            m_message = " " + (++step) + " set_device_name(name=" + new_name + ")";
            try
            {
                BodyStructDeviceName body = new BodyStructDeviceName();
                body.name = new_name;
                string BodyJsonText = JsonConvert.SerializeObject(body);
                String tempString = HttpPostWithCookie("/api/system/set-device-name", BodyJsonText);
                m_message = m_message + " " + (++step) + "  response=" + tempString;
                if (tempString != null)
                {
                    RetStructInfo result = JsonConvert.DeserializeObject<RetStructInfo>(tempString);
                    if (result != null)
                    {
                        m_message = m_message + " " + (++step) + " " + ((MW_STATUS_ENUM)result.status).ToString();
                        m_code = result.code;
                        return result.status;
                    }
                    else
                    {
                        return (int)MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
                    }
                }
                else
                {
                    return (int)MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
                }
            }
            catch (Exception e)
            {
                m_message = m_message + " " + (++step) + "  exception=" + e.Message;
                return (int)MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
            }
        }

        //system summary get
        //This interface is used to obtain the system panel summary of the device.
        public int summary_get()
        {
            // Like device_info, this method sets m_code before invoking the callback, then appends
            // the status name to the trace.
            int step = 0;
            m_message = " " + (++step) + " summary_get()";
            try
            {
                String tempString = HttpPostWithCookie("/api/system/summary/get", string.Empty);
                m_message = m_message + " " + (++step) + "  response=" + tempString;
                if (tempString != null)
                {
                    RetStructSummaryGet result = JsonConvert.DeserializeObject<RetStructSummaryGet>(tempString);
                    if (result != null)
                    {
                        m_code = result.code;
                        if (result.status == 0 && delegate_summary_get_callback != null)
                        {
                            m_message = m_message + " " + (++step) + " delegate_summary_get_callback.Invoke(ret)";
                            delegate_summary_get_callback(result);
                        }
                        m_message = m_message + " " + (++step) + " " + ((MW_STATUS_ENUM)result.status).ToString();
                        return result.status;
                    }
                    else
                    {
                        return (int)MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
                    }
                }
                else
                {
                    return (int)MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
                }
            }
            catch (Exception e)
            {
                m_message = m_message + " " + (++step) + "  exception=" + e.Message;
                return (int)MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
            }
        }

        //usb-mode-get
        //This interface is used to obtain the device's current USB mode and supported USB modes.
        public int usb_mode_get()
        {
            // The callback runs before m_code is updated. The callback marker in the trace uses
            // fixed text, so read the step number rather than the name when following it.
            int step = 0;
            m_message = " " + (++step) + " usb_mode_get()";
            try
            {
                String tempString = HttpPostWithCookie("/api/system/usb-mode/get", string.Empty);
                m_message = m_message + " " + (++step) + "  response=" + tempString;
                if (tempString != null)
                {
                    RetStructUSBModeGet result = JsonConvert.DeserializeObject<RetStructUSBModeGet>(tempString);
                    if (result != null)
                    {
                        if (result.status == 0 && delegate_usb_mode_get_callback != null)
                        {
                            m_message = m_message + " " + (++step) + " delegate_summary_get_callback.Invoke(ret)";
                            delegate_usb_mode_get_callback(result);
                        }
                        m_message = m_message + " " + (++step) + " " + ((MW_STATUS_ENUM)result.status).ToString();
                        m_code = result.code;
                        return result.status;
                    }
                    else
                    {
                        return (int)MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
                    }
                }
                else
                {
                    return (int)MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
                }
            }
            catch (Exception e)
            {
                m_message = m_message + " " + (++step) + "  exception=" + e.Message;
                return (int)MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
            }
        }

        //usb-mode-set
        //This interface is used to set the current USB mode of the device.
        public int usb_mode_set(string new_mode)
        {
            // The mode string is forwarded exactly as given. Any check on its value is left to the
            // device, whose status is returned.
            int step = 0;
            m_message = " " + (++step) + " usb_mode_set(mode=" + new_mode + ")";
            try
            {
                BodyStructUSBMode body = new BodyStructUSBMode();
                body.mode = new_mode;
                string BodyJsonText = JsonConvert.SerializeObject(body);
                String tempString = HttpPostWithCookie("/api/system/usb-mode/update", BodyJsonText);
                m_message = m_message + " " + (++step) + "  response=" + tempString;
                if (tempString != null)
                {
                    RetStructInfo result = JsonConvert.DeserializeObject<RetStructInfo>(tempString);
                    if (result != null)
                    {
                        m_message = m_message + " " + (++step) + " " + ((MW_STATUS_ENUM)result.status).ToString();
                        m_code = result.code;
                        return result.status;
                    }
                    else
                    {
                        return (int)MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
                    }
                }
                else
                {
                    return (int)MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
                }
            }
            catch (Exception e)
            {
                m_message = m_message + " " + (++step) + "  exception=" + e.Message;
                return (int)MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
            }
        }
        //video-config-get
        //This interface is used to obtain the device video configuration.
        public int video_config_get()
        {
            int step = 0;
            m_message = " " + (++step) + " video_config_get()";
            try
            {
                String API = "/api/video/config/get";
                // This assignment replaces the trace instead of extending it, so after this call
                // m_message starts at step 2 with the API path.
                m_message = " " + (++step) + " API=" + API;
                String tempString = HttpPostWithCookie(API, string.Empty);
                m_message = m_message + " " + (++step) + "  response=" + tempString;
                if (tempString != null)
                {
                    RetStructVideoConfigGet result = JsonConvert.DeserializeObject<RetStructVideoConfigGet>(tempString);
                    if (result != null)
                    {
                        m_code = result.code;
                        if (result.status == 0 && delegate_video_config_get_callback != null)
                        {
                            m_message = m_message + " " + (++step) + " delegate_video_config_get_callback.Invoke(ret)";
                            delegate_video_config_get_callback(result);
                        }
                        m_message = m_message + " " + (++step) + " " + ((MW_STATUS_ENUM)result.status).ToString();
                        return result.status;
                    }
                    else
                    {
                        return (int)MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
                    }
                }
                else
                {
                    return (int)MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
                }
            }
            catch (Exception e)
            {
                m_message = m_message + " " + (++step) + "  exception=" + e.Message;
                return (int)MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
            }
        }
        //video-config-set
        //This interface is used to set the device video configuration.
        public int video_config_set(string h_flip, string v_flip, string ar_convert_mode)
        {
            int step = 0;
            m_message = " " + (++step) + " video_config_set(h_flip=" + h_flip + "), v_flip=" + v_flip + ", ar_mode=" + ar_convert_mode;
            try
            {
                BodyStructVideoConfig body = new BodyStructVideoConfig();
                body.data = new VideoConfigBody();
                // bool.Parse accepts only "true" or "false", in any letter case, and throws on
                // anything else, including "1" and null. The throw is caught below and returns
                // MW_STATUS_INVALID_ARG without any request being sent.
                body.data.h_flip = bool.Parse(h_flip);
                body.data.v_flip = bool.Parse(v_flip);
                body.data.ar_convert_mode = ar_convert_mode;
                string BodyJsonText = JsonConvert.SerializeObject(body);
                String API = "/api/video/config/update";
                // The serialized body is written to the trace in full, so m_message shows exactly
                // what was sent alongside the reply.
                m_message = m_message + " " + (++step) + " API=" + API + ", body=" + BodyJsonText;
                String tempString = HttpPostWithCookie(API, BodyJsonText);
                m_message = m_message + " " + (++step) + "  response=" + tempString;
                if (tempString != null)
                {
                    RetStructInfo result = JsonConvert.DeserializeObject<RetStructInfo>(tempString);
                    if (result != null)
                    {
                        m_message = m_message + " " + (++step) + " " + ((MW_STATUS_ENUM)result.status).ToString();
                        m_code = result.code;
                        return result.status;
                    }
                    else
                    {
                        return (int)MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
                    }
                }
                else
                {
                    return (int)MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
                }
            }
            catch (Exception e)
            {
                m_message = m_message + " " + (++step) + "  exception=" + e.Message;
                return (int)MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
            }
        }
        //ndi-config-get
        //This interface is used to obtain the ndi configuration of the device.
        public int ndi_config_get()
        {
            int step = 0;
            m_message = " " + (++step) + " ndi_config_get()";
            try
            {
                String API = "/api/ndi/config/get";
                // As in video_config_get, this line replaces the entry text, so the trace begins
                // at step 2.
                m_message = " " + (++step) + " API=" + API;
                String tempString = HttpPostWithCookie(API, string.Empty);
                m_message = m_message + " " + (++step) + "  response=" + tempString;
                if (tempString != null)
                {
                    RetStructNDIConfigGet result = JsonConvert.DeserializeObject<RetStructNDIConfigGet>(tempString);
                    if (result != null)
                    {
                        m_code = result.code;
                        if (result.status == 0 && delegate_ndi_config_get_callback != null)
                        {
                            m_message = m_message + " " + (++step) + " delegate_ndi_config_get_callback.Invoke(ret)";
                            delegate_ndi_config_get_callback(result);
                        }
                        m_message = m_message + " " + (++step) + " " + ((MW_STATUS_ENUM)result.status).ToString();
                        return result.status;
                    }
                    else
                    {
                        return (int)MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
                    }
                }
                else
                {
                    return (int)MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
                }
            }
            catch (Exception e)
            {
                m_message = m_message + " " + (++step) + "  exception=" + e.Message;
                return (int)MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
            }
        }
        //ndi-config-set
        //This interface is used to set the ndi configuration of the device.
        public int ndi_config_set(string enable, string discovery_server, string groups)
        {
            int step = 0;
            // The entry text here uses the video_config_set label, so traces from the two setters
            // share that label and differ in their parameter names.
            m_message = " " + (++step) + " video_config_set(enable=" + enable + ", discovery_server=" + discovery_server + ", groups=" + groups + ")";
            try
            {
                BodyStructNDIConfig body = new BodyStructNDIConfig();
                body.data = new NDIConfigBody();
                // Only enable goes through bool.Parse. discovery_server and groups are sent as
                // given, and an empty string is sent as-is.
                body.data.enable = bool.Parse(enable);
                body.data.discovery_server = discovery_server;
                body.data.groups = groups;
                string BodyJsonText = JsonConvert.SerializeObject(body);
                String API = "/api/ndi/config/update";
                m_message = m_message + " " + (++step) + " API=" + API + ", body=" + BodyJsonText;
                String tempString = HttpPostWithCookie(API, BodyJsonText);
                m_message = m_message + " " + (++step) + "  response=" + tempString;
                if (tempString != null)
                {
                    RetStructInfo result = JsonConvert.DeserializeObject<RetStructInfo>(tempString);
                    if (result != null)
                    {
                        m_message = m_message + " " + (++step) + " " + ((MW_STATUS_ENUM)result.status).ToString();
                        m_code = result.code;
                        return result.status;
                    }
                    else
                    {
                        return (int)MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
                    }
                }
                else
                {
                    return (int)MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
                }
            }
            catch (Exception e)
            {
                m_message = m_message + " " + (++step) + "  exception=" + e.Message;
                return (int)MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
            }
        }
        //source-list-get
        //This interface is used to obtain the parameters of all input sources,as well as the currently selected input source.
        public int source_list_get(string type, ushort page, ushort page_size)
        {
            int step = 0;
            // Because && binds tighter than ||, this test reads as (not "static" and not
            // "dynamic") or empty. Only those two exact, case-sensitive words pass, and null fails
            // the first part. This early exit appends to the old trace and puts a text note into
            // m_code instead of a device code.
            if (type != "static" && type != "dynamic" || type == string.Empty)
            {
                m_message = m_message + " " + (++step) + " invalid type.";
                m_code = "invalid type.";
                return (int)MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
            }
            m_message = " " + (++step) + " source_list_get() type=" + type + ", page=" + page + ", page_size=" + page_size;
            try
            {
                string API = "/api/source/list";
                m_message = m_message + " " + (++step) + " API=" + API;
                // page and page_size are copied into the body unchecked, so zero values are sent
                // to the device as they are.
                BodyStructSourceList body = new BodyStructSourceList();
                body.type = type;
                body.page = page;
                body.page_size = page_size;

                string BodyJsonText = JsonConvert.SerializeObject(body);
                m_message = m_message + " " + (++step) + " body=" + BodyJsonText;

                String tempString = HttpPostWithCookie(API, BodyJsonText);
                m_message = m_message + " " + (++step) + "  response=" + tempString;
                if (tempString != null)
                {
                    // The reply is first parsed loosely to test for a data member. A reply without
                    // one is read through the smaller RetStruct2 shape below. JObject.Parse throws
                    // on text that is not a JSON object, and the catch turns that into
                    // MW_STATUS_INVALID_ARG.
                    JObject o = JObject.Parse(tempString);
                    if (o.SelectToken("data") != null)
                    {
                        RetStructSourceListGet result = JsonConvert.DeserializeObject<RetStructSourceListGet>(tempString);
                        if (result != null)
                        {
                            m_code = result.code;
                            if (result.status == 0)
                            {
                                // The selected value from the reply is written to the trace before
                                // the callback receives the whole list reply.
                                m_message = m_message + " " + (++step) + "  data selected=" + result.selected;
                                if (delegate_source_list_get_callback != null)
                                {
                                    delegate_source_list_get_callback(result);
                                }
                            }
                            m_message = m_message + " " + (++step) + " " + ((MW_STATUS_ENUM)result.status).ToString();
                            return result.status;
                        }
                        else
                        {
                            return (int)MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
                        }
                    }
                    else
                    {
                        // When there is no data, m_code comes straight from the raw code member,
                        // and the device status is returned as it is, even 0. If code is also
                        // absent, o["code"] is null, ToString throws, and the catch returns
                        // MW_STATUS_INVALID_ARG.
                        m_message = m_message + " " + (++step) + " data is empty.";
                        m_code = o["code"].ToString();
                        RetStruct2 result = JsonConvert.DeserializeObject<RetStruct2>(tempString);
                        return result.status;
                    }
                }
                else
                {
                    return (int)MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
                }
            }
            catch (Exception e)
            {
                m_message = m_message + " " + (++step) + "  exception=" + e.Message;
                return (int)MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
            }
        }
        //source-add
        //This interface is used to add a source of any type.
        public int source_add(string source_name, string source_protocol, string source_type, string url, ushort buffer_ms, string ptz_en,
            string config_data_ptz_protocol, string config_data_ptz_ip, ushort config_data_ptz_port, ushort config_data_ptz_device_id,
            string config_data_ptz_message_header, string config_data_ptz_invert_pan, string config_data_ptz_invert_tilt, string config_data_name,
            string config_data_low_bw, string config_data_transport, string config_data_pts_mode)
        {
            try
            {
                // Builds a SourceItemConfig from flat parameters and fills data only with the
                // members that belong to source_type. Any type other than "url", "ndi" or "d_ndi"
                // posts a data object with none of its members set here, and the unused parameters
                // are ignored.
                SourceItemConfig add_config = new SourceItemConfig();
                add_config.name = source_name;
                add_config.protocol = source_protocol;
                add_config.type = source_type;
                add_config.data = new SourceItemConfigData();
                if (source_type == "url")
                {
                    add_config.data.url = url;
                    add_config.data.buffer_ms = buffer_ms;
                    // All four PTZ flags go through bool.Parse even when ptz_en is "false". Every
                    // one of these strings must read "true" or "false" for a url source, and a
                    // single bad flag aborts the add through the catch below.
                    add_config.data.ptz_en = bool.Parse(ptz_en);
                    add_config.data.ptz = new SourceItemConfigData_Ptz();
                    add_config.data.ptz.protocol = config_data_ptz_protocol;
                    add_config.data.ptz.ip = config_data_ptz_ip;
                    add_config.data.ptz.port = config_data_ptz_port;
                    add_config.data.ptz.device_id = config_data_ptz_device_id;
                    add_config.data.ptz.message_header = bool.Parse(config_data_ptz_message_header);
                    add_config.data.ptz.invert_pan = bool.Parse(config_data_ptz_invert_pan);
                    add_config.data.ptz.invert_tilt = bool.Parse(config_data_ptz_invert_tilt);
                }
                else if (source_type == "ndi")
                {
                    // An ndi source sends name, url, low_bw, transport, pts_mode and buffer_ms.
                    // Only low_bw is parsed, so the other strings pass through unchecked.
                    add_config.data.name = config_data_name;
                    add_config.data.url = url;
                    add_config.data.low_bw = bool.Parse(config_data_low_bw);
                    add_config.data.transport = config_data_transport;
                    add_config.data.pts_mode = config_data_pts_mode;
                    add_config.data.buffer_ms = buffer_ms;
                }
                else if (source_type == "d_ndi")
                {
                    // d_ndi sends just name and url; no boolean parsing happens, so this branch
                    // cannot fail before the post.
                    add_config.data.name = config_data_name;
                    add_config.data.url = url;
                }
                // source_add_impl restarts the trace, does the empty-type check and the post, and
                // returns the device status. An exception from this method's own parsing instead
                // appends to the earlier trace.
                return source_add_impl(add_config);
            }
            catch (Exception e)
            {
                this.m_message = this.m_message + "   exception=" + e.Message;
                return (int)MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
            }
        }
        public int source_add_impl(SourceItemConfig source_item)
        {
            // Being public, this also accepts a config built elsewhere. Only an exactly empty type
            // is refused before posting. The whole object, nested data and ptz included, is
            // serialized as the body.
            int step = 0;
            m_message = " " + (++step) + " source_add() type=" + source_item.type + ", name=" + source_item.name;
            try
            {
                String API = "/api/source/add";
                m_message = m_message + " " + (++step) + " API=" + API;
                if (source_item.type == string.Empty)
                {
                    m_message = m_message + " " + (++step) + "  type can not empty.";
                    return (int)MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
                }
                string BodyJsonText = JsonConvert.SerializeObject(source_item);
                m_message = m_message + " " + (++step) + " body=" + BodyJsonText;
                String tempString = HttpPostWithCookie(API, BodyJsonText);
                m_message = m_message + " " + (++step) + "  response=" + tempString;
                if (tempString != null)
                {
                    RetStruct2 result = JsonConvert.DeserializeObject<RetStruct2>(tempString);
                    if (result != null)
                    {
                        m_code = result.code;
                        m_message = m_message + " " + (++step) + " " + ((MW_STATUS_ENUM)result.status).ToString();
                        return result.status;
                    }
                    else
                    {
                        return (int)MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
                    }
                }
                else
                {
                    return (int)MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
                }
            }
            catch (Exception e)
            {
                m_message = m_message + " " + (++step) + "  exception=" + e.Message;
                return (int)MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
            }
        }
        //source-update
        //This interface is used to modify the source configuration by source id.
        public int source_update(ushort id, string source_name, string source_protocol, string source_type, string url, ushort buffer_ms, string ptz_en,
            string config_data_ptz_protocol, string config_data_ptz_ip, ushort config_data_ptz_port, ushort config_data_ptz_device_id,
            string config_data_ptz_message_header, string config_data_ptz_invert_pan, string config_data_ptz_invert_tilt, string config_data_name,
            string config_data_low_bw, string config_data_transport, string config_data_pts_mode)
        {
            // Mirrors source_add field for field, but places the config inside a SourceListItem
            // whose id travels with it in the body. Parsing failures abort before any request is
            // sent.
            int step = 0;
            SourceListItem item;
            try
            {
                m_message = " " + (++step) + " source_update() id=" + id;
                item = new SourceListItem();
                item.id = id;
                item.config.name = source_name;
                item.config.protocol = source_protocol;
                item.config.type = source_type;
                item.config.data = new SourceItemConfigData();
                // The type-specific branches match source_add exactly, so both methods need
                // changing together if a source type gains fields.
                if (source_type == "url")
                {
                    item.config.data.url = url;
                    item.config.data.buffer_ms = buffer_ms;
                    item.config.data.ptz_en = bool.Parse(ptz_en);
                    item.config.data.ptz = new SourceItemConfigData_Ptz();
                    item.config.data.ptz.protocol = config_data_ptz_protocol;
                    item.config.data.ptz.ip = config_data_ptz_ip;
                    item.config.data.ptz.port = config_data_ptz_port;
                    item.config.data.ptz.device_id = config_data_ptz_device_id;
                    item.config.data.ptz.message_header = bool.Parse(config_data_ptz_message_header);
                    item.config.data.ptz.invert_pan = bool.Parse(config_data_ptz_invert_pan);
                    item.config.data.ptz.invert_tilt = bool.Parse(config_data_ptz_invert_tilt);
                }
                else if (source_type == "ndi")
                {
                    item.config.data.name = config_data_name;
                    item.config.data.url = url;
                    item.config.data.low_bw = bool.Parse(config_data_low_bw);
                    item.config.data.transport = config_data_transport;
                    item.config.data.pts_mode = config_data_pts_mode;
                    item.config.data.buffer_ms = buffer_ms;
                }
                else if (source_type == "d_ndi")
                {
                    item.config.data.name = config_data_name;
                    item.config.data.url = url;
                }
                return source_update_impl(item);
            }
            catch (Exception e)
            {
                m_message = m_message + " " + (++step) + "  exception=" + e.Message;
                return (int)MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
            }
        }
        public int source_update_impl(SourceListItem item)
        {
            int step = 0;
            // Like source_add_impl, this refuses an exactly empty config type. Unlike it, the
            // serialized body is not copied into the trace.
            m_message = " " + (++step) + " source_update_impl() id=" + item.id;
            try
            {
                String API = "/api/source/update";
                m_message = m_message + " " + (++step) + " API=" + API;
                if (item.config.type == string.Empty)
                {
                    m_message = m_message + " " + (++step) + "  type can not empty.";
                    return (int)MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
                }
                string BodyJsonText = JsonConvert.SerializeObject(item);
                String tempString = HttpPostWithCookie(API, BodyJsonText);
                m_message = m_message + " " + (++step) + "  response=" + tempString;
                if (tempString != null)
                {
                    RetStruct2 result = JsonConvert.DeserializeObject<RetStruct2>(tempString);
                    if (result != null)
                    {
                        m_code = result.code;
                        m_message = m_message + " " + (++step) + " " + ((MW_STATUS_ENUM)result.status).ToString();
                        return result.status;
                    }
                    else
                    {
                        return (int)MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
                    }
                }
                else
                {
                    return (int)MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
                }
            }
            catch (Exception e)
            {
                m_message = m_message + " " + (++step) + "  exception=" + e.Message;
                return (int)MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
            }
        }
        //source-delete
        //This interface is used to delete a source by id
        //The id and status of the information changed in operations can be found in "stream/status/get".
        public int source_delete(ushort id)
        {
            int step = 0;
            m_message = " " + (++step) + " source_delete() id=" + id;
            try
            {
                String API = "/api/source/delete";
                m_message = m_message + " " + (++step) + " API=" + API;
                // The body is assembled by hand, with the id wrapped in a one-element JSON array:
                // id 7 gives {"id":[7]}.
                String BodyJsonText = "{" + "\"id\"" + ":[" + id + "]}";
                String tempString = HttpPostWithCookie(API, BodyJsonText);
                m_message = m_message + " " + (++step) + "  response=" + tempString;
                if (tempString != null)
                {
                    RetStruct2 result = JsonConvert.DeserializeObject<RetStruct2>(tempString);
                    if (result != null)
                    {
                        m_code = result.code;
                        m_message = m_message + " " + (++step) + " " + ((MW_STATUS_ENUM)result.status).ToString();
                        return result.status;
                    }
                    else
                    {
                        return (int)MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
                    }
                }
                else
                {
                    return (int)MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
                }
            }
            catch (Exception e)
            {
                m_message = m_message + " " + (++step) + "  exception=" + e.Message;
                return (int)MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
            }
        }

        //source-select
        //This interface is used to select a source by id.
        //The id and status of the information changed in operations can be found in "stream/status/get".
        public int source_select(ushort id)
        {
            int step = 0;
            m_message = " " + (++step) + " source_select() id=" + id;
            try
            {
                String API = "/api/source/select";
                m_message = m_message + " " + (++step) + " API=" + API;
                // Here the id is a bare number, e.g. {"id":7}, not the array form used by
                // source_delete.
                String BodyJsonText = "{" + "\"id\":" + id + "}";
                String tempString = HttpPostWithCookie(API, BodyJsonText);
                m_message = m_message + " " + (++step) + "  response=" + tempString;
                if (tempString != null)
                {
                    RetStruct2 result = JsonConvert.DeserializeObject<RetStruct2>(tempString);
                    if (result != null)
                    {
                        m_code = result.code;
                        m_message = m_message + " " + (++step) + " " + ((MW_STATUS_ENUM)result.status).ToString();
                        return result.status;
                    }
                    else
                    {
                        return (int)MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
                    }
                }
                else
                {
                    return (int)MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
                }
            }
            catch (Exception e)
            {
                m_message = m_message + " " + (++step) + "  exception=" + e.Message;
                return (int)MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
            }
        }
        //stream-status-get
        //This interface is used to obtain the status of the source,device/platform,streaming/recording service.
        public int stream_status_get()
        {
            int step = 0;
            m_message = " " + (++step) + " stream_status_get() ";
            try
            {
                String API = "/api/stream/status/get";
                m_message = m_message + " " + (++step) + " API=" + API;
                string tempString = HttpPostWithCookie(API, string.Empty);
                if (tempString != null)
                {

                    RetStructStreamStatusGet result = JsonConvert.DeserializeObject<RetStructStreamStatusGet>(tempString);
                    if (result != null)
                    {
                        m_code = result.code;
                        // m_code is set before the callback, and the callback runs only for status
                        // 0. The reply is not cached, so nothing else in the class reads it later.
                        if (result.status == 0 && delegate_stream_status_get_callback != null)
                        {
                            m_message = m_message + " " + (++step) + " stream_status_get.Invoke(ret)";
                            delegate_stream_status_get_callback(result);
                        }
                        m_message = m_message + " " + (++step) + " " + ((MW_STATUS_ENUM)result.status).ToString();
                        return result.status;
                    }
                    else
                    {
                        return (int)MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
                    }
                }
                else
                {
                    return (int)MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
                }
            }
            catch (Exception e)
            {
                m_message = m_message + " " + (++step) + "  exception=" + e.Message;
                return (int)MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
            }
        }
        //network-card-info
        //This interface is used to obtain the network card information of the device.
        public int network_card_info()
        {
            int step = 0;
            m_message = " " + (++step) + " network_card_info() ";
            try
            {
                String API = "/api/network/if-info";
                m_message = m_message + " " + (++step) + " API=" + API;
                string tempString = HttpPostWithCookie(API, string.Empty);
                if (tempString != null)
                {
                    RetStructNetworkCardInfo result = JsonConvert.DeserializeObject<RetStructNetworkCardInfo>(tempString);
                    if (result != null)
                    {
                        m_code = result.code;
                        // A nonzero status skips the callback but still appends its name to the
                        // trace, and that status is returned.
                        if (result.status == 0 )
                        {
                            if (delegate_network_card_info_callback != null)
                            {
                                m_message = m_message + " " + (++step) + " delegate_network_card_info_callback.Invoke(ret)";
                                delegate_network_card_info_callback(result);
                            }
                        }
                        
                        m_message = m_message + " " + (++step) + " " + ((MW_STATUS_ENUM)result.status).ToString();
                        return result.status;
                    }
                    else
                    {
                        return (int)MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
                    }
                }
                else
                {
                    return (int)MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
                }
            }
            catch (Exception e)
            {
                m_message = m_message + " " + (++step) + "  exception=" + e.Message;
                return (int)MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
            }
        }
        //ethernet_network_config
        //This interface is used to set the ethernet network configuration of the device.
        public int ethernet_network_config(string iface, string use_dhcp, string ipaddr, string netmask, string gateway, string dns1, string dns2)
        {
            int step = 0;
            try
            {
                BodyStructEthernetNetworkConfig body = new BodyStructEthernetNetworkConfig();
                body.iface = iface;
                // use_dhcp must be "true" or "false" (any case) or the call fails before posting.
                // The address strings are sent unchecked, even when DHCP is on. The trace starts
                // at the body, with no entry step.
                body.use_dhcp = bool.Parse(use_dhcp);
                body.ipaddr = ipaddr;
                body.netmask = netmask;
                body.gateway = gateway;
                body.dns1 = dns1;
                body.dns2 = dns2;
                string BodyJsonText = JsonConvert.SerializeObject(body);
                String API = "/api/network/if-set";
                m_message = " " + (++step) + " body=" + BodyJsonText;
                String tempString = HttpPostWithCookie(API, BodyJsonText);
                m_message = m_message + " " + (++step) + "  response=" + tempString;
                if (tempString != null)
                {
                    RetStruct2 result = JsonConvert.DeserializeObject<RetStruct2>(tempString);
                    if (result != null)
                    {
                        m_message = m_message + " " + (++step) + " " + ((MW_STATUS_ENUM)result.status).ToString();
                        m_code = result.code;
                        return result.status;
                    }
                    else
                    {
                        return (int)MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
                    }
                }
                else
                {
                    return (int)MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
                }
            }
            catch (Exception e)
            {
                m_message = m_message + " " + (++step) + "  exception=" + e.Message;
                return (int)MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
            }
        }
        //usb_network_config
        //This interface is used to set the USB network configuration of the device.
        public int usb_network_config(string iface, string ipaddr)
        {
            int step = 0;
            try
            {
                // Only the interface name and one address are sent; both are forwarded as given.
                BodyStructUSBNetworkConfig body = new BodyStructUSBNetworkConfig();
                body.iface = iface;
                body.ipaddr = ipaddr;
                string BodyJsonText = JsonConvert.SerializeObject(body);
                String API = "/api/network/usb-config";
                m_message = " " + (++step) + " body=" + BodyJsonText;
                String tempString = HttpPostWithCookie(API, BodyJsonText);
                m_message = m_message + " " + (++step) + "  response=" + tempString;
                if (tempString != null)
                {
                    RetStruct2 result = JsonConvert.DeserializeObject<RetStruct2>(tempString);
                    if (result != null)
                    {
                        m_message = m_message + " " + (++step) + " " + ((MW_STATUS_ENUM)result.status).ToString();
                        m_code = result.code;
                        return result.status;
                    }
                    else
                    {
                        return (int)MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
                    }
                }
                else
                {
                    return (int)MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
                }
            }
            catch (Exception e)
            {
                m_message = m_message + " " + (++step) + "  exception=" + e.Message;
                return (int)MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
            }
        }

        //FactoryResetPermission
        //This interface is used to obtain whether a factory reset is currently possible
        public int FactoryResetPermission()
        {
            // Only queries whether a reset may proceed; factory_reset is the separate call that
            // starts one. The callback runs before m_code is updated.
            int step = 0;
            m_message = " " + (++step) + " FactoryResetPermission()";
            try
            {
                String tempString = HttpPostWithCookie("/api/factory-reset-permission", string.Empty);
                m_message = m_message + " " + (++step) + "  response=" + tempString;
                if (tempString != null)
                {
                    RetStructFactoryResetPermission result = JsonConvert.DeserializeObject<RetStructFactoryResetPermission>(tempString);
                    if (result != null)
                    {
                        if (result.status == 0 && FactoryResetPermissionCallBack != null)
                        {
                            FactoryResetPermissionCallBack(result);
                        }
                        m_message = m_message + " " + (++step) + "  ret=" + ((MW_STATUS_ENUM)result.status).ToString();
                        m_code = result.code;
                        return result.status;
                    }
                    else
                    {
                        return (int)MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
                    }
                }
                else
                {
                    return (int)MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
                }
            }
            catch (Exception e)
            {
                m_message = m_message + " " + (++step) + "  exception=" + e.Message;
                return (int)MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
            }
        }
        //factory_reset
        //This interface is used to start a "factory reset" operation.
        public int factory_reset()
        {
            int step = 0;
            m_message = " " + (++step) + " factory_reset()";
            try
            {
                String tempString = HttpPostWithCookie("/api/factory-reset", string.Empty);
                m_message = m_message + " " + (++step) + "  response=" + tempString;
                if (tempString != null)
                {
                    RetStructFactoryReset result = JsonConvert.DeserializeObject<RetStructFactoryReset>(tempString);
                    if (result != null)
                    {
                        m_message = m_message + " " + (++step) + "  ret=" + ((MW_STATUS_ENUM)result.status).ToString();
                        m_code = result.code;
                        // Here m_code is updated before the callback, the reverse of
                        // FactoryResetPermission.
                        if (result.status == 0 && FactoryResetCallBack != null)
                        {
                            FactoryResetCallBack(result);
                        }
                        return result.status;
                    }
                    else
                    {
                        return (int)MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
                    }
                }
                else
                {
                    return (int)MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
                }
            }
            catch (Exception e)
            {
                m_message = m_message + " " + (++step) + "  exception=" + e.Message;
                return (int)MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
            }
        }
        #endregion

        #region Tx
        //Hdmi Rx desc
        private MW_STATUS_ENUM HdmiRxDesc()
        {
            // The private helpers in this and the Encoder region return MW_STATUS_ENUM and leave
            // m_code untouched. They write m_message only when an exception occurs, so after a
            // successful call the trace still holds older text.
            try
            {
                String tempString = HttpPostWithCookie("/api/hdmi-rx/desc", string.Empty);
                if (tempString != null)
                {
                    RetStructHdmiRxDesc result = JsonConvert.DeserializeObject<RetStructHdmiRxDesc>(tempString);
                    if (result != null)
                    {
                        if (result.status == 0)
                        {
                            // A new wrapper is built for each successful call and is not stored,
                            // so no later method can select from this description.
                            HdmiRxDescArg arg = new HdmiRxDescArg(result);
                            if (HdmiRxDescCallBack != null)
                            {
                                HdmiRxDescCallBack(arg);
                            }
                        }
                        return (MW_STATUS_ENUM)result.status;
                    }
                    else
                    {
                        return MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
                    }
                }
                else
                {
                    return MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
                }
            }
            catch (Exception e)
            {
                m_message = "exception=" + e.Message;
                return MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
            }
        }
        //Hdmi Rx info
        private MW_STATUS_ENUM HdmiRxInfo(ushort index, ushort isAll)
        {
            // A nonzero isAll posts an empty body to fetch every input. Zero sends only index in
            // the body. Either way hdmiRxInfoArg is replaced only when the status is 0.
            BodyStructHdmiRxInfo body = new BodyStructHdmiRxInfo();
            try
            {
                String tempString;
                if (isAll != 0)
                {
                    tempString = HttpPostWithCookie("/api/hdmi-rx/info", string.Empty);
                }
                else
                {
                    body.index = index;
                    string BodyJsonText = JsonConvert.SerializeObject(body);
                    tempString = HttpPostWithCookie("/api/hdmi-rx/info", BodyJsonText);
                }
                if (tempString != null)
                {
                    RetStructHdmiRxInfo result = JsonConvert.DeserializeObject<RetStructHdmiRxInfo>(tempString);
                    if (result != null)
                    {
                        if (result.status == 0)
                        {
                            if (hdmiRxInfoArg != null)
                            {
                                // The old cache is released and GC.Collect forces an immediate
                                // collection on every refresh. The new wrapper is stored before
                                // the callback sees it, so the callback and the later select calls
                                // share one object.
                                hdmiRxInfoArg = null;
                                GC.Collect();
                            }
                            hdmiRxInfoArg = new HdmiRxInfoArg(result);
                            if (HdmiRxInfoCallBack != null)
                            {
                                HdmiRxInfoCallBack(hdmiRxInfoArg);
                            }
                        }
                        return (MW_STATUS_ENUM)result.status;
                    }
                    else
                    {
                        return MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
                    }
                }
                else
                {
                    return MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
                }
            }
            catch (Exception e)
            {
                m_message = "exception=" + e.Message;
                return MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
            }
        }
        //Hdmi Rx set name
        private MW_STATUS_ENUM HdmiRxSetName(ushort index, string name)
        {
            // hdmiRxInfoArg is not refreshed here. sIsHdmiRxSelected keeps comparing against names
            // from the last HdmiRxInfo reply until that query runs again.
            BodyStructHdmiRxSetName body = new BodyStructHdmiRxSetName();
            try
            {
                body.index = index;
                body.name = name;
                string BodyJsonText = JsonConvert.SerializeObject(body);
                String tempString = HttpPostWithCookie("/api/hdmi-rx/set-name", BodyJsonText);
                if (tempString != null)
                {
                    RetStruct result = JsonConvert.DeserializeObject<RetStruct>(tempString);
                    if (result != null)
                    {
                        return (MW_STATUS_ENUM)result.status;
                    }
                    else
                    {
                        return MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
                    }
                }
                else
                {
                    return MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
                }
            }
            catch (Exception e)
            {
                m_message = "exception=" + e.Message;
                return MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
            }
        }
        //Hdmi Tx desc
        private MW_STATUS_ENUM HdmiTxDesc()
        {
            try
            {
                String tempString = HttpPostWithCookie("/api/hdmi-tx/desc", string.Empty);
                if (tempString != null)
                {
                    RetStructHdmiTxDesc result = JsonConvert.DeserializeObject<RetStructHdmiTxDesc>(tempString);
                    if (result != null)
                    {
                        if (result.status == 0)
                        {
                            // As with the input description, this wrapper is passed to the
                            // callback and then dropped.
                            HdmiTxDescArg arg = new HdmiTxDescArg(result);
                            if (HdmiTxDescCallBack != null)
                            {
                                HdmiTxDescCallBack(arg);
                            }
                        }
                        return (MW_STATUS_ENUM)result.status;
                    }
                    else
                    {
                        return MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
                    }
                }
                else
                {
                    return MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
                }
            }
            catch (Exception e)
            {
                m_message = "exception=" + e.Message;
                return MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
            }
        }
        //Hdmi Tx info
        private MW_STATUS_ENUM HdmiTxInfo(ushort index, ushort isAll)
        {
            // Same pattern as HdmiRxInfo: isAll nonzero queries every output, and zero sends index
            // alone. hdmiTxInfoArg is replaced only on status 0 and before the callback runs.
            BodyStructHdmiTxInfo body = new BodyStructHdmiTxInfo();
            try
            {
                String tempString;
                if (isAll != 0)
                {
                    tempString = HttpPostWithCookie("/api/hdmi-tx/info", string.Empty);
                }
                else
                {
                    body.index = index;
                    string BodyJsonText = JsonConvert.SerializeObject(body);
                    tempString = HttpPostWithCookie("/api/hdmi-tx/info", BodyJsonText);
                }
                if (tempString != null)
                {
                    RetStructHdmiTxInfo result = JsonConvert.DeserializeObject<RetStructHdmiTxInfo>(tempString);
                    if (result != null)
                    {
                        if (result.status == 0)
                        {
                            if (hdmiTxInfoArg != null)
                            {
                                hdmiTxInfoArg = null;
                                GC.Collect();
                            }
                            hdmiTxInfoArg = new HdmiTxInfoArg(result);
                            if (HdmiTxInfoCallBack != null)
                            {
                                HdmiTxInfoCallBack(hdmiTxInfoArg);
                            }
                        }
                        return (MW_STATUS_ENUM)result.status;
                    }
                    else
                    {
                        return MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
                    }
                }
                else
                {
                    return MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
                }
            }
            catch (Exception e)
            {
                m_message = "exception=" + e.Message;
                return MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
            }
        }
        //Hdmi Tx set name
        private MW_STATUS_ENUM HdmiTxSetName(ushort index, string name)
        {
            // Renaming an output does not refresh hdmiTxInfoArg or hdmiTxSelectName.
            // sHdmiTxModeSelectByIndex finds the output by the cached name until sHdmiTxInfo runs
            // again.
            BodyStructHdmiTxSetName body = new BodyStructHdmiTxSetName();
            try
            {
                body.index = index;
                body.name = name;
                string BodyJsonText = JsonConvert.SerializeObject(body);
                String tempString = HttpPostWithCookie("/api/hdmi-tx/set-name", BodyJsonText);
                if (tempString != null)
                {
                    RetStruct result = JsonConvert.DeserializeObject<RetStruct>(tempString);
                    if (result != null)
                    {
                        return (MW_STATUS_ENUM)result.status;
                    }
                    else
                    {
                        return MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
                    }
                }
                else
                {
                    return MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
                }
            }
            catch (Exception e)
            {
                m_message = "exception=" + e.Message;
                return MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
            }
        }
        //Hdmi Tx set video mode
        private MW_STATUS_ENUM HdmiTxSetVideoMode(ushort index, ushort width, ushort height, ushort interlaced, string fieldRate, string aspectRatio)
        {
            // fieldRate and aspectRatio go to the device as strings. This method is fed from one
            // cached mode entry by sHdmiTxModeSelectByIndex, or directly through
            // sHdmiTxSetVideoMode.
            BodyStructHdmiTxSetVideoMode body = new BodyStructHdmiTxSetVideoMode();
            try
            {
                body.index = index;
                body.mode = new HdmiTxMode2();
                body.mode.width = width;
                body.mode.height = height;
                // Any nonzero interlaced value becomes true and 0 becomes false, so 1 and 255 send
                // the same flag.
                if (interlaced != 0)
                {
                    body.mode.interlaced = true;
                }
                else
                {
                    body.mode.interlaced = false;
                }
                body.mode.fieldRate = fieldRate;
                body.mode.aspectRatio = aspectRatio;
                string BodyJsonText = JsonConvert.SerializeObject(body);
                String tempString = HttpPostWithCookie("/api/hdmi-tx/set-video-mode", BodyJsonText);
                if (tempString != null)
                {
                    RetStruct result = JsonConvert.DeserializeObject<RetStruct>(tempString);
                    if (result != null)
                    {
                        return (MW_STATUS_ENUM)result.status;
                    }
                    else
                    {
                        return MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
                    }
                }
                else
                {
                    return MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
                }
            }
            catch (Exception e)
            {
                m_message = "exception=" + e.Message;
                return MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
            }
        }
        #endregion
        #region Encoder
        //Encoder desc
        private MW_STATUS_ENUM Desc()
        {
            try
            {
                // The description reply is wrapped in a DescArg and handed to DescCallBack on
                // status 0; nothing is cached.
                String tempString = HttpPostWithCookie("/api/stream/desc", string.Empty);
                if (tempString != null)
                {
                    RetStructDesc result = JsonConvert.DeserializeObject<RetStructDesc>(tempString);
                    if (result != null)
                    {
                        if (result.status == 0)
                        {
                            DescArg arg = new DescArg(result);
                            if (DescCallBack != null)
                            {
                                DescCallBack(arg);
                            }
                        }
                        return (MW_STATUS_ENUM)result.status;
                    }
                    else
                    {
                        return MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
                    }
                }
                else
                {
                    return MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
                }
            }
            catch (Exception e)
            {
                m_message = "exception=" + e.Message;
                return MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
            }
        }
        //Get Ndi sources
        private MW_STATUS_ENUM GetNdiSources()
        {
            try
            {
                String tempString = HttpPostWithCookie("/api/stream/get-ndi-sources", string.Empty);
                if (tempString != null)
                {
                    RetStructNdiSources result = JsonConvert.DeserializeObject<RetStructNdiSources>(tempString);
                    if (result != null)
                    {
                        if (result.status == 0)
                        {
                            if (ndiSourceArg != null)
                            {
                                ndiSourceArg = null;
                                GC.Collect();
                            }
                            // The wrapper is built from result.sources alone, not from the whole
                            // reply. sNdiSourceSelectByIndex and sIsNdiSourceSelected read it
                            // afterwards.
                            ndiSourceArg = new NdiSourcesArg(result.sources);
                            if (NdiListCallBack != null)
                            {
                                NdiListCallBack(ndiSourceArg);
                            }
                        }
                        return (MW_STATUS_ENUM)result.status;
                    }
                    else
                    {
                        return MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
                    }
                }
                else
                {
                    return MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
                }
            }
            catch (Exception e)
            {
                m_message = "exception=" + e.Message;
                return MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
            }
        }
        //Set ndi config
        private MW_STATUS_ENUM SetNdiConfig(string groups, ushort enableDiscovery, string discoveryServer)
        {
            BodyStructSetNdiConfig body = new BodyStructSetNdiConfig();
            try
            {
                body.groups = groups;
                // enableDiscovery is sent as the raw ushort, whereas ndi_config_set parses a
                // boolean string. The two methods also post to different endpoints.
                body.enableDiscovery = enableDiscovery;
                body.discoveryServer = discoveryServer;
                string BodyJsonText = JsonConvert.SerializeObject(body);
                String tempString = HttpPostWithCookie("/api/stream/set-ndi-config", BodyJsonText);
                if (tempString != null)
                {
                    RetStruct result = JsonConvert.DeserializeObject<RetStruct>(tempString);
                    if (result != null)
                    {
                        return (MW_STATUS_ENUM)result.status;
                    }
                    else
                    {
                        return MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
                    }
                }
                else
                {
                    return MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
                }
            }
            catch (Exception e)
            {
                m_message = "exception=" + e.Message;
                return MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
            }
        }
        //Get ndi config
        private MW_STATUS_ENUM GetNdiConfig()
        {
            try
            {
                // The config reply is wrapped in an NdiConfigArg for the callback on status 0 and
                // is not kept.
                String tempString = HttpPostWithCookie("/api/stream/get-ndi-config", string.Empty);
                if (tempString != null)
                {
                    RetStructNdiConfig result = JsonConvert.DeserializeObject<RetStructNdiConfig>(tempString);
                    if (result != null)
                    {
                        if (result.status == 0)
                        {
                            NdiConfigArg arg = new NdiConfigArg(result);
                            if (NdiConfigCallBack != null)
                            {
                                NdiConfigCallBack(arg);
                            }
                        }
                        return (MW_STATUS_ENUM)result.status;
                    }
                    else
                    {
                        return MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
                    }
                }
                else
                {
                    return MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
                }
            }
            catch (Exception e)
            {
                m_message = "exception=" + e.Message;
                return MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
            }
        }
        //Sink info
        private MW_STATUS_ENUM SinkInfo(ushort id, ushort isAll)
        {
            // Same isAll switch as the HDMI queries, keyed by id: isAll nonzero sends an empty
            // body, and zero sends only id. sinkInfoArg changes only on status 0.
            BodyStructSinkInfo body = new BodyStructSinkInfo();
            try
            {
                String tempString;
                if (isAll != 0)
                {
                    tempString = HttpPostWithCookie("/api/stream/sink-info", string.Empty);
                }
                else
                {
                    body.id = id;
                    string BodyJsonText = JsonConvert.SerializeObject(body);
                    tempString = HttpPostWithCookie("/api/stream/sink-info", BodyJsonText);
                }
                if (tempString != null)
                {
                    RetStructSinkInfo result = JsonConvert.DeserializeObject<RetStructSinkInfo>(tempString);
                    if (result != null)
                    {
                        if (result.status == 0)
                        {
                            if (sinkInfoArg != null)
                            {
                                sinkInfoArg = null;
                                GC.Collect();
                            }
                            sinkInfoArg = new SinkInfoArg(result);
                            if (SinkInfoCallBack != null)
                            {
                                SinkInfoCallBack(sinkInfoArg);
                            }
                        }
                        return (MW_STATUS_ENUM)result.status;
                    }
                    else
                    {
                        return MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
                    }
                }
                else
                {
                    return MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
                }
            }
            catch (Exception e)
            {
                m_message = "exception=" + e.Message;
                return MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
            }
        }
        //Sink status
        private MW_STATUS_ENUM SinkStatus()
        {
            try
            {
                // The status wrapper replaces sinkStatusArg and is passed to the callback; nothing
                // else in the class reads it.
                String tempString = HttpPostWithCookie("/api/stream/sink-status", string.Empty);
                if (tempString != null)
                {
                    RetStructSinkStatus result = JsonConvert.DeserializeObject<RetStructSinkStatus>(tempString);
                    if (result != null)
                    {
                        if (result.status == 0)
                        {
                            if (sinkStatusArg != null)
                            {
                                sinkStatusArg = null;
                                GC.Collect();
                            }
                            sinkStatusArg = new SinkStatusArg(result);
                            if (SinkStatusCallBack != null)
                            {
                                SinkStatusCallBack(sinkStatusArg);
                            }
                        }
                        return (MW_STATUS_ENUM)result.status;
                    }
                    else
                    {
                        return MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
                    }
                }
                else
                {
                    return MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
                }
            }
            catch (Exception e)
            {
                m_message = "exception=" + e.Message;
                return MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
            }
        }
        /// <summary>
        /// Same isAll switch as SinkInfo, posted to the source-info endpoint; sourceInfoArg is
        /// replaced only on a status 0 reply.
        /// </summary>
        private MW_STATUS_ENUM SourceInfo(ushort id, ushort isAll)
        {
            //Source info
            BodyStructSourceInfo body = new BodyStructSourceInfo();
            try
            {
                String tempString;
                if (isAll != 0)
                {
                    tempString = HttpPostWithCookie("/api/stream/source-info", string.Empty);
                }
                else
                {
                    body.id = id;
                    string BodyJsonText = JsonConvert.SerializeObject(body);
                    tempString = HttpPostWithCookie("/api/stream/source-info", BodyJsonText);
                }
                if (tempString != null)
                {
                    RetStructSourceInfo result = JsonConvert.DeserializeObject<RetStructSourceInfo>(tempString);
                    if (result != null)
                    {
                        if (result.status == 0)
                        {
                            if (sourceInfoArg != null)
                            {
                                sourceInfoArg = null;
                                GC.Collect();
                            }
                            sourceInfoArg = new SourceInfoArg(result);
                            if (SourceInfoCallBack != null)
                            {
                                SourceInfoCallBack(sourceInfoArg);
                            }
                        }
                        return (MW_STATUS_ENUM)result.status;
                    }
                    else
                    {
                        return MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
                    }
                }
                else
                {
                    return MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
                }
            }
            catch (Exception e)
            {
                m_message = "exception=" + e.Message;
                return MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
            }
        }
        //Source status
        private MW_STATUS_ENUM SourceStatus()
        {
            try
            {
                // Like SinkStatus, the wrapper is cached and then handed to SourceStatusCallBack.
                String tempString = HttpPostWithCookie("/api/stream/source-status", string.Empty);
                if (tempString != null)
                {
                    RetStructSourceStatus result = JsonConvert.DeserializeObject<RetStructSourceStatus>(tempString);
                    if (result != null)
                    {
                        if (result.status == 0)
                        {
                            if (sourceStatusArg != null)
                            {
                                sourceStatusArg = null;
                                GC.Collect();
                            }
                            sourceStatusArg = new SourceStatusArg(result);
                            if (SourceStatusCallBack != null)
                            {
                                SourceStatusCallBack(sourceStatusArg);
                            }
                        }
                        return (MW_STATUS_ENUM)result.status;
                    }
                    else
                    {
                        return MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
                    }
                }
                else
                {
                    return MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
                }
            }
            catch (Exception e)
            {
                m_message = "exception=" + e.Message;
                return MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
            }
        }
        //Audio desc
        private MW_STATUS_ENUM AudioDesc()
        {
            try
            {
                // This is the matrix family of audio calls, separate from the dante_out_* methods.
                // Its body types name members in camel case (txIdx, isUse) instead of tx_idx and
                // is_use.
                String tempString = HttpPostWithCookie("/api/matrix/audio-desc", string.Empty);
                if (tempString != null)
                {
                    RetStructAudioDesc result = JsonConvert.DeserializeObject<RetStructAudioDesc>(tempString);
                    if (result != null)
                    {
                        if (result.status == 0)
                        {
                            AudioDescArg arg = new AudioDescArg(result);
                            if (AudioDescCallBack != null)
                            {
                                AudioDescCallBack(arg);
                            }
                        }
                        return (MW_STATUS_ENUM)result.status;
                    }
                    else
                    {
                        return MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
                    }
                }
                else
                {
                    return MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
                }
            }
            catch (Exception e)
            {
                m_message = "exception=" + e.Message;
                return MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
            }
        }
        //Audio matrix
        private MW_STATUS_ENUM AudioMatrix()
        {
            try
            {
                // The audio matrix wrapper replaces audioMatrixArg on status 0 and is passed to
                // AudioMatrixCallBack.
                String tempString = HttpPostWithCookie("/api/matrix/audio-matrix", string.Empty);
                if (tempString != null)
                {
                    RetStructAudioMatrix result = JsonConvert.DeserializeObject<RetStructAudioMatrix>(tempString);
                    if (result != null)
                    {
                        if (result.status == 0)
                        {
                            if (audioMatrixArg != null)
                            {
                                audioMatrixArg = null;
                                GC.Collect();
                            }
                            audioMatrixArg = new AudioMatrixArg(result);
                            if (AudioMatrixCallBack != null)
                            {
                                AudioMatrixCallBack(audioMatrixArg);
                            }
                        }
                        return (MW_STATUS_ENUM)result.status;
                    }
                    else
                    {
                        return MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
                    }
                }
                else
                {
                    return MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
                }
            }
            catch (Exception e)
            {
                m_message = "exception=" + e.Message;
                return MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
            }
        }
        //Set audio matrix
        private MW_STATUS_ENUM SetAudioMatrix(ushort[] txIdx, ushort[] rxIdx, ushort[] isUse, ushort count)
        {
            BodyStructSetMatrix body = new BodyStructSetMatrix();
            try
            {
                body.matrix = new List<SetMatrixInfo>();
                //Add SetMatrixInfo
                for (ushort i = 0; i < count; ++i)
                {
                    // Entry i takes txIdx[i], rxIdx[i] and isUse[i]. An array shorter than count
                    // throws before the post, and count 0 sends an empty list.
                    SetMatrixInfo info = new SetMatrixInfo();
                    info.txIdx = txIdx[i];
                    info.rxIdx = rxIdx[i];
                    info.isUse = isUse[i];
                    body.matrix.Add(info);
                }
                string BodyJsonText = JsonConvert.SerializeObject(body);
                String tempString = HttpPostWithCookie("/api/matrix/set-audio-matrix", BodyJsonText);
                if (tempString != null)
                {
                    RetStruct result = JsonConvert.DeserializeObject<RetStruct>(tempString);
                    if (result != null)
                    {
                        return (MW_STATUS_ENUM)result.status;
                    }
                    else
                    {
                        return MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
                    }
                }
                else
                {
                    return MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
                }
            }
            catch (Exception e)
            {
                m_message = "exception=" + e.Message;
                return MW_STATUS_ENUM.MW_STATUS_INVALID_ARG; ;
            }
        }
        //Audio meter
        private MW_STATUS_ENUM AudioMeter()
        {
            try
            {
                // Each successful meter poll drops the previous audioMeterArg and forces a
                // collection before storing the new reading.
                String tempString = HttpPostWithCookie("/api/matrix/audio-meter", string.Empty);
                if (tempString != null)
                {
                    RetStructAudioMeter result = JsonConvert.DeserializeObject<RetStructAudioMeter>(tempString);
                    if (result != null)
                    {
                        if (result.status == 0)
                        {
                            if (audioMeterArg != null)
                            {
                                audioMeterArg = null;
                                GC.Collect();
                            }
                            audioMeterArg = new AudioMeterArg(result);
                            if (AudioMeterCallBack != null)
                            {
                                AudioMeterCallBack(audioMeterArg);
                            }
                        }
                        return (MW_STATUS_ENUM)result.status;
                    }
                    else
                    {
                        return MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
                    }
                }
                else
                {
                    return MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
                }
            }
            catch (Exception e)
            {
                m_message = "exception=" + e.Message;
                return MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
            }
        }
        //Audio meter limit
        private MW_STATUS_ENUM AudioMeterLimit(ushort txIdx)
        {
            // Sends only txIdx in the body. On success the limit reading is cached and handed to
            // AudioMeterLimitCallBack.
            BodyStructAudioMeterLimit body = new BodyStructAudioMeterLimit();
            try
            {
                body.txIdx = txIdx;
                string BodyJsonText = JsonConvert.SerializeObject(body);
                String tempString = HttpPostWithCookie("/api/matrix/audio-meter-limit", BodyJsonText);
                if (tempString != null)
                {
                    RetStructAudioMeterLimit result = JsonConvert.DeserializeObject<RetStructAudioMeterLimit>(tempString);
                    if (result != null)
                    {
                        if (result.status == 0)
                        {
                            if (audioMeterLimitArg != null)
                            {
                                audioMeterLimitArg = null;
                                GC.Collect();
                            }
                            audioMeterLimitArg = new AudioMeterLimitArg(result);
                            if (AudioMeterLimitCallBack != null)
                            {
                                AudioMeterLimitCallBack(audioMeterLimitArg);
                            }
                        }
                        return (MW_STATUS_ENUM)result.status;
                    }
                    else
                    {
                        return MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
                    }
                }
                else
                {
                    return MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
                }
            }
            catch (Exception e)
            {
                m_message = "exception=" + e.Message;
                return MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
            }
        }
        //Volume tx
        private MW_STATUS_ENUM VolumeTx(ushort idx, ushort mute, short gain)
        {
            BodyStructVolumeTx body = new BodyStructVolumeTx();
            AudioMeterInfo info = new AudioMeterInfo();
            try
            {
                info.idx = idx;
                info.mute = mute;
                info.gain = gain;
                // The list always holds exactly one entry built from idx, mute and gain, whereas
                // dante_out_volume_tx sends count entries from arrays.
                body.txChannels = new List<AudioMeterInfo>() { info };

                string BodyJsonText = JsonConvert.SerializeObject(body);
                String tempString = HttpPostWithCookie("/api/matrix/volume-tx", BodyJsonText);
                if (tempString != null)
                {
                    RetStruct result = JsonConvert.DeserializeObject<RetStruct>(tempString);
                    if (result != null)
                    {
                        return (MW_STATUS_ENUM)result.status;
                    }
                    else
                    {
                        return MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
                    }
                }
                else
                {
                    return MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
                }
            }
            catch (Exception e)
            {
                m_message = "exception=" + e.Message;
                return MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
            }
        }
        /// <summary>
        /// Sets one rx entry under txIdx per call. Several mix points need several requests here,
        /// unlike dante_out_volume_mix.
        /// </summary>
        private MW_STATUS_ENUM VolumeMix(ushort txIdx, ushort rxIdx, ushort rxMute, short rxGain)
        {
            BodyStructVolumeMix body = new BodyStructVolumeMix();
            AudioMeterInfo info = new AudioMeterInfo();
            try
            {
                info.idx = rxIdx;
                info.mute = rxMute;
                info.gain = rxGain;
                body.txIdx = txIdx;
                body.rxChannels = new List<AudioMeterInfo>() { info };

                string BodyJsonText = JsonConvert.SerializeObject(body);
                String tempString = HttpPostWithCookie("/api/matrix/volume-mix", BodyJsonText);
                if (tempString != null)
                {
                    RetStruct result = JsonConvert.DeserializeObject<RetStruct>(tempString);
                    if (result != null)
                    {
                        return (MW_STATUS_ENUM)result.status;
                    }
                    else
                    {
                        return MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
                    }
                }
                else
                {
                    return MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
                }
            }
            catch (Exception e)
            {
                m_message = "exception=" + e.Message;
                return MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
            }
        }
        //Video desc
        private MW_STATUS_ENUM VideoDesc()
        {
            try
            {
                // The io description reply becomes a VideoDescArg for the callback only.
                String tempString = HttpPostWithCookie("/api/matrix/io-desc", string.Empty);
                if (tempString != null)
                {
                    RetStructVideoDesc result = JsonConvert.DeserializeObject<RetStructVideoDesc>(tempString);
                    if (result != null)
                    {
                        if (result.status == 0)
                        {
                            VideoDescArg arg = new VideoDescArg(result);
                            if (VideoDescCallBack != null)
                            {
                                VideoDescCallBack(arg);
                            }
                        }
                        return (MW_STATUS_ENUM)result.status;
                    }
                    else
                    {
                        return MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
                    }
                }
                else
                {
                    return MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
                }
            }
            catch (Exception e)
            {
                m_message = "exception=" + e.Message;
                return MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
            }
        }
        //Video matrix
        private MW_STATUS_ENUM VideoMatrix()
        {
            try
            {
                // The routing table wrapper replaces videoMatrixArg on status 0 before the
                // callback runs.
                String tempString = HttpPostWithCookie("/api/matrix/io-matrix", string.Empty);
                if (tempString != null)
                {
                    RetStructVideoMatrix result = JsonConvert.DeserializeObject<RetStructVideoMatrix>(tempString);
                    if (result != null)
                    {
                        if (result.status == 0)
                        {
                            if (videoMatrixArg != null)
                            {
                                videoMatrixArg = null;
                                GC.Collect();
                            }
                            videoMatrixArg = new VideoMatrixArg(result);
                            if (VideoMatrixCallBack != null)
                            {
                                VideoMatrixCallBack(videoMatrixArg);
                            }
                        }
                        return (MW_STATUS_ENUM)result.status;
                    }
                    else
                    {
                        return MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
                    }
                }
                else
                {
                    return MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
                }
            }
            catch (Exception e)
            {
                m_message = "exception=" + e.Message;
                return MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
            }
        }
        //Set video matrix
        private MW_STATUS_ENUM SetVideoMatrix(ushort[] isUse, ushort[] txIdx, ushort[] txType, ushort[] rxIdx, ushort[] rxType, ushort count)
        {
            BodyStructSetVideoMatrix body = new BodyStructSetVideoMatrix();
            try
            {
                body.matrix = new List<SetVideoMatrixInfo>();
                //Add SetMatrixInfo
                for (ushort i = 0; i < count; ++i)
                {
                    // The parameter order here is isUse, txIdx, txType, rxIdx, rxType, which
                    // differs from SetAudioMatrix's txIdx, rxIdx, isUse, so callers must follow
                    // each signature. All five arrays need at least count items.
                    SetVideoMatrixInfo info = new SetVideoMatrixInfo();
                    info.isUse = isUse[i];
                    info.txIdx = txIdx[i];
                    info.txType = txType[i];
                    info.rxIdx = rxIdx[i];
                    info.rxType = rxType[i];
                    body.matrix.Add(info);
                }
                string BodyJsonText = JsonConvert.SerializeObject(body);
                String tempString = HttpPostWithCookie("/api/matrix/set-io-matrix", BodyJsonText);
                if (tempString != null)
                {
                    RetStruct result = JsonConvert.DeserializeObject<RetStruct>(tempString);
                    if (result != null)
                    {
                        return (MW_STATUS_ENUM)result.status;
                    }
                    else
                    {
                        return MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
                    }
                }
                else
                {
                    return MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
                }
            }
            catch (Exception e)
            {
                m_message = "exception=" + e.Message;
                return MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
            }
        }
        //Disk status
        private MW_STATUS_ENUM DiskStatus()
        {
            try
            {
                // The disk reply is cached in diskStatusArg and passed to the callback on status
                // 0.
                String tempString = HttpPostWithCookie("/api/record/disk-status", string.Empty);
                if (tempString != null)
                {
                    RetStructDiskStatus result = JsonConvert.DeserializeObject<RetStructDiskStatus>(tempString);
                    if (result != null)
                    {
                        if (result.status == 0)
                        {
                            if (diskStatusArg != null)
                            {
                                diskStatusArg = null;
                                GC.Collect();
                            }
                            diskStatusArg = new DiskStatusArg(result);
                            if (DiskStatusCallBack != null)
                            {
                                DiskStatusCallBack(diskStatusArg);
                            }
                        }
                        return (MW_STATUS_ENUM)result.status;
                    }
                    else
                    {
                        return MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
                    }
                }
                else
                {
                    return MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
                }
            }
            catch (Exception e)
            {
                m_message = "exception=" + e.Message;
                return MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
            }
        }

        /// <summary>
        /// Get media files
        /// </summary>
        /// <param name="diskType">0:Local,1:Usb disk 1,2:Usb disk 2</param>
        /// <param name="start">Start item count</param>
        /// <param name="count">Need count</param>
        /// <returns></returns>
        private MW_STATUS_ENUM GetMediaFiles(ushort diskType, ushort start, ushort count)
        {
            // diskType, start and count are copied into the body unchecked. On success the cached
            // reply becomes the source for sGetMediaFileName until the next successful query.
            BodyStructGetMediaFiles body = new BodyStructGetMediaFiles();
            try
            {
                body.diskType = diskType;
                body.start = start;
                body.count = count;
                string BodyJsonText = JsonConvert.SerializeObject(body);
                String tempString = HttpPostWithCookie("/api/record/get-media-files", BodyJsonText);
                if (tempString != null)
                {
                    RetStructGetMediaFiles result = JsonConvert.DeserializeObject<RetStructGetMediaFiles>(tempString);
                    if (result != null)
                    {
                        if (result.status == 0)
                        {
                            if (mediaFilesArg != null)
                            {
                                mediaFilesArg = null;
                                GC.Collect();
                            }
                            mediaFilesArg = new GetMediaFilesArg(result);
                            if (MediaFilesCallBack != null)
                            {
                                MediaFilesCallBack(mediaFilesArg);
                            }
                        }
                        return (MW_STATUS_ENUM)result.status;
                    }
                    else
                    {
                        return MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
                    }
                }
                else
                {
                    return MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
                }
            }
            catch (Exception e)
            {
                m_message = "exception=" + e.Message;
                return MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
            }
        }
        //Channel enable
        private MW_STATUS_ENUM ChannelEnable(ushort enable)
        {
            // enable is sent as isUse exactly as passed, with no mapping of nonzero values to 1.
            BodyStructChannelEnable body = new BodyStructChannelEnable();
            try
            {
                body.isUse = enable;
                string BodyJsonText = JsonConvert.SerializeObject(body);
                String tempString = HttpPostWithCookie("/api/record/channel-enable", BodyJsonText);
                if (tempString != null)
                {
                    RetStruct result = JsonConvert.DeserializeObject<RetStruct>(tempString);
                    if (result != null)
                    {
                        return (MW_STATUS_ENUM)result.status;
                    }
                    else
                    {
                        return MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
                    }
                }
                else
                {
                    return MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
                }
            }
            catch (Exception e)
            {
                m_message = "exception=" + e.Message;
                return MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
            }
        }
        //Channel status
        private MW_STATUS_ENUM ChannelStatus()
        {
            try
            {
                // The channel status wrapper replaces channelStatusArg on status 0.
                String tempString = HttpPostWithCookie("/api/record/channel-status", string.Empty);
                if (tempString != null)
                {
                    RetStructChannelStatus result = JsonConvert.DeserializeObject<RetStructChannelStatus>(tempString);
                    if (result != null)
                    {
                        if (result.status == 0)
                        {
                            if (channelStatusArg != null)
                            {
                                channelStatusArg = null;
                                GC.Collect();
                            }
                            channelStatusArg = new ChannelStatusArg(result);
                            if (ChannelStatusCallBack != null)
                            {
                                ChannelStatusCallBack(channelStatusArg);
                            }
                        }
                        return (MW_STATUS_ENUM)result.status;
                    }
                    else
                    {
                        return MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
                    }
                }
                else
                {
                    return MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
                }
            }
            catch (Exception e)
            {
                m_message = "exception=" + e.Message;
                return MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
            }
        }
        //Snapshot
        private MW_STATUS_ENUM Snapshot()
        {
            try
            {
                // Posts an empty body and reports only the status; any file the snapshot produces
                // has to be found through a later media query.
                String tempString = HttpPostWithCookie("/api/record/do-snapshot", string.Empty);
                if (tempString != null)
                {
                    RetStruct result = JsonConvert.DeserializeObject<RetStruct>(tempString);
                    if (result != null)
                    {
                        return (MW_STATUS_ENUM)result.status;
                    }
                    else
                    {
                        return MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
                    }
                }
                else
                {
                    return MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
                }
            }
            catch (Exception e)
            {
                m_message = "exception=" + e.Message;
                return MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
            }
        }
        //Export status
        private MW_STATUS_ENUM ExportStatus()
        {
            try
            {
                // Export status replies are cached in exportStatusArg and handed to the callback.
                String tempString = HttpPostWithCookie("/api/export/status", string.Empty);
                if (tempString != null)
                {
                    RetStructExportStatus result = JsonConvert.DeserializeObject<RetStructExportStatus>(tempString);
                    if (result != null)
                    {
                        if (result.status == 0)
                        {
                            if (exportStatusArg != null)
                            {
                                exportStatusArg = null;
                                GC.Collect();
                            }
                            exportStatusArg = new ExportStatusArg(result);
                            if (ExportStatusCallBack != null)
                            {
                                ExportStatusCallBack(exportStatusArg);
                            }
                        }
                        return (MW_STATUS_ENUM)result.status;
                    }
                    else
                    {
                        return MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
                    }
                }
                else
                {
                    return MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
                }
            }
            catch (Exception e)
            {
                m_message = "exception=" + e.Message;
                return MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
            }
        }
        //Add export files
        private MW_STATUS_ENUM AddExportFiles()
        {
            BodyStructAddExportFiles body = new BodyStructAddExportFiles();
            try
            {
                ushort i;
                // The entries of m_listParamStr are copied in order into mediaFiles. The list is
                // not cleared afterwards, so a second call resends the same names unless
                // sClearParamStrList runs first. An empty list sends an empty array.
                ushort count = (ushort)m_listParamStr.Count;
                body.mediaFiles = new List<string>();
                for (i = 0; i < count; ++i)
                {
                    body.mediaFiles.Add(m_listParamStr[i]);
                }
                string BodyJsonText = JsonConvert.SerializeObject(body);
                String tempString = HttpPostWithCookie("/api/export/add-files", BodyJsonText);
                if (tempString != null)
                {
                    RetStruct result = JsonConvert.DeserializeObject<RetStruct>(tempString);
                    if (result != null)
                    {
                        return (MW_STATUS_ENUM)result.status;
                    }
                    else
                    {
                        return MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
                    }
                }
                else
                {
                    return MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
                }
            }
            catch (Exception e)
            {
                m_message = "exception=" + e.Message;
                return MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
            }
        }
        //Delete export files
        private MW_STATUS_ENUM DelExportFiles()
        {
            BodyStructDelExportFiles body = new BodyStructDelExportFiles();
            try
            {
                ushort i;
                // Uses the same shared list as AddExportFiles, so names collected for an add are
                // sent by a delete too unless the list is cleared in between.
                ushort count = (ushort)m_listParamStr.Count;
                body.mediaFiles = new List<string>();
                for (i = 0; i < count; ++i)
                {
                    body.mediaFiles.Add(m_listParamStr[i]);
                }
                string BodyJsonText = JsonConvert.SerializeObject(body);
                String tempString = HttpPostWithCookie("/api/export/del-files", BodyJsonText);
                if (tempString != null)
                {
                    RetStruct result = JsonConvert.DeserializeObject<RetStruct>(tempString);
                    if (result != null)
                    {
                        return (MW_STATUS_ENUM)result.status;
                    }
                    else
                    {
                        return MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
                    }
                }
                else
                {
                    return MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
                }
            }
            catch (Exception e)
            {
                m_message = "exception=" + e.Message;
                return MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
            }
        }
        //Get export files
        private MW_STATUS_ENUM GetExportFiles(ushort start, ushort count)
        {
            BodyStructGetExportFiles body = new BodyStructGetExportFiles();
            try
            {
                // start and count page the export file list. The reply cached on success backs
                // sGetExportFileName.
                body.start = start;
                body.count = count;
                string BodyJsonText = JsonConvert.SerializeObject(body);
                String tempString = HttpPostWithCookie("/api/export/get-files", BodyJsonText);
                if (tempString != null)
                {
                    RetStructGetExportFiles result = JsonConvert.DeserializeObject<RetStructGetExportFiles>(tempString);
                    if (result != null)
                    {
                        if (result.status == 0)
                        {
                            if (exportFilesArg != null)
                            {
                                exportFilesArg = null;
                                GC.Collect();
                            }
                            exportFilesArg = new GetExportFilesArg(result);
                            if (ExportFilesCallBack != null)
                            {
                                ExportFilesCallBack(exportFilesArg);
                            }
                        }
                        return (MW_STATUS_ENUM)result.status;
                    }
                    else
                    {
                        return MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
                    }
                }
                else
                {
                    return MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
                }
            }
            catch (Exception e)
            {
                m_message = "exception=" + e.Message;
                return MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
            }
        }
        //Bound devices
        private MW_STATUS_ENUM BoundDevices()
        {
            try
            {
                // The bound device list is cached for the annotation wrappers, which take their
                // stream indexes and serial numbers from it.
                String tempString = HttpPostWithCookie("/api/annotation/bound-devices", string.Empty);
                if (tempString != null)
                {
                    RetStructBoundDevices result = JsonConvert.DeserializeObject<RetStructBoundDevices>(tempString);
                    if (result != null)
                    {
                        if (result.status == 0)
                        {
                            if (boundDevicesArg != null)
                            {
                                boundDevicesArg = null;
                                GC.Collect();
                            }
                            boundDevicesArg = new BoundDevicesArg(result);
                            if (BoundDevicesCallBack != null)
                            {
                                BoundDevicesCallBack(boundDevicesArg);
                            }
                        }
                        return (MW_STATUS_ENUM)result.status;
                    }
                    else
                    {
                        return MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
                    }
                }
                else
                {
                    return MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
                }
            }
            catch (Exception e)
            {
                m_message = "exception=" + e.Message;
                return MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
            }
        }
        //Annotation select decive
        /// <summary>
        /// Select device.
        /// </summary>
        /// <param name="streamIdx">StreamIdx for all devices</param>
        /// <param name="selected">1:select 0:non-select</param>
        /// <returns></returns>
        private MW_STATUS_ENUM AnnotationSelectDevice(ushort streamIdx, bool selected)
        {
            BodyStructSelectDevice body = new BodyStructSelectDevice();
            try
            {
                // selected is a bool here. sAnnotationSelectDevice maps its ushort flag onto it,
                // with any nonzero value meaning true.
                body.streamIdx = streamIdx;
                body.selected = selected;
                string BodyJsonText = JsonConvert.SerializeObject(body);
                String tempString = HttpPostWithCookie("/api/annotation/select-stream", BodyJsonText);
                if (tempString != null)
                {
                    RetStruct result = JsonConvert.DeserializeObject<RetStruct>(tempString);
                    if (result != null)
                    {
                        return (MW_STATUS_ENUM)result.status;
                    }
                    else
                    {
                        return MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
                    }
                }
                else
                {
                    return MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
                }
            }
            catch (Exception e)
            {
                m_message = "exception=" + e.Message;
                return MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
            }
        }

        //Annotation start devices
        /// <summary>
        /// Start annotation
        /// </summary>
        /// <param name="streamIdx">StreamIdx for all devices</param>
        /// <returns></returns>
        private MW_STATUS_ENUM AnnotationStart(ushort streamIdx)
        {
            BodyStructAnnotationStart body = new BodyStructAnnotationStart();
            try
            {
                // streamIdx comes from the cached bound device list via sAnnotationStart; only the
                // status is returned.
                body.streamIdx = streamIdx;

                string BodyJsonText = JsonConvert.SerializeObject(body);
                String tempString = HttpPostWithCookie("/api/annotation/start-stream", BodyJsonText);
                if (tempString != null)
                {
                    RetStruct result = JsonConvert.DeserializeObject<RetStruct>(tempString);
                    if (result != null)
                    {
                        return (MW_STATUS_ENUM)result.status;
                    }
                    else
                    {
                        return MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
                    }
                }
                else
                {
                    return MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
                }
            }
            catch (Exception e)
            {
                m_message = "exception=" + e.Message;
                return MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
            }
        }

        //Annotation stop devices
        /// <summary>
        /// Stop annotation
        /// </summary>
        /// <param name="streamIdx">StreamIdx for all devices</param>
        /// <returns></returns>
        private MW_STATUS_ENUM AnnotationStop(ushort streamIdx)
        {
            BodyStructAnnotationStop body = new BodyStructAnnotationStop();
            try
            {
                // Mirrors AnnotationStart with the stop endpoint and the same body shape.
                body.streamIdx = streamIdx;
                string BodyJsonText = JsonConvert.SerializeObject(body);
                String tempString = HttpPostWithCookie("/api/annotation/stop-stream", BodyJsonText);
                if (tempString != null)
                {
                    RetStruct result = JsonConvert.DeserializeObject<RetStruct>(tempString);
                    if (result != null)
                    {
                        return (MW_STATUS_ENUM)result.status;
                    }
                    else
                    {
                        return MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
                    }
                }
                else
                {
                    return MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
                }
            }
            catch (Exception e)
            {
                m_message = "exception=" + e.Message;
                return MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
            }
        }
        //Annotation draw
        private MW_STATUS_ENUM AnnotationEnableDraw(string serialNumber, bool enable)
        {
            BodyStructAnnotationEnableDraw body = new BodyStructAnnotationEnableDraw();
            try
            {
                // The serial number is taken from boundDevicesArg by sAnnotationEnableDraw, and
                // enable is sent as a JSON boolean.
                body.serialNumber = serialNumber;
                body.enable = enable;
                string BodyJsonText = JsonConvert.SerializeObject(body);
                String tempString = HttpPostWithCookie("/api/annotation/enable-draw", BodyJsonText);
                if (tempString != null)
                {
                    RetStruct result = JsonConvert.DeserializeObject<RetStruct>(tempString);
                    if (result != null)
                    {
                        return (MW_STATUS_ENUM)result.status;
                    }
                    else
                    {
                        return MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
                    }
                }
                else
                {
                    return MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
                }
            }
            catch (Exception e)
            {
                m_message = "exception=" + e.Message;
                return MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
            }
        }
        //Annotation zoom
        private MW_STATUS_ENUM AnnotationEnableZoom(string serialNumber, bool enable)
        {
            BodyStructAnnotationEnableZoom body = new BodyStructAnnotationEnableZoom();
            try
            {
                // Same body shape as the draw call, posted to the zoom endpoint.
                body.serialNumber = serialNumber;
                body.enable = enable;
                string BodyJsonText = JsonConvert.SerializeObject(body);
                String tempString = HttpPostWithCookie("/api/annotation/enable-zoom", BodyJsonText);
                if (tempString != null)
                {
                    RetStruct result = JsonConvert.DeserializeObject<RetStruct>(tempString);
                    if (result != null)
                    {
                        return (MW_STATUS_ENUM)result.status;
                    }
                    else
                    {
                        return MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
                    }
                }
                else
                {
                    return MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
                }
            }
            catch (Exception e)
            {
                m_message = "exception=" + e.Message;
                return MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
            }
        }
        #endregion
        #region Crestron Api
        //Crestron Api
        //Execute login
        public int sLogin()
        {
            try
            {
                // These s-prefixed wrappers are the public entry points for the private helpers.
                // Each casts the MW_STATUS_ENUM result to int and adds a catch that overwrites
                // m_message with the exception text.
                return (int)Login();
            }
            catch (Exception e)
            {
                m_message = "exception=" + e.Message;
                return (int)MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
            }
        }

        //Crestron Api
        //Logout
        public int sLogout()
        {
            try
            {
                // Returns the device's logout status; the stored cookie stays in place either way.
                return (int)Logout();
            }
            catch (Exception e)
            {
                m_message = "exception=" + e.Message;
                return (int)MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
            }
        }
        //Crestron Api
        //Check oob session
        public int sPing()
        {
            try
            {
                // Can run before sLogin because Ping sends no cookie.
                return (int)Ping();
            }
            catch (Exception e)
            {
                m_message = "exception=" + e.Message;
                return (int)MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
            }
        }
        //Crestron Api
        //This interface is used to reboot the device.
        public int sReboot()
        {
            try
            {
                // A reboot status of 0 also triggers RebootCallBack before this wrapper returns.
                return (int)Reboot();
            }
            catch (Exception e)
            {
                m_message = "exception=" + e.Message;
                return (int)MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
            }
        }

        //Crestron Api
        //Hdmi Rx desc
        public int sHdmiRxDesc()
        {
            try
            {
                // Thin int wrapper around HdmiRxDesc.
                return (int)HdmiRxDesc();
            }
            catch (Exception e)
            {
                m_message = "exception=" + e.Message;
                return (int)MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
            }
        }
        //Crestron Api
        //Hdmi Rx info
        public int sHdmiRxInfo(ushort index, ushort isAll)
        {
            try
            {
                // Fetches the input list and caches it; must succeed before sHdmiRxSelectByIndex
                // or sIsHdmiRxSelected can return anything but their no-cache results.
                return (int)HdmiRxInfo(index, isAll);
            }
            catch (Exception e)
            {
                m_message = "exception=" + e.Message;
                return (int)MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
            }
        }
        //Crestron Api
        //Hdmi Rx set name
        public int sHdmiRxSetName(ushort index, string name)
        {
            try
            {
                // The new name reaches the cache only after the next sHdmiRxInfo.
                return (int)HdmiRxSetName(index, name);
            }
            catch (Exception e)
            {
                m_message = "exception=" + e.Message;
                return (int)MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
            }
        }
        //Crestron Api
        //Hdmi Rx select by index
        public int sHdmiRxSelectByIndex(ushort item_index)
        {
            // Without a cached input list this returns MW_STATUS_INVALID_ARG and sends no request.
            // The selection is stored by name, not position, so it still matches after a refresh
            // that reorders the inputs.
            if (hdmiRxInfoArg == null)
            {
                return (int)MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
            }
            try
            {
                // count bounds the index: with count 3, indexes 0, 1 and 2 are accepted and 3 is
                // refused.
                if (item_index < hdmiRxInfoArg.count)
                {
                    // The name is recorded before the callback runs, so a callback that calls
                    // sIsHdmiRxSelected already sees the new selection.
                    hdmiRxSelectName = hdmiRxInfoArg.name[item_index];
                    if (HdmiRxSelectCallBack != null)
                    {
                        HdmiRxSelectCallBack(hdmiRxInfoArg, item_index);
                    }
                    return 0;
                }
                else
                {
                    return (int)MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
                }
            }
            catch (Exception e)
            {
                m_message = "exception=" + e.Message;
                return (int)MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
            }
        }

        //Crestron Api
        //Hdmi Rx if selected
        public int sIsHdmiRxSelected(int item_index)
        {
            // Returns -1 when no list is cached, 1 when the item's name equals the stored
            // selection, and 0 otherwise, including before anything is selected. The comparison
            // uses names, so two inputs with the same name both report 1. item_index is not
            // range-checked, and this method has no catch, so an out-of-range index throws to the
            // caller.
            if (hdmiRxInfoArg != null)
            {

                if (hdmiRxSelectName != "" && hdmiRxSelectName == hdmiRxInfoArg.name[item_index])
                {
                    return 1;
                }
                else
                {
                    return 0;
                }
            }
            return -1;
        }

        //Crestron Api
        //Hdmi Tx desc
        public int sHdmiTxDesc()
        {
            try
            {
                // Thin int wrapper around HdmiTxDesc.
                return (int)HdmiTxDesc();
            }
            catch (Exception e)
            {
                m_message = "exception=" + e.Message;
                return (int)MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
            }
        }
        //Crestron Api
        //Hdmi Tx info
        public int sHdmiTxInfo(ushort index, ushort isAll)
        {
            try
            {
                // Caches the output list used by the Tx select and mode methods.
                return (int)HdmiTxInfo(index, isAll);
            }
            catch (Exception e)
            {
                m_message = "exception=" + e.Message;
                return (int)MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
            }
        }

        //Crestron Api
        //Hdmi Tx set name
        public int sHdmiTxSetName(ushort index, string name)
        {
            try
            {
                // Renaming an output does not touch the cached name used for mode selection.
                return (int)HdmiTxSetName(index, name);
            }
            catch (Exception e)
            {
                m_message = "exception=" + e.Message;
                return (int)MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
            }
        }

        //Crestron Api
        //Hdmi Tx set video mode
        public int sHdmiTxSetVideoMode(ushort index, ushort width, ushort height, ushort interlaced, string fieldRate, string aspectRatio)
        {
            try
            {
                // Also the path sHdmiTxModeSelectByIndex uses to apply a cached mode.
                return (int)HdmiTxSetVideoMode(index, width, height, interlaced, fieldRate, aspectRatio);
            }
            catch (Exception e)
            {
                m_message = "exception=" + e.Message;
                return (int)MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
            }
        }
        //Crestron Api
        //Hdmi Tx select by index
        public int sHdmiTxSelectByIndex(ushort item_index)
        {
            // The output wrapper exposes its entries through GetItemCount and items[i].name,
            // unlike the input wrapper's count and name array. The result is still 0 on success
            // and MW_STATUS_INVALID_ARG otherwise.
            if (hdmiTxInfoArg == null)
            {
                return (int)MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
            }
            try
            {
                if (item_index < hdmiTxInfoArg.GetItemCount())
                {
                    // The selection is stored as the output's name, which sHdmiTxModeSelectByIndex
                    // later searches for.
                    hdmiTxSelectName = hdmiTxInfoArg.items[item_index].name;
                    if (HdmiTxSelectCallBack != null)
                    {
                        HdmiTxSelectCallBack(hdmiTxInfoArg, item_index);
                    }
                    return 0;
                }
                else
                {
                    return (int)MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
                }
            }
            catch (Exception e)
            {
                m_message = "exception=" + e.Message;
                return (int)MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
            }
        }
        //Crestron Api
        //Hdmi Tx if selected
        public int sIsHdmiTxSelected(int item_index)
        {
            // Same -1, 0 or 1 result as sIsHdmiRxSelected, comparing against
            // items[item_index].name. An index outside the cached items throws to the caller.
            if (hdmiTxInfoArg != null)
            {

                if (hdmiTxSelectName != "" && hdmiTxSelectName == hdmiTxInfoArg.items[item_index].name)
                {
                    return 1;
                }
                else
                {
                    return 0;
                }
            }
            return -1;
        }

        //Crestron Api
        //Hdmi tx mode select by index
        public int sHdmiTxModeSelectByIndex(ushort mode_index)
        {
            // This is the last step of the output chain. sHdmiTxInfo caches the outputs,
            // sHdmiTxSelectByIndex stores a name, then this applies mode mode_index of the first
            // cached output with that name. A missing cache, no selection, no matching name, or a
            // mode_index at or above modeCount all return MW_STATUS_INVALID_ARG without a request.
            if (hdmiTxInfoArg == null)
            {
                return (int)MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
            }
            try
            {
                // Items are scanned in cache order, so with duplicate names the first one found is
                // the one used.
                for (ushort i = 0; i < hdmiTxInfoArg.GetItemCount(); ++i)
                {
                    if (hdmiTxSelectName != "" && hdmiTxSelectName == hdmiTxInfoArg.items[i].name)
                    {
                        if (mode_index < hdmiTxInfoArg.items[i].modeCount)
                        {
                            // The mode's width, height, interlaced flag, field rate and aspect
                            // ratio come from parallel per-output arrays, all read at mode_index.
                            // For example, mode_index 2 sends width[2], height[2] and so on, under
                            // the output's own cached index.
                            return sHdmiTxSetVideoMode(hdmiTxInfoArg.items[i].index, hdmiTxInfoArg.items[i].width[mode_index],
                                hdmiTxInfoArg.items[i].height[mode_index], hdmiTxInfoArg.items[i].interlaced[mode_index],
                                hdmiTxInfoArg.items[i].fieldRate[mode_index], hdmiTxInfoArg.items[i].aspectRatio[mode_index]);
                        }
                        // Returns on the first name match even when mode_index is out of range, so
                        // later outputs with the same name are never tried.
                        return (int)MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
                    }
                }
                // Reached when hdmiTxSelectName is empty or no cached output carries that name.
                return (int)MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
            }
            catch (Exception e)
            {
                m_message = "exception=" + e.Message;
                return (int)MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
            }
        }

        //Crestron Api
        //Encoder desc
        public int sDesc()
        {
            try
            {
                // Thin int wrapper around Desc.
                return (int)Desc();
            }
            catch (Exception e)
            {
                m_message = "exception=" + e.Message;
                return (int)MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
            }
        }
        //Crestron Api
        //Get ndi sources
        public int sGetNdiSources()
        {
            try
            {
                // Refreshes ndiSourceArg, which the two NDI select methods below depend on.
                return (int)GetNdiSources();
            }
            catch (Exception e)
            {
                m_message = "exception=" + e.Message;
                return (int)MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
            }
        }

        //Crestron Api
        //Ndi source select by index
        public int sNdiSourceSelectByIndex(ushort index)
        {
            // Returns MW_STATUS_INVALID_ARG without a cached source list or when index is not
            // below GetSourceCount. Otherwise it records the source's name and notifies the
            // callback.
            if (ndiSourceArg == null)
            {
                return (int)MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
            }
            try
            {
                if (index < ndiSourceArg.GetSourceCount())
                {
                    // As with HDMI, the selection is kept by name, so it survives a refresh that
                    // reorders the sources.
                    ndiSelectName = ndiSourceArg.GetNdiName(index);
                    if (NdiListSelectCallBack != null)
                    {
                        NdiListSelectCallBack(ndiSourceArg, index);
                    }
                    return 0;
                }
                else
                {
                    return (int)MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
                }
            }
            catch (Exception e)
            {
                m_message = "exception=" + e.Message;
                return (int)MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
            }
        }

        //Crestron Api
        //Ndi source if selected
        public int sIsNdiSourceSelected(int index)
        {
            // Returns -1 with no cache, 1 when GetNdiName(index) equals the stored name, and 0
            // otherwise, including while nothing is selected.
            if (ndiSourceArg != null)
            {

                if (ndiSelectName != "" && ndiSelectName == ndiSourceArg.GetNdiName(index))
                {
                    return 1;
                }
                else
                {
                    return 0;
                }
            }
            return -1;
        }

        //Crestron Api
        //Set ndi config
        public int sSetNdiConfig(string groups, ushort enableDiscovery, string discoveryServer)
        {
            try
            {
                // enableDiscovery is forwarded as a number; see SetNdiConfig.
                return (int)SetNdiConfig(groups, enableDiscovery, discoveryServer);
            }
            catch (Exception e)
            {
                m_message = "exception=" + e.Message;
                return (int)MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
            }
        }
        //Crestron Api
        //Get ndi config
        public int sGetNdiConfig()
        {
            try
            {
                // Thin int wrapper around GetNdiConfig.
                return (int)GetNdiConfig();
            }
            catch (Exception e)
            {
                m_message = "exception=" + e.Message;
                return (int)MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
            }
        }
        //Crestron Api
        //Sink info
        public int sSinkInfo(ushort id, ushort isAll)
        {
            try
            {
                // isAll nonzero fetches every sink and ignores id.
                return (int)SinkInfo(id, isAll);
            }
            catch (Exception e)
            {
                m_message = "exception=" + e.Message;
                return (int)MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
            }
        }
        //Crestron Api
        //Sink status
        public int sSinkStatus()
        {
            try
            {
                // Thin int wrapper around SinkStatus.
                return (int)SinkStatus();
            }
            catch (Exception e)
            {
                m_message = "exception=" + e.Message;
                return (int)MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
            }
        }
        //Crestron Api
        //Source info
        public int sSourceInfo(ushort id, ushort isAll)
        {
            try
            {
                // isAll nonzero fetches every source and ignores id.
                return (int)SourceInfo(id, isAll);
            }
            catch (Exception e)
            {
                m_message = "exception=" + e.Message;
                return (int)MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
            }
        }
        //Crestron Api
        //Source status
        public int sSourceStatus()
        {
            try
            {
                // Thin int wrapper around SourceStatus.
                return (int)SourceStatus();
            }
            catch (Exception e)
            {
                m_message = "exception=" + e.Message;
                return (int)MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
            }
        }
        //Crestron Api
        //Audio desc
        public int sAudioDesc()
        {
            try
            {
                // Thin int wrapper around AudioDesc.
                return (int)AudioDesc();
            }
            catch (Exception e)
            {
                m_message = "exception=" + e.Message;
                return (int)MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
            }
        }
        //Crestron Api
        //Audio matrix
        public int sAudioMatrix()
        {
            try
            {
                // Thin int wrapper around AudioMatrix.
                return (int)AudioMatrix();
            }
            catch (Exception e)
            {
                m_message = "exception=" + e.Message;
                return (int)MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
            }
        }
        //Crestron Api
        //Set audio matrix
        public int sSetAudioMatrix(ushort[] txIdx, ushort[] rxIdx, ushort[] isUse, ushort count)
        {
            try
            {
                // The arrays pass through unchanged; the private method needs each to hold at
                // least count items.
                return (int)SetAudioMatrix(txIdx, rxIdx, isUse, count);
            }
            catch (Exception e)
            {
                m_message = "exception=" + e.Message;
                return (int)MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
            }
        }
        //Crestron Api
        //Audio meter
        public int sAudioMeter()
        {
            try
            {
                // Thin int wrapper around AudioMeter.
                return (int)AudioMeter();
            }
            catch (Exception e)
            {
                m_message = "exception=" + e.Message;
                return (int)MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
            }
        }
        //Crestron Api
        //Audio meter limit
        public int sAudioMeterLimit(ushort txIdx)
        {
            try
            {
                // Thin int wrapper around AudioMeterLimit.
                return (int)AudioMeterLimit(txIdx);
            }
            catch (Exception e)
            {
                m_message = "exception=" + e.Message;
                return (int)MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
            }
        }
        //Crestron Api
        //Volume tx
        public int sVolumeTx(ushort idx, ushort mute, short gain)
        {
            try
            {
                // gain is a signed short, so negative values reach the device unchanged.
                return (int)VolumeTx(idx, mute, gain);
            }
            catch (Exception e)
            {
                m_message = "exception=" + e.Message;
                return (int)MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
            }
        }
        //Crestron Api
        //Volume mix
        public int sVolumeMix(ushort txIdx, ushort rxIdx, ushort rxMute, short rxGain)
        {
            try
            {
                // One rx entry under txIdx per call.
                return (int)VolumeMix(txIdx, rxIdx, rxMute, rxGain);
            }
            catch (Exception e)
            {
                m_message = "exception=" + e.Message;
                return (int)MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
            }
        }
        //Crestron Api
        //Video desc
        public int sVideoDesc()
        {
            try
            {
                // Thin int wrapper around VideoDesc.
                return (int)VideoDesc();
            }
            catch (Exception e)
            {
                m_message = "exception=" + e.Message;
                return (int)MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
            }
        }
        //Crestron Api
        //Video matrix
        public int sVideoMatrix()
        {
            try
            {
                // Thin int wrapper around VideoMatrix.
                return (int)VideoMatrix();
            }
            catch (Exception e)
            {
                m_message = "exception=" + e.Message;
                return (int)MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
            }
        }
        //Crestron Api
        //Set video matrix
        public int sSetVideoMatrix(ushort[] isUse, ushort[] txIdx, ushort[] txType, ushort[] rxIdx, ushort[] rxType, ushort count)
        {
            try
            {
                // Keep the argument order isUse, txIdx, txType, rxIdx, rxType when calling.
                return (int)SetVideoMatrix(isUse, txIdx, txType, rxIdx, rxType, count);
            }
            catch (Exception e)
            {
                m_message = "exception=" + e.Message;
                return (int)MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
            }
        }
        //Crestron Api
        //Disk status
        public int sDiskStatus()
        {
            try
            {
                // Thin int wrapper around DiskStatus.
                return (int)DiskStatus();
            }
            catch (Exception e)
            {
                m_message = "exception=" + e.Message;
                return (int)MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
            }
        }

        //Crestron Api
        //Get media files
        public int sGetMediaFiles(ushort diskType, ushort start, ushort count)
        {
            try
            {
                // Fills the cache that sGetMediaFileName reads.
                return (int)GetMediaFiles(diskType, start, count);
            }
            catch (Exception e)
            {
                m_message = "exception=" + e.Message;
                return (int)MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
            }
        }

        //Crestron Api
        //Get media files name by index
        public string sGetMediaFileName(ushort index)
        {
            // Returns an empty string both when nothing is cached and when index is at or above
            // mediaFilesCount. A file whose name is empty cannot be told apart from an
            // out-of-range index.
            if (mediaFilesArg != null)
            {
                if (index < mediaFilesArg.mediaFilesCount)
                {
                    return mediaFilesArg.name[index];
                }
                else
                {
                    return "";
                }
            }
            else
            {
                return "";
            }
        }

        //Crestron Api
        //Get export files name by index
        public string sGetExportFileName(ushort index)
        {
            // Same rules as sGetMediaFileName, bounded by filesCount of the last successful export
            // file query.
            if (exportFilesArg != null)
            {
                if (index < exportFilesArg.filesCount)
                {
                    return exportFilesArg.name[index];
                }
                else
                {
                    return "";
                }
            }
            else
            {
                return "";
            }
        }
        //Crestron Api
        //Channel enable
        public int sChannelEnable(ushort enable)
        {
            try
            {
                // Thin int wrapper around ChannelEnable.
                return (int)ChannelEnable(enable);
            }
            catch (Exception e)
            {
                m_message = "exception=" + e.Message;
                return (int)MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
            }
        }
        //Crestron Api
        //Channel status
        public int sChannelStatus()
        {
            try
            {
                // Thin int wrapper around ChannelStatus.
                return (int)ChannelStatus();
            }
            catch (Exception e)
            {
                m_message = "exception=" + e.Message;
                return (int)MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
            }
        }
        //Crestron Api
        //Snapshot
        public int sSnapshot()
        {
            try
            {
                // Thin int wrapper around Snapshot.
                return (int)Snapshot();
            }
            catch (Exception e)
            {
                m_message = "exception=" + e.Message;
                return (int)MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
            }
        }
        //Crestron Api
        //Export status
        public int sExportStatus()
        {
            try
            {
                // Thin int wrapper around ExportStatus.
                return (int)ExportStatus();
            }
            catch (Exception e)
            {
                m_message = "exception=" + e.Message;
                return (int)MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
            }
        }

        //Crestron Api
        //Clear string list
        public void sClearParamStrList()
        {
            // Empties the shared name list used by both sAddExportFiles and sDelExportFiles.
            m_listParamStr.Clear();
        }
        //Crestron Api
        //Update string list
        public void sUpdateParamStrList(string str, ushort selected)
        {
            // A nonzero selected appends str, and duplicates are allowed. Zero removes only the
            // first matching entry, so adding "a" twice and then removing it once leaves one "a"
            // to be sent. Removing a name that is not present does nothing.
            if (selected != 0)
            {
                m_listParamStr.Add(str);
            }
            else
            {
                m_listParamStr.Remove(str);
            }
        }
        //Crestron Api
        //Add export files
        public int sAddExportFiles()
        {
            try
            {
                // Sends every name currently in the list; see AddExportFiles.
                return (int)AddExportFiles();
            }
            catch (Exception e)
            {
                m_message = "exception=" + e.Message;
                return (int)MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
            }
        }
        //Crestron Api
        //Del export files
        public int sDelExportFiles()
        {
            try
            {
                // Sends the same list as sAddExportFiles; clear it first if the two selections
                // must differ.
                return (int)DelExportFiles();
            }
            catch (Exception e)
            {
                m_message = "exception=" + e.Message;
                return (int)MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
            }
        }
        //Crestron Api
        //Get export files
        public int sGetExportFiles(ushort start, ushort count)
        {
            try
            {
                // Fills the cache that sGetExportFileName reads.
                return (int)GetExportFiles(start, count);
            }
            catch (Exception e)
            {
                m_message = "exception=" + e.Message;
                return (int)MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
            }
        }
        //Crestron Api
        //Bound devices
        public int sBoundDevices()
        {
            try
            {
                // Must succeed before any sAnnotation* call can do more than return
                // MW_STATUS_INVALID_ARG.
                return (int)BoundDevices();
            }
            catch (Exception e)
            {
                m_message = "exception=" + e.Message;
                return (int)MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
            }
        }

        //Crestron Api
        //Annotation select device
        public int sAnnotationSelectDevice(int index, ushort selected)
        {
            // Without a cached device list this returns MW_STATUS_INVALID_ARG. index picks a
            // cached device whose stream.streamIdx is sent. A negative or too-large index throws
            // inside the try and also returns MW_STATUS_INVALID_ARG.
            if (boundDevicesArg == null)
            {
                return (int)MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
            }
            try
            {
                MW_STATUS_ENUM ret;
                // Any nonzero selected maps to true, so 1 and 2 both select.
                if (selected != 0)
                {
                    ret = AnnotationSelectDevice(boundDevicesArg.devices[index].stream.streamIdx, true);
                }
                else
                {
                    ret = AnnotationSelectDevice(boundDevicesArg.devices[index].stream.streamIdx, false);
                }
                return (int)ret;
            }
            catch (Exception e)
            {
                m_message = "exception=" + e.Message;
                return (int)MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
            }
        }

        //Crestron Api
        //Annotation start
        public int sAnnotationStart(int index)
        {
            // Uses the same cached device lookup as sAnnotationSelectDevice and sends only that
            // device's stream index.
            if (boundDevicesArg == null)
            {
                return (int)MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
            }
            try
            {
                return (int)AnnotationStart(boundDevicesArg.devices[index].stream.streamIdx);
            }
            catch (Exception e)
            {
                m_message = "exception=" + e.Message;
                return (int)MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
            }
        }
        //Crestron Api
        //Annotation stop
        public int sAnnotationStop(int index)
        {
            // Counterpart of sAnnotationStart, with the same cache requirement and index handling.
            if (boundDevicesArg == null)
            {
                return (int)MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
            }
            try
            {
                return (int)AnnotationStop(boundDevicesArg.devices[index].stream.streamIdx);
            }
            catch (Exception e)
            {
                m_message = "exception=" + e.Message;
                return (int)MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
            }
        }

        //Crestron Api
        //Annotation Enable draw
        public int sAnnotationEnableDraw(int index1, int index2, ushort enable)
        {
            // Two indexes locate the serial number: index1 picks a cached device and index2 picks
            // an entry in its info list. An out-of-range value at either level is caught and
            // returns MW_STATUS_INVALID_ARG.
            if (boundDevicesArg == null)
            {
                return (int)MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
            }
            try
            {
                MW_STATUS_ENUM ret;
                if (enable != 0)
                {
                    ret = AnnotationEnableDraw(boundDevicesArg.devices[index1].info[index2].serialNumber, true);
                }
                else
                {
                    ret = AnnotationEnableDraw(boundDevicesArg.devices[index1].info[index2].serialNumber, false);
                }
                return (int)ret;
            }
            catch (Exception e)
            {
                m_message = "exception=" + e.Message;
                return (int)MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
            }
        }
        //Crestron Api
        //Annotation Enable zoom
        public int sAnnotationEnableZoom(int index1, int index2, ushort enable)
        {
            // Same two-level lookup as sAnnotationEnableDraw, ending at the zoom endpoint; any
            // nonzero enable means true.
            if (boundDevicesArg == null)
            {
                return (int)MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
            }
            try
            {
                MW_STATUS_ENUM ret;
                if (enable != 0)
                {
                    ret = AnnotationEnableZoom(boundDevicesArg.devices[index1].info[index2].serialNumber, true);
                }
                else
                {
                    ret = AnnotationEnableZoom(boundDevicesArg.devices[index1].info[index2].serialNumber, false);
                }
                return (int)ret;
            }
            catch (Exception e)
            {
                m_message = "exception=" + e.Message;
                return (int)MW_STATUS_ENUM.MW_STATUS_INVALID_ARG;
            }
        }

        //Crestron Api
        //Get aspect ratio string
        public string sGetAspectRatioString(string aspectRatio)
        {
            // Turns a decimal ratio into the first table entry within 0.01 of it. "1.33" matches
            // 4:3 (1.3333), "1.6" matches 16:10 exactly after 19:12 misses by about 0.017, and
            // "2.0" matches nothing and returns an empty string.
            int i;
            for (i = 0; i < aspectRatios.Length; ++i)
            {
                // There is no try around this, so text that does not parse as a number throws to
                // the caller. An empty string also throws here.
                if (Math.Abs((double)aspectRatios[i].widthRatio / aspectRatios[i].heightRatio - double.Parse(aspectRatio)) < 0.01)
                {
                    // The result is built from the table's integers, not from the input, so
                    // "1.7777" and "1.78" both give "16:9".
                    return string.Format("{0}:{1}", aspectRatios[i].widthRatio, aspectRatios[i].heightRatio);
                }
            }
            return "";
        }

        //Crestron Api
        //Get field rate string
        public SimplSharpString sGetFieldRateString(string fieldRate)
        {
            // Divides the field rate string by 100 and formats it with two decimals: "5994" gives
            // "59.94", "6000" gives "60.00" and "2997" gives "29.97". A non-numeric string throws
            // to the caller.
            double ret = double.Parse(fieldRate);
            ret = ret / 100;
            return ret.ToString("F2");
        }

        #endregion

        #region Function
        //Http post
        /// <summary>
        /// POST Request with the session cookie, Return Json string
        /// </summary>
        /// <param name="method">Method name</param>
        /// <param name="body">Body json string</param>
        /// <returns>Json string</returns>
        private string HttpPostWithCookie(String method, String body)
        {
            try
            {
                // Builds a single Cookie header of the form "sid=S;userId=U" from the stored
                // session id and username. Every call except Login and Ping goes through here, so
                // sLogin or sSetApiCookie must supply the sid first.
                Dictionary<String, String> headers = new Dictionary<string, string>() { { "Cookie" , "sid="+m_apiCookie+";userId="+m_username} };
                return this.HttpPost(method, body, headers);
            }
            catch (Exception)
            {
                // Exceptions pass straight up; each API method's own catch turns them into
                // MW_STATUS_INVALID_ARG and records the message.
                throw;
            }
        }
        //Http post to the host
        private string HttpPost(String method, String body, Dictionary<String, String> headers)
        {
            try
            {
                String url = string.Format("http://{0}{1}", m_hostIp, method);
                // Every caller treats a null return from HttpHelper.HttpPost as a failed request
                // and returns MW_STATUS_INVALID_ARG.
                return HttpHelper.HttpPost(url, body, headers);
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion

        //Crestron Simpl function
        //Crestron Api
        //Get last interface return information
        public SimplSharpString GetMessage()
        {
            // Returns the trace left by the last call. Most public API methods reset it on entry,
            // so read it right after the call of interest.
            return new SimplSharpString(m_message);
        }
        //Crestron Api
        //Get last interface return value
        public SimplSharpString GetCode()
        {
            // Only the Login, Logout, Ping, Reboot and snake-case API methods set m_code. After
            // any private helper it still holds an earlier reply's code.
            return new SimplSharpString(m_code);
        }
        //get current ip address
        public SimplSharpString GetHostIP()
        {
            // Returns whatever the last HostIp or SetHostIp assignment stored.
            return new SimplSharpString(m_hostIp);
        }
        //Crestron Api
        //Get current api cookie
        public SimplSharpString sGetApiCookie()
        {
            // Returns the sid stored by the last successful login or by sSetApiCookie; a failed
            // login leaves it empty.
            return new SimplSharpString(m_apiCookie);
        }
        //Crestron Api
        //Set current api cookie
        public void sSetApiCookie(SimplSharpString cookie)
        {
            // Replaces the sid that HttpPostWithCookie sends, so a session id obtained elsewhere
            // can be used without calling sLogin.
            m_apiCookie = cookie.ToString();
        }
        //Crestron Api
        //Set host ip address
        public void SetHostIp(SimplSharpString ip)
        {
            // Takes effect on the next request, because each URL is rebuilt from this field per
            // call.
            m_hostIp = ip.ToString();
        }
        /// <summary>
        /// Encodes the password as UTF-8, lets SHA256.zsha256 fill eight 32-bit words, and joins
        /// them as zero-padded lowercase hex, eight digits each, into a 64-character string.
        /// </summary>
        private string CalcClientPassword(string password)
        {

            string ret = "";
            uint[] res = new uint[8];
            byte[] bytes = Encoding.UTF8.GetBytes(password);
            SHA256.zsha256(bytes, (uint)bytes.Length, res);
            for (int i = 0; i < res.Length; ++i)
            {
                // Words are appended in array order, res[0] first. A word whose value is 0xabcd
                // becomes "0000abcd", so every word contributes exactly eight characters.
                ret = ret + res[i].ToString("x8");
            }
            return ret;
        }
    }
}
