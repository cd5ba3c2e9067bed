/*
 * Wraps SQLite access. Each call opens its own connection to the database file in the program
 * folder, binds the values to the ? placeholders, runs one command and disposes the connection, so
 * no connection or transaction outlives a call.
 */
using System;
using System.Data;
using System.IO;
using Mono.Data.Sqlite;

namespace fs11_t52
{
  /// <summary>
  /// Adatbázis-elérés. A bázis az fs11_t52.db SQLite fájl a program mappájában; az értékek
  /// paraméterként (?) mennek, sorrendben.
  /// </summary>
  public class DB
  {
    public static string BazisFajl
    {
      get { return Path.Combine(Altalanos.PrgHely, "fs11_t52.db"); }
    }

    private static SqliteCommand Parancs(SqliteConnection kapcsolat, string sql, object[] ertekek)
    {
      SqliteCommand parancs = new SqliteCommand(sql, kapcsolat);
      // Values bind in array order to the ? marks, and a null becomes DBNull so it is stored as
      // SQL NULL.
      foreach (object ertek in ertekek)
        parancs.Parameters.Add(new SqliteParameter { Value = ertek ?? DBNull.Value });
      return parancs;
    }

    private static SqliteConnection Kapcsolat()
    {
      SqliteConnection kapcsolat = new SqliteConnection("Data Source=" + BazisFajl);
      kapcsolat.Open();
      return kapcsolat;
    }

    public object SkalarErtekStrSQL(string sql, params object[] ertekek)
    {
      using (SqliteConnection kapcsolat = Kapcsolat())
      using (SqliteCommand parancs = Parancs(kapcsolat, sql, ertekek))
        return parancs.ExecuteScalar();
    }

    public DataTable ListaStrSql(string sql, params object[] ertekek)
    {
      using (SqliteConnection kapcsolat = Kapcsolat())
      using (SqliteCommand parancs = Parancs(kapcsolat, sql, ertekek))
      {
        DataTable dt = new DataTable();
        new SqliteDataAdapter(parancs).Fill(dt);
        // The name is set to empty because the grids in this program map their table styles by the
        // empty name.
        dt.TableName = "";
        return dt;
      }
    }

    public int VegrehajtStrSql(string sql, params object[] ertekek)
    {
      using (SqliteConnection kapcsolat = Kapcsolat())
      using (SqliteCommand parancs = Parancs(kapcsolat, sql, ertekek))
        return parancs.ExecuteNonQuery();
    }
  }
}
