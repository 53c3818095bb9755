/*
 * Drives the RUD4Tester window by control name through Ui, which returns the texts of any message
 * boxes a click opened, so an empty list means the step raised no box. Connecting needs the device
 * list first: OpenConnected lists the readers and then connects, and the read and output tests
 * start from that state.
 */
using System.Linq;
using System.Windows.Forms;
using RUD2v2Example;
using Xunit;

namespace Tests
{
  /// <summary>
  /// RUD2v2Example's RUD4Tester window, each button on the stand-in reader.
  /// </summary>
  public class RUD4TesterTests
  {
    static Form1 OpenConnected()
    {
      Form1 form = Ui.Open<Form1>();
      Ui.Click(form, "buttonDeviceList");
      // Connect uses the row that the device list filled in; with no row, the form shows an error
      // box instead, as the no-reader test checks.
      Assert.Empty(Ui.Click(form, "usbButtonConnect"));
      return form;
    }

    [Fact]
    public void GetVersionShowsTheLibraryVersion()
    {
      using (Form1 form = Ui.Open<Form1>())
      {
        Ui.Click(form, "buttonGetVersion");
        Assert.Equal("SelvaNex3 stand-in 1.0", Ui.Text(form, "textBoxGetVersion"));
      }
    }

    [Fact]
    public void DeviceListShowsTheRud4ReadersNumberedFromZero()
    {
      using (Form1 form = Ui.Open<Form1>())
      {
        Ui.Click(form, "buttonDeviceList");
        DataGridView grid = Ui.Find<DataGridView>(form, "deviceList");
        // Ui sets up two readers, yet the grid holds only one row, the RUD4 one, with its index,
        // serial, description and port.
        Assert.Equal(1, grid.RowCount);
        Assert.Equal(new object[] { "0", "RUD4-0001", "RUD-4 USB reader", "USB1" },
                     new[] { 0, 1, 2, 3 }.Select(i => grid.Rows[0].Cells[i].Value));
      }
    }

    [Fact]
    public void ConnectWithTheSelectedDeviceThenDisconnect()
    {
      using (Form1 form = OpenConnected())
      {
        Assert.Equal("Disconnect", Ui.Text(form, "usbButtonConnect"));
        // The device list button is disabled while connected and enabled again after the
        // disconnect, while the connect button's caption toggles between the two states.
        Assert.False(Ui.Find<Button>(form, "buttonDeviceList").Enabled);
        Assert.Empty(Ui.Click(form, "usbButtonConnect"));
        Assert.Equal("Connect with the selected device", Ui.Text(form, "usbButtonConnect"));
        Assert.True(Ui.Find<Button>(form, "buttonDeviceList").Enabled);
      }
    }

    [Fact]
    public void ConnectWithNoReaderSelectedShowsTheFormsErrorBox()
    {
      using (Form1 form = Ui.Open<Form1>())
      {
        // With no device listed, connecting shows exactly one box, and the button keeps its
        // connect caption.
        Assert.Single(Ui.Click(form, "usbButtonConnect"));
        Assert.Equal("Connect with the selected device", Ui.Text(form, "usbButtonConnect"));
      }
    }

    [Theory]
    [InlineData("buttonReadProxy", "textBoxReadProxy")]
    [InlineData("buttonReadMifare", "textBoxReadMifare")]
    [InlineData("buttonReadEM", "textBoxReadEM")]
    public void ReadButtonsShowTheCardCode(string button, string box)
    {
      // The card is placed before the window opens, and all three read buttons report the same
      // UID.
      Ui.PutCard("04A1B2C3");
      using (Form1 form = OpenConnected())
      {
        Assert.Empty(Ui.Click(form, button));
        Assert.Equal("04A1B2C3", Ui.Text(form, box));
      }
    }

    [Fact]
    public void OutputButtonsSwitchTheReadersOutputs()
    {
      using (Form1 form = OpenConnected())
      {
        // The reader reports each output switch on stderr, so the log is captured and compared
        // line by line in button order, each line tagged with the reader's serial.
        string log = Ui.Stderr(() =>
        {
          foreach (string button in new[] { "buttonBuzzerON", "buttonBuzzerOff", "buttonRelayON",
                   "buttonRelayOff", "buttonLedRedOn", "buttonLedRedOff", "buttonLedGreenOn", "buttonLedGreenOff" })
          {
            Assert.Empty(Ui.Click(form, button));
          }
        });
        Assert.Equal("RUD4-0001: buzzer on\nRUD4-0001: buzzer off\nRUD4-0001: relay on\nRUD4-0001: relay off\n" +
                     "RUD4-0001: red LED on\nRUD4-0001: red LED off\nRUD4-0001: green LED on\nRUD4-0001: green LED off\n", log);
      }
    }

    [Fact]
    public void ExitClosesTheWindow()
    {
      using (Form1 form = Ui.Open<Form1>())
      {
        Ui.Click(form, "buttonExit");
        Assert.True(form.IsDisposed);
      }
    }
  }
}
