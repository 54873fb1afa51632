using System;
using System.Windows.Forms;
using Gardevan.Aibox;

namespace WebServerController
{
    /// <summary>
    /// The device settings opened from WndDisplay: the Status form, with its tabs and actions,
    /// opened on the device whose address and port match.
    /// </summary>
    public class WndDeviceSettings : Status
    {
        public WndDeviceSettings(AIDevice device)
        {
            // Selecting runs the grid's click handler, which needs the window's handle.
            Shown += (s, e) =>
            {
                foreach (DataGridViewRow row in DataGridViewDevices.Rows)
                {
                    if (row.Cells["DevIp"].Value.ToString() == device.Ip && Convert.ToInt32(row.Cells["DevPort"].Value) == device.Port)
                    {
                        DataGridViewDevices.CurrentCell = row.Cells["DevName"];
                        DataGridViewDevices_CellClick(DataGridViewDevices, new DataGridViewCellEventArgs(row.Cells["DevName"].ColumnIndex, row.Index));
                        break;
                    }
                }
            };
        }
    }
}
