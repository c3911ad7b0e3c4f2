/*
 * Converts one page of a media file listing reply into parallel arrays, one index per file,
 * holding name, status, timestamps, size, duration, dimensions, codec, and send and export status.
 * At most MAX_MEDIA_FILES_COUNT (64) files are kept. The listing's path, download path and paging
 * values totalCount, start and count are copied unchanged, so they describe the reply rather than
 * the clamped array length in mediaFilesCount. Dispose, which the finalizer also calls, clears
 * only the per-file arrays.
 */
using System;
using System.Linq;


namespace IPToUSB
{
    public class GetMediaFilesArg : EventArgs
    {
        /// <summary>
        /// This field is public static and not readonly, so changing it affects every
        /// GetMediaFilesArg constructed later.
        /// </summary>
        public static ushort MAX_MEDIA_FILES_COUNT = 64;
        /// <summary>
        /// This is the length of every per-file array, and it can be smaller than count when the
        /// reply lists more than 64 files.
        /// </summary>
        public ushort mediaFilesCount;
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
        public string path;
        public string downloadPath;
        /// <summary>
        /// These paging values are taken as sent in the reply and are not recomputed from the
        /// copied files.
        /// </summary>
        public ushort totalCount;
        public ushort start;
        public ushort count;

        public GetMediaFilesArg() { }

        ~GetMediaFilesArg() { Dispose(); }

        //Free up memory
        public virtual void Dispose()
        {
            this.name = null;
            this.status = null;
            this.createTime = null;
            this.sizeBytes = null;
            this.duration = null;
            this.width = null;
            this.height = null;
            this.interval = null;
            this.codec = null;
            this.sendStatus = null;
            this.sendAddTime = null;
            this.sendLastTime = null;
            this.exptStatus = null;
            this.exptAddTime = null;
            this.exptLastTime = null;
        }

        public GetMediaFilesArg(RetStructGetMediaFiles stru)
        {
            //Determine count
            this.mediaFilesCount = (ushort)stru.mediaFiles.Count();

            // For example, a reply with 80 files keeps files 0 to 63 and sets mediaFilesCount to
            // 64.
            if (this.mediaFilesCount > MAX_MEDIA_FILES_COUNT)
            {
                this.mediaFilesCount = MAX_MEDIA_FILES_COUNT;
            }

            //Set capacity
            this.name = new string[this.mediaFilesCount];
            this.status = new ushort[this.mediaFilesCount];
            this.createTime = new string[this.mediaFilesCount];
            this.sizeBytes = new string[this.mediaFilesCount];
            this.duration = new string[this.mediaFilesCount];
            this.width = new ushort[this.mediaFilesCount];
            this.height = new ushort[this.mediaFilesCount];
            this.interval = new string[this.mediaFilesCount];
            this.codec = new string[this.mediaFilesCount];
            this.sendStatus = new ushort[this.mediaFilesCount];
            this.sendAddTime = new string[this.mediaFilesCount];
            this.sendLastTime = new string[this.mediaFilesCount];
            this.exptStatus = new ushort[this.mediaFilesCount];
            this.exptAddTime = new string[this.mediaFilesCount];
            this.exptLastTime = new string[this.mediaFilesCount];

            //Copy data
            for (ushort i = 0; i < this.mediaFilesCount; ++i)
            {
                this.name[i] = stru.mediaFiles[i].name;
                this.status[i] = stru.mediaFiles[i].status;
                this.createTime[i] = stru.mediaFiles[i].createTime;
                this.sizeBytes[i] = stru.mediaFiles[i].sizeBytes;
                this.duration[i] = stru.mediaFiles[i].duration;
                this.width[i] = stru.mediaFiles[i].width;
                this.height[i] = stru.mediaFiles[i].height;
                this.interval[i] = stru.mediaFiles[i].interval;
                this.codec[i] = stru.mediaFiles[i].codec;
                this.sendStatus[i] = stru.mediaFiles[i].sendStatus;
                this.sendAddTime[i] = stru.mediaFiles[i].sendAddTime;
                this.sendLastTime[i] = stru.mediaFiles[i].sendLastTime;
                this.exptStatus[i] = stru.mediaFiles[i].exptStatus;
                this.exptAddTime[i] = stru.mediaFiles[i].exptAddTime;
                this.exptLastTime[i] = stru.mediaFiles[i].exptLastTime;
            }

            // These are copied after the loop regardless of the file count, so an empty page still
            // carries its path and paging values.
            this.path = stru.path;
            this.downloadPath = stru.downloadPath;
            this.totalCount = stru.totalCount;
            this.start = stru.start;
            this.count = stru.count;
        }
    }
}
