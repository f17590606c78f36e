// Stand-in for the 837 program's HIPAAClaimMaster.Classes.DatabaseWrapper: its connection to the shared database (the part the 835 program uses).
using HIPAAUtilities.Database;

namespace HIPAAClaimMaster.Classes
{
    /// <summary>
    /// The 837 program's database object. It reaches the database of the shared "Database Server"
    /// settings, SQL Server through SqlClient.
    /// </summary>
    public class DatabaseWrapper : DatabaseUtil
    {
        public DatabaseWrapper() : base(true, false, false)
        {
        }
    }
}
