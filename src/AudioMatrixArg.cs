/*
 * Turns an audio routing matrix reply into event data. It builds a list of matrix items, each
 * pairing one transmit channel's index, mute, gain and mask with its receive channels, plus named
 * transmit and receive channel lists. The constructor fills the three arrays in turn, capping each
 * at its own static maximum of 16 and creating every element object before copying fields into it.
 * The item count is private and read back through GetItemCount. Dispose, which the finalizer also
 * calls, only drops the array references.
 */
using System;
using System.Linq;


namespace IPToUSB
{
    /// <summary>
    /// One matrix row holds the transmit channel settings plus parallel receive arrays, where index
    /// j of rxIdx, rxMute and rxGain describes the same receive channel and rxCount is their
    /// length.
    /// </summary>
    public class AudioMatrixItem
    {
        public ushort txIdx;
        public ushort txMute;
        public short txGain;
        public ushort mask;
        public ushort rxCount;
        public ushort[] rxIdx;
        public ushort[] rxMute;
        public short[] rxGain;

        public AudioMatrixItem() { }

        /// <summary>
        /// The finalizer only drops the three receive array references.
        /// </summary>
        ~AudioMatrixItem() { 
            rxIdx = null;
            rxMute = null;
            rxGain = null;
        }
    }

    public class AudioChannelItem
    {
        public ushort streamIdx;
        public string name;
        public string alias;
    }

    public class AudioMatrixArg : EventArgs
    {
        /// <summary>
        /// The caps are public static fields that are not readonly, so a change applies to every
        /// AudioMatrixArg built afterwards.
        /// </summary>
        public static ushort MAX_ITEM_COUNT = 16;
        public static ushort MAX_TX_CHANNEL_COUNT = 16;
        public static ushort MAX_RX_CHANNEL_COUNT = 16;
        private ushort itemCount;
        public ushort txChannelCount;
        public ushort rxChannelCount;
        public AudioMatrixItem[] items;
        public AudioChannelItem[] txChannels;
        public AudioChannelItem[] rxChannels;

        public AudioMatrixArg() { }

        ~AudioMatrixArg() { Dispose(); }

        //Free up memory
        public virtual void Dispose()
        {
            this.items = null;
            this.txChannels = null;
            this.rxChannels = null;
        }

        public AudioMatrixArg(RetStructAudioMatrix ret)
        {
            //Determine count
            this.itemCount = (ushort)ret.matrix.Count();
            // Replies with more than MAX_ITEM_COUNT rows keep only the first ones; for example, 20
            // rows yield 16 items.
            if (this.itemCount > MAX_ITEM_COUNT)
            {
                this.itemCount = MAX_ITEM_COUNT;
            }

            //Set capacity
            this.items = new AudioMatrixItem[this.itemCount];
            // Element objects are allocated before the copy loop because a new array of a class
            // type holds only nulls.
            for (int i = 0; i < this.itemCount; ++i)
            {
                this.items[i] = new AudioMatrixItem();
            }

            //Copy data
            for (int i = 0; i < this.itemCount; ++i)
            {
                this.items[i].txIdx = ret.matrix[i].txChannel.idx;
                this.items[i].txMute = ret.matrix[i].txChannel.mute;
                this.items[i].txGain = ret.matrix[i].txChannel.gain;
                this.items[i].mask = ret.matrix[i].mask;
                // Unlike the outer lists, each item's receive list has no cap and is copied in
                // full.
                this.items[i].rxCount = (ushort)ret.matrix[i].rxChannels.Count();
                this.items[i].rxIdx = new ushort[this.items[i].rxCount];
                this.items[i].rxMute = new ushort[this.items[i].rxCount];
                this.items[i].rxGain = new short[this.items[i].rxCount];
                for (int j = 0; j < this.items[i].rxCount; ++j)
                {
                    this.items[i].rxIdx[j] = ret.matrix[i].rxChannels[j].idx;
                    this.items[i].rxMute[j] = ret.matrix[i].rxChannels[j].mute;
                    this.items[i].rxGain[j] = ret.matrix[i].rxChannels[j].gain;
                }
            }

            //Determine count
            this.txChannelCount = (ushort)ret.txChannels.Count();
            // Transmit channels are capped independently of the item count; for example, 18
            // channels keep entries 0 to 15.
            if (this.txChannelCount > MAX_TX_CHANNEL_COUNT)
            {
                this.txChannelCount = MAX_TX_CHANNEL_COUNT;
            }

            //Set capacity
            this.txChannels = new AudioChannelItem[this.txChannelCount];
            for (int i = 0; i < this.txChannelCount; ++i)
            {
                this.txChannels[i] = new AudioChannelItem();
            }

            //Copy data
            for (int i = 0; i < this.txChannelCount; ++i)
            {
                this.txChannels[i].streamIdx = ret.txChannels[i].streamIdx;
                this.txChannels[i].name = ret.txChannels[i].name;
                this.txChannels[i].alias = ret.txChannels[i].alias;
            }

            //Determine count
            this.rxChannelCount = (ushort)ret.rxChannels.Count();
            // Receive channels get their own cap in the same way, and an empty list gives a
            // zero-length array.
            if (this.rxChannelCount > MAX_RX_CHANNEL_COUNT)
            {
                this.rxChannelCount = MAX_RX_CHANNEL_COUNT;
            }

            //Set capacity
            this.rxChannels = new AudioChannelItem[this.rxChannelCount];
            for (int i = 0; i < this.rxChannelCount; ++i)
            {
                this.rxChannels[i] = new AudioChannelItem();
            }

            //Copy data
            for (int i = 0; i < this.rxChannelCount; ++i)
            {
                this.rxChannels[i].streamIdx = ret.rxChannels[i].streamIdx;
                this.rxChannels[i].name = ret.rxChannels[i].name;
                this.rxChannels[i].alias = ret.rxChannels[i].alias;
            }
        }

        /// <summary>
        /// This is the only way to read the clamped item count. The constructor sets it once, and
        /// it stays 0 after the parameterless constructor.
        /// </summary>
        public ushort GetItemCount()
        {
            return itemCount;
        }
    }
}
