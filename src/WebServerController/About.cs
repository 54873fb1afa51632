/*
 * Fills the About dialog at construction: the title gets the program's name as a prefix, and the
 * translated "Wersja:" label gets the assembly version appended.
 */
using System.Reflection;
using System.Windows.Forms;
using Gardevan.Common;

namespace WebServerController
{
    /// <summary>
    /// The program's name and version.
    /// </summary>
    public partial class About : Form
    {
        public About()
        {
            InitializeComponent();

            this.Text = ProgramController.AppName + " - " + Translate.T(this.Text);
            LabName.Text = ProgramController.AppName;
            LabVersion.Text = Translate.T(LabVersion.Text) + " " + Assembly.GetExecutingAssembly().GetName().Version;
            ButtonOK.Text = Translate.T(ButtonOK.Text);
        }
    }
}
