/*
 * Copies the transmit and receive meter readings from a meter reply into two short arrays and
 * keeps their counts alongside. An empty side is stored as a null array rather than an empty one,
 * so readers must check the count or test for null before indexing.
 */
using System;
using System.Linq;


namespace IPToUSB
{
    public class AudioMeterArg : EventArgs
    {
        public ushort txCount;
        public short[] tx;
        public ushort rxCount;
        public short[] rx;

        public AudioMeterArg() { }

        ~AudioMeterArg() { Dispose(); }

        //Free up memory
        public virtual void Dispose()
        {
            this.tx = null;
            this.rx = null;
        }

        public AudioMeterArg(RetStructAudioMeter ret)
        {
            //Determine count
            this.txCount = (ushort)ret.tx.Count();

            // With a count of 0 the copy loop below does not run, so the null array is never
            // indexed.
            if (this.txCount > 0)
            {
                this.tx = new short[this.txCount];
            }
            else
            {
                this.tx = null;
            }
            for (ushort i = 0; i < this.txCount; ++i)
            {
                this.tx[i] = ret.tx[i];
            }

            //Determine count
            this.rxCount = (ushort)ret.rx.Count();

            if (this.rxCount > 0)
            {
                this.rx = new short[this.rxCount];
            }
            else
            {
                this.rx = null;
            }
            for (ushort i = 0; i < this.rxCount; ++i)
            {
                this.rx[i] = ret.rx[i];
            }
        }
    }
}
