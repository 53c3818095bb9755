using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
  /// <summary>
  /// Drives a window through its own controls, on the stand-in reader of stubs/.
  /// </summary>
  static class Ui
  {
    static Ui()
    {
      Environment.SetEnvironmentVariable("RUD3_DEVICES", "RUD4-0001:13,RUD2-0002:6");
    }

    /// <summary>
    /// Shows a new window of the form; the caller disposes it.
    /// </summary>
    public static T Open<T>() where T : Form, new()
    {
      T form = new T();
      form.Show();
      return form;
    }

    public static T Find<T>(Control parent, string name) where T : Control
    {
      return (T)parent.Controls.Find(name, true).Single();
    }

    public static string Text(Control parent, string name)
    {
      return Find<Control>(parent, name).Text;
    }

    public static void SetText(Control parent, string name, string text)
    {
      Find<Control>(parent, name).Text = text;
    }

    /// <summary>
    /// Puts the card with this UID on the reader, a fresh one when the UID is new; null takes it
    /// away.
    /// </summary>
    public static void PutCard(string uid)
    {
      Environment.SetEnvironmentVariable("RUD3_CARD", uid);
    }

    /// <summary>
    /// Clicks the named button. Every message box it opens is closed and its text returned; any
    /// other modal window is handed to dialog, or, with none, closed and its title returned.
    /// </summary>
    public static List<string> Click(Control parent, string button, Action<Form> dialog = null)
    {
      List<string> boxes = new List<string>();
      Timer timer = new Timer { Interval = 20 };
      timer.Tick += (sender, e) =>
      {
        foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
        {
          FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
          if (text == null && dialog != null)
          {
            dialog(form);
          }
          else
          {
            boxes.Add(text == null ? form.Text : (string)text.GetValue(form));
            form.Close();
          }
        }
      };
      timer.Start();
      try
      {
        Find<Button>(parent, button).PerformClick();
      }
      finally
      {
        timer.Dispose();
      }
      return boxes;
    }

    [DllImport("libc")]
    static extern int dup(int fd);

    [DllImport("libc")]
    static extern int dup2(int fd, int fd2);

    [DllImport("libc")]
    static extern int open(string path, int flags);

    [DllImport("libc")]
    static extern int close(int fd);

    /// <summary>
    /// What the process wrote on stderr (where the stand-in reader reports its outputs) while
    /// action ran.
    /// </summary>
    public static string Stderr(Action action)
    {
      string path = Path.GetTempFileName();
      int saved = dup(2), file = open(path, 1);
      dup2(file, 2);
      close(file);
      try
      {
        action();
      }
      finally
      {
        dup2(saved, 2);
        close(saved);
      }
      string text = File.ReadAllText(path);
      File.Delete(path);
      return text;
    }
  }
}
