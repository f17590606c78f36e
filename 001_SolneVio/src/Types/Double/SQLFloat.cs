/*
 * Validates text for a float column and hands out a single shared instance that is built lazily.
 * Validate parses with float and reports boundaries or DataStructure.
 */
namespace SolneVio.Types.Double
{
    /// <summary>
    /// Represents floating point numbers from -1.79E+308 - 1.79E+308 and maps to the .NET Double type.
    /// </summary>
    public class SQLFloat : SQLDoubleType
    {
        private static volatile SQLFloat? instance = null!;
        private static object syncRoot = new object();
        public new const string TypeName = "float";
        public static SQLFloat Instance
        {
            get
            {
                if (instance == null)
                {
                    // The lock lets only one thread build the instance. The second null check
                    // stops a thread that waited here from building another one.
                    lock (syncRoot)
                    {
                        if (instance == null)
                            instance = new SQLFloat();
                    }
                }

                return instance;
            }
        }

        public override (bool IsValid, ErrorType? ErrorType) Validate(string value, ColumnStructure columnStructure)
        {
            if (NullValue(value))
                return (true, null);
            else if (float.TryParse(value, out float val))
            {
                // Only a parsed value outside float's finite range, such as infinity, fails this
                // test.
                if (val < float.MinValue || val > float.MaxValue)
                    return (false, ErrorType.boundaries);
                return (true, null);
            }
            return (false, ErrorType.DataStructure);
        }
    }
}
