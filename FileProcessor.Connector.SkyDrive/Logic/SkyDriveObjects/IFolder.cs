/*
 * The folder shape that the helper's listings return. Folder arguments are read only for their ID.
 */
namespace FileProcessor.Connector.SkyDrive.Logic.SkyDriveObjects
{
    internal interface IFolder
    {
        string ID { get; set; }
        string Name { get; set; }
        string ParentID { get; set; }
        string Link { get; set; }
    }
}
