/*
 * Contracts for destination connector plugins: a plugin creates a new IFileDestination or an
 * options control for a given one, and the control hands out its WinForms Control through
 * GetControl, with a separate metadata interface.
 */
using System.Windows.Forms;
using DorroTia;

namespace FileProcessor.Infrastructure.SharedContracts
{
    public interface IBaseFileDestinationCtrl
    {
        IFileDestination FileDestination { get; set; }

        void Save();

        string Title { get; set; }

        Control GetControl();
    }

    public interface IDestConnectorPlugin
    {
        string Title { get; }

        IFileDestination CreateNewDestination();

        IBaseFileDestinationCtrl CreateOptionsCtrl(IFileDestination dst);
    }

    public interface IDestConnectorPluginMetadata
    {
        string DestConnectorType { get;}

        string Company { get;}

        bool CanWrite { get; }

        bool IsPluginUsable { get; }
    }
}
