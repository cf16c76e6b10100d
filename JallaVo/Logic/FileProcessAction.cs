/*
 * Holds the print settings for processed files and performs the print. ExecuteAction points the
 * location's printer config at the chosen printer and applies it. It then prints either
 * internally, for listed extensions through FilePrinters, or through an external printer chosen
 * per file. When Windows reports no associated application and PrintUnkownFilesSelf is set, it
 * falls back to internal printing. The printer config is restored afterwards in every case,
 * failures are logged and returned as false rather than thrown, and settings persist through the
 * shared property serialization surrogate.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DorroTia;
using System.IO;
using System.ComponentModel;
using System.Drawing.Design;
using System.Security.Principal;
using System.Runtime.Serialization;
using MileNex.Serialization;
using MileNex.Logs;
using MileNex;

namespace JallaVo.Logic
{
[Serializable]
public class FileProcessAction : ISerializable
{
    public static readonly string DefaultFileExtsToPrintSelf = ".xml;.emf;.wmf;.prn;.hpgl;.png;.jpg;.jpeg;.gif;.tif;.tiff";

    /// <summary>
    /// Accepts a list separated by commas or semicolons. Blank entries are skipped, and each other
    /// trimmed entry must be a dot followed by characters other than a dot, a slash, * ? " &lt;
    /// &gt; or |. Example: ".pdf; .png" passes, "pdf" or ".tar.gz" throws naming that entry, and ""
    /// or " ; " throws because no entry was valid.
    /// </summary>
    public static void ThrowIfExtensionsToPrintSelfNotValid(string value)
    {
        System.Text.RegularExpressions.Regex rg = new System.Text.RegularExpressions.Regex(@"^\.[^\.\\\/\*\?\""<>\|]+$");
        bool hadValue = false;
        foreach (string curr in (value ?? string.Empty).Split(new char[] { ',', ';' }))
        {
            if (string.IsNullOrEmpty(curr) || curr.Trim().Length <= 0)
            {
                continue;
            }
            if (rg.IsMatch(curr.Trim()))
            {
                hadValue = true;
            }
            else
            {
                throw new Exception(string.Format(ResLocator.GetResStr("Res_Err_ValueNotValid"), curr));
            }
        }
        if (!hadValue)
        {
            throw new Exception(ResLocator.GetResStr("Res_Err_ValueCantBeEmpty"));
        }
    }
    public FileProcessAction()
	{
        ActionType = FileProcessActionType.Print;
        WaitPeriodAfterAction = 0;
        PrintUnkownFilesSelf = true;
        ForceAdobeForPdf = true;
        FileExtsToPrintSelf = DefaultFileExtsToPrintSelf;
	}

    public FileProcessAction(SerializationInfo info, StreamingContext context)
        : this()
    {
        PropsSerializationSurrogate.DefaultSetObjectData(this, info, context, null);
        if (string.IsNullOrEmpty(FileExtsToPrintSelf)) FileExtsToPrintSelf = DefaultFileExtsToPrintSelf;
    }

	public FileProcessActionType ActionType { get; set; }
    public int WaitPeriodAfterAction { get; set; }        
    public string PrinterName { get; set; }
    public string ActionTitle
    {
        // Any ActionType other than Print yields the "Print To" title.
        get
        {
            
            if (ActionType == FileProcessActionType.Print)
            {
                return "Print Action";
            }
            else
            {
                return "Print To Action";
            }
        }
    }

    public string FileExtsToPrintSelf { get; set; }
    public bool PrintUnkownFilesSelf { get; set; }
    public bool ForceAdobeForPdf { get; set; }

    public string GetPrinterThatWillBeUsed()
    {
        // Returns PrinterName for PrintTo without checking that the printer exists; every other
        // type uses the current default printer.
        if (ActionType == FileProcessActionType.PrintTo)
        {
            return PrinterName;
        }
        else
        {
            return PrinterSettingsEx.GetDefaultPrinter();
        }
    }
    
    /// <summary>
    /// Compares the file's extension, including its dot, case-insensitively against each trimmed
    /// list entry. Example: "scan.TIF" gives ".TIF", which matches ".tif"; an empty list entry
    /// matches a file with no extension.
    /// </summary>
    private bool MustFileBePrintedSelf(string file)
    {
        string ext = Path.GetExtension(file);
        return FileExtsToPrintSelf.Split(';', ',').Any(x => string.Equals(x.Trim(), ext, StringComparison.CurrentCultureIgnoreCase));
    }

    public bool ExecuteAction(PrinterConfig ptrCfg, string filePath)
    {
        bool retVal = false;
        bool printToOtherPrinter = false;
        // A separate PrintTo call is made only when the named printer exists and is not already
        // the default; otherwise the external printer uses its plain Print.
        if (ActionType == FileProcessActionType.PrintTo && PrinterSettingsEx.DoesPrinterExist(PrinterName) && PrinterSettingsEx.GetDefaultPrinter() != PrinterName)
        {
            printToOtherPrinter = true;
        }
        
        PrinterConfig prnCfgResetInfo = null;
        try
        {
            ptrCfg.PrinterName = GetPrinterThatWillBeUsed();
            // ApplySettings returns the settings needed to undo the change, and the finally block
            // applies them so the printer config is restored even when printing fails.
            prnCfgResetInfo = ptrCfg.ApplySettings();

            if (MustFileBePrintedSelf(filePath))
            {
                PrintFileSelf(filePath);
            }
            else
            {
                IExternalFilePrinter ptr = ExternalFilePrinters.GetPrinter(filePath, this);
                try
                {
                    if (printToOtherPrinter)
                    {
                        ptr.PrintTo(GetPrinterThatWillBeUsed(), filePath, WaitPeriodAfterAction);
                    }
                    else
                    {
                        ptr.Print(filePath, WaitPeriodAfterAction);
                    }
                }
                catch (System.ComponentModel.Win32Exception ex)
                {
                    // Only the missing-association error triggers the fallback, and only when
                    // PrintUnkownFilesSelf is set; every other Win32 error is rethrown and ends as
                    // a logged failure.
                    if (ex.NativeErrorCode == ExternalFilePrinters.ErrorNoAssociation && PrintUnkownFilesSelf)
                    {
                        PrintFileSelf(filePath);
                    }
                    else
                    {
                        throw;
                    }
                }
            }
            // Not reached when printing failed: PrintFileSelf logs its exceptions and rethrows
            // them, so the file counts as failed.
            retVal = true;
        }
        catch (Exception ex)
        {
            // Every failure, including one rethrown by PrintFileSelf, is logged here and becomes a
            // false result for the caller.
            ExceptionHandler.LogException(ex);
        }
        finally
        {
            if (prnCfgResetInfo != null)
                prnCfgResetInfo.ApplySettings();
        }
        return retVal;
    }

    void PrintFileSelf(string file)
    {
        ILog lg = MainLogFile.Instance;
        lg.WriteMessage("The file '{0}' must be printed by {1}", Path.GetFileName(file), GlobalVariables.ProgramName);
        try
        {
            IFilePrinter filePrinter = FilePrinters.GetPrinter(file);
            if (filePrinter != null)
            {
                filePrinter.PrintTo(this.GetPrinterThatWillBeUsed(), file);

                // WaitPeriodAfterAction is in seconds and is waited in 100 ms steps while window
                // messages are pumped. Example: 3 gives 30 steps, about 3 seconds, and zero or a
                // negative value skips the wait. The text fallback below does not wait.
                int stepsToWait = WaitPeriodAfterAction * 10;
                for (int i = 0; i < stepsToWait; i++)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(100);
                }
            }
            else
            {
                // Files without a registered internal printer are sent as plain text after a
                // warning is logged.
                lg.WriteMessage("Extension '{0}' is not supported. File will be treated as text file!", MessageType.Warning, Path.GetExtension(file));
                new BasicTextFilePrinter().PrintTo(this.GetPrinterThatWillBeUsed(), file);
            }
        }
        catch (Exception ex)
        {
            ExceptionHandler.LogException(ex);
            throw;
        }
    }

    #region ISerializable Members

    public void GetObjectData(SerializationInfo info, StreamingContext context)
    {
        PropsSerializationSurrogate.DefaultGetObjectData(this, info, context);
    }

    #endregion
}
}
