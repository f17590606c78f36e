/*
 * Loads payee records from a database into Payee objects and writes them back, either from a
 * filled Payee or from the fields of a claim array. SqlPayee opens its connection lazily in
 * OpenConnection, which also builds the shared command and adapter and probes for a TradingPartner
 * table. InititalizePayeeTable, reached through ReadPayeeSQL, fills the cached _tablePayee. Both
 * save methods then edit or add a row in that cache and push it back through the adapter, so a
 * load must come first. The static FrmPayee.IsNew flag chooses between insert and update and is
 * cleared after each successful save.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Globalization;
using DynamicArrayNamespace;
using HIPAAClaimPaymentMaster.Classes;
using HIPAAUtilities.Database;

namespace HIPAAClaimPaymentMaster.Adjudication
{
    /// <summary>
    /// Plain data holder for one payee; SqlPayee fills it from a row and writes it back column by
    /// column, with the two flags stored as "1" or "0".
    /// </summary>
    internal class Payee
    {
        public string NPI { get; set; }
        public string Name { get; set; }
        public string FirstName { get; set; }
        public string MiddleName { get; set; }
        public string Suffix { get; set; }
        public string Address { get; set; }
        public string Address2 { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public string Zip { get; set; }
        public string PayToAddress { get; set; }
        public string PayToAddress2 { get; set; }
        public string PayToCity { get; set; }
        public string PayToState { get; set; }
        public string PayToZip { get; set; }
        public string TaxIDType { get; set; }
        public string TaxID { get; set; }
        public string StateLicenseNo { get; set; }
        public string UPIN { get; set; }
        public string Contact { get; set; }
        public string Telephone { get; set; }
        public string Extension { get; set; }
        public string Fax { get; set; }
        public string Email { get; set; }
        public bool SelfHosting { get; set; }
        public bool UseACH { get; set; }
        public string TradingPartnerID { get; set; }
        public string TradingPartnerIDQualifier { get; set; }
        public string BankName { get; set; }
        public string RoutingNumber { get; set; }
        public string AccountNumber { get; set; }
        public string LinkageToProvID { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
    }

    internal class SqlPayee : DatabaseUtil
    {
        /// <summary>
        /// ListPayee, DeletePayee and InititalizePayeeTable all set this command's text, and it is
        /// also the adapter's select command, so whichever of them ran last decides the text the
        /// save methods' command builder works from.
        /// </summary>
        private DbCommand _command;
        private DbDataAdapter _adapter;
        private readonly Log835 _log;
        /// <summary>
        /// Latches after the first exception in OpenConnection; from then on every call returns
        /// false without trying to connect again.
        /// </summary>
        private bool _openConnectionFailed;
        /// <summary>
        /// Set when the TradingPartner probe query fails; both save methods then return false at
        /// once, without setting LastError.
        /// </summary>
        private bool _tradingPartnerNotFound;
        private string _strLastError;
        /// <summary>
        /// Rows cached by InititalizePayeeTable; the save methods edit or add rows here and send
        /// this table to the adapter.
        /// </summary>
        private DataTable _tablePayee;
        public bool AnyErrors;

        /// <summary>
        /// Read-once message: the getter returns the stored text and clears it, so a second read
        /// returns an empty string.
        /// </summary>
        public string LastError
        {
            get
            {
                var s = _strLastError;
                _strLastError = "";
                return s;
            }
        }

        public SqlPayee() : base(true, false, false)
        {
            _log = Log835.GetLog();
            DbSettings = HIPAAUtilities.DatabaseSettings.GetCommonDatabaseSettings("");
        }

        /// <summary>
        /// Returns a fresh table of every StoredPayee row, with column types from FillSchema, and
        /// leaves the cached _tablePayee alone. Any query failure is logged as a missing table and
        /// yields null, as does a failed connection.
        /// </summary>
        public DataTable ListPayee()
        {
            if (!OpenConnection()) return null;
            try
            {
                _command.CommandText = "select * from StoredPayee";
                _adapter.SelectCommand = _command;
                var tablePayee = new DataTable("Payee");
                _adapter.FillSchema(tablePayee, SchemaType.Mapped);
                _adapter.Fill(tablePayee);
                return tablePayee;
            }
            catch
            {
                _log.ErrorMessage("Table 'Payee' is not found in your database!", "Error");
                return null;
            }
        }

        /// <summary>
        /// Returns true only when exactly one row was deleted, so zero or several matches give
        /// false; exceptions also give false and are not logged.
        /// </summary>
        public bool DeletePayee(string Payee)
        {
            try
            {
                if (!OpenConnection()) return false;
                // Single quotes are doubled, the SQL form of a quote inside a literal; a null NPI
                // becomes the literal ''.
                _command.CommandText = "delete from Payee where NPI='" + Payee?.Replace("'", "''") + "'";
                return _command.ExecuteNonQuery() == 1;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Loads the matching rows into _tablePayee, which also primes the cache the save methods
        /// need, and maps the first row to a Payee; no match, or any exception (logged), gives
        /// null.
        /// </summary>
        public Payee ReadPayeeSQL(string payeeNPI)
        {
            try
            {
                if (!InititalizePayeeTable(payeeNPI)) return null;

                return _tablePayee.Rows.Count == 0 ? null : ReadPayeeFromQuery(_tablePayee.Rows[0]);
            }
            catch (Exception e)
            {
                _log.ErrorMessage(e.Message);
                return null;
            }
        }

        /// <summary>
        /// Replaces _tablePayee with the StoredPayee rows for one NPI and points the adapter's
        /// select command at that query, which the command builder later uses to build insert and
        /// update statements. There is no catch here, so database errors reach the caller.
        /// </summary>
        public bool InititalizePayeeTable(string payeeNPI)
        {
            var strCommand = "select * from StoredPayee where NPI='" + payeeNPI?.Replace("'", "''") + "'";
            if (!OpenConnection()) return false;
            _command.CommandText = strCommand;
            _adapter.SelectCommand = _command;
            _tablePayee = new DataTable("Payee");
            // FillSchema runs before Fill so the columns carry their database types and MaxLength,
            // which WriteInRow uses to convert and truncate values.
            _adapter.FillSchema(_tablePayee, SchemaType.Mapped);
            _adapter.Fill(_tablePayee);
            return true;
        }

        /// <summary>
        /// Uses its own disposable command, leaving _command and the adapter untouched.
        /// ExecuteScalar returns null only when no row matches; a matching row whose Name is NULL
        /// yields DBNull, which still counts as found.
        /// </summary>
        public bool CheckPayeeSQL(string payeeNPI)
        {
            try
            {
                if (!OpenConnection()) return false;
                using (var command = CurrentConnection.CreateCommand())
                {
                    command.CommandText = "select Name from StoredPayee where NPI='" + payeeNPI?.Replace("'", "''") + "'";
                    return command.ExecuteScalar() != null;
                }
            }
            catch (Exception e)
            {
                _log.ErrorMessage(e.Message);
                return false;
            }
        }

        /// <summary>
        /// Does its setup only when the connection is missing or not open; an already open
        /// connection returns true at once. Command and adapter are recreated on every reopen.
        /// </summary>
        public bool OpenConnection(bool closeConnection = false)
        {
            try
            {
                if (_openConnectionFailed) return false;

                _strLastError = "";
                if (CurrentConnection == null || CurrentConnection.State != ConnectionState.Open)
                {
                    // This failure is not latched like the catch below, so later calls check the
                    // settings again.
                    if (DbSettings.ServerType == "")
                    {
                        _log.ErrorMessage("You need to configure the connection to database first!");
                        return false;
                    }

                    OpenSQLConnection(DbSettings, false);

                    if (!CreateCommand()) return false;
                    try
                    {
                        // The WHERE 1=0 query returns no rows; it only tests that TradingPartner
                        // can be queried, and an error here marks it missing instead of failing
                        // the open.
                        ExecuteCommand("SELECT * FROM TradingPartner WHERE 1=0;", false);
                    }
                    catch
                    {
                        _tradingPartnerNotFound = true;
                    }

                    // With closeConnection true the connection is set up and closed again, so the
                    // next call reopens it and builds a new command and adapter.
                    if (closeConnection)
                        CloseSQLConnection();
                }
            }
            catch (Exception e)
            {
                _log.ErrorMessage(e.Message);
                _openConnectionFailed = true;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Binds a new command to the current connection and makes a new data adapter; only a null
        /// command counts as failure.
        /// </summary>
        private bool CreateCommand()
        {
            _command = provider.CreateCommand();
            if (_command == null)
            {
                _log.ErrorMessage("Can't create command!");
                return false;
            }
            _command.Connection = CurrentConnection;

            _adapter = provider.CreateDataAdapter();
            return true;
        }

        /// <summary>
        /// The five name columns are read directly, so a missing one throws, and are upper-cased;
        /// all other columns go through GetValue and become "" when absent. The two flags are true
        /// only for the exact text "1".
        /// </summary>
        internal Payee ReadPayeeFromQuery(DataRow row)
        {
            return new Payee
            {
                NPI = row["NPI"].ToString().Trim(),
                Name = row["Name"].ToString().ToUpper().Trim(),
                FirstName = row["FirstName"].ToString().ToUpper().Trim(),
                MiddleName = row["MiddleName"].ToString().ToUpper().Trim(),
                Suffix = row["Suffix"].ToString().ToUpper().Trim(),
                Address = GetValue(row, "Address"),
                Address2 = GetValue(row, "Address2"),
                City = GetValue(row, "City"),
                State = GetValue(row, "State"),
                Zip = GetValue(row, "Zip"),
                PayToAddress = GetValue(row, "PayToAddress"),
                PayToAddress2 = GetValue(row, "PayToAddress2"),
                PayToCity = GetValue(row, "PayToCity"),
                PayToState = GetValue(row, "PayToState"),
                PayToZip = GetValue(row, "PayToZip"),
                TaxIDType = GetValue(row, "TaxIDType"),
                TaxID = GetValue(row, "TaxID"),
                StateLicenseNo = GetValue(row, "StateLicenseNo"),
                UPIN = GetValue(row, "UPIN"),
                Contact = GetValue(row, "Contact"),
                Telephone = GetValue(row, "Telephone"),
                Extension = GetValue(row, "Extension"),
                Fax = GetValue(row, "Fax"),
                Email = GetValue(row, "Email"),
                SelfHosting = GetValue(row, "SelfHosting") == "1",
                UseACH = GetValue(row, "UseACH") == "1",
                TradingPartnerIDQualifier = GetValue(row, "TradingPartnerIDQual"),
                TradingPartnerID = GetValue(row, "TradingPartnerID"),
                BankName = GetValue(row, "BankName"),
                RoutingNumber = GetValue(row, "RoutingNumber"),
                AccountNumber = GetValue(row, "AccountNumber"),
                LinkageToProvID = GetValue(row, "LinkageToProvID"),
                Username = GetValue(row, "Username"),
                Password = GetValue(row, "Password")
            };
        }

        /// <summary>
        /// A database NULL also gives "" because DBNull converts to an empty string.
        /// </summary>
        private string GetValue(DataRow row, string fieldName)
        {
            return row.Table.Columns.Contains(fieldName) ? row[fieldName].ToString().Trim() : "";
        }

        /// <summary>
        /// Updates the cached row whose NPI matches when FrmPayee.IsNew is false, otherwise adds a
        /// row, then sends the change through the adapter. Needs _tablePayee loaded first; any
        /// exception returns false with its message in LastError.
        /// </summary>
        public bool SaveRecordPayee(Payee Payee)
        {
            try
            {
                if (_tradingPartnerNotFound) return false;

                DataRow newRow;
                if (!FrmPayee.IsNew)
                {
                    if (_tablePayee.Rows.Count > 0)
                    {
                        // The NPI key lets Rows.Find search by it; if no cached row has that NPI,
                        // Find returns null and the next call throws into the catch.
                        _tablePayee.PrimaryKey = new[] { _tablePayee.Columns["NPI"] };
                        newRow = _tablePayee.Rows.Find(Payee.NPI);
                        newRow.BeginEdit();
                    }
                    else
                    {
                        // An edit with nothing cached turns into an insert, and the shared flag is
                        // changed so the add branch below is taken.
                        FrmPayee.IsNew = true;
                        newRow = _tablePayee.NewRow();
                    }
                }
                else
                    newRow = _tablePayee.NewRow();

                // Attaching the builder to the adapter lets Update generate insert and update
                // statements from the adapter's select command.
                var cmdbuilder = provider.CreateCommandBuilder();
                if (cmdbuilder == null)
                {
                    _log.ErrorMessage("Can't create builder for writing to Payee");
                    return false;
                }

                cmdbuilder.DataAdapter = _adapter;
                SetPayeeDataInDatabaseTable(Payee, newRow);
                if (FrmPayee.IsNew)
                    _tablePayee.Rows.Add(newRow);
                else
                    newRow.EndEdit();
                _adapter.Update(_tablePayee);
                // Cleared only after a successful Update; if Update throws, the flag keeps its
                // value, including an insert switch made above.
                FrmPayee.IsNew = false;
                return true;
            }
            catch (Exception message)
            {
                _strLastError = message.Message;
                return false;
            }
        }

        /// <summary>
        /// Same insert-or-update flow as SaveRecordPayee, with field 23 of the claim used as the
        /// NPI key.
        /// </summary>
        public bool SaveRecordPayeeFromClaim(DynamicArray Claim)
        {
            try
            {
                if (_tradingPartnerNotFound) return false;

                DataRow newRow;
                if (!FrmPayee.IsNew)
                {
                    if (_tablePayee.Rows.Count > 0)
                    {
                        _tablePayee.PrimaryKey = new[] { _tablePayee.Columns["NPI"] };
                        newRow = _tablePayee.Rows.Find(Claim.Field(23).StringValue);
                        newRow.BeginEdit();
                    }
                    else
                    {
                        FrmPayee.IsNew = true;
                        newRow = _tablePayee.NewRow();
                    }
                }
                else
                    newRow = _tablePayee.NewRow();

                var cmdbuilder = provider.CreateCommandBuilder();
                if (cmdbuilder == null)
                {
                    _log.ErrorMessage("Can't create builder for writing new Payee");
                    return false;
                }

                cmdbuilder.DataAdapter = _adapter;
                SetPayeeDataFromClaimInDatabaseTable(Claim, newRow);
                if (FrmPayee.IsNew)
                    _tablePayee.Rows.Add(newRow);
                else
                    newRow.EndEdit();
                _adapter.Update(_tablePayee);
                FrmPayee.IsNew = false;
                return true;
            }
            catch (Exception message)
            {
                _strLastError = message.Message;
                return false;
            }
        }

        /// <summary>
        /// Fields 18 to 21 go to the name columns, 23 to NPI and 24 to 27 to the address. Columns
        /// with no data here keep their values, which on an update preserves what is stored.
        /// </summary>
        private void SetPayeeDataFromClaimInDatabaseTable(DynamicArray claim, DataRow newRow)
        {
            AnyErrors = false;
            WriteInRow(_tablePayee, newRow, "NPI", claim.Field(23).StringValue);
            WriteInRow(_tablePayee, newRow, "Name", claim.Field(18).StringValue);
            WriteInRow(_tablePayee, newRow, "FirstName", claim.Field(19).StringValue);
            WriteInRow(_tablePayee, newRow, "MiddleName", claim.Field(20).StringValue);
            WriteInRow(_tablePayee, newRow, "Suffix", claim.Field(21).StringValue);
            WriteInRow(_tablePayee, newRow, "Address", claim.Value(24, 1).StringValue);
            WriteInRow(_tablePayee, newRow, "Address2", claim.Value(24, 2).StringValue);
            WriteInRow(_tablePayee, newRow, "City", claim.Field(25).StringValue);
            WriteInRow(_tablePayee, newRow, "State", claim.Field(26).StringValue);
            WriteInRow(_tablePayee, newRow, "Zip", claim.Value(27, 1).StringValue);
            // Pay-to columns are written only when value 1 of field 41 or of field 44 is
            // non-empty; otherwise all five keep their current values.
            if (!string.IsNullOrEmpty(claim.Value(41, 1).StringValue) ||
                !string.IsNullOrEmpty(claim.Value(44, 1).StringValue))
            {
                WriteInRow(_tablePayee, newRow, "PayToAddress", claim.SubValue(41, 1, 1).StringValue);
                WriteInRow(_tablePayee, newRow, "PayToAddress2", claim.SubValue(41, 1, 2).StringValue);
                WriteInRow(_tablePayee, newRow, "PayToCity", claim.Value(42, 1).StringValue);
                WriteInRow(_tablePayee, newRow, "PayToState", claim.Value(43, 1).StringValue);
                WriteInRow(_tablePayee, newRow, "PayToZip", claim.Value(44, 1).StringValue);
            }
            int indexInArray;
            // Each code found in field 31 gives a position, and the value at that position in
            // field 32 (contact columns) or field 29 (StateLicenseNo and UPIN) is written; a code
            // not found leaves its column unchanged.
            if (claim.Field(31).Locate("TE", out indexInArray, "AL"))
                WriteInRow(_tablePayee, newRow, "Telephone", claim.Value(32, indexInArray).StringValue);
            if (claim.Field(31).Locate("EX", out indexInArray, "AL"))
                WriteInRow(_tablePayee, newRow, "Extension", claim.Value(32, indexInArray).StringValue);
            if (claim.Field(31).Locate("FX", out indexInArray, "AL"))
                WriteInRow(_tablePayee, newRow, "Fax", claim.Value(32, indexInArray).StringValue);
            if (claim.Field(31).Locate("EM", out indexInArray, "AL"))
                WriteInRow(_tablePayee, newRow, "Email", claim.Value(32, indexInArray).StringValue);
            if (claim.Field(31).Locate("0B", out indexInArray, "AL"))
                WriteInRow(_tablePayee, newRow, "StateLicenseNo", claim.Value(29, indexInArray).StringValue);
            if (claim.Field(31).Locate("1G", out indexInArray, "AL"))
                WriteInRow(_tablePayee, newRow, "UPIN", claim.Value(29, indexInArray).StringValue);
        }

        /// <summary>
        /// Writes every column, empty ones included, with flags as "1" or "0", the form
        /// ReadPayeeFromQuery expects. A column missing from the table or a null property throws,
        /// which the save method's catch reports.
        /// </summary>
        private void SetPayeeDataInDatabaseTable(Payee Payee, DataRow newRow)
        {
            AnyErrors = false;
            WriteInRow(_tablePayee, newRow, "NPI", Payee.NPI);
            WriteInRow(_tablePayee, newRow, "Name", Payee.Name);
            WriteInRow(_tablePayee, newRow, "FirstName", Payee.FirstName);
            WriteInRow(_tablePayee, newRow, "MiddleName", Payee.MiddleName);
            WriteInRow(_tablePayee, newRow, "Suffix", Payee.Suffix);
            WriteInRow(_tablePayee, newRow, "Address", Payee.Address);
            WriteInRow(_tablePayee, newRow, "Address2", Payee.Address2);
            WriteInRow(_tablePayee, newRow, "City", Payee.City);
            WriteInRow(_tablePayee, newRow, "State", Payee.State);
            WriteInRow(_tablePayee, newRow, "Zip", Payee.Zip);
            WriteInRow(_tablePayee, newRow, "PayToAddress", Payee.PayToAddress);
            WriteInRow(_tablePayee, newRow, "PayToAddress2", Payee.PayToAddress2);
            WriteInRow(_tablePayee, newRow, "PayToCity", Payee.PayToCity);
            WriteInRow(_tablePayee, newRow, "PayToState", Payee.PayToState);
            WriteInRow(_tablePayee, newRow, "PayToZip", Payee.PayToZip);
            WriteInRow(_tablePayee, newRow, "Contact", Payee.Contact);
            WriteInRow(_tablePayee, newRow, "Telephone", Payee.Telephone);
            WriteInRow(_tablePayee, newRow, "Extension", Payee.Extension);
            WriteInRow(_tablePayee, newRow, "Fax", Payee.Fax);
            WriteInRow(_tablePayee, newRow, "Email", Payee.Email);
            WriteInRow(_tablePayee, newRow, "TaxIDType", Payee.TaxIDType);
            WriteInRow(_tablePayee, newRow, "TaxID", Payee.TaxID);
            WriteInRow(_tablePayee, newRow, "StateLicenseNo", Payee.StateLicenseNo);
            WriteInRow(_tablePayee, newRow, "UPIN", Payee.UPIN);
            WriteInRow(_tablePayee, newRow, "SelfHosting", Payee.SelfHosting ? "1" : "0");
            WriteInRow(_tablePayee, newRow, "UseACH", Payee.UseACH ? "1" : "0");
            WriteInRow(_tablePayee, newRow, "TradingPartnerIDQual", Payee.TradingPartnerIDQualifier);
            WriteInRow(_tablePayee, newRow, "TradingPartnerID", Payee.TradingPartnerID);
            WriteInRow(_tablePayee, newRow, "BankName", Payee.BankName);
            WriteInRow(_tablePayee, newRow, "RoutingNumber", Payee.RoutingNumber);
            WriteInRow(_tablePayee, newRow, "AccountNumber", Payee.AccountNumber);
            WriteInRow(_tablePayee, newRow, "LinkageToProvID", Payee.LinkageToProvID);
            WriteInRow(_tablePayee, newRow, "UserName", Payee.Username);
            WriteInRow(_tablePayee, newRow, "Password", Payee.Password);
        }

        /// <summary>
        /// A missing column throws ArgumentException. A string column is cut to its MaxLength, so
        /// with MaxLength 5 the value "ABCDEFG" is stored as "ABCDE", and an empty result is stored
        /// as null.
        /// </summary>
        private void WriteInRow(DataTable table, DataRow newRow, string currentField, string currentValue)
        {
            currentValue = currentValue.Trim();
            if (!table.Columns.Contains(currentField))
                throw new ArgumentException($"Table {table.TableName} does not contain field {currentField}.");
            if (table.Columns[currentField].DataType == typeof(string))
            {
                int maxLen = table.Columns[currentField].MaxLength;
                if (maxLen > 0 && maxLen < currentValue.Length)
                    currentValue = currentValue.Substring(0, maxLen);
                newRow[currentField] = currentValue != "" ? currentValue : null;
                return;
            }

            try
            {
                // TimeSpan columns take the time part of a parsed date and time, so "14:30"
                // becomes 14:30:00; text that does not parse leaves the column unchanged.
                if (table.Columns[currentField].DataType == typeof(TimeSpan))
                {
                    if (DateTime.TryParse(currentValue.Trim(), out DateTime dateTimeValue))
                        newRow[currentField] = dateTimeValue.TimeOfDay;
                    return;
                }

                // Other types are parsed with en-US rules, so "12.50" reads as twelve and a half
                // whatever the machine culture.
                var convertedObject = Convert.ChangeType(currentValue.Trim(),
                    table.Columns[currentField].DataType, new CultureInfo("en-US"));
                newRow[currentField] = convertedObject;
            }
            catch (Exception)
            {
                // A value that cannot be converted, such as "" for an integer column, is stored as
                // DBNull instead of failing the save.
                newRow[currentField] = DBNull.Value;
            }
        }
    }
}
