// Stand-in for the maker's HIPAAUtilities.TradingPartnerUtility: a trading partner of EDI Exchange (its name and EDI number).
namespace HIPAAUtilities
{
    /// <summary>A trading partner; a new one is empty (no partner chosen).</summary>
    public class TradingPartnerUtility
    {
        public class Identification
        {
            /// <summary>The partner's interchange ID (ISA08 of the files sent to it).</summary>
            public string EDINo { get; set; } = "";
        }

        public string Name { get; set; } = "";
        public Identification EdiIdentification { get; } = new Identification();
    }
}
