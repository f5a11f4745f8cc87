/*
 * Dialog that picks the top work place. On load it refreshes the container's work places, binds
 * them to the drop-down and preselects the ID stored under the TopWorkPlace registry value. The
 * button writes the chosen ID back to that value and closes with OK.
 */
using System;
using System.Windows.Forms;
using RALVONO.Staff.ClientHelper;
using RALVONO.Staff.Shared;


namespace RALVONO.Staff.StaffSignIn {
	public partial class SignInSettingsForm : Form {

		private CSignInApp _app;

		public SignInSettingsForm(CSignInApp app) {
			InitializeComponent();
			_app = app;
		}

		private void SignInSettingsForm_Load(object sender, EventArgs e) {
			int nTopDef = _app.Registry.GetIntRegistryValue("", "TopWorkPlace", 2);
			_app.Container.UpdateWorkPlaces(nTopDef, false);
			// DisplayMember and ValueMember are set before DataSource, so the binding uses them
			// and SelectedValue can match on nWorkPlaceID.
			cbTopWorkPlace.DisplayMember = "sLabel";
			cbTopWorkPlace.ValueMember = "nWorkPlaceID";
			cbTopWorkPlace.DataSource = _app.Container.VWorkPlaces;
			int nTop = _app.Registry.GetIntRegistryValue("", "TopWorkPlace", nTopDef);
			cbTopWorkPlace.SelectedValue = nTop;
		}

		private void button1_Click(object sender, EventArgs e) {
			// 2 is the fallback passed to ToInt, the same default the load handler passes when
			// reading the value.
			int nTop = CConvertUtils.ToInt(cbTopWorkPlace.SelectedValue, 2);
			_app.Registry.SetIntRegistryValue("", "TopWorkPlace", nTop);
			DialogResult = DialogResult.OK;
		}
	}
}
