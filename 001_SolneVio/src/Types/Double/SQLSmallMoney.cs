using System;

namespace SolneVio.Types.Double
{
    /// <summary>
    /// The SQL Server smallmoney data type stores monetary values with a fixed precision of four decimal places.
    /// It is a smaller version of the money data type.
    /// 
    /// The range of the SQL Server smallmoney data type is -214,748.3648 to +214,748.3647, with an accuracy of 
    /// one ten-thousandth of a monetary unit.
    /// </summary>
    public class SQLSmallMoney : SQLDoubleType
    {
        private static volatile SQLSmallMoney? instance = null!;
        private static object syncRoot = new object();
        public new const string TypeName = "smallmoney";
        private double MinValue = -214748.3648d; // Minimum value
        private double MaxValue = 214748.3647d; // Maximum value
        public static SQLSmallMoney Instance
        {
            get
            {
                if (instance == null)
                {
                    lock (syncRoot)
                    {
                        if (instance == null)
                            instance = new SQLSmallMoney();
                    }
                }

                return instance;
            }
        }

        /// <summary>
        /// Empty text fails with IncorrectOrMissingValue because there is no null-like check. A
        /// value that is in range must also appear in a non-empty AllowedValues list.
        /// </summary>
        public override (bool IsValid, ErrorType? ErrorType) Validate(string value, ColumnStructure columnStructure)
        {
            if (double.TryParse(value, out double val))
            {
                if (val < MinValue || val > MaxValue)
                    return (false, ErrorType.boundaries);
                else if (columnStructure.AllowedValues != null && columnStructure.AllowedValues.Count > 0 && !columnStructure.AllowedValues.Contains(value))
                    return (false, ErrorType.ValueNotAllowed);
                return (true, null);
            }
            return (false, ErrorType.IncorrectOrMissingValue);
        }
    }
}
