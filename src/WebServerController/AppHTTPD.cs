using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace WebServerController
{
    internal class AppHTTPD
    {
        public AppHTTPD()
        {
        }

        public void RunNginx()
        {
        }

        private void ButtonBrowseApache_Click(object sender, EventArgs e)
        {
            // The dialog is modal, suggests httpd.exe as the file name and lists only .exe files;
            // the chosen path is read only when the user confirms with OK.
            using (OpenFileDialog ofd = new OpenFileDialog())
            {
                ofd.FileName = "httpd.exe";
                ofd.Filter = "Aplikacje (*.exe)|*.exe";
                ofd.Title = "Wybierz Aplikację Apache 2.4";

                if (ofd.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        string path = ofd.FileName;
                    }
                    catch (System.Security.SecurityException ex)
                    {
                        // The user lacks appropriate permissions to read files, discover paths, etc.
                        MessageBox.Show("Security error.\n\nError message: " + ex.Message +
                        "\n\nDetails:\n\n" + ex.StackTrace);
                    }
                }
            }
        }

        public void RunPHP()
        {
            // The -c value is wrapped in double quotes so a directory path containing spaces stays
            // a single argument.
            string php = string.Format(@"php-cgi.exe -b 127.0.0.1:9123 -c ""{0}""", Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "devices.json"), DateTime.Now.ToLongTimeString());
        }
    }
}
