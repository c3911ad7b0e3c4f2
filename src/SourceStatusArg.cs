/*
 * Flattens a source status reply into parallel arrays, one index per source, keeping at most
 * MAX_SOURCE_COUNT (16) sources. Identity, state and run time come from each source directly.
 * Rates, jitter, fourcc codes and the nested video and audio format details are read from each
 * source's ndiHx object and its videoFormat and audioFormat members. Values such as kbps, jitter,
 * run time, field rate and sample rate stay strings as received, while ids, types, dimensions,
 * color depth, channel count and bit depth are ushorts. Dispose, which the finalizer also calls,
 * only drops the array references.
 */
using System;
using System.Linq;


namespace IPToUSB
{
    public class SourceStatusArg : EventArgs
    {
        /// <summary>
        /// This field is public static and not readonly, so changing it affects every
        /// SourceStatusArg constructed later.
        /// </summary>
        public static ushort MAX_SOURCE_COUNT = 16;
        /// <summary>
        /// This is the length of every per-source array below; index i in any of them refers to the
        /// same source.
        /// </summary>
        public ushort count;
        public ushort[] id;
        public ushort[] type;
        public string[] name;
        public ushort[] streamIdx;
        public string[] state;
        public string[] runMs;
        /// <summary>
        /// The fields from videoKbps to audioFourcc are filled from each source's ndiHx object.
        /// </summary>
        public string[] videoKbps;
        public string[] videoJitter;
        public string[] videoFourcc;
        public string[] audioKbps;
        public string[] audioJitter;
        public string[] audioFourcc;
        /// <summary>
        /// The fields from width to frameStruct come from ndiHx.videoFormat, while numChannels,
        /// sampleRate and bitDepth come from ndiHx.audioFormat.
        /// </summary>
        public ushort[] width;
        public ushort[] height;
        public string[] scan;
        public string[] fieldRate;
        public ushort[] colorDepth;
        public string[] aspectRatio;
        public string[] sampling;
        public string[] colorspace;
        public string[] quantRange;
        public string[] frameStruct;
        public ushort[] numChannels;
        public string[] sampleRate;
        public ushort[] bitDepth;

        public SourceStatusArg() { }

        ~SourceStatusArg() { Dispose(); }

        //Free up memory
        public virtual void Dispose()
        {
            this.id = null;
            this.type = null;
            this.name = null;
            this.streamIdx = null;
            this.state = null;
            this.runMs = null;
            this.videoKbps = null;
            this.videoJitter = null;
            this.videoFourcc = null;
            this.audioKbps = null;
            this.audioJitter = null;
            this.audioFourcc = null;
            this.width = null;
            this.height = null;
            this.scan = null;
            this.fieldRate = null;
            this.colorDepth = null;
            this.aspectRatio = null;
            this.sampling = null;
            this.colorspace = null;
            this.quantRange = null;
            this.frameStruct = null;
            this.numChannels = null;
            this.sampleRate = null;
            this.bitDepth = null;
        }

        public SourceStatusArg(RetStructSourceStatus stru)
        {
            //Determine count
            this.count = (ushort)stru.source.Count();

            // For example, 20 sources in the reply keep sources 0 to 15, and 0 sources give
            // zero-length arrays and skip the loop.
            if (this.count > MAX_SOURCE_COUNT)
            {
                this.count = MAX_SOURCE_COUNT;
            }

            //Set capacity
            this.id = new ushort[this.count];
            this.type = new ushort[this.count];
            this.name = new string[this.count];
            this.streamIdx = new ushort[this.count];
            this.state = new string[this.count];
            this.runMs = new string[this.count];
            this.videoKbps = new string[this.count];
            this.videoJitter = new string[this.count];
            this.videoFourcc = new string[this.count];
            this.audioKbps = new string[this.count];
            this.audioJitter = new string[this.count];
            this.audioFourcc = new string[this.count];
            this.width = new ushort[this.count];
            this.height = new ushort[this.count];
            this.scan = new string[this.count];
            this.fieldRate = new string[this.count];
            this.colorDepth = new ushort[this.count];
            this.aspectRatio = new string[this.count];
            this.sampling = new string[this.count];
            this.colorspace = new string[this.count];
            this.quantRange = new string[this.count];
            this.frameStruct = new string[this.count];
            this.numChannels = new ushort[this.count];
            this.sampleRate = new string[this.count];
            this.bitDepth = new ushort[this.count];

            //Copy data
            for (ushort i = 0; i < this.count; ++i)
            {
                this.id[i] = stru.source[i].id;
                this.type[i] = stru.source[i].type;
                this.name[i] = stru.source[i].name;
                this.streamIdx[i] = stru.source[i].streamIdx;
                this.state[i] = stru.source[i].state;
                this.runMs[i] = stru.source[i].runMs;
                // Each copied source must have ndiHx, videoFormat and audioFormat set, because
                // their members are read here without checks.
                this.videoKbps[i] = stru.source[i].ndiHx.videoKbps;
                this.videoJitter[i] = stru.source[i].ndiHx.videoJitter;
                this.videoFourcc[i] = stru.source[i].ndiHx.videoFourcc;
                this.audioKbps[i] = stru.source[i].ndiHx.audioKbps;
                this.audioJitter[i] = stru.source[i].ndiHx.audioJitter;
                this.audioFourcc[i] = stru.source[i].ndiHx.audioFourcc;
                this.width[i] = stru.source[i].ndiHx.videoFormat.width;
                this.height[i] = stru.source[i].ndiHx.videoFormat.height;
                this.scan[i] = stru.source[i].ndiHx.videoFormat.scan;
                this.fieldRate[i] = stru.source[i].ndiHx.videoFormat.fieldRate;
                this.colorDepth[i] = stru.source[i].ndiHx.videoFormat.colorDepth;
                this.aspectRatio[i] = stru.source[i].ndiHx.videoFormat.aspectRatio;
                this.sampling[i] = stru.source[i].ndiHx.videoFormat.sampling;
                this.colorspace[i] = stru.source[i].ndiHx.videoFormat.colorspace;
                this.quantRange[i] = stru.source[i].ndiHx.videoFormat.quantRange;
                this.frameStruct[i] = stru.source[i].ndiHx.videoFormat.frameStruct;
                this.numChannels[i] = stru.source[i].ndiHx.audioFormat.numChannels;
                this.sampleRate[i] = stru.source[i].ndiHx.audioFormat.sampleRate;
                this.bitDepth[i] = stru.source[i].ndiHx.audioFormat.bitDepth;
            }
        }
    }
}
