// Stand-in for the maker's HIPAAUtilities.HandlingPBKDF2: moves stored password hashes to PBKDF2 at an interactive start.
namespace HIPAAUtilities
{
    public static class HandlingPBKDF2
    {
        /// <summary>
        /// Password hashes kept in an older form would be moved to PBKDF2 here. This build keeps no
        /// password hash (the database passwords are kept as their connections need them), so
        /// nothing is ever due.
        /// </summary>
        public static void MigrateIfNecessary()
        {
        }
    }
}
