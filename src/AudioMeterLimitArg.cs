/*
 * Holds one transmit channel's volume, range, mute and gain, a mask, and parallel
 * per-receive-channel arrays, all copied from a meter limit reply. The receive count is not
 * capped, and an empty receive list leaves all six receive arrays null. Dispose, which the
 * finalizer also calls, clears only the receive arrays; the scalar transmit fields keep their
 * values.
 */
using System;
using System.Linq;


namespace IPToUSB
{
    public class AudioMeterLimitArg : EventArgs
    {
        public ushort txIdx;
        public short txVol;
        public short txMin;
        public short txMax;
        public ushort txMute;
        public short txGain;
        public ushort mask;
        /// <summary>
        /// This is the length of every rx array; index i of rxIdx, rxVol, rxMin, rxMax, rxMute and
        /// rxGain refers to the same receive channel.
        /// </summary>
        public ushort rxCount;
        public ushort[] rxIdx;
        public short[] rxVol;
        public short[] rxMin;
        public short[] rxMax;
        public ushort[] rxMute;
        public short[] rxGain;

        public AudioMeterLimitArg() { }

        ~AudioMeterLimitArg() { Dispose(); }

        //Free up memory
        public virtual void Dispose()
        {
            this.rxIdx = null;
            this.rxVol = null;
            this.rxMin = null;
            this.rxMax = null;
            this.rxMute = null;
            this.rxGain = null;
        }

        public AudioMeterLimitArg(RetStructAudioMeterLimit ret)
        {
            this.txIdx = ret.txChannel.idx;
            this.txVol = ret.txChannel.vol;
            this.txMin = ret.txChannel.min;
            this.txMax = ret.txChannel.max;
            this.txMute = ret.txChannel.mute;
            this.txGain = ret.txChannel.gain;
            this.mask = ret.mask;
            this.rxCount = (ushort)ret.rxChannels.Count();
            // The arrays are created only for a nonzero count. With 0 they stay null and the copy
            // loop is skipped, so nothing is indexed.
            if (this.rxCount > 0)
            {
                this.rxIdx = new ushort[this.rxCount];
                this.rxVol = new short[this.rxCount];
                this.rxMin = new short[this.rxCount];
                this.rxMax = new short[this.rxCount];
                this.rxMute = new ushort[this.rxCount];
                this.rxGain = new short[this.rxCount];
            }
            else
            {
                this.rxIdx = null;
                this.rxVol = null;
                this.rxMin = null;
                this.rxMax = null;
                this.rxMute = null;
                this.rxGain = null;
            }
            for (ushort i = 0; i < this.rxCount; ++i)
            {
                this.rxIdx[i] = ret.rxChannels[i].idx;
                this.rxVol[i] = ret.rxChannels[i].vol;
                this.rxMin[i] = ret.rxChannels[i].min;
                this.rxMax[i] = ret.rxChannels[i].max;
                this.rxMute[i] = ret.rxChannels[i].mute;
                this.rxGain[i] = ret.rxChannels[i].gain;
            }
        }
    }
}
