/*
 * Image size choices, each named in lower case.
 */
namespace TcpLiveConnect
{
    public enum WLImageSizeEnum
    {
        small,
        album,
        normal,
        thumbnail,
        full
    }
}
