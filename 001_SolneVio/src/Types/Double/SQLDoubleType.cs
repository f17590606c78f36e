namespace SolneVio
{
    /// <summary>
    /// Base of the fractional number types (decimal, float, money, numeric, real, smallmoney);
    /// each of them parses and bounds its values itself.
    /// </summary>
    public abstract class SQLDoubleType : SQLType
    {
    }
}
