/*
 * Shared helpers: conversion of database values to int and string that tolerates null, and lookup
 * of open windows by Name among a main form's MDI children and owned forms.
 */
using System;
using System.IO;
using System.Windows.Forms;
using fs11_t52.Tablak;

namespace fs11_t52
{
  /// <summary>
  /// Általános segédfüggvények.
  /// </summary>
  public static class Altalanos
  {
    public static readonly string PrgNev = "Felsőoktatási Statisztika (fs11_t52)";
    public static readonly string PrgHely = AppDomain.CurrentDomain.BaseDirectory;

    public static int Konv_int(object ertek)
    {
      try
      {
        // Null and DBNull give 0. A value that Convert.ToInt32 rejects, such as the text "abc" or
        // a number beyond int range, is caught below and also gives 0, so a real zero can't be
        // told from a failure.
        return (ertek == null || ertek == DBNull.Value) ? 0 : Convert.ToInt32(ertek);
      }
      catch (Exception)
      {
        return 0;
      }
    }

    public static string Konv_string(object ertek)
    {
      return (ertek == null || ertek == DBNull.Value) ? "" : ertek.ToString();
    }

    /// <summary>
    /// A főablak MDI gyermeke vagy birtokolt ablaka ezzel a névvel, különben null.
    /// </summary>
    public static Form UrlapAtad(Form foUrlap, string nev)
    {
      // MDI children are searched before owned forms, so if a name exists in both, the child is
      // returned.
      foreach (Form urlap in foUrlap.MdiChildren)
        if (urlap.Name == nev) return urlap;
      foreach (Form urlap in foUrlap.OwnedForms)
        if (urlap.Name == nev) return urlap;
      return null;
    }

    public static bool UrlapNyitva(Form foUrlap, string nev)
    {
      return UrlapAtad(foUrlap, nev) != null;
    }

    /// <summary>
    /// Van-e nyitott adatlap vagy tábla ablak.
    /// </summary>
    public static bool AdatTablaNyitva(Form foUrlap)
    {
      foreach (Form urlap in foUrlap.MdiChildren)
        if (urlap is Frm_StaAlap || urlap is frm_FixTabla) return true;
      return false;
    }
  }
}
