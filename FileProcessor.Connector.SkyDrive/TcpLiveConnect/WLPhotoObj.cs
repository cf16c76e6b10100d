using System;

namespace TcpLiveConnect
{
    [Serializable]
    public class WLPhotoData
    {
        public WLPhotoObj[] Data { get; set; }
    }

    [Serializable]
    public class WLPhotoObj : WLItemObj
    {
        //photo

        //The size of this photo in bytes.
        public string size { get; set; }
        //Number of comments on this photo.
        public string comments_count { get; set; }
        //Whether comments can be made on this photo.
        public string comments_enabled { get; set; }
        //Number of tags on this photo.
        public string tags_count { get; set; }
        //Whether tags can be made on this photo.
        public string tags_enabled { get; set; }
        //The picture file, which is a file with a JPG extension that represents the image. This can be used in an HTML IMG tag to display the photo on a Web page.
        public string picture { get; set; }
        //The photo source file, which contains the image data indicated by source's type element. This can be used to retrieve a copy of the photo in its original source format.(e.g. Google Picasa)
        public string source { get; set; }
        //A list of objects that compose the source file data of the photo.
        public WLImageTypeObj[] images { get; set; }
        //The time at which this photo was taken.
        public string when_taken { get; set; }
        //The height of the original, uncropped, and unscaled photo in pixels.
        public string height { get; set; }
        //The width of the original, uncropped, and unscaled photo in pixels.
        public string width { get; set; }

        /// <summary>
        /// Returns the first entry whose type maps to the requested size, or null when images is
        /// null or nothing matches.
        /// </summary>
        public WLImageTypeObj getImageType(WLImageSizeEnum eImageType)
        {
            if (this.images == null)
                return null;

            // Entries whose type is unrecognised map to thumbnail, so asking for thumbnail can
            // return one of them.
            foreach (WLImageTypeObj wlImage in this.images)
            {
                if (wlImage.getImageSize() == eImageType)
                    return wlImage;
            }

            return null;
        }
    }
}
