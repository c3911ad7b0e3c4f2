/*
 * Converts a video description reply into parallel arrays of name, type, index and show flag for
 * transmit and receive entries. Counts are capped at the maximums the reply itself reports, and
 * the textual show flag becomes 1 or 0. Dispose, which the finalizer also calls, only drops the
 * array references.
 */
using System;
using System.Linq;


namespace IPToUSB
{
    public class VideoDescArg : EventArgs
    {
        /// <summary>
        /// These are the reported limits; after construction txCount and rxCount never exceed them.
        /// </summary>
        public ushort maxTxCount;
        public ushort maxRxCount;
        public ushort txCount;
        public ushort rxCount;
        /// <summary>
        /// Index i of txName, txType, txIdx and txShow describes the same transmit entry, and the
        /// rx arrays pair up the same way.
        /// </summary>
        public string[] txName;
        public ushort[] txType;
        public ushort[] txIdx;
        public ushort[] txShow;
        public string[] rxName;
        public ushort[] rxType;
        public ushort[] rxIdx;
        public ushort[] rxShow;
        
        public VideoDescArg() { }

        ~VideoDescArg() { Dispose(); }

        //Free up memory
        public virtual void Dispose()
        {
            this.txName = null;
            this.txType = null;
            this.txIdx = null;
            this.txShow = null;
            this.rxName = null;
            this.rxType  = null;
            this.rxIdx = null;
            this.rxShow = null;
        }
        
        public VideoDescArg(RetStructVideoDesc stru)
        {
            //Determine count
            this.maxTxCount = stru.maxTxChannels;
            this.maxRxCount = stru.maxRxChannels;

            this.txCount = (ushort)stru.tx.Count();
            this.rxCount = (ushort)stru.rx.Count();

            // For example, maxTxChannels 4 with 6 tx entries gives txCount 4, and entries 4 and 5
            // are ignored. A maximum of 0 leaves empty arrays.
            if (this.txCount > this.maxTxCount)
            {
                this.txCount = this.maxTxCount;
            }
            if (this.rxCount > this.maxRxCount)
            {
                this.rxCount = this.maxRxCount;
            }

            //Set capacity
            this.txName = new string[this.txCount];
            this.txType = new ushort[this.txCount];
            this.txIdx = new ushort[this.txCount];
            this.txShow = new ushort[this.txCount];
            this.rxName = new string[this.rxCount];
            this.rxType = new ushort[this.rxCount];
            this.rxIdx = new ushort[this.rxCount];
            this.rxShow = new ushort[this.rxCount];

            //Copy data
            for (ushort i = 0; i < this.txCount; ++i)
            {
                this.txName[i] = stru.tx[i].name;
                this.txType[i] = stru.tx[i].type;
                this.txIdx[i] = stru.tx[i].idx;
                // Show is 1 only for the exact strings "True" or "true"; any other value,
                // including "TRUE", gives 0.
                if (stru.tx[i].show == "True" || stru.tx[i].show == "true")
                {
                    this.txShow[i] = 1;
                }
                else
                {
                    this.txShow[i] = 0;
                }
            }

            // Receive entries use the same copy and show rules, bounded by the clamped rxCount.
            for (ushort i = 0; i < this.rxCount; ++i)
            {
                this.rxName[i] = stru.rx[i].name;
                this.rxType[i] = stru.rx[i].type;
                this.rxIdx[i] = stru.rx[i].idx;
                if (stru.rx[i].show == "True" || stru.rx[i].show == "true")
                {
                    this.rxShow[i] = 1;
                }
                else
                {
                    this.rxShow[i] = 0;
                }
            }
        }
    }
}
