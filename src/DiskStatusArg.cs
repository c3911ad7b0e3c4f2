/*
 * Flattens a disk status reply into event data. Up to MAX_INFO_COUNT (2) disk info entries are
 * spread over parallel arrays indexed by entry, and the single format and test progress blocks are
 * copied into scalar fields. Sizes, rates and times stay strings exactly as received, while
 * status, type, usage and file count are ushorts. Dispose, which the finalizer also calls, clears
 * only the per-entry arrays, so the format and test fields keep their values.
 */
using System;
using System.Linq;


namespace IPToUSB
{
    public class DiskStatusArg : EventArgs
    {
        /// <summary>
        /// This field is public static and not readonly, so changing it affects every DiskStatusArg
        /// constructed later.
        /// </summary>
        public static ushort MAX_INFO_COUNT = 2;
        /// <summary>
        /// This is the length of every per-entry array below; index i of each one refers to the
        /// same disk info entry.
        /// </summary>
        public ushort infoCount;
        public ushort[] diskStatus;
        public ushort[] diskType;
        public string[] totalSize;
        public string[] usedSize;
        public string[] freeSize;
        public string[] resvSize;
        public string[] blockSize;
        public ushort[] usage;
        public string[] sysPath;
        public string[] mountPath;
        public string[] fsType;
        public string[] fsLabel;
        public string[] writeBps;
        public string[] readBps;
        public string[] freeSec;
        public ushort[] fileCount;
        public string[] beginTime;
        public string[] endTime;
        public string[] totalCacheTime;
        /// <summary>
        /// The format and test fields come from single objects in the reply rather than from the
        /// info list, so they are filled even when there are no info entries.
        /// </summary>
        public ushort formatState;
        public ushort formatDiskType;
        public ushort formatPercent;
        public ushort testState;
        public ushort testDiskType;
        public string testWriteBps;
        public string testReadBps;
        public ushort testPercent;

        public DiskStatusArg() { }

        ~DiskStatusArg() { Dispose(); }

        //Free up memory
        public virtual void Dispose()
        {
            this.diskStatus = null;
            this.diskType = null;
            this.totalSize = null;
            this.usedSize = null;
            this.freeSize = null;
            this.resvSize = null;
            this.blockSize = null;
            this.usage = null;
            this.sysPath = null;
            this.mountPath = null;
            this.fsType = null;
            this.fsLabel = null;
            this.writeBps = null;
            this.readBps = null;
            this.freeSec = null;
            this.fileCount = null;
            this.beginTime = null;
            this.endTime = null;
            this.totalCacheTime = null;
        }

        public DiskStatusArg(RetStructDiskStatus stru)
        {
            //Determine count
            this.infoCount = (ushort)stru.info.Count();

            // Entries past the cap are dropped; for example, 3 entries give infoCount 2, and only
            // entries 0 and 1 are copied.
            if (this.infoCount > MAX_INFO_COUNT)
            {
                this.infoCount = MAX_INFO_COUNT;
            }

            //Set capacity
            this.diskStatus = new ushort[this.infoCount];
            this.diskType = new ushort[this.infoCount];
            this.totalSize = new string[this.infoCount];
            this.usedSize = new string[this.infoCount];
            this.freeSize = new string[this.infoCount];
            this.resvSize = new string[this.infoCount];
            this.blockSize = new string[this.infoCount];
            this.usage = new ushort[this.infoCount];
            this.sysPath = new string[this.infoCount];
            this.mountPath = new string[this.infoCount];
            this.fsType = new string[this.infoCount];
            this.fsLabel = new string[this.infoCount];
            this.writeBps = new string[this.infoCount];
            this.readBps = new string[this.infoCount];
            this.freeSec = new string[this.infoCount];
            this.fileCount = new ushort[this.infoCount];
            this.beginTime = new string[this.infoCount];
            this.endTime = new string[this.infoCount];
            this.totalCacheTime = new string[this.infoCount];

            //Copy data
            for (ushort i = 0; i < this.infoCount; ++i)
            {
                this.diskStatus[i] = stru.info[i].diskStatus;
                this.diskType[i] = stru.info[i].diskType;
                this.totalSize[i] = stru.info[i].totalSize;
                this.usedSize[i] = stru.info[i].usedSize;
                this.freeSize[i] = stru.info[i].freeSize;
                this.resvSize[i] = stru.info[i].resvSize;
                this.blockSize[i] = stru.info[i].blockSize;
                this.usage[i] = stru.info[i].usage;
                this.sysPath[i] = stru.info[i].sysPath;
                this.mountPath[i] = stru.info[i].mountPath;
                this.fsType[i] = stru.info[i].fsType;
                this.fsLabel[i] = stru.info[i].fsLabel;
                this.writeBps[i] = stru.info[i].writeBps;
                this.readBps[i] = stru.info[i].readBps;
                this.freeSec[i] = stru.info[i].freeSec;
                this.fileCount[i] = stru.info[i].fileCount;
                this.beginTime[i] = stru.info[i].beginTime;
                this.endTime[i] = stru.info[i].endTime;
                this.totalCacheTime[i] = stru.info[i].totalCacheTime;
            }

            // These reads happen after the info loop and do not depend on infoCount.
            this.formatState = stru.format.state;
            this.formatDiskType = stru.format.diskType;
            this.formatPercent = stru.format.percent;
            this.testState = stru.test.state;
            this.testDiskType = stru.test.diskType;
            this.testWriteBps = stru.test.writeBps;
            this.testReadBps = stru.test.readBps;
            this.testPercent = stru.test.percent;
        }
    }
}
