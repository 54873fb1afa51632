using System;
using System.Data.SQLite;
using System.Windows.Forms;
using Gardevan.Common;

namespace WebServerController
{
    /// <summary>
    /// Adds a group, or edits the one given by EditId. Group names are unique, as groups are
    /// deleted by name.
    /// </summary>
    public partial class GroupAdd : Form
    {
        public bool Edit { get; set; } = false;
        public int EditId { get; set; } = 0;
        public string EditName { get; set; } = null;

        public GroupAdd()
        {
            InitializeComponent();

            this.Text = ProgramController.AppName + " - " + Translate.T(this.Text);
            LabName.Text = Translate.T(LabName.Text);
            LabAddress.Text = Translate.T(LabAddress.Text);
            LabDesc.Text = Translate.T(LabDesc.Text);
            ButtonAdd.Text = Translate.T(ButtonAdd.Text);
            ButtonCancel.Text = Translate.T(ButtonCancel.Text);
        }

        private void GroupAdd_Load(object sender, EventArgs e)
        {
            // ButtonAdd_Click uses this shared connection without opening it, so saving relies on
            // Load having opened it.
            if (ProgramController._DbConnection.State != System.Data.ConnectionState.Open)
                ProgramController._DbConnection.Open();

            // EditId 0 skips the load even when Edit is true. The UPDATE then matches no row and
            // ends in the save-failure message.
            if (Edit && EditId != 0)
            {
                using (var cmd = new SQLiteCommand("SELECT * FROM groups WHERE Id = ?", ProgramController._DbConnection))
                {
                    cmd.Parameters.Add(new SQLiteParameter("Id", EditId));
                    using (SQLiteDataReader rdr = cmd.ExecuteReader())
                    {
                        // When no row has this id, Edit is cleared, so saving inserts a new group
                        // instead of updating.
                        if (rdr.Read())
                        {
                            // Name is read without a null check, so the column must hold text. A
                            // NULL Address or Desc shows as empty.
                            InputGroupName.Text = rdr.GetString(rdr.GetOrdinal("Name"));
                            InputGroupAddress.Text = rdr.IsDBNull(rdr.GetOrdinal("Address")) ? "" : rdr.GetString(rdr.GetOrdinal("Address"));
                            InputGroupDesc.Text = rdr.IsDBNull(rdr.GetOrdinal("Desc")) ? "" : rdr.GetString(rdr.GetOrdinal("Desc"));
                        }
                        else Edit = false;
                    }
                }
            }
        }

        private void ButtonAdd_Click(object sender, EventArgs e)
        {
            // Only the name is trimmed, so "  A " is checked and saved as "A". Address and
            // description are stored as typed.
            string name = InputGroupName.Text.Trim();
            if (string.IsNullOrWhiteSpace(name))
            {
                MessageBox.Show(Translate.T("Podaj unikalną nazwę obiektu."), Translate.T("Błąd"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                InputGroupName.Focus();
                return;
            }

            // When adding, 0 is passed as the excluded id, so every row with this name counts
            // unless a group has Id 0. When editing, the group's own row is excluded, so keeping
            // its name passes.
            using (var cmd = new SQLiteCommand("SELECT COUNT(*) FROM groups WHERE Name = ? AND Id != ?", ProgramController._DbConnection))
            {
                // The ? placeholders are bound by position, so parameters must be added in the
                // order they appear in the SQL text.
                cmd.Parameters.Add(new SQLiteParameter("Name", name));
                cmd.Parameters.Add(new SQLiteParameter("Id", Edit ? EditId : 0));
                if (Convert.ToInt32(cmd.ExecuteScalar()) != 0)
                {
                    MessageBox.Show(Translate.T("Obiekt o podanej nazwie już istnieje."), Translate.T("Błąd"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    InputGroupName.Focus();
                    return;
                }
            }

            using (var cmd = new SQLiteCommand(ProgramController._DbConnection))
            {
                cmd.CommandText = Edit
                    ? "UPDATE groups SET Name = ?, Address = ?, Desc = ? WHERE Id = ?"
                    : "INSERT INTO groups (Name, Address, Desc, Created) VALUES (?, ?, ?, ?)";
                cmd.Parameters.AddWithValue("Name", name);
                cmd.Parameters.AddWithValue("Address", InputGroupAddress.Text);
                cmd.Parameters.AddWithValue("Desc", InputGroupDesc.Text);
                // This value fills the last placeholder. It is the id in the UPDATE's WHERE, or
                // the creation time in Unix seconds for the INSERT, so an edit never changes
                // Created.
                cmd.Parameters.AddWithValue(Edit ? "Id" : "Created", Edit ? EditId : UnixTime.UnixTimestamp_Seconds());
                // Anything but exactly one affected row counts as failure, for example an UPDATE
                // on a group deleted since the form loaded.
                if (cmd.ExecuteNonQuery() != 1)
                {
                    MessageBox.Show(Translate.T("Nieudany zapis obiektu."), Translate.T("Błąd"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
