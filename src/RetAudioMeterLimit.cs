/*
 * Data classes for a JSON body naming one transmit index, and for a reply that carries that
 * channel's volume, range, mute and gain, plus the same values for each receive channel.
 */
using Newtonsoft.Json;
using System.Collections.Generic;


namespace IPToUSB
{
    public class BodyStructAudioMeterLimit
    {
        [JsonProperty(PropertyName = "tx-idx")]
        public ushort txIdx;
    }
    public class AudioMeterLimit
    {
        public ushort idx;
        public short vol;
        public short max;
        public short min;
        public ushort mute;
        public short gain;
    }
    public class RetStructAudioMeterLimit : RetStruct
    {
        [JsonProperty(PropertyName ="tx-channel")]
        public AudioMeterLimit txChannel;
        public ushort mask;
        [JsonProperty(PropertyName = "rx-channels")]
        public List<AudioMeterLimit> rxChannels;
    }
}
