/*
 * Data class holding a video channel's name, type, index and show string.
 */
using Newtonsoft.Json;

namespace IPToUSB
{
    public class VideoChannelInfo
    {
        public string name;
        public ushort type;
        public ushort idx;
        public string show;
    }
}
