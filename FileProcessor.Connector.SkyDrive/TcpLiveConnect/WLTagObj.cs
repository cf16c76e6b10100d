/*
 * Serializable tag list wrapper and tag record holding the tagging user, x and y strings, and
 * creation time.
 */
using System;

namespace TcpLiveConnect
{
    [Serializable]
    public class WLTagsCollData
    {
        public WLTagObj[] Data { get; set; }
    }

    [Serializable]
    public class WLTagObj
    {
        //Tag ID
        public string id { get; set; }
        public WLUserObj user { get; set; }
        public string x { get; set; }
        public string y { get; set; }
        public string created_time { get; set; }
    }
}
