namespace fs11_t52.Ellenorzes
{
  public class Vizsgalat
  {
    public bool Hibatlan;
    public bool Megszakitas;
  }
}
