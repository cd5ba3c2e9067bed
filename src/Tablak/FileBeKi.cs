namespace fs11_t52.Tablak
{
  public class FileBeKi
  {
    public string BazisExportFajlNev = "";

    public void BazisExport(int int_id, string eleresiUt, string fajlNev, string shemaNev)
    {
    }

    public bool BazisImport(string eleresiUt, string fajlNev, string shemaNev)
    {
      return false;
    }

    public bool TrnExport(int l_id, string eleresiUt, string fajlNev)
    {
      return false;
    }

    public bool TrnImport(string eleresiUt, string fajlNev)
    {
      return false;
    }
  }
}
