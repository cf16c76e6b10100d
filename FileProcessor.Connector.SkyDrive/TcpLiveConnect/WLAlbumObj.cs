/*
 * Serializable album list wrapper, whose albums extend the shared item fields with a count string.
 */
using System;

namespace TcpLiveConnect
{
    [Serializable]
    public class WLAlbumsCollData
    {
        public WLAlbumObj[] Data { get; set; }
    }

    [Serializable]
    public class WLAlbumObj : WLItemObj
    {
        public string count { get; set; }
    }
}
