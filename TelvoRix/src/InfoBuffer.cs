/*
 * Shows messages to the user, either as modal message boxes or as formatted lines added to the
 * main form's text box. ConsolBox gathers labeled values for two sections, Terminal and Host, and
 * formats bytes as hex. Its Show method writes a title and then both sections through InfoBuffer.
 * Setting FunctionName clears both sections, so the expected order is to set the name, add data
 * and returns, and then call Show.
 */
using TelvoRix;
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;

namespace TelvoRix
{
    class InfoBuffer
    {

        internal static void error(string Message)
        {
          MessageBox.Show(Message, "error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        internal static void warning(string Message)
        {
            MessageBox.Show(Message, "warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        internal static void info(string Message)
        {
            MessageBox.Show(Message, "information", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        internal static void messageTitle(string Title)
        {
          Font msgFont = new Font(FontFamily.GenericSansSerif.Name, 9, FontStyle.Bold);
          // A title of "read" becomes "<<<  - READ -  >>>", shown in bold blue.
          string msg = "<<<  - " + Title.ToUpper() + " -  >>>";
          message(msg, msgFont, Color.Blue);
        }
        internal static void messageData(string SubTitle, string Data)
        {
          Font msgFont = new Font(FontFamily.GenericSansSerif.Name, 9, FontStyle.Regular);     
          Font msgDataFont = new Font(FontFamily.GenericSansSerif.Name, 9, FontStyle.Regular);
          message(SubTitle, msgFont, Color.Gray);
          // The split breaks on each newline character and drops empty entries, so "A\r\nB\r\n"
          // gives only "A" and "B" and blank lines never show; each line is then indented with a
          // tab in green under the gray subtitle.
          string[] MessageTab = Data.Split(Environment.NewLine.ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
          foreach (string Line in MessageTab)
          {
            message(Line.Insert(0, "\t"), msgDataFont, Color.Green);
          }
        }
        private static void message(string msg, Font msgFont, Color msgColor)
        {
          // Looks up the main window by form name among the open forms, so output here depends on
          // that form being open.
          Form1 MessageParent = (Form1)Application.OpenForms["Form1"];
          MessageParent.messageTextBox_AddText(msg, msgFont, msgColor);
        }
    }
    class ConsolBox
    {
        /// <summary>
        /// Holds one section's title and its formatted lines for one side of the exchange.
        /// </summary>
        class Data
        {
            private string Title;
            public List<string> Value = new List<string>();

            public Data(string name)
            {
                Title = name;
            }
            public string GetTitle()
            {
                return Title;
            }
            public void Clear()
            {
                Value.Clear();
            }
            public void AddData(string Title, object DataValue)
            {
                // Array values are treated as byte arrays, so bytes {0x0A, 0xFF} under title "key"
                // give "KEY: 0x0A, 0xFF, ", with a trailing separator.
                if (DataValue.GetType().IsArray)
                {
                    string consolText = string.Empty;
                    byte[] DataArray = (byte[])DataValue;
                    foreach (byte Data in DataArray)
                    {
                        consolText += ("0x" + Data.ToString("X2") + ", ");
                    }
                    Value.Add(Title.ToUpper() + ": " + consolText);
                    return;
                }
                if (DataValue.GetType().IsValueType)
                {
                    // Other value types are unboxed as a single byte and shown as two uppercase
                    // hex digits.
                    byte Data = (byte)DataValue;
                    Value.Add(Title.ToUpper() + ": " + "0x" + Data.ToString("X2"));
                    return;
                }
                Value.Add(Title.ToUpper() + ": " + DataValue.ToString());
            }
            public void AddReturn(string Return)
            {
                // Return text is appended to the section title, so it appears in the gray subtitle
                // rather than as a data line.
                Title = Title + " - Return: " + Return;
            }
        }
        public ConsolBox(string name)
        {
           Title = name;
        }
        /// <summary>
        /// Setting a new function name also starts both data lists afresh, with their plain titles,
        /// so one instance can log a fresh exchange.
        /// </summary>
        public string FunctionName { set { Title = value; Terminal = new Data("Terminal"); Host = new Data("Host"); } }
        public string FunctionReturn { set { Title = Title + "Return - " + value; } }
        public string TerminalReturn { set { Terminal.AddReturn(value); } }
        public string HostReturn { set { Host.AddReturn(value); } }

        //[DataTitle], [Input Data]
        public void AddTerminalData(string DataTitle, object Value)
        {
            Terminal.AddData(DataTitle, Value);
        }
        public void AddHostData(string DataTitle, object Value)
        {
            Host.AddData(DataTitle, Value);
        }

        public void Show()
        {
           // Output order is the title, then Host, then Terminal; each list is joined with
           // newlines, and messageData splits it back into indented lines.
           InfoBuffer.messageTitle(Title);
           //Host
           string HostConsol = string.Empty;
           foreach (string Line in Host.Value){HostConsol += (Line + Environment.NewLine);}
           InfoBuffer.messageData(Host.GetTitle(), HostConsol);
            //Terminal
           {
             string TerminalConsol = string.Empty;
             foreach (string Line in Terminal.Value) { TerminalConsol += (Line + Environment.NewLine); }
             InfoBuffer.messageData(Terminal.GetTitle(), TerminalConsol);
           }
         }
        /// <summary>
        /// The sections are created here so that data can be added before FunctionName is set;
        /// setting FunctionName replaces both.
        /// </summary>
        string Title;
        Data Terminal = new Data("Terminal");
        Data Host = new Data("Host");
    }
}
