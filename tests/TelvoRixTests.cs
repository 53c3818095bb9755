/*
 * Drives TelvoRix's Form1 by control name through Ui: library versions, reader search, connecting,
 * Mifare block read and write, the paste dialog, and the card buffer, ID, signature and card-code
 * jobs. Jobs that need a reader start from OpenConnected, and an empty list from Ui.Click means no
 * message box appeared. Each test puts a card with a UID not used elsewhere, so it gets a fresh
 * card and no test sees another test's writes.
 */
using System.Linq;
using System.Windows.Forms;
using TelvoRix;
using Xunit;

namespace Tests
{
  /// <summary>
  /// TelvoRix's main window, each job through its controls.
  /// </summary>
  public class TelvoRixTests
  {
    /// <summary>
    /// Sixteen bytes written as 32 hex digits, the full length that textBoxData accepts.
    /// </summary>
    const string Data = "00112233445566778899AABBCCDDEEFF";

    /// <summary>
    /// Finds the readers and connects to the first in the list.
    /// </summary>
    static Form1 OpenConnected()
    {
      Form1 form = Ui.Open<Form1>();
      Ui.Click(form, "buttonFindReaders");
      Assert.Empty(Ui.Click(form, "buttonConnect"));
      return form;
    }

    [Fact]
    public void LibraryVersionsShowBothLibraries()
    {
      using (Form1 form = Ui.Open<Form1>())
      {
        Ui.Click(form, "buttonLibVersion");
        Assert.Equal(new[] { "DrataraMifare stand-in 1.0", "SelvaNex3 stand-in 1.0" },
                     Ui.Find<TextBox>(form, "textBoxLibVersion").Lines);
      }
    }

    [Fact]
    public void FindReadersListsEveryTypeWithDescriptionAndPort()
    {
      using (Form1 form = Ui.Open<Form1>())
      {
        Ui.Click(form, "buttonFindReaders");
        ListView list = Ui.Find<ListView>(form, "listViewReaders");
        Assert.Equal(new[] { "RUD2-0002|RUD-2 USB reader|USB2", "RUD4-0001|RUD-4 USB reader|USB1" },
                     list.Items.Cast<ListViewItem>().Select(item => string.Join("|",
                       item.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text))));
        // The first row, RUD2-0002, is selected after the search, and OpenConnected connects to
        // that reader; the rows do not follow the order given in RUD3_DEVICES.
        Assert.True(list.Items[0].Selected);
      }
    }

    [Fact]
    public void ConnectThenDisconnectLeavesNoDeviceForTheJobs()
    {
      using (Form1 form = OpenConnected())
      {
        Assert.Equal("Connected: RUD2-0002", Ui.Text(form, "labelConnection"));
        Assert.Empty(Ui.Click(form, "buttonDisconnect"));
        Assert.Equal("Not connected", Ui.Text(form, "labelConnection"));
        // After the disconnect, a job reports the missing device in a box and leaves the card info
        // empty.
        Assert.Equal(new[] { "No device connected!" }, Ui.Click(form, "buttonReadSignature"));
        Assert.Equal("", Ui.Text(form, "textBoxCardInfo"));
      }
    }

    [Fact]
    public void BlockWriteThenReadBack()
    {
      Ui.PutCard("11223344");
      using (Form1 form = OpenConnected())
      {
        Ui.SetText(form, "textBoxSector", "5");
        Ui.SetText(form, "textBoxBlock", "2");
        Ui.SetText(form, "textBoxData", Data);
        Assert.Equal(new[] { "Write OK" }, Ui.Click(form, "buttonWrite"));
        Ui.SetText(form, "textBoxData", "");
        // The data field is cleared first, so the value seen afterwards can only come from the
        // read.
        Assert.Empty(Ui.Click(form, "buttonRead"));
        Assert.Equal(Data, Ui.Text(form, "textBoxData"));
      }
    }

    [Fact]
    public void BlockReadWithAWrongKeyOrSector()
    {
      Ui.PutCard("11223355");
      using (Form1 form = OpenConnected())
      {
        Ui.SetText(form, "textBoxKey", "A0A1A2A3A4A5");
        Ui.Find<RadioButton>(form, "radioButtonKeyB").Checked = true;
        // With key B chosen, the read reports "Wrong key type", and the data field shows 32 zeros
        // rather than block data.
        Assert.Equal(new[] { "Wrong key type" }, Ui.Click(form, "buttonRead"));
        Assert.Equal(new string('0', 32), Ui.Text(form, "textBoxData"));
        Ui.SetText(form, "textBoxSector", "16");
        // Sector 16 is rejected with "Wrong sector" as the only box, even though key B is still
        // chosen.
        Assert.Equal(new[] { "Wrong sector" }, Ui.Click(form, "buttonRead"));
      }
    }

    /// <summary>
    /// Normal turns Data + "XYZ" into Data. Reverse turns "X" + Data into Data with its byte pairs
    /// in reverse order, so 00 11 … FF becomes FF EE … 00.
    /// </summary>
    [Theory]
    [InlineData("radioButtonPastTextNormal", Data + "XYZ", Data)]
    [InlineData("radioButtonPastTextReverse", "X" + Data, "FFEEDDCCBBAA99887766554433221100")]
    public void PastTextPutsTheDialogsTextInTheDataField(string order, string text, string expected)
    {
      using (Form1 form = Ui.Open<Form1>())
      {
        // The paste dialog is modal, so Ui.Click hands it to this callback, which fills in the
        // text, picks the order and presses OK.
        Ui.Click(form, "buttonPastText", dialog =>
        {
          Ui.SetText(dialog, "textBoxPastText", text);
          Ui.Find<RadioButton>(dialog, order).Checked = true;
          Ui.Find<Button>(dialog, "buttonPastTextOK").PerformClick();
        });
        Assert.Equal(expected, Ui.Text(form, "textBoxData"));
      }
    }

    [Fact]
    public void ReadCardBufferShowsTheCardCode()
    {
      Ui.PutCard("0A0B0C0D");
      using (Form1 form = OpenConnected())
      {
        Assert.Empty(Ui.Click(form, "buttonReadCardBuffer"));
        Assert.Equal("0A0B0C0D", Ui.Text(form, "textBoxCardInfo"));
      }
    }

    [Fact]
    public void ReadCardIdShowsTheUidBytes()
    {
      // Seven UID bytes give 14 hex digits, shown unchanged in the card info.
      Ui.PutCard("04A1B2C3D4E5F6");
      using (Form1 form = OpenConnected())
      {
        Assert.Empty(Ui.Click(form, "buttonReadCardId"));
        Assert.Equal("04A1B2C3D4E5F6", Ui.Text(form, "textBoxCardInfo"));
      }
    }

    [Fact]
    public void ReadSignatureNamesTheConnectedReader()
    {
      using (Form1 form = OpenConnected())
      {
        Assert.Empty(Ui.Click(form, "buttonReadSignature"));
        // The signature holds the reader type and the serial of RUD2-0002, the reader that is
        // connected.
        Assert.Equal("RUD-2 RUD2-0002", Ui.Text(form, "textBoxCardInfo"));
      }
    }

    [Fact]
    public void WriteCardCodeThenReadCardCode()
    {
      Ui.PutCard("0A0B0C0E");
      using (Form1 form = OpenConnected())
      {
        Ui.SetText(form, "textBoxCardCode", "CODE42");
        // Writing raises no box, and the code read back matches what was typed.
        Assert.Empty(Ui.Click(form, "buttonWriteCardCode"));
        Assert.Empty(Ui.Click(form, "buttonReadCardCode"));
        Assert.Equal("CODE42", Ui.Text(form, "textBoxCardInfo"));
      }
    }

    [Fact]
    public void NoCardOnTheReader()
    {
      // Null removes the card, so reading the card code reports one box and the info field stays
      // empty.
      Ui.PutCard(null);
      using (Form1 form = OpenConnected())
      {
        Assert.Equal(new[] { "Rud-3 new card not found" }, Ui.Click(form, "buttonReadCardCode"));
        Assert.Equal("", Ui.Text(form, "textBoxCardInfo"));
      }
    }
  }
}
