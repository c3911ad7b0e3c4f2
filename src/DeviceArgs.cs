/*
 * Converts parsed device responses (the RetStruct* types and a list of NdiSources) into EventArgs
 * objects that lay each item's data out as parallel flat arrays of ushort and string. In those
 * arrays, slot i of every array belongs to the same item. Each class has an empty constructor and
 * one that takes a response. That constructor counts the items, clamps the count to a static
 * maximum where the class has one, allocates every array at that length and copies item i into
 * slot i. Text flags equal to "True" or "true" become 1, and any other value becomes 0. Readers
 * take the count field or a Get*Count method before indexing. Dispose methods and finalizers only
 * set array references to null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace IPToUSB
{
    /// <summary>
    /// Carries the reboot response's delay and estimateSec strings unchanged, so any numeric use
    /// needs parsing by the reader.
    /// </summary>
    public class RebootArg : EventArgs
    {
        public string delay; //Milliseconds, "5000".
        public string estimateSec;
        public RebootArg() { }
        public RebootArg(RetStructReboot stru)
        {
            delay = stru.delay;
            estimateSec = stru.estimateSec;
        }
    }

    /// <summary>
    /// Holds only the receiver channel count, copied straight from the descriptor response with no
    /// range check.
    /// </summary>
    public class HdmiRxDescArg : EventArgs
    {
        public ushort channelNum; //One channel contains one video and one audio, 0-N.
        public HdmiRxDescArg() { }
        public HdmiRxDescArg(RetStructHdmiRxDesc stru)
        {
            channelNum = stru.channelNum;
        }
    }

    /// <summary>
    /// One slot per HDMI receiver, up to MAX_HDMI_RX_COUNT, with one array per property. The HDMI
    /// timing, video and audio arrays are filled only for receivers that report that kind of
    /// information.
    /// </summary>
    public class HdmiRxInfoArg : EventArgs
    {
        /// <summary>
        /// A mutable public static rather than a const, so a value assigned at run time applies to
        /// every later construction of this class.
        /// </summary>
        public static ushort MAX_HDMI_RX_COUNT = 4;

        public HdmiRxInfoArg() { }
        /// <summary>
        /// The finalizer runs Dispose, which only drops array references; nothing else is released.
        /// </summary>
        ~HdmiRxInfoArg()
        {
            Dispose();
        }
        /// <summary>
        /// Nulls every array but leaves count unchanged, so any indexing after this call throws
        /// NullReferenceException even though count is still nonzero.
        /// </summary>
        public virtual void Dispose()
        {
            index = null;
            name = null;
            locked = null;
            haveVideoInfo = null;
            haveAudioInfo = null;
            haveHDMIInfo = null;
            mode = null; vic = null; hdcp = null; itContent = null; struct3D = null;
            pixelRate = null;
            timingHTotal = null; timingHActive = null; timingHFrontPorch = null;
            timingHSyncWidth = null; timingHBackPorch = null;
            timingF0vTotalHeight = null; timingF0vActive = null; timingF0vFrontPorch = null;
            timingF0vSyncWidth = null; timingF0vBackPorch = null;
            videoCodec = null; width = null; height = null; scan = null; fieldRate = null; colorDepth = null;
            aspectRatio = null; sampling = null; colorspace = null; quantRange = null; frameStruct = null;
            audioCodec = null; numChannels = null; sampleRate = null; bitCount = null;
        }
        /// <summary>
        /// Fills all arrays in one pass over the response's hdmiRx list. HDMI, video and audio
        /// fields are copied only when that receiver's signalInfoTypes names the matching group.
        /// </summary>
        public HdmiRxInfoArg(RetStructHdmiRxInfo stru)
        {
            //Infomation for sending to Crestron
            count = (ushort)stru.hdmiRx.Count();
            // The clamp drops surplus receivers: with 6 entries in hdmiRx, count becomes 4 and
            // only the first four receivers are copied.
            if (count > MAX_HDMI_RX_COUNT)
            {
                count = MAX_HDMI_RX_COUNT;
            }
            // Every array is allocated at count, even for info groups no receiver reports, so all
            // arrays always share one length.
            index = new ushort[count];
            name = new string[count];
            locked = new ushort[count];
            haveVideoInfo = new ushort[count];
            haveAudioInfo = new ushort[count];
            haveHDMIInfo = new ushort[count];
            mode = new string[count]; vic = new string[count]; hdcp = new ushort[count];
            itContent = new ushort[count]; struct3D = new ushort[count];
            pixelRate = new string[count];
            timingHTotal = new ushort[count]; timingHActive = new ushort[count]; timingHFrontPorch = new ushort[count];
            timingHSyncWidth = new ushort[count]; timingHBackPorch = new ushort[count];
            timingF0vTotalHeight = new ushort[count]; timingF0vActive = new ushort[count]; timingF0vFrontPorch = new ushort[count];
            timingF0vSyncWidth = new ushort[count]; timingF0vBackPorch = new ushort[count];
            videoCodec = new string[count]; width = new ushort[count]; height = new ushort[count]; scan = new string[count];
            fieldRate = new string[count]; colorDepth = new ushort[count]; aspectRatio = new string[count]; sampling = new string[count];
            colorspace = new string[count]; quantRange = new string[count]; frameStruct = new string[count];
            audioCodec = new string[count]; numChannels = new ushort[count]; sampleRate = new string[count]; bitCount = new ushort[count];

            //Constructs the items
            for (int i = 0; i < count; i++)
            {
                index[i] = stru.hdmiRx[i].index;
                name[i] = stru.hdmiRx[i].name;
                // The comparison is exact, so "TRUE", "1", an empty string or null all give 0.
                if ((stru.hdmiRx[i].inputSignal.locked == "True") || (stru.hdmiRx[i].inputSignal.locked == "true"))
                {
                    locked[i] = 1;
                }
                else
                {
                    locked[i] = 0;
                }

                // The three flags are reset for each receiver, so a null signalInfoTypes leaves
                // all of them at 0 and skips the detail copies below.
                haveVideoInfo[i] = 0;
                haveAudioInfo[i] = 0;
                haveHDMIInfo[i] = 0;
                if (stru.hdmiRx[i].inputSignal.signalInfoTypes != null)
                {
                    // Entries other than the three known names are ignored. A repeated name just
                    // sets the same flag to 1 again.
                    for (int j = 0; j < stru.hdmiRx[i].inputSignal.signalInfoTypes.Count(); j++)
                    {
                        if (stru.hdmiRx[i].inputSignal.signalInfoTypes[j] == "video-info")
                        {
                            haveVideoInfo[i] = 1;
                        }
                        else if (stru.hdmiRx[i].inputSignal.signalInfoTypes[j] == "audio-info")
                        {
                            haveAudioInfo[i] = 1;
                        }
                        else if (stru.hdmiRx[i].inputSignal.signalInfoTypes[j] == "hdmi-info")
                        {
                            haveHDMIInfo[i] = 1;
                        }
                    }
                }
                // hdmiInfo is only read when "hdmi-info" was listed. Otherwise this receiver's
                // ushort slots stay 0 and its string slots stay null, which readers must tell
                // apart using haveHDMIInfo.
                if (haveHDMIInfo[i] != 0)
                {
                    mode[i] = stru.hdmiRx[i].inputSignal.hdmiInfo.mode;
                    vic[i] = stru.hdmiRx[i].inputSignal.hdmiInfo.vic;
                    if ((stru.hdmiRx[i].inputSignal.hdmiInfo.hdcp == "True") || (stru.hdmiRx[i].inputSignal.hdmiInfo.hdcp == "true"))
                    {
                        hdcp[i] = 1;
                    }
                    else
                    {
                        hdcp[i] = 0;
                    }
                    if ((stru.hdmiRx[i].inputSignal.hdmiInfo.itContent == "True") || (stru.hdmiRx[i].inputSignal.hdmiInfo.itContent == "true"))
                    {
                        itContent[i] = 1;
                    }
                    else
                    {
                        itContent[i] = 0;
                    }
                    if ((stru.hdmiRx[i].inputSignal.hdmiInfo.struct3D == "True") || (stru.hdmiRx[i].inputSignal.hdmiInfo.struct3D == "true"))
                    {
                        struct3D[i] = 1;
                    }
                    else
                    {
                        struct3D[i] = 0;
                    }
                    pixelRate[i] = stru.hdmiRx[i].inputSignal.hdmiInfo.pixelRate;
                    timingHTotal[i] = stru.hdmiRx[i].inputSignal.hdmiInfo.timingHTotal;
                    timingHActive[i] = stru.hdmiRx[i].inputSignal.hdmiInfo.timingHActive;
                    timingHFrontPorch[i] = stru.hdmiRx[i].inputSignal.hdmiInfo.timingHFrontPorch;
                    timingHSyncWidth[i] = stru.hdmiRx[i].inputSignal.hdmiInfo.timingHSyncWidth;
                    timingHBackPorch[i] = stru.hdmiRx[i].inputSignal.hdmiInfo.timingHBackPorch;
                    timingF0vTotalHeight[i] = stru.hdmiRx[i].inputSignal.hdmiInfo.timingF0vTotalHeight;
                    timingF0vActive[i] = stru.hdmiRx[i].inputSignal.hdmiInfo.timingF0vActive;
                    timingF0vFrontPorch[i] = stru.hdmiRx[i].inputSignal.hdmiInfo.timingF0vFrontPorch;
                    timingF0vSyncWidth[i] = stru.hdmiRx[i].inputSignal.hdmiInfo.timingF0vSyncWidth;
                    timingF0vBackPorch[i] = stru.hdmiRx[i].inputSignal.hdmiInfo.timingF0vBackPorch;
                }
                // videoInfo is only read when "video-info" was listed. Without it, width, height
                // and colorDepth stay 0 and the string fields stay null.
                if (haveVideoInfo[i] != 0)
                {
                    videoCodec[i] = stru.hdmiRx[i].inputSignal.videoInfo.codec;
                    width[i] = stru.hdmiRx[i].inputSignal.videoInfo.width;
                    height[i] = stru.hdmiRx[i].inputSignal.videoInfo.height;
                    scan[i] = stru.hdmiRx[i].inputSignal.videoInfo.scan;
                    fieldRate[i] = stru.hdmiRx[i].inputSignal.videoInfo.fieldRate;
                    colorDepth[i] = stru.hdmiRx[i].inputSignal.videoInfo.colorDepth;
                    aspectRatio[i] = stru.hdmiRx[i].inputSignal.videoInfo.aspectRatio;
                    sampling[i] = stru.hdmiRx[i].inputSignal.videoInfo.sampling;
                    colorspace[i] = stru.hdmiRx[i].inputSignal.videoInfo.colorspace;
                    quantRange[i] = stru.hdmiRx[i].inputSignal.videoInfo.quantRange;
                    frameStruct[i] = stru.hdmiRx[i].inputSignal.videoInfo.frameStruct;
                }
                // audioInfo is only read when "audio-info" was listed. Without it, numChannels and
                // bitCount stay 0 and audioCodec and sampleRate stay null.
                if (haveAudioInfo[i] != 0)
                {
                    audioCodec[i] = stru.hdmiRx[i].inputSignal.audioInfo.codec;
                    numChannels[i] = stru.hdmiRx[i].inputSignal.audioInfo.numChannels;
                    sampleRate[i] = stru.hdmiRx[i].inputSignal.audioInfo.sampleRate;
                    bitCount[i] = stru.hdmiRx[i].inputSignal.audioInfo.bitCount;
                }
            }
        }
        /// <summary>
        /// Equals the length of every array below after construction, and it is the bound for loops
        /// over them.
        /// </summary>
        public ushort count; //The actual number of "*Rx" items, 0-4.
        public ushort[] index; //The actual number represents a index, 0-3.
        public string[] name; //Readable name, "HDMI 1 Rx".
        public ushort[] locked; //1 is locked, 0 is unlocked.
        public ushort[] haveVideoInfo; //1 means has Video Infomation.
        public ushort[] haveAudioInfo; //1 means has Audio Infomation.
        public ushort[] haveHDMIInfo; //1 means has HDMI Infomation.
        public string[] mode; //Indicate the mode of the signal: "DVI"/"HDMI 1.4"/"HDMI 2.0";
        public string[] vic; //V.I.C(CEA 861) of the signal: "16" means 1920x1080p60Hz;
        public ushort[] hdcp; //0 means the signal not using hdcp, 1 means the signal using hdcp;
        public ushort[] itContent; //0 means the signal not using it content, 1 means the signal using it content;
        public ushort[] struct3D; //0 means the signal not having 3D structure, 1 means the signal having 3D structure;
        public string[] pixelRate; //Pixel clock frequency.
        public ushort[] timingHTotal; //Horizontal pixel count, include invisible.
        public ushort[] timingHActive; //Horizontal visible pixel count.
        public ushort[] timingHFrontPorch; //Horizontal front porch pixel count.
        public ushort[] timingHSyncWidth; //Horizontal sync pixel count.
        public ushort[] timingHBackPorch; //Horizontal back porch pixel count.
        public ushort[] timingF0vTotalHeight; //Vertical height, include invisible.
        public ushort[] timingF0vActive; //Vertical visible height.
        public ushort[] timingF0vFrontPorch; //Vertical front porch height.
        public ushort[] timingF0vSyncWidth; //Vertical sync height.
        public ushort[] timingF0vBackPorch; //Vertical back porch height.
        public string[] videoCodec; //RGB means RGB, YUV422 means YUV 4:2:2;
        public ushort[] width; //Screen width.
        public ushort[] height; //Screen height.
        public string[] scan; //P means progressive, I means interlaced;
        public string[] fieldRate; //Screen refresh rate.
        public ushort[] colorDepth; //8 means 8 bit color depth, also means 24 bit true color;
        public string[] aspectRatio; //16:9 means widescreen, 4:3 means common screen;
        public string[] sampling; //4:4:4 :unknown, 4:2:2 :YUV 4:2:2, 4:2:0 :YUV 4:2:0;
        public string[] colorspace; //SRGB :SRGB, ADOBE_RGB :ADOBE_RGB, REC709 :REC709, YUV :YUV;
        public string[] quantRange; //LIMITED :Limited quant, FULL :full quant;
        public string[] frameStruct; //Frame Structure, 2D and 3D
        public string[] audioCodec; //"PCM"只有这一种
        public ushort[] numChannels; //Audio channel count.
        public string[] sampleRate; //Audio sample rate.
        public ushort[] bitCount; //Audio bit count.
    }

    /// <summary>
    /// Holds only the transmitter channel count, copied straight from the descriptor response with
    /// no range check.
    /// </summary>
    public class HdmiTxDescArg : EventArgs
    {
        public ushort channelNum; //One channel contains one video and one audio, 0-N.
        public HdmiTxDescArg() { }
        public HdmiTxDescArg(RetStructHdmiTxDesc stru)
        {
            channelNum = stru.channelNum;
        }
    }

    /// <summary>
    /// Describes one transmitter's supported display modes as parallel arrays of length modeCount,
    /// where slot j across the arrays is one mode.
    /// </summary>
    public class HdmiTxInfoItem
    {
        public ushort index; //The actual number represents a index, 0-3.
        public string name; //Readable name, "HDMI 1 Tx".
        public ushort modeCount; //The actual number of "modes", 0-150.
        public ushort[] width;
        public ushort[] height;
        public ushort[] interlaced;
        public string[] fieldRate;
        public string[] aspectRatio;
        public ushort[] prefMode; //1 means that this mode is perferred.
        public ushort[] currMode; //1 means that this mode is current used.
        public HdmiTxInfoItem() { }
        /// <summary>
        /// The finalizer only nulls the mode arrays. index, name and modeCount keep their values.
        /// </summary>
        ~HdmiTxInfoItem()
        {
            width = null;
            height = null;
            interlaced = null;
            fieldRate = null;
            aspectRatio = null;
            prefMode = null;
            currMode = null;
        }
    }
    /// <summary>
    /// Unlike the receiver class, groups data per transmitter in HdmiTxInfoItem objects.
    /// Transmitters are capped at MAX_HDMI_TX_COUNT and modes per transmitter at
    /// MAX_HDMI_TX_MODE_COUNT.
    /// </summary>
    public class HdmiTxInfoArg : EventArgs
    {
        public static ushort MAX_HDMI_TX_COUNT = 4;
        public static ushort MAX_HDMI_TX_MODE_COUNT = 150;
        /// <summary>
        /// Private and exposed through GetItemCount. After the data constructor it equals
        /// items.Length. With the empty constructor it stays 0 and items stays null.
        /// </summary>
        private ushort itemCount; //The actual number of "*Tx" items, 0-4.
        public HdmiTxInfoItem[] items;

        public HdmiTxInfoArg() { }
        ~HdmiTxInfoArg()
        {
            Dispose();
        }
        /// <summary>
        /// Drops the item array, but GetItemCount still returns the earlier count afterwards.
        /// </summary>
        public virtual void Dispose()
        {
            items = null;
        }
        /// <summary>
        /// Counts and clamps the transmitters, creates every item first, then fills each item's
        /// mode arrays from its own modes list.
        /// </summary>
        public HdmiTxInfoArg(RetStructHdmiTxInfo ret)
        {
            itemCount = (ushort)ret.hdmiTx.Count();
            if (itemCount > MAX_HDMI_TX_COUNT)
            {
                itemCount = MAX_HDMI_TX_COUNT;
            }
            // Items are allocated in a separate first loop, so every slot holds an object before
            // the filling loop writes its fields.
            items = new HdmiTxInfoItem[itemCount];
            for (ushort i = 0; i < itemCount; i++)
            {
                items[i] = new HdmiTxInfoItem();
            }
            for (ushort i = 0; i < itemCount; i++)
            {
                items[i].index = ret.hdmiTx[i].index;
                items[i].name = ret.hdmiTx[i].name;
                // Each transmitter's modes are counted and clamped on their own, so items can hold
                // mode arrays of different lengths.
                items[i].modeCount = (ushort)ret.hdmiTx[i].modes.Count();
                // For example, a transmitter that reports 200 modes keeps only its first 150.
                if (items[i].modeCount > MAX_HDMI_TX_MODE_COUNT)
                {
                    items[i].modeCount = MAX_HDMI_TX_MODE_COUNT;
                }
                items[i].width = new ushort[items[i].modeCount];
                items[i].height = new ushort[items[i].modeCount];
                items[i].interlaced = new ushort[items[i].modeCount];
                items[i].fieldRate = new string[items[i].modeCount];
                items[i].aspectRatio = new string[items[i].modeCount];
                items[i].prefMode = new ushort[items[i].modeCount];
                items[i].currMode = new ushort[items[i].modeCount];
                for (int j = 0; j < items[i].modeCount; j++)
                {
                    items[i].width[j] = ret.hdmiTx[i].modes[j].width;
                    items[i].height[j] = ret.hdmiTx[i].modes[j].height;
                    // As with the other flags, only "True" or "true" maps to 1, and any other text
                    // maps to 0.
                    if ((ret.hdmiTx[i].modes[j].interlaced == "True") || (ret.hdmiTx[i].modes[j].interlaced == "true"))
                    {
                        items[i].interlaced[j] = 1;
                    }
                    else
                    {
                        items[i].interlaced[j] = 0;
                    }
                    items[i].fieldRate[j] = ret.hdmiTx[i].modes[j].fieldRate;
                    items[i].aspectRatio[j] = ret.hdmiTx[i].modes[j].aspectRatio;
                    // prefMode and currMode are converted per mode on their own, so nothing here
                    // stops several modes, or none, from being marked 1.
                    if ((ret.hdmiTx[i].modes[j].prefMode == "True") || (ret.hdmiTx[i].modes[j].prefMode == "true"))
                    {
                        items[i].prefMode[j] = 1;
                    }
                    else
                    {
                        items[i].prefMode[j] = 0;
                    }
                    if ((ret.hdmiTx[i].modes[j].currMode == "True") || (ret.hdmiTx[i].modes[j].currMode == "true"))
                    {
                        items[i].currMode[j] = 1;
                    }
                    else
                    {
                        items[i].currMode[j] = 0;
                    }
                }
            }
        }
        public ushort GetItemCount()
        {
            return itemCount;
        }
    }

    /// <summary>
    /// Carries the device's option lists (stream types, receivers, transmitters and NDI transport
    /// modes) as name/value parallel arrays, plus the buffer duration range. Unlike the other
    /// classes, no cap is applied, so each array takes its source list's full length.
    /// </summary>
    public class DescArg : EventArgs //Description including streams and rx tx
    {
        /// <summary>
        /// One field serves as the loop counter for all four loops in the constructor. After
        /// construction it holds the last loop's final value.
        /// </summary>
        ushort i;
        public ushort streamTypeCount; //The actual number of streamType, that is less than 10.
        public string[] streamTypeName; //Readable name of stream.
        public ushort[] streamTypeValue; //Value of stream.
        public ushort rxCount; //The actual number of rx, that is less than 10.
        public string[] rxName; //Readable name of rx.
        public ushort[] rxValue; //Value of rx.
        public ushort txCount; //The actual number of tx, that is less than 10.
        public string[] txName; //Readable name of tx.
        public ushort[] txValue; //Value of tx.
        public ushort durationMin; //In miliseconds
        public ushort durationMax; //In miliseconds
        public ushort durationDef; //In miliseconds
        public ushort transModeCount; //The actual number of transMode, that is less than 10.
        public string[] transModeName; //Readable name of transMode.
        public ushort[] transModeValue; //Value of transMode.
        public DescArg() { }
        ~DescArg()
        {
            Dispose();
        }
        public virtual void Dispose()
        {
            streamTypeName = null;
            streamTypeValue = null;
            rxName = null;
            rxValue = null;
            txName = null;
            txValue = null;
            transModeName = null;
            transModeValue = null;
        }
        public DescArg(RetStructDesc stru)
        {
            // The "less than 10" bound in the field comments is not checked here. The counts come
            // straight from the lists.
            streamTypeCount = (ushort)stru.type.Count();
            streamTypeName = new string[streamTypeCount];
            streamTypeValue = new ushort[streamTypeCount];
            for (i = 0; i < streamTypeCount; i++)
            {
                streamTypeName[i] = stru.type[i].name;
                streamTypeValue[i] = stru.type[i].value;
            }

            rxCount = (ushort)stru.rx.Count();
            rxName = new string[rxCount];
            rxValue = new ushort[rxCount];
            for (i = 0; i < rxCount; i++)
            {
                rxName[i] = stru.rx[i].name;
                rxValue[i] = stru.rx[i].value;
            }

            txCount = (ushort)stru.tx.Count();
            txName = new string[txCount];
            txValue = new ushort[txCount];
            for (i = 0; i < txCount; i++)
            {
                txName[i] = stru.tx[i].name;
                txValue[i] = stru.tx[i].value;
            }

            // The three durations are copied as given, and nothing checks that min, def and max
            // are in order.
            durationMin = stru.bufferDuration.min;
            durationMax = stru.bufferDuration.max;
            durationDef = stru.bufferDuration.def;

            // Transport modes are read from the nested ndi object rather than the top level of the
            // description.
            transModeCount = (ushort)stru.ndi.transportMode.Count();
            transModeName = new string[transModeCount];
            transModeValue = new ushort[transModeCount];
            for (i = 0; i < transModeCount; i++)
            {
                transModeName[i] = stru.ndi.transportMode[i].name;
                transModeValue[i] = stru.ndi.transportMode[i].value;
            }
        }
    }

    /// <summary>
    /// Holds discovered NDI sources as private name and address arrays behind accessors, capped at
    /// MAX_SOURCE_COUNT entries.
    /// </summary>
    public class NdiSourcesArg : EventArgs
    {
        public static ushort MAX_SOURCE_COUNT = 150;
        private ushort sourceCount;
        private string[] ndiNames;
        private string[] ipAddrs;
        public NdiSourcesArg() { }
        ~NdiSourcesArg()
        {
            Dispose();
        }
        public virtual void Dispose()
        {
            ndiNames = null;
            ipAddrs = null;
        }
        /// <summary>
        /// Takes the source list directly. For example, with 200 sources only the first 150 names
        /// and addresses are kept.
        /// </summary>
        public NdiSourcesArg(List<NdiSources> sources)
        {
            sourceCount = (ushort)sources.Count;
            if (sourceCount > MAX_SOURCE_COUNT)
            {
                sourceCount = MAX_SOURCE_COUNT;
            }
            ndiNames = new string[sourceCount];
            ipAddrs = new string[sourceCount];
            for (ushort i = 0; i < sourceCount; i++)
            {
                ndiNames[i] = sources[i].ndiName;
                ipAddrs[i] = sources[i].ipAddr;
            }
        }
        public ushort GetSourceCount()
        {
            return sourceCount;
        }
        /// <summary>
        /// The index is not range-checked. Valid values run from 0 to GetSourceCount() minus one,
        /// and anything else throws IndexOutOfRangeException.
        /// </summary>
        public string GetNdiName(int index)
        {
            return ndiNames[index];
        }
        /// <summary>
        /// Uses the same indexing as GetNdiName, so equal indexes give the name and address of one
        /// source.
        /// </summary>
        public string GetNdiIpAddr(int index)
        {
            return ipAddrs[index];
        }
    }

    /// <summary>
    /// Copies the NDI configuration fields as received. groups stays a single string and is not
    /// split here.
    /// </summary>
    public class NdiConfigArg : EventArgs
    {
        public string groups; //有可能多个“，”分隔
        public ushort enableDiscovery; //0 or 1
        public string discoveryServer;
        public NdiConfigArg() { }
        public NdiConfigArg(RetStructNdiConfig stru)
        {
            groups = stru.groups;
            enableDiscovery = stru.enableDiscovery;
            discoveryServer = stru.discoveryServer;
        }
    }

    /// <summary>
    /// Flattens per-sink configuration, including the fields nested under each sink's ndiHx object,
    /// into top-level parallel arrays capped at MAX_SINK_COUNT.
    /// </summary>
    public class SinkInfoArg : EventArgs
    {
        /// <summary>
        /// The max count of sink items that can be hold by SinkInfoArg.
        /// </summary>
        public static ushort MAX_SINK_COUNT = 16;
        public ushort count; //The actual number of "sink" items.
        public ushort[] id;
        public ushort[] type;
        public string[] name;
        public ushort[] isUse; //1 means in use.
        public ushort[] streamIdx;
        public string[] machineName;
        public string[] groups;
        public string[] sourceName;
        public ushort[] transportMode;
        public string[] mcastAddr;
        public string[] mcastMask;
        public ushort[] mcastTtl;
        public ushort[] enableFailover;
        public string[] failoverName;
        public string[] failoverAddr;
        public ushort[] enableWebCtrl;
        public SinkInfoArg() { }
        ~SinkInfoArg()
        {
            Dispose();
        }
        public virtual void Dispose()
        {
            id = null;
            type = null;
            name = null;
            isUse = null;
            streamIdx = null;
            machineName = null; groups = null; sourceName = null; transportMode = null; mcastAddr = null;
            mcastMask = null; mcastTtl = null; enableFailover = null; failoverName = null; failoverAddr = null;
            enableWebCtrl = null;
        }
        public SinkInfoArg(RetStructSinkInfo stru)
        {
            // Sinks beyond the cap are dropped. For example, 20 sinks give a count of 16 and
            // arrays of length 16.
            count = (ushort)stru.sink.Count();
            if (count > MAX_SINK_COUNT)
            {
                count = MAX_SINK_COUNT;
            }
            id = new ushort[count];
            type = new ushort[count];
            name = new string[count];
            isUse = new ushort[count];
            streamIdx = new ushort[count];
            machineName = new string[count]; 
            groups = new string[count]; 
            sourceName = new string[count]; 
            transportMode = new ushort[count]; 
            mcastAddr = new string[count];
            mcastMask = new string[count]; 
            mcastTtl = new ushort[count]; 
            enableFailover = new ushort[count]; 
            failoverName = new string[count]; 
            failoverAddr = new string[count];
            enableWebCtrl = new ushort[count];

            for (ushort i = 0; i < count; i++)
            {
                id[i] = stru.sink[i].id;
                type[i] = stru.sink[i].type;
                name[i] = stru.sink[i].name;
                isUse[i] = stru.sink[i].isUse;
                streamIdx[i] = stru.sink[i].streamIdx;
                // ndiHx is dereferenced for every copied sink, whatever its type, so each of those
                // sink entries must carry one.
                machineName[i] = stru.sink[i].ndiHx.machineName; 
                groups[i] = stru.sink[i].ndiHx.groups; 
                sourceName[i] = stru.sink[i].ndiHx.sourceName; 
                transportMode[i] = stru.sink[i].ndiHx.transportMode; 
                mcastAddr[i] = stru.sink[i].ndiHx.mcastAddr;
                mcastMask[i] = stru.sink[i].ndiHx.mcastMask; 
                mcastTtl[i] = stru.sink[i].ndiHx.mcastTtl; 
                enableFailover[i] = stru.sink[i].ndiHx.enableFailover; 
                failoverName[i] = stru.sink[i].ndiHx.failoverName; 
                failoverAddr[i] = stru.sink[i].ndiHx.failoverAddr;
                enableWebCtrl[i] = stru.sink[i].ndiHx.enableWebCtrl;
            }
        }
    }

    /// <summary>
    /// Carries runtime status per sink, capped at MAX_SINK_COUNT. runMs and numClients stay
    /// strings, so readers must parse them for numeric use.
    /// </summary>
    public class SinkStatusArg : EventArgs
    {
        /// <summary>
        /// The max count of sink items that can be hold by SinkStatusArg.
        /// </summary>
        public static ushort MAX_SINK_COUNT = 16;
        public ushort count; //The actual number of "sink" items.
        public ushort[] id;
        public ushort[] type;
        public string[] name;
        public ushort[] streamIdx;
        public string[] state; //"started", "stopped".
        public string[] runMs;
        public string[] numClients;
        public SinkStatusArg() { }
        ~SinkStatusArg()
        {
            Dispose();
        }
        public virtual void Dispose()
        {
            id = null; type = null; name = null; streamIdx = null; state = null; runMs = null; numClients = null;
        }
        public SinkStatusArg(RetStructSinkStatus stru)
        {
            count = (ushort)stru.sink.Count();
            if (count > MAX_SINK_COUNT)
            {
                count = MAX_SINK_COUNT;
            }
            id = new ushort[count];
            type = new ushort[count];
            name = new string[count];
            streamIdx = new ushort[count];
            state = new string[count];
            runMs = new string[count];
            numClients = new string[count];

            for (ushort i = 0; i < count; i++)
            {
                id[i] = stru.sink[i].id;
                type[i] = stru.sink[i].type;
                name[i] = stru.sink[i].name;
                streamIdx[i] = stru.sink[i].streamIdx;
                state[i] = stru.sink[i].state;
                runMs[i] = stru.sink[i].runMs;
                // The client count comes from each sink's nested txStatus object, which must be
                // present for every copied sink.
                numClients[i] = stru.sink[i].txStatus.numClients;
            }
        }
    }

    /// <summary>
    /// Flattens per-source configuration into parallel arrays capped at MAX_SOURCE_COUNT. Each
    /// source's NDI name and address are lifted out of ndiHx.source.
    /// </summary>
    public class SourceInfoArg : EventArgs
    {
        /// <summary>
        /// The max count of source items that can be hold by SourceInfoArg.
        /// </summary>
        public static ushort MAX_SOURCE_COUNT = 16;
        public ushort count; //The actual number of "source" items.
        public ushort[] id;
        public ushort[] type;
        public string[] name;
        public ushort[] isUse; //1 means in use.
        public ushort[] streamIdx;
        public ushort[] bufferDuration;
        public string[] ndiName;
        public string[] ipAddr;
        public SourceInfoArg() { }
        ~SourceInfoArg()
        {
            Dispose();
        }
        public virtual void Dispose()
        {
            id = null;
            type = null;
            name = null;
            isUse = null;
            streamIdx = null;
            bufferDuration = null;
            ndiName = null; ipAddr = null;
        }
        public SourceInfoArg(RetStructSourceInfo stru)
        {
            // Sources beyond the cap are dropped. For example, 20 sources give a count of 16.
            count = (ushort)stru.source.Count();
            if (count > MAX_SOURCE_COUNT)
            {
                count = MAX_SOURCE_COUNT;
            }
            id = new ushort[count];
            type = new ushort[count];
            name = new string[count];
            isUse = new ushort[count];
            streamIdx = new ushort[count];
            bufferDuration = new ushort[count];
            ndiName = new string[count]; ipAddr = new string[count];
            for (ushort i = 0; i < count; i++)
            {
                id[i] = stru.source[i].id;
                type[i] = stru.source[i].type;
                name[i] = stru.source[i].name;
                isUse[i] = stru.source[i].isUse;
                streamIdx[i] = stru.source[i].streamIdx;
                bufferDuration[i] = stru.source[i].bufferDuration;
                // Two nested levels, ndiHx and then source, are dereferenced for every copied
                // source.
                ndiName[i] = stru.source[i].ndiHx.source.ndiName;
                ipAddr[i] = stru.source[i].ndiHx.source.ipAddr;
            }
        }
    }
}
