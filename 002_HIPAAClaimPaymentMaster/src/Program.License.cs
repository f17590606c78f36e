namespace HIPAAClaimPaymentMaster
{
    /// <summary>
    /// The one member of Program that Commands835 reads, while Program.cs is not in the build yet;
    /// this file goes when Program.cs comes in with its licence classes. Main sets License after its
    /// licence check, so it stays null until then.
    /// </summary>
    static class Program
    {
        public static dynamic License;
    }
}
