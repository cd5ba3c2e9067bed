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
      // Mono sends the Tab's character to the edit box the Tab has just left, and that marks it as
      // typed into: its old text would be written to the next row the column is entered in.
      TextBox.KeyPress += (s, e) =>
      {
        if (e.KeyChar == '\t')
          e.Handled = ((DataGridTextBox)TextBox).IsInEditOrNavigateMode = true;
      };
    }

    public ListaOszlop(string mappingName, string headerText, int width, HorizontalAlignment alignment)
      : this(mappingName, headerText, width)
    {
      Alignment = alignment;
    }
  }
}
