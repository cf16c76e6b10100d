/*
 * Item kinds given by IItemObj.getItemType, spelled like the lower-case type strings such as
 * "file" and "folder".
 */
namespace TcpLiveConnect
{
   public enum WLItemTypeEnum
    {
        file,
        folder,
        album,
        audio,
        photo,
        video
    }
}
