using System;

namespace TcpLiveConnect
{
    [Serializable]
    public class WLAudioData
    {
        public WLAudioObj[] Data { get; set; }
    }

    /// <summary>
    /// Every field is kept as a string, so numeric and yes/no values must be parsed by the caller.
    /// </summary>
    [Serializable]
    public class WLAudioObj : WLItemObj
    {
        //The size of this audio in bytes.
        public string size { get; set; }
        //Number of comments on this audio.
        public string comments_count { get; set; }
        //Whether comments can be made on this audio.
        public string comments_enabled { get; set; }
        //Whether the audio will be displayed or it will display iframe link to open the original source of this item e.g. youtube 
        public string is_embeddable { get; set; }
        //The audio source file, which can be used to retrieve a copy of the audio in its original source format.
        public string source { get; set; }
    }
}
