using System.Windows.Forms;

namespace fs11_t52.Komponensek
{
  /// <summary>
  /// Rácsoszlop megadott adatmezővel, fejléccel, szélességgel és igazítással.
  /// </summary>
  public class ListaOszlop : DataGridTextBoxColumn
  {
    public ListaOszlop(string mappingName, string headerText, int width)
    {
      MappingName = mappingName;
      HeaderText = headerText;
      Width = width;
    }

    public ListaOszlop(string mappingName, string headerText, int width, HorizontalAlignment alignment)
      : this(mappingName, headerText, width)
    {
      Alignment = alignment;
    }
  }
}
