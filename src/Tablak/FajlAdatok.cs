namespace fs11_t52.Tablak
{
  /// <summary>
  /// A fájlválasztóban kiválasztott fájl: mappa, név kiterjesztéssel ("" ha a választás elmaradt)
  /// és a hozzá tartozó séma (.xsd) neve.
  /// </summary>
  public class FajlAdatok
  {
    public string EleresiUt = "";
    public string FajlNev = "";
    public string ShemaNev = "";
  }
}
