/*
 * Defines plain data classes that Newtonsoft.Json maps to and from JSON objects. The JsonProperty
 * attributes bind fields to hyphenated keys, and fields without one bind by their own name. The
 * RetStruct-derived classes carry an int status; many also carry a string code, either inherited
 * from RetStruct2 or declared on their own. The classes prefixed Body have no common base and
 * often mirror a RetStruct class, using bool or ushort where the mirrored class uses string.
 * Nested JSON objects and arrays become member classes, arrays and lists. The only logic is a few
 * helpers that turn bools into text or count array entries, plus constructors that prefill the
 * source-list object chain.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace IPToUSB
{
    /// <summary>
    /// Root of the reply classes. Deriving from EventArgs lets any of them be passed as event data.
    /// If the JSON has no status key, status stays 0.
    /// </summary>
    public class RetStruct : EventArgs
    {
        public int status;
    }

    /// <summary>
    /// Adds code to status. RetStructPing, RetStructDeviceInfo and the …Get classes that wrap a
    /// data member declare their own code instead. Their JSON has the same key, but they cannot be
    /// used where a RetStruct2 is expected.
    /// </summary>
    public class RetStruct2 : RetStruct
    {
        public string code;
    }

    /// <summary>
    /// No attributes, so the keys are exactly username and password, as the field names are.
    /// </summary>
    public class BodyStructLogin
    {
        public string username;
        public string password;
    }

    /// <summary>
    /// Extends status and code with sid, read from the key of the same name.
    /// </summary>
    public class RetStructLogin : RetStruct2
    {
        public string sid;
    }

    public class RetStructFactoryReset : RetStruct2
    {
        /// <summary>
        /// Held as ushort, so only 0 to 65535 fits. The hyphenated key needs the attribute.
        /// </summary>
        [JsonProperty(PropertyName="estimated-duration")]
        public ushort estimated_duration;
    }

    public class RetStructReboot : RetStruct2
    {
        /// <summary>
        /// delay and estimateSec are strings, so any arithmetic on them needs parsing first.
        /// </summary>
        public string delay;

        [JsonProperty(PropertyName="estimate-sec")]
        public string estimateSec;
    }

    /// <summary>
    /// Same keys as RetStruct2 but derives from RetStruct directly, so it cannot be treated as a
    /// RetStruct2.
    /// </summary>
    public class RetStructPing : RetStruct
    {
        public string code;
    }

    public class RetStructFactoryResetPermission : RetStruct2
    {
        [JsonProperty(PropertyName="reset-enable")]
        public bool reset_enable;

        /// <summary>
        /// bool.ToString() gives "True" or "False" with a capital letter, not the lowercase JSON
        /// literals. A missing reset-enable key leaves the field false, so this returns "False".
        /// </summary>
        public string get_reset_enable()
        {
            return reset_enable.ToString();
        }

    }

    /// <summary>
    /// Every capability flag is a string rather than a bool. Checks must compare against the exact
    /// text received, and an absent key leaves null, not false.
    /// </summary>
    public class CapabilityInfo
    {
        [JsonProperty(PropertyName="support-usbc-name")]
        public string support_usbc_name;

        [JsonProperty(PropertyName="support-timezone")]
        public string support_timezone;

        [JsonProperty(PropertyName="support-ntp")]
        public string support_ntp;

        [JsonProperty(PropertyName="support-station")]
        public string support_station;

        [JsonProperty(PropertyName="support-ap")]
        public string support_ap;

        [JsonProperty(PropertyName="support-online-upgrade")]
        public string support_online_upgrade;

        [JsonProperty(PropertyName="support-sc-control")]
        public string support_sc_control;

        [JsonProperty(PropertyName="support-if-prio")]
        public string support_if_prio;

        [JsonProperty(PropertyName="support-usb-ncm")]
        public string support_usb_ncm;

        [JsonProperty(PropertyName="support-wifi-mutex")]
        public string support_wifi_mutex;

        [JsonProperty(PropertyName="support-ipv6")]
        public string support_ipv6;
    }

    /// <summary>
    /// Declares code itself instead of inheriting it. model and capability bind by their own names.
    /// capability is null when the JSON has no such object, so readers must check it first.
    /// </summary>
    public class RetStructDeviceInfo : RetStruct
    {
        public string code;

        [JsonProperty(PropertyName="device-name")]
        public string device_name;

        [JsonProperty(PropertyName="product-id")]
        public string product_id;

        [JsonProperty(PropertyName="product-name")]
        public string product_name;
        public string model;

        [JsonProperty(PropertyName="firmware-name")]
        public string firmware_name;

        [JsonProperty(PropertyName="hardware-rev")]
        public string hardware_rev;

        [JsonProperty(PropertyName="serial-number")]
        public string serial_number;

        [JsonProperty(PropertyName="firmware-ver")]
        public string firmware_ver;

        [JsonProperty(PropertyName="build-time")]
        public string build_time;
        public CapabilityInfo capability;

    }

    /// <summary>
    /// All three ints are read as sent. usage is not computed here from total and idle.
    /// </summary>
    public class CPUInfo
    {
        public int total;
        public int idle;
        public int usage;
    }

    /// <summary>
    /// int fields, so values above 2,147,483,647 do not fit.
    /// </summary>
    public class MemInfo
    {
        public int total;
        public int avail;
    }

    /// <summary>
    /// The current time and the ntp-enable flag are kept as strings. Nothing here parses them into
    /// DateTime or bool.
    /// </summary>
    public class DateTimeInfo
    {
        [JsonProperty(PropertyName="cur-time")]
        public string cur_time;
        public string zonename;

        [JsonProperty(PropertyName="ntp-enable")]
        public string ntp_enable;

        [JsonProperty(PropertyName="ntp-server1")]
        public string ntp_server1;

        [JsonProperty(PropertyName="ntp-server2")]
        public string ntp_server2;
    }

    /// <summary>
    /// enable is text while hour, min and the week entries are ints. No range checks are applied to
    /// them.
    /// </summary>
    public class AutoRebootInfo
    {
        public string enable;
        public int hour;

        public int min;
        public int[] week;

        /// <summary>
        /// LINQ Count() on an int[] gives the same result as Length. If the JSON had no week array,
        /// week is null and Count() throws ArgumentNullException.
        /// </summary>
        public int get_week_size()
        {
            return week.Count();
        }

    }

    /// <summary>
    /// Gathers device-name, mdns-url and uptime with nested cpu, mem, datetime and auto-reboot
    /// objects. Each nested member is null when its key is absent, so dereferencing needs a null
    /// check.
    /// </summary>
    public class RetStructInfo : RetStruct2
    {
        [JsonProperty(PropertyName="device-name")]
        public string device_name;

        [JsonProperty(PropertyName="mdns-url")]
        public string mdns_url;
        public int uptime;
        public CPUInfo cpu;
        public MemInfo mem;
        public DateTimeInfo datetime;

        [JsonProperty(PropertyName="auto-reboot")]
        public AutoRebootInfo auto_reboot;

    }

    /// <summary>
    /// Single int, matched by the name cpu_temp.
    /// </summary>
    public class CPUTemp
    {
        public int cpu_temp;
    }

    /// <summary>
    /// Wraps CPUTemp under data and declares its own code, like the other …Get replies.
    /// </summary>
    public class RetStructSummaryGet : RetStruct
    {
        public string code;
        public CPUTemp data;
    }

    /// <summary>
    /// mode is free text. BodyStructUSBMode reuses this shape without change.
    /// </summary>
    public class USBMode
    {
        public string mode;
    }

    public class RetStructUSBModeGet : RetStruct
    {
        public string code;
        public USBMode data;
    }

    /// <summary>
    /// Flip flags arrive here as strings, while VideoConfigBody sends them as bool. A value copied
    /// from this class into the body must be converted first.
    /// </summary>
    public class VideoConfig
    {
        public string h_flip;

        public string v_flip;

        public string ar_convert_mode;
    }

    public class RetStructVideoConfigGet : RetStruct
    {
        public string code;
        public VideoConfig data;
    }

    /// <summary>
    /// enable is a string here but a bool in NDIConfigBody. discovery_server and groups are text in
    /// both.
    /// </summary>
    public class NDIConfig
    {
        public string enable;

        public string discovery_server;

        public string groups;
    }

    public class RetStructNDIConfigGet : RetStruct
    {
        public string code;
        public NDIConfig data;
    }

    /// <summary>
    /// The constructor creates ptz, so a new instance never has a null ptz. When Newtonsoft fills
    /// an instance and the JSON omits ptz, the prebuilt object stays. An explicit JSON null for ptz
    /// replaces it with null.
    /// </summary>
    public class SourceItemConfigData
    {
        public SourceItemConfigData()
        {
            ptz = new SourceItemConfigData_Ptz();
        }
        public string url;

        /// <summary>
        /// ushort, so the largest buffer this field can express is 65535.
        /// </summary>
        public ushort buffer_ms;

        /// <summary>
        /// ptz_en and low_bw are real bools here, unlike the text flags in the reply classes. The
        /// getters below turn them back into "True" or "False".
        /// </summary>
        public bool ptz_en;
        public SourceItemConfigData_Ptz ptz;

        /// <summary>
        /// The attribute names the same key as the field. is_exist_name and get_name both read this
        /// value.
        /// </summary>
        [JsonProperty(PropertyName="name")]
        public string name;

        public bool low_bw;
        public string transport;

        public string pts_mode;

        public string get_ptz_en()
        {
            return ptz_en.ToString();
        }
        
        /// <summary>
        /// Returns 1 when name has content and 0 when it is null or empty. A name made only of
        /// spaces counts as present. Callers compare the int result to 0 or 1, not to a bool.
        /// </summary>
        public int is_exist_name()
        {
            if (name == string.Empty || name == null)
            {
                return 0;
            }
            return 1;
        }

        /// <summary>
        /// Returns name as stored, which can be null.
        /// </summary>
        public string get_name()
        {
            return name;
        }

        public string get_low_bw()
        {
            return low_bw.ToString();
        }



    }

    /// <summary>
    /// Text protocol and ip, ushort port and device_id (each 0 to 65535), and three bools that the
    /// getters below expose as text.
    /// </summary>
    public class SourceItemConfigData_Ptz
    {
        public string protocol;

        public string ip;

        public ushort port;

        public ushort device_id;

        public bool message_header;

        public bool invert_pan;

        public bool invert_tilt;


        /// <summary>
        /// All three getters return bool.ToString() of their field, so a freshly built instance
        /// yields "False" from each.
        /// </summary>
        public string get_message_header()
        {
            return message_header.ToString();
        }

        public string get_invert_pan()
        {
            return invert_pan.ToString();
        }

        public string get_invert_tilt()
        {
            return invert_tilt.ToString();
        }

    }

    /// <summary>
    /// The constructor fills data, which in turn fills ptz, so new SourceItemConfig().data.ptz can
    /// be used at once. The top-level name is a separate field from data.name, and this code does
    /// not keep the two in step.
    /// </summary>
    public class SourceItemConfig
    {
        public SourceItemConfig()
        {
            data = new SourceItemConfigData();
        }
        public string name;
        public string protocol;
        public string type;
        public SourceItemConfigData data;

    }

    /// <summary>
    /// Top of the prefilled chain. After new SourceListItem(), config, config.data and
    /// config.data.ptz are all non-null, and id is 0 until set.
    /// </summary>
    public class SourceListItem
    {
        public SourceListItem()
        {
            config = new SourceItemConfig();
        }
        public ushort id;
        public SourceItemConfig config;
    }

    /// <summary>
    /// Paging values page, page_size and total are ushorts. selected is text, and data is the array
    /// of entries.
    /// </summary>
    public class RetStructSourceListGet : RetStruct
    {
        public string code;
        public ushort page;

        public ushort page_size;

        public ushort total;

        public string selected;
        public SourceListItem[] data;

        /// <summary>
        /// Counts only the entries in data and ignores total. Throws ArgumentNullException when
        /// data is null.
        /// </summary>
        public int get_source_list_count()
        {
            return data.Count();
        }

    }

    /// <summary>
    /// Counters are unsigned: uint for jitter, kbps, sample_rate and drops, and ushort for
    /// bit_count and channels. A negative JSON value cannot be stored in them.
    /// </summary>
    public class StreamStatusAudio
    {
        public string codec;
        public uint jitter;
        public uint kbps;
        public uint sample_rate;
        public ushort bit_count;
        public ushort channels;
        public uint drops;
    }

    /// <summary>
    /// width and height are ushort, while scan_mode and field_rate are text. The field_rate
    /// attribute repeats the field's own name.
    /// </summary>
    public class StreamStatusVideo
    {
        public string codec;

        public uint jitter;

        public uint kbps;

        public string scan_mode;

        public ushort width;

        public ushort height;

        [JsonProperty(PropertyName="field_rate")]
        public string field_rate;

        public uint drops;
    }

    /// <summary>
    /// Both tally values are kept as strings. Their attributes match the field names.
    /// </summary>
    public class StreamStatusExtra
    {
        [JsonProperty(PropertyName="tally_preview")]
        public string tally_preview;

        [JsonProperty(PropertyName="tally_program")]
        public string tally_program;
    }

    /// <summary>
    /// Not a RetStruct, so it has no status. It appears as the data member of
    /// RetStructStreamStatusGet, which supplies status and code. state is a ushort whose values
    /// this class does not define.
    /// </summary>
    public class RetStructStreamStatus
    {
        public StreamStatusAudio audio;
        public StreamStatusVideo video;
        public StreamStatusExtra extra;
        public ushort state;

        [JsonProperty(PropertyName="uptime")]
        public string uptime;
        public string name;
        public string protocol;
    }

    public class RetStructStreamStatusGet : RetStruct2
    {
        public RetStructStreamStatus data;
    }

    /// <summary>
    /// Holds every field that any net entry can carry. On a given entry, members whose keys are
    /// absent stay null for strings and 0 for numbers.
    /// </summary>
    public class NetData
    {
        [JsonProperty(PropertyName="support-enable")]
        public string support_enable;

        [JsonProperty(PropertyName="enable")]
        public string enable;
        /// <summary>
        /// prio and type are ushort, so only 0 to 65535 fits.
        /// </summary>
        public ushort prio;
        public string iface;
        public ushort type;

        [JsonProperty(PropertyName="use-dhcp")]
        public string use_dhcp;
        public string ipaddr;

        public string ipv6addr;
        public string netmask;
        public string gateway;
        public string dns1;
        public string dns2;
        public string mac;

        /// <summary>
        /// The link speed and both transfer rates are uint, so they cannot hold negative values.
        /// </summary>
        [JsonProperty(PropertyName="link-speed")]
        public uint link_speed;

        [JsonProperty(PropertyName="link-state")]
        public ushort link_state;

        [JsonProperty(PropertyName="tx-speed-kbps")]
        public uint tx_speed_kbps;

        [JsonProperty(PropertyName="rx-speed-kbps")]
        public uint rx_speed_kbps;
        public ushort mode;

        [JsonProperty(PropertyName="mode-lock")]
        public string mode_lock;
        public string ssid;

        [JsonProperty(PropertyName="reboot-require")]
        public string reboot_require;

        [JsonProperty(PropertyName="enable-ncm")]
        public string enable_ncm;

        /// <summary>
        /// sim-state and pin-remaind are ushort values read as sent.
        /// </summary>
        [JsonProperty(PropertyName="sim-state")]
        public ushort sim_state;

        [JsonProperty(PropertyName="pin-remaind")]
        public ushort pin_remaind;
        /// <summary>
        /// rssi, rsrp, rsrq and sinr are signed ints, so negative readings bind as sent.
        /// </summary>
        public ushort standard;
        public int rssi;
        public int rsrp;
        public int rsrq;
        public int sinr;

        [JsonProperty(PropertyName="imei-no")]
        public string imei_no;

        /// <summary>
        /// operator is a C# keyword, so the field is named operator1 and the attribute maps it to
        /// the key operator.
        /// </summary>
        [JsonProperty(PropertyName="operator")]
        public string operator1;

        [JsonProperty(PropertyName="phone-number")]
        public string phone_number;
        public string vendor;
        public string product;

    }

    /// <summary>
    /// device-name plus an array of NetData entries under net.
    /// </summary>
    public class RetStructNetworkCardInfo : RetStruct2
    {
        [JsonProperty(PropertyName="device-name")]
        public string device_name;
        public NetData[] net;

        /// <summary>
        /// Uses the array's Length. A reply without net makes this throw NullReferenceException,
        /// whereas the LINQ-based counters in this file throw ArgumentNullException.
        /// </summary>
        public int get_length()
        {
            return net.Length;
        }

    }

    /// <summary>
    /// Carries only channel-num as a ushort. RetStructHdmiTxDesc has the same shape.
    /// </summary>
    public class RetStructHdmiRxDesc : RetStruct
    {
        [JsonProperty(PropertyName="channel-num")]
        public ushort channelNum;
    }

    public class BodyStructHdmiRxInfo
    {
        public ushort index;
    }

    /// <summary>
    /// mode, vic, hdcp, it-content, 3d-struct and pixel-rate are text. Every timing value is a
    /// ushort read from its own hyphenated key.
    /// </summary>
    public class HdmiInfo
    {
        public string mode;
        public string vic;
        public string hdcp;

        [JsonProperty(PropertyName="it-content")]
        public string itContent;

        [JsonProperty(PropertyName="3d-struct")]
        public string struct3D;

        [JsonProperty(PropertyName="pixel-rate")]
        public string pixelRate;

        [JsonProperty(PropertyName="timing-h-total")]
        public ushort timingHTotal;

        [JsonProperty(PropertyName="timing-h-active")]
        public ushort timingHActive;

        [JsonProperty(PropertyName="timing-h-frontporch")]
        public ushort timingHFrontPorch;

        [JsonProperty(PropertyName="timing-h-syncwidth")]
        public ushort timingHSyncWidth;

        [JsonProperty(PropertyName="timing-h-backporch")]
        public ushort timingHBackPorch;

        [JsonProperty(PropertyName="timing-f0v-totalheight")]
        public ushort timingF0vTotalHeight;

        [JsonProperty(PropertyName="timing-f0v-active")]
        public ushort timingF0vActive;

        [JsonProperty(PropertyName="timing-f0v-frontporch")]
        public ushort timingF0vFrontPorch;

        [JsonProperty(PropertyName="timing-f0v-syncwidth")]
        public ushort timingF0vSyncWidth;

        /// <summary>
        /// Binds to the key written in the attribute, whose spelling differs from the field name.
        /// The attribute, not the field name, decides what is read.
        /// </summary>
        [JsonProperty(PropertyName="timing-f0v-backproch")]
        public ushort timingF0vBackPorch;
    }

    public class VideoInfo
    {
        public string codec;
        public ushort width;
        public ushort height;
        public string scan;

        [JsonProperty(PropertyName="field-rate")]
        public string fieldRate;

        [JsonProperty(PropertyName="color-depth")]
        public ushort colorDepth;

        [JsonProperty(PropertyName="aspect-ratio")]
        public string aspectRatio;
        public string sampling;
        public string colorspace;

        [JsonProperty(PropertyName="quant-range")]
        public string quantRange;

        [JsonProperty(PropertyName="frame-struct")]
        public string frameStruct;
    }

    public class AudioInfo
    {
        public string codec;

        [JsonProperty(PropertyName="num-channels")]
        public ushort numChannels;

        [JsonProperty(PropertyName="sample-rate")]
        public string sampleRate;

        [JsonProperty(PropertyName="bit-count")]
        public ushort bitCount;
    }

    /// <summary>
    /// locked is text and signalInfoTypes is a list of strings. hdmiInfo, videoInfo and audioInfo
    /// are each null when their key is absent.
    /// </summary>
    public class InputSignal
    {
        public string locked;

        [JsonProperty(PropertyName="signal-info-types")]
        public List<string> signalInfoTypes;

        [JsonProperty(PropertyName="hdmi-info")]
        public HdmiInfo hdmiInfo;

        [JsonProperty(PropertyName="video-info")]
        public VideoInfo videoInfo;

        [JsonProperty(PropertyName="audio-info")]
        public AudioInfo audioInfo;
    }

    public class HdmiRxInfo
    {
        public ushort index;
        public string name;

        [JsonProperty(PropertyName="input-signal")]
        public InputSignal inputSignal;
    }

    /// <summary>
    /// The hdmi-rx array becomes a list of HdmiRxInfo, each with index, name and an optional
    /// input-signal.
    /// </summary>
    public class RetStructHdmiRxInfo : RetStruct
    {
        [JsonProperty(PropertyName="hdmi-rx")]
        public List<HdmiRxInfo> hdmiRx;
    }

    public class BodyStructHdmiRxSetName
    {
        public ushort index;
        public string name;
    }

    public class RetStructHdmiTxDesc : RetStruct
    {
        [JsonProperty(PropertyName="channel-num")]
        public ushort channelNum;
    }

    public class BodyStructHdmiTxInfo
    {
        public ushort index;
    }

    /// <summary>
    /// interlaced, pref-mode and curr-mode are strings here. HdmiTxMode2 shares width, height,
    /// field-rate and aspect-ratio but has interlaced as a bool and no pref or curr flags, so
    /// copying across needs a text-to-bool step.
    /// </summary>
    public class HdmiTxMode
    {
        public ushort width;
        public ushort height;
        public string interlaced;

        [JsonProperty(PropertyName="field-rate")]
        public string fieldRate;

        [JsonProperty(PropertyName="aspect-ratio")]
        public string aspectRatio;

        [JsonProperty(PropertyName="pref-mode")]
        public string prefMode;

        [JsonProperty(PropertyName="curr-mode")]
        public string currMode;
    }

    public class HdmiTxInfo
    {
        public ushort index;
        public string name;
        public List<HdmiTxMode> modes;
    }

    public class RetStructHdmiTxInfo : RetStruct
    {
        [JsonProperty(PropertyName="hdmi-tx")]
        public List<HdmiTxInfo> hdmiTx;
    }

    public class BodyStructHdmiTxSetName
    {
        public ushort index;
        public string name;
    }

    public class HdmiTxMode2
    {
        public ushort width;
        public ushort height;
        public bool interlaced;

        [JsonProperty(PropertyName="field-rate")]
        public string fieldRate;

        [JsonProperty(PropertyName="aspect-ratio")]
        public string aspectRatio;
    }

    /// <summary>
    /// Pairs a ushort index with one HdmiTxMode2.
    /// </summary>
    public class BodyStructHdmiTxSetVideoMode
    {
        public ushort index;
        public HdmiTxMode2 mode;
    }

    /// <summary>
    /// StreamType, StreamRx, StreamTx and TransportMode have the same name/value shape with a
    /// ushort value, but they are separate classes and cannot be assigned to one another.
    /// </summary>
    public class StreamType
    {
        public string name;
        public ushort value;
    }

    public class StreamRx
    {
        public string name;
        public ushort value;
    }

    public class StreamTx
    {
        public string name;
        public ushort value;
    }

    /// <summary>
    /// min, max and def are ushort. Nothing here enforces min ≤ def ≤ max.
    /// </summary>
    public class BufferDuration
    {
        public ushort min;
        public ushort max;
        public ushort def;
    }

    public class TransportMode
    {
        public string name;
        public ushort value;
    }

    public class NdiInfo
    {
        [JsonProperty(PropertyName="transport-mode")]
        public List<TransportMode> transportMode;
    }

    /// <summary>
    /// Lists the type, rx and tx entries, the buffer-duration bounds and the ndi transport modes.
    /// Each member is null when its key is absent.
    /// </summary>
    public class RetStructDesc : RetStruct
    {
        public List<StreamType> type;
        public List<StreamRx> rx;
        public List<StreamTx> tx;

        [JsonProperty(PropertyName="buffer-duration")]
        public BufferDuration bufferDuration;
        public NdiInfo ndi;
    }

    /// <summary>
    /// Also used as NdiRxInfo.source, so the same ndi-name and ip-addr keys appear nested there.
    /// </summary>
    public class NdiSources
    {
        [JsonProperty(PropertyName="ndi-name")]
        public string ndiName;

        [JsonProperty(PropertyName="ip-addr")]
        public string ipAddr;
    }

    public class RetStructNdiSources : RetStruct
    {
        [JsonProperty(PropertyName="ndi-sources")]
        public List<NdiSources> sources;
    }

    /// <summary>
    /// Same keys as RetStructNdiConfig. Here enable-discovery is a ushort, while NDIConfigBody uses
    /// a bool enable under a different key.
    /// </summary>
    public class BodyStructSetNdiConfig
    {
        public string groups;

        [JsonProperty(PropertyName="enable-discovery")]
        public ushort enableDiscovery;

        [JsonProperty(PropertyName="discovery-server")]
        public string discoveryServer;
    }

    public class RetStructNdiConfig : RetStruct
    {
        public string groups;

        [JsonProperty(PropertyName="enable-discovery")]
        public ushort enableDiscovery;

        [JsonProperty(PropertyName="discovery-server")]
        public string discoveryServer;
    }

    public class BodyStructSinkInfo
    {
        public ushort id;
    }

    /// <summary>
    /// Flags such as enable-failover and enable-web-ctrl are ushort numbers, not bool or string.
    /// transport-mode and mcast-ttl are ushort as well.
    /// </summary>
    public class NdiTxInfo
    {
        [JsonProperty(PropertyName="machine-name")]
        public string machineName;
        public string groups;

        [JsonProperty(PropertyName="source-name")]
        public string sourceName;

        [JsonProperty(PropertyName="transport-mode")]
        public ushort transportMode;

        [JsonProperty(PropertyName="mcast-addr")]
        public string mcastAddr;

        [JsonProperty(PropertyName="mcast-mask")]
        public string mcastMask;

        [JsonProperty(PropertyName="mcast-ttl")]
        public ushort mcastTtl;

        [JsonProperty(PropertyName="enable-failover")]
        public ushort enableFailover;

        [JsonProperty(PropertyName="failover-name")]
        public string failoverName;

        [JsonProperty(PropertyName="failover-addr")]
        public string failoverAddr;

        [JsonProperty(PropertyName="enable-web-ctrl")]
        public ushort enableWebCtrl;
    }

    /// <summary>
    /// The is-use and stream-idx keys are ushort, and ndi-hx holds an NdiTxInfo.
    /// </summary>
    public class SinkInfo
    {
        public ushort id;
        public ushort type;
        public string name;

        [JsonProperty(PropertyName="is-use")]
        public ushort isUse;

        [JsonProperty(PropertyName="stream-idx")]
        public ushort streamIdx;

        [JsonProperty(PropertyName="ndi-hx")]
        public NdiTxInfo ndiHx;
    }

    public class RetStructSinkInfo : RetStruct
    {
        public List<SinkInfo> sink;
    }

    public class NdiTxStatus
    {
        [JsonProperty(PropertyName="num-clients")]
        public string numClients;
    }

    /// <summary>
    /// The key ndi-hx maps to txStatus here but to ndiHx in SinkInfo, and each uses a different
    /// nested type.
    /// </summary>
    public class SinkStatus
    {
        public ushort id;
        public ushort type;
        public string name;

        [JsonProperty(PropertyName="stream-idx")]
        public ushort streamIdx;
        public string state;

        [JsonProperty(PropertyName="run-ms")]
        public string runMs;

        [JsonProperty(PropertyName="ndi-hx")]
        public NdiTxStatus txStatus;
    }

    public class RetStructSinkStatus : RetStruct
    {
        public List<SinkStatus> sink;
    }

    public class BodyStructSourceInfo
    {
        public ushort id;
    }

    public class NdiRxInfo
    {
        public NdiSources source;
    }

    /// <summary>
    /// buffer-duration here is a single ushort, while RetStructDesc reads the same key into a
    /// BufferDuration object.
    /// </summary>
    public class SourceInfo
    {
        public ushort id;
        public ushort type;
        public string name;

        [JsonProperty(PropertyName="is-use")]
        public ushort isUse;

        [JsonProperty(PropertyName="stream-idx")]
        public ushort streamIdx;

        [JsonProperty(PropertyName="buffer-duration")]
        public ushort bufferDuration;

        [JsonProperty(PropertyName="ndi-hx")]
        public NdiRxInfo ndiHx;
    }

    public class RetStructSourceInfo : RetStruct
    {
        public List<SourceInfo> source;
    }

    public class VideoFormat
    {
        public ushort width;
        public ushort height;
        public string scan;

        [JsonProperty(PropertyName="field-rate")]
        public string fieldRate;

        [JsonProperty(PropertyName="color-depth")]
        public ushort colorDepth;

        [JsonProperty(PropertyName="aspect-ratio")]
        public string aspectRatio;
        public string sampling;
        public string colorspace;

        [JsonProperty(PropertyName="quant-range")]
        public string quantRange;

        [JsonProperty(PropertyName="frame-struct")]
        public string frameStruct;
    }

    /// <summary>
    /// bitDepth binds to bit-count, the same key that AudioInfo reads into bitCount.
    /// </summary>
    public class AudioFormat
    {
        [JsonProperty(PropertyName="num-channels")]
        public ushort numChannels;

        [JsonProperty(PropertyName="sample-rate")]
        public string sampleRate;

        [JsonProperty(PropertyName="bit-count")]
        public ushort bitDepth;
    }

    /// <summary>
    /// All kbps and jitter values are strings. The nested video and audio formats are null when
    /// absent.
    /// </summary>
    public class NdiRxStatus
    {
        [JsonProperty(PropertyName="video-kbps")]
        public string videoKbps;

        [JsonProperty(PropertyName="video-jitter")]
        public string videoJitter;

        [JsonProperty(PropertyName="video-fourcc")]
        public string videoFourcc;

        [JsonProperty(PropertyName="audio-kbps")]
        public string audioKbps;

        [JsonProperty(PropertyName="audio-jitter")]
        public string audioJitter;

        [JsonProperty(PropertyName="audio-fourcc")]
        public string audioFourcc;

        [JsonProperty(PropertyName="video-format")]
        public VideoFormat videoFormat;

        [JsonProperty(PropertyName="audio-format")]
        public AudioFormat audioFormat;
    }

    /// <summary>
    /// The same stream-idx, state and run-ms keys as SinkStatus, but ndi-hx holds an NdiRxStatus.
    /// </summary>
    public class SourceStatus
    {
        public ushort id;
        public ushort type;
        public string name;

        [JsonProperty(PropertyName="stream-idx")]
        public ushort streamIdx;
        public string state;

        [JsonProperty(PropertyName="run-ms")]
        public string runMs;

        [JsonProperty(PropertyName="ndi-hx")]
        public NdiRxStatus ndiHx;
    }

    public class RetStructSourceStatus : RetStruct
    {
        public List<SourceStatus> source;
    }

    /// <summary>
    /// channel-count, channel-start and channel-end are independent ushorts. Nothing here ties the
    /// count to end minus start.
    /// </summary>
    public class AudioChannelInfo
    {
        public string name;

        [JsonProperty(PropertyName="channel-count")]
        public ushort channelCount;

        [JsonProperty(PropertyName="channel-start")]
        public ushort channelStart;

        [JsonProperty(PropertyName="channel-end")]
        public ushort channelEnd;
        public string show;
    }

    /// <summary>
    /// max-tx-channels and max-rx-channels are ushort caps, reported next to the tx and rx lists.
    /// The lists' lengths are not checked against them.
    /// </summary>
    public class RetStructAudioDesc : RetStruct
    {
        [JsonProperty(PropertyName="max-tx-channels")]
        public ushort maxTxChannels;
        public List<AudioChannelInfo> tx;

        [JsonProperty(PropertyName="max-rx-channels")]
        public ushort maxRxChannels;
        public List<AudioChannelInfo> rx;
    }

    public class MatrixChannelInfo
    {
        [JsonProperty(PropertyName="stream-idx")]
        public ushort streamIdx;
        public string name;
        public string alias;
    }

    /// <summary>
    /// gain is a signed short, so negative values bind. mute and idx are ushort.
    /// </summary>
    public class MatrixGainInfo
    {
        public ushort idx;
        public ushort mute;
        public short gain;
    }

    /// <summary>
    /// One tx channel with its list of rx gains. mask is a ushort read as sent.
    /// </summary>
    public class AudioMatrixInfo
    {
        [JsonProperty(PropertyName="tx-channel")]
        public MatrixGainInfo txChannel;
        public ushort mask;

        [JsonProperty(PropertyName="rx-channels")]
        public List<MatrixGainInfo> rxChannels;
    }

    public class RetStructAudioMatrix : RetStruct
    {
        public List<AudioMatrixInfo> matrix;

        [JsonProperty(PropertyName="tx-channels")]
        public List<MatrixChannelInfo> txChannels;

        [JsonProperty(PropertyName="rx-channels")]
        public List<MatrixChannelInfo> rxChannels;
    }

    /// <summary>
    /// Three ushort keys: is-use, tx-idx and rx-idx. SetVideoMatrixInfo inherits all three.
    /// </summary>
    public class SetMatrixInfo
    {
        [JsonProperty(PropertyName="is-use")]
        public ushort isUse;

        [JsonProperty(PropertyName="tx-idx")]
        public ushort txIdx;

        [JsonProperty(PropertyName="rx-idx")]
        public ushort rxIdx;
    }

    public class BodyStructSetMatrix
    {
        public List<SetMatrixInfo> matrix;
    }

    /// <summary>
    /// Meter levels are lists of signed shorts, so negative readings bind.
    /// </summary>
    public class RetStructAudioMeter : RetStruct
    {
        public List<short> rx;
        public List<short> tx;
    }

    /// <summary>
    /// Adds nothing, so it reads the same JSON as RetStructAudioDesc under a separate type.
    /// </summary>
    public class RetStruct_dante_out_audio_desc : RetStructAudioDesc
    {
    }

    /// <summary>
    /// Adds nothing beyond RetStructAudioMatrix.
    /// </summary>
    public class RetStruct_dante_out_audio_matrix : RetStructAudioMatrix
    {
    }

    /// <summary>
    /// Adds nothing beyond RetStructAudioMeter.
    /// </summary>
    public class RetStruct_dante_out_audio_meter : RetStructAudioMeter
    {
    }

    public class RetStruct_dante_out_audio_meter_limit : RetStructAudioMeterLimit
    {
    }

    /// <summary>
    /// Uses the same three keys as SetMatrixInfo but is a separate class with underscored field
    /// names, so the two cannot be swapped.
    /// </summary>
    public class BodyStructDanteOutSetAudioMatrixMatrixInfo
    {
        [JsonProperty(PropertyName="tx-idx")]
        public ushort tx_idx;

        [JsonProperty(PropertyName="rx-idx")]
        public ushort rx_idx;

        [JsonProperty(PropertyName="is-use")]
        public ushort is_use;
    }

    public class BodyStructDanteOutSetAudioMatrix
    {
        public List<BodyStructDanteOutSetAudioMatrixMatrixInfo> matrix;
    }

    /// <summary>
    /// A single ushort under tx-idx.
    /// </summary>
    public class BodyStructDanteOutAudioMeterLimit
    {
        [JsonProperty(PropertyName="tx-idx")]
        public ushort tx_idx;
    }

    /// <summary>
    /// Adds no members of its own to its base.
    /// </summary>
    public class BodyStructDanteOutVolumeMeterInfo : AudioMeterInfo
    {
    }

    public class BodyStructDanteOutVolumeTx
    {
        [JsonProperty(PropertyName="tx-channels")]
        public List<BodyStructDanteOutVolumeMeterInfo> tx_channels;
    }

    /// <summary>
    /// tx-idx selects the channel, and rx-channels lists the entries that go with it.
    /// </summary>
    public class BodyStructDanteOutVolumeMix
    {
        [JsonProperty(PropertyName="tx-idx")]
        public ushort tx_idx;

        [JsonProperty(PropertyName="rx-channels")]
        public List<BodyStructDanteOutVolumeMeterInfo> rx_channels;
    }

    public class BodyStructDeviceName
    {
        public string name;
    }

    public class BodyStructUSBMode : USBMode
    {
    }

    /// <summary>
    /// Counterpart of VideoConfig with the flip flags as bool, so they serialize as JSON true or
    /// false.
    /// </summary>
    public class VideoConfigBody
    {
        public bool h_flip;

        public bool v_flip;

        public string ar_convert_mode;
    }

    /// <summary>
    /// Places the config under a data key, matching the data member of RetStructVideoConfigGet.
    /// </summary>
    public class BodyStructVideoConfig
    {
        public VideoConfigBody data;
    }

    public class NDIConfigBody
    {
        public bool enable;

        public string discovery_server;

        public string groups;
    }

    /// <summary>
    /// Places NDIConfigBody under data in the same way.
    /// </summary>
    public class BodyStructNDIConfig
    {
        public NDIConfigBody data;
    }

    /// <summary>
    /// type plus page and page_size. With no attributes, the keys keep their underscores.
    /// </summary>
    public class BodyStructSourceList
    {
        public string type;
        public ushort page;
        public ushort page_size;
    }

    public class BodyStructUSBNetworkConfig
    {
        public string iface;
        public string ipaddr;
    }

    /// <summary>
    /// Inherits iface and ipaddr and adds use-dhcp as a bool, along with the netmask, gateway and
    /// DNS text fields.
    /// </summary>
    public class BodyStructEthernetNetworkConfig : BodyStructUSBNetworkConfig
    {
        [JsonProperty(PropertyName="use-dhcp")]
        public bool use_dhcp;
        public string netmask;
        public string gateway;
        public string dns1;
        public string dns2;
    }

    public class RetStructVideoDesc : RetStruct
    {
        [JsonProperty(PropertyName="max-tx-channels")]
        public ushort maxTxChannels;
        public List<VideoChannelInfo> tx;

        [JsonProperty(PropertyName="max-rx-channels")]
        public ushort maxRxChannels;
        public List<VideoChannelInfo> rx;
    }

    /// <summary>
    /// Serializes five keys: the inherited is-use, tx-idx and rx-idx, plus tx-type and rx-type. The
    /// same class appears in both BodyStructSetVideoMatrix and RetStructVideoMatrix.
    /// </summary>
    public class SetVideoMatrixInfo : SetMatrixInfo
    {
        [JsonProperty(PropertyName="tx-type")]
        public ushort txType;

        [JsonProperty(PropertyName="rx-type")]
        public ushort rxType;
    }

    public class BodyStructSetVideoMatrix
    {
        public List<SetVideoMatrixInfo> matrix;
    }

    public class RetStructVideoMatrix : RetStruct
    {
        public List<SetVideoMatrixInfo> matrix;

        [JsonProperty(PropertyName="tx-channels")]
        public List<VideoChannelItem> txChannels;

        [JsonProperty(PropertyName="rx-channels")]
        public List<VideoChannelItem> rxChannels;
    }

    /// <summary>
    /// Sizes, rates and times are strings, so values of any magnitude bind as text. disk-status,
    /// disk-type, usage and file-count are ushort, so a file-count above 65535 does not fit.
    /// </summary>
    public class DiskInfo
    {
        [JsonProperty(PropertyName="disk-status")]
        public ushort diskStatus;

        [JsonProperty(PropertyName="disk-type")]
        public ushort diskType;

        [JsonProperty(PropertyName="total-size")]
        public string totalSize;

        [JsonProperty(PropertyName="used-size")]
        public string usedSize;

        [JsonProperty(PropertyName="free-size")]
        public string freeSize;

        [JsonProperty(PropertyName="resv-size")]
        public string resvSize;

        [JsonProperty(PropertyName="block-size")]
        public string blockSize;
        public ushort usage;

        [JsonProperty(PropertyName="sys-path")]
        public string sysPath;

        [JsonProperty(PropertyName="mount-path")]
        public string mountPath;

        [JsonProperty(PropertyName="fs-type")]
        public string fsType;

        [JsonProperty(PropertyName="fs-label")]
        public string fsLabel;

        [JsonProperty(PropertyName="write-bps")]
        public string writeBps;

        [JsonProperty(PropertyName="read-bps")]
        public string readBps;

        [JsonProperty(PropertyName="free-sec")]
        public string freeSec;

        [JsonProperty(PropertyName="file-count")]
        public ushort fileCount;

        [JsonProperty(PropertyName="begin-time")]
        public string beginTime;

        [JsonProperty(PropertyName="end-time")]
        public string endTime;

        [JsonProperty(PropertyName="total-cache-time")]
        public string totalCacheTime;
    }

    /// <summary>
    /// state, disk-type and percent are ushort. Nothing here bounds percent to 100.
    /// </summary>
    public class DiskFormatStatus
    {
        public ushort state;

        [JsonProperty(PropertyName="disk-type")]
        public ushort diskType;
        public ushort percent;
    }

    /// <summary>
    /// Adds write and read rates as strings to the format fields.
    /// </summary>
    public class DiskTestStatus : DiskFormatStatus
    {
        [JsonProperty(PropertyName="write-bps")]
        public string writeBps;

        [JsonProperty(PropertyName="read-bps")]
        public string readBps;
    }

    /// <summary>
    /// Groups the disk info list with one format status and one test status.
    /// </summary>
    public class RetStructDiskStatus : RetStruct
    {
        public List<DiskInfo> info;
        public DiskFormatStatus format;
        public DiskTestStatus test;
    }

    public class BodyStructGetExportFiles
    {
        public ushort start;
        public ushort count;
    }

    /// <summary>
    /// Adds disk-type to the inherited start and count.
    /// </summary>
    public class BodyStructGetMediaFiles : BodyStructGetExportFiles
    {
        [JsonProperty(PropertyName="disk-type")]
        public ushort diskType;
    }

    /// <summary>
    /// Timestamps, byte size and duration are text. The send and export status values are ushort.
    /// </summary>
    public class MediaFileInfo
    {
        public string name;
        public ushort status;

        [JsonProperty(PropertyName="create-time")]
        public string createTime;

        [JsonProperty(PropertyName="size-bytes")]
        public string sizeBytes;
        public string duration;
        public ushort width;
        public ushort height;
        public string interval;
        public string codec;

        [JsonProperty(PropertyName="send-status")]
        public ushort sendStatus;

        [JsonProperty(PropertyName="send-add-time")]
        public string sendAddTime;

        [JsonProperty(PropertyName="send-last-time")]
        public string sendLastTime;

        [JsonProperty(PropertyName="expt-status")]
        public ushort exptStatus;

        [JsonProperty(PropertyName="expt-add-time")]
        public string exptAddTime;

        [JsonProperty(PropertyName="expt-last-time")]
        public string exptLastTime;
    }

    /// <summary>
    /// total-count, start and count are ushorts reported alongside the media-files list. Nothing
    /// checks them against the list's length.
    /// </summary>
    public class RetStructGetMediaFiles : RetStruct
    {
        [JsonProperty(PropertyName="media-files")]
        public List<MediaFileInfo> mediaFiles;
        public string path;

        [JsonProperty(PropertyName="download-path")]
        public string downloadPath;

        [JsonProperty(PropertyName="total-count")]
        public ushort totalCount;
        public ushort start;
        public ushort count;
    }

    public class BodyStructChannelEnable
    {
        [JsonProperty(PropertyName="is-use")]
        public ushort isUse;
    }

    /// <summary>
    /// run-ms, up-time-ms and size-bytes are strings, and state and disk-type are ushort.
    /// </summary>
    public class RecordStatus
    {
        public ushort state;

        [JsonProperty(PropertyName="disk-type")]
        public ushort diskType;

        [JsonProperty(PropertyName="run-ms")]
        public string runMs;

        [JsonProperty(PropertyName="up-time-ms")]
        public string upTimeMs;

        [JsonProperty(PropertyName="size-bytes")]
        public string sizeBytes;
    }

    public class RetStructChannelStatus : RetStruct
    {
        public List<RecordStatus> record;
    }

    public class RetStructExportStatus : RetStruct
    {
        public ushort state;

        [JsonProperty(PropertyName="total-count-on-going")]
        public ushort totalCountOnGoing;

        [JsonProperty(PropertyName="total-count-done")]
        public ushort totalCountDone;
    }

    /// <summary>
    /// Adds a media-files list and start and count to the inherited export state and totals.
    /// </summary>
    public class RetStructGetExportFiles : RetStructExportStatus
    {
        [JsonProperty(PropertyName="media-files")]
        public List<MediaFileInfo> mediaFiles;
        public ushort start;
        public ushort count;
    }

    public class BodyStructAddExportFiles
    {
        [JsonProperty(PropertyName="media-files")]
        public List<string> mediaFiles;
    }

    /// <summary>
    /// Same media-files list of names as BodyStructAddExportFiles, under a separate type.
    /// </summary>
    public class BodyStructDelExportFiles : BodyStructAddExportFiles
    {
    }

    /// <summary>
    /// Both flags are strings, while BodyStructAnnotationEnableDraw sends its enable as a bool.
    /// </summary>
    public class AnnotationConfig
    {
        [JsonProperty(PropertyName="enable-draw")]
        public string enableDraw;

        [JsonProperty(PropertyName="enable-zoom")]
        public string enableZoom;
    }

    public class AnnotationInfo
    {
        public ushort state;
        public AnnotationConfig config;
    }

    /// <summary>
    /// is-annotator is text, and annotation holds the nested state and config.
    /// </summary>
    public class BoundDeviceInfo
    {
        [JsonProperty(PropertyName="serial-number")]
        public string serialNumber;

        [JsonProperty(PropertyName="device-name")]
        public string deviceName;

        [JsonProperty(PropertyName="is-annotator")]
        public string isAnnotator;
        public ushort state;
        public AnnotationInfo annotation;
    }

    public class BoundStreamInfo
    {
        public ushort idx;
        public string name;
        public string alias;
        public string selected;

        [JsonProperty(PropertyName="is-annotator")]
        public string isAnnotator;
    }

    public class BoundDevice
    {
        public List<BoundDeviceInfo> info;
        public BoundStreamInfo stream;
    }

    /// <summary>
    /// max-devices-bind-to-stream is a ushort. Nothing here checks it against the size of the
    /// device list.
    /// </summary>
    public class RetStructBoundDevices : RetStruct
    {
        [JsonProperty(PropertyName="max-devices-bind-to-stream")]
        public ushort maxDevicesBindToStream;
        public List<BoundDevice> device;
    }

    public class BodyStructAnnotationStart
    {
        [JsonProperty(PropertyName="stream-idx")]
        public ushort streamIdx;
    }

    public class BodyStructAnnotationStop : BodyStructAnnotationStart
    {
    }

    /// <summary>
    /// Adds a bool selected to the inherited stream-idx.
    /// </summary>
    public class BodyStructSelectDevice : BodyStructAnnotationStart
    {
        public bool selected;
    }

    public class BodyStructAnnotationEnableDraw
    {
        [JsonProperty(PropertyName="serial-number")]
        public string serialNumber;
        public bool enable;
    }

    /// <summary>
    /// Adds nothing, so it sends the same serial-number and enable keys as
    /// BodyStructAnnotationEnableDraw.
    /// </summary>
    public class BodyStructAnnotationEnableZoom : BodyStructAnnotationEnableDraw
    {
    }


}
