/*
 * Turns a video routing matrix reply into event data. It builds items that each link a receive
 * slot (type and index) to a transmit slot with an in-use flag, plus named transmit and receive
 * channel lists. The constructor fills the items, then the transmit channels, then the receive
 * channels, capping each at its own static maximum of 16 and creating every element object before
 * copying into it. The item count is private and read through GetItemCount. Dispose, which the
 * finalizer also calls, only drops the array references.
 */
using System;
using System.Linq;


namespace IPToUSB
{
    /// <summary>
    /// One route: rxType and rxIdx name the receive side, txType and txIdx name the transmit side,
    /// and isUse is copied exactly as the reply sends it.
    /// </summary>
    public class VideoMatrixItem
    {
        public ushort isUse;
        public ushort rxType;
        public ushort rxIdx;
        public ushort txType;
        public ushort txIdx;
    }

    /// <summary>
    /// A named channel entry; the type and idx pair is what matrix items refer to through their
    /// type and index fields.
    /// </summary>
    public class VideoChannelItem
    {
        public ushort type;
        public ushort idx;
        public string name;
        public string alias;
    }

    public class VideoMatrixArg : EventArgs
    {
        /// <summary>
        /// The caps are public static fields that are not readonly, so a change affects every
        /// VideoMatrixArg built afterwards.
        /// </summary>
        public static ushort MAX_ITEM_COUNT = 16;
        public static ushort MAX_TX_CHANNEL_COUNT = 16;
        public static ushort MAX_RX_CHANNEL_COUNT = 16;
        private ushort itemCount;
        public ushort txChannelCount;
        public ushort rxChannelCount;
        public VideoMatrixItem[] items;
        public VideoChannelItem[] txChannels;
        public VideoChannelItem[] rxChannels;

        public VideoMatrixArg() { }

        ~VideoMatrixArg() { Dispose(); }

        //Free up memory
        public virtual void Dispose()
        {
            this.items = null;
            this.txChannels = null;
            this.rxChannels = null;
        }

        public VideoMatrixArg(RetStructVideoMatrix ret)
        {
            //Determine count
            this.itemCount = (ushort)ret.matrix.Count();
            // For example, 18 matrix rows keep rows 0 to 15, and itemCount becomes 16.
            if (this.itemCount > MAX_ITEM_COUNT)
            {
                this.itemCount = MAX_ITEM_COUNT;
            }

            //Set capacity
            this.items = new VideoMatrixItem[this.itemCount];
            // A new array of a class type holds only nulls, so each element is created before
            // fields are assigned to it.
            for (int i = 0; i < this.itemCount; ++i)
            {
                this.items[i] = new VideoMatrixItem();
            }

            //Copy data
            for (int i = 0; i < this.itemCount; ++i)
            {
                this.items[i].isUse = ret.matrix[i].isUse;
                this.items[i].rxType = ret.matrix[i].rxType;
                this.items[i].rxIdx = ret.matrix[i].rxIdx;
                this.items[i].txType = ret.matrix[i].txType;
                this.items[i].txIdx = ret.matrix[i].txIdx;
            }

            //Determine count
            this.txChannelCount = (ushort)ret.txChannels.Count();
            // Transmit channels are capped independently of the item count, and an empty list
            // gives a zero-length array.
            if (this.txChannelCount > MAX_TX_CHANNEL_COUNT)
            {
                this.txChannelCount = MAX_TX_CHANNEL_COUNT;
            }

            //Set capacity
            this.txChannels = new VideoChannelItem[this.txChannelCount];
            for (int i = 0; i < this.txChannelCount; ++i)
            {
                this.txChannels[i] = new VideoChannelItem();
            }

            //Copy data
            for (int i = 0; i < this.txChannelCount; ++i)
            {
                this.txChannels[i].type = ret.txChannels[i].type;
                this.txChannels[i].idx = ret.txChannels[i].idx;
                this.txChannels[i].name = ret.txChannels[i].name;
                this.txChannels[i].alias = ret.txChannels[i].alias;
            }

            //Determine count
            this.rxChannelCount = (ushort)ret.rxChannels.Count();
            // Receive channels get their own separate cap in the same way.
            if (this.rxChannelCount > MAX_RX_CHANNEL_COUNT)
            {
                this.rxChannelCount = MAX_RX_CHANNEL_COUNT;
            }
            //Set capacity
            this.rxChannels = new VideoChannelItem[this.rxChannelCount];
            for (int i = 0; i < this.rxChannelCount; ++i)
            {
                this.rxChannels[i] = new VideoChannelItem();
            }

            //Copy data
            for (int i = 0; i < this.rxChannelCount; ++i)
            {
                this.rxChannels[i].type = ret.rxChannels[i].type;
                this.rxChannels[i].idx = ret.rxChannels[i].idx;
                this.rxChannels[i].name = ret.rxChannels[i].name;
                this.rxChannels[i].alias = ret.rxChannels[i].alias;
            }
        }

        /// <summary>
        /// Returns the clamped item count set by the constructor; it stays 0 after the
        /// parameterless constructor.
        /// </summary>
        public ushort GetItemCount()
        {
            return itemCount;
        }
    }
}
