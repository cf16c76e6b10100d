using System.ComponentModel.Composition;
using FileProcessor.Connector.SkyDrive.Logic;
using FileProcessor.Connector.SkyDrive.UI;
using FileProcessor.Infrastructure.SharedContracts;
using DorroTia;

namespace FileProcessor.Connector.SkyDrive.SharedContracts
{
    /// <summary>
    /// The plugin which allows the usage of SkyDrive as a file dest.
    /// </summary>
    [Export(typeof(IDestConnectorPlugin))]
    [ExportMetadata("DestConnectorType", "SkyDrive")]
    [ExportMetadata("Company", "Brightfield")]
    [ExportMetadata("CanWrite", true)]
    [ExportMetadata("IsPluginUsable", true)]
    public class DestConnectorPlugin : IDestConnectorPlugin
    {
        #region IDestConnectorPlugin Members

        /// <summary>
        /// The Title of the plugin.
        /// </summary>
        public string Title
        {
            // Also used by ToString, so this text is what the host shows for the plugin.
            get { return "Microsoft SkyDrive"; }
        }

        /// <summary>
        /// Creates a new FileDestination of the type which is provided by this plugin.
        /// </summary>
        /// <returns></returns>
        public IFileDestination CreateNewDestination()
        {
            // Each call returns a fresh destination that holds no shared state.
            return new SkyDriveFileDestination();
        }

        /// <summary>
        /// Creates a new options page for the given file dest.
        /// </summary>
        /// <param name="dst"></param>
        /// <returns></returns>
        public IBaseFileDestinationCtrl CreateOptionsCtrl(IFileDestination dst)
        {
            // The control is handed the destination it edits before it is returned.
            return new ucSkyDriveFileDestination() { FileDestination = dst };
        }

        /// <summary>
        /// The string-representation of this plugin.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return Title;
        }

        #endregion
    }
}
