/*
 * Flattens the record status list of a channel status reply into parallel arrays of state, disk
 * type, run time, up time and size, one index per record. At most MAX_RECORD_STATUS_COUNT (2)
 * records are kept and any extra ones are dropped, while an empty list gives zero-length arrays.
 * Time and size values stay strings as received.
 */
using System;
using System.Linq;


namespace IPToUSB
{
    public class ChannelStatusArg : EventArgs
    {
        /// <summary>
        /// This field is public static and not readonly, so changing it affects every
        /// ChannelStatusArg constructed later.
        /// </summary>
        public static ushort MAX_RECORD_STATUS_COUNT = 2;
        public ushort statusCount;
        public ushort[] state;
        public ushort[] diskType;
        public string[] runMs;
        public string[] upTimeMs;
        public string[] sizeBytes;

        public ChannelStatusArg() { }

        ~ChannelStatusArg() { Dispose(); }

        //Free up memory
        public virtual void Dispose()
        {
            this.state= null;
            this.diskType = null;
            this.runMs = null;
            this.upTimeMs = null;
            this.sizeBytes = null;
        }

        public ChannelStatusArg(RetStructChannelStatus stru)
        {
            //Determine count
            this.statusCount = (ushort)stru.record.Count();

            // For example, three records in the reply give statusCount 2, and only records 0 and 1
            // are copied.
            if (this.statusCount > MAX_RECORD_STATUS_COUNT)
            {
                this.statusCount = MAX_RECORD_STATUS_COUNT;
            }

            //Set capacity
            this.state = new ushort[this.statusCount];
            this.diskType= new ushort[this.statusCount];
            this.runMs = new string[this.statusCount];
            this.upTimeMs = new string[this.statusCount];
            this.sizeBytes = new string[this.statusCount];

            //Copy data
            for (ushort i = 0; i < this.statusCount; ++i)
            {
                this.state[i] = stru.record[i].state;
                this.diskType[i] = stru.record[i].diskType;
                this.runMs[i] = stru.record[i].runMs;
                this.upTimeMs[i] = stru.record[i].upTimeMs;
                this.sizeBytes[i] = stru.record[i].sizeBytes;
            }
        }
    }
}
