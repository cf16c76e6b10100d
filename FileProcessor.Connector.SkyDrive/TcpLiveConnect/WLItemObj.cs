/*
 * Serializable base record for an item: service fields kept as strings, plus the creating user,
 * sharing access, and a mapping of the type text to WLItemTypeEnum.
 */
using System;
using FileProcessor.Connector.SkyDrive.Logic.TcpConnect;

namespace TcpLiveConnect
{
    [Serializable]
    public class WLItemObj : IItemObj
    {
        //Item

        public string id { get; set; }
        public WLUserObj from { get; set; }
        public string name { get; set; }
        public string description { get; set; }
        public string link { get; set; }
        public string parent_id { get; set; }
        public string type { get; set; }
        public string upload_location { get; set; }
        public string created_time { get; set; }
        public string updated_time { get; set; }
        public WLItemSharedObj shared_with { get; set; }

        /// <summary>
        /// Tries each enum member's name against type, ignoring case, and returns the first match;
        /// unmatched text falls back to file, so both "FILE" and any unknown type give
        /// WLItemTypeEnum.file.
        /// </summary>
        public WLItemTypeEnum getItemType()
        {
            foreach (WLItemTypeEnum t in Enum.GetValues(typeof(WLItemTypeEnum)))
                if (type.Equals(t.ToString(), StringComparison.OrdinalIgnoreCase))
                    return t;

            //default
            return WLItemTypeEnum.file;
        }
    }
}
