/*
 * Collects the user's and company's details with the activation state and sends them as a
 * registration in one of three ways: a web service call, a binary file the user saves, or a
 * printed page. CanUseRegistrationInfo checks the preconditions of a method, and
 * SendRegistrationInfo runs the matching private routine. On success it sets a global flag and
 * saves the user info; on failure it logs any exception. CreateWSRegistration builds the record
 * used by both the web service and the file path. Printing formats the same details as text lines
 * and pages them through m_Strings and m_CurLine, which PrintRegistrationInfo resets before each
 * job. BinaryOPPRegistrationWS writes registration files with BinaryFormatter and reads activation
 * files back through a binder that maps incoming type names onto a fixed set of types.
 */
using System;
using System.Text;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.Drawing.Printing;
using MileNex;

namespace JallaVo.Logic
{
    public class Registrator
    {
        #region Fields (4) 

        /// <summary>
        /// Source of every company and user field copied into the web service record and the
        /// printed text.
        /// </summary>
        private IUserInfo m_UserInfo;
        /// <summary>
        /// Lines of the current print job. PrintRegistrationInfo fills them and document_PrintPage
        /// uses them up page by page.
        /// </summary>
        private string[] m_Strings;
        /// <summary>
        /// Index of the next line of m_Strings to print. Zero also tells document_PrintPage to draw
        /// the title heading, so it is reset before each job.
        /// </summary>
        private int m_CurLine = 0;
        /// <summary>
        /// Body text font. Its height also sets the blank gap drawn below the title.
        /// </summary>
        private Font m_PrintFont = new Font("Arial", 10);

        #endregion Fields 

        #region Constructors (1) 

        public Registrator(IUserInfo userInfo)
        {
            UserInfo = userInfo;
        }

        #endregion Constructors 

        #region Properties (3) 

        private IUserInfo UserInfo
        {
            get { return m_UserInfo; }
            set { m_UserInfo = value; }
        }

        /// <summary>
        /// The activation state is read from the shared singleton on every access, so each record
        /// reflects the current state.
        /// </summary>
        private FPActivation Activation
        {
            get { return FPActivation.Instance; }
        }

        #endregion Properties 

        #region Methods (26) 

        // Public Methods (7) 

        public static bool CanRegisterThroughWebservice(out string reason)
        {
            // The checks run in order: internet connection first, then whether the web service URL
            // can be reached. reason holds the localized message of the first failing check and
            // stays empty when the result is true.
            reason = string.Empty;
            bool ret = true;

            if (!Internet.HasInternet())
            {
                ret = false;
                reason = ResLocator.GetResStr("RES_ERR_NoInternetConnection");
            }

            // The site is probed only when a connection exists, so at most one failure message is
            // produced.
            if (ret)
            {
                try
                {
                    using (JallaVo.ProgRegistration.WebService webService = new JallaVo.ProgRegistration.WebService())
                    {
                        if (!Internet.IsWebSiteAvailable(webService.Url))
                        {
                            ret = false;
                            reason = ResLocator.GetResStr("RES_ERR_RegWsNotAvailable");
                        }
                    }
                }
                catch (Exception ex)
                {
                    ret = false;
                    // Creating the proxy or probing its URL may throw. That case is reported as
                    // "not available", with the exception text appended after a line break.
                    reason = string.Format("{0}\n{1}", ResLocator.GetResStr("RES_ERR_RegWsNotAvailable"), ex.Message);
                }
            }
            return ret;
        }

        public void SendRegistrationInOtherThread(RegistrationMethod regMethod)
        {
            // The worker runs the object-typed overload. Its bool result and exception never reach
            // this caller, and a failure shows up only in the log written by SendRegistrationInfo.
            Thread thread = new Thread(new ParameterizedThreadStart(SendRegistrationInfo));
            // The worker gets the caller's cultures so that culture-dependent work on it, such as
            // formatting, matches the calling thread.
            thread.CurrentCulture = Thread.CurrentThread.CurrentCulture;
            thread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
            thread.Start(regMethod);
        }

        private void SendRegistrationInfo(object regMethod)
        {
            // ParameterizedThreadStart passes an object, so it is cast back to the enum here.
            SendRegistrationInfo((RegistrationMethod)regMethod);
        }

        public bool SendRegistrationInfo(RegistrationMethod regMethod)
        {
            Exception ex = null;
            // Convenience overload. The exception is dropped, but it is still logged by the
            // overload it calls.
            return SendRegistrationInfo(regMethod, out ex);
        }

        public bool SendRegistrationInfo(RegistrationMethod regMethod, out Exception ex)
        {
            bool ret = false;
            ex = null;

            // A value that matches none of the three branches leaves ret false and ex null, so
            // nothing gets logged.
            if (regMethod == RegistrationMethod.Print)
            {
                ret = PrintRegistrationInfo(out ex);
            }
            else if (regMethod == RegistrationMethod.Webservice)
            {
                ret = RegisterThroughWebservice(out ex);
            }
            else if (regMethod == RegistrationMethod.SaveToFile)
            {
                ret = RegisterThroughFile(out ex);
            }
            if (ret)
            {
                // The flag is set only when the chosen method reported success.
                GlobalVariables.HasRegistrationInfoBeenSend = true;

                // Only the concrete UserInfo class is saved here. Other IUserInfo implementations
                // are left as they are.
                UserInfo userInfo = UserInfo as UserInfo;
                if (userInfo != null)
                {
                    userInfo.Save();
                }
            }
            else if (ex != null)
            {
                // Failures that carry an exception are logged; the caller still receives false.
                ExceptionHandler.LogException(ex);
            }
            return ret;
        }

        public bool CanUseRegistrationInfo(RegistrationMethod regMethod, out string reasonNot)
        {
            // Saving to a file has no precondition. An unknown method returns false with an empty
            // reason.
            reasonNot = string.Empty;

            bool ret = false;

            if (regMethod == RegistrationMethod.Print)
            {
                ret = CanPrintRegistrationInfo(out reasonNot);
            }
            else if (regMethod == RegistrationMethod.Webservice)
            {
                ret = CanRegisterThroughWebservice(out reasonNot);
            }
            else if (regMethod == RegistrationMethod.SaveToFile)
            {
                ret = true;
            }
            return ret;
        }

        // Private Methods (17) 

        private bool RegisterThroughWebservice(out Exception ex)
        {
            // Availability is checked again here, so a direct call fails early. A failed check
            // turns the reason text into the returned exception.
            ex = null;
            string reason;

            bool ret = false;
            if (CanRegisterThroughWebservice(out reason))
            {
                try
                {
                    JallaVo.ProgRegistration.WSRegistration ws = CreateWSRegistration();

                    using (JallaVo.ProgRegistration.WebService webService = new JallaVo.ProgRegistration.WebService())
                    {
                        // Any exception from the call is caught below and returned through ex,
                        // with ret left false.
                        webService.Register(ws);
                    }
                    // ret is set before the activation check, so the registration counts as sent
                    // even if what follows fails. The check's out exception is not used.
                    ret = true;
                    Exception exep;
                    ActivationKeyChecker.Checker.CheckForActivationKey(false, out exep);
                }
                catch (Exception exep)
                {
                    ex = exep;
                }
            }
            else
            {
                ex = new Exception(reason);
            }
            return ret;
        }

        /// <summary>
        /// Cancelling the dialog returns false with ex null, so SendRegistrationInfo logs nothing
        /// for a cancel.
        /// </summary>
        private bool RegisterThroughFile(out Exception ex)
        {
            ex = null;
            bool ret = false;
            SaveFileDialog dialog = null;
            try
            {
                dialog = new SaveFileDialog();
                // The filter shows only registration files. With RegExtension ".ropp" it reads
                // "label (.ropp)|*.ropp".
                dialog.Filter = ResLocator.GetResStr("Res_RegistrationFile") + " (" + BinaryOPPRegistrationWS.RegExtension + ")|*" + BinaryOPPRegistrationWS.RegExtension;
 
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    JallaVo.ProgRegistration.WSRegistration ws = CreateWSRegistration();
                    // The same record that the web service receives is written to the chosen path
                    // in binary form.
                    BinaryOPPRegistrationWS.SaveRegistration(dialog.FileName, ws);
                    ret = true;
                }
            }
            catch (Exception exep)
            {
                ex = exep;
            }
            finally
            {
                dialog.Dispose();
            }
            return ret;
        }

        public JallaVo.ProgRegistration.WSRegistration CreateWSRegistration()
        {
            // Shared by the web service and file paths. The country comes from the machine's
            // current region, not from the user info. ProgId is fixed to the PrintJobLauncher
            // program.
            JallaVo.ProgRegistration.WSRegistration ws = 
            new JallaVo.ProgRegistration.WSRegistration
            {
                CompanyName = this.UserInfo.CompanyName,
                CompanyEmail = this.UserInfo.CompanyMail,
                CompanyFax = this.UserInfo.CompanyFax,
                CompanyPhone = this.UserInfo.CompanyPhone,
                CompanyAddress = this.UserInfo.CompanyAddress,
                CompanyCity = this.UserInfo.CompanyCity,
                CompanyZipCode = this.UserInfo.CompanyZipCode,
                CompanyWebsite = this.UserInfo.CompanyURL,
                CompanyCountryIsoCde = System.Globalization.RegionInfo.CurrentRegion.TwoLetterISORegionName,
                UserName = this.UserInfo.UserName,
                UserDepartment = this.UserInfo.UserDepartment,
                UserEmail = this.UserInfo.UserMail,
                UserPhone = this.UserInfo.UserPhone,
                UserFax = this.UserInfo.UserFax,
                IsActivated = Activation.IsActivated,
                HardwareID = Activation.HardwareID.ToString(),
                ReferenceCode = GlobalVariables.PurchaseKey,
                ActivationName = Activation.ActivationName,
                ComputerName = System.Environment.MachineName,
                ProgId = JallaVo.ProgRegistration.ProgramId.PrintJobLauncher
            };


            // The temporary activation period is sent only when both flags hold. Otherwise
            // TempStart and TempDurationInTicks keep their default values.
            if (Activation.IsInTrialOrTempActivated &&
                Activation.TempActivationHandler.TemporaryActivated)
            {
                ws.TempStart = Activation.TempActivationHandler.TempActivation.Start;
                // The length goes as TimeSpan ticks, which are 100-nanosecond units.
                ws.TempDurationInTicks = Activation.TempActivationHandler.TempActivation.Length.Ticks;
            }

            // The version comes from the executable's file version. The revision part is dropped,
            // leaving major.minor.build.
            FileVersionInfo info = FileVersionInfo.GetVersionInfo(Application.ExecutablePath);
            ws.VersionID = string.Format("{0}.{1}.{2}", info.FileMajorPart, info.FileMinorPart, info.FileBuildPart);
            ws.WantsToReceiveEmails = this.UserInfo.WantsToReceiveEmails;
            return ws;
        }

        /// <summary>
        /// Only checks that at least one printer is installed. The reason is fixed English text,
        /// not a resource string.
        /// </summary>
        private bool CanPrintRegistrationInfo(out string reason)
        {
            reason = string.Empty;

            bool ret = true;
            if (PrinterSettingsEx.InstalledPrinters().Count == 0)
            {
                ret = false;
                reason = "No printers available.";
            }
            return ret;
        }

        private bool PrintRegistrationInfo(out Exception ex) 
        {
            ex = null;
            string reason = string.Empty;
            bool ret = false;
            if (CanPrintRegistrationInfo(out reason))
            {
                try
                {
                    // AppendLine ends every line, so splitting on '\n' leaves an empty last
                    // element that prints as a blank row. Where the newline is "\r\n", each line
                    // keeps its '\r'.
                    m_Strings = CreateRegistrationInfoString().ToString().Split('\n');
                    // Resetting to zero makes the first page draw the title again.
                    m_CurLine = 0;
                    // GetPrintingDocument throws when the user cancels the print dialog. That
                    // exception is caught below and wrapped.
                    using (PrintDocument doc = GetPrintingDocument())
                    {
                        // Print raises PrintPage again for as long as the handler sets
                        // HasMorePages.
                        doc.PrintPage += new PrintPageEventHandler(document_PrintPage);
                        doc.Print();
                    }
                    ret = true;
                }
                catch(Exception exep)
                {
                    ex = new Exception(ResLocator.GetResStr("RES_ERR_RegWsNotAvailable"), exep);
                }
            }
            else 
            {
                ex = new Exception(reason);
            }
            
            return ret;
        }

        private void document_PrintPage(object sender, PrintPageEventArgs e)
        {
            int lineNr = 0;

            float textHeight = 0;
            // Coordinates and sizes from here on are in points. bounds holds the margin area.
            RectangleF bounds = TextPrinter.UsePoints(e);
            float x = bounds.Left, y = bounds.Top;

            int linesPerPage = (int)(bounds.Height / m_PrintFont.GetHeight(e.Graphics));

            // m_CurLine is zero only before any body line is printed, so the 12 pt bold,
            // underlined title appears on the first page only.
            if (m_CurLine == 0)
            {
                string stringToPrint = string.Format("{0} Registration", GlobalVariables.ProgramName);
                Font font = new Font(m_PrintFont.FontFamily, 12, FontStyle.Bold | FontStyle.Underline, GraphicsUnit.Point);
                SizeF stringSize = e.Graphics.MeasureString(stringToPrint, font, (int)bounds.Width, StringFormat.GenericDefault);
                e.Graphics.DrawString(stringToPrint, font, Brushes.Black, new RectangleF(x, y, stringSize.Width, stringSize.Height), TextPrinter.DrawFormat);
                // y moves past the title plus one blank body line. For example, a 19-point title
                // with an 11.5-point font height moves y down by 30.5.
                y += (textHeight = stringSize.Height + m_PrintFont.GetHeight(e.Graphics));
            }

            // A line that would cross the bottom margin is moved to the next page.
            while (m_Strings.Length > m_CurLine)
            {
                string stringToPrint = m_Strings[m_CurLine];
                // Measured at the margin width, so a long line wraps, and its height covers all of
                // its rows.
                SizeF stringSize = e.Graphics.MeasureString(stringToPrint, m_PrintFont, (int)bounds.Width, StringFormat.GenericDefault);

                float rowTextHeight = y + stringSize.Height;
                // The y > top test lets a line taller than the page print at the top of a fresh
                // page, so every page advances at least one line.
                if (rowTextHeight > bounds.Bottom && y > bounds.Top)
                {
                    break;
                }
                e.Graphics.DrawString(m_Strings[m_CurLine], m_PrintFont, Brushes.Black, new RectangleF(x, y, stringSize.Width, stringSize.Height), TextPrinter.DrawFormat);
                y += textHeight = stringSize.Height;
                lineNr += 1;
                m_CurLine += 1;
            }

            // More pages follow while unprinted lines remain. The next call resumes from
            // m_CurLine.
            e.HasMorePages = m_Strings.Length > m_CurLine;
        }

        private PrintDocument GetPrintingDocument()
        {
            // The returned document outlives the dialog and is disposed by the caller's using
            // block.
            PrintDocument ret = null;

            using (PrintDialog printDialog = new PrintDialog())
            {
                printDialog.Document = new PrintDocument();
                printDialog.AllowSelection = false;

                try
                {
                    // Preselects the first installed printer. If that fails, for example because
                    // the list is empty, the dialog's default is kept.
                    printDialog.Document.PrinterSettings.PrinterName = PrinterSettingsEx.InstalledPrinters()[0];
                }
                catch { }

                DialogResult result = printDialog.ShowDialog();
                // Either OK or Yes counts as confirmation. Anything else throws, and the caller
                // treats that as a failed print.
                if (result == DialogResult.OK || result == DialogResult.Yes)
                {
                    ret = printDialog.Document;
                    return ret;
                }
                else
                {
                    throw new Exception("Printing canceled");
                }
            }
        }

        private StringBuilder CreateRegistrationInfoString()
        {
            // Fixed English labels, one line per field, in the same order as the web service
            // record.
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.AppendLine("Company name: " + this.UserInfo.CompanyName);
            stringBuilder.AppendLine("Company e-mail: " + this.UserInfo.CompanyMail);
            stringBuilder.AppendLine("Company fax: " + this.UserInfo.CompanyFax);
            stringBuilder.AppendLine("Company phone: " + this.UserInfo.CompanyPhone);
            stringBuilder.AppendLine("Company street: " + this.UserInfo.CompanyAddress);
            stringBuilder.AppendLine("Company city: " + this.UserInfo.CompanyCity);
            stringBuilder.AppendLine("Company zipcode: " + this.UserInfo.CompanyZipCode);
            stringBuilder.AppendLine("Company website: " + this.UserInfo.CompanyURL);

            stringBuilder.AppendLine("User name: " + this.UserInfo.UserName);
            stringBuilder.AppendLine("User Department: " + this.UserInfo.UserDepartment);
            stringBuilder.AppendLine("User e-mail: " + this.UserInfo.UserMail);
            stringBuilder.AppendLine("User phone: " + this.UserInfo.UserPhone);
            stringBuilder.AppendLine("User fax: " + this.UserInfo.UserFax);

            stringBuilder.AppendLine(String.Format("Hardware ID: {0}", FPActivation.Instance.HardwareID));
            stringBuilder.AppendLine("Machine name: " + System.Environment.MachineName);
            stringBuilder.AppendLine("Program: " + GlobalVariables.ProgramName);

            FileVersionInfo info = FileVersionInfo.GetVersionInfo(Application.ExecutablePath);
            stringBuilder.AppendLine("Version ID: " + info.FileMajorPart.ToString() + "." + info.FileMinorPart.ToString() + "." + info.FileBuildPart.ToString());

            // The dealer reference line is left out only when the key is null. An empty key still
            // prints the label.
            if (GlobalVariables.PurchaseKey != null)
            {
                stringBuilder.AppendLine("Dealer Reference: " + GlobalVariables.PurchaseKey);
            }

            return stringBuilder;
        }

        #endregion Methods 
    }

    /// <summary>
    /// Registration and activation files are stored in binary, using the extensions declared below.
    /// </summary>
    public class BinaryOPPRegistrationWS
    {
        /// <summary>
        /// Serializes the whole WSRegistration graph. FileMode.Create makes the file or replaces an
        /// existing one.
        /// </summary>
        public static void SaveRegistration(string file, JallaVo.ProgRegistration.WSRegistration registration)
        {
            System.IO.FileStream fileStream = null;
            try
            {
                // Create truncates an existing file, so no old bytes trail the new data.
                fileStream = new System.IO.FileStream(file, System.IO.FileMode.Create);
                System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bf = 
                    new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                bf.Serialize(fileStream, registration);
            }
            finally
            {
                // The stream may be null if its constructor threw, so it is closed only when it
                // exists.
                if (fileStream != null)
                {
                    fileStream.Close();
                }
            }
        }

        /// <summary>
        /// Opens an existing file; a missing file throws to the caller. Deserializes through
        /// WebserviceBinder, then passes the rebuilt key to SetActivation and returns its result. A
        /// type the binder rejects throws SerializationException, which is not caught here.
        /// </summary>
        public static bool ReadActivation(string file)
        {
            WebserviceObjDeserialiser<JallaVo.ProgRegistration.WSActivationKey> wsAct;
            using (System.IO.FileStream stream = new System.IO.FileStream(file, System.IO.FileMode.Open))
            {
                System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bf =
                    new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                bf.Binder = new WebserviceBinder();
                wsAct = 
                    (WebserviceObjDeserialiser<JallaVo.ProgRegistration.WSActivationKey>)
                    bf.Deserialize(stream);
            }
            return ActivationKeyChecker.Checker.SetActivation(wsAct.Object);
        }

        /// <summary>
        /// Public static fields that callers can change. The save dialog filter reads RegExtension
        /// at the time it is built.
        /// </summary>
        public static string RegExtension = ".ropp";
        public static string ActExtension = ".aopp";

        private class WebserviceBinder : System.Runtime.Serialization.SerializationBinder
        {
            /// <summary>
            /// Value types accepted in the stream when they are not already a property type of
            /// WSActivationKey.
            /// </summary>
            private static readonly Type[] s_ValueTypes =
            {
                typeof(string), typeof(bool), typeof(byte), typeof(char), typeof(short), typeof(int), typeof(long),
                typeof(float), typeof(double), typeof(decimal), typeof(DateTime), typeof(TimeSpan), typeof(Guid)
            };

            public override Type BindToType(string assemblyName, string typeName)
            {
                // Any type name containing "WSActivationKey", from any assembly, maps to the
                // wrapper. The formatter then runs the wrapper's constructor in place of the
                // stored type.
                if (typeName.IndexOf("WSActivationKey") > -1) return typeof(WebserviceObjDeserialiser<JallaVo.ProgRegistration.WSActivationKey>);

                // Next, the exact property types of WSActivationKey are accepted, along with the
                // element type of an array property or the underlying type of a nullable one.
                foreach (System.Reflection.PropertyInfo prop in typeof(JallaVo.ProgRegistration.WSActivationKey).GetProperties())
                {
                    Type propType = prop.PropertyType;
                    if (typeName == propType.FullName) return propType;
                    Type innerType = propType.IsArray ? propType.GetElementType() : Nullable.GetUnderlyingType(propType);
                    if (innerType != null && typeName == innerType.FullName) return innerType;
                }

                foreach (Type valueType in s_ValueTypes)
                {
                    if (typeName == valueType.FullName) return valueType;
                }

                // Any other type name stops deserialization.
                throw new System.Runtime.Serialization.SerializationException("Unexpected type in activation file: " + typeName);
            }
        }

        /// <summary>
        /// The formatter builds this type through its (info, context) constructor. That constructor
        /// copies the stored members onto a fresh T, so the stream's own type is never
        /// instantiated.
        /// </summary>
        [Serializable()]
        private class WebserviceObjDeserialiser<T> : System.Runtime.Serialization.ISerializable
        {
            private T m_Obj;

            #region Properties (1) 

            public T Object
            {
                get { return m_Obj; }
            }

            #endregion Properties 

            #region Constructors (1) 

            /// <summary>
            /// Each public property of T is read from info by its own name and type. If a name is
            /// missing from the stream, GetValue throws SerializationException.
            /// </summary>
            public WebserviceObjDeserialiser(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            {
                CreateObject();
                System.Reflection.PropertyInfo[] props = m_Obj.GetType().GetProperties();

                foreach (System.Reflection.PropertyInfo prop in props)
                {
                    prop.SetValue(m_Obj, info.GetValue(prop.Name, prop.PropertyType), null);
                }
            }

            #endregion Constructors 

            #region Methods (2) 

            // Private Methods (1) 

            private void CreateObject()
            {
                Type t = typeof(T);
                // T must have a public parameterless constructor.
                System.Reflection.ConstructorInfo info = t.GetConstructor(new Type[] { });
                m_Obj = (T)info.Invoke(new object[] { });
            }

            // Public Methods (1) 

            public void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            {
            }

            #endregion Methods 
        }
    }
}
