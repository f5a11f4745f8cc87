/*
 * A one-textbox dialog. By default it accepts input shaped as organization.customer only after
 * CSharedClientHelper.CheckCustomerID approves it, and exposes the two parts as OrganizationID and
 * CustomerID. SetInfo can relabel it and turn the check off, as InitValidation does, so that OK
 * returns the typed text unchanged through FullInput.
 */
using System;
using System.Windows.Forms;
using RALVONO.Staff.ClientHelper;

namespace RALVONO.Staff.StaffSignIn
{
    public partial class FirstRunForm : Form
    {
        /// <summary>
        /// Lets callers mask the text box, as InitValidation does for approval codes.
        /// </summary>
        public char PasswordChar
        {
            get
            {
                return tbCustomerID.PasswordChar;
            }
            set
            {
                tbCustomerID.PasswordChar = value;
            }
        }

        /// <summary>
        /// True until SetInfo changes it, so the first-run use checks the ID with the service.
        /// </summary>
        bool _bCheckService = true;

        public FirstRunForm()
        {
            InitializeComponent();
        }

        public void SetInfo(string sInfo, string sInputCaption, string sExtraInfo, bool bCheckService)
        {
            lbInfo.Text = sInfo;
            lbInfo2.Text = sExtraInfo;
            gbInput.Text = sInputCaption;
            _bCheckService = bCheckService;
        }

        string _sCustomerID = "";
        public string CustomerID { get { return _sCustomerID; } }

        string _sOrgID = "";
        public string OrganizationID { get { return _sOrgID; } }

        public string FullInput { get { return tbCustomerID.Text; } }

        /// <summary>
        /// Only this handler closes the dialog with OK; Cancel comes from button2's DialogResult.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            if (_bCheckService == true)
            {
                bool bStatus = false;
                try
                {
                    string CombinedCustomerID = tbCustomerID.Text;
                    // Input must split on '.' into exactly two parts, e.g. "1234.5678" gives
                    // organization "1234" and customer "5678"; any other shape leaves the status
                    // false.
                    string[] splitResult = CombinedCustomerID.Split('.');
                    if (splitResult.Length == 2)
                    {
                        var helper = new CSharedClientHelper();
                        bStatus = helper.CheckCustomerID(CSignInApp.GetInstance.Registry, splitResult[0], splitResult[1]);
                        // The parts are kept only once the check call returns, even when it
                        // returned false.
                        _sOrgID = splitResult[0];
                        _sCustomerID = splitResult[1];
                    }
                }
                catch (Exception)
                {
                    // After a service error, the rejection message below is shown as well, since
                    // the status stayed false.
                    MessageBox.Show(MultiLang.ml.ml_string(20, "Der kunne ikke oprettes forbindelse til konfiguration-servicen. Webstedet kan være midlertidigt ude af drift. Hvis problemet vedbliver, kontakt teknisk service."));
                }

                if (!bStatus)
                {
                    MessageBox.Show(MultiLang.ml.ml_string(21, "Kunde Id er ikke godkendt"));
                    tbCustomerID.Focus();
                    return;
                }
            }

            // Setting DialogResult closes the modal dialog with OK.
            DialogResult = DialogResult.OK;
        }
    }
}
