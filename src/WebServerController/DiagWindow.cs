/*
 * Shows a filterable table of device diagnostic events stored in the SQLite status table, and
 * gives other code a static AddStatus method that writes new events to that table. On load, the
 * window refills the static group and device caches from the database and binds them and the
 * event-type list to the combo boxes. It then fills the grid with no filters. The filter and
 * refresh buttons turn the combo and date-picker choices into ids and millisecond timestamps, with
 * -1 meaning no filter, and pass them to LoadStatusGrid. LoadStatusGrid builds the SQL conditions
 * and binds the matching parameters. All queries share ProgramController._DbConnection and open it
 * first if it is not open.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;

using System.Data.SQLite;
using System.Linq;

using Gardevan.Common;
using CalsaLia;

namespace WebServerController
{ 
	public partial class DiagWindow : Form
	{
		/// <summary>
		/// Static, so the cache outlives the window; emptied and refilled from the database on
		/// every load.
		/// </summary>
		private static readonly Dictionary<int, string> Groups = new Dictionary<int, string>();
		/// <summary>
		/// Device id to name cache for the device combo box, refilled on every load in the same way
		/// as Groups.
		/// </summary>
		private static readonly Dictionary<int, string> Devices = new Dictionary<int, string>();

		public DiagWindow()
		{
			InitializeComponent();
		}

		private void DiagWindow_Load(object sender, EventArgs e)
		{
			if (ProgramController._DbConnection.State != ConnectionState.Open)
				ProgramController._DbConnection.Open();

			Groups.Clear();
			Devices.Clear();
			// Key 0 is added first so it sits at index 0 as the "none" entry; the button handlers
			// turn any value below 1 into -1, which means no filter.
			if (!Groups.ContainsKey(0)) Groups.Add(0, "Brak".T());
			if (!Devices.ContainsKey(0)) Devices.Add(0, "Brak".T());

			// Default picker range is the last two days, but the pickers start unchecked, so it is
			// used only once a box is ticked.
			FilterDateFrom.Value = DateTime.Now.AddDays(-2).ToLocalTime();
			FilterDateTo.Value = DateTime.Now.ToLocalTime();

			using (var cmd = new SQLiteCommand("SELECT * FROM groups ORDER BY Name ASC", ProgramController._DbConnection))
			{
				using (var result = cmd.ExecuteReader())
				{
					while (result.Read())
					{
						// Ids already cached are skipped, so a database row with Id 0 cannot
						// replace the "none" entry.
						if (!Groups.ContainsKey(result.GetInt32(result.GetOrdinal("Id"))))
							Groups.Add(result.GetInt32(result.GetOrdinal("Id")), result.GetString(result.GetOrdinal("Name")));
					}
				}
			}

			using (var cmd = new SQLiteCommand("SELECT * FROM devices ORDER BY Name ASC", ProgramController._DbConnection))
			{
				using (var result = cmd.ExecuteReader())
				{
					while (result.Read())
					{
						if (!Devices.ContainsKey(result.GetInt32(result.GetOrdinal("Id"))))
							Devices.Add(result.GetInt32(result.GetOrdinal("Id")), result.GetString(result.GetOrdinal("Name")));
					}
				}
			}

			InputDevGroup.DataSource = new BindingSource(Groups, null);
			InputDevGroup.DisplayMember = "Value";
			InputDevGroup.ValueMember = "Key";

			InputDevId.DataSource = new BindingSource(Devices, null);
			InputDevId.DisplayMember = "Value";
			InputDevId.ValueMember = "Key";

			DevEventType.DataSource = new BindingSource(CalsaLia.AppEvents.SysEvents, null);
			DevEventType.DisplayMember = "Value";
			DevEventType.ValueMember = "Key";
			DevEventType.SelectedIndex = 0;

			// The first fill passes -1 for everything, so it shows all events with non-null text,
			// whatever the pickers show.
			LoadStatusGrid(-1, -1, -1, -1, -1);
		}

		private void ButtonFilter_Click(object sender, EventArgs e)
		{
			// A value of 0 ("none") or less becomes -1, so that filter is skipped in
			// LoadStatusGrid.
			int deviceId = Convert.ToInt32(InputDevId.SelectedValue) < 1 ? -1 : Convert.ToInt32(InputDevId.SelectedValue);
			int groupId = Convert.ToInt32(InputDevGroup.SelectedValue) < 1 ? -1 : Convert.ToInt32(InputDevGroup.SelectedValue);

			// Event type is passed as it is, so it filters by the selected key unless that key is
			// -1.
			int eventType = Convert.ToInt32(DevEventType.SelectedValue);

			// An unticked start date falls back to midnight two days before today. At 15:30, that
			// is 00:00 two days earlier, which is not the same as the refresh button's default.
			long eventDateFrom = FilterDateFrom.Checked
				? UnixTime.UnixTimestamp_Milliseconds(FilterDateFrom.Value)
				: UnixTime.UnixTimestamp_Milliseconds(DateTime.Today.AddDays(-2).ToLocalTime());

			long eventDateTo = FilterDateTo.Checked
				? UnixTime.UnixTimestamp_Milliseconds(FilterDateTo.Value)
				: UnixTime.UnixTimestamp_Milliseconds();

			LoadStatusGrid(deviceId, eventType, eventDateFrom, eventDateTo, groupId);
		}

		/// <summary>
		/// Each argument equal to -1 leaves out its condition. Dates are Unix milliseconds, the
		/// same unit that AddStatus stores in status.Time.
		/// </summary>
		private void LoadStatusGrid(int DeviceId = -1, int TypeEv = -1, long DateFrom = -1, long DateTo = -1, int GroupId = -1)
		{
			if (ProgramController._DbConnection.State != ConnectionState.Open) ProgramController._DbConnection.Open();

			string conditions = "";
			var ids = "";

			if (GroupId != -1)
			{
				using (var sqlCmdTmp = new SQLiteCommand("SELECT * FROM devices WHERE ObjectId = ?", ProgramController._DbConnection))
				{
					sqlCmdTmp.Parameters.Add(new SQLiteParameter("ObjectId", GroupId));

					using (var result = sqlCmdTmp.ExecuteReader())
					{
						while (result.Read())
						{
							// Builds a list such as "4, 7, 9, ". The next step removes the
							// trailing ", " before the list goes into the IN clause.
							ids += result.GetValue(result.GetOrdinal("Id"))?.ToString() + ", ";
						}
					}
				}

				if (ids.Length >= 2)
					ids = ids.Remove(ids.Length - 2);
				conditions += "AND status.DeviceId IN (" + ids + ") ";
			}

			if (DeviceId != -1)
			{
				// The ? placeholders for device and type are bound in the order their parameters
				// are added below, so the conditions and the Add calls must keep the same order.
				conditions += "AND status.DeviceId = ? ";
			}

			if (TypeEv != -1)
			{
				conditions += "AND status.Type = ? ";
			}

			if (DateFrom != -1)
			{
				conditions += "AND status.Time >= @time1 ";
			}

			if (DateTo != -1)
			{
				conditions += "AND status.Time <= @time2 ";
			}

			// LEFT JOIN keeps events whose device row is gone. For those rows DName is null and is
			// shown as "none". Newest events come first.
			string DevStatusQuery = "SELECT status.*, devices.Name AS DName FROM status "
				+ "LEFT JOIN devices ON status.DeviceId = devices.Id "
				+ "WHERE status.Text IS NOT NULL " + conditions
				+ " ORDER BY Time DESC";

			using (var read_cmd = new SQLiteCommand(DevStatusQuery, ProgramController._DbConnection))
			{

				if (GroupId != -1)
				{
					Console.WriteLine(ids);
				}

				if (DeviceId != -1)
				{
					read_cmd.Parameters.Add(new SQLiteParameter("DeviceId", DeviceId));
				}

				if (TypeEv != -1)
				{
					read_cmd.Parameters.Add(new SQLiteParameter("Type", TypeEv));
				}

				if (DateFrom != -1)
				{
					read_cmd.Parameters.Add(new SQLiteParameter("@time1", DateFrom));
				}

				if (DateTo != -1)
				{
					read_cmd.Parameters.Add(new SQLiteParameter("@time2", DateTo));
				}

				Console.WriteLine(read_cmd.CommandText);

				using (var read = read_cmd.ExecuteReader())
				{
					// Rows are cleared only after the reader opens, so if the query throws, the
					// previous rows stay on screen.
					DataGridViewStatus.Rows.Clear();

					while (read.Read())
					{
						// Maps the stored type number to its AppEvents.SysEvents label. Numbers
						// with no entry are shown as "none".
						var kpTypeEvent = AppEvents.SysEvents.Any(n => n.Key == Convert.ToInt32(read.GetValue(read.GetOrdinal("Type")))) ? AppEvents.SysEvents.First(kvp => kvp.Key == Convert.ToInt32(read.GetValue(read.GetOrdinal("Type")))).Value : "Brak".T();

						DataGridViewStatus.Rows.Add(

							UnixTime.DateTime_From_UnixTimestamp_Milliseconds(Convert.ToInt64(read.GetValue(read.GetOrdinal("Time")))).ToLocalTime().ToString("yyyy-MM-dd HH:mm:ss"),
							kpTypeEvent,
							read.IsDBNull(read.GetOrdinal("DName")) ? "Brak".T() : read.GetValue(read.GetOrdinal("DName")),
							read.GetValue(read.GetOrdinal("Text"))
						);
					}
				}
			}
			// No row is left highlighted after a fill.
			DataGridViewStatus.ClearSelection();
		}

		/// <summary>
		/// Static, so events can be recorded while no window is open. Id defaults to 0, the device
		/// key that the grid treats as "none".
		/// </summary>
		public static void AddStatus(int Type, int Id = 0, string Message = "")
		{
			if (ProgramController._DbConnection.State != ConnectionState.Open)
				ProgramController._DbConnection.Open();

			using (var cmd = new SQLiteCommand("INSERT INTO status (Time, Type, DeviceId, Text) VALUES (?, ?, ?, ?)", ProgramController._DbConnection))
			{
				cmd.Parameters.AddWithValue("Time", UnixTime.UnixTimestamp_Milliseconds(DateTime.Now.ToLocalTime()));
				cmd.Parameters.AddWithValue("Type", Type);
				cmd.Parameters.AddWithValue("DeviceId", Id);
				cmd.Parameters.AddWithValue("Text", Message);

				var result = cmd.ExecuteNonQuery();
				// Only a failed insert is logged, and the caller is not told.
				if (result != 1)
				{
					LogWriter.Write("Błąd dodania do bazy AddStatus", false);
				}
			}
		}
		private void ButtonRefreshStatus_Click(object sender, EventArgs e)
		{
			int deviceId = Convert.ToInt32(InputDevId.SelectedValue) < 1 ? -1 : Convert.ToInt32(InputDevId.SelectedValue);
			int groupId = Convert.ToInt32(InputDevGroup.SelectedValue) < 1 ? -1 : Convert.ToInt32(InputDevGroup.SelectedValue);

			int eventType = Convert.ToInt32(DevEventType.SelectedValue);

			// Same as the filter button, except that an unticked start date falls back to exactly
			// two days before now rather than to midnight.
			long eventDateFrom = FilterDateFrom.Checked
				? UnixTime.UnixTimestamp_Milliseconds(FilterDateFrom.Value)
				: UnixTime.UnixTimestamp_Milliseconds(DateTime.Now.AddDays(-2).ToLocalTime());

			long eventDateTo = FilterDateTo.Checked
				? UnixTime.UnixTimestamp_Milliseconds(FilterDateTo.Value)
				: UnixTime.UnixTimestamp_Milliseconds(DateTime.Now.ToLocalTime());

			LoadStatusGrid(deviceId, eventType, eventDateFrom, eventDateTo, groupId);
		}

		private void InputDevId_SelectionChangeCommitted(object sender, EventArgs e)
		{
			// A device choice and a group choice cannot both be active. Picking a device resets
			// the group to "none" and locks it, and picking "none" unlocks it. Setting
			// SelectedIndex from code does not raise SelectionChangeCommitted, so the two handlers
			// do not trigger each other.
			if (InputDevId.SelectedIndex != 0)
			{
				InputDevGroup.SelectedIndex = 0;
				InputDevGroup.Enabled = false;
			}
			else
			{
				InputDevGroup.SelectedIndex = 0;
				InputDevGroup.Enabled = true;
			}
		}

		private void InputDevGroup_SelectionChangeCommitted(object sender, EventArgs e)
		{
			// Mirror of the device handler: picking a group resets and locks the device box, and
			// picking "none" unlocks it.
			if (InputDevGroup.SelectedIndex != 0)
			{
				InputDevId.SelectedIndex = 0;
				InputDevId.Enabled = false;
			}
			else
			{
				InputDevId.SelectedIndex = 0;
				InputDevId.Enabled = true;
			}
		}
	}
}
