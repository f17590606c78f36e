/*
 * Bundles a name, an alias, a float width and an integer cell count into one value type; the
 * constructor defaults the count to one.
 */
namespace HIPAAClaimPaymentMaster.Classes
{
    public struct Field {
        public string Name;
        public string Alias;
        public float Width;
        public int Cells;
        public Field(string name, string alias, float width, int cells = 1)
        {
            Name = name;
            Alias = alias;
            Width = width;
            Cells = cells;
        }
    }
}
