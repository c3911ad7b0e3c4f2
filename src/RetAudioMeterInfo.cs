/*
 * Plain data classes that Newtonsoft.Json maps to JSON bodies listing each channel's index, mute
 * and gain, either for transmit channels alone or for one transmit index with its receive
 * channels.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace IPToUSB
{
    public class AudioMeterInfo
    {
        public ushort idx;
        public ushort mute;
        public short gain;
    }
    public class BodyStructVolumeTx
    {
        [JsonProperty(PropertyName = "tx-channels")]
        public List<AudioMeterInfo> txChannels;
    }
    public class BodyStructVolumeMix
    {
        [JsonProperty(PropertyName = "tx-idx")]
        public ushort txIdx;
        [JsonProperty(PropertyName = "rx-channels")]
        public List<AudioMeterInfo> rxChannels;
    }
}
