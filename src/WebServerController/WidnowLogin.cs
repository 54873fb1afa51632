using System;
using System.Windows.Forms;
using Gardevan.Common;

namespace WebServerController
{
    /// <summary>
    /// Login dialog. It closes with OK only when ProgramController accepts the user and password;
    /// the caller then marks the user logged in.
    /// </summary>
    public partial class WidnowLogin : Form
    {
        public WidnowLogin()
        {
            InitializeComponent();

            this.Text = ProgramController.AppName + " - " + Translate.T(this.Text);
            LabUser.Text = Translate.T(LabUser.Text);
            LabPass.Text = Translate.T(LabPass.Text);
            ButtonLogin.Text = Translate.T(ButtonLogin.Text);
            ButtonCancel.Text = Translate.T(ButtonCancel.Text);
        }

        private void ButtonLogin_Click(object sender, EventArgs e)
        {
            if (ProgramController.CheckUserLogin(InputUserName.Text.Trim(), InputPassword.Text))
            {
                this.DialogResult = DialogResult.OK;
                this.Close();
                return;
            }
            MessageBox.Show(Translate.T("Nieprawidłowy użytkownik lub hasło"), ProgramController.AppName + " - " + Translate.T("Błąd"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            InputPassword.Focus();
        }
    }
}
