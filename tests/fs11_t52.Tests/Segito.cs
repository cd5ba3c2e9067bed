using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace fs11_t52.Tests
{
  /// <summary>
  /// Answers, in order, the modal windows (message boxes and dialogs) a test meets, as a user
  /// would, and keeps the texts of the message boxes.
  /// </summary>
  public class Valaszolo : IDisposable
  {
    private readonly Queue<Action<Form>> lepesek;
    private readonly HashSet<Form> latott = new HashSet<Form>();
    private readonly Timer idozito = new Timer { Interval = 30 };
    public readonly List<string> Uzenetek = new List<string>();

    public Valaszolo(params object[] lepesek)
    {
      // A DialogResult answers a message box; an Action<Form> acts on a dialog of the program.
      this.lepesek = new Queue<Action<Form>>(lepesek.Select(l => l as Action<Form> ?? (f => f.DialogResult = (DialogResult)l)));
      idozito.Tick += Tick;
      idozito.Start();
    }

    private void Tick(object sender, EventArgs e)
    {
      foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
      {
        if (!f.Modal || !f.Visible || latott.Contains(f)) continue;
        latott.Add(f);
        FieldInfo szoveg = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
        if (szoveg != null) Uzenetek.Add((string)szoveg.GetValue(f));
        if (lepesek.Count == 0) throw new InvalidOperationException("Váratlan ablak: " + (szoveg != null ? szoveg.GetValue(f) : f.Name));
        // Run outside the tick, so the timer goes on answering the windows the step opens.
        Action<Form> lepes = lepesek.Dequeue();
        f.BeginInvoke((Action)(() => lepes(f)));
      }
    }

    public void Dispose()
    {
      idozito.Dispose();
      Assert.Empty(lepesek);
    }
  }

  public static class Bazis
  {
    /// <summary>
    /// A fresh base from adatbazis.sql, as the program's first start makes it.
    /// </summary>
    public static void Uj()
    {
      File.Delete(DB.BazisFajl);
      Assert.True(PrgParameterek.BazisTeszt());
    }
  }
}
