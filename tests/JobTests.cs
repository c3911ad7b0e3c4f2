using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;
using Xunit;

namespace IPToUSB.Tests
{
    //One test a job of ../shared/JOBS.md, through MainProg against the device stand-in
    public class JobTests : DeviceTest
    {
        [Fact]
        public void Session()
        {
            prog.SetHostIp(host);
            Assert.Equal(host, prog.GetHostIP().ToString());
            Assert.Equal(0, prog.sPing());
            Assert.Equal(0, prog.sLogin());
            string sid = prog.sGetApiCookie().ToString();
            Assert.Equal(0, prog.device_info());
            Assert.Equal("ok", prog.GetCode().ToString());
            prog.sSetApiCookie("another");
            Assert.Equal(37, prog.device_info());
            // Putting the saved sid back makes calls pass again, showing that the cookie value
            // alone carries the session.
            prog.sSetApiCookie(sid);
            Assert.Equal(0, prog.device_info());
            Assert.Equal(0, prog.sLogout());
            Assert.Equal(37, prog.device_info());
            // After a failing call the message names the status, so 37 reads as
            // MW_STATUS_NOT_LOGGED_IN, whereas after the earlier 0 GetCode gave "ok".
            Assert.Contains("MW_STATUS_NOT_LOGGED_IN", prog.GetMessage().ToString());
        }

        [Fact]
        public void Reboot()
        {
            RebootArg got = null;
            prog.RebootCallBack = arg => got = arg;
            prog.sLogin();
            Assert.Equal(0, prog.sReboot());
            // The reboot values reach the callback as text, so they are compared as strings, not
            // numbers.
            Assert.Equal("5000", got.delay);
            Assert.Equal("60", got.estimateSec);
        }

        [Fact]
        public void FactoryReset()
        {
            RetStructFactoryResetPermission permission = null;
            RetStructFactoryReset reset = null;
            prog.FactoryResetPermissionCallBack = arg => permission = arg;
            prog.FactoryResetCallBack = arg => reset = arg;
            prog.sLogin();
            Assert.Equal(0, prog.FactoryResetPermission());
            // The permission getter yields the capitalised text "True", a different spelling from
            // the lowercase "true" that other flags carry below.
            Assert.Equal("True", permission.get_reset_enable());
            Assert.Equal(0, prog.factory_reset());
            // Unlike the reboot values, estimated_duration arrives as a number.
            Assert.Equal(90, reset.estimated_duration);
        }

        [Fact]
        public void DeviceInformation()
        {
            RetStructDeviceInfo deviceInfo = null;
            RetStructInfo info = null;
            RetStructSummaryGet summary = null;
            prog.delegate_deviceinfo_callBack = arg => deviceInfo = arg;
            prog.delegate_info_callback = arg => info = arg;
            prog.delegate_summary_get_callback = arg => summary = arg;
            prog.sLogin();
            Assert.Equal(0, prog.device_info());
            // The expected serial is read from device.json itself, so this check holds whatever
            // serial that file gives.
            Assert.Equal((string)Data("/api/system/device-info")["serial-number"], deviceInfo.serial_number);
            // Capability flags come back as lowercase "true".
            Assert.Equal("true", deviceInfo.capability.support_usb_ncm);
            Assert.Equal(0, prog.info());
            Assert.Equal("bridge.local", info.mdns_url);
            Assert.Equal(2, info.auto_reboot.get_week_size());
            Assert.Equal(0, prog.summary_get());
            Assert.Equal(52, summary.data.cpu_temp);
            Assert.Equal(0, prog.set_device_name("Board Room"));
            // set_device_name puts its argument into the body's name member.
            Assert.Equal("Board Room", (string)Sent("/api/system/set-device-name")["name"]);
        }

        [Fact]
        public void UsbMode()
        {
            RetStructUSBModeGet got = null;
            prog.delegate_usb_mode_get_callback = arg => got = arg;
            prog.sLogin();
            Assert.Equal(0, prog.usb_mode_get());
            Assert.Equal("uvc", got.data.mode);
            // The mode string is sent unchanged; the answer to usb_mode_get above is not affected
            // by it.
            Assert.Equal(0, prog.usb_mode_set("ncm"));
            Assert.Equal("ncm", (string)Sent("/api/system/usb-mode/update")["mode"]);
        }

        [Fact]
        public void VideoConfiguration()
        {
            RetStructVideoConfigGet got = null;
            prog.delegate_video_config_get_callback = arg => got = arg;
            prog.sLogin();
            Assert.Equal(0, prog.video_config_get());
            Assert.Equal(new[] { "true", "false", "letterbox" }, new[] { got.data.h_flip, got.data.v_flip, got.data.ar_convert_mode });
            // Flags are given as text in either case: "false" and "True" both become JSON
            // booleans, which the next two checks confirm, while the aspect mode stays a string.
            Assert.Equal(0, prog.video_config_set("false", "True", "crop"));
            JToken sent = Sent("/api/video/config/update")["data"];
            // The type check matters because a string "false" would still cast to false on the
            // next line.
            Assert.Equal(JTokenType.Boolean, sent["h_flip"].Type);
            Assert.Equal(new object[] { false, true, "crop" }, new object[] { (bool)sent["h_flip"], (bool)sent["v_flip"], (string)sent["ar_convert_mode"] });
        }

        [Fact]
        public void NdiConfiguration()
        {
            RetStructNDIConfigGet got = null;
            prog.delegate_ndi_config_get_callback = arg => got = arg;
            prog.sLogin();
            Assert.Equal(0, prog.ndi_config_get());
            Assert.Equal(new[] { "true", "192.0.2.30", "public,studio" }, new[] { got.data.enable, got.data.discovery_server, got.data.groups });
            // As with video_config_set, the text flag becomes a boolean, while the discovery
            // server and groups stay strings.
            Assert.Equal(0, prog.ndi_config_set("false", "192.0.2.31", "studio"));
            JToken sent = Sent("/api/ndi/config/update")["data"];
            Assert.Equal(JTokenType.Boolean, sent["enable"].Type);
            Assert.Equal(new object[] { false, "192.0.2.31", "studio" }, new object[] { (bool)sent["enable"], (string)sent["discovery_server"], (string)sent["groups"] });
        }

        [Fact]
        public void InputSources()
        {
            RetStructSourceListGet got = null;
            prog.delegate_source_list_get_callback = arg => got = arg;
            prog.sLogin();
            // Type, page and page size go into the body as given, with page and page_size as
            // numbers.
            Assert.Equal(0, prog.source_list_get("dynamic", 1, 10));
            JObject list = Sent("/api/source/list");
            Assert.Equal(new object[] { "dynamic", 1, 10 }, new object[] { (string)list["type"], (int)list["page"], (int)list["page_size"] });
            Assert.Equal(2, got.get_source_list_count());
            // The selected source id arrives as the string "2", not a number.
            Assert.Equal("2", got.selected);
            Assert.Equal("True", got.data[0].config.data.ptz.get_invert_tilt());
            Assert.Equal("STUDIO (Cam 1)", got.data[1].config.data.get_name());

            // The call is positional. The third argument becomes the body's top-level type, the
            // fourth data.url, the fifth data.buffer_ms and the sixth data.ptz_en as a boolean.
            // The tenth argument becomes ptz.device_id and the twelfth ptz.invert_pan as a
            // boolean. The other arguments are not checked here.
            Assert.Equal(0, prog.source_add("Lobby", "rtsp", "url", "rtsp://camera/main", 300, "true", "visca", "192.0.2.21", 52381, 2, "false", "true", "false", "", "", "", ""));
            JToken data = Sent("/api/source/add")["data"];
            Assert.Equal("url", (string)Sent("/api/source/add")["type"]);
            Assert.Equal(new object[] { "rtsp://camera/main", 300, true, 2, true }, new object[] { (string)data["url"], (int)data["buffer_ms"], (bool)data["ptz_en"], (int)data["ptz"]["device_id"], (bool)data["ptz"]["invert_pan"] });
            // For an NDI source the fourteenth argument becomes data.name; empty strings and zeros
            // fill the places that kind of source does not use.
            Assert.Equal(0, prog.source_add("Studio", "ndi", "d_ndi", "192.0.2.40:5961", 0, "", "", "", 0, 0, "", "", "", "STUDIO (Cam 2)", "", "", ""));
            Assert.Equal("STUDIO (Cam 2)", (string)Sent("/api/source/add")["data"]["name"]);
            // source_update takes the source id first and then the same layout as source_add. The
            // checks below show it nests the settings under config.data rather than data: the
            // fifteenth argument onward supply low_bw as a boolean, transport and pts_mode, and
            // the sixth argument gives buffer_ms 150.
            Assert.Equal(0, prog.source_update(2, "Studio", "ndi", "ndi", "", 150, "", "", "", 0, 0, "", "", "", "STUDIO (Cam 1)", "true", "tcp", "source"));
            JObject update = Sent("/api/source/update");
            Assert.Equal(new object[] { 2, true, "tcp", "source", 150 }, new object[] { (int)update["id"], (bool)update["config"]["data"]["low_bw"], (string)update["config"]["data"]["transport"], (string)update["config"]["data"]["pts_mode"], (int)update["config"]["data"]["buffer_ms"] });
            Assert.Equal(0, prog.source_delete(1));
            // source_delete wraps the id in an array, so it is read as element 0, while
            // source_select below sends a plain number.
            Assert.Equal(1, (int)Sent("/api/source/delete")["id"][0]);
            Assert.Equal(0, prog.source_select(2));
            Assert.Equal(2, (int)Sent("/api/source/select")["id"]);
        }

        [Fact]
        public void StreamStatus()
        {
            RetStructStreamStatusGet got = null;
            prog.delegate_stream_status_get_callback = arg => got = arg;
            prog.sLogin();
            Assert.Equal(0, prog.stream_status_get());
            // The sample rate is unsigned and the height signed, hence 48000u against 1080.
            Assert.Equal(48000u, got.data.audio.sample_rate);
            Assert.Equal(1080, got.data.video.height);
            // Tally flags arrive as the strings "true" and "false".
            Assert.Equal("true", got.data.extra.tally_preview);
            Assert.Equal("false", got.data.extra.tally_program);
        }

        [Fact]
        public void Network()
        {
            RetStructNetworkCardInfo got = null;
            prog.delegate_network_card_info_callback = arg => got = arg;
            prog.sLogin();
            Assert.Equal(0, prog.network_card_info());
            Assert.Equal(2, got.get_length());
            Assert.Equal(new[] { "eth0", "usb0" }, got.net.Select(net => net.iface));
            Assert.Equal(1000u, got.net[1].link_speed);
            // The arguments are interface, DHCP flag, address, mask, gateway and two DNS servers.
            // The checks show the flag sent as a boolean under the hyphenated key use-dhcp and the
            // last argument sent as dns2.
            Assert.Equal(0, prog.ethernet_network_config("eth0", "false", "192.0.2.50", "255.255.255.0", "192.0.2.1", "192.0.2.53", "192.0.2.54"));
            JObject sent = Sent("/api/network/if-set");
            Assert.Equal(JTokenType.Boolean, sent["use-dhcp"].Type);
            Assert.Equal(new object[] { "eth0", false, "192.0.2.50", "192.0.2.54" }, new object[] { (string)sent["iface"], (bool)sent["use-dhcp"], (string)sent["ipaddr"], (string)sent["dns2"] });
            Assert.Equal(0, prog.usb_network_config("usb0", "192.0.2.60"));
            Assert.Equal("192.0.2.60", (string)Sent("/api/network/usb-config")["ipaddr"]);
        }

        [Fact]
        public void DanteOutputAudio()
        {
            RetStruct_dante_out_audio_desc desc = null;
            RetStruct_dante_out_audio_matrix matrix = null;
            RetStruct_dante_out_audio_meter meter = null;
            RetStruct_dante_out_audio_meter_limit limit = null;
            prog.Dante_out_audio_desc_CallBack = arg => desc = arg;
            prog.Dante_out_audio_matrix_CallBack = arg => matrix = arg;
            prog.Dante_out_audio_meter_CallBack = arg => meter = arg;
            prog.Dante_out_audio_meter_limit_CallBack = arg => limit = arg;
            prog.sLogin();
            Assert.Equal(0, prog.dante_out_audio_desc());
            Assert.Equal(new[] { "Dante Out 1", "Dante Out 2" }, desc.tx.Select(tx => tx.name));
            Assert.Equal(0, prog.dante_out_audio_matrix());
            Assert.Equal(-8, matrix.matrix[0].txChannel.gain);
            Assert.Equal("Line", matrix.rxChannels[1].alias);
            Assert.Equal(0, prog.dante_out_audio_meter());
            Assert.Equal(new short[] { -25, -35 }, meter.tx);
            // The index is sent as tx-idx, and the callback then gets that channel's limit, here a
            // volume of -24.
            Assert.Equal(0, prog.dante_out_audio_meter_limit(1));
            Assert.Equal(1, (int)Sent("/api/dante-out/audio-meter-limit")["tx-idx"]);
            Assert.Equal(-24, limit.txChannel.vol);

            // The three arrays are parallel and the last argument is their count, so row i is
            // built from element i of each. Tx {0,1}, rx {1,0} and use {1,0} give
            // [[0,1,1],[1,0,0]].
            Assert.Equal(0, prog.dante_out_set_audio_matrix(new ushort[] { 0, 1 }, new ushort[] { 1, 0 }, new ushort[] { 1, 0 }, 2));
            Assert.Equal("[[0,1,1],[1,0,0]]", Rows(Sent("/api/dante-out/set-audio-matrix")["matrix"], "tx-idx", "rx-idx", "is-use"));
            // The arrays give channel index, mute and gain per row. Element 0 of each gives
            // [0,1,-3] and element 1 gives [1,0,-9].
            Assert.Equal(0, prog.dante_out_volume_tx(new ushort[] { 0, 1 }, new ushort[] { 1, 0 }, new short[] { -3, -9 }, 2));
            Assert.Equal("[[0,1,-3],[1,0,-9]]", Rows(Sent("/api/dante-out/volume-tx")["tx-channels"], "idx", "mute", "gain"));
            // The first argument becomes the mix's tx-idx, and the three arrays build the
            // rx-channels rows as in volume_tx.
            Assert.Equal(0, prog.dante_out_volume_mix(1, new ushort[] { 0, 1 }, new ushort[] { 0, 1 }, new short[] { -6, -12 }, 2));
            Assert.Equal(1, (int)Sent("/api/dante-out/volume-mix")["tx-idx"]);
            Assert.Equal("[[0,0,-6],[1,1,-12]]", Rows(Sent("/api/dante-out/volume-mix")["rx-channels"], "idx", "mute", "gain"));
        }

        [Fact]
        public void HdmiInputs()
        {
            HdmiRxDescArg desc = null;
            HdmiRxInfoArg info = null;
            // The sentinel 9 is no valid index, so the later check proves the select callback
            // really ran.
            ushort selected = 9;
            prog.HdmiRxDescCallBack = arg => desc = arg;
            prog.HdmiRxInfoCallBack = arg => info = arg;
            prog.HdmiRxSelectCallBack = (arg, index) => selected = index;
            prog.sLogin();
            Assert.Equal(0, prog.sHdmiRxDesc());
            Assert.Equal(2, desc.channelNum);
            Assert.Equal(0, prog.sHdmiRxInfo(1, 0));
            Assert.Equal(1, (int)Sent("/api/hdmi-rx/info")["index"]);
            Assert.Equal(new[] { "HDMI 2 Rx" }, info.name);
            // Getting both inputs back means the body was empty: a body without a matching index
            // gives no items and status 16. So a second argument of 1 asks for every input, and
            // each field becomes a two-element array.
            Assert.Equal(0, prog.sHdmiRxInfo(0, 1));
            Assert.Equal(new ushort[] { 1, 0 }, info.locked);
            Assert.Equal(new ushort[] { 1, 0 }, info.haveHDMIInfo);
            // These are the values of input 0; field rate is kept as text ("6000") while HDCP,
            // back porch and bit count are numbers.
            Assert.Equal(new object[] { "HDMI 2.0", (ushort)1, (ushort)36, "6000", (ushort)24 }, new object[] { info.mode[0], info.hdcp[0], info.timingF0vBackPorch[0], info.fieldRate[0], info.bitCount[0] });
            Assert.Equal(0, prog.sHdmiRxSetName(1, "Document Camera"));
            Assert.Equal("Document Camera", (string)Sent("/api/hdmi-rx/set-name")["name"]);
            // Selecting calls the select callback with the index and updates what
            // sIsHdmiRxSelected reports, 0 or 1 per input.
            Assert.Equal(0, prog.sHdmiRxSelectByIndex(1));
            Assert.Equal(1, selected);
            Assert.Equal(new[] { 0, 1 }, new[] { prog.sIsHdmiRxSelected(0), prog.sIsHdmiRxSelected(1) });
        }

        [Fact]
        public void HdmiOutputs()
        {
            HdmiTxDescArg desc = null;
            HdmiTxInfoArg info = null;
            ushort selected = 9;
            prog.HdmiTxDescCallBack = arg => desc = arg;
            prog.HdmiTxInfoCallBack = arg => info = arg;
            prog.HdmiTxSelectCallBack = (arg, index) => selected = index;
            prog.sLogin();
            Assert.Equal(0, prog.sHdmiTxDesc());
            Assert.Equal(2, desc.channelNum);
            // As with the inputs, a second argument of 1 fetches every output, so two items come
            // back.
            Assert.Equal(0, prog.sHdmiTxInfo(0, 1));
            Assert.Equal(2, info.GetItemCount());
            // Each item holds one entry per video mode, so interlaced and prefMode are arrays.
            Assert.Equal(new ushort[] { 0, 1 }, info.items[1].interlaced);
            Assert.Equal(new ushort[] { 1, 0 }, info.items[0].prefMode);
            Assert.Equal(0, prog.sHdmiTxSetName(0, "Display"));
            Assert.Equal("Display", (string)Sent("/api/hdmi-tx/set-name")["name"]);
            Assert.Equal(0, prog.sHdmiTxSelectByIndex(1));
            Assert.Equal(1, selected);
            Assert.Equal(new[] { 0, 1 }, new[] { prog.sIsHdmiTxSelected(0), prog.sIsHdmiTxSelected(1) });
            // The stored body shows a full mode object sent with index 1, with interlaced as a
            // JSON boolean and field rate kept as the text "5000".
            Assert.Equal(0, prog.sHdmiTxModeSelectByIndex(1));
            JObject sent = Sent("/api/hdmi-tx/set-video-mode");
            Assert.Equal(new object[] { 1, 1920, 1080, true, "5000" }, new object[] { (int)sent["index"], (int)sent["mode"]["width"], (int)sent["mode"]["height"], (bool)sent["mode"]["interlaced"], (string)sent["mode"]["field-rate"] });
            // An interlaced argument of 0 is sent as false; the following arguments are field rate
            // and aspect ratio as text.
            Assert.Equal(0, prog.sHdmiTxSetVideoMode(0, 1280, 720, 0, "5994", "1.78"));
            Assert.False((bool)Sent("/api/hdmi-tx/set-video-mode")["mode"]["interlaced"]);
        }

        [Fact]
        public void EncoderAndNdi()
        {
            DescArg desc = null;
            NdiSourcesArg sources = null;
            NdiConfigArg config = null;
            prog.DescCallBack = arg => desc = arg;
            prog.NdiListCallBack = arg => sources = arg;
            prog.NdiConfigCallBack = arg => config = arg;
            prog.sLogin();
            Assert.Equal(0, prog.sDesc());
            Assert.Equal(new[] { "NDI HX", "SRT" }, desc.streamTypeName);
            // Only the second transmitter name is checked; Skip(1) leaves the first out.
            Assert.Equal(new[] { "SRT Tx" }, desc.txName.Skip(1));
            Assert.Equal(new ushort[] { 0, 1000, 100 }, new[] { desc.durationMin, desc.durationMax, desc.durationDef });
            Assert.Equal("Multicast", desc.transModeName[1]);
            Assert.Equal(0, prog.sGetNdiSources());
            Assert.Equal(2, sources.GetSourceCount());
            Assert.Equal("192.0.2.41", sources.GetNdiIpAddr(1));
            Assert.Equal(0, prog.sNdiSourceSelectByIndex(1));
            Assert.Equal(new[] { 0, 1 }, new[] { prog.sIsNdiSourceSelected(0), prog.sIsNdiSourceSelected(1) });
            // Unlike ndi_config_set, this job sends discovery as the number 0 under
            // enable-discovery, not as a boolean.
            Assert.Equal(0, prog.sSetNdiConfig("studio", 0, "192.0.2.31"));
            JObject sent = Sent("/api/stream/set-ndi-config");
            Assert.Equal(new object[] { "studio", 0, "192.0.2.31" }, new object[] { (string)sent["groups"], (int)sent["enable-discovery"], (string)sent["discovery-server"] });
            Assert.Equal(0, prog.sGetNdiConfig());
            Assert.Equal(new object[] { "public,studio", (ushort)1, "192.0.2.30" }, new object[] { config.groups, config.enableDiscovery, config.discoveryServer });
        }

        [Fact]
        public void SinksAndSources()
        {
            SinkInfoArg sinkInfo = null;
            SinkStatusArg sinkStatus = null;
            SourceInfoArg sourceInfo = null;
            SourceStatusArg sourceStatus = null;
            prog.SinkInfoCallBack = arg => sinkInfo = arg;
            prog.SinkStatusCallBack = arg => sinkStatus = arg;
            prog.SourceInfoCallBack = arg => sourceInfo = arg;
            prog.SourceStatusCallBack = arg => sourceStatus = arg;
            prog.sLogin();
            // A second argument of 1 returns every sink, as with the HDMI lists; the per-sink
            // fields become parallel arrays.
            Assert.Equal(0, prog.sSinkInfo(0, 1));
            Assert.Equal(new ushort[] { 1, 0 }, sinkInfo.isUse);
            Assert.Equal(new object[] { "Output 2", "239.255.0.2", (ushort)1, (ushort)1 }, new object[] { sinkInfo.sourceName[1], sinkInfo.mcastAddr[1], sinkInfo.mcastTtl[1], sinkInfo.enableWebCtrl[1] });
            // With a second argument of 0 the body's id selects sink 2 only, so name has one
            // entry.
            Assert.Equal(0, prog.sSinkInfo(2, 0));
            Assert.Equal(new[] { "NDI Out 2" }, sinkInfo.name);
            Assert.Equal(0, prog.sSinkStatus());
            Assert.Equal(new[] { "started", "stopped" }, sinkStatus.state);
            // The client count arrives as text.
            Assert.Equal("2", sinkStatus.numClients[0]);
            // As with the sinks, a second argument of 1 returns every source, so isUse,
            // bufferDuration and ndiName have one entry per source.
            Assert.Equal(0, prog.sSourceInfo(0, 1));
            Assert.Equal(new ushort[] { 1, 0 }, sourceInfo.isUse);
            Assert.Equal(new ushort[] { 100, 200 }, sourceInfo.bufferDuration);
            Assert.Equal("STUDIO (Cam 2)", sourceInfo.ndiName[1]);
            Assert.Equal(0, prog.sSourceInfo(1, 0));
            Assert.Equal(1, (int)Sent("/api/stream/source-info")["id"]);
            Assert.Equal(new[] { "NDI In 1" }, sourceInfo.name);
            Assert.Equal(0, prog.sSourceStatus());
            Assert.Equal(new ushort[] { 1920, 1280 }, sourceStatus.width);
            // Field rate and sample rate stay strings, while bit depth is a number.
            Assert.Equal(new object[] { "UYVY", "5994", "48000", (ushort)16 }, new object[] { sourceStatus.videoFourcc[1], sourceStatus.fieldRate[1], sourceStatus.sampleRate[1], sourceStatus.bitDepth[1] });
        }

        [Fact]
        public void AudioMatrix()
        {
            AudioDescArg desc = null;
            AudioMatrixArg matrix = null;
            AudioMeterArg meter = null;
            AudioMeterLimitArg limit = null;
            prog.AudioDescCallBack = arg => desc = arg;
            prog.AudioMatrixCallBack = arg => matrix = arg;
            prog.AudioMeterCallBack = arg => meter = arg;
            prog.AudioMeterLimitCallBack = arg => limit = arg;
            prog.sLogin();
            Assert.Equal(0, prog.sAudioDesc());
            Assert.Equal(new ushort[] { 1, 0 }, desc.txShow);
            Assert.Equal(new ushort[] { 0, 2 }, desc.txChannelStart);
            Assert.Equal(new ushort[] { 1, 3 }, desc.rxChannelEnd);
            Assert.Equal(0, prog.sAudioMatrix());
            Assert.Equal(2, matrix.GetItemCount());
            Assert.Equal(new short[] { 0, -20 }, matrix.items[1].rxGain);
            Assert.Equal(new object[] { (ushort)1, "USB Out 2", "Monitor" }, new object[] { matrix.txChannels[1].streamIdx, matrix.txChannels[1].name, matrix.txChannels[1].alias });
            Assert.Equal(0, prog.sAudioMeter());
            Assert.Equal(new short[] { -30, -35 }, meter.rx);
            // The channel index is sent as tx-idx. The limit returns a signed volume, a mask and
            // per-rx mute flags.
            Assert.Equal(0, prog.sAudioMeterLimit(1));
            Assert.Equal(1, (int)Sent("/api/matrix/audio-meter-limit")["tx-idx"]);
            Assert.Equal(new object[] { (short)-18, (ushort)3, (ushort)1 }, new object[] { limit.txVol, limit.mask, limit.rxMute[1] });

            // Same parallel-array layout as the Dante matrix: tx {0,1}, rx {1,0} and use {1,1}
            // give [[0,1,1],[1,0,1]].
            Assert.Equal(0, prog.sSetAudioMatrix(new ushort[] { 0, 1 }, new ushort[] { 1, 0 }, new ushort[] { 1, 1 }, 2));
            Assert.Equal("[[0,1,1],[1,0,1]]", Rows(Sent("/api/matrix/set-audio-matrix")["matrix"], "tx-idx", "rx-idx", "is-use"));
            // Arguments are index, mute and gain for a single channel, so exactly one row is sent.
            Assert.Equal(0, prog.sVolumeTx(1, 1, -7));
            Assert.Equal("[[1,1,-7]]", Rows(Sent("/api/matrix/volume-tx")["tx-channels"], "idx", "mute", "gain"));
            // The first argument is the tx-idx, and the next three form the one rx row: index 0,
            // mute 0, gain -4.
            Assert.Equal(0, prog.sVolumeMix(1, 0, 0, -4));
            Assert.Equal(1, (int)Sent("/api/matrix/volume-mix")["tx-idx"]);
            Assert.Equal("[[0,0,-4]]", Rows(Sent("/api/matrix/volume-mix")["rx-channels"], "idx", "mute", "gain"));
        }

        [Fact]
        public void VideoMatrix()
        {
            VideoDescArg desc = null;
            VideoMatrixArg matrix = null;
            prog.VideoDescCallBack = arg => desc = arg;
            prog.VideoMatrixCallBack = arg => matrix = arg;
            prog.sLogin();
            Assert.Equal(0, prog.sVideoDesc());
            Assert.Equal(new[] { "HDMI 1 Rx", "NDI In 1" }, desc.rxName);
            Assert.Equal(new ushort[] { 1, 0 }, desc.txShow);
            Assert.Equal(new ushort[] { 1, 3 }, desc.rxType);
            Assert.Equal(0, prog.sVideoMatrix());
            Assert.Equal(2, matrix.GetItemCount());
            // The values of item 1 are checked in the order isUse, txType, rxIdx and rxType.
            Assert.Equal(new ushort[] { 0, 2, 0, 3 }, new[] { matrix.items[1].isUse, matrix.items[1].txType, matrix.items[1].rxIdx, matrix.items[1].rxType });
            Assert.Equal(new object[] { (ushort)3, "Camera" }, new object[] { matrix.rxChannels[1].type, matrix.rxChannels[1].alias });

            // Five parallel arrays give is-use, tx-idx, tx-type, rx-idx and rx-type per row,
            // followed by the count. Element 0 of each gives [1,0,1,1,3] and element 1 gives
            // [0,1,2,0,1].
            Assert.Equal(0, prog.sSetVideoMatrix(new ushort[] { 1, 0 }, new ushort[] { 0, 1 }, new ushort[] { 1, 2 }, new ushort[] { 1, 0 }, new ushort[] { 3, 1 }, 2));
            Assert.Equal("[[1,0,1,1,3],[0,1,2,0,1]]", Rows(Sent("/api/matrix/set-io-matrix")["matrix"], "is-use", "tx-idx", "tx-type", "rx-idx", "rx-type"));
        }

        [Fact]
        public void Recording()
        {
            DiskStatusArg disks = null;
            GetMediaFilesArg files = null;
            ChannelStatusArg channels = null;
            prog.DiskStatusCallBack = arg => disks = arg;
            prog.MediaFilesCallBack = arg => files = arg;
            prog.ChannelStatusCallBack = arg => channels = arg;
            prog.sLogin();
            Assert.Equal(0, prog.sDiskStatus());
            Assert.Equal(new[] { "/media/local", "/media/usb1" }, disks.mountPath);
            Assert.Equal(new ushort[] { 2, 3 }, disks.fileCount);
            Assert.Equal(new[] { "7200", "REC1" }, new[] { disks.totalCacheTime[1], disks.fsLabel[1] });
            Assert.Equal(new object[] { (ushort)100, (ushort)2, "50000000" }, new object[] { disks.formatPercent, disks.testState, disks.testWriteBps });
            // Arguments are disk type, start and count, sent under disk-type, start and count.
            Assert.Equal(0, prog.sGetMediaFiles(1, 0, 10));
            Assert.Equal(new[] { 1, 0, 10 }, new[] { (int)Sent("/api/record/get-media-files")["disk-type"], (int)Sent("/api/record/get-media-files")["start"], (int)Sent("/api/record/get-media-files")["count"] });
            Assert.Equal(new ushort[] { 0, 2 }, files.exptStatus);
            Assert.Equal(new object[] { "/download/record", (ushort)2, "2026-11-30 10:20:00" }, new object[] { files.downloadPath, files.totalCount, files.sendLastTime[0] });
            Assert.Equal("rec_20261130_110000.mp4", prog.sGetMediaFileName(1));
            // An index past the two files returned gives an empty string rather than an exception.
            Assert.Equal("", prog.sGetMediaFileName(2));
            Assert.Equal(0, prog.sChannelEnable(1));
            Assert.Equal(1, (int)Sent("/api/record/channel-enable")["is-use"]);
            Assert.Equal(0, prog.sChannelStatus());
            Assert.Equal(new ushort[] { 1, 0 }, channels.state);
            Assert.Equal(new[] { "90000", "0" }, channels.upTimeMs);
            Assert.Equal(0, prog.sSnapshot());
            // Snapshot sends nothing the test reads, so only the fact that the path was reached is
            // checked.
            Assert.True(device.Bodies.ContainsKey("/api/record/do-snapshot"));
        }

        [Fact]
        public void Export()
        {
            ExportStatusArg status = null;
            GetExportFilesArg files = null;
            prog.ExportStatusCallBack = arg => status = arg;
            prog.ExportFilesCallBack = arg => files = arg;
            prog.sLogin();
            Assert.Equal(0, prog.sExportStatus());
            Assert.Equal(new ushort[] { 1, 1, 3 }, new[] { status.state, status.totalCountOnGoing, status.totalCountDone });
            // The parameter list persists between calls, so it is cleared before building each
            // file selection.
            prog.sClearParamStrList();
            prog.sUpdateParamStrList("a.mp4", 1);
            prog.sUpdateParamStrList("b.mp4", 1);
            prog.sUpdateParamStrList("c.mp4", 1);
            // A flag of 0 removes a name added earlier, so the list sent below holds b and c in
            // the order they were added.
            prog.sUpdateParamStrList("a.mp4", 0);
            Assert.Equal(0, prog.sAddExportFiles());
            Assert.Equal(new[] { "b.mp4", "c.mp4" }, Sent("/api/export/add-files")["media-files"].Values<string>());
            prog.sClearParamStrList();
            prog.sUpdateParamStrList("c.mp4", 1);
            // The clear above leaves only c.mp4, showing that the delete job sends the same list
            // the add job used.
            Assert.Equal(0, prog.sDelExportFiles());
            Assert.Equal(new[] { "c.mp4" }, Sent("/api/export/del-files")["media-files"].Values<string>());
            Assert.Equal(0, prog.sGetExportFiles(0, 20));
            Assert.Equal(20, (int)Sent("/api/export/get-files")["count"]);
            Assert.Equal(new ushort[] { 1, 2 }, files.exptStatus);
            Assert.Equal(new ushort[] { 1, 3, 2 }, new[] { files.totalCountOnGoing, files.totalCountDone, files.count });
            Assert.Equal("rec_20261129_100000.mp4", prog.sGetExportFileName(1));
            // As with media files, an index past the two names returned gives an empty string.
            Assert.Equal("", prog.sGetExportFileName(2));
        }

        [Fact]
        public void Annotation()
        {
            BoundDevicesArg got = null;
            prog.BoundDevicesCallBack = arg => got = arg;
            prog.sLogin();
            Assert.Equal(0, prog.sBoundDevices());
            Assert.Equal(4, got.maxDevicesBindToStream);
            Assert.Equal(2, got.deviceCount);
            Assert.Equal(new object[] { (ushort)1, "NDI In 1", "Camera", (ushort)0, (ushort)0 }, new object[] { got.devices[1].stream.streamIdx, got.devices[1].stream.streamName, got.devices[1].stream.streamAlias, got.devices[1].stream.selected, got.devices[1].stream.isAnnotator });
            // Device 1 in the info list of stream 0, whose serial the enable-zoom call below must
            // reach.
            SAnnotationDeviceInfo tablet = got.devices[0].info[1];
            Assert.Equal(new object[] { "A1B2C3D402", "Tablet 2", (ushort)0, (ushort)0, (ushort)0, (ushort)0, (ushort)1 }, new object[] { tablet.serialNumber, tablet.deviceName, tablet.isAnnotator, tablet.deviceState, tablet.annotationState, tablet.enableDraw, tablet.enableZoom });
            // The second argument 1 is sent as the boolean true under selected.
            Assert.Equal(0, prog.sAnnotationSelectDevice(1, 1));
            Assert.Equal(new object[] { 1, true }, new object[] { (int)Sent("/api/annotation/select-stream")["stream-idx"], (bool)Sent("/api/annotation/select-stream")["selected"] });
            Assert.Equal(0, prog.sAnnotationStart(1));
            Assert.Equal(1, (int)Sent("/api/annotation/start-stream")["stream-idx"]);
            Assert.Equal(0, prog.sAnnotationStop(0));
            Assert.Equal(0, (int)Sent("/api/annotation/stop-stream")["stream-idx"]);
            // Arguments are stream, device within that stream and flag. Stream 1, device 0
            // resolves to serial A1B2C3D403, and flag 1 is sent as true.
            Assert.Equal(0, prog.sAnnotationEnableDraw(1, 0, 1));
            Assert.Equal(new object[] { "A1B2C3D403", true }, new object[] { (string)Sent("/api/annotation/enable-draw")["serial-number"], (bool)Sent("/api/annotation/enable-draw")["enable"] });
            // Stream 0, device 1 is the tablet checked above, so its serial A1B2C3D402 is sent,
            // with flag 0 as false.
            Assert.Equal(0, prog.sAnnotationEnableZoom(0, 1, 0));
            Assert.Equal(new object[] { "A1B2C3D402", false }, new object[] { (string)Sent("/api/annotation/enable-zoom")["serial-number"], (bool)Sent("/api/annotation/enable-zoom")["enable"] });
            //The finalizer calls Dispose again after the caller's own
            got.Dispose();
            // A second Dispose must not throw, because xUnit fails a fact on any exception.
            got.Dispose();
        }

        [Fact]
        public void DisplayStrings()
        {
            // Aspect ratios are looked up from their decimal text: "1.78" gives 16:9 and "1.33"
            // gives 4:3.
            Assert.Equal("16:9", prog.sGetAspectRatioString("1.78"));
            Assert.Equal("4:3", prog.sGetAspectRatioString("1.33"));
            // A ratio with no known name gives an empty string.
            Assert.Equal("", prog.sGetAspectRatioString("1.1"));
            // The field rate is read as hundredths, so 5994 gives 59.94.
            Assert.Equal("59.94", prog.sGetFieldRateString("5994").ToString());
        }

        //The given members of each item of a list, as [[a,b],[a,b]]
        private static string Rows(JToken list, params string[] members)
        {
            // Picks the named members of each item in the order given. For example, the item
            // {"tx-idx":0,"rx-idx":1,"is-use":1} with those three names gives [0,1,1].
            // Formatting.None leaves out all spaces, so the result compares exactly with the
            // expected strings.
            return new JArray(list.Select(item => new JArray(members.Select(member => item[member])))).ToString(Newtonsoft.Json.Formatting.None);
        }
    }
}
