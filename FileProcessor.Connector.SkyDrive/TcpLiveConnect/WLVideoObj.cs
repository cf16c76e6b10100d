using System;

namespace TcpLiveConnect
{
    [Serializable]
    public class WLVideoData
    {
        public WLVideoObj[] Data { get; set; }
    }

    /// <summary>
    /// Inherits every photo field, including images and getImageType, so a video can be asked for
    /// its sizes the same way.
    /// </summary>
    [Serializable]
    public class WLVideoObj : WLPhotoObj
    {
        //Duration of video in seconds
        public string duration { get; set; }
        //Video bitrate
        public string bitrat { get; set; }
    }
}
