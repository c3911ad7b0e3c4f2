/*
 * Converts a parsed audio description reply into flat parallel arrays for event handlers. Each
 * transmit and receive entry is split across name, channel count, start, end and show arrays that
 * share one index. Entry counts are capped at the maximums the reply itself reports, and the
 * textual show flag becomes 1 or 0. Dispose, which the finalizer also calls, only drops the array
 * references.
 */
using System;
using System.Linq;


namespace IPToUSB
{
    public class AudioDescArg : EventArgs
    {
        /// <summary>
        /// These are the limits the reply reports; once the constructor has run, txCount and
        /// rxCount never exceed them.
        /// </summary>
        public ushort maxTxCount;
        public ushort maxRxCount;
        public ushort txCount;
        public ushort rxCount;
        /// <summary>
        /// Parallel arrays: index i of txName, txChannelCount, txChannelStart, txChannelEnd and
        /// txShow describes the same transmit entry, and each array has txCount elements.
        /// </summary>
        public string[] txName;
        public ushort[] txChannelCount;
        public ushort[] txChannelStart;
        public ushort[] txChannelEnd;
        public ushort[] txShow;
        public string[] rxName;
        public ushort[] rxChannelCount;
        public ushort[] rxChannelStart;
        public ushort[] rxChannelEnd;
        public ushort[] rxShow;
        public AudioDescArg() { }

        ~AudioDescArg() { Dispose(); }

        //Free up memory
        public virtual void Dispose()
        {
            this.txName = null;
            this.txChannelCount = null;
            this.txChannelStart = null;
            this.txChannelEnd = null;
            this.txShow = null;
            this.rxName = null;
            this.rxChannelCount = null;
            this.rxChannelStart = null;
            this.rxChannelEnd = null;
            this.rxShow = null;
        }

        public AudioDescArg(RetStructAudioDesc stru)
        {
            //Determine count
            this.maxTxCount = stru.maxTxChannels;
            this.maxRxCount = stru.maxRxChannels;

            this.txCount = (ushort)stru.tx.Count();
            this.rxCount = (ushort)stru.rx.Count();

            // Clamping to the reported maximum drops the extra entries. For example, 10 tx entries
            // with maxTxChannels 8 give txCount 8, and only entries 0 to 7 are copied. A maximum
            // of 0 leaves empty arrays.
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
            this.txChannelCount = new ushort[this.txCount];
            this.txChannelStart = new ushort[this.txCount];
            this.txChannelEnd = new ushort[this.txCount];
            this.txShow = new ushort[this.txCount];
            this.rxName = new string[this.rxCount];
            this.rxChannelCount = new ushort[this.rxCount];
            this.rxChannelStart = new ushort[this.rxCount];
            this.rxChannelEnd = new ushort[this.rxCount];
            this.rxShow = new ushort[this.rxCount];

            //Copy data
            for (ushort i = 0; i < this.txCount; ++i)
            {
                this.txName[i] = stru.tx[i].name;
                this.txChannelCount[i] = stru.tx[i].channelCount;
                this.txChannelStart[i] = stru.tx[i].channelStart;
                this.txChannelEnd[i] = stru.tx[i].channelEnd;
                // Only the exact strings "True" and "true" count as shown; any other value,
                // including "TRUE", stores 0.
                if (stru.tx[i].show == "True" || stru.tx[i].show == "true")
                {
                    this.txShow[i] = 1;
                }
                else
                {
                    this.txShow[i] = 0;
                }
            }

            // Receive entries follow the same copy and show rules as the transmit loop, bounded by
            // the clamped rxCount.
            for (ushort i = 0; i < this.rxCount; ++i)
            {
                this.rxName[i] = stru.rx[i].name;
                this.rxChannelCount[i] = stru.rx[i].channelCount;
                this.rxChannelStart[i] = stru.rx[i].channelStart;
                this.rxChannelEnd[i] = stru.rx[i].channelEnd;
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
