// Stand-in for the maker's EDI_Exchange.Classes.EdiExchange: the separate EDI Exchange module, which is not part of this build.
namespace EDI_Exchange.Classes
{
    /// <summary>The program's link to the EDI Exchange module.</summary>
    public static class EdiExchange
    {
        /// <summary>Whether the module handles the program's files; it is not installed, so never.</summary>
        public static bool EdiExchangeIsUsed { get; } = false;
    }
}
