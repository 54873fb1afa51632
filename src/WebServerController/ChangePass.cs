using System;
using System.Windows.Forms;
using Gardevan.Aibox;
using Gardevan.Common;

namespace WebServerController
{
    /// <summary>
    /// Asks for a device's new password. The callers read InputPass after OK without checking it,
    /// so OK is given only for a password of at least 4 characters typed twice alike.
    /// </summary>
    public partial class ChangePass : Form
    {
        public AIDevice Device { get; set; } = null;

        public ChangePass()
        {
            InitializeComponent();

            this.Text = ProgramController.AppName + " - " + Translate.T(this.Text);
            LabPass.Text = Translate.T(LabPass.Text);
            LabRePass.Text = Translate.T(LabRePass.Text);
            ButtonSave.Text = Translate.T(ButtonSave.Text);
            ButtonCancel.Text = Translate.T(ButtonCancel.Text);
        }

        private void ButtonSave_Click(object sender, EventArgs e)
        {
            if (InputPass.Text.Length < 4)
            {
                MessageBox.Show(Translate.T("Hasło musi zawierać conajmniej 4 znaki"), ProgramController.AppName + " - " + Translate.T("Błąd"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                InputPass.Focus();
                return;
            }
            if (InputPass.Text != InputRePass.Text)
            {
                MessageBox.Show(Translate.T("Hasła nie pasują do siebie"), ProgramController.AppName + " - " + Translate.T("Błąd"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                InputRePass.Focus();
                return;
            }
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
