/*
 * Builds an About dialog whose read-only rich text box lists product details, activation state,
 * the titles of usable destination connector plug-ins and legal notices. The constructor creates
 * bold and regular fonts from the text box's own font, swaps the header banner image and then
 * calls ShowInfo. ShowInfo writes every line through ShowSingleInfo, which relies on those fonts,
 * so they must exist before ShowInfo runs. The fonts belong to the form and are disposed together
 * with it.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using FileProcessor.Infrastructure.SharedContracts;
using MileNex;
using JallaVo.Connectors;
using JallaVo.Logic;
using JallaVo.Properties;

namespace JallaVo.UI
{
    public partial class About : frmBase
    {
        /// <summary>
        /// Both fonts are shared by every ShowSingleInfo call and disposed in Dispose when
        /// disposing is true.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification = "Used by WinFormsDesigner")]
        private Font m_BoldFont;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification = "Used by WinFormsDesigner")]
        private Font m_NormalFont;

        /// <summary>
        /// InitializeComponent must run first because the fonts copy txtGeneralInfo's font family
        /// and size, and ShowInfo must run last because it writes with those fonts.
        /// </summary>
        public About()
        {
            InitializeComponent();

            m_BoldFont = new Font(txtGeneralInfo.Font.FontFamily, txtGeneralInfo.Font.Size, FontStyle.Bold);
            m_NormalFont = new Font(txtGeneralInfo.Font.FontFamily, txtGeneralInfo.Font.Size, FontStyle.Regular);

            if (!this.IsRealDesignerMode())
            {
                // The image loaded from resources becomes the background, and the banner resource
                // is drawn in front of it.
                this.picHeader.BackgroundImage = this.picHeader.Image;
                this.picHeader.Image = Resources.aboutbox_banner_new;
            }
            
            ShowInfo();
        }

       
        private void ShowInfo()
        {
            Assembly executingAssembly = Assembly.GetExecutingAssembly();
            this.ShowSingleInfo("Product", this.ProductName);
            this.ShowSingleInfo("Version", this.ProductVersion);
            this.ShowSingleInfo("Copyright", executingAssembly.GetAttribute<AssemblyCopyrightAttribute>().Copyright);
            // Mono's Control.CompanyName is a fixed text, so the company is read from the assembly.
            this.ShowSingleInfo("Company", GlobalVariables.CompanyName);
            this.ShowSingleInfo("Website", "www.northwind.example");
            // With both arguments null, no title is written and only a newline is appended, so
            // this call leaves a blank separator line.
            this.ShowSingleInfo(null, null);

            FPActivation pActivation = FPActivation.Instance;
            this.ShowSingleInfo(ResLocator.GetResStr("Res_ActivationName"), pActivation.ActivationName);
            // Both branches show the activation title; only an activated product adds the number,
            // and only a temporary activation adds the remaining time.
            if (pActivation.IsActivated)
            {
                this.ShowSingleInfo(ResLocator.GetResStr("Res_ActivatedVersion"), pActivation.Title);
                this.ShowSingleInfo(ResLocator.GetResStr("Res_ActivationNumber"), pActivation.Number.Formated);
                if (pActivation.IsTemporaryActivated)
                {
                    // The remaining time is stored as ticks, so it is wrapped in a TimeSpan before
                    // formatting.
                    this.ShowSingleInfo(ResLocator.GetResStr("Res_TimeRemainingCaption"), DateStrings.FormatTimeSpan(new TimeSpan(pActivation.RemainingTimeInTicks)));
                }
            }
            else
            {
                this.ShowSingleInfo(ResLocator.GetResStr("Res_ActivatedVersion"), pActivation.Title);
            }

            this.ShowSingleInfo(null, null);

            // A title with a null value writes a bold "Plug-ins: " heading followed only by a
            // newline.
            this.ShowSingleInfo("Plug-ins", null);
            // Any exception while listing or creating plug-ins adds one message line; titles
            // already written stay in the box.
            try
            {
                foreach (Lazy<IDestConnectorPlugin, IDestConnectorPluginMetadata> plugin in ConnectorManager.Instance.DestConnectorPlugins)
                {
                    if ( ! plugin.Metadata.IsPluginUsable )
                        continue;
                    // Reading Value creates the plug-in instance, which may throw and is caught
                    // below; a null title becomes an empty line.
                    this.ShowSingleInfo(null, plugin.Value.Title ?? string.Empty); 
                }
            }
            catch
            {
                this.ShowSingleInfo(null, "Could not load plug-in info");
            }
            
            this.ShowSingleInfo(null, null);
            this.ShowSingleInfo("Legal information and Copyrights", null);
            // The notices go in as one untitled value, so all of it is regular text; AppendLine
            // ends each line and ShowSingleInfo adds one more newline at the end.
            StringBuilder legalInformation = new StringBuilder();
            legalInformation.AppendLine("Northwind is a registered trademark of Northwind bvba.");
            legalInformation.AppendLine();
            legalInformation.AppendLine("Microsoft.Office.Interop.Outlook.dll is owned by Microsoft.");
            legalInformation.AppendLine();
            legalInformation.AppendLine("Microsoft Exchange Web Services Managed API 2.0 (Microsoft.Exchange.WebServices.dll) is owned by Microsoft.");
            legalInformation.AppendLine("Copyright © 2012 Microsoft Corporation. All Rights Reserved.");
            legalInformation.AppendLine();
            legalInformation.AppendLine("Microsoft SkyDrive is owned by Microsoft.");
            legalInformation.AppendLine();
            legalInformation.AppendLine("despop3client is a free Library on a Code Project Open License 1.02 (CPOL).");
            legalInformation.AppendLine("Copyright © 2004 Jan Example. All rights reserved. http://www.codeproject.com/info/cpol10.aspx");
            legalInformation.AppendLine();
            legalInformation.AppendLine("Box API is owned by Box.");
            legalInformation.AppendLine("Copyright © 2013 Box. All Rights Reserved.");
            this.ShowSingleInfo(null, legalInformation.ToString());
        }

        /// <summary>
        /// The font is set before each append so that the new text takes it: ("Version", "1.2")
        /// writes "Version: " in bold, then "1.2" and a newline in regular. An empty or null title
        /// writes no label.
        /// </summary>
        private void ShowSingleInfo(string title, string value)
        {
            if (!string.IsNullOrEmpty(title))
            {
                txtGeneralInfo.SelectionFont = m_BoldFont;
                txtGeneralInfo.AppendText(title + ": ");
            }
            value = value ?? string.Empty;
            txtGeneralInfo.SelectionFont = m_NormalFont;
            txtGeneralInfo.AppendText(value + Environment.NewLine );
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // Enter and Escape also reach this button, since it is both the accept and the cancel
            // button.
            this.Close();
        }

        private void picHeader_Paint(object sender, PaintEventArgs e)
        {

        }
    }
}
