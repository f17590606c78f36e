/*
 * Reads 835 remittance data from configured database tables into DynamicArray records, and applies
 * adjudication results from adjustment tables back onto claim arrays. Table names come from the
 * registry at construction. Column mappings come from static Database835 dictionaries that
 * translate logical field names to real columns, and the field helpers skip any field that is
 * unmapped or blank. ClaimItemFromClaimID stores the claim's payment ID in mstrPaymentID, which
 * AssembleItemFromTables then uses for the payment and PLB queries, so that call order must hold.
 * The list-returning entry points fill a payment header once, then copy it for each claim, add
 * claim data, claim adjustments and service lines with their adjustments, and serialize each claim
 * to a string. The adjudication section files earlier adjudications as payments, reads the status
 * from the newest one, and lists unpaid claims grouped by provider.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using DynamicArrayNamespace;
using HIPAABase;
using HIPAAClaimPaymentMaster;
using HIPAAClaimPaymentMaster.Adjudication;
using HIPAAUtilities;
using HIPAAUtilities.Database;
using static HIPAAClaimPaymentMaster.Adjudication.frmPayAdjudicatedClaims;

namespace HIPAAClaimPaymentMaster.Classes
{
	/// <summary>
	/// Holds the database wrapper, the six table names read once from the registry, and the payment
	/// ID of the claim last loaded by ClaimItemFromClaimID. AdjudicationID and AdjudicationCount
	/// report the outcome of the last GetAdjudicationFromID call.
	/// </summary>
	internal class SqlToArray835
	{
		/// <summary>
		/// Supplies the provider factory and the open connection; every query below creates its
		/// command and adapter from _db.provider and runs on _db.CurrentConnection.
		/// </summary>
		private readonly Database835 _db;
		private readonly string _paymentTable;
		private readonly string _claimTable;
		private readonly string _claimAdjTable;
		private readonly string _claimLinesTable;
		private readonly string _claimLineAdjTable;
		private readonly string _plbTableName;
		/// <summary>
		/// Payment ID of the claim most recently read by ClaimItemFromClaimID. It is cleared before
		/// each read and stays empty when the claim mapping has no PaymentID entry, in which case
		/// AssembleItemFromTables queries the payment and PLB tables with an empty ID.
		/// </summary>
		private string mstrPaymentID;

		/// <summary>
		/// Set to the ID of the last adjudication header row only when GetAdjudicationFromID does
		/// not file that row as a payment; otherwise it stays empty.
		/// </summary>
		public string AdjudicationID { get; private set; }

		/// <summary>
		/// Number of adjudication header rows found for the claim by the last GetAdjudicationFromID
		/// call; zero when none exist or a setup check fails first.
		/// </summary>
		public int AdjudicationCount { get; private set; }

		/// <summary>
		/// Loads the column mappings before anything else, because every reader below looks values
		/// up in Database835 dictionaries. It then checks each table name and throws with a message
		/// naming the missing table, so no instance is created with a blank table name.
		/// </summary>
		public SqlToArray835(Database835 db)
		{
			_db = db;
			Database835.LoadCollections();

			//Get Tables names from Registry
			Registry835 reg = Registry835.GetRegistryWrapper();

			// The pattern test fails only on null. The assignment inside the condition stores the
			// name, and the equality test then rejects an empty string. The next four checks
			// repeat this shape.
			if (!(reg["PaymentTable"].ToString() is string s1) || (_paymentTable = s1) == string.Empty)
			{
				throw new Exception("Read from database: Name of Payment table is not set!");
			}

			if (!(reg["ClaimTable"].ToString() is string s2) || (_claimTable = s2) == string.Empty)
			{
				throw new Exception("Read from database: Name of Claim table is not set!");
			}

			if (!(reg["ClaimAdjTable"].ToString() is string s3) || (_claimAdjTable = s3) == string.Empty)
			{
				throw new Exception("Read from database: Name of Claim Adjustment table is not set!");
			}

			if (!(reg["ClaimLinesTable"].ToString() is string s4) || (_claimLinesTable = s4) == string.Empty)
			{
				throw new Exception("Read from database: Name of Claim Lines table is not set!");
			}

			if (!(reg["ClaimLineAdjTable"].ToString() is string s5) || (_claimLineAdjTable = s5) == string.Empty)
			{
				throw new Exception("Read from database: Name of Claim Line Adjustment table is not set!");
			}

			// The PLB table name is read through RegistryValue instead of the indexer, and both
			// null and empty are rejected.
			_plbTableName = reg.RegistryValue("PLBTable");
			if (string.IsNullOrEmpty(_plbTableName))
			{
				throw new Exception("Read from database: Name of Provider Level table is not set!");
			}
		}

		#region Methods for getting data from a database

		/// <summary>
		/// Builds one complete array for a single claim. The claim row must be read first because
		/// it sets mstrPaymentID, which the payment and PLB steps need. The payment header is
		/// written after the claim data, so where both write the same position, such as the (31, n)
		/// summary values, a non-blank payment column replaces the claim's value.
		/// </summary>
		public DynamicArray AssembleItemFromTables(string ClaimID)
		{
			DynamicArray ClaimPayment = new DynamicArray();

			ClaimItemFromClaimID(ClaimPayment, ClaimID);
			// Claim-level adjustments use the same claim ID and land in values of fields 35 to 38.
			ClaimLevelAdj(ClaimPayment, ClaimID);

			//Get Information From Remittance Table
			PaymentItem(ClaimPayment, mstrPaymentID);

			//Get Information From Line Payment 
			ClaimLines(ClaimPayment, ClaimID);

			// GET PLB INFORMATION 
			PLB(ClaimPayment, mstrPaymentID);

			// The result of PaymentItem is not checked in this path. When no payment row exists it
			// only logs, and the array is returned with claim and line data but without payment
			// header fields.
			return ClaimPayment;

		}

		/// <summary>
		/// Produces one serialized array per claim of a payment, each starting from a copy of the
		/// payment header and its PLB data. It returns null when the payment row is missing. It
		/// returns a single header-only string when the claim mapping lacks PaymentID or when no
		/// claim rows match.
		/// </summary>
		public List<string> PaymentItemFromTables(string paymentID)
		{
			DynamicArray ClaimPayment = new DynamicArray();
			// The header is filled first so that every per-claim copy made from
			// ClaimPayment.StringValue inherits the payment and PLB fields.
			if (!PaymentItem(ClaimPayment, paymentID))
			{
				return null;
			}
			PLB(ClaimPayment, paymentID);
			List<string> value = ClaimItemFromPaymentID(ClaimPayment, paymentID);
			// Null comes from a missing PaymentID mapping, and an empty list comes from no
			// matching claims. Both fall back to the header alone, so once the payment row exists
			// the caller gets at least one item.
			if (value == null || value.Count == 0)
			{
				value = new List<string>{ClaimPayment.StringValue};
			}
			return value;
		}

		/// <summary>
		/// Returns the same shape as PaymentItemFromTables. Here the header comes from the group's
		/// first payment and the claims are the group's claim IDs. No PLB rows are read in this
		/// path, and the PaymentItem result is not checked.
		/// </summary>
		public List<string> PaymentItemFromGroup(ClaimPaymentGroup group)
		{
			DynamicArray ClaimPayment = new DynamicArray();
			PaymentItem(ClaimPayment, group.Payments.First());
			List<string> value = ClaimItemFromGroup(ClaimPayment, group);
			if (value == null || value.Count == 0)
			{
				value = new List<string> { ClaimPayment.StringValue };
			}
			return value;
		}

		#region ===== Helpers =====

		/// <summary>
		/// Escapes a value that is placed inside a quoted SQL string literal
		/// </summary>
		private static string SqlText(string value)
		{
			// Doubles each single quote, so a'b becomes a''b inside the quoted literal. Null
			// passes through as null, and string concatenation then treats it as an empty string.
			return value?.Replace("'", "''");
		}

		/// <summary>
		/// Reads value from first Sql table and writes it to Array Element
		/// </summary>
		private static bool FieldInArray(IReadOnlyDictionary<string, string> dict, DataRow row, string CurrentField, DynamicArrayElement arrayElement, string value = "")
		{
			// Writes a mapped, non-blank column value, or the fixed value when one is given, into
			// the element and returns true. It returns false and leaves the element untouched when
			// the field is unmapped, the column is blank or DBNull, or reading fails. The
			// fixed-value form lets a caller write a qualifier code only when its data column has
			// content, then use the result to decide whether to write the data.
			try
			{
				if (FieldInString(dict, row, CurrentField, out var strVal))
				{
					// An empty value argument means the column is copied; any other value is
					// written in its place. For example, FieldInArray(..., "ReceivedDate",
					// Value(52), "050") writes 050, not the date.
					arrayElement.StringValue = (value == "") ? strVal : value;
					return true;
				}

				return false;
			}
			catch (Exception e)
			{
				// Errors are logged and swallowed, so one bad column does not stop the caller from
				// filling the remaining fields.
				Log835.GetLog().ErrorMessage("Error trying read field '" + CurrentField + "'. " + e.Message);
			}

			return false;
		}

		/// <summary>
		/// Reads value from first Sql table and writes it to Array Element
		/// </summary>
		private static bool FieldInArrayDirectly(IReadOnlyDictionary<string, string> dict, string value2, string CurrentField, DynamicArrayElement arrayElement, string value = "")
		{
			// Variant for values already held in memory. The dictionary only decides whether the
			// field is enabled, and value2 is written, trimmed, when it is not blank.
			try
			{
				if (FieldInStringDirectly(dict, value2, CurrentField, out var strVal))
				{
					arrayElement.StringValue = (value == "") ? strVal : value;
					return true;
				}

				return false;
			}
			catch (Exception e)
			{
				Log835.GetLog().ErrorMessage("Error trying read field '" + CurrentField + "'. " + e.Message);
			}

			return false;
		}

		/// <summary>
		/// Converts date value from Sql table and writes it to Array Element
		/// </summary>
		private static void DateInArray(IReadOnlyDictionary<string, string> dict, DataRow row, string CurrentField, DynamicArrayElement arrayElement)
		{
			// Rewrites a mapped date column as eight digits in yyyyMMdd form. Any text that
			// DateTime.TryParse accepts under the current culture is converted. Unparsable text
			// leaves the element unchanged and is not logged.
			try
			{
				if (!FieldInString(dict, row, CurrentField, out var value))
				{
					return;
				}

				if (DateTime.TryParse(value, out var result))
				{
					arrayElement.StringValue = result.ToString("yyyyMMdd");
				}
			}
			catch (Exception e)
			{
				Log835.GetLog().ErrorMessage("Error trying read field '" + CurrentField + "'. " + e.Message);
			}
		}

		/// <summary>
		/// Same yyyyMMdd conversion for an in-memory value, switched on by the mapping dictionary.
		/// </summary>
		private static void DateInArrayDirectly(IReadOnlyDictionary<string, string> dict, string value, string CurrentField, DynamicArrayElement arrayElement)
		{
			try
			{
				if (!FieldInStringDirectly(dict, value, CurrentField, out var value2))
				{
					return;
				}

				if (DateTime.TryParse(value2, out var result))
				{
					arrayElement.StringValue = result.ToString("yyyyMMdd");
				}
			}
			catch (Exception e)
			{
				Log835.GetLog().ErrorMessage("Error trying read field '" + CurrentField + "'. " + e.Message);
			}
		}

		/// <summary>
		/// Reads value from first Sql table
		/// </summary>
		private static bool FieldInStringDirectly(IReadOnlyDictionary<string, string> dict, string value, string CurrentField, out string result)
		{
			// Returns true with the trimmed value when the field is mapped and the value is not
			// blank; otherwise result stays empty. A null value makes Trim throw, which is caught
			// and logged, and the method returns false.
			result = "";
			try
			{
				if (dict.ContainsKey(CurrentField))
				{
					if (!string.IsNullOrEmpty(value.Trim()))
					{
						result = value.Trim();
						return true;
					}
				}

				return false;
			}
			catch (Exception e)
			{
				Log835.GetLog().ErrorMessage("Error trying read field '" + CurrentField + "'. " + e.Message);
			}

			return false;
		}

		/// <summary>
		/// Reads value from first Sql table
		/// </summary>
		private static bool FieldInString(IReadOnlyDictionary<string, string> dict, DataRow row, string CurrentField, out string result)
		{
			// Core column reader behind nearly every method here. The dictionary maps a logical
			// field name to the real column name, and the value is trimmed. Columns typed decimal
			// are passed through StringFunc.NumberFormat. DBNull converts to an empty string, so
			// it counts as blank.
			result = "";
			try
			{
				// When a name is mapped but its column is absent from the result, row[s] throws;
				// the exception lands in the catch below and the method returns false.
				if (dict.ContainsKey(CurrentField))
				{
					string s = dict[CurrentField];
					if (row[s] != null && row[s].ToString().Trim() != "")
					{
						result = row[s].ToString().Trim();
						// Only decimal-typed columns are reformatted; integer, string and date
						// columns are returned exactly as read and trimmed.
						if (row.Table.Columns[s].DataType == typeof(decimal))
						{
							result = StringFunc.NumberFormat(result);
						}

						return true;
					}
				}

				return false;
			}
			catch (Exception e)
			{
				Log835.GetLog().ErrorMessage("Error trying read field '" + CurrentField + "'. " + e.Message);
			}

			return false;
		}

		/// <summary>
		/// Copies a non-blank column after replacing every occurrence of one substring.
		/// GetClaimData uses it to turn '*' into Unidata.VM, so "A*B" is written as A, Unidata.VM,
		/// B.
		/// </summary>
		private static void FieldInArrayReplace(IReadOnlyDictionary<string, string> dict, DataRow row, string CurrentField, DynamicArrayElement arrayElement, string value, string valueReplace)
		{
			try
			{
				if (dict.ContainsKey(CurrentField) && row[dict[CurrentField]] != null && row[dict[CurrentField]].ToString().Trim() != "")
				{
					arrayElement.StringValue = row[dict[CurrentField]].ToString().Trim().Replace(value, valueReplace);
				}
			}
			catch (Exception e)
			{
				Log835.GetLog().ErrorMessage("Error trying read field '" + CurrentField + "'. " + e.Message);
			}
		}

		/// <summary>
		/// Reads value from first Sql table
		/// </summary>
		private static void Field2InArray(IReadOnlyDictionary<string, string> dict, DataRow row, string CurrentField, DynamicArrayElement arrayElement1, DynamicArrayElement arrayElement2, string value)
		{
			// Writes a qualifier and its value as a pair: the fixed code goes to the first element
			// and the trimmed column goes to the second, and only when the column has content, so
			// a qualifier is never written without data. Callers pass the same two elements for
			// many columns, for example Value(50) and Value(51) for claim references.
			try
			{
				if (dict.ContainsKey(CurrentField) && row[dict[CurrentField]] != null && row[dict[CurrentField]].ToString().Trim() != "")
				{
					arrayElement1.StringValue = value;
					arrayElement2.StringValue = row[dict[CurrentField]].ToString().Trim();
				}
			}
			catch (Exception e)
			{
				Log835.GetLog().ErrorMessage("Error trying read field '" + CurrentField + "'. " + e.Message);
			}
		}

		/// <summary>
		/// In-memory counterpart of Field2InArray, switched on by the mapping dictionary.
		/// </summary>
		private static void Field2InArrayDirectly(IReadOnlyDictionary<string, string> dict, string value2, string CurrentField, DynamicArrayElement arrayElement1, DynamicArrayElement arrayElement2, string value)
		{
			try
			{
				if (dict.ContainsKey(CurrentField) && !string.IsNullOrEmpty(value2))
				{
					arrayElement1.StringValue = value;
					arrayElement2.StringValue = value2.Trim();
				}
			}
			catch (Exception e)
			{
				Log835.GetLog().ErrorMessage("Error trying read field '" + CurrentField + "'. " + e.Message);
			}
		}

		/// <summary>
		/// Converts value from Sql table and writes it to Array Element
		/// </summary>
		private static bool Iconv(IReadOnlyDictionary<string, string> dict, DataRow row, string CurrentField, string conversion, DynamicArray itemClaim, params int[] fields)
		{
			// Reads a column through FieldInArray into the addressed element, then converts it in
			// place with DynamicArray.Iconv and the given code; callers pass "D" for dates and
			// "MR2" for amounts. It returns true only when a non-empty value was written, and
			// callers use that to decide whether to write the matching qualifier.
			DynamicArrayElement aElm = new DynamicArrayElement(itemClaim, fields);
			if (FieldInArray(dict, row, CurrentField, aElm) && aElm.StringValue != "")
			{
				// A trailing -1 is resolved before conversion. It becomes the count of items under
				// the parent address, so the converted text goes to the last item; if field 62
				// holds two values after the raw write, (62, -1) becomes (62, 2). The caller's
				// params array is changed in place.
				if (fields[fields.Length - 1] == -1)
				{
					int[] array = new int[fields.Length - 1];
					for (int i = 0; i < array.Length; i++)
					{
						array[i] = fields[i];
					}
					fields[fields.Length - 1] = new DynamicArrayElement(itemClaim, array).count;
				}
				itemClaim.Iconv(aElm.StringValue, conversion, fields);
				return true;
			}

			return false;
		}

		#endregion // Helpers

		#region ===== Claim Data =====

		/// <summary>
		/// Read All The Information From Claim Table needed for the 835
		/// </summary>
		public void ClaimItemFromClaimID(DynamicArray claimPayment, string claimId)
		{
			// Loads the claim row with the given ID, puts the ID in field 34 and its payment ID in
			// field 30 and mstrPaymentID, then fills the claim data. Only the first matching row
			// is used. When no row matches, dt.Rows[0] throws and the exception reaches the
			// caller.
			using (DbCommand cmd = _db.provider.CreateCommand())
			{
				cmd.Connection = _db.CurrentConnection;
				cmd.CommandText = "Select * from " + _claimTable + " where ID ='" + SqlText(claimId) + "'";

				using (DbDataAdapter da = _db.provider.CreateDataAdapter())
				{
					da.SelectCommand = cmd;
					using (DataTable dt = new DataTable())
					{
						// FillSchema adds the source column definitions, including the DataType
						// that FieldInString checks for decimal, before the rows are loaded.
						da.FillSchema(dt, SchemaType.Mapped);
						da.Fill(dt);

						DataRow row = dt.Rows[0];

						claimPayment.Field(34).StringValue = claimId;

						// Cleared first so that a claim without a payment mapping or value does
						// not keep the previous claim's payment ID.
						mstrPaymentID = "";
						if (Database835.mDictClaimTable.ContainsKey("PaymentID"))
						{
							string pkey = Database835.mDictClaimTable["PaymentID"];
							// An empty database value arrives as DBNull, not null, so it becomes
							// an empty string here.
							if (row[pkey] != null)
							{
								mstrPaymentID = row[pkey].ToString().Trim();
							}
						}

						claimPayment.Field(30).StringValue = mstrPaymentID;

						GetClaimData(claimPayment, row);
					}
				}
			}
		}

		/// <summary>
		/// Reads every claim in the group with one query whose WHERE clause ORs the IDs; claims 5,
		/// 8 and 9 give "where ID = 5 or ID = 8 or ID = 9". Each row is built in a fresh array
		/// seeded from the header string, so header fields repeat in every result and nothing
		/// carries over from one claim to the next. Results follow the row order the database
		/// returns. An empty group makes First() throw.
		/// </summary>
		private List<string> ClaimItemFromGroup(DynamicArray claimPayment, ClaimPaymentGroup group)
		{
			using (DbCommand cmd = _db.provider.CreateCommand())
			{
				cmd.Connection = _db.CurrentConnection;
				var query = new StringBuilder();
				query.Append($"Select * from {_claimTable} where ID = {group.Claims.First().ID}");
				if (group.Claims.Count > 1)
				{
					group.Claims.Skip(1).ToList().ForEach(claim => query.Append($" or ID = {claim.ID}"));
				}
				cmd.CommandText = query.ToString();
				using (DbDataAdapter da = _db.provider.CreateDataAdapter())
				{
					da.SelectCommand = cmd;
					using (DataTable dt = new DataTable())
					{
						da.FillSchema(dt, SchemaType.Mapped);
						da.Fill(dt);
						List<string> retVal = new List<string>();
						foreach (DataRow row in dt.Rows)
						{
							// Seeding from StringValue gives each claim its own copy of the
							// header, so claimPayment itself is never changed by the per-claim
							// steps.
							DynamicArray tempArray = new DynamicArray(claimPayment.StringValue);
							// The ID column is read by its literal name here, not through the
							// mapping dictionary.
							string claimId = row["ID"].ToString();
							tempArray.Field(34).StringValue = row["ID"].ToString();
							GetClaimData(tempArray, row);
							ClaimLevelAdj(tempArray, claimId);
							ClaimLines(tempArray, claimId);
							retVal.Add(tempArray.StringValue);
							tempArray.Dispose();
						}
						return retVal;
					}
				}
			}
		}

		/// <summary>
		/// Finds every claim whose mapped PaymentID column equals the payment ID and builds one
		/// serialized array per claim on top of the header. It returns null when the claim mapping
		/// has no PaymentID entry and an empty list when no claim matches.
		/// </summary>
		private List<string> ClaimItemFromPaymentID(DynamicArray claimPayment, string paymentId)
		{
			if (!Database835.mDictClaimTable.ContainsKey("PaymentID"))
			{
				return null;
			}
			string pkey = Database835.mDictClaimTable["PaymentID"];
			using (DbCommand cmd = _db.provider.CreateCommand())
			{
				cmd.Connection = _db.CurrentConnection;
				// The column name comes from the mapping, and the payment ID is quoted and passed
				// through SqlText.
				cmd.CommandText = $"Select * from {_claimTable} where {pkey} = '{SqlText(paymentId)}'";
				using (DbDataAdapter da = _db.provider.CreateDataAdapter())
				{
					da.SelectCommand = cmd;
					using (DataTable dt = new DataTable())
					{
						da.FillSchema(dt, SchemaType.Mapped);
						da.Fill(dt);
						List<string> retVal = new List<string>();
						foreach (DataRow row in dt.Rows)
						{
							DynamicArray tempArray = new DynamicArray(claimPayment.StringValue);
							string claimId = row["ID"].ToString();
							tempArray.Field(34).StringValue = row["ID"].ToString();
							GetClaimData(tempArray, row);
							ClaimLevelAdj(tempArray, claimId);
							ClaimLines(tempArray, claimId);
							retVal.Add(tempArray.StringValue);
							tempArray.Dispose();
						}
						return retVal;
					}
				}
			}
		}

		/// <summary>
		/// Get claim data from claim table
		/// </summary>
		private static void GetClaimData(DynamicArray claimPayment, DataRow row)
		{
			// Copies claim-table columns into fixed positions of the array. Plain values go
			// straight to their position. Repeating references, dates, amounts and quantities are
			// written as qualifier and value pairs. The name blocks in fields 40 to 46 receive
			// their entity codes only when enough data is present. Writes happen only for mapped,
			// non-blank columns, so any position may stay empty.
			Dictionary<string, string> dict = Database835.mDictClaimTable;
			// The payment header also writes field 31 positions; the later of the two writes with
			// a non-blank value decides the final content.
			FieldInArray(dict, row, "ProviderID", claimPayment.Value(31, 1));
			FieldInArray(dict, row, "FacilityType", claimPayment.Value(31, 2));
			FieldInArray(dict, row, "FiscalPeriodDate", claimPayment.Value(31, 3));
			FieldInArray(dict, row, "ClaimCount", claimPayment.Value(31, 4));
			FieldInArray(dict, row, "PositionInSummary", claimPayment.Field(57));

			FieldInArray(dict, row, "TotalCharges", claimPayment.Value(31, 5));
			FieldInArray(dict, row, "ClaimID", claimPayment.Value(33, 1));
			FieldInArray(dict, row, "ClaimStatus", claimPayment.Value(33, 2));
			FieldInArray(dict, row, "ClaimAmount", claimPayment.Value(33, 3));
			FieldInArray(dict, row, "ClaimPaid", claimPayment.Value(33, 4));
			FieldInArray(dict, row, "PatientResponsibility", claimPayment.Value(33, 5));
			FieldInArray(dict, row, "InsuranceType", claimPayment.Value(33, 6));
			FieldInArray(dict, row, "PayersClaimID", claimPayment.Value(33, 7));
			FieldInArray(dict, row, "FacilityTypeCode", claimPayment.Value(33, 8));
			FieldInArray(dict, row, "ClaimFrequency", claimPayment.Value(33, 9));
			FieldInArray(dict, row, "DRGCode", claimPayment.Value(33, 11));
			FieldInArray(dict, row, "DRGWeight", claimPayment.Value(33, 12));
			FieldInArray(dict, row, "DischargeFraction", claimPayment.Value(33, 13));
			// MIA and MOA columns may hold a whole '*'-separated list. The later per-column reads
			// into (55, n) and (56, n) overwrite the matching parts when those columns are mapped
			// and filled.
			FieldInArrayReplace(dict, row, "MIA", claimPayment.Field(55), "*", Unidata.VM);
			FieldInArrayReplace(dict, row, "MOA", claimPayment.Field(56), "*", Unidata.VM);
			// Each reference column that has data adds its code to field 50 and its value to field
			// 51 through the same element pair; a blank column adds neither.
			Field2InArray(dict, row, "PriorAuthNum", claimPayment.Value(50), claimPayment.Value(51), "G1");	// Prior Authorization (G1) or Referral (9F)
			Field2InArray(dict, row, "RepricedClaimNum", claimPayment.Value(50), claimPayment.Value(51), "9A");
			Field2InArray(dict, row, "MedicalRecordNum", claimPayment.Value(50), claimPayment.Value(51), "EA");
			Field2InArray(dict, row, "OrigRefNo", claimPayment.Value(50), claimPayment.Value(51), "F8");
			Field2InArray(dict, row, "AuthorizationNumber", claimPayment.Value(50), claimPayment.Value(51), "BB");
			Field2InArray(dict, row, "ClassofContract", claimPayment.Value(50), claimPayment.Value(51), "CE");
			Field2InArray(dict, row, "PreDeterminationNum", claimPayment.Value(50), claimPayment.Value(51), "G3");
			Field2InArray(dict, row, "EmployerID", claimPayment.Value(50), claimPayment.Value(51), "A6");
			Field2InArray(dict, row, "OtherInsuredGroupNo", claimPayment.Value(50), claimPayment.Value(51), "6P");
			Field2InArray(dict, row, "AdjRepricedClaimReferenceNo", claimPayment.Value(50), claimPayment.Value(51), "9C");
			Field2InArray(dict, row, "GroupNumber", claimPayment.Value(50), claimPayment.Value(51), "1L");
			Field2InArray(dict, row, "MemberID", claimPayment.Value(50), claimPayment.Value(51), "1W");
			Field2InArray(dict, row, "PolicyNumber", claimPayment.Value(50), claimPayment.Value(51), "IG");
			Field2InArray(dict, row, "SSN", claimPayment.Value(50), claimPayment.Value(51), "SY");

			// Payer-assigned provider identifiers use the separate pair of fields 48 and 49.
			Field2InArray(dict, row, "BlueCrossID", claimPayment.Value(48), claimPayment.Value(49), "1A");
			Field2InArray(dict, row, "MedicareID", claimPayment.Value(48), claimPayment.Value(49), "1C");
			Field2InArray(dict, row, "MedicaidID", claimPayment.Value(48), claimPayment.Value(49), "1D");

			// Two generic rendering provider IDs. Each ID is read only when its qualifier was
			// written, so an ID without a qualifier is not copied.
			for (int j = 1; j <= 2; j++)
			{
				if (FieldInArray(dict, row, "RendProvOtherIDQual" + j, claimPayment.Value(48)))
				{
					FieldInArray(dict, row, "RendProvOtherID" + j, claimPayment.Value(49));
				}
			}
			// Date pairs: the fixed code goes to field 52 only when the date column has content.
			// Iconv then converts that same column with "D" into field 53 at -1, which resolves to
			// the last value of field 53.
			if (FieldInArray(dict, row, "ReceivedDate", claimPayment.Value(52), "050"))
			{
				Iconv(dict, row, "ReceivedDate", "D", claimPayment, 53, -1);
			}

			if (FieldInArray(dict, row, "StatementBegin", claimPayment.Value(52), "232"))
			{
				Iconv(dict, row, "StatementBegin", "D", claimPayment, 53, -1);
			}

			if (FieldInArray(dict, row, "StatementEnd", claimPayment.Value(52), "233"))
			{
				Iconv(dict, row, "StatementEnd", "D", claimPayment, 53, -1);
			}

			if (FieldInArray(dict, row, "ExpirationDate", claimPayment.Value(52), "036"))
			{
				Iconv(dict, row, "ExpirationDate", "D", claimPayment, 53, -1);
			}
			FieldInArray(dict, row, "ClaimOfficeContact", claimPayment.Field(65));
			Field2InArray(dict, row, "ClaimOfficePhone", claimPayment.Value(66), claimPayment.Value(67), "TE");
			Field2InArray(dict, row, "ClaimOfficeExt", claimPayment.Value(66), claimPayment.Value(67), "EX");
			Field2InArray(dict, row, "ClaimOfficeFax", claimPayment.Value(66), claimPayment.Value(67), "FX");
			Field2InArray(dict, row, "ClaimOfficeEmail", claimPayment.Value(66), claimPayment.Value(67), "EM");

			// Amount pairs follow the same shape, with codes in field 61 and the "MR2" conversion
			// into field 62.
			if (FieldInArray(dict, row, "CoverageAmount", claimPayment.Value(61), "AU"))
			{
				Iconv(dict, row, "CoverageAmount", "MR2", claimPayment, 62, -1);
			}

			if (FieldInArray(dict, row, "PatientPaid", claimPayment.Value(61), "F5"))
			{
				Iconv(dict, row, "PatientPaid", "MR2", claimPayment, 62, -1);
			}

			if (FieldInArray(dict, row, "DiscountAmount", claimPayment.Value(61), "D8"))
			{
				Iconv(dict, row, "DiscountAmount", "MR2", claimPayment, 62, -1);
			}

			if (FieldInArray(dict, row, "Tax", claimPayment.Value(61), "T"))
			{
				Iconv(dict, row, "Tax", "MR2", claimPayment, 62, -1);
			}

			// Generic amounts: the AMTQualN column supplies the code, and AMTN is read only when
			// that qualifier exists.
			for (int i = 1; i <= 2; i++)
			{
				if (FieldInArray(dict, row, "AMTQual" + i, claimPayment.Value(61)))
				{
					Iconv(dict, row, "AMT" + i, "MR2", claimPayment, 62, -1);
				}
			}

			// Generic quantities pair QTYQualN in field 63 with QTYN in field 64, again read only
			// when the qualifier exists.
			for (int i = 1; i <= 2; i++)
			{
				if (FieldInArray(dict, row, "QTYQual" + i, claimPayment.Value(63)))
				{
					FieldInArray(dict, row, "QTY" + i, claimPayment.Value(64));
				}
			}
			// Individual values of field 55. Positions 20 to 23 hold remark codes 2 to 5, and 24
			// holds the last amount, so the position numbers do not follow the order of the
			// columns.
			FieldInArray(dict, row, "CoveredDaysOrVisitsCount", claimPayment.Value(55, 1));
			FieldInArray(dict, row, "PPSOperatingOutlierAmount", claimPayment.Value(55, 2));
			FieldInArray(dict, row, "LifetimePsychiatricDaysCount", claimPayment.Value(55, 3));
			FieldInArray(dict, row, "ClaimDRGAmount", claimPayment.Value(55, 4));
			FieldInArray(dict, row, "MIA_ClaimPaymentRemarkCode1", claimPayment.Value(55, 5));
			FieldInArray(dict, row, "MIA_ClaimPaymentRemarkCode2", claimPayment.Value(55, 20));
			FieldInArray(dict, row, "MIA_ClaimPaymentRemarkCode3", claimPayment.Value(55, 21));
			FieldInArray(dict, row, "MIA_ClaimPaymentRemarkCode4", claimPayment.Value(55, 22));
			FieldInArray(dict, row, "MIA_ClaimPaymentRemarkCode5", claimPayment.Value(55, 23));
			FieldInArray(dict, row, "ClaimDisproportionateShareAmount", claimPayment.Value(55, 6));
			FieldInArray(dict, row, "ClaimMSPPassthroughAmount", claimPayment.Value(55, 7));
			FieldInArray(dict, row, "ClaimPPSCapitalAmount", claimPayment.Value(55, 8));
			FieldInArray(dict, row, "PPSCapitalFSPDRGAmount", claimPayment.Value(55, 9));
			FieldInArray(dict, row, "PPSCapitalHSPDRGAmount", claimPayment.Value(55, 10));
			FieldInArray(dict, row, "PPSCapitalDSHDRGAmount", claimPayment.Value(55, 11));
			FieldInArray(dict, row, "OldCapitalAmount", claimPayment.Value(55, 12));
			FieldInArray(dict, row, "PPSCapitalIMEamount", claimPayment.Value(55, 13));
			FieldInArray(dict, row, "PPSOperatingHospitalSpecificDRGAmount", claimPayment.Value(55, 14));
			FieldInArray(dict, row, "CostReportDayCount", claimPayment.Value(55, 15));
			FieldInArray(dict, row, "PPSOperatingFederalSpecificDRGAmount", claimPayment.Value(55, 16));
			FieldInArray(dict, row, "ClaimPPSCapitalOutlierAmount", claimPayment.Value(55, 17));
			FieldInArray(dict, row, "ClaimIndirectTeachingAmount", claimPayment.Value(55, 18));
			FieldInArray(dict, row, "NonpayableProfessionalComponentAmount", claimPayment.Value(55, 19));
			FieldInArray(dict, row, "PPSCapitalExceptionAmount", claimPayment.Value(55, 24)); // 5010 only
			// Individual values of field 56. They are read after the MOA list, so these columns
			// take precedence wherever they are filled.
			FieldInArray(dict, row, "ReimbursementRate", claimPayment.Value(56, 1));
			FieldInArray(dict, row, "ClaimHCPCSPayableAmount", claimPayment.Value(56, 2));
			FieldInArray(dict, row, "MOA_ClaimPaymentRemarkCode1", claimPayment.Value(56, 3));
			FieldInArray(dict, row, "MOA_ClaimPaymentRemarkCode2", claimPayment.Value(56, 4));
			FieldInArray(dict, row, "MOA_ClaimPaymentRemarkCode3", claimPayment.Value(56, 5));
			FieldInArray(dict, row, "MOA_ClaimPaymentRemarkCode4", claimPayment.Value(56, 6));
			FieldInArray(dict, row, "MOA_ClaimPaymentRemarkCode5", claimPayment.Value(56, 7));
			FieldInArray(dict, row, "ClaimESRDPaymentAmount", claimPayment.Value(56, 8));
			FieldInArray(dict, row, "NonpayableProfComponentAmount", claimPayment.Value(56, 9));

			// PATIENT INFORMATION (Segment NM1 - 2100 / 1000C)
			FieldInArray(dict, row, "PatientLast", claimPayment.Value(40, 3));
			FieldInArray(dict, row, "PatientFirst", claimPayment.Value(40, 4));
			FieldInArray(dict, row, "PatientMiddle", claimPayment.Value(40, 5));
			FieldInArray(dict, row, "PatientSuffix", claimPayment.Value(40, 7));
			if (FieldInArray(dict, row, "PatientID", claimPayment.Value(40, 9)))
			{
				FieldInArray(dict, row, "PatientIDQual", claimPayment.Value(40, 8));
			}

			// The patient codes are added when anything at all landed in field 40, so a name alone
			// is enough. The test runs before the codes are written, so the codes cannot trigger
			// themselves.
			if (claimPayment.Field(40).StringValue != "")
			{
				claimPayment.Value(40, 1).StringValue = "QC";
				claimPayment.Value(40, 2).StringValue = "1";
			}

			// INSURED INFORMATION (Segment NM1 - 2100 83)
			FieldInArray(dict, row, "InsuredLast", claimPayment.Value(41, 3));
			FieldInArray(dict, row, "InsuredFirst", claimPayment.Value(41, 4));
			FieldInArray(dict, row, "InsuredMiddle", claimPayment.Value(41, 5));
			FieldInArray(dict, row, "InsuredSuffix", claimPayment.Value(41, 7));
			// Unlike the patient block, the insured codes and the ID qualifier depend on InsuredID
			// being present; names without an ID are kept but get no codes.
			if (FieldInArray(dict, row, "InsuredID", claimPayment.Value(41, 9)))
			{
				FieldInArray(dict, row, "InsuredIDQual", claimPayment.Value(41, 8));
				claimPayment.Value(41, 1).StringValue = "IL";
				claimPayment.Value(41, 2).StringValue = "1";
			}

			// CORRECTED PRIORITY PAYER Name (Segment NM1 - 2100 74)
			FieldInArray(dict, row, "CorrectedInsuredLast", claimPayment.Value(42, 3));
			FieldInArray(dict, row, "CorrectedInsuredFirst", claimPayment.Value(42, 4));
			FieldInArray(dict, row, "CorrectedInsuredMiddle", claimPayment.Value(42, 5));
			FieldInArray(dict, row, "CorrectedInsuredSuffix", claimPayment.Value(42, 7));
			FieldInArray(dict, row, "CorrectedInsuredIDQual", claimPayment.Value(42, 8));
			FieldInArray(dict, row, "CorrectedInsuredID", claimPayment.Value(42, 9));
			// Any content in field 42 earns the two entity codes.
			if (claimPayment.Field(42).StringValue != "")
			{
				claimPayment.Value(42, 1).StringValue = "74";
				claimPayment.Value(42, 2).StringValue = "1";
			}

			// RENDERING PROVIDER INFORMATION(Segment NM1 - 2100 82 )
			FieldInArray(dict, row, "RenderingLast", claimPayment.Value(43, 3));
			FieldInArray(dict, row, "RenderingFirst", claimPayment.Value(43, 4));
			FieldInArray(dict, row, "RenderingMiddle", claimPayment.Value(43, 5));
			FieldInArray(dict, row, "RenderingSuffix", claimPayment.Value(43, 7));
			FieldInArray(dict, row, "RenderingIDQual", claimPayment.Value(43, 8));
			// The rendering codes depend on RenderingID. The second code is 2 when no first name
			// was read and 1 otherwise, so a name given only as a last name gets 2.
			if (FieldInArray(dict, row, "RenderingID", claimPayment.Value(43, 9)))
			{
				claimPayment.Value(43, 1).StringValue = "82";
				claimPayment.Value(43, 2).StringValue = (claimPayment.Value(43, 4).StringValue == "") ? "2" : "1";
			}

			// CROSSOVER CARRIER NAME (Segment NM1 - 2100 TT)
			FieldInArray(dict, row, "CrossOverPayerName", claimPayment.Value(44, 3));
			FieldInArray(dict, row, "CrossOverPayerIDQual", claimPayment.Value(44, 8));
			// The crossover carrier and corrected payer blocks get fixed codes, written only when
			// their ID column is filled.
			if (FieldInArray(dict, row, "CrossOverPayerID", claimPayment.Value(44, 9)))
			{
				claimPayment.Value(44, 1).StringValue = "TT";
				claimPayment.Value(44, 2).StringValue = "2";
			}

			// CORRECTED PAYER NAME (Segment NM1 - 2100 of LOOP 2100 85)
			FieldInArray(dict, row, "CorrectedPayerName", claimPayment.Value(45, 3));
			FieldInArray(dict, row, "CorrectedPayerIDQual", claimPayment.Value(45, 8));
			if (FieldInArray(dict, row, "CorrectedPayerID", claimPayment.Value(45, 9)))
			{
				claimPayment.Value(45, 1).StringValue = "PR";
				claimPayment.Value(45, 2).StringValue = "2";
			}

			// Other SubscriberName (Segment NM1 - 2100 77 )
			FieldInArray(dict, row, "OtherSubscriberLast", claimPayment.Value(46, 3));
			FieldInArray(dict, row, "OtherSubscriberFirst", claimPayment.Value(46, 4));
			FieldInArray(dict, row, "OtherSubscriberMiddle", claimPayment.Value(46, 5));
			FieldInArray(dict, row, "OtherSubscriberSuffix", claimPayment.Value(46, 7));
			FieldInArray(dict, row, "OtherSubscriberIDQual", claimPayment.Value(46, 8));
			FieldInArray(dict, row, "OtherSubscriberID", claimPayment.Value(46, 9));
			// Any content in field 46 earns the codes. The second code is chosen from the first
			// name, as in the rendering block.
			if (claimPayment.Field(46).StringValue != "")
			{
				claimPayment.Value(46, 1).StringValue = "GB";
				claimPayment.Value(46, 2).StringValue = (claimPayment.Value(46, 4).StringValue == "") ? "2" : "1";
			}
		}

		/// <summary>
		/// Claim Adjustment
		/// </summary>
		private void ClaimLevelAdj(DynamicArray claimPayment, string claimId)
		{
			// Reads every adjustment row for the claim and writes the i-th row into value i of
			// fields 35 to 38: group, reason, amount and quantity. Rows keep the order the query
			// returns, since it has no ORDER BY. Amounts are converted with "MR2" directly at (37,
			// i).
			DbCommand cmd = _db.provider.CreateCommand();
			cmd.Connection = _db.CurrentConnection;
			cmd.CommandText = "Select * from " + _claimAdjTable + " where ClaimID ='" + SqlText(claimId) + "'";
			DbDataAdapter da = _db.provider.CreateDataAdapter();
			da.SelectCommand = cmd;
			DataTable dt = new DataTable();
			da.FillSchema(dt, SchemaType.Mapped);
			da.Fill(dt);
			
			// GET Claim Level Adjustment INFORMATION(CAS)	
			Dictionary<string, string> dict = Database835.mDictClaimAdjTable;
			// The index advances for every row even when some of its columns are blank, which
			// keeps the four fields aligned row by row.
			int i = 1;
			foreach (DataRow row in dt.Rows)
			{
				FieldInArray(dict, row, "AdjustmentGroup", claimPayment.Value(35, i));
				FieldInArray(dict, row, "AdjustmentReason", claimPayment.Value(36, i));
				Iconv(dict, row, "AdjustmentAmount", "MR2", claimPayment, 37, i);
				FieldInArray(dict, row, "AdjustmentQty", claimPayment.Value(38, i));
				i++;
			}
		}

		/// <summary>
		/// Fills the payment header from an in-memory payment object, using the same positions as
		/// the database overload below. Of fields 1 to 3 it writes only (1, 6), (2, 5) and (3, 2),
		/// with no file date or interchange details. The payment mapping only switches fields on: a
		/// property is written when its logical name is in the dictionary and its value is not
		/// blank. The method returns true in every case.
		/// </summary>
		private bool PaymentItem(DynamicArray claimPayment, ClaimPayment payment)
		{
			// Unlike the database overload, ST02 here is always the payment object's ID, with no
			// column to override it.
			Dictionary<string, string> settings = Database835.mDictPaymentTable;
			// TRANSACTION SET CONTROL NUMBER(ST02)
			claimPayment.Value(3, 2).StringValue = payment.ID.ToString();

			FieldInArrayDirectly(settings, payment.TradingPartnerID, "TradingPartnerID", claimPayment.Value(1, 6));

			// Only the time of day is kept, as HHmm; a parsed 14:05 becomes 1405.
			if (FieldInStringDirectly(settings, payment.FileTime, "FileTime", out var value2) && DateTime.TryParse(value2, out var result))
			{
				claimPayment.Value(2, 5).StringValue = result.ToString("HHmm");
			}

			FieldInArrayDirectly(settings, payment.TransactionHandlingCode, "TransactionHandlingCode", claimPayment.Value(4, 1));
			FieldInArrayDirectly(settings, payment.PaymentAmount, "PaymentAmount", claimPayment.Value(4, 2));
			FieldInArrayDirectly(settings, payment.DebitCredit, "DebitCredit", claimPayment.Value(4, 3));
			FieldInArrayDirectly(settings, payment.PaymentMethod, "PaymentMethod", claimPayment.Value(4, 4));
			FieldInArrayDirectly(settings, payment.PaymentFormat, "PaymentFormat", claimPayment.Value(4, 5));
			FieldInArrayDirectly(settings, payment.SendingBankNoQual, "SendingBankNoQual", claimPayment.Value(4, 6));
			FieldInArrayDirectly(settings, payment.SendingBankNo, "SendingBankNo", claimPayment.Value(4, 7));

			if (FieldInArrayDirectly(settings, payment.SenderAccountNo, "SenderAccountNo", claimPayment.Value(4, 9)))
			{
				claimPayment.Value(4, 8).StringValue = "DA";
			}
			FieldInArrayDirectly(settings, payment.PayerID, "PayerID", claimPayment.Value(4, 10));
			FieldInArrayDirectly(settings, payment.PayerDivision, "PayerDivision", claimPayment.Value(4, 11));
			FieldInArrayDirectly(settings, payment.ReceivingBankNoQual, "ReceivingBankNoQual", claimPayment.Value(4, 12));
			FieldInArrayDirectly(settings, payment.ReceivingBankNo, "ReceivingBankNo", claimPayment.Value(4, 13));
			FieldInArrayDirectly(settings, payment.ReceiverAccountNoQual, "ReceiverAccountNoQual", claimPayment.Value(4, 14));
			FieldInArrayDirectly(settings, payment.ReceiverAccountNo, "ReceiverAccountNo", claimPayment.Value(4, 15));

			DateInArrayDirectly(settings, payment.EffectiveDate, "EffectiveDate", claimPayment.Value(4, 16));

			FieldInArrayDirectly(settings, payment.CheckNumber, "CheckNumber", claimPayment.Value(5, 2));
			FieldInArrayDirectly(settings, payment.TRNPayerID, "TRNPayerID", claimPayment.Value(5, 3));
			FieldInArrayDirectly(settings, payment.SupplementalCode, "SupplementalCode", claimPayment.Value(5, 4));
			FieldInArrayDirectly(settings, payment.CurrencyCode, "CurrencyCode", claimPayment.Field(6));

			// num picks the slot for LocalVersionID. With a ReceiverID, EV takes subvalue 1 and F2
			// goes to subvalue 2; without one, F2 takes subvalue 1.
			int num = 1;
			if (FieldInArrayDirectly(settings, payment.ReceiverID, "ReceiverID", claimPayment.SubValue(7, 2, 1)))
			{
				claimPayment.SubValue(7, 1, 1).StringValue = "EV";
				num = 2;
			}

			if (FieldInArrayDirectly(settings, payment.LocalVersionID, "LocalVersionID", claimPayment.SubValue(7, 2, num)))
			{
				claimPayment.SubValue(7, 1, num).StringValue = "F2";
			}

			DateInArrayDirectly(settings, payment.ProductionDate, "ProductionDate", claimPayment.Value(8, 2));

			FieldInArrayDirectly(settings, payment.PayerName, "PayerName", claimPayment.Value(10, 1));

			if (FieldInArrayDirectly(settings, payment.PlanID, "PlanID", claimPayment.Value(10, 3)))
			{
				claimPayment.Value(10, 2).StringValue = "XV";
			}

			FieldInArrayDirectly(settings, payment.PayerAddress1, "PayerAddress1", claimPayment.Value(11, 1));
			FieldInArrayDirectly(settings, payment.PayerAddress2, "PayerAddress2", claimPayment.Value(11, 2));
			FieldInArrayDirectly(settings, payment.PayerCity, "PayerCity", claimPayment.Field(12));
			FieldInArrayDirectly(settings, payment.PayerState, "PayerState", claimPayment.Field(13));
			FieldInArrayDirectly(settings, payment.PayerZip, "PayerZip", claimPayment.Field(14));

			Field2InArrayDirectly(settings, payment.PayerIDNumber, "PayerIDNumber", claimPayment.Value(15), claimPayment.Value(16), "2U");
			Field2InArrayDirectly(settings, payment.SubmitterID, "SubmitterID", claimPayment.Value(15), claimPayment.Value(16), "EO");
			Field2InArrayDirectly(settings, payment.HIN, "HIN", claimPayment.Value(15), claimPayment.Value(16), "HI");
			Field2InArrayDirectly(settings, payment.NAIC, "NAIC", claimPayment.Value(15), claimPayment.Value(16), "NF");

			FieldInArrayDirectly(settings, payment.PayerContact, "PayerContact", claimPayment.SubValue(17, 1, 2));

			// A phone text containing " x " is split into number and extension. For example,
			// "5550100 x 12" gives TE with 5550100 at subvalue 1 and EX with 12 at subvalue 2,
			// both in value 1 of fields 18 and 19. Without " x ", only the TE pair is written.
			string value = default;
			if (FieldInStringDirectly(settings, payment.PayerTelefon, "PayerTelefon", out value))
			{
				int num2 = value.IndexOf(" x ");
				string strVal;
				if (num2 >= 0)
				{
					strVal = value.Substring(0, num2);
					claimPayment.SubValue(18, 1, 2).StringValue = "EX";
					claimPayment.SubValue(19, 1, 2).StringValue = value.Substring(num2 + 3);
				}
				else
				{
					strVal = value;
				}
				claimPayment.SubValue(18, 1, 1).StringValue = "TE";
				claimPayment.SubValue(19, 1, 1).StringValue = strVal;
			}

			// Fax and email are added at -1, after the telephone entries, as further communication
			// pairs of the first contact.
			Field2InArrayDirectly(settings, payment.PayerFax, "PayerFax", claimPayment.SubValue(18, 1, -1), claimPayment.SubValue(19, 1, -1), "FX");
			Field2InArrayDirectly(settings, payment.PayerEmail, "PayerEmail", claimPayment.SubValue(18, 1, -1), claimPayment.SubValue(19, 1, -1), "EM");

			// The contact function code goes to (17, 1, 1) when either the contact name at (17, 1,
			// 2) or any communication qualifier in (18, 1) is present. Because the check runs
			// after all the writes, a contact with only a fax still gets the code.
			if ((string)claimPayment.Value(17, 1) != "" || (string)claimPayment.Value(18, 1) != "")
			{
				claimPayment.SubValue(17, 1, 1).StringValue = "CX";
			}
			// The technical contact uses value 2 of fields 17 to 19, with the same phone split,
			// and gets its code under the same condition.
			FieldInArrayDirectly(settings, payment.PayerTechnicalContact, "PayerTechnicalContact", claimPayment.SubValue(17, 2, 2));

			if (FieldInStringDirectly(settings, payment.PayerTechnicalTelefon, "PayerTechnicalTelefon", out value))
			{
				int num3 = value.IndexOf(" x ");
				string strVal;
				if (num3 >= 0)
				{
					strVal = value.Substring(0, num3);
					claimPayment.SubValue(18, 2, 2).StringValue = "EX";
					claimPayment.SubValue(19, 2, 2).StringValue = value.Substring(num3 + 3);
				}
				else
				{
					strVal = value;
				}
				claimPayment.SubValue(18, 2, 1).StringValue = "TE";
				claimPayment.SubValue(19, 2, 1).StringValue = strVal;
			}

			Field2InArrayDirectly(settings, payment.PayerTechnicalWebsite, "PayerTechnicalWebsite", claimPayment.SubValue(18, 2, -1), claimPayment.SubValue(19, 2, -1), "UR");
			Field2InArrayDirectly(settings, payment.PayerTechnicalEmail, "PayerTechnicalEmail", claimPayment.SubValue(18, 2, -1), claimPayment.SubValue(19, 2, -1), "EM");

			if ((string)claimPayment.Value(17, 2) != "" || (string)claimPayment.Value(18, 2) != "")
			{
				claimPayment.SubValue(17, 2, 1).StringValue = "BL";
			}
			// The website uses value 3, and its code depends only on the qualifier in (18, 3).
			Field2InArrayDirectly(settings, payment.PayerWebsite, "PayerWebsite", claimPayment.SubValue(18, 3, -1), claimPayment.SubValue(19, 3, -1), "UR");

			if ((string)claimPayment.Value(18, 3) != "")
			{
				claimPayment.SubValue(17, 3, 1).StringValue = "IC";
			}

			FieldInArrayDirectly(settings, payment.PayeeName, "PayeeName", claimPayment.Value(20, 1));
			FieldInArrayDirectly(settings, payment.PayeeIDQual, "PayeeIDQual", claimPayment.Value(20, 2));
			FieldInArrayDirectly(settings, payment.PayeeID, "PayeeID", claimPayment.Value(20, 3));
			FieldInArrayDirectly(settings, payment.PayeeAddress1, "PayeeAddress1", claimPayment.Value(21, 1));
			FieldInArrayDirectly(settings, payment.PayeeAddress2, "PayeeAddress2", claimPayment.Value(21, 2));
			FieldInArrayDirectly(settings, payment.PayeeCity, "PayeeCity", claimPayment.Field(22));
			FieldInArrayDirectly(settings, payment.PayeeState, "PayeeState", claimPayment.Field(23));
			FieldInArrayDirectly(settings, payment.PayeeZip, "PayeeZip", claimPayment.Field(24));
			FieldInArrayDirectly(settings, payment.PayeeOtherID1Qual, "PayeeOtherID1Qual", claimPayment.Value(25, 1));
			FieldInArrayDirectly(settings, payment.PayeeOtherID1, "PayeeOtherID1", claimPayment.Value(26, 1));
			FieldInArrayDirectly(settings, payment.PayeeOtherID2Qual, "PayeeOtherID2Qual", claimPayment.Value(25, 2));
			FieldInArrayDirectly(settings, payment.PayeeOtherID2, "PayeeOtherID2", claimPayment.Value(26, 2));
			FieldInArrayDirectly(settings, payment.PayeeOtherID3Qual, "PayeeOtherID3Qual", claimPayment.Value(25, 3));
			FieldInArrayDirectly(settings, payment.PayeeOtherID3, "PayeeOtherID3", claimPayment.Value(26, 3));
			FieldInArrayDirectly(settings, payment.RemittanceDeliveryCode, "RemittanceDeliveryCode", claimPayment.Value(27, 1));
			FieldInArrayDirectly(settings, payment.RemittanceDeliveryContact, "RemittanceDeliveryContact", claimPayment.Value(27, 2));
			FieldInArrayDirectly(settings, payment.RemittanceDeliveryCommNumber, "RemittanceDeliveryCommNumber", claimPayment.Value(27, 3));

			// These summary positions in field 31 overlap with (31, 1..5), which GetClaimData also
			// writes from the claim row.
			FieldInArrayDirectly(settings, payment.ProviderID, "ProviderID", claimPayment.Value(31, 1));
			FieldInArrayDirectly(settings, payment.FacilityTypeCode, "FacilityTypeCode", claimPayment.Value(31, 2));
			DateInArrayDirectly(settings, payment.FiscalPeriodEndDate, "FiscalPeriodEndDate", claimPayment.Value(31, 3));
			FieldInArrayDirectly(settings, payment.TotalClaimCount, "TotalClaimCount", claimPayment.Value(31, 4));
			FieldInArrayDirectly(settings, payment.TotalClaimChargeAmount, "TotalClaimChargeAmount", claimPayment.Value(31, 5));
			FieldInArrayDirectly(settings, payment.TotalCoveredChargeAmount, "TotalCoveredChargeAmount", claimPayment.Value(31, 6));
			FieldInArrayDirectly(settings, payment.TotalNoncoveredChargeAmount, "TotalNoncoveredChargeAmount", claimPayment.Value(31, 7));
			FieldInArrayDirectly(settings, payment.TotalDeniedChargeAmount, "TotalDeniedChargeAmount", claimPayment.Value(31, 8));
			FieldInArrayDirectly(settings, payment.TotalProviderPaymentAmount, "TotalProviderPaymentAmount", claimPayment.Value(31, 9));
			FieldInArrayDirectly(settings, payment.TotalInterestAmount, "TotalInterestAmount", claimPayment.Value(31, 10));
			FieldInArrayDirectly(settings, payment.TotalContractualAdjustmentAmount, "TotalContractualAdjustmentAmount", claimPayment.Value(31, 11));
			FieldInArrayDirectly(settings, payment.TotalGrammRudmanReductionAmount, "TotalGrammRudmanReductionAmount", claimPayment.Value(31, 12));
			FieldInArrayDirectly(settings, payment.TotalMSPPayerAmount, "TotalMSPPayerAmount", claimPayment.Value(31, 13));
			FieldInArrayDirectly(settings, payment.TotalBloodDeductibleAmount, "TotalBloodDeductibleAmount", claimPayment.Value(31, 14));
			FieldInArrayDirectly(settings, payment.TotalNonLabChargeAmount, "TotalNonLabChargeAmount", claimPayment.Value(31, 15));
			FieldInArrayDirectly(settings, payment.TotalCoinsuranceAmount, "TotalCoinsuranceAmount", claimPayment.Value(31, 16));
			FieldInArrayDirectly(settings, payment.TotalHCPCSReportedChargeAmount, "TotalHCPCSReportedChargeAmount", claimPayment.Value(31, 17));
			FieldInArrayDirectly(settings, payment.TotalHCPCSPayableAmount, "TotalHCPCSPayableAmount", claimPayment.Value(31, 18));
			FieldInArrayDirectly(settings, payment.TotalDeductibleAmount, "TotalDeductibleAmount", claimPayment.Value(31, 19));
			FieldInArrayDirectly(settings, payment.TotalProfessionalComponentAmount, "TotalProfessionalComponentAmount", claimPayment.Value(31, 20));
			FieldInArrayDirectly(settings, payment.TotalMSPPatientLiabilityMetAmount, "TotalMSPPatientLiabilityMetAmount", claimPayment.Value(31, 21));
			FieldInArrayDirectly(settings, payment.TotalPatientReimbursementAmount, "TotalPatientReimbursementAmount", claimPayment.Value(31, 22));
			FieldInArrayDirectly(settings, payment.TotalPIPClaimCount, "TotalPIPClaimCount", claimPayment.Value(31, 23));
			FieldInArrayDirectly(settings, payment.TotalPIPAdjustmentAmount, "TotalPIPAdjustmentAmount", claimPayment.Value(31, 24));

			FieldInArrayDirectly(settings, payment.TotalDRGAmount, "TotalDRGAmount", claimPayment.Value(32, 1));
			FieldInArrayDirectly(settings, payment.TotalFederalSpecificAmount, "TotalFederalSpecificAmount", claimPayment.Value(32, 2));
			FieldInArrayDirectly(settings, payment.TotalHospitalSpecificAmount, "TotalHospitalSpecificAmount", claimPayment.Value(32, 3));
			FieldInArrayDirectly(settings, payment.TotalDisproportionateShareAmount, "TotalDisproportionateShareAmount", claimPayment.Value(32, 4));
			FieldInArrayDirectly(settings, payment.TotalCapitalAmount, "TotalCapitalAmount", claimPayment.Value(32, 5));
			FieldInArrayDirectly(settings, payment.TotalIndirectMedicalEducationAmount, "TotalIndirectMedicalEducationAmount", claimPayment.Value(32, 6));
			FieldInArrayDirectly(settings, payment.TotalOutlierDayCount, "TotalOutlierDayCount", claimPayment.Value(32, 7));
			FieldInArrayDirectly(settings, payment.TotalDayOutlierAmount, "TotalDayOutlierAmount", claimPayment.Value(32, 8));
			FieldInArrayDirectly(settings, payment.TotalCostOutlierAmount, "TotalCostOutlierAmount", claimPayment.Value(32, 9));
			FieldInArrayDirectly(settings, payment.AverageDRGLengthofStay, "AverageDRGLengthofStay", claimPayment.Value(32, 10));
			FieldInArrayDirectly(settings, payment.TotalDischargeCount, "TotalDischargeCount", claimPayment.Value(32, 11));
			FieldInArrayDirectly(settings, payment.TotalCostReportDayCount, "TotalCostReportDayCount", claimPayment.Value(32, 12));
			FieldInArrayDirectly(settings, payment.TotalCoveredDayCount, "TotalCoveredDayCount", claimPayment.Value(32, 13));
			FieldInArrayDirectly(settings, payment.TotalNoncoveredDayCount, "TotalNoncoveredDayCount", claimPayment.Value(32, 14));
			FieldInArrayDirectly(settings, payment.TotalMSPPassThroughAmount, "TotalMSPPassThroughAmount", claimPayment.Value(32, 15));
			FieldInArrayDirectly(settings, payment.AverageDRGweight, "AverageDRGweight", claimPayment.Value(32, 16));
			FieldInArrayDirectly(settings, payment.TotalPPSCapitalFSPDRGAmount, "TotalPPSCapitalFSPDRGAmount", claimPayment.Value(32, 17));
			FieldInArrayDirectly(settings, payment.TotalPPSCapitalHSPDRGAmount, "TotalPPSCapitalHSPDRGAmount", claimPayment.Value(32, 18));
			FieldInArrayDirectly(settings, payment.TotalPPSDSHDRGAmount, "TotalPPSDSHDRGAmount", claimPayment.Value(32, 19));

			return true;
		}

		/// <summary>
		/// Loads the payment row with the given ID and maps its columns into header fields 1 to 32.
		/// When no row matches, it logs and returns false with the array unchanged; otherwise it
		/// uses the first row and returns true.
		/// </summary>
		private bool PaymentItem(DynamicArray claimPayment, string paymentID)
		{
			DbCommand cmd = _db.provider.CreateCommand();
			cmd.Connection = _db.CurrentConnection;
			cmd.CommandText = $"Select * from {_paymentTable} where ID ='{SqlText(paymentID)}'";
			DbDataAdapter da = _db.provider.CreateDataAdapter();
			da.SelectCommand = cmd;
			DataTable dt = new DataTable();
			da.FillSchema(dt, SchemaType.Mapped);
			da.Fill(dt);

			// SETTINGS FROM Remittance TABLE	
			Dictionary<string, string> settings = Database835.mDictPaymentTable;

			if (dt.Rows.Count == 0)
			{
				Log835.GetLog().ErrorMessage("No payment records with ID = " + paymentID);
				return false;
			}
			// The requested ID is written as ST02 first. Below, TransactionSetControlNo replaces
			// it when that column is mapped and filled.
			DataRow row = dt.Rows[0];

			// TRANSACTION SET CONTROL NUMBER(ST02)
			claimPayment.Value(3, 2).StringValue = paymentID;

			FieldInArray(settings, row, "TradingPartnerID", claimPayment.Value(1, 6));

			DateInArray(settings, row, "FileDate", claimPayment.Value(2, 4));

			if (FieldInString(settings, row, "FileTime", out string value2) && DateTime.TryParse(value2, out DateTime timeResult))
			{
				claimPayment.Value(2, 5).StringValue = timeResult.ToString("HHmm");
			}

			FieldInArray(settings, row, "AuthInfoType", claimPayment.Value(1, 1));
			FieldInArray(settings, row, "AuthInfo", claimPayment.Value(1, 2));
			FieldInArray(settings, row, "SecurityInfoType", claimPayment.Value(1, 3));
			FieldInArray(settings, row, "SecurityInfo", claimPayment.Value(1, 4));
			FieldInArray(settings, row, "InterchangeReceiverIDType", claimPayment.Value(1, 7));
			FieldInArray(settings, row, "InterchangeReceiverID", claimPayment.Value(1, 8));
			DateInArray(settings, row, "InterchangeDate", claimPayment.Value(1, 9));

			// The interchange time is stored as HHmm, following the same rule as FileTime at (2,
			// 5).
			if (FieldInString(settings, row, "InterchangeTime", out value2) && DateTime.TryParse(value2, out DateTime FileTime))
			{
				//Time must be HHmm
				claimPayment.Value(1, 10).StringValue = FileTime.ToString("HHmm");
			}

			FieldInArray(settings, row, "InterchangeControlNo", claimPayment.Value(1, 13));
			FieldInArray(settings, row, "AckRequested", claimPayment.Value(1, 14));
			FieldInArray(settings, row, "AppSenderCode", claimPayment.Value(2, 2));
			FieldInArray(settings, row, "AppRecieverCode", claimPayment.Value(2, 3));
			FieldInArray(settings, row, "GroupControlNo", claimPayment.Value(2, 6));
			FieldInArray(settings, row, "TransactionSetControlNo", claimPayment.Value(3, 2));
			FieldInArray(settings, row, "TransactionHandlingCode", claimPayment.Value(4, 1));
			FieldInArray(settings, row, "PaymentAmount", claimPayment.Value(4, 2));
			FieldInArray(settings, row, "DebitCredit", claimPayment.Value(4, 3));
			FieldInArray(settings, row, "PaymentMethod", claimPayment.Value(4, 4));
			FieldInArray(settings, row, "PaymentFormat", claimPayment.Value(4, 5));
			FieldInArray(settings, row, "SendingBankNoQual", claimPayment.Value(4, 6));
			FieldInArray(settings, row, "SendingBankNo", claimPayment.Value(4, 7));

			if (FieldInArray(settings, row, "SenderAccountNo", claimPayment.Value(4, 9)))
			{
				claimPayment.Value(4, 8).StringValue = "DA";
			}
			FieldInArray(settings, row, "PayerID", claimPayment.Value(4, 10));
			FieldInArray(settings, row, "PayerDivision", claimPayment.Value(4, 11));
			FieldInArray(settings, row, "ReceivingBankNoQual", claimPayment.Value(4, 12));
			FieldInArray(settings, row, "ReceivingBankNo", claimPayment.Value(4, 13));
			FieldInArray(settings, row, "ReceiverAccountNoQual", claimPayment.Value(4, 14));
			FieldInArray(settings, row, "ReceiverAccountNo", claimPayment.Value(4, 15));
			DateInArray(settings, row, "EffectiveDate", claimPayment.Value(4, 16));

			FieldInArray(settings, row, "CheckNumber", claimPayment.Value(5, 2));
			FieldInArray(settings, row, "TRNPayerID", claimPayment.Value(5, 3));
			FieldInArray(settings, row, "SupplementalCode", claimPayment.Value(5, 4));
			FieldInArray(settings, row, "CurrencyCode", claimPayment.Field(6));

			// Same EV/F2 slot choice as in the in-memory overload.
			int num = 1;
			if (FieldInArray(settings, row, "ReceiverID", claimPayment.SubValue(7, 2, 1)))
			{
				claimPayment.SubValue(7, 1, 1).StringValue = "EV";
				num = 2;
			}

			if (FieldInArray(settings, row, "LocalVersionID", claimPayment.SubValue(7, 2, num)))
			{
				claimPayment.SubValue(7, 1, num).StringValue = "F2";
			}

			DateInArray(settings, row, "ProductionDate", claimPayment.Value(8, 2));

			FieldInArray(settings, row, "PayerName", claimPayment.Value(10, 1));

			if (FieldInArray(settings, row, "PlanID", claimPayment.Value(10, 3)))
			{
				claimPayment.Value(10, 2).StringValue = "XV";
			}

			FieldInArray(settings, row, "PayerAddress1", claimPayment.Value(11, 1));
			FieldInArray(settings, row, "PayerAddress2", claimPayment.Value(11, 2));
			FieldInArray(settings, row, "PayerCity", claimPayment.Field(12));
			FieldInArray(settings, row, "PayerState", claimPayment.Field(13));
			FieldInArray(settings, row, "PayerZip", claimPayment.Field(14));

			Field2InArray(settings, row, "PayerIDNumber", claimPayment.Value(15), claimPayment.Value(16), "2U");
			Field2InArray(settings, row, "SubmitterID", claimPayment.Value(15), claimPayment.Value(16), "EO");
			Field2InArray(settings, row, "HIN", claimPayment.Value(15), claimPayment.Value(16), "HI");
			Field2InArray(settings, row, "NAIC", claimPayment.Value(15), claimPayment.Value(16), "NF");

			FieldInArray(settings, row, "PayerContact", claimPayment.SubValue(17, 1, 2));
			// Same " x " split into a TE number and an EX extension as in the in-memory overload.
			if (FieldInString(settings, row, "PayerTelefon", out value2))
			{
				int num2 = value2.IndexOf(" x ");
				string strVal;
				if (num2 >= 0)
				{
					strVal = value2.Substring(0, num2);
					claimPayment.SubValue(18, 1, 2).StringValue = "EX";
					claimPayment.SubValue(19, 1, 2).StringValue = value2.Substring(num2 + 3);
				}
				else
				{
					strVal = value2;
				}

				claimPayment.SubValue(18, 1, 1).StringValue = "TE";
				claimPayment.SubValue(19, 1, 1).StringValue = strVal;
			}
			Field2InArray(settings, row, "PayerFax", claimPayment.SubValue(18, 1, -1), claimPayment.SubValue(19, 1, -1), "FX");
			Field2InArray(settings, row, "PayerEmail", claimPayment.SubValue(18, 1, -1), claimPayment.SubValue(19, 1, -1), "EM");

			if ((string)claimPayment.Value(17, 1) != "" || (string)claimPayment.Value(18, 1) != "")
			{
				claimPayment.SubValue(17, 1, 1).StringValue = "CX";
			}
			FieldInArray(settings, row, "PayerTechnicalContact", claimPayment.SubValue(17, 2, 2));
			if (FieldInString(settings, row, "PayerTechnicalTelefon", out value2))
			{
				int num3 = value2.IndexOf(" x ");
				string strVal;
				if (num3 >= 0)
				{
					strVal = value2.Substring(0, num3);
					claimPayment.SubValue(18, 2, 2).StringValue = "EX";
					claimPayment.SubValue(19, 2, 2).StringValue = value2.Substring(num3 + 3);
				}
				else
				{
					strVal = value2;
				}
				claimPayment.SubValue(18, 2, 1).StringValue = "TE";
				claimPayment.SubValue(19, 2, 1).StringValue = strVal;
			}

			Field2InArray(settings, row, "PayerTechnicalWebsite", claimPayment.SubValue(18, 2, -1), claimPayment.SubValue(19, 2, -1), "UR");
			Field2InArray(settings, row, "PayerTechnicalEmail", claimPayment.SubValue(18, 2, -1), claimPayment.SubValue(19, 2, -1), "EM");

			if ((string)claimPayment.Value(17, 2) != "" || (string)claimPayment.Value(18, 2) != "")
			{
				claimPayment.SubValue(17, 2, 1).StringValue = "BL";
			}

			Field2InArray(settings, row, "PayerWebsite", claimPayment.SubValue(18, 3, -1), claimPayment.SubValue(19, 3, -1), "UR");

			if ((string)claimPayment.Value(18, 3) != "")
			{
				claimPayment.SubValue(17, 3, 1).StringValue = "IC";
			}
			FieldInArray(settings, row, "PayeeName", claimPayment.Value(20, 1));
			FieldInArray(settings, row, "PayeeIDQual", claimPayment.Value(20, 2));
			FieldInArray(settings, row, "PayeeID", claimPayment.Value(20, 3));
			FieldInArray(settings, row, "PayeeAddress1", claimPayment.Value(21, 1));
			FieldInArray(settings, row, "PayeeAddress2", claimPayment.Value(21, 2));
			FieldInArray(settings, row, "PayeeCity", claimPayment.Field(22));
			FieldInArray(settings, row, "PayeeState", claimPayment.Field(23));
			FieldInArray(settings, row, "PayeeZip", claimPayment.Field(24));
			FieldInArray(settings, row, "PayeeOtherID1Qual", claimPayment.Value(25, 1));
			FieldInArray(settings, row, "PayeeOtherID1", claimPayment.Value(26, 1));
			FieldInArray(settings, row, "PayeeOtherID2Qual", claimPayment.Value(25, 2));
			FieldInArray(settings, row, "PayeeOtherID2", claimPayment.Value(26, 2));
			FieldInArray(settings, row, "PayeeOtherID3Qual", claimPayment.Value(25, 3));
			FieldInArray(settings, row, "PayeeOtherID3", claimPayment.Value(26, 3));
			FieldInArray(settings, row, "RemittanceDeliveryCode", claimPayment.Value(27, 1));
			FieldInArray(settings, row, "RemittanceDeliveryContact", claimPayment.Value(27, 2));
			FieldInArray(settings, row, "RemittanceDeliveryCommNumber", claimPayment.Value(27, 3));
			FieldInArray(settings, row, "ProviderID", claimPayment.Value(31, 1));
			FieldInArray(settings, row, "FacilityTypeCode", claimPayment.Value(31, 2));
			DateInArray(settings, row, "FiscalPeriodEndDate", claimPayment.Value(31, 3));
			FieldInArray(settings, row, "TotalClaimCount", claimPayment.Value(31, 4));
			FieldInArray(settings, row, "TotalClaimChargeAmount", claimPayment.Value(31, 5));
			FieldInArray(settings, row, "TotalCoveredChargeAmount", claimPayment.Value(31, 6));
			FieldInArray(settings, row, "TotalNoncoveredChargeAmount", claimPayment.Value(31, 7));
			FieldInArray(settings, row, "TotalDeniedChargeAmount", claimPayment.Value(31, 8));
			FieldInArray(settings, row, "TotalProviderPaymentAmount", claimPayment.Value(31, 9));
			FieldInArray(settings, row, "TotalInterestAmount", claimPayment.Value(31, 10));
			FieldInArray(settings, row, "TotalContractualAdjustmentAmount", claimPayment.Value(31, 11));
			FieldInArray(settings, row, "TotalGrammRudmanReductionAmount", claimPayment.Value(31, 12));
			FieldInArray(settings, row, "TotalMSPPayerAmount", claimPayment.Value(31, 13));
			FieldInArray(settings, row, "TotalBloodDeductibleAmount", claimPayment.Value(31, 14));
			FieldInArray(settings, row, "TotalNonLabChargeAmount", claimPayment.Value(31, 15));
			FieldInArray(settings, row, "TotalCoinsuranceAmount", claimPayment.Value(31, 16));
			FieldInArray(settings, row, "TotalHCPCSReportedChargeAmount", claimPayment.Value(31, 17));
			FieldInArray(settings, row, "TotalHCPCSPayableAmount", claimPayment.Value(31, 18));
			FieldInArray(settings, row, "TotalDeductibleAmount", claimPayment.Value(31, 19));
			FieldInArray(settings, row, "TotalProfessionalComponentAmount", claimPayment.Value(31, 20));
			FieldInArray(settings, row, "TotalMSPPatientLiabilityMetAmount", claimPayment.Value(31, 21));
			FieldInArray(settings, row, "TotalPatientReimbursementAmount", claimPayment.Value(31, 22));
			FieldInArray(settings, row, "TotalPIPClaimCount", claimPayment.Value(31, 23));
			FieldInArray(settings, row, "TotalPIPAdjustmentAmount", claimPayment.Value(31, 24));

			FieldInArray(settings, row, "TotalDRGAmount", claimPayment.Value(32, 1));
			FieldInArray(settings, row, "TotalFederalSpecificAmount", claimPayment.Value(32, 2));
			FieldInArray(settings, row, "TotalHospitalSpecificAmount", claimPayment.Value(32, 3));
			FieldInArray(settings, row, "TotalDisproportionateShareAmount", claimPayment.Value(32, 4));
			FieldInArray(settings, row, "TotalCapitalAmount", claimPayment.Value(32, 5));
			FieldInArray(settings, row, "TotalIndirectMedicalEducationAmount", claimPayment.Value(32, 6));
			FieldInArray(settings, row, "TotalOutlierDayCount", claimPayment.Value(32, 7));
			FieldInArray(settings, row, "TotalDayOutlierAmount", claimPayment.Value(32, 8));
			FieldInArray(settings, row, "TotalCostOutlierAmount", claimPayment.Value(32, 9));
			FieldInArray(settings, row, "AverageDRGLengthofStay", claimPayment.Value(32, 10));
			FieldInArray(settings, row, "TotalDischargeCount", claimPayment.Value(32, 11));
			FieldInArray(settings, row, "TotalCostReportDayCount", claimPayment.Value(32, 12));
			FieldInArray(settings, row, "TotalCoveredDayCount", claimPayment.Value(32, 13));
			FieldInArray(settings, row, "TotalNoncoveredDayCount", claimPayment.Value(32, 14));
			FieldInArray(settings, row, "TotalMSPPassThroughAmount", claimPayment.Value(32, 15));
			FieldInArray(settings, row, "AverageDRGweight", claimPayment.Value(32, 16));
			FieldInArray(settings, row, "TotalPPSCapitalFSPDRGAmount", claimPayment.Value(32, 17));
			FieldInArray(settings, row, "TotalPPSCapitalHSPDRGAmount", claimPayment.Value(32, 18));
			FieldInArray(settings, row, "TotalPPSDSHDRGAmount", claimPayment.Value(32, 19));

			return true;
		}

		/// <summary>
		/// Claim Lines
		/// </summary>
		private void ClaimLines(DynamicArray ClaimPayment, string claimId)
		{
			// Loads every service line of a claim and writes line j, counting from 1 in query
			// order, into value j of the line fields. The procedure composite and amounts go to
			// field 70, dates to 71 and 72, references to 77 to 80, amounts to 81 and 82,
			// quantities to 83 and 84, and remark codes to 85. Adjustments go to 73 to 76 through
			// LineLevelAdj. In field 70 the subvalues are procedure, charge, payment, revenue
			// code, units paid, submitted procedure and units charged.
			DbCommand cmd = _db.provider.CreateCommand();
			cmd.Connection = _db.CurrentConnection;
			cmd.CommandText = "Select * from " + _claimLinesTable + " where ClaimID ='" + SqlText(claimId) + "'";
			DbDataAdapter da = _db.provider.CreateDataAdapter();
			da.SelectCommand = cmd;
			DataTable dt = new DataTable();
			da.FillSchema(dt, SchemaType.Mapped);
			da.Fill(dt);

			Dictionary<string, string> dict = Database835.mDictClaimLinesTable;
			int j = 1;
			foreach (DataRow row in dt.Rows)
			{
				if (FieldInString(dict, row, "ProcedureCode", out string value))
				{
					// A code containing ':' is taken as already composite. The colons become
					// Unidata.TM and HC is placed in front, so "99213:25" becomes HC, 99213, 25
					// within (70, j, 1). Otherwise the parts are written one by one below.
					if (value.Contains(":"))
					{
						ClaimPayment.SubValue(70, j, 1).StringValue = "HC" + Unidata.TM + value.Replace(":", Unidata.TM);
					}
					else
					{
						ClaimPayment.TextValue(70, j, 1, 2).StringValue = value;
						// The qualifier is read after the code, and HC is used only when
						// ProcedureCodeQual gave nothing.
						if (!FieldInArray(dict, row, "ProcedureCodeQual", ClaimPayment.TextValue(70, j, 1, 1)))
						{
							ClaimPayment.TextValue(70, j, 1, 1).StringValue = "HC";
						}
						FieldInArray(dict, row, "ProcedureModifier1", ClaimPayment.TextValue(70, j, 1, 3));
						FieldInArray(dict, row, "ProcedureModifier2", ClaimPayment.TextValue(70, j, 1, 4));
						FieldInArray(dict, row, "ProcedureModifier3", ClaimPayment.TextValue(70, j, 1, 5));
						FieldInArray(dict, row, "ProcedureModifier4", ClaimPayment.TextValue(70, j, 1, 6));
					}
				}

				FieldInArray(dict, row, "RevenueCode", ClaimPayment.SubValue(70, j, 4));

				if (FieldInString(dict, row, "SubmittedProcedureCode", out value))
				{
					// For the submitted code, the ':' form gets Unidata.TM in front instead of a
					// qualifier, which leaves the first part empty; "A:B" becomes empty, A, B.
					if (value.Contains(":"))
					{
						ClaimPayment.SubValue(70, j, 6).StringValue = Unidata.TM + value.Replace(":", Unidata.TM);
					}
					else
					{
						ClaimPayment.TextValue(70, j, 6, 2).StringValue = value;
						if (!FieldInArray(dict, row, "SubmittedProcedureCodeQual", ClaimPayment.TextValue(70, j, 6, 1)))
						{
							ClaimPayment.TextValue(70, j, 6, 1).StringValue = "HC";
						}
						FieldInArray(dict, row, "SubmittedProcedureModifier1", ClaimPayment.TextValue(70, j, 6, 3));
						FieldInArray(dict, row, "SubmittedProcedureModifier2", ClaimPayment.TextValue(70, j, 6, 4));
						FieldInArray(dict, row, "SubmittedProcedureModifier3", ClaimPayment.TextValue(70, j, 6, 5));
						FieldInArray(dict, row, "SubmittedProcedureModifier4", ClaimPayment.TextValue(70, j, 6, 6));
						FieldInArray(dict, row, "SubmittedProcedureCodeDesc", ClaimPayment.TextValue(70, j, 6, 7));
					}
				}

				FieldInArray(dict, row, "ChargedAmount", ClaimPayment.SubValue(70, j, 2));
				FieldInArray(dict, row, "PaidAmount", ClaimPayment.SubValue(70, j, 3));
				FieldInArray(dict, row, "UnitsPaid", ClaimPayment.SubValue(70, j, 5));
				FieldInArray(dict, row, "UnitsCharged", ClaimPayment.SubValue(70, j, 7));

				// SERVICE PERIOD DATE 		
				bool svcPeriodStartFilled = false;
				// These flags let the explicit period columns take priority over the ServiceDate
				// split below.
				bool svcPeriodEndFilled = false;
				if (FieldInString(dict, row, "ServicePeriodStart", out value))
				{	
					svcPeriodStartFilled = true; 
					// Each date adds its code to (71, j, -1) and converts the text before the
					// first '-' with "D" into (72, j, -1).
					ClaimPayment.SubValue(71, j, -1).StringValue = "150";
					ClaimPayment.Iconv(Unidata.Field(value, "-", 1), "D", 72, j, -1);
				}

				if (FieldInString(dict, row, "ServicePeriodEnd", out value))
				{
					svcPeriodEndFilled = true;
					ClaimPayment.SubValue(71, j, -1).StringValue = "151";
					ClaimPayment.Iconv(Unidata.Field(value, "-", 1), "D", 72, j, -1);	
				}
				// Failures while splitting or converting ServiceDate are discarded, so the
				// remaining line fields and adjustments still load.
				try
				{
						// ServiceDate is handled by its dash count. Exactly one dash means a
						// start-end range, and four or more dashes mean two dash-written dates.
						// Anything else, including a single yyyy-mm-dd date with two dashes,
						// becomes one date with code 472.
						if (FieldInString(dict, row, "ServiceDate", out value))
						{
							if (value.Contains("-") && value.Split('-').Length == 2)
							{
								if (!svcPeriodStartFilled)
								{ 
									ClaimPayment.SubValue(71, j, -1).StringValue = "150";
									ClaimPayment.Iconv(Unidata.Field(value, "-", 1), "D", 72, j, -1);
								}
								if (!svcPeriodEndFilled)
								{
									ClaimPayment.SubValue(71, j, -1).StringValue = "151";
									ClaimPayment.Iconv(Unidata.Field(value, "-", 2), "D", 72, j, -1);	
								}
							}
							else if (value.Split('-').Length > 3)
							{
								string parsedDate = string.Empty;  
								Regex regex = new Regex("-"); 
								// The regex turns the first two dashes, those inside the start
								// date, into '/'. It then starts just after the next remaining
								// dash and turns the two dashes of the end date into '/'.
								// "yyyy-mm-dd-yyyy-mm-dd" becomes "yyyy/mm/dd-yyyy/mm/dd", which
								// then splits on its only dash.
								parsedDate = regex.Replace(value, @"/", 2, 0); 
								parsedDate = regex.Replace(parsedDate, @"/", 2, parsedDate.IndexOf("-") + 1);
								if (!svcPeriodStartFilled)
								{	
									ClaimPayment.SubValue(71, j, -1).StringValue = "150";					
									ClaimPayment.Iconv(Unidata.Field(parsedDate, "-", 1), "D", 72, j, -1);	
								}
								if (!svcPeriodEndFilled)
								{
									ClaimPayment.SubValue(71, j, -1).StringValue = "151";
									ClaimPayment.Iconv(Unidata.Field(parsedDate, "-", 2), "D", 72, j, -1);	
								}	
							}
							else
							{
								ClaimPayment.SubValue(71, j, -1).StringValue = "472";
								ClaimPayment.Iconv(value, "D", 72, j, -1);
							}
						}
				}
				catch {}
				// REFERENCE IDENTIFICATION 
				GetRefFromClaimLinesTable(ClaimPayment, dict, row, j, 77, "6R", "ProviderControlNo");
				// The order of these calls sets the order of the entries within fields 77 and 79
				// for this line.
				GetRefFromClaimLinesTable(ClaimPayment, dict, row, j, 77, "BB", "AuthNo");
				GetRefFromClaimLinesTable(ClaimPayment, dict, row, j, 77, "E9", "AttachmentCode");
				GetRefFromClaimLinesTable(ClaimPayment, dict, row, j, 77, "LU", "LocationNumber");
				GetRefFromClaimLinesTable(ClaimPayment, dict, row, j, 77, "G1", "PriorAuthNo");
				GetRefFromClaimLinesTable(ClaimPayment, dict, row, j, 79, "0K", "HealthcarePolicyID");
				GetRefFromClaimLinesTable(ClaimPayment, dict, row, j, 77, "1S", "APGNumber");
				GetRefFromClaimLinesTable(ClaimPayment, dict, row, j, 79, "APC", "AmbPaymentClassification");
				GetRefFromClaimLinesTable(ClaimPayment, dict, row, j, 77, "G3", "PredeterminationOfBenefitsID");
				GetRefFromClaimLinesTable(ClaimPayment, dict, row, j, 77, "RB", "RateCodeNo");
				GetRefFromClaimLinesTable(ClaimPayment, dict, row, j, 79, "0B", "StateLicenseNo");
				GetRefFromClaimLinesTable(ClaimPayment, dict, row, j, 79, "1A", "BlueCrossProviderNo");
				GetRefFromClaimLinesTable(ClaimPayment, dict, row, j, 79, "1B", "BlueShieldProviderNo");
				GetRefFromClaimLinesTable(ClaimPayment, dict, row, j, 79, "1C", "MedicareProviderNo");
				GetRefFromClaimLinesTable(ClaimPayment, dict, row, j, 79, "1D", "MedicaidProviderNo");
				GetRefFromClaimLinesTable(ClaimPayment, dict, row, j, 79, "1G", "ProviderUPIN");
				GetRefFromClaimLinesTable(ClaimPayment, dict, row, j, 79, "1H", "CHAMPUS_ID");
				GetRefFromClaimLinesTable(ClaimPayment, dict, row, j, 79, "1J", "FacilityID");
				GetRefFromClaimLinesTable(ClaimPayment, dict, row, j, 79, "D3", "NCPDPPharmacyNo");
				GetRefFromClaimLinesTable(ClaimPayment, dict, row, j, 79, "G2", "ProviderCommercialNo");
				GetRefFromClaimLinesTable(ClaimPayment, dict, row, j, 79, "HPI", "NationalProviderID");
				GetRefFromClaimLinesTable(ClaimPayment, dict, row, j, 79, "SY", "SSN"); // Shared system entity Identification number or Social Security Number
				GetRefFromClaimLinesTable(ClaimPayment, dict, row, j, 79, "TJ", "FedTaxID");

				//AMOUNT 
				if (Iconv(dict, row, "AllowedAmount", "MR2", ClaimPayment, 82, j, -1)) // Allowed Amount
				{
					// The amount is converted first, and its B6 code is added only when a value
					// was written, so a missing amount never leaves a bare code.
					ClaimPayment.SubValue(81, j, -1).StringValue = "B6";
				}

				if (Iconv(dict, row, "Tax", "MR2", ClaimPayment, 82, j, -1))
				{
					ClaimPayment.SubValue(81, j, -1).StringValue = "T";
				}

				// Generic line amounts use the reverse order: the qualifier is written first, and
				// the amount is read only when the qualifier exists.
				for (int i = 1; i <= 2; i++)
				{
					if (FieldInArray(dict, row, "AMTQual" + i, ClaimPayment.SubValue(81, j, -1)))
					{
						Iconv(dict, row, "AMT" + i, "MR2", ClaimPayment, 82, j, -1);
					}
				}

				// Line Quantity
				for (int i = 1; i <= 2; i++)
				{
					if (FieldInArray(dict, row, "QTYQual" + i, ClaimPayment.SubValue(83, j, -1)))
					{
						FieldInArray(dict, row, "QTY" + i, ClaimPayment.SubValue(84, j, -1));
					}
				}

				// Remark codes are comma-separated, one per subvalue of (85, j), and colons inside
				// a code become Unidata.TM. "N1,M2:X" gives (85, j, 1) = N1 and (85, j, 2) = M2,
				// Unidata.TM, X.
				if (FieldInString(dict, row, "RemarkCodes", out value))
				{
					string[] strArray = value.Contains(",") ? value.Split(',') : new[] { value };
					for (int i = 1; i <= strArray.Length; i++)
					{
						ClaimPayment.SubValue(85, j, i).StringValue = strArray[i - 1].Replace(":", Unidata.TM);
					}
				}

				//GET LINE ADJUSTMENT INFORMATION 
				try
				{
					// Adjustments are keyed by the line row's ID. A missing ID column or a failed
					// query is logged, and the line keeps its other data.
					LineLevelAdj(ClaimPayment, j, row["ID"].ToString());
				}
				catch (Exception e)
				{
					Log835.GetLog().ErrorMessage("Error trying read field 'ID'. " + e.Message);
				}
				// j grows for every row, so line positions match the row order of the query.
				j++;
			}
		}

		/// <summary>
		/// Writes the column into field refQualPos + 1 of line X at subvalue -1, and only then
		/// writes the code into refQualPos. For example, (77, "6R", ProviderControlNo) puts the
		/// number in field 78 and 6R in field 77.
		/// </summary>
		private static void GetRefFromClaimLinesTable(DynamicArray ClaimPayment, Dictionary<string, string> claimLineDict, DataRow row, int X, int refQualPos, string refCode, string columnName)
		{
			if (FieldInArray(claimLineDict, row, columnName, ClaimPayment.SubValue(refQualPos + 1, X, -1)))
			{
				ClaimPayment.SubValue(refQualPos, X, -1).StringValue = refCode;
			}
		}

		/// <summary>
		/// Line Level Adjustment
		/// </summary>
		private void LineLevelAdj(DynamicArray ClaimPayment, int Line, string lineId)
		{
			// Reads the adjustments of one service line and writes the i-th row into subvalue i of
			// value Line in fields 73 to 76: group, reason, amount and quantity. It mirrors
			// ClaimLevelAdj one level deeper.
			DbCommand cmd = _db.provider.CreateCommand();
			cmd.Connection = _db.CurrentConnection;
			cmd.CommandText = "Select * from " + _claimLineAdjTable + " where LineID ='" + SqlText(lineId) + "'";
			DbDataAdapter da = _db.provider.CreateDataAdapter();
			da.SelectCommand = cmd;
			DataTable dt = new DataTable();
			da.FillSchema(dt, SchemaType.Mapped);
			da.Fill(dt);

			Dictionary<string, string> dict = Database835.mDictClaimLineAdjTable;
			int i = 1;
			foreach (DataRow row in dt.Rows)
			{
				FieldInArray(dict, row, "AdjustmentGroup", ClaimPayment.SubValue(73, Line, i));
				FieldInArray(dict, row, "AdjustmentReason", ClaimPayment.SubValue(74, Line, i));
				Iconv(dict, row, "AdjustmentAmount", "MR2", ClaimPayment, 75, Line, i);
				FieldInArray(dict, row, "AdjustmentQty", ClaimPayment.SubValue(76, Line, i));
				i++;
			}
		}

		/// <summary>
		/// Reads data from SQL table PLBTABLE
		/// </summary>
		private void PLB(DynamicArray ClaimPayment, string claimId)
		{
			// Reads provider-level adjustments for a payment into fields 90 to 93; the ID passed
			// in is matched against the PaymentID column. Rows are grouped into entries by
			// provider and fiscal date, with at most three adjustments per entry. Nothing is
			// written when the mapping lacks ProviderID or FiscalPeriodDate.
			DbCommand cmd = _db.provider.CreateCommand();
			cmd.Connection = _db.CurrentConnection;
			cmd.CommandText = "Select * from " + _plbTableName + " where PaymentID ='" + SqlText(claimId) + "'";
			DbDataAdapter da = _db.provider.CreateDataAdapter();
			da.SelectCommand = cmd;
			DataTable dt = new DataTable();
			da.FillSchema(dt, SchemaType.Mapped);
			da.Fill(dt);

			Dictionary<string, string> dict = Database835.mDictPLBTable;

			// THESE REQUIED KEY FIELDS
			if (!dict.ContainsKey("ProviderID") || !dict.ContainsKey("FiscalPeriodDate"))
			{
				return;
			}

			int providerCounter = 0;
			int adjCounter = 1;
			string prevProv = "";
			string prevYear = "";
			foreach (DataRow row in dt.Rows)
			{
				string prov = row[dict["ProviderID"]].ToString();
				string year = row[dict["FiscalPeriodDate"]].ToString();

				// A new entry starts when the provider or date changes, or when the current entry
				// already holds three adjustments. Four rows for one provider and date give entry
				// 1 with adjustments 1 to 3 and entry 2 with adjustment 1, both repeating the
				// provider and date. Rows are not sorted, so a provider whose rows are separated
				// by other rows starts a new entry each time.
				if (prov != prevProv || year != prevYear || adjCounter >= 3)
				{
					providerCounter++;
					adjCounter = 1;

					// PROVIDER ADJUSTMENT IDENTIFICATION
					ClaimPayment.Value(90, providerCounter).StringValue = prov;
					if (DateTime.TryParse(year, out DateTime Year))
					{
						// An unparsable date leaves (91, n) empty, while the provider is still
						// written.
						ClaimPayment.Value(91, providerCounter).StringValue = Year.ToString("yyyyMMdd");
					}

					prevProv = prov;
					prevYear = year;
				}
				else
				{
					adjCounter++;
				}
				// Reason and identifier are parts 1 and 2 of subvalue adjCounter in field 92, and
				// the amount goes to the matching subvalue of field 93.
				FieldInArray(dict, row, "AdjustmentReason", ClaimPayment.TextValue(92, providerCounter, adjCounter, 1));
				FieldInArray(dict, row, "AdjustmentIdentifier", ClaimPayment.TextValue(92, providerCounter, adjCounter, 2));
				Iconv(dict, row, "AdjustmentAmount", "MR2", ClaimPayment, 93, providerCounter, adjCounter);
			}
		}

		#endregion ===== Claim Data =====

		#endregion

		#region ===== Payment Summary =====

		/// <summary>
		/// Runs the caller's payment query, collects the payment IDs as values of field 1, and
		/// counts the claims belonging to those payments. It returns null on setup or SQL failures
		/// and an empty array with paymentsCount 0 when no payment matches; otherwise it returns
		/// the ID array. claimsCount stays 0 unless the count query succeeds.
		/// </summary>
		public DynamicArray GetRecords(string queryString, out int paymentsCount, out int claimsCount)
		{
			Log835 log = Log835.GetLog();
			paymentsCount = 0;
			claimsCount = 0;
			try
			{
				List<string> existingFields = SqlFieldsHelper.ExistingColumns(Database835.mDictPaymentTable, new[] { "CheckNumber", "PlanID", "PayerName", "PayeeID", "ID" }, "ID");
				// queryString is passed by ref and may be changed by the helper; a false result
				// ends the method with null.
				if(!SqlFieldsHelper.AddIdAndOrderByToQuery(log, existingFields, ref queryString))
				{
					return null;
				}
				DynamicArray output = new DynamicArray();
				// Select all payment records
				using (DbCommand paymentCmd = _db.provider.CreateCommand())
				{
					if (paymentCmd == null)
					{
						log.ErrorMessage("Read from database: can't create command object");
						return null;
					}
					paymentCmd.Connection = _db.CurrentConnection;
					paymentCmd.CommandText = queryString;

					using (DbDataAdapter da = _db.provider.CreateDataAdapter())
					{
						if (da == null)
						{
							log.ErrorMessage("Read from database: can't create adapter object");
							paymentCmd.Dispose();
							return null;
						}
						da.SelectCommand = paymentCmd;
						using (DataTable dt = new DataTable())
						{
							try
							{
								da.FillSchema(dt, SchemaType.Mapped);
								da.Fill(dt);
							}
							catch (Exception sqlError)
							{
								log.ErrorMessage("Query: " + Environment.NewLine + queryString + Environment.NewLine + sqlError.Message, sqlError.GetType().ToString());
								return null;
							}

							paymentsCount = dt.Rows.Count;
							if (paymentsCount <= 0)
							{
								log.ErrorMessage("Found no Payment records.");
								return output;
							}

							// Each ID is written through Value(1); field 1 is read back below as
							// one string with Unidata.VM between the entries.
							foreach (DataRow paymentRow in dt.Rows)
							{
								string paymentID = paymentRow["ID"].ToString();
								output.Value(1).StringValue = paymentID;
							}
						}
						//build list of payment ids to find claims statistic
						string paymentIDs = output.Field(1).StringValue.Replace(Unidata.VM, ", ");
						// The IDs are joined unquoted, so IDs 7 and 9 produce "WHERE PaymentID IN
						// (7, 9)". The same command object is reused for this scalar query.
						queryString = $"SELECT COUNT(ID) FROM {_claimTable} WHERE PaymentID IN ({paymentIDs})";
						paymentCmd.CommandText = queryString;
						try
						{
							// Any failure of the count query is logged together with the query
							// text and returns null, even though the payment IDs were already
							// collected.
							claimsCount = Convert.ToInt32(paymentCmd.ExecuteScalar());
						}
						catch (Exception sqlError)
						{
							log.ErrorMessage("Query: " + Environment.NewLine + queryString + Environment.NewLine + sqlError.Message, sqlError.GetType().ToString());
							return null;
						}
					}
				}
				return output;
			}
			catch (Exception e)
			{
				log.ErrorMessage(e.Message, e.GetType().ToString());
			}
			return null;
		}

		#endregion // Payment Summary

		#region ===== Adjudication Data =====
		
		/// <summary>
		/// Get All Adjudication For A Claim.
		/// </summary>
		/// <param name="ClaimID">Claim ID For Finding</param>
		/// <param name="Claim">Claim Array</param>
		/// <param name="createPAClaim">flag to set it to be Individual! then new claim will be created whether or not individual clicked (paid claim was returned)</param>
		/// <returns>All Adjudication For This Claim Actually Claim Again With Some Other Info That We Collect By Status Reasons.</returns>
		public bool GetAdjudicationFromID(string ClaimID, DynamicArray Claim, bool createPAClaim = false)
		{
			// Applies every adjudication recorded for a claim to the Claim array in date order.
			// Each row except the last is filed as a payment right after it is applied. The last
			// row also sets the claim status; it is filed only when createPAClaim is true, and
			// otherwise its ID is kept in AdjudicationID. The method returns false when tables or
			// mappings are not configured, no header rows exist, or any row fails to apply.
			AdjudicationID = "";
			AdjudicationCount = 0;

			DbCommand cmd = _db.provider.CreateCommand();
			cmd.Connection = _db.CurrentConnection;

			Registry835 reg = Registry835.GetRegistryWrapper();
			if (!reg.Exists("AdjustmentHeaderTable"))
			{
				return false;
			}

			// The adjustment mappings are loaded lazily on first use; if the dictionary is still
			// null after loading, the method returns false.
			if (Database835.mDictAdjHeaderTable == null)
			{
				Database835.LoadAdjustmentCollections();
			}
			Dictionary<string, string> headerDict = Database835.mDictAdjHeaderTable;
			if (headerDict == null)
			{
				return false;
			}

			if (!headerDict.ContainsKey("ClaimNumber"))
			{
				return false;
			}

			if (!headerDict.ContainsKey("AdjudicationDate"))
			{
				return false;
			}

			var headerTablename = reg.RegistryValue("AdjustmentHeaderTable");
			// Ordering by adjudication date and then ID makes the last row the newest one, and
			// that row supplies the status.
			cmd.CommandText = $"Select * from {headerTablename} WHERE ClaimNumber ='{SqlText(ClaimID)}' ORDER BY {headerDict["AdjudicationDate"]}, ID";

			DbDataAdapter da = _db.provider.CreateDataAdapter();
			da.SelectCommand = cmd;
			DataTable dt = new DataTable();

			// A failing query is only logged; the row-count check below then decides the result.
			try
			{
				da.FillSchema(dt, SchemaType.Mapped);
				da.Fill(dt);
			}
			catch (Exception e)
			{
				LogUtil.MessageFromException(e);
			}

			if (dt.Rows.Count < 1)
			{
				return false;
			}

			AdjudicationCount = dt.Rows.Count;

			//+: apply adjudications in order, the last one gives the status:
			for (var i = 0; i < dt.Rows.Count; i++)
			{
				var row = dt.Rows[i];
				//+: examine last Adjudication only. The previous will be apply right now
				bool isLast = i == dt.Rows.Count - 1;
				// With three rows and createPAClaim false, rows 1 and 2 are applied and filed, and
				// row 3 is applied with its status and its ID is kept; AdjudicationCount is 3. If
				// row 2 fails, the method returns false after row 1 was already filed.
				if (!AddAdjustmentInfoToClaim(Claim, row, isLast))
				{
					return false;
				}

				// The new ClsClaim receives the Claim array as it stands after this row, which
				// includes the effects of every earlier row.
				if (!isLast || createPAClaim)
				{
					(new Adjudication.ClsClaim {ClaimItem = Claim}).FilePayment();
				}
				else
				{
					AdjudicationID = row["ID"].ToString();
				}
			}

			return true;
		}

		/// <summary>
		/// Applies one adjudication header row. It sets the status when asked, then writes up to
		/// five claim-level adjustments in fields 205 to 208, up to three supplemental amounts in
		/// 217 and quantities in 218, and then the detail lines. Field 131 is set last to the
		/// number of lines in field 290, which bundling may have increased. It returns false when
		/// the detail table is not configured or the detail lines fail.
		/// </summary>
		private bool AddAdjustmentInfoToClaim(DynamicArray Claim, DataRow row, bool getStatus)
		{
			Registry835 reg = Registry835.GetRegistryWrapper();
			if (!reg.Exists("AdjustmentDetailTable"))
			{
				return false;
			}

			string adjDtlName = reg.RegistryValue("AdjustmentDetailTable");
			Dictionary<string, string> dict = Database835.mDictAdjHeaderTable;

			if (getStatus)
			{
				GetStatus(Claim, row);
			}

			// Claim Data From Claim Adjustment Header Table
			for (int i = 1; i <= 5; i++)
			{
				// Adjustment groups are read in order, and the loop stops at the first missing
				// group, so a gap at group 2 hides groups 3 to 5.
				if (!FieldInArray(dict, row, $"AdjustmentReasonGroup{i}", Claim.Value(205, i)))
				{
					break;
				}

				FieldInArray(dict, row, "AdjustmentReason" + i, Claim.Value(206, i));
				// Amounts are stored multiplied by 100 as text, so 12.5 gives 1250. Values that do
				// not parse as double leave (207, i) untouched.
				if (FieldInString(dict, row, "AdjustmentAmount" + i, out string strVal) && double.TryParse(strVal, out double adjAmount))
				{
					Claim.Value(207, i).StringValue = (adjAmount * 100).ToString();
				}

				FieldInArray(dict, row, "AdjustmentQuantity" + i, Claim.Value(208, i));
			}

			for (int i = 1; i <= 3; i++)
			{
				// Supplemental amounts are "code:amount" text. The loop stops at the first missing
				// column, and a value without ':' is skipped. "AU:15.00" writes AU to (217, i, 1)
				// and the MR2 conversion of 15.00 to (217, i, 2).
				if (!FieldInString(dict, row, "SuppAmt" + i, out string stValue))
				{
					break;
				}

				string[] parts = stValue.Split(':');
				if (parts.Length > 1)
				{
					Claim.SubValue(217, i, 1).StringValue = parts[0];
					Claim.Iconv(parts[1], "MR2", 217, i, 2);
				}
			}

			for (int i = 1; i <= 3; i++)
			{
				// Quantities use the same "code:number" form but are copied without conversion,
				// and a missing column does not stop the later ones.
				if (FieldInString(dict, row, "SuppQty" + i, out string stValue))
				{
					string[] strArray = stValue.Split(':');
					if (strArray.Length > 1)
					{
						Claim.SubValue(218, i, 1).StringValue = strArray[0];
						Claim.SubValue(218, i, 2).StringValue = strArray[1];
					}
				}
			}

			// The detail lines are applied before the line count is taken, because bundling can
			// insert lines into field 290.
			if (!AddAdjustmentLinesInfoIntoClaim(Claim, row, adjDtlName))
			{
				return false;
			}

			// Set Service Line Number
			Claim.Field(131).StringValue = Claim.Field(290).count.ToString();
			return true;
		}

		/// <summary>
		/// Add line adjustment info into Dynamic Array.
		/// </summary>
		/// <param name="Claim">Claim Array</param>
		/// <param name="row">Adjudication Header Table Row</param>
		/// <param name="adjustmentDetailName">Adjustment detail table name</param>
		private bool AddAdjustmentLinesInfoIntoClaim(DynamicArray Claim, DataRow row, string adjustmentDetailName)
		{
			// Applies the detail rows of one adjudication header to the claim's lines. Each row
			// names a LineNumber that must be found in field 290. That line's position then
			// receives a new service entry in fields 311 to 321, charge and paid amounts, up to
			// five adjustments, supplemental values and remark codes. The method returns false
			// when there are no detail rows or a row's LineNumber is missing or cannot be located;
			// earlier rows stay applied.
			DbCommand cmd = _db.provider.CreateCommand();
			cmd.Connection = _db.CurrentConnection;
			// Detail rows are linked by the header row's ID, not by the claim number.
			cmd.CommandText = "Select * from " + adjustmentDetailName + " where ClaimID ='" + SqlText(row["ID"]?.ToString()) + "'";
			DbDataAdapter da = _db.provider.CreateDataAdapter();
			da.SelectCommand = cmd;
			DataTable dt = new DataTable();

			da.FillSchema(dt, SchemaType.Mapped);
			da.Fill(dt);

			if (dt.Rows.Count < 1)
			{
				return false;
			}

			if (Database835.mDictAdjDetailTable == null)
			{
				Database835.LoadAdjustmentCollections();
			}
			Dictionary<string, string> dict = Database835.mDictAdjDetailTable;

			foreach (DataRow linerow in dt.Rows)
			{
				if (!FieldInString(dict, linerow, "LineNumber", out string strLnNum))
				{
					return false;
				}

				// Locate with the "AL" option gives the value position of the line number in field
				// 290, and that position addresses the same line in the parallel line fields
				// below.
				if(!Claim.Field(290).Locate(strLnNum, out int position, "AL"))
				{
					return false;
				}

				// + & && this is for: when the service was exploded in payment level but was bundled then we have to recombine them.
				if (FieldInString(dict, linerow, "BundledLineNumber", out string strBnldLnNum))
				{
					if (strLnNum == strBnldLnNum)
					{
						// The codes, the service date and the expanded code of the located line
						// are saved so they can be copied into the inserted line.
						var qualifSave = Claim.Value(306, position).StringValue;
						var nationalCodeSave = Claim.Value(307, position).StringValue;
						var alternativeCodeSave = Claim.Value(308, position).StringValue;
						var unFormatedProcCode = Claim.Value(300, position).StringValue;
						var procCode = Claim.Value(301, position).StringValue;
						var serviceDate = Claim.Value(297, position).StringValue;
						var procCodeExpanded = Claim.Value(322, position).StringValue;

						while (Claim.Value(290, ++position).StringValue == strLnNum)
						{ /* empty */ }

						// Each listed line field gets an entry at the new position, copied for the
						// codes and the date and empty otherwise. Line fields not listed here
						// receive no insert.
						Claim.Insert(strLnNum, 290, position); // Bundled Proc Service to insert

						Claim.Insert(serviceDate, 297, position); // Serv Date for bundled service is always as Last Service Date.
						Claim.Insert(procCodeExpanded, 322, position);

						Claim.Insert("", 299, position);
						Claim.Insert(unFormatedProcCode, 300, position);
						Claim.Insert(procCode, 301, position);
						Claim.Insert("", 302, position);

						Claim.Insert(qualifSave, 306, position);
						Claim.Insert(nationalCodeSave, 307, position);
						Claim.Insert(alternativeCodeSave, 308, position);

						for (int i = 309; i <= 310; i++)
						{
							Claim.Insert("", i, position);
						}

						Claim.Insert("", 311, position);
						Claim.Insert("", 312, position);

						for (int i = 313; i <= 321; i++)
						{
							Claim.Insert("", i, position);
						}

						Claim.Insert("", 298, position);
						Claim.Insert("", 356, position);
						Claim.Insert("", 366, position);

					}

					// The bundled line number is recorded on the inserted copy, or on the located
					// line itself when the two numbers differ.
					Claim.Value(366, position).StringValue = strBnldLnNum;
				}

				// + Line Item Service ID
				var nServiceCounter = Claim.Value(311, position).count + 1;
				Claim.SubValue(311, position, nServiceCounter).StringValue = (string) Claim.Value(80, 1);

				Claim.SubValue(313, position, nServiceCounter).StringValue = Claim.Value(298, position).StringValue.Replace(Unidata.SVM, Unidata.TM);

				// The expanded code in field 322 is overwritten only when the detail's ProcedureID
				// differs from part 2 of (298, position). The qualifier is written even when
				// ProcedureIDQual is missing, in which case it is an empty string.
				if (FieldInString(dict, linerow, "ProcedureID", out string strvalue) && Claim.SubValue(298, position, 2).StringValue != strvalue)
				{
					FieldInString(dict, linerow, "ProcedureIDQual", out string Qualif);
					Claim.SubValue(322, position, 1).StringValue = Qualif;				// "HC"
					Claim.SubValue(322, position, 2).StringValue = strvalue;			// ProcedureID
					FieldInArray(dict, linerow, "Modifier1", Claim.SubValue(322, position, 3));
					FieldInArray(dict, linerow, "Modifier2", Claim.SubValue(322, position, 4));
					FieldInArray(dict, linerow, "Modifier3", Claim.SubValue(322, position, 5));
					FieldInArray(dict, linerow, "Modifier4", Claim.SubValue(322, position, 6));
					FieldInArray(dict, linerow, "ProcedureDescription", Claim.SubValue(322, position, 7));
				}

				Claim.SubValue(314, position, nServiceCounter).StringValue = (string)Claim.Value(297, position);		// Service Date
				Claim.SubValue(315, position, nServiceCounter).StringValue = (string)Claim.Value(301, position);		// Procedure Code
				Claim.SubValue(321, position, nServiceCounter).StringValue = (string)Claim.Value(209, 1);		// Claim Status Code

				// Charge goes to (299, position) and paid to (364, position), both converted with
				// MR2. A later row for the same line replaces these values.
				if (FieldInString(dict, linerow, "ChargeAmount", out string strVal))
				{
					Claim.Iconv(strVal, "MR2", 299, position);
				}

				if (FieldInString(dict, linerow, "PaidAmount", out strVal))
				{
					Claim.Iconv(strVal, "MR2", 364, position);
				}

				// Line adjustments fill subvalue k of fields 360 to 363 and stop at the first
				// missing group, as the header loop does.
				for (int k = 1; k <= 5; k++)
				{
					if (!FieldInArray(dict, linerow, $"AdjustmentReasonGroup{k}", Claim.SubValue(360, position, k)))
					{
						break;
					}

					FieldInArray(dict, linerow, $"AdjustmentReason{k}", Claim.SubValue(361, position, k));
					if (FieldInString(dict, linerow, $"AdjustmentAmount{k}", out strVal))
					{
						Claim.Iconv(strVal, "MR2", 362, position, k);
					}

					FieldInArray(dict, linerow, $"AdjustmentQuantity{k}", Claim.SubValue(363, position, k));
				}

				if (FieldInArray(dict, linerow, "PolicyID", Claim.SubValue(325, position, 2)))
				{
					Claim.SubValue(325, position, 1).StringValue = "0K";
				}

				for (int i = 1; i <= 3; i++)
				{
					// Supplemental amounts and quantities stop at the first column that is missing
					// or has no ':'. Amounts are converted with MR2, and quantities are copied.
					if (!FieldInString(dict, linerow, $"SuppAmt{i}", out strVal) || !strVal.Contains(":"))
					{
						break;
					}

					var strArray = strVal.Split(':');
					Claim.TextValue(331, position, i, 1).StringValue = strArray[0];
					Claim.Iconv(strArray[1], "MR2", 331, position, i, 2);
				}

				for (int i = 1; i <= 3; i++)
				{
					if (!FieldInString(dict, linerow, $"SuppQty{i}", out strVal) || !strVal.Contains(":"))
					{
						break;
					}

					var strArray = strVal.Split(':');
					Claim.TextValue(332, position, i, 1).StringValue = strArray[0];
					Claim.TextValue(332, position, i, 2).StringValue = strArray[1];
				}

				for (int i = 1; i <= 5; i++)
				{
					// Remark codes 1 to 5 go to successive subvalues of (330, position) until the
					// first missing one.
					if (!FieldInString(dict, linerow, $"RemarkCode{i}", out strVal))
					{
						break;
					}

					Claim.SubValue(330, position, i).StringValue = strVal;
				}
			}

			return true;
		}

		/// <summary>
		/// Claim Status Conversion.
		/// </summary>
		/// <param name="Claim">Claim Array</param>
		/// <param name="row">Adjudication Header Table Row</param>
		private static void GetStatus(DynamicArray Claim, DataRow row)
		{
			// Writes status details from the newest adjudication row: the date to (5, 1), the
			// responsibility level to (9, 1), the payment ID to (8, 1) and the company to (5, 2).
			// The payment amount is converted with MR2 into field 104, and when PaymentAmount is
			// unmapped or blank the conversion receives an empty string.
			Dictionary<string, string> dict = Database835.mDictAdjHeaderTable;

			// Status Date
			FieldInArray(dict, row, "AdjudicationDate", Claim.Value(5, 1));

			// ResponsibilityLevel
			FieldInArray(dict, row, "ResponsibilityLevel", Claim.Value(9, 1));

			// Paid amount
			FieldInString(dict, row, "PaymentAmount", out string strVal);
			FieldInArray(dict, row, "PaymentID", Claim.Value(8, 1));
			Claim.Iconv(strVal, "MR2", 104);

			//company ID
			FieldInArray(dict, row, "CompanyID", Claim.Value(5, 2));
		}

		/// <summary>
		/// Finds claims that have been adjudicated.
		/// </summary>
		/// <param name="IsPaid">Get paid claims if true, unpaid claims otherwise</param>
		/// <param name="Limit">Count Of Records For Display</param>
		/// <param name="ClaimIDs">Array Of The Claim ID For Finding Adjudication</param>
		/// <returns>Count of found claims</returns>
		public int GetAdjustedClaimIDs(bool IsPaid, int Limit, out List<string> ClaimIDs)
		{
			// Lists claim numbers from the adjustment header table: paid ones, where PaymentID is
			// set, or unpaid ones, where PaymentID is null. The rows are capped at Limit with
			// syntax chosen from the server type. It returns the number of IDs found, and returns
			// 0 with an empty list when the table or the ClaimNumber mapping is missing or no row
			// matches.
			ClaimIDs = new List<string>();

			var cmd = _db.provider.CreateCommand();
			cmd.Connection = _db.CurrentConnection;

			var reg = Registry835.GetRegistryWrapper();
			if (!reg.Exists("AdjustmentHeaderTable"))
			{
				return 0;
			}

			if (Database835.mDictAdjHeaderTable == null)
			{
				Database835.LoadAdjustmentCollections();
			}

			var headerDict = Database835.mDictAdjHeaderTable;
			if (headerDict == null || !headerDict.ContainsKey("ClaimNumber"))
			{
				return 0;
			}

			var headerTablename = reg.RegistryValue("AdjustmentHeaderTable");
			if (string.IsNullOrEmpty(headerTablename))
			{
				return 0;
			}

			var serverType = _db.DbSettings.ServerType;
			var commandBuilder = new StringBuilder("SELECT ");
			// Server types containing "SQL Server" or "Advantage" cap with TOP; Limit 50 for paid
			// claims gives "SELECT TOP 50  ClaimNumber FROM ... WHERE PaymentID IS NOT NULL". A
			// Limit of 0 or less adds no cap.
			if (serverType.Contains("SQL Server") || serverType.Contains("Advantage"))
			{
				commandBuilder.Append(Limit > 0 ? $"TOP {Limit} " : "");
			}
			commandBuilder.Append(" ClaimNumber FROM " + headerTablename + " WHERE PaymentID ");
			commandBuilder.Append(IsPaid ? "IS NOT" : "IS");
			commandBuilder.Append(" NULL");

			// Other ODBC sources append LIMIT instead; Advantage is excluded here because it
			// already used TOP.
			if (Limit > 0 && serverType.Contains("ODBC") && !serverType.Contains("Advantage"))
			{
				commandBuilder.Append($" LIMIT {Limit} ");
			}

			if (serverType.Contains("Oracle"))
			{
				// For Oracle the whole query is wrapped and filtered on ROWNUM <= Limit. This
				// wrapper is added for every Limit value, unlike the other two forms.
				commandBuilder = new StringBuilder($"SELECT * FROM ({commandBuilder}) WHERE ROWNUM <= {Limit}");
			}

			cmd.CommandText = commandBuilder.ToString();
			var da = _db.provider.CreateDataAdapter();
			da.SelectCommand = cmd;
			DataTable dt = new DataTable();

			da.FillSchema(dt, SchemaType.Mapped);
			da.Fill(dt);

			if (dt.Rows.Count < 1)
			{
				return 0;
			}

			foreach(DataRow row in dt.Rows)
			{
				// ClaimNumber is read by its literal column name, after the mapping check has
				// confirmed the key.
				ClaimIDs.Add(row["ClaimNumber"].ToString());
			}

			return dt.Rows.Count;
		}

		/// <summary>
		/// Get all claims data (id, payment amount, prov name, prov id) from database. Only unpaid claims will be loaded
		/// </summary>
		/// <param name="ProviderDict"></param>
		/// <returns>"" - success, another value - ERROR</returns>
		public string GetUnpaidAdjustedClaimData(out Dictionary<string, ProviderDetails> ProviderDict)
		{
			// Groups unpaid adjustment headers, where PaymentID is null, by billing provider and
			// collects each provider's claims with their payment amounts. It returns an error
			// message when settings or required mappings are missing, and null when no unpaid rows
			// exist. Otherwise it returns the text listing skipped duplicates, which is empty when
			// there are none.
			ProviderDict = new Dictionary<string, ProviderDetails>();

			DbCommand cmd = _db.provider.CreateCommand();
			cmd.Connection = _db.CurrentConnection;

			Registry835 reg = Registry835.GetRegistryWrapper();
			if (!reg.Exists("AdjustmentHeaderTable"))
			{
				return "Can't find database settings";
			}
			string headerTablename = reg.RegistryValue("AdjustmentHeaderTable");
			cmd.CommandText = $"SELECT * FROM {headerTablename} WHERE PaymentID IS NULL";

			DbDataAdapter da = _db.provider.CreateDataAdapter();
			da.SelectCommand = cmd;
			DataTable dt = new DataTable();

			da.FillSchema(dt, SchemaType.Mapped);
			da.Fill(dt);

			if (dt.Rows.Count < 1)
			{
				return null;
			}

			// The mappings are loaded only after rows were found and serve only to confirm the two
			// required fields; the row values below are read by literal column names.
			if (Database835.mDictAdjHeaderTable == null)
			{
				Database835.LoadAdjustmentCollections();
			}

			Dictionary<string, string> headerDict = Database835.mDictAdjHeaderTable;

			if (!headerDict.ContainsKey("ClaimNumber"))
			{
				return $"Table {headerTablename} doesn't contain ClaimNumber field";
			}

			if (!headerDict.ContainsKey("PaymentAmount"))
			{
				return $"Table {headerTablename} doesn't contain PaymentAmount field";
			}
			var errors = new StringBuilder();
			foreach (DataRow row in dt.Rows)
			{
				string provId = row["BillProvID"].ToString();
				// A payment that does not parse as float becomes 0.
				float.TryParse(row["PaymentAmount"].ToString(), out float payment);
				if (ProviderDict.ContainsKey(provId))
				{
					Dictionary<string, float> claims = ProviderDict[provId].Claims;
					string claimId = row["ClaimNumber"].ToString();
					// A claim number already seen for the same provider keeps its first amount.
					// The duplicate row is reported in the returned text together with its record
					// ID.
					if (claims.ContainsKey(claimId))
					{
						errors.AppendLine($"Claim {claimId} is already in list. Record will not be added. Record ID in {headerTablename} table: {row["ID"]}");
						continue;
					}
					claims.Add(claimId, payment);
				}
				else
				{
					// The provider's name is taken from its first row.
					ProviderDetails newPre = new ProviderDetails(provId, row["BillProvName"].ToString());
					newPre.Claims.Add(row["ClaimNumber"].ToString(), payment);
					ProviderDict.Add(provId, newPre);
				}
			}
			return errors.ToString();
		}
		#endregion // Adjudication Data
	}
}
