/*
 * Runs the device panel of the status form: toggling a device's armed state, filling the settings
 * tabs from the selected device, and saving OSD, HTTP action, snapshot and stream quality settings
 * back to it. Each handler checks the login state, and the admin user for changes, before doing
 * any device work. Device calls are awaited in async loaders or inside Task.Run bodies, and every
 * control update is queued with BeginInvoke. A save writes the device's reply back into the
 * controls, and when the request fails it calls the matching loader to show the device's current
 * values again.
 */
using System;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.ServiceProcess;
using System.Diagnostics;
using System.Drawing;
using System.Media;
using Newtonsoft.Json;
using System.Data.SQLite;
using Gardevan.Common;
using Gardevan.Aibox;

namespace WebServerController
{
    public partial class Status : Form
    {
        #region DISARM//

		/// <summary>
		/// Toggles arming rather than setting a fixed state: it reads the current disarmed flag
		/// from the device and sends the opposite value.
		/// </summary>
		private void ButtonDisarmStatus_Click(object sender, EventArgs e)
        {
			// Any logged-in user may toggle arming; the admin account is not required here.
			if (!ProgramController.IsLogged)
			{
				MessageBox.Show(Translate.T("Użytkownik niezalogowany"), ProgramController.AppName + " - " + Translate.T("Ostrzeżenie"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			// A SelDevId of 0 means no device is selected in the grid.
			if (SelDevId == 0)
            {
				MessageBox.Show(Translate.T("Najpierw wybierz Urządzenie"), ProgramController.AppName + " - " + Translate.T("Informacja"), MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}

			// The device calls run on a pool thread, so the click handler returns at once and the
			// form does not block while the device answers.
			Task.Run(async () =>
			{
				AIDevice SelectedDev = GetDevSettings(SelDevId);
				// The row index and device name are read once at the start of the task, so the
				// grid update and the messages use the values taken before the device calls.
				int Rowindex = SelDevRowIndex;
				string NameLocal = SelectedDevInfo.Name;

				AIBOXDisarm DevArmed = await Aibox.GetIsDisarmed(SelectedDev);

				if (!DevArmed.IsError)
				{
					// A positive alarm_in is treated as local control of the device, and the arm
					// state is then left unchanged. A null value or 0 lets the toggle go ahead.
					if (DevArmed.alarm_in != null && DevArmed.alarm_in > 0)
                    {
						MessageBox.Show(NameLocal + System.Environment.NewLine + Translate.T("Urządzenie jest sterowane lokalnie."), ProgramController.AppName + " - " + Translate.T("Błąd"), MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
                    else
                    {
						// Example: if the device reports is_disarmed = true, state becomes false
						// and the device is asked to arm.
						bool state = !DevArmed.is_disarmed;

						AIBOXDisarm NewArmed = await Aibox.SetDisarmed(SelectedDev, state);

						// The button and grid show NewArmed.is_disarmed as returned by the device,
						// not the requested value.
						if (!NewArmed.IsError)
						{
							ButtonDisarmStatus.BeginInvoke((Action)(() =>
							{
								ButtonDisarmStatus.Text = NewArmed.is_disarmed ? Translate.T("ROZBROJONY") : Translate.T("UZBROJONY");
								// Red marks a disarmed device and green an armed one.
								ButtonDisarmStatus.BackColor = NewArmed.is_disarmed ? Color.Red : Color.Green;
								ButtonDisarmStatus.ForeColor = Color.White;
							}));

							DataGridViewDevices.BeginInvoke((Action)(() =>
							{
								// Only the DevArmed cell of the row captured at the start is
								// changed.
								DataGridViewDevices.Rows[Rowindex].Cells["DevArmed"].Value = NewArmed.is_disarmed ? Translate.T("ROZBROJONY") : Translate.T("UZBROJONY");
							}));
						}
						else
						{
							MessageBox.Show(NameLocal + System.Environment.NewLine + $"Błąd SetDisarmed(async): {NewArmed.Error}", ProgramController.AppName + " - " + Translate.T("Ostrzeżenie"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
						}

					}
				}
				else
				{
					MessageBox.Show(NameLocal + System.Environment.NewLine + $"Błąd GetIsDisarm(async): {DevArmed.Error}", ProgramController.AppName + " - " + Translate.T("Ostrzeżenie"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}

			});
		}

		#endregion DEVICEEND//
		#region TABSEND//

		/// <summary>
		/// Builds one row of three labels for each video source reported by the device, or a single
		/// error label when the request or the building of rows fails.
		/// </summary>
		public async Task LoadSources(AIDevice Dev)
		{
			// Removes the "Ładowanie..." label put there by the tab handler before the real rows
			// or the error label are added. Clear does not dispose what it removes, so the labels
			// are disposed first.
			foreach (Control Old in TabsContent.TabPages[1].Controls.Cast<Control>().ToArray()) Old.Dispose();
			// Clear runs before the first await, so when this is called from the tab handler it
			// still runs on the UI thread.
			TabsContent.TabPages[1].Controls.Clear();

			try
			{
				AIBOXVSources DevInfo = await Aibox.GetSources(Dev);

				if (!DevInfo.IsError)
				{
					// i counts the rows and also indexes DevInfo.States, so States is read by the
					// same position as Sources.
					int i = 0;

					foreach (AIBOXVSource source in DevInfo.Sources)
					{
						string FoundAi = Translate.T("Brak");

						// Only a non-blank ai value that differs from the translated "Brak" is
						// looked up. Any other value leaves FoundAi as "Brak".
						if (source.ai != null && !string.IsNullOrWhiteSpace(source.ai.ToString()) && source.ai != Translate.T("Brak"))
                        {
							try
							{
								// Aibox.Algos is searched for a pair whose Item1 equals the ai
								// code, and its Item2 is the text shown. First throws when nothing
								// matches, and that case is caught below.
								FoundAi = Aibox.Algos.First(kvp => kvp.Item1 == source.ai.ToString()).Item2;
							}
							catch
                            {
								FoundAi = Translate.T("Brak w Programie");
							}

                        }

						// Rows are 35 px apart starting at y = 35 (i = 0 → 35, i = 1 → 70), which
						// keeps them below the y = 10 line used by the loading and error labels.
						// The columns start at x = 10, 180 and 280.
						Label Line1 = new Label() { Width = 170, Location = new Point(10, 35 * (i + 1)), Name = "lblattach" + Convert.ToString(i), Text = string.Format("{0}. [{1}]", i + 1, FoundAi) };
						Label Line2 = new Label() { Width = 100, Location = new Point(180, 35 * (i + 1)), Name = "lblattach2" + Convert.ToString(i), Text = string.Format(" - {0}", string.IsNullOrWhiteSpace(source.name)?Translate.T("Brak"):source.name )};
						string StateText;
						
						// A source whose state has no info is shown as having no input instead of
						// a resolution.
						if (DevInfo.States[i].info != null)
						{
							// Example: w = 1920, h = 1080, fps = 25 gives "1920x1080 @ 25FPS".
							StateText = string.Format("{0}x{1} @ {2}FPS", DevInfo.States[i].info.w, DevInfo.States[i].info.h, DevInfo.States[i].info.fps);
                        }
                        else
                        {
							StateText = Translate.T("Brak źródła");
                        }
						Label Line3 = new Label(){ Width = 120, Location = new Point(280, 35 * (i + 1)), Name = "lblattach3" + Convert.ToString(i), Text = StateText};

						// The labels are created here but added to the tab page through
						// BeginInvoke, so the adding happens on the UI thread.
						TabsContent.BeginInvoke((Action)(() =>
						{
							TabsContent.TabPages[1].Controls.Add(Line1);
							TabsContent.TabPages[1].Controls.Add(Line2);
							TabsContent.TabPages[1].Controls.Add(Line3);
						}));

						i++;
					}

				}
				else
				{
					Label lblfail2 = new Label() { Width = 170, Location = new Point(10, 10), Name = "lblattachfail", Text = Translate.T("Błąd ładowania: ") + DevInfo.Error };
					TabsContent.BeginInvoke((Action)(() =>
					{
						TabsContent.TabPages[1].Controls.Add(lblfail2);
					}));
				}

			}
			catch (Exception exe)
			{
				// Any exception in the request or in building the rows ends up here. Rows already
				// queued stay on the page, and the error label is added as well.
				Console.WriteLine("Wyjątek GetSources2: " + exe.Message + " // TRACE: " + exe.StackTrace);
				Label lblfail2 = new Label() { Width = 170, Location = new Point(10, 10), Name = "lblattachfail", Text = Translate.T("Błąd ładowania: ") };
				TabsContent.BeginInvoke((Action)(() =>
				{
					TabsContent.TabPages[1].Controls.Add(lblfail2);
				}));
			}

		}

		/// <summary>
		/// Starts the loader for the tab just selected. Loaders are not awaited, so the tab shows
		/// at once and its controls are filled when the device answers. Nothing is loaded while
		/// SelDevId is 0.
		/// </summary>
		private void TabsContent_Selected(object sender, TabControlEventArgs e)
        {
			AIDevice SelectedDev = null;

			if (SelDevId != 0)
			{
				SelectedDev = GetDevSettings(SelDevId);
			}

			if (e.TabPageIndex == 1 && SelDevId != 0)
			{
				foreach (Control Old in TabsContent.TabPages[1].Controls.Cast<Control>().ToArray()) Old.Dispose();
				TabsContent.TabPages[1].Controls.Clear();

				// A loading label is put at y = 10, the same spot the error label uses.
				Label lblload = new Label() { Width = 170, Location = new Point(10, 10), Name = "lblattachload", Text = Translate.T("Ładowanie...") };
				TabsContent.TabPages[1].Controls.Add(lblload);

				LoadSources(SelectedDev);

			}
			else if (e.TabPageIndex == 2 && SelDevId != 0)
			{
				LoadEth(SelectedDev);
			}
			else if (e.TabPageIndex == 3 && SelDevId != 0)
			{
				LoadOsd(SelectedDev);
			}
			else if (e.TabPageIndex == 4 && SelDevId != 0)
			{
				LoadSnapshotRes(SelectedDev);
			}
			else if (e.TabPageIndex == 5 && SelDevId != 0)
			{
				// The HTTP action fields are reset first, so they stay at these defaults if
				// loading template 0 fails.
				ComboHttpActionType.SelectedIndex = 0;
				ComboHttpActionMethod.SelectedIndex = 0;
				ComboHttpActionAuth.SelectedIndex = 0;
				ComboHttpActionPre.SelectedIndex = 0;
				ComboHttpActionPost.SelectedIndex = 0;
				CheckHttpActionImages.Checked = false;
				TextHttpActionName.Text = "";
				TextHttpActionUrl.Text = "";
				TextHttpActionLogin.Text = "";
				TextHttpActionPass.Text = "";
				TextHttpActionMessage.Text = "";
				LoadHTTPTemplate(SelectedDev);
			}

		}

		/// <summary>
		/// Fills the two interface panels from the device's eth0 and eth1 settings. On an error
		/// reply the controls keep their old values and no message is shown.
		/// </summary>
		public async Task LoadEth(AIDevice Dev)
		{
			AIBOXNetwork DevInfo = await Aibox.GetNetwork(Dev);

			if (!DevInfo.IsError)
			{
				// BeginInvoke queues each update on the control's UI thread, so this works whether
				// the method resumes on the UI thread or on a pool thread.
				CheckEth1DHCP.BeginInvoke((Action)(() =>
				{
					// dhcpon equal to 1 means DHCP is on; any other value leaves the box
					// unchecked.
					CheckEth1DHCP.Checked = DevInfo.eth0.dhcpon == 1 ? true : false;
				}));
				InputEth1IP.BeginInvoke((Action)(() =>
				{
					InputEth1IP.Text = DevInfo.eth0.ipaddr;
				}));
				InputEth1Mask.BeginInvoke((Action)(() =>
				{
					InputEth1Mask.Text = DevInfo.eth0.subnet;
				}));
				InputEth1Gate.BeginInvoke((Action)(() =>
				{
					InputEth1Gate.Text = DevInfo.eth0.gateway;
				}));
				InputEth1DNS1.BeginInvoke((Action)(() =>
				{
					InputEth1DNS1.Text = DevInfo.eth0.dns1;
				}));
				InputEth1DNS2.BeginInvoke((Action)(() =>
				{
					InputEth1DNS2.Text = DevInfo.eth0.dns2;
				}));
				CheckEth2DHCP.BeginInvoke((Action)(() =>
				{
					CheckEth2DHCP.Checked = DevInfo.eth1.dhcpon == 1 ? true : false;
				}));
				InputEth2IP.BeginInvoke((Action)(() =>
				{
					InputEth2IP.Text = DevInfo.eth1.ipaddr;
				}));
				InputEth2Mask.BeginInvoke((Action)(() =>
				{
					InputEth2Mask.Text = DevInfo.eth1.subnet;
				}));
				InputEth2Gate.BeginInvoke((Action)(() =>
				{
					InputEth2Gate.Text = DevInfo.eth1.gateway;
				}));
				InputEth2DNS1.BeginInvoke((Action)(() =>
				{
					InputEth2DNS1.Text = DevInfo.eth1.dns1;
				}));
			}
		}
		/// <summary>
		/// Reloads the network settings from the device, dropping any unsaved edits in the
		/// controls.
		/// </summary>
		private void ButtonETHRefresh_Click(object sender, EventArgs e)
		{
			LoadEth(SelectedDev);
		}

		private void ButtonETHSave_Click(object sender, EventArgs e)
		{
			// Only the user named "ADMIN" may save device settings; any other logged-in user gets
			// the same warning.
			if (!ProgramController.IsLogged || ProgramController.LoggedUser != "ADMIN")
			{
				MessageBox.Show(Translate.T("Użytkownik ADMIN niezalogowany"), ProgramController.AppName + " - " + Translate.T("Ostrzeżenie"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
		}

		/// <summary>
		/// Copies the device's six OSD flags into the check boxes. An error reply leaves them
		/// unchanged and shows no message.
		/// </summary>
		public async Task LoadOsd(AIDevice Dev)
		{
			AIBOXOsd DevInfo = await Aibox.GetOsd(Dev);

			if (!DevInfo.IsError)
			{
				CheckOSDbbox.BeginInvoke((Action)(() =>
				{
					CheckOSDbbox.Checked = DevInfo.bbox;
				}));
				CheckOSDtrajectory.BeginInvoke((Action)(() =>
				{
					CheckOSDtrajectory.Checked = DevInfo.trajectory;
				}));
				CheckOSDclassname.BeginInvoke((Action)(() =>
				{
					CheckOSDclassname.Checked = DevInfo.class_name;
				}));
				CheckOSDdebug.BeginInvoke((Action)(() =>
				{
					CheckOSDdebug.Checked = DevInfo.debug;
				}));
				CheckOSDfiltered.BeginInvoke((Action)(() =>
				{
					CheckOSDfiltered.Checked = DevInfo.filtered;
				}));
				CheckOSDzone.BeginInvoke((Action)(() =>
				{
					CheckOSDzone.Checked = DevInfo.zone;
				}));
			}
		}

		private void ButtonOSDRefresh_Click(object sender, EventArgs e)
		{

			LoadOsd(SelectedDev);
		}

		/// <summary>
		/// Sends the check box states as the new OSD settings and shows the device's reply in the
		/// boxes afterwards.
		/// </summary>
		private void ButtonOSDSave_Click(object sender, EventArgs e)
		{
			if (!ProgramController.IsLogged || ProgramController.LoggedUser != "ADMIN")
			{
				MessageBox.Show(Translate.T("Użytkownik ADMIN niezalogowany"), ProgramController.AppName + " - " + Translate.T("Ostrzeżenie"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			// triggered_only and widget have no controls on the form; every save sends false and
			// true for them.
			AIBOXOsd DevOsd = new AIBOXOsd() { 
				bbox = CheckOSDbbox.Checked,
				trajectory = CheckOSDtrajectory.Checked,
				class_name = CheckOSDclassname.Checked,
				debug = CheckOSDdebug.Checked,
				filtered = CheckOSDfiltered.Checked,
				zone = CheckOSDzone.Checked,
				triggered_only = false,
				widget = true
			};

			Task.Run(async () =>
			{
				AIBOXOsd DevInfo = await Aibox.SetOsd(SelectedDev, DevOsd);
				// The boxes are set from the device's reply, so the form shows what the device
				// accepted rather than what was sent.
				if (!DevInfo.IsError)
				{
					CheckOSDbbox.BeginInvoke((Action)(() =>
					{
						CheckOSDbbox.Checked = DevInfo.bbox;
					}));
					CheckOSDtrajectory.BeginInvoke((Action)(() =>
					{
						CheckOSDtrajectory.Checked = DevInfo.trajectory;
					}));
					CheckOSDclassname.BeginInvoke((Action)(() =>
					{
						CheckOSDclassname.Checked = DevInfo.class_name;
					}));
					CheckOSDdebug.BeginInvoke((Action)(() =>
					{
						CheckOSDdebug.Checked = DevInfo.debug;
					}));
					CheckOSDfiltered.BeginInvoke((Action)(() =>
					{
						CheckOSDfiltered.Checked = DevInfo.filtered;
					}));
					CheckOSDzone.BeginInvoke((Action)(() =>
					{
						CheckOSDzone.Checked = DevInfo.zone;
					}));
				}
                else
                {
					MessageBox.Show(Translate.T("Zapis OSD niepowiódł się"), ProgramController.AppName + " - " + Translate.T("Błąd"), MessageBoxButtons.OK, MessageBoxIcon.Error);
					// After a failed save the boxes are reloaded from the device, which undoes the
					// user's unsaved changes.
					LoadOsd(SelectedDev);
				}
			});


		}
		/// <summary>
		/// Reads the snapshot resolution and the stream qualities one after the other. The controls
		/// are updated only when both replies succeed.
		/// </summary>
		public async Task LoadSnapshotRes(AIDevice Dev)
		{
			AIBOXSnapshotRes DevInfo = await Aibox.GetSnapshotRes(Dev);
			AIBOXStreamQuality DevInfo2 = await Aibox.GetStreamQuality(Dev);

			if (!DevInfo.IsError && !DevInfo2.IsError)
			{
				ComboSnapshotRes.BeginInvoke((Action)(() =>
				{
					// SelectedValue is matched against each combo's value member, so the device's
					// quality string must equal one of those values to be selected.
					ComboSnapshotRes.SelectedValue = DevInfo.quality;
				}));

				SelectStreamQualityAll.BeginInvoke((Action)(() =>
				{
					SelectStreamQualityAll.SelectedValue = DevInfo2.multiview;
				}));

				SelectStreamQualitySingle.BeginInvoke((Action)(() =>
				{
					SelectStreamQualitySingle.SelectedValue = DevInfo2.singleview;
				}));

			}
		}
		/// <summary>
		/// Loads HTTP action template 0 into the fields.
		/// </summary>
		public async Task LoadHTTPTemplate(AIDevice Dev)
		{
			AIBOXHttpTemplate DevInfo = await Aibox.GetHTTPTemplate(Dev, 0);
			if (!DevInfo.IsError)
			{
				TextHttpActionName.BeginInvoke((Action)(() =>
				{
					TextHttpActionName.Text = DevInfo.name;
				}));
				TextHttpActionUrl.BeginInvoke((Action)(() =>
				{
					TextHttpActionUrl.Text = DevInfo.url;
				}));
				TextHttpActionLogin.BeginInvoke((Action)(() =>
				{
					TextHttpActionLogin.Text = DevInfo.authuser;
				}));
				TextHttpActionPass.BeginInvoke((Action)(() =>
				{
					TextHttpActionPass.Text = DevInfo.authpass;
				}));
				TextHttpActionMessage.BeginInvoke((Action)(() =>
				{
					TextHttpActionMessage.Text = DevInfo.msg;
				}));
				CheckHttpActionImages.BeginInvoke((Action)(() =>
				{
					CheckHttpActionImages.Checked = DevInfo.is_snapshot;
				}));

				ComboHttpActionType.BeginInvoke((Action)(() =>
				{
					ComboHttpActionType.SelectedItem = DevInfo.proto;
				}));
				ComboHttpActionMethod.BeginInvoke((Action)(() =>
				{
					ComboHttpActionMethod.SelectedItem = DevInfo.method;
				}));
				ComboHttpActionAuth.BeginInvoke((Action)(() =>
				{
					ComboHttpActionAuth.SelectedItem = DevInfo.auth;
				}));
				ComboHttpActionPre.BeginInvoke((Action)(() =>
				{
					// The pre and post seconds are used directly as combo indexes, so a value of 3
					// selects the fourth item.
					ComboHttpActionPre.SelectedIndex = DevInfo.pre_secs;
				}));
				ComboHttpActionPost.BeginInvoke((Action)(() =>
				{
					ComboHttpActionPost.SelectedIndex = DevInfo.post_secs;
				}));
			}
		}

		private void ButtonHttpActionRefresh_Click(object sender, EventArgs e)
		{
			LoadHTTPTemplate(SelectedDev);
		}

		/// <summary>
		/// Saves the HTTP action by fetching template 0 from the device, changing its name and
		/// sending it back with the same id.
		/// </summary>
		private void ButtonHttpActionSave_Click(object sender, EventArgs e)
		{
			if (!ProgramController.IsLogged || ProgramController.LoggedUser != "ADMIN")
			{
				MessageBox.Show(Translate.T("Użytkownik ADMIN niezalogowany"), ProgramController.AppName + " - " + Translate.T("Ostrzeżenie"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			Console.WriteLine("Save VideoClip");

			Task.Run(async () =>
			{
				Console.WriteLine("Save VideoClip Run");
				AIBOXHttpTemplate DevInfo = await Aibox.GetHTTPTemplate(SelectedDev, 0);

				AIBOXHttpTemplate SaveSettings = new AIBOXHttpTemplate();

				Console.WriteLine("Save VideoClip Await Done");

				if (!DevInfo.IsError)
				{

					// SaveSettings refers to the fetched object itself, so all fields other than
					// name are sent as the device reported them.
					SaveSettings = DevInfo;

					Console.WriteLine("Save VideoClip Await Noerror");

					Console.WriteLine("Save VideoClip Await Noerror: " + TextHttpActionName.Text);

					// Only the name is taken from the form. Other edited fields are not part of
					// this request and are overwritten by the reply below.
					SaveSettings.name = TextHttpActionName.Text;

					Console.WriteLine("Save VideoClip Save Set");

					AIBOXHttpTemplate DevInfoSave = await Aibox.SetHTTPTemplate(SelectedDev, SaveSettings.id, SaveSettings);

					Console.WriteLine("Save VideoClip Save Set Await");

					if (!DevInfoSave.IsError)
					{
						Console.WriteLine("Save VideoClip Save Set NoError");

						// All fields are refilled from the device's reply to the save.
						TextHttpActionName.BeginInvoke((Action)(() =>
						{
							TextHttpActionName.Text = DevInfoSave.name;
						}));
						TextHttpActionUrl.BeginInvoke((Action)(() =>
						{
							TextHttpActionUrl.Text = DevInfoSave.url;
						}));
						TextHttpActionLogin.BeginInvoke((Action)(() =>
						{
							TextHttpActionLogin.Text = DevInfoSave.authuser;
						}));
						TextHttpActionPass.BeginInvoke((Action)(() =>
						{
							TextHttpActionPass.Text = DevInfoSave.authpass;
						}));
						TextHttpActionMessage.BeginInvoke((Action)(() =>
						{
							TextHttpActionMessage.Text = DevInfoSave.msg;
						}));
						CheckHttpActionImages.BeginInvoke((Action)(() =>
						{
							CheckHttpActionImages.Checked = DevInfoSave.is_snapshot;
						}));

						ComboHttpActionType.BeginInvoke((Action)(() =>
						{
							ComboHttpActionType.SelectedItem = DevInfoSave.proto;
						}));
						ComboHttpActionMethod.BeginInvoke((Action)(() =>
						{
							ComboHttpActionMethod.SelectedItem = DevInfoSave.method;
						}));
						ComboHttpActionAuth.BeginInvoke((Action)(() =>
						{
							ComboHttpActionAuth.SelectedItem = DevInfoSave.auth;
						}));
						ComboHttpActionPre.BeginInvoke((Action)(() =>
						{
							ComboHttpActionPre.SelectedIndex = DevInfoSave.pre_secs;
						}));
						ComboHttpActionPost.BeginInvoke((Action)(() =>
						{
							ComboHttpActionPost.SelectedIndex = DevInfoSave.post_secs;
						}));

						Console.WriteLine("Is VideoClip: " + DevInfoSave.is_videoclip.ToString());
					}
					else
                    {
						Console.WriteLine("Błąd 2 Template: " + DevInfoSave.Error);
						MessageBox.Show(Translate.T("Zapis Akcji HTTP niepowiódł się"), ProgramController.AppName + " - " + Translate.T("Błąd"), MessageBoxButtons.OK, MessageBoxIcon.Error);
						LoadHTTPTemplate(SelectedDev);
					}
				}
				else
                {
					// The save is never attempted when the template cannot be read first; the
					// fields are reloaded instead.
					Console.WriteLine("Błąd 1 Template: " + DevInfo.Error);
					MessageBox.Show(Translate.T("Zapis Akcji HTTP niepowiódł się"), ProgramController.AppName + " - " + Translate.T("Błąd"), MessageBoxButtons.OK, MessageBoxIcon.Error);
					LoadHTTPTemplate(SelectedDev);
				}
			});

		}
		private void ButtonQualityRefresh_Click(object sender, EventArgs e)
		{
			LoadSnapshotRes(SelectedDev);
		}

		/// <summary>
		/// Saves the snapshot resolution and the stream qualities as two separate requests. Each
		/// reply is handled on its own, so one can succeed while the other fails.
		/// </summary>
		private void ButtonQualitySave_Click(object sender, EventArgs e)
		{
			if (!ProgramController.IsLogged || ProgramController.LoggedUser != "ADMIN")
			{
				MessageBox.Show(Translate.T("Użytkownik ADMIN niezalogowany"), ProgramController.AppName + " - " + Translate.T("Ostrzeżenie"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			// The quality is sent as the combo's value converted to a string, and the stream
			// qualities as integers.
			AIBOXSnapshotRes DevSnapRes = new AIBOXSnapshotRes()
			{
				quality = Convert.ToString(ComboSnapshotRes.SelectedValue)
			};

			AIBOXStreamQuality DevStreamQua = new AIBOXStreamQuality()
			{
				singleview = Convert.ToInt32(SelectStreamQualitySingle.SelectedValue),
				multiview = Convert.ToInt32(SelectStreamQualityAll.SelectedValue)
			};

			Task.Run(async () =>
			{

				// Both requests are sent, in this order, even when the first one fails.
				AIBOXSnapshotRes DevInfo = await Aibox.SetSnapshotRes(SelectedDev, DevSnapRes);
				AIBOXStreamQuality DevInfo2 = await Aibox.SetStreamQuality(SelectedDev, DevStreamQua);

				if (!DevInfo.IsError)
				{
					ComboSnapshotRes.BeginInvoke((Action)(() =>
					{
						ComboSnapshotRes.SelectedValue = DevInfo.quality;
					}));

				}
                else
                {
					MessageBox.Show(Translate.T("Zapis rozdzielczości zdjęcia niepowiódł się"), ProgramController.AppName + " - " + Translate.T("Błąd"), MessageBoxButtons.OK, MessageBoxIcon.Error);
					// Each failure shows its own message and reloads both settings, so a double
					// failure reloads twice.
					LoadSnapshotRes(SelectedDev);
				}

				if (!DevInfo2.IsError)
				{
					SelectStreamQualityAll.BeginInvoke((Action)(() =>
					{
						SelectStreamQualityAll.SelectedValue = DevInfo2.multiview;
					}));

					SelectStreamQualitySingle.BeginInvoke((Action)(() =>
					{
						SelectStreamQualitySingle.SelectedValue = DevInfo2.singleview;
					}));

				}
				else
                {
					MessageBox.Show(Translate.T("Zapis jakości strumienia niepowiódł się"), ProgramController.AppName + " - " + Translate.T("Błąd"), MessageBoxButtons.OK, MessageBoxIcon.Error);
					LoadSnapshotRes(SelectedDev);
				}
			});
		}

		#endregion TABSEND//
		#region PROGRAM//

		private void ButtonDevOpen_Click(object sender, EventArgs e)
        {
			if (!ProgramController.IsLogged)
			{
				MessageBox.Show(Translate.T("Użytkownik niezalogowany"), ProgramController.AppName + " - " + Translate.T("Ostrzeżenie"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			if (SelDevId == 0)
            {
				MessageBox.Show(Translate.T("Wybierz Urządzenie"), ProgramController.AppName + " - " + Translate.T("Błąd"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			// Process.Start with a URL hands it to the shell, which opens it in the default
			// browser.
			Process.Start($"{SelectedDevInfo.HttpType}://{SelectedDevInfo.Ip}:{SelectedDevInfo.Port}");
		}

		/// <summary>
		/// A reboot needs the admin user, a selected device and a Yes answer, checked in that
		/// order.
		/// </summary>
		private void ButtonDevRestart_Click(object sender, EventArgs e)
        {
			if (!ProgramController.IsLogged || ProgramController.LoggedUser != "ADMIN")
			{
				MessageBox.Show(Translate.T("Użytkownik ADMIN niezalogowany"), ProgramController.AppName + " - " + Translate.T("Ostrzeżenie"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			if (SelDevId == 0)
			{
				MessageBox.Show(Translate.T("Wybierz Urządzenie"), ProgramController.AppName + " - " + Translate.T("Błąd"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			// Button1 makes Yes the default answer, so pressing Enter confirms the restart.
			DialogResult dialogRestart = MessageBox.Show(Translate.T("Czy na pewno chesz zrestartować urządzenie ?"), ProgramController.AppName + " - " + Translate.T("Czy jesteś pewny ?"), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);

			if (dialogRestart != DialogResult.Yes)
			{
				return;
			}

			// The settings are read on the UI thread before the task starts.
			AIDevice SelectedDev = GetDevSettings(SelDevId); 

			Task.Run(async () => {

				string NameLocal = SelectedDevInfo.Name;
				// DoReboot reports only success or failure, and exactly one of the two messages
				// below is shown.
				bool Reboot = await Aibox.DoReboot(SelectedDev);
				if (!Reboot)
				{
					MessageBox.Show(NameLocal + System.Environment.NewLine + Translate.T("Restart nie powiódł się!"), ProgramController.AppName + " - " + Translate.T("Błąd"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				if (Reboot)
				{
					MessageBox.Show(NameLocal + System.Environment.NewLine + Translate.T("Ukończono restartowanie urządzenia"), ProgramController.AppName + " - " + Translate.T("OK"), MessageBoxButtons.OK, MessageBoxIcon.Information);
					// Shown device details are cleared only after a successful reboot. After a
					// failure they stay as they were. The controls are cleared on the UI thread.
					UI(ResetInfo);
				}
			});

		}

		#endregion PROGRAMEND//
	}
}
