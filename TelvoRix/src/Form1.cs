/*
 * A WinForms window that drives one Reader: each button calls a single Reader method and shows its
 * result in a text box, or sends a text box's contents to it. Card read and write first copy key,
 * key type, sector and block from the window into reader.CardMifareClassic through SetBlockAccess.
 * Card data and keys cross the window as hex text through ToHex and HexToBytes. Parse failures are
 * caught and reported through InfoBuffer.error instead of reaching the user as an exception.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TelvoRix.Mifare;

namespace TelvoRix
{

  /// <summary>
  ///  メイン画面: each reader job of Mifare.Reader on a control, every exchange in the message pane
  /// </summary>
  public partial class Form1 : Form
  {
    /// <summary>
    /// One Reader serves every handler for the window's lifetime, so a connection opened by Connect
    /// is the one that read and write use.
    /// </summary>
    private Reader reader = new Reader();

    /// <summary>
    /// ペーストテキスト入力画面
    /// </summary>
    private Form2 pastText = new Form2();

    /// <summary>
    /// コンストラクタ
    /// </summary>
    public Form1()
    {
      // The static constructor of loadDrataraLibrary maps the reader libraries before any call
      // into them.
      new loadDrataraLibrary();
      InitializeComponent();
      // The key box starts with the key that CardMifareClassic already holds, as two hex digits
      // per byte.
      textBoxKey.Text = ToHex(reader.CardMifareClassic.key);
    }

    /// <summary>
    /// Appends the text to the message pane as one line, in the font and colour given.
    /// </summary>
    public void messageTextBox_AddText(string text, Font font, Color color)
    {
      // Putting the selection at the end makes the font and colour apply only to the appended
      // line, leaving earlier lines unchanged.
      richTextBoxMessage.SelectionStart = richTextBoxMessage.TextLength;
      richTextBoxMessage.SelectionFont = font;
      richTextBoxMessage.SelectionColor = color;
      richTextBoxMessage.AppendText(text + Environment.NewLine);
      richTextBoxMessage.ScrollToCaret();
    }

    private void buttonLibVersion_Click(object sender, EventArgs e)
    {
      textBoxLibVersion.Text = reader.GetlibVersion();
    }

    private void buttonFindReaders_Click(object sender, EventArgs e)
    {
      listViewReaders.Items.Clear();
      foreach (string[] info in reader.FindAll())
      {
        // Column 0 holds the serial number that buttonConnect_Click later reads back through the
        // item's Text.
        listViewReaders.Items.Add(new ListViewItem(new string[] { info[0], info[1], info[2] }));
      }
      if (listViewReaders.Items.Count > 0)
      {
        // Preselecting the first reader lets Connect work without a click in the list.
        listViewReaders.Items[0].Selected = true;
      }
    }

    private void buttonConnect_Click(object sender, EventArgs e)
    {
      if (listViewReaders.SelectedItems.Count == 0)
      {
        InfoBuffer.warning("Select a reader in the list");
        return;
      }
      string serialNumber = listViewReaders.SelectedItems[0].Text;
      // On failure the label keeps its previous text.
      if (reader.connect(serialNumber))
      {
        labelConnection.Text = "Connected: " + serialNumber;
      }
    }

    private void buttonDisconnect_Click(object sender, EventArgs e)
    {
      if (reader.disconnect())
      {
        labelConnection.Text = "Not connected";
      }
    }

    private void buttonRead_Click(object sender, EventArgs e)
    {
      try
      {
        // A bad key, sector or block throws before ReadCard runs; byte.Parse throws
        // OverflowException above 255. Other exceptions are not caught here.
        SetBlockAccess();
        textBoxData.Text = ToHex(reader.ReadCard());
      }
      catch (Exception ex) when (ex is FormatException || ex is OverflowException)
      {
        InfoBuffer.error(ex.Message);
      }
    }

    private void buttonWrite_Click(object sender, EventArgs e)
    {
      try
      {
        SetBlockAccess();
        // The data box must hold exactly 32 hex digits for the 16-byte block.
        reader.WriteCard(HexToBytes(textBoxData.Text, 16));
      }
      catch (Exception ex) when (ex is FormatException || ex is OverflowException)
      {
        InfoBuffer.error(ex.Message);
      }
    }

    private void buttonPastText_Click(object sender, EventArgs e)
    {
      if (pastText.ShowDialog(this) == DialogResult.OK)
      {
        textBoxData.Text = pastText.Data;
      }
    }

    private void buttonReadCardBuffer_Click(object sender, EventArgs e)
    {
      // Trailing NUL characters from the fixed-size buffer are dropped.
      textBoxCardInfo.Text = new string(reader.ReadCardBuffer()).TrimEnd('\0');
    }

    private void buttonReadCardId_Click(object sender, EventArgs e)
    {
      textBoxCardInfo.Text = ToHex(reader.ReadCardId());
    }

    private void buttonReadSignature_Click(object sender, EventArgs e)
    {
      textBoxCardInfo.Text = reader.ReadSignature();
    }

    private void buttonReadCardCode_Click(object sender, EventArgs e)
    {
      textBoxCardInfo.Text = reader.ReadCardCode();
    }

    private void buttonWriteCardCode_Click(object sender, EventArgs e)
    {
      reader.WriteCardCode(textBoxCardCode.Text.ToCharArray());
    }

    /// <summary>
    /// Sector, block (decimal), key and key type from the window into Reader.CardMifareClassic.
    /// </summary>
    private void SetBlockAccess()
    {
      // The key must be 12 hex digits. The key is stored before sector and block are parsed, so a
      // bad sector leaves the new key already set.
      reader.CardMifareClassic.setKey(HexToBytes(textBoxKey.Text, 6), radioButtonKeyA.Checked ?
        Classic.KeyTypeBlockAccess.TypeA : Classic.KeyTypeBlockAccess.TypeB);
      reader.CardMifareClassic.sector = byte.Parse(textBoxSector.Text);
      reader.CardMifareClassic.block = byte.Parse(textBoxBlock.Text);
    }

    private static string ToHex(byte[] bytes)
    {
      // For example {0x0A, 0xFF} becomes "0A-FF" and then "0AFF".
      return BitConverter.ToString(bytes).Replace("-", string.Empty);
    }

    /// <summary>
    /// Reads count bytes from exactly 2 * count hex digits.
    /// </summary>
    private static byte[] HexToBytes(string hex, int count)
    {
      // For example "A0B1" with count 2 gives {0xA0, 0xB1}, while "A0B" throws; a non-hex pair
      // throws FormatException from Convert.ToByte.
      if (hex.Length != count * 2)
      {
        throw new FormatException("Enter " + (count * 2) + " hex digits");
      }
      byte[] bytes = new byte[count];
      for (int i = 0; i < count; i++)
      {
        bytes[i] = Convert.ToByte(hex.Substring(i * 2, 2), 16);
      }
      return bytes;
    }
  }
}
