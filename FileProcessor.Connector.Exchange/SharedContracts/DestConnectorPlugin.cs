using System.ComponentModel.Composition;
using FileProcessor.Connector.Exchange.Logic;
using FileProcessor.Connector.Exchange.UI;
using FileProcessor.Infrastructure.SharedContracts;
using DorroTia;

namespace FileProcessor.Connector.Exchange.SharedContracts
{
    /// <summary>
    /// The plugin which allows the usage of an Exchange mailbox folder as a file dest. It can only
    /// be read from, so it is not offered where a location must be written to.
    /// </summary>
    [Export(typeof(IDestConnectorPlugin))]
    [ExportMetadata("DestConnectorType", "Exchange")]
    [ExportMetadata("Company", "Brightfield")]
    [ExportMetadata("CanWrite", false)]
    [ExportMetadata("IsPluginUsable", true)]
    public class DestConnectorPlugin : IDestConnectorPlugin
    {
        #region IDestConnectorPlugin Members

        public string Title
        {
            get { return "Microsoft Exchange"; }
        }

        public IFileDestination CreateNewDestination()
        {
            return new ExchangeFileDestination();
        }

        public IBaseFileDestinationCtrl CreateOptionsCtrl(IFileDestination dst)
        {
            return new ucExchangeFileDestination() { FileDestination = dst };
        }

        public override string ToString()
        {
            return Title;
        }

        #endregion
    }
}
