/*
 * Finds destination connector plugins once, through MEF, and hands them out through a single
 * shared instance. The static constructor creates the instance, and its private constructor runs
 * discovery. Discovery fills an ImportMany field from this assembly plus an optional Connectors
 * folder, or from an empty container inside the designer. Three built-in connectors are exported
 * here with metadata, and each creates its own destination object and options control. Discovery
 * errors are logged and not rethrown.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using FileProcessor.Infrastructure.SharedContracts;
using MileNex;
using System.Reflection;
using System.ComponentModel.Composition;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.ComponentModel.Composition.Hosting;
using System.Text;
using System.ComponentModel.Composition.Primitives;
using JallaVo.UI.FileDestinationOptions;
using JallaVo.Logic;
using DorroTia;

namespace JallaVo.Connectors
{
    /// <summary>
    /// Discovery runs only from the private constructor, so the plugin list is fixed for the life
    /// of the process.
    /// </summary>
    public class ConnectorManager
    {
        /// <summary>
        /// Assigned in the static constructor, so discovery runs once, the first time the class is
        /// touched, and the runtime serialises that initialisation across threads.
        /// </summary>
        private static readonly ConnectorManager _Instance;

        /// <summary>
        /// Set by ComposeParts; each Lazy defers creating its plugin until Value is read, while its
        /// metadata can be read first. Can remain null if discovery fails, since errors are only
        /// logged.
        /// </summary>
        [ImportMany(typeof(IDestConnectorPlugin))]
        private IEnumerable<Lazy<IDestConnectorPlugin, IDestConnectorPluginMetadata>> _DestConnectorPlugins;

        static ConnectorManager()
        {
            _Instance = new ConnectorManager();
        }

        private ConnectorManager()
        {
            DiscoverConnectorPlugins();
        }

        public static ConnectorManager Instance
        {
            get
            {
                return _Instance;
            }
        }

        /// <summary>
        /// True when the host process is named devenv (case and surrounding spaces ignored) or
        /// LicenseManager reports design time; either check alone is enough.
        /// </summary>
        private bool IsDesignMode()
        {
            //Check if running in VS Designer using the process name and the System.ComponentModel.LicenseManager
            bool isDesignMode = false;
            // The Process object returned by GetCurrentProcess is disposed by the using block once
            // its name has been read.
            using (Process p = Process.GetCurrentProcess())
            {
                isDesignMode = p.ProcessName.ToLower().Trim() == "devenv";
            }

            bool isDesignTime = (LicenseManager.UsageMode == LicenseUsageMode.Designtime);

            return (isDesignMode || isDesignTime);
        }

        /// <summary>
        /// Collects the plugins built into this assembly and those in the Connectors folder beside
        /// the executable.
        /// </summary>
        private void DiscoverConnectorPlugins()
        {
            try
            {
                if (IsDesignMode())    //Can't use directorycatalog when in designer (otherwise you'll get errors)
                {
                    // An empty container still satisfies ImportMany, so in the designer the plugin
                    // list is empty rather than null.
                    CompositionContainer ctr = new CompositionContainer();
                    AttributedModelServices.ComposeParts(ctr, this);
                }
                else
                {
                    var catalog = new AggregateCatalog();
                    // The built-in connectors below are exported from this assembly and are picked
                    // up here.
                    catalog.Catalogs.Add(new AssemblyCatalog(Assembly.GetExecutingAssembly()));
                    // The plug-in folder sits beside the executable; without it only the built-in
                    // connectors are offered.
                    string pluginFolder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Connectors");
                    if (Directory.Exists(pluginFolder))
                    {
                        // DirectoryCatalog loads every .dll in the folder; an assembly with
                        // unloadable types can raise the ReflectionTypeLoadException handled
                        // below.
                        catalog.Catalogs.Add(new DirectoryCatalog(pluginFolder));
                    }
                    var container
                        = new CompositionContainer(catalog);

                    AttributedModelServices.ComposeParts(container, this);
                }
            }
            catch (ReflectionTypeLoadException ex)
            {
                // Puts each loader message on its own line after a header; this summary is logged
                // as a second entry after the original exception.
                StringBuilder sb = new StringBuilder();
                sb.AppendLine("Unable to load one or more of the requested types");
                foreach (Exception exSub in ex.LoaderExceptions)
                {
                    sb.AppendLine(exSub.Message);
                }
                ExceptionHandler.LogException(ex);
                ExceptionHandler.LogException(new Exception(sb.ToString()));
            }
            catch (Exception ex)
            {
                // Any other failure is logged and swallowed, so the singleton still gets built and
                // callers must cope with an empty or missing plugin list.
                ExceptionHandler.LogException(ex);
            }
        }

        /// <summary>
        /// Returns the imported sequence as it is; filter on each item's Metadata before reading
        /// Value, so that unwanted plugins are never instantiated.
        /// </summary>
        public IEnumerable<Lazy<IDestConnectorPlugin, IDestConnectorPluginMetadata>> DestConnectorPlugins
        {
            get
            {
                return _DestConnectorPlugins;
            }
        }
    }

    /// <summary>
    /// The exported metadata is read back through the Lazy metadata view; DestConnectorType tells
    /// this LocalOrNetwork connector apart from the FTP and Web ones.
    /// </summary>
    [Export(typeof(FileProcessor.Infrastructure.SharedContracts.IDestConnectorPlugin))]
    [ExportMetadata("DestConnectorType", "LocalOrNetwork")]
    [ExportMetadata("Company", "Lorlelio")]
    [ExportMetadata("CanWrite", true)]
    [ExportMetadata("IsPluginUsable", true)]
    public class LocalFileDestConnectorPlugin : IDestConnectorPlugin
    {
        public string Title
        {
            get
            {
                // Looked up by resource key on every read, unlike the fixed FTP title.
                return ResLocator.GetResStr("Res_LocalNetwork");
            }
        }

        public IFileDestination CreateNewDestination()
        {
            return new LocalFileDestination();
        }

        public IBaseFileDestinationCtrl CreateOptionsCtrl(IFileDestination dst)
        {
            // Each call builds a new control and binds it to the given destination through its
            // FileDestination property.
            return new LocalFileDestinationCtrl() { FileDestination = dst };
        }

        /// <summary>
        /// WinForms list and combo controls display items through ToString, so this plugin appears
        /// under its title.
        /// </summary>
        public override string ToString()
        {
            return Title;
        }
    }

    [Export(typeof(FileProcessor.Infrastructure.SharedContracts.IDestConnectorPlugin))]
    [ExportMetadata("DestConnectorType", "FTP")]
    [ExportMetadata("Company", "Lorlelio")]
    [ExportMetadata("CanWrite", true)]
    [ExportMetadata("IsPluginUsable", true)]
    public class FTPDestConnectorPlugin : IDestConnectorPlugin
    {
        public string Title
        {
            get
            {
                return "FTP";
            }
        }

        public IFileDestination CreateNewDestination()
        {
            return new FTPFileDestination();
        }

        public IBaseFileDestinationCtrl CreateOptionsCtrl(IFileDestination dst)
        {
            return new FTPFileDestinationCtrl() { FileDestination = dst };
        }

        public override string ToString()
        {
            return Title;
        }

    }

    [Export(typeof(IDestConnectorPlugin))]
    [ExportMetadata("DestConnectorType", "Web")]
    [ExportMetadata("Company", "Lorlelio")]
    [ExportMetadata("CanWrite", true)]
    [ExportMetadata("IsPluginUsable", true)]
    public class WebDestConnectorPlugin : IDestConnectorPlugin
    {
        public string Title
        {
            get
            {
                return ResLocator.GetResStr("Res_Internet");
            }
        }

        public IFileDestination CreateNewDestination()
        {
            return new WebFileDestination() ;
        }

        public IBaseFileDestinationCtrl CreateOptionsCtrl(IFileDestination dst)
        {
            return new WebFileDestinationCtrl() { FileDestination = dst };
        }

        public override string ToString()
        {
            return Title;
        }
    }
}
