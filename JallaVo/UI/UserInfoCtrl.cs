/*
 * Displays and edits company and user contact data plus a purchase key split across three boxes,
 * and drives product registration from that data. Data enters through the UserInfo2Edit setter,
 * which fills the boxes and sets the register button text; UpdateUserInfo copies the boxes back
 * into any IUserInfo, and Save validates the purchase key, writes the boxes into the edited object
 * and joins the three key parts into the key provider. Register checks mandatory fields on a
 * scratch object, saves, then retries registration methods through a dialog until one succeeds or
 * the user cancels. Each constructed control joins a static list and subscribes to an activation
 * event, and Dispose undoes both. The nested Country and Countries types build one sorted list of
 * regions from the specific cultures, which fills and resolves the country combo box.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;
using MileNex;
using JallaVo.Logic;
using JallaVo.Logic.EmailValidation;

namespace JallaVo.UI
{
    public partial class UserInfoCtrl : UserControl
    {
        #region "static variables"

        /// <summary>
        /// Registry of live controls: the constructor appends each new control and Dispose removes
        /// it, so entries stay in creation order among controls not yet disposed.
        /// </summary>
        public static List<UserInfoCtrl> ActiveUserInfoCtrls = new List<UserInfoCtrl>();

        public static UserInfoCtrl FirstActiveUserInfoCtrl
        {
            // Yields the oldest control still registered, or null once every control has been
            // disposed.
            get { return ActiveUserInfoCtrls.Count > 0 ? ActiveUserInfoCtrls[0] : null; }
        }
        #endregion

        #region "member variables"

        /// <summary>
        /// The object being edited; ShowUserInfo reads from it and Save writes into it. While it is
        /// null the boxes show the defaults of a fresh UserInfo.
        /// </summary>
        private IUserInfo m_OriginalUserInfo;
        /// <summary>
        /// Source of the key shown in the three purchase boxes and target of the joined key on
        /// Save.
        /// </summary>
        private IPurchaseKeyProvider m_PurchaseKeyProvider;
        #endregion

        #region "Constructor/Destructor"

        public UserInfoCtrl()
            : base()
        {
            // Must run first, because the lines below use btnRegister, cmbCountries and the
            // purchase boxes that it creates.
            InitializeComponent();

            // The register button starts hidden; a host sets CanRegister to true to show it.
            CanRegister = false;
            FillCountriesDdl();
            // This subscription would keep the control reachable from the singleton, which is why
            // Dispose removes it again.
            FPActivation.Instance.ActivatedVersionChanged += Activation_ActivatedVersionChanged;

            // Goes through the property rather than the field so that ShowReferenceCode fills the
            // purchase boxes right away.
            PurchaseKeyProvider = GlobalPurchaseKey.Instance;

            ActiveUserInfoCtrls.Add(this);
        }
        #endregion

        #region "properties"

        /// <summary>
        /// contains the reference to the global purchase key
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IPurchaseKeyProvider PurchaseKeyProvider
        {
            get { return m_PurchaseKeyProvider; }
            set
            {
                m_PurchaseKeyProvider = value;
                // Any assignment refreshes the boxes; assigning null clears them.
                ShowReferenceCode();
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IUserInfo UserInfo2Edit
        {
            set
            {
                // The field is set before ShowUserInfo because that method reads the property
                // back. Assigning null resets every box to defaults, which Dispose relies on.
                m_OriginalUserInfo = value;
                ShowUserInfo();
                CheckIfRegistered();
            }
            get { return m_OriginalUserInfo; }
        }

        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool CanRegister
        {
            // Backed by the button's own visibility, so no separate field exists.
            get { return btnRegister.Visible; }
            set { btnRegister.Visible = value; }
        }

        /// <summary>
        /// speichert die EditedCompanyName ".Text" Eigenschaft wenn der User auf eine andere Maske wechselt
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string EditedCompanyName
        {
            // Reads the live text box, so it includes edits that have not been saved yet.
            get { return txtCompanyName.Text; }
        }
        #endregion

        #region "events"

        /// <summary>
        /// Raised only from txtCompanyName_Leave, when the edited object already had a company name
        /// and the box is not blank.
        /// </summary>
        public event EventHandler CompanyNameEdited;
        #endregion

        #region "helper functions"

        private void FillCountriesDdl()
        {
            // The first entry is a ListItem placeholder, not a Country, so every check of
            // SelectedItem is Country treats it as no selection.
            cmbCountries.Items.Clear();
            // add the empty country as first entry in combobox list
            cmbCountries.Items.Add(new ListItem(string.Empty, null));

            // add the available countries
            foreach (Country country in UserInfoCtrl.Countries.AvailableCountries)
            {
                cmbCountries.Items.Add(country);
            }
        }

        private void ShowCompanyName()
        {
            if (UserInfo2Edit != null)
            {
                // ReadOnly follows CanChangeCompanyName; this runs again whenever the activated
                // version changes.
                txtCompanyName.Text = UserInfo2Edit.CompanyName;
                txtCompanyName.ReadOnly = !UserInfo2Edit.CanChangeCompanyName;
            }
            else
            {
                //default setting
                txtCompanyName.Text = string.Empty;
                txtCompanyName.ReadOnly = false;
            }
        }

        private void ShowReferenceCode()
        {
            // A null provider or an empty key clears all three boxes in the else branch.
            if (PurchaseKeyProvider != null && !string.IsNullOrEmpty(PurchaseKeyProvider.PurchaseKey))
            {
                string purchaseKey = PurchaseKeyProvider.PurchaseKey;

                // assume valid key with length sum of the three purchase key parts
                if (purchaseKey.Length == txtPurchase1.MaxLength + txtPurchase2.MaxLength + txtPurchase3.MaxLength)
                {
                    // The key is split only when its length equals the sum of the three MaxLength
                    // values. With maximum lengths of 5 each, the 15-character key ABCDEFGHIJKLMNO
                    // becomes ABCDE, FGHIJ and KLMNO; a key of any other length leaves the boxes
                    // unchanged.
                    txtPurchase1.Text = purchaseKey.Substring(0, txtPurchase1.MaxLength);
                    txtPurchase2.Text = purchaseKey.Substring(txtPurchase1.MaxLength, txtPurchase2.MaxLength);
                    txtPurchase3.Text = purchaseKey.Substring(txtPurchase1.MaxLength + txtPurchase2.MaxLength, txtPurchase3.MaxLength);
                }
            }
            else
            {
                txtPurchase1.Text = txtPurchase2.Text = txtPurchase3.Text = string.Empty;
            }
        }

        /// <summary>
        /// Virtual so that derived controls can show further fields. A null edited object is
        /// replaced by a new UserInfo only to supply default values.
        /// </summary>
        protected virtual void ShowUserInfo()
        {
            IUserInfo userInfo;
            if (UserInfo2Edit == null)
            {
                userInfo = new UserInfo();
            }
            else
            {
                userInfo = UserInfo2Edit;
            }

            txtAddress.Text = userInfo.CompanyAddress;
            txtCity.Text = userInfo.CompanyCity;
            txtCompanyURL.Text = userInfo.CompanyURL;
            txtEmail.Text = userInfo.CompanyMail;
            txtFax.Text = userInfo.CompanyFax;
            txtPhone.Text = userInfo.CompanyPhone;
            txtZipcode.Text = userInfo.CompanyZipCode;
            // FindCountry matches the stored value against full name, two-letter and three-letter
            // code; if nothing matches, SelectedItem becomes null. Selecting a Country raises
            // SelectedIndexChanged, which adjusts the layout.
            cmbCountries.SelectedItem = Countries.AvailableCountries.FindCountry(userInfo.CompanyCountry);

            txtUserName.Text = userInfo.UserName;
            txtUserDepartment.Text = userInfo.UserDepartment;
            txtUserTitle.Text = userInfo.UserFunction;
            txtUserPhone.Text = userInfo.UserPhone;
            txtUserFax.Text = userInfo.UserFax;
            txtUserEmail.Text = userInfo.UserMail;
            chkUserWantsEmails.Checked = userInfo.WantsToReceiveEmails;
            txtZipCodeExtra.Text = userInfo.CompanyZipCodeExtra;
            txtState.Text = userInfo.CompanyState;

            // Handled last and apart from the rest because it also sets ReadOnly.
            ShowCompanyName();
        }

        /// <summary>
        /// Copies every box into info and ignores a null argument. The country is written as the
        /// three-letter region code, for example DEU for Germany, and only when a real Country is
        /// selected; with the placeholder selected, the previous CompanyCountry stays.
        /// </summary>
        public void UpdateUserInfo(IUserInfo info)
        {
            if (info != null)
            {
                info.CompanyName = txtCompanyName.Text;
                info.CompanyAddress = txtAddress.Text;
                info.CompanyZipCode = txtZipcode.Text;
                info.CompanyCity = txtCity.Text;
                info.CompanyPhone = txtPhone.Text;
                info.CompanyFax = txtFax.Text;
                info.CompanyMail = txtEmail.Text;
                info.CompanyURL = txtCompanyURL.Text;
                info.UserName = txtUserName.Text;
                info.UserDepartment = txtUserDepartment.Text;
                info.UserFunction = txtUserTitle.Text;
                info.UserMail = txtUserEmail.Text;
                info.UserPhone = txtUserPhone.Text;
                info.UserFax = txtUserFax.Text;
                info.WantsToReceiveEmails = chkUserWantsEmails.Checked;

                if (cmbCountries.SelectedItem is Country)
                {
                    info.CompanyCountry = ((Country)cmbCountries.SelectedItem).ThreeLetterIsoSTD;
                }

                info.CompanyZipCodeExtra = txtZipCodeExtra.Text;
                info.CompanyState = txtState.Text;
            }
        }

        /// <summary>
        /// Saves the user info and the reference code
        /// </summary>
        public void Save()
        {
            string invalidReason = string.Empty;
            if (!IsValid(out invalidReason))
            {
                // Validation fails before anything is written, so an invalid key leaves both the
                // edited object and the provider untouched.
                throw new Exception(invalidReason);
            }

            // When nothing is being edited, UpdateUserInfo does nothing and only the key is
            // stored.
            UpdateUserInfo(UserInfo2Edit);

            if (PurchaseKeyProvider != null)
            {
                // Plain concatenation of the three boxes, the reverse of the split in
                // ShowReferenceCode.
                PurchaseKeyProvider.PurchaseKey = txtPurchase1.Text + txtPurchase2.Text + txtPurchase3.Text;
            }

            // Only a concrete UserInfo is persisted here; other IUserInfo implementations only get
            // their properties set.
            if (UserInfo2Edit is UserInfo)
            {
                ((UserInfo)UserInfo2Edit).Save();
            }            
        }

        public bool IsValid(out string reasonInvalid)
        {
            // Clears every error icon on the control, including those set by CheckIfCanRegister.
            errProvider.Clear();

            reasonInvalid = string.Empty;
            string purchaseKey = txtPurchase1.Text + txtPurchase2.Text + txtPurchase3.Text;
            // Three blank boxes count as valid; otherwise the message of the exception from
            // ThrowIfNotValid becomes the reason and is shown at the third box.
            if (!string.IsNullOrEmpty(purchaseKey))
            {
                try
                {
                    PurchaseKeyHandler.ThrowIfNotValid(purchaseKey);
                }
                catch (Exception ex)
                {
                    reasonInvalid = ex.Message;
                    errProvider.SetError(txtPurchase3, reasonInvalid);
                }
            }

            return string.IsNullOrEmpty(reasonInvalid);
        }

        private void CheckIfRegistered()
        {
            // The button text is taken from one of two resources, depending on the global sent
            // flag.
            if (GlobalVariables.HasRegistrationInfoBeenSend)
            {
                btnRegister.Text = ResLocator.GetResStr("Res_Reregister");
            }
            else
            {
                btnRegister.Text = ResLocator.GetResStr("Res_Register");
            }
        }

        #endregion

        #region "private helper functions"

        /// <summary>
        /// changes the appearance depending on the given country code
        /// </summary>
        protected void AdjustLayout(string countryCode)
        {
            // A null code leaves visibility and positions as they are.
            if (countryCode == null) return; // check for exceptional case

            // One flag drives both the extra zip code row and the state row.
            bool adjustedVisibility = UserInfo.IsAccountWithExtendedAddressInfo(countryCode);

            // change Visibility for the extended address properties
            lblZipcodeExtra.Visible = txtZipCodeExtra.Visible = adjustedVisibility;
            lblState.Visible = txtState.Visible = adjustedVisibility;

            if (adjustedVisibility)
            {
                // The zip box is made to end where the extra-zip label starts, and the country row
                // moves below the state row; with the zip box at left 100 and the label at left
                // 180, the width becomes 80.
                txtZipcode.Width = lblZipcodeExtra.Left - txtZipcode.Left; // adjust size of txt box
                lblCountry.Top = cmbCountries.Top = lblState.Bottom + cmbCountries.Margin.Top+1;
            }
            else
            {
                // Without the extended rows, the country row takes over the state row's position
                // so that no gap remains.
                txtZipcode.Width = txtState.Width;
                lblCountry.Top = cmbCountries.Top = lblState.Top;
            }
        }

        /// <summary>
        /// Controls if the registration has the minimal required info (those entries
        /// tagged with 'mandatory_reg').
        /// </summary>
        private bool CheckIfCanRegister(out Exception ex)
        {
            ex = null;
            bool res = true;
            // Checks a scratch UserInfo filled from the boxes, so the edited object is not changed
            // before Save.
            UserInfo userInfo = new UserInfo();
            UpdateUserInfo(userInfo);

            // Each error is cleared before its check, so a field fixed since the last attempt
            // loses its icon. The checks do not stop at the first failure, so every missing field
            // is marked.
            errProvider.SetError(txtCompanyName, string.Empty);
            if (String.IsNullOrEmpty(userInfo.CompanyName))
            {
                res = false;
                errProvider.SetError(txtCompanyName, ResLocator.GetResStr("Res_Err_MustBeFilledIn"));
            }

            errProvider.SetError(txtAddress, string.Empty);
            if (String.IsNullOrEmpty(userInfo.CompanyAddress))
            {
                res = false;
                errProvider.SetError(txtAddress, ResLocator.GetResStr("Res_Err_MustBeFilledIn"));
            }

            errProvider.SetError(txtCity, string.Empty);
            if (String.IsNullOrEmpty(userInfo.CompanyCity))
            {
                res = false;
                errProvider.SetError(txtCity, ResLocator.GetResStr("Res_Err_MustBeFilledIn"));
            }

            errProvider.SetError(txtZipcode, string.Empty);
            if (String.IsNullOrEmpty(userInfo.CompanyZipCode))
            {
                res = false;
                errProvider.SetError(txtZipcode, ResLocator.GetResStr("Res_Err_MustBeFilledIn"));
            }

            errProvider.SetError(txtEmail, string.Empty);
            // The company email must pass the regular-expression check; a failure gets the same
            // must-be-filled-in message as an empty field.
            EmailChecker chk = new EmailChecker(EMailValidationType.RegulareExpression);
            if (!chk.IsValid(userInfo.CompanyMail))
            {
                res = false;
                errProvider.SetError(txtEmail, ResLocator.GetResStr("Res_Err_MustBeFilledIn"));
            }

            if (!res)
            {
                // One summary exception is handed back through ex; the caller decides whether to
                // throw it.
                ex = new Exception(ResLocator.GetResStr("Res_Err_FillInAllInfo"));
            }

            return res;
        }

        public bool Register()
        {
            bool succeed = false;

            Exception ex;
            if (!CheckIfCanRegister(out ex))
            {
                // Throws the summary exception built by CheckIfCanRegister.
                throw ex;
            }
            // Save can throw for an invalid purchase key; btnRegister_Click catches that and shows
            // the message.
            Save();

            Registrator reg = new Registrator(UserInfo2Edit);

            using (RegistrationMethodFrm frm = new RegistrationMethodFrm(reg))
            {
                // The first attempt uses the web service without showing the dialog; the dialog
                // appears only after a failure.
                frm.RegistrationMethod = RegistrationMethod.Webservice;
                do
                {
                    RegistrationMethod regMethod = frm.RegistrationMethod;
                    if (regMethod == RegistrationMethod.Webservice)
                    {
                        // show a waing screen
                        WaitScreen.CreateDelayedWaitingScreen(null, ResLocator.GetResStr("Res_Info_PleaseWait"), 0);
                        // Pumps messages so the wait screen can paint before the blocking send.
                        Application.DoEvents();
                    }

                    // None counts as success without sending anything, because the short-circuit
                    // skips SendRegistrationInfo.
                    succeed = (regMethod == RegistrationMethod.None) || reg.SendRegistrationInfo(regMethod, out ex);

                    WaitScreen.HideLoadingScreen();

                    // A failure that carries no exception shows no message and goes straight to
                    // the dialog.
                    if (!succeed && ex != null)
                    {
                        MessageBox.Show(ex.Message, ProductName);
                    }
                    else
                    {
                        if (regMethod == RegistrationMethod.Print)
                        {
                            MessageBox.Show(ResLocator.GetResStr("Res_Info_WhatToDoWithRegInfo"));
                        }
                        else if (regMethod == RegistrationMethod.Webservice)
                        {
                            MessageBox.Show(ResLocator.GetResStr("Res_Info_RegWSSuccessful"));
                        }
                    }
                    // DialogResult is reset before the dialog is shown again. The loop ends on
                    // success or when the dialog returns anything but OK, and the next pass reads
                    // the method chosen in it.
                    frm.DialogResult = DialogResult.Cancel;
                } while (!succeed && frm.ShowDialog() == DialogResult.OK);
            }
            // False when the user cancels the dialog after a failed attempt.
            return succeed;
        }

        private void OnCompanyNameEdited()
        {
            // The null check covers the case where nobody subscribed.
            if (CompanyNameEdited != null)
            {
                CompanyNameEdited(this, EventArgs.Empty);
            }
        }
        #endregion

        #region "eventhandling"

        /// <summary>
        /// Ereignisbehandlung für das Verlassen der Textbox mit sicherstellung daß nur gültige Emailadressen
        /// angegeben werden.
        /// </summary>
        /// <param name="sender">Übergabe des Nachrichtenverursacher</param>
        /// <param name="e">Übergabe der Ereignisargumente</param>
        private void EmailTextBox_Leave(object sender, EventArgs e)
        {
            // Shared by the company and the user email boxes, so the sender is cast instead of
            // naming a box.
            TextBox txtBox = (TextBox)sender;

            // Empty or whitespace-only text is accepted without a check.
            if (txtBox.Text.Trim().Length > 0)
            {
                EmailChecker mail = new EmailChecker();
                mail.ValidationType = EMailValidationType.RegulareExpression;
                mail.ValidateEMail(txtBox.Text);

                // An invalid address is undone, the user is told, and focus returns to the box.
                if (!mail.Validated)
                {
                    // Eingabe rückgängig machen
                    txtBox.Undo();
                    MessageBox.Show(ResLocator.GetResStr("Res_Err_EmailNotValid"));
                    txtBox.Focus();
                }
            }
        }

        private void txtZipcode_Leave(object sender, EventArgs e)
        {
            if (String.IsNullOrEmpty(txtZipcode.Text)) return;// if zipcode is empty nothing to check

            // A result of -1 from GetInteger is treated as non-numeric input, and the last edit is
            // undone.
            int zipCode = txtZipcode.Text.GetInteger(-1);
            if (zipCode == -1)
            {
                // undo the false input
                txtZipcode.Undo();
            }
        }

        private void txtZipCodeExtra_Leave(object sender, EventArgs e)
        {
            if (String.IsNullOrEmpty(txtZipCodeExtra.Text)) return;// if zipcode is empty nothing to check

            // Same rule as txtZipcode_Leave, applied to the extra zip code box.
            int zipCodeExtra = txtZipCodeExtra.Text.GetInteger(-1);
            if (zipCodeExtra == -1)
            {
                // undo the false input
                txtZipCodeExtra.Undo();
            }
        }

        private void cmbCountries_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Choosing the empty placeholder leaves the layout as it is.
            if (cmbCountries.SelectedItem is Country)
            {
                AdjustLayout(((Country)cmbCountries.SelectedItem).ThreeLetterIsoSTD);
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
        }

        private void btnRemoveLogo_Click(object sender, EventArgs e)
        {
        }

        private void txtCompanyName_Leave(object sender, EventArgs e)
        {
            // The check applies only when the edited object already has a company name. A blank
            // box then shows a message and takes focus back; any other text raises
            // CompanyNameEdited.
            if (UserInfo2Edit == null) return;
            if (!string.IsNullOrEmpty(UserInfo2Edit.CompanyName))
            {
                if (txtCompanyName.Text.Trim().Length == 0)
                {
                    MessageBox.Show(ResLocator.GetResStr("Res_Err_EmptyCompanyName"), ProductName);
                    txtCompanyName.Focus();
                }
                else
                {
                    // trigger change
                    OnCompanyNameEdited();
                }
            }
        }

        private void btnRegister_Click(object sender, EventArgs e)
        {
            try
            {
                Register();
                // Runs only when Register did not throw; every exception, including validation
                // failures, ends up in the message box.
                CheckIfRegistered();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, ProductName);
            }
        }

        private void Activation_ActivatedVersionChanged(object sender, EventArgs e)
        {
            // Reapplies the company name and its ReadOnly state from the edited object.
            ShowCompanyName();
        }

        protected override void Dispose(bool disposing)
        {
            // The IsDisposed check keeps a second Dispose call from unregistering twice. Assigning
            // null through UserInfo2Edit resets the boxes before the components are disposed.
            if (disposing && !IsDisposed)
            {
                FPActivation.Instance.ActivatedVersionChanged -= Activation_ActivatedVersionChanged;
                ActiveUserInfoCtrls.Remove(this);

                UserInfo2Edit = null;
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);

            // Dropping the handlers means the control no longer references its subscribers.
            CompanyNameEdited = null;
        }
        #endregion

        #region "public static helper class"

        /// <summary>
        /// Repräsentiert ein Land mit dem jeweils dazugehörigem CultureInfo.
        /// </summary>
        public class Country : IComparable
        {
            /// <summary>Liefert TRUE wenn das angegebene Land verfügbar ist.</summary>
            public static bool IsValidCountry(string twoLetterIsoSTD)
            {
                // Validity depends only on whether a RegionInfo can be built from the code; the
                // empty full name plays no part.
                return new Country(String.Empty, twoLetterIsoSTD).IsValid;
            }

            #region " - Constructors - "
            public Country(RegionInfo region)
                : this(region.DisplayName, region.TwoLetterISORegionName)
            {
                // Keeps the given region so the Region getter never has to build one.
                m_Region = region;
            }

            public Country(string fullName, string twoLetterIsoSTD)
            {
                m_FullName = fullName;
                // Stored in upper case; a null code leaves the empty default.
                if (twoLetterIsoSTD != null)
                    m_TwoLetterIsoSTD = twoLetterIsoSTD.ToUpper();
            }
            #endregion

            #region " - Private Member - "
            private string m_FullName = String.Empty;
            private string m_TwoLetterIsoSTD = String.Empty;
            private RegionInfo m_Region = null;
            /// <summary>
            /// Ensures a failing lookup is tried only once; later reads return null without
            /// retrying.
            /// </summary>
            private bool m_TriedLoadingRegion = false;
            #endregion

            #region " - Properties - "
            public string FullName
            {
                get
                {
                    return m_FullName;
                }
            }

            public RegionInfo Region
            {
                get
                {
                    // if not already initalized get RegionInfo else return initalized member
                    if (m_Region == null && !m_TriedLoadingRegion)
                    {
                        try
                        {
                            // The RegionInfo constructor throws for an unknown name, for example
                            // an empty code; the catch leaves m_Region null, which makes the
                            // country invalid.
                            m_Region = new RegionInfo(this.TwoLetterIsoSTD);
                        }
                        catch { }
                        m_TriedLoadingRegion = true;
                    }
                    return m_Region;
                }
            }

            public bool IsValid
            {
                get
                {
                    return this.Region != null;
                }
            }

            public string TwoLetterIsoSTD
            {
                get
                {
                    return m_TwoLetterIsoSTD;
                }
            }

            public string ThreeLetterIsoSTD
            {
                get
                {
                    // Invalid countries yield an empty string, so UpdateUserInfo would store an
                    // empty country.
                    if (IsValid)
                        return Region.ThreeLetterISORegionName;
                    return String.Empty;
                }
            }
            #endregion

            #region " - Methods - "
            public override string ToString()
            {
                return FullName;
            }

            public override bool Equals(object obj)
            {
                Country other = obj as Country;
                if (other != null)
                {
                    // Two countries are equal when either their two-letter codes or their full
                    // names match, ignoring case.
                    return String.Compare(this.TwoLetterIsoSTD, other.TwoLetterIsoSTD, true) == 0 ||
                        String.Compare(this.FullName, other.FullName, true) == 0;
                }

                return base.Equals(obj);
            }

            public override int GetHashCode()
            {
                // The hash uses only the two-letter code; an empty code hashes to 0.
                if (String.IsNullOrEmpty(TwoLetterIsoSTD))
                    return 0;
                return TwoLetterIsoSTD.GetHashCode();
            }

            public int CompareTo(object obj)
            {
                // Orders by full name with string CompareTo; any object that is not a Country
                // sorts after this one.
                if (obj is Country)
                    return this.FullName.CompareTo(((Country)obj).FullName);

                return -1;
            }
            #endregion
        }

        /// <summary>Collection of Countries.</summary>
        public class Countries : CollectionBase
        {
            #region " - Static Constructors - "
            /// <summary>
            /// Returns the first country in the list that matches the current region
            /// </summary>
            public static Country CurrentRegionCountry
            {
                get
                {
                    // Looks up the current region's two-letter code; returns null when that region
                    // is not in the list.
                    return Countries.AvailableCountries.FindCountry(
                        RegionInfo.CurrentRegion.TwoLetterISORegionName);
                }
            }
            #endregion

            #region " - Constructors - "
            public Countries()
            {
            }
            #endregion

            #region " - Properties - "
            /// <summary>
            /// Gets the element at the specified index in the read-only list.
            /// </summary>
            public Country this[int i]
            {
                get
                {
                    return (Country)InnerList[i];
                }
            }

            public bool CountryExist(string IsoCodeOrFullName)
            {
                return this[IsoCodeOrFullName] != null;
            }

            /// <summary>
            /// Resolves through FindCountry, so a full name or a three-letter code also works here.
            /// </summary>
            public Country this[string TwoLetterISOSTD]
            {
                get
                {
                    return FindCountry(TwoLetterISOSTD);
                }
            }
            #endregion

            #region " - Methods - "
            /// <summary>
            /// Find the specified Country 
            /// </summary>
            public Country FindCountry(string IsoCodeOrFullName)
            {
                Country found = null;

                // The first country that matches, ignoring case under the current culture, by full
                // name, two-letter or three-letter code wins; for example DE, deu and the display
                // name all find the same entry.
                IComparer<string> cmp = StringComparer.CurrentCultureIgnoreCase;
                foreach (Country current in this)
                {
                    if (cmp.Compare(current.FullName, IsoCodeOrFullName) == 0 ||
                        cmp.Compare(current.TwoLetterIsoSTD, IsoCodeOrFullName) == 0 ||
                        cmp.Compare(current.ThreeLetterIsoSTD, IsoCodeOrFullName) == 0)
                    {
                        found = current;
                        break;
                    }
                }
                return found;
            }

            public void Add(Country c)
            {
                // Contains uses the Equals override, so a region that several cultures share is
                // kept only once, as the first one added.
                if (!List.Contains(c))
                    List.Add(c);
            }

            public void Sort()
            {
                // Relies on Country.CompareTo, so the list ends up ordered by full name.
                InnerList.Sort();
            }
            #endregion

            #region " - Private Static Methods - "
            /// <summary>
            /// Runs once, when AvailableCountries is initialised, and builds the list every combo
            /// box uses.
            /// </summary>
            private static Countries GetAvailableCountries()
            {
                Countries countries = new Countries();

                foreach (CultureInfo culture in CultureInfo.GetCultures(CultureTypes.SpecificCultures))
                {
                    RegionInfo temp = null;
                    try
                    {
                        // The LCID is tried first and the culture name second; a culture for which
                        // both fail is skipped.
                        temp = new RegionInfo(culture.LCID);
                    }
                    catch { }

                    if (temp == null)
                    {
                        try
                        {
                            temp = new RegionInfo(culture.Name);
                        }
                        catch { }
                    }

                    if (temp != null)
                    {
                        countries.Add(new Country(temp));
                    }
                }
                // Sorting by display name keeps the combo box entries in alphabetical order.
                countries.Sort();
                return countries;
            }
            #endregion

            #region " - Public Static Members - "
            /// <summary>
            /// Stores the available countries
            /// </summary>
            public static Countries AvailableCountries = GetAvailableCountries();
            #endregion
        }
        #endregion
    }
}
