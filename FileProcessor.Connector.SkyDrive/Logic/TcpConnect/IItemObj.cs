/*
 * An item contract whose lower-case property names mirror the JSON field names, such as id,
 * parent_id and created_time, that SkyDriveHelper also reads. getItemType gives the item kind as
 * WLItemTypeEnum next to the raw type string.
 */
using System.Linq;
using TcpLiveConnect;

namespace FileProcessor.Connector.SkyDrive.Logic.TcpConnect
{
    public interface IItemObj
    {

        string created_time { get; set; }
        string description { get; set; }
        WLUserObj from { get; set; }
        WLItemTypeEnum getItemType();
        string id { get; set; }
        string link { get; set; }
        string name { get; set; }
        string parent_id { get; set; }
        WLItemSharedObj shared_with { get; set; }
        string type { get; set; }
        string updated_time { get; set; }
        string upload_location { get; set; }
    }
}
