/*
 * Pins the error codes that come back before, instead of, or after a request to the device. It
 * also pins the limits applied to what comes back. Each test drives prog against the stand-alone
 * device from DeviceTest. It edits device.Answers or the data returned by Data(path) to shape
 * replies, and reads device.Bodies to prove no request was sent. Selection and annotation calls
 * return 7 until the matching info call has filled their lists.
 */
using System.Linq;
using Newtonsoft.Json.Linq;
using Xunit;

namespace IPToUSB.Tests
{
    //The rules and error paths the jobs rest on
    public class RuleTests : DeviceTest
    {
        [Fact]
        public void LoginChecksItsArgumentsAndThePassword()
        {
            // An empty password or username fails with 7 locally, so /api/user/login never
            // receives a body.
            prog.Password = "";
            Assert.Equal(7, prog.sLogin());
            prog.Password = "secret";
            prog.Username = "";
            Assert.Equal(7, prog.sLogin());
            Assert.False(device.Bodies.ContainsKey("/api/user/login"));
            prog.Username = "admin";
            // A password differing only in case is answered with 36 and leaves the cookie empty;
            // the next request then yields 37.
            prog.Password = "Secret";
            Assert.Equal(36, prog.sLogin());
            Assert.Equal("", prog.sGetApiCookie().ToString());
            Assert.Equal(37, prog.sHdmiRxDesc());
        }

        /// <summary>
        /// 55, 56 and 64 bytes sit where a hash with 64-byte blocks needs an extra block for
        /// padding. The last password has eight characters, two outside ASCII, so a multi-byte
        /// encoding gives more bytes than characters.
        /// </summary>
        [Theory]
        [InlineData(55, "x9!")]
        [InlineData(56, "x9!")]
        [InlineData(64, "x9!")]
        [InlineData(8, "pässwörd")]
        public void LoginHashesPasswordsAcrossBlocks(int length, string tail)
        {
            // For length 55 this builds 52 'p' characters plus "x9!", so the password is exactly
            // length characters.
            Start(new string('p', length - tail.Length) + tail);
            Assert.Equal(0, prog.sLogin());
        }

        [Fact]
        public void SelectionNeedsInfoAndAnIndexInRange()
        {
            prog.sLogin();
            Assert.Equal(new[] { 7, 7, 7, 7 }, new[] { prog.sHdmiRxSelectByIndex(0), prog.sHdmiTxSelectByIndex(0), prog.sHdmiTxModeSelectByIndex(0), prog.sNdiSourceSelectByIndex(0) });
            Assert.Equal(new[] { -1, -1, -1 }, new[] { prog.sIsHdmiRxSelected(0), prog.sIsHdmiTxSelected(0), prog.sIsNdiSourceSelected(0) });
            Assert.Equal(new[] { 7, 7 }, new[] { prog.sAnnotationStart(0), prog.sAnnotationEnableDraw(0, 0, 1) });
            prog.sHdmiRxInfo(0, 1);
            prog.sHdmiTxInfo(0, 1);
            prog.sGetNdiSources();
            // Index 2 returns 7 for all three lists, so each list filled from the device has fewer
            // than three entries.
            Assert.Equal(new[] { 7, 7, 7 }, new[] { prog.sHdmiRxSelectByIndex(2), prog.sHdmiTxSelectByIndex(2), prog.sNdiSourceSelectByIndex(2) });
            Assert.Equal(new[] { 0, 0 }, new[] { prog.sIsHdmiRxSelected(0), prog.sIsHdmiTxSelected(0) });
            // A video mode can only be chosen after an output has been selected, and after
            // selecting output 0, mode index 2 is still out of range.
            Assert.Equal(7, prog.sHdmiTxModeSelectByIndex(0));
            prog.sHdmiTxSelectByIndex(0);
            Assert.Equal(7, prog.sHdmiTxModeSelectByIndex(2));
            Assert.False(device.Bodies.ContainsKey("/api/hdmi-tx/set-video-mode"));
        }

        [Fact]
        public void SourcesNeedAKnownType()
        {
            prog.sLogin();
            // "all", an empty type and "rtsp" are all refused with 7 before anything is posted.
            Assert.Equal(7, prog.source_list_get("all", 1, 10));
            Assert.Equal(7, prog.source_list_get("", 1, 10));
            Assert.Equal(7, prog.source_add("Lobby", "rtsp", "", "rtsp://camera/main", 0, "", "", "", 0, 0, "", "", "", "", "", "", ""));
            Assert.Equal(7, prog.source_update(1, "Lobby", "rtsp", "", "rtsp://camera/main", 0, "", "", "", 0, 0, "", "", "", "", "", "", ""));
            Assert.False(device.Bodies.ContainsKey("/api/source/list") || device.Bodies.ContainsKey("/api/source/add") || device.Bodies.ContainsKey("/api/source/update"));
        }

        [Fact]
        public void SourceListWithoutDataReturnsTheDeviceStatus()
        {
            prog.sLogin();
            device.Answers["/api/source/list"] = new JObject { { "status", 16 }, { "code", "empty" } };
            // A reply with no data makes the call return the device's own status, and its code
            // stays readable through GetCode.
            Assert.Equal(16, prog.source_list_get("static", 1, 10));
            Assert.Equal("empty", prog.GetCode().ToString());
        }

        [Fact]
        public void LongListsAreCutAndFlagsReadAsOneOrZero()
        {
            HdmiRxInfoArg rx = null;
            SinkInfoArg sinks = null;
            BoundDevicesArg devices = null;
            prog.HdmiRxInfoCallBack = arg => rx = arg;
            prog.SinkInfoCallBack = arg => sinks = arg;
            prog.BoundDevicesCallBack = arg => devices = arg;
            prog.sLogin();
            JArray inputs = (JArray)Data("/api/hdmi-rx/info")["hdmi-rx"];
            // Six copies of the first input are appended with these flags, and the two RemoveAt
            // calls take entries off the front.
            string[] locked = { "True", "true", "yes", "TRUE", "false", "1" };
            foreach (string flag in locked)
            {
                JToken input = inputs[0].DeepClone();
                input["input-signal"]["locked"] = flag;
                inputs.Add(input);
            }
            inputs.RemoveAt(0);
            inputs.RemoveAt(0);
            Assert.Equal(0, prog.sHdmiRxInfo(0, 1));
            Assert.Equal(HdmiRxInfoArg.MAX_HDMI_RX_COUNT, rx.count);
            // Only "True" and "true" read as 1; "yes" and "TRUE" read as 0, and inputs past the
            // limit are dropped.
            Assert.Equal(new ushort[] { 1, 1, 0, 0 }, rx.locked);
            JArray sink = (JArray)Data("/api/stream/sink-info")["sink"];
            // Grows the list to one more than the limit, so the count shows the cut.
            while (sink.Count <= SinkInfoArg.MAX_SINK_COUNT)
            {
                sink.Add(sink[0].DeepClone());
            }
            Assert.Equal(0, prog.sSinkInfo(0, 1));
            Assert.Equal(SinkInfoArg.MAX_SINK_COUNT, sinks.count);
            JArray bound = (JArray)Data("/api/annotation/bound-devices")["device"];
            while (bound.Count <= BoundDevicesArg.MAX_BOUND_DEVICE_COUNT)
            {
                bound.Add(bound[0].DeepClone());
            }
            Assert.Equal(0, prog.sBoundDevices());
            Assert.Equal(BoundDevicesArg.MAX_BOUND_DEVICE_COUNT, devices.deviceCount);
        }

        [Fact]
        public void AnErrorStatusCallsNoCallbackAndIsReturned()
        {
            bool called = false;
            prog.HdmiRxDescCallBack = arg => called = true;
            prog.Dante_out_audio_desc_CallBack = arg => called = true;
            prog.delegate_deviceinfo_callBack = arg => called = true;
            prog.sLogin();
            foreach (string path in new[] { "/api/hdmi-rx/desc", "/api/dante-out/audio-desc", "/api/system/device-info" })
            {
                Data(path)["status"] = 13;
            }
            // Each call returns status 13 unchanged and skips its callback.
            Assert.Equal(new[] { 13, 13, 13 }, new[] { prog.sHdmiRxDesc(), prog.dante_out_audio_desc(), prog.device_info() });
            Assert.False(called);
        }

        [Fact]
        public void AnUnreachableDeviceReportsTheNetworkError()
        {
            device.Stop();
            // With the device stopped, calls return 7, and GetMessage carries the socket error,
            // refreshed on each failure.
            Assert.Equal(7, prog.sLogin());
            Assert.Contains("refused", prog.GetMessage().ToString());
            Assert.Equal(7, prog.dante_out_audio_desc());
            Assert.Contains("refused", prog.GetMessage().ToString());
        }
    }
}
