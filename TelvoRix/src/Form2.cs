using System;
using System.Linq;
using System.Windows.Forms;

namespace TelvoRix
{

  /// <summary>
  ///  ペーストテキスト入力画面
  /// </summary>
  public partial class Form2 : Form
  {
    /// <summary>
    /// 入力した文字列を格納するフィールド
    /// </summary>
    public string Data;

    /// <summary>
    /// コンストラクタ
    /// </summary>
    public Form2()
    {
      InitializeComponent();
    }

    /// <summary>
    /// OKクリック時処理
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void buttonPastTextOK_Click(object sender, EventArgs e)
    {
      string workData;

      //ボタン状態別処理
      if (radioButtonPastTextNormal.Checked)
      {
        workData = textBoxPastText.Text;
      }
      else
      {
        // Reversal comes before the cut below, so over-long input keeps its last 32 characters, in
        // reverse order.
        workData = new string(textBoxPastText.Text.Reverse().ToArray());
      }

      // 入力文字列が32文字を超える場合
      if (workData.Length > 32)
      {
        // Keeps the first 32 characters, e.g. 40 in, 32 out; Cancel never sets Data.
        Data = workData.Remove(32);
      }
      else
      {
        Data = workData;
      }
    }
  }
}
