/*
 * Turns parsed reply structures into event-argument objects that callers can read without the
 * original structures. Export-file lists become parallel arrays indexed by file position.
 * Bound-device lists become arrays of device and stream objects. Every count taken from a reply is
 * cut to a static cap, and text flags are turned into 1 or 0.
 */
using System;
using System.Linq;

namespace IPToUSB
{
    /// <summary>
    /// Each array field has one slot per file. Index f in every array describes the same file, and
    /// filesCount gives how many slots are used.
    /// </summary>
    public class GetExportFilesArg : EventArgs
    {
        /// <summary>
        /// This is static and not readonly, so changing it changes the cap for every later
        /// conversion.
        /// </summary>
        public static ushort MAX_EXPORT_FILES_COUNT = 64;
        public ushort filesCount;
        public string[] name;
        public ushort[] status;
        public string[] createTime;
        public string[] sizeBytes;
        public string[] duration;
        public ushort[] width;
        public ushort[] height;
        public string[] interval;
        public string[] codec;
        public ushort[] sendStatus;
        public string[] sendAddTime;
        public string[] sendLastTime;
        public ushort[] exptStatus;
        public string[] exptAddTime;
        public string[] exptLastTime;
        public ushort totalCountOnGoing;
        public ushort totalCountDone;
        public ushort start;
        public ushort count;

        public GetExportFilesArg()
        {
        }
        /// <summary>
        /// The finalizer simply runs the same array release as an explicit Dispose call.
        /// </summary>
        ~GetExportFilesArg()
        {
            Dispose();
        }
        /// <summary>
        /// Only the array fields are set to null. filesCount, the totals, start and count keep
        /// their values, so a loop over filesCount after Dispose would hit null arrays.
        /// </summary>
        public virtual void Dispose()
        {
            name = null;
            status = null;
            createTime = null;
            sizeBytes = null;
            duration = null;
            width = null;
            height = null;
            interval = null;
            codec = null;
            sendStatus = null;
            sendAddTime = null;
            sendLastTime = null;
            exptStatus = null;
            exptAddTime = null;
            exptLastTime = null;
        }
        public GetExportFilesArg(RetStructGetExportFiles stru)
        {
            // Count() comes from LINQ, and the result is cut to the cap. For example, a reply with
            // 100 files gives filesCount 64, and only the first 64 files are copied.
            filesCount = (ushort)stru.mediaFiles.Count();
            if (filesCount > MAX_EXPORT_FILES_COUNT)
            {
                filesCount = MAX_EXPORT_FILES_COUNT;
            }
            // All arrays are given the same length, filesCount, so the copy loop below can fill
            // them in step.
            name = new string[filesCount];
            status = new ushort[filesCount];
            createTime = new string[filesCount];
            sizeBytes = new string[filesCount];
            duration = new string[filesCount];
            width = new ushort[filesCount];
            height = new ushort[filesCount];
            interval = new string[filesCount];
            codec = new string[filesCount];
            sendStatus = new ushort[filesCount];
            sendAddTime = new string[filesCount];
            sendLastTime = new string[filesCount];
            exptStatus = new ushort[filesCount];
            exptAddTime = new string[filesCount];
            exptLastTime = new string[filesCount];
            for (ushort f = 0; f < filesCount; f++)
            {
                name[f] = stru.mediaFiles[f].name;
                status[f] = stru.mediaFiles[f].status;
                createTime[f] = stru.mediaFiles[f].createTime;
                sizeBytes[f] = stru.mediaFiles[f].sizeBytes;
                duration[f] = stru.mediaFiles[f].duration;
                width[f] = stru.mediaFiles[f].width;
                height[f] = stru.mediaFiles[f].height;
                interval[f] = stru.mediaFiles[f].interval;
                codec[f] = stru.mediaFiles[f].codec;
                sendStatus[f] = stru.mediaFiles[f].sendStatus;
                sendAddTime[f] = stru.mediaFiles[f].sendAddTime;
                sendLastTime[f] = stru.mediaFiles[f].sendLastTime;
                exptStatus[f] = stru.mediaFiles[f].exptStatus;
                exptAddTime[f] = stru.mediaFiles[f].exptAddTime;
                exptLastTime[f] = stru.mediaFiles[f].exptLastTime;
            }
            // These are copied from the reply unchanged and are not cut to the cap. So count can
            // be larger than filesCount when the reply held more than 64 files.
            totalCountOnGoing = stru.totalCountOnGoing;
            totalCountDone = stru.totalCountDone;
            start = stru.start;
            count = stru.count;
        }
    }
    /// <summary>
    /// Copies the three export-status numbers straight from the reply structure, with no checks.
    /// </summary>
    public class ExportStatusArg : EventArgs
    {
        public ushort state;
        public ushort totalCountOnGoing;
        public ushort totalCountDone;

        public ExportStatusArg(RetStructExportStatus stru)
        {
            state = stru.state;
            totalCountOnGoing = stru.totalCountOnGoing;
            totalCountDone = stru.totalCountDone;
        }
    }
    /// <summary>
    /// isAnnotator, enableDraw and enableZoom hold 1 or 0. They are converted from reply text by
    /// BoundDevicesArg.
    /// </summary>
    public class SAnnotationDeviceInfo
    {
        public string serialNumber;
        public string deviceName;
        public ushort isAnnotator;
        public ushort deviceState;
        public ushort annotationState;
        public ushort enableDraw;
        public ushort enableZoom;
    }
    public class SAnnotationStreamInfo
    {
        public ushort streamIdx;
        public string streamName;
        public string streamAlias;
        public ushort selected;
        public ushort isAnnotator;
    }
    /// <summary>
    /// When built by BoundDevicesArg, count equals the length of info. The finalizer relies on this
    /// to clear the entries.
    /// </summary>
    public class SAnnotationDevice
    {
        public ushort count;
        public SAnnotationDeviceInfo[] info;
        public SAnnotationStreamInfo stream;
        public SAnnotationDevice() { }
        /// <summary>
        /// Clears each info entry up to count, then drops the array and the stream object.
        /// </summary>
        ~SAnnotationDevice()
        {
            for (ushort i = 0; i < count; i++)
            {
                info[i] = null;
            }
            info = null;
            stream = null;
        }
    }

    public class BoundDevicesArg : EventArgs
    {
        /// <summary>
        /// Caps how many devices are copied from a bound-devices reply. Like the export cap, it can
        /// be changed at run time.
        /// </summary>
        public static ushort MAX_BOUND_DEVICE_COUNT = 6;
        public ushort maxDevicesBindToStream;
        public ushort deviceCount;
        public SAnnotationDevice[] devices;

        public BoundDevicesArg()
        {
        }
        ~BoundDevicesArg()
        {
            Dispose();
        }
        /// <summary>
        /// The entries are cleared before the array is dropped, because the loop needs the array.
        /// Setting deviceCount to 0 afterwards keeps a second call from indexing the null array.
        /// </summary>
        public virtual void Dispose()
        {
            for(ushort i = 0; i < deviceCount; i++)
            {
                devices[i] = null;
            }
            devices = null;
            deviceCount = 0;
        }
        public BoundDevicesArg(RetStructBoundDevices stru)
        {
            maxDevicesBindToStream = stru.maxDevicesBindToStream;
            // For example, 8 devices in the reply give deviceCount 6, and devices 6 and 7 are
            // ignored.
            deviceCount = (ushort)stru.device.Count();
            if (deviceCount > MAX_BOUND_DEVICE_COUNT)
            {
                deviceCount = MAX_BOUND_DEVICE_COUNT;
            }
            devices = new SAnnotationDevice[deviceCount];
            for (ushort i = 0; i < deviceCount; i++)
            {
                // The info count for each device has no cap. Every info entry in the reply is
                // copied.
                ushort infoCount = (ushort)stru.device[i].info.Count();
                devices[i] = new SAnnotationDevice();
                // The stream object and each info object are created before any field is set,
                // because the assignments below write into them.
                devices[i].stream = new SAnnotationStreamInfo();
                devices[i].info = new SAnnotationDeviceInfo[infoCount];
                for (ushort j = 0; j < infoCount; j++)
                {
                    devices[i].info[j] = new SAnnotationDeviceInfo();
                }
                devices[i].count = infoCount;
                devices[i].stream.streamIdx = stru.device[i].stream.idx;
                devices[i].stream.streamName = stru.device[i].stream.name;
                devices[i].stream.streamAlias = stru.device[i].stream.alias;
                // Only the exact strings "True" or "true" give 1. Any other value, such as "TRUE",
                // "1" or null, gives 0. The same rule is used for isAnnotator, enableDraw and
                // enableZoom.
                if (stru.device[i].stream.selected == "True" || stru.device[i].stream.selected == "true")
                {
                    devices[i].stream.selected = 1;
                }
                else
                {
                    devices[i].stream.selected = 0;
                }
                if (stru.device[i].stream.isAnnotator == "True" || stru.device[i].stream.isAnnotator == "true")
                {
                    devices[i].stream.isAnnotator = 1;
                }
                else
                {
                    devices[i].stream.isAnnotator = 0;
                }
                for (ushort j = 0; j < infoCount; j++)
                {
                    devices[i].info[j].serialNumber = stru.device[i].info[j].serialNumber;
                    devices[i].info[j].deviceName = stru.device[i].info[j].deviceName;
                    if (stru.device[i].info[j].isAnnotator == "True" || stru.device[i].info[j].isAnnotator == "true")
                    {
                        devices[i].info[j].isAnnotator = 1;
                    }
                    else
                    {
                        devices[i].info[j].isAnnotator = 0;
                    }
                    // The device state and annotation state are copied as numbers, with no
                    // conversion.
                    devices[i].info[j].deviceState = stru.device[i].info[j].state;
                    devices[i].info[j].annotationState = stru.device[i].info[j].annotation.state;
                    if (stru.device[i].info[j].annotation.config.enableDraw == "True" || stru.device[i].info[j].annotation.config.enableDraw == "true")
                    {
                        devices[i].info[j].enableDraw = 1;
                    }
                    else
                    {
                        devices[i].info[j].enableDraw = 0;
                    }
                    if (stru.device[i].info[j].annotation.config.enableZoom == "True" || stru.device[i].info[j].annotation.config.enableZoom == "true")
                    {
                        devices[i].info[j].enableZoom = 1;
                    }
                    else
                    {
                        devices[i].info[j].enableZoom = 0;
                    }
                }
            }
        }
    }
}
