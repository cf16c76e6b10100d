/*
 * Serializable records for a user, an extended user profile, an item's sharing access, and one
 * image variant whose type text maps to WLImageSizeEnum.
 */
using System;

namespace TcpLiveConnect
{
    [Serializable]
    public class WLUserObj
    {
        //user that created the item.
        public string id { get; set; }
        public string name { get; set; }
    }

    [Serializable]
    public class WLUserInfoObj : WLUserObj
    {
        public string first_name { get; set; }
        public string last_name { get; set; }
        public string link { get; set; }
        public string gender { get; set; }
        public string locale { get; set; }
        //MM/DD/YYYY HH:MM:SS PM/AM
        public string updated_time { get; set; } 
    }

    [Serializable]
    public class WLItemSharedObj
    {
        //User access type, either USER, FRIENDS (see Levels of access) or EVERYONE
        public string access { get; set; }
    }

    /// <summary>
    /// One entry of a photo's images array; WLPhotoObj.getImageType returns the first entry whose
    /// getImageSize equals the requested size.
    /// </summary>
    [Serializable]
    public class WLImageTypeObj
    {
        public string height { get; set; }
        public string width { get; set; }
        public string source { get; set; }
        public string type { get; set; }

        /// <summary>
        /// Compares type, ignoring case, with small, album, normal and full in that order; any
        /// other text yields thumbnail, so "FULL" gives full and "medium" gives thumbnail.
        /// </summary>
        public WLImageSizeEnum getImageSize()
        {
            if (this.type.Equals(WLImageSizeEnum.small.ToString(), StringComparison.OrdinalIgnoreCase))
                return WLImageSizeEnum.small;
            else if (this.type.Equals(WLImageSizeEnum.album.ToString(), StringComparison.OrdinalIgnoreCase))
                return WLImageSizeEnum.album;
            else if (this.type.Equals(WLImageSizeEnum.normal.ToString(), StringComparison.OrdinalIgnoreCase))
                return WLImageSizeEnum.normal;
            else if (this.type.Equals(WLImageSizeEnum.full.ToString(), StringComparison.OrdinalIgnoreCase))
                return WLImageSizeEnum.full;
            else
                return WLImageSizeEnum.thumbnail; //default
        }
    }
}
