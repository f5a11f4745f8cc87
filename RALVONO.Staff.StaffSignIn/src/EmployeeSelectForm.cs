/*
 * Dialog that lets the user pick an employee and returns the chosen ID and name. On load it
 * queries employees who have a sign-in or employee code, are not deleted, have relation status 1
 * to a workplace under AllowedWorkPlaceID, and have an employment ending after today. It then
 * binds their names to the combo box. The button stores the selected nEmpID and closes with OK.
 */
namespace RALVONO.Staff.StaffSignIn
{
    using System;
    using System.Data;
    using System.Windows.Forms;
    using RALVONO.Staff.Shared;

    public partial class EmployeeSelectForm : Form
    {
        private CSignInApp _app;
        private int _nEmpID;

        public int EmpID { get { return _nEmpID; } }
        public string EmpName { get { return this.cbEmployee.Text; } }

        public EmployeeSelectForm(CSignInApp app)
        {
            InitializeComponent();
            _app = app;
        }

        private void EmployeeSelectForm_Load(object sender, EventArgs e)
        {
            try
            {
                DataTable dt = _app.DALC.GetDataTable(
                   "SELECT sName, T1.nEmpID FROM TEmployees T1, TEmpWorkPlaces T2, TWorkPlace_Flattened T3 "+
                     "WHERE dbo.RALVONO_StringCoalesce(T1.sSignInCode, T1.sEmpCode)<>'' AND T1.bDeleted=0 AND T1.nEmpID=T2.nEmpID AND T2.nRelStatus=1 AND T2.nWorkPlaceID=T3.nChildID AND T3.nParentID="+
                     _app.Settings.AllowedWorkPlaceID+
                     " AND EXISTS (SELECT 1 FROM TEmployments X1 WHERE X1.nEmpID=T1.nEmpID AND X1.ndEnd>"+
                     CDT.Today.PackedDate.ToString()+
                     ") ORDER by sName");

	            cbEmployee.DisplayMember = "sName";
	            cbEmployee.ValueMember = "nEmpID";
	            cbEmployee.DataSource = dt;

	            // With no matching employees the table is empty and this assignment throws, so the
	            // catch shows the message and sets Cancel.
	            cbEmployee.SelectedIndex = 0;

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                this.DialogResult = DialogResult.Cancel;
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
	        // EmpID stays 0 unless this handler runs.
	        _nEmpID = CConvertUtils.ToInt(cbEmployee.SelectedValue);
	        DialogResult = DialogResult.OK;
        }
    }
}
