/*
 * Form code that drives one reader object from buttons. It lists devices into the grid, connects
 * using the serial in the selected row, then sends read and output commands. The caption of the
 * connect button doubles as the connection state: the click handler reads it to choose between
 * connect and disconnect, and usbConnectedDevice rewrites it. Most handlers wrap their reader call
 * in try/catch and show any exception message in a box, so the exception never leaves the event.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SelvaNex.RUD;

namespace RUD2v2Example
{
	public partial class Form1 : Form
	{
        /// <summary>
        /// Every handler shares this one instance, so the connect and disconnect handlers change
        /// what later reads and commands talk to.
        /// </summary>
        private RUD2Reader MyReader = new RUD2Reader();

		#region Constructor:		----------------------------------------------

		public Form1()
		{
			InitializeComponent();
		}

		#endregion Constructor

		#region Methods:			----------------------------------------------

		void buttonExit_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		#endregion Methods

		void buttonGetVersion_Click(object sender, EventArgs e) {
            // Called on UsbReader rather than on MyReader, so it needs no selected or connected
            // device.
            textBoxGetVersion.Text = UsbReader.getLibraryVersion();
		}

        void buttonDeviceList_Click(object sender, EventArgs e) {
            // Each entry must hold at least three strings; indexes 0, 1 and 2 land in the Serial,
            // Description and Port columns, in that order.
            List<string[]> DevList = MyReader.FindAll();
            // Clearing first makes a repeated click replace the list instead of appending
            // duplicates.
            deviceList.RowCount = 0;
            foreach (string[] device in DevList) {
                // RowCount is read before the add, so numbering starts at 0: the first device gets
                // "0", the second "1".
                string[] devData = { deviceList.RowCount.ToString(), device[0], device[1], device[2] };
                deviceList.Rows.Add(devData);
            }
            deviceList.AutoSize = true;
        }

        void usbButtonConnect_Click(object sender, EventArgs e) {
            try {
                // This compares against the exact caption set in usbConnectedDevice, so changing
                // either string breaks the toggle.
                if (usbButtonConnect.Text.Equals("Disconnect")) {
                    if (MyReader.disconnect()) {
                        // The UI changes only when the reader returns true; on false the form
                        // stays in the connected state.
                        usbConnectedDevice(false);
                    }
                } else {
                    // With no current row, such as an empty list, CurrentRow is null and the catch
                    // below reports the exception.
                    if (MyReader.connect(deviceList.CurrentRow.Cells["Serial"].Value.ToString())) {
                        usbConnectedDevice(true);
                    }
                }
            } catch (Exception ex) {
                MessageBox.Show(ex.Message, "error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }

        }

        /// <summary>
        /// While connected, the list and its button are disabled so the selected serial cannot
        /// change under the open connection. Only Read Proxy is toggled here; the other command
        /// buttons keep their enabled state.
        /// </summary>
        void usbConnectedDevice(bool connectState) {
            buttonDeviceList.Enabled = !connectState;
            deviceList.Enabled = !connectState;
            
            buttonReadProxy.Enabled = connectState;

            if (connectState) {
                usbButtonConnect.Text = "Disconnect";
            } else {
                usbButtonConnect.Text = "Connect with the selected device";
            }
        }

        void buttonReadProxy_Click(object sender, EventArgs e) {
            try {
                // On an exception the text box keeps its previous value, so stale data can remain
                // on screen.
                textBoxReadProxy.Text = MyReader.readProxy();
            } catch (Exception ex) {
                MessageBox.Show(ex.Message, "error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        void buttonReadMifare_Click(object sender, EventArgs e) {
            try {
                textBoxReadMifare.Text = MyReader.readMifareBuff();
            } catch (Exception ex) {
                MessageBox.Show(ex.Message, "error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        void buttonReadEM_Click(object sender, EventArgs e) {
            try {
                textBoxReadEM.Text = MyReader.readEMBuff();
            } catch (Exception ex) {
                MessageBox.Show(ex.Message, "error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        void buttonBuzzerON_Click(object sender, EventArgs e) {
            try {
                // Output commands report nothing back here; only a thrown exception reaches the
                // user.
                MyReader.buzzerON();
            } catch (Exception ex) {
                MessageBox.Show(ex.Message, "error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        void buttonBuzzerOff_Click(object sender, EventArgs e) {
            try {
                MyReader.buzzerOff();
            } catch (Exception ex) {
                MessageBox.Show(ex.Message, "error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        void buttonRelayON_Click(object sender, EventArgs e) {
            try {
                MyReader.RelayON();
            } catch (Exception ex) {
                MessageBox.Show(ex.Message, "error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        void buttonRelayOff_Click(object sender, EventArgs e) {
            try {
                MyReader.RelayOff();
            } catch (Exception ex) {
                MessageBox.Show(ex.Message, "error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        void buttonLedRedOn_Click(object sender, EventArgs e) {
            try {
                MyReader.ledRedON();
            } catch (Exception ex) {
                MessageBox.Show(ex.Message, "error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        void buttonLedRedOff_Click(object sender, EventArgs e) {
            try {
                MyReader.ledRedOff();
            } catch (Exception ex) {
                MessageBox.Show(ex.Message, "error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        void buttonLedGreenOn_Click(object sender, EventArgs e) {
            try {
                MyReader.ledGreenON();
            } catch (Exception ex) {
                MessageBox.Show(ex.Message, "error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        void buttonLedGreenOff_Click(object sender, EventArgs e) {
            try {
                MyReader.ledGreenOff();
            } catch (Exception ex) {
                MessageBox.Show(ex.Message, "error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

    }
}
