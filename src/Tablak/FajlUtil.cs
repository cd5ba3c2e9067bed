/*
 * Wraps the file dialogs. Both pickers filter on a single extension and return a FajlAdatok whose
 * FajlNev stays "" on cancel, and the save picker also proposes a name built from the institution
 * id.
 */
using System.IO;
using System.Windows.Forms;

namespace fs11_t52.Tablak
{
  /// <summary>
  /// Fájlkiterjesztések és fájlválasztó ablakok.
  /// </summary>
  public static class FajlUtil
  {
    public const string KiterjesztesSav = "SAV";
    public const string KiterjesztesTrn = "TRN";
    public const string KiterjesztesT52 = "T52";
    public const string KiterjesztesOkl = "OKL";

    private static FajlAdatok Adatok(FileDialog dialogus, string kiterjesztes, bool semaval)
    {
      FajlAdatok fajlAdatok = new FajlAdatok();
      // For T52, for example, this gives "T52 állomány (*.T52)|*.T52": the label and the pattern,
      // separated by |.
      dialogus.Filter = kiterjesztes + " állomány (*." + kiterjesztes + ")|*." + kiterjesztes;
      dialogus.DefaultExt = kiterjesztes;
      if (dialogus.ShowDialog() == DialogResult.OK)
      {
        fajlAdatok.EleresiUt = Path.GetDirectoryName(dialogus.FileName);
        fajlAdatok.FajlNev = Path.GetFileName(dialogus.FileName);
        if (semaval)
          fajlAdatok.ShemaNev = Path.ChangeExtension(fajlAdatok.FajlNev, "xsd");
      }
      dialogus.Dispose();
      return fajlAdatok;
    }

    public static FajlAdatok FajlValaszto_SAVE(string kiterjesztes, int int_id)
    {
      SaveFileDialog dialogus = new SaveFileDialog();
      dialogus.FileName = "fs11_t52_" + int_id + "." + kiterjesztes;
      return Adatok(dialogus, kiterjesztes, true);
    }

    public static FajlAdatok FajlValaszto_OPEN(string kiterjesztes, bool isIntezmenyFileval)
    {
      return Adatok(new OpenFileDialog(), kiterjesztes, isIntezmenyFileval);
    }
  }
}
