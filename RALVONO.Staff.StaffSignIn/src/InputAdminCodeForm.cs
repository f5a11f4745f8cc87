/*
 * A modal code prompt whose OK and Cancel buttons close it with that result; Code returns the
 * typed text.
 */
using System.Windows.Forms;

namespace RALVONO.Staff.StaffSignIn
{
    public partial class InputAdminCodeForm : Form
    {
        public string Code
        {
            get
            {
                return tbCode.Text;
            }
        }

        public InputAdminCodeForm()
        {
            InitializeComponent();
        }
    }
}
