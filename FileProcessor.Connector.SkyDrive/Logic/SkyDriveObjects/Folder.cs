/*
 * Plain mutable holder for one JSON folder row, filled by SkyDriveHelper's folder listings.
 */
namespace FileProcessor.Connector.SkyDrive.Logic.SkyDriveObjects
{
    internal class Folder : IFolder
    {
        public string ID { get; set; }

        public string Name { get; set; }

        public string ParentID { get; set; }

        public string Link { get; set; }
    }
}
