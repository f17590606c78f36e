/*
 * Builds column-name maps from registry field lists and opens this program's database connections.
 * LoadCollections, LoadAdjustmentCollections and LoadPayeeCollection each pass a registry entry
 * name to LoadDictionary. LoadDictionary walks that entry's rows and adds entries through
 * AddToDict. GetFields turns one of the finished maps into a comma-separated column list. The maps
 * are static, so every caller shares them, and each stays null until its load method runs.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;

using DynamicArrayNamespace;
using HIPAAUtilities;
using HIPAAUtilities.Database;
using System.Windows.Forms;

namespace HIPAAClaimPaymentMaster.Classes
{
    public class Database835 : DatabaseUtil
    {
        /// <summary>
        /// Shared static maps, null until LoadCollections creates and fills them.
        /// </summary>
        public static Dictionary<string, string> mDictPaymentTable;
        public static Dictionary<string, string> mDictClaimTable;
        public static Dictionary<string, string> mDictClaimAdjTable;
        public static Dictionary<string, string> mDictClaimLinesTable;
        public static Dictionary<string, string> mDictClaimLineAdjTable;
        public static Dictionary<string, string> mDictPLBTable;

        /// <summary>
        /// These three are filled only by LoadAdjustmentCollections.
        /// </summary>
        public static Dictionary<string, string> mDictAdjHeaderTable;
        public static Dictionary<string, string> mDictAdjDetailTable;
        public static Dictionary<string, string> mDictAdjPaymentTable;

        /// <summary>
        /// Filled only by LoadPayeeCollection.
        /// </summary>
        public static Dictionary<string, string> mDictPayeeTable;

        public Database835() : base(true, false, false)
        {
        }

        public override bool OpenDataConnection(bool closeConnection = false)
        {
            // Delegates to the inherited Oracle connection routine with the shared log and the
            // caller's flag.
            return OpenDataConnectionWithOracle(Log835.GetLog(), closeConnection);
        }

        /// <summary>
        /// Gets all the fields in the dictionary as recognized by RCM, and adds an ID fields at the begining
        /// for store procedures that will need it
        /// </summary>
        /// <param name="mDict"></param>
        /// <returns></returns>
        public string GetFields(Dictionary<string, string> mDict)
        {
            // The leading ID column is added only when not on Oracle. Example: values COLA and
            // COLB give "ID, COLA, COLB", or "COLA, COLB" on Oracle.
            string fields = "ID, ";
            if (IsOracle)
                fields = "";
            foreach (KeyValuePair<string, string> assoc in mDict)
            {
                fields += assoc.Value + ", ";
            }
            // Strips the trailing ", " left by the loop; an empty map yields "ID", or an empty
            // string on Oracle.
            fields = fields.Trim(',', ' ');
            return fields;
            }

        public void OpenImageIndexConnection()
        {
            Registry835 reg = Registry835.GetRegistryWrapper();
            string dbname = "";
            // Each missing registry setting falls back to an empty string, so only the type and
            // DSN checks below stop the connection; an empty name, username or password is passed
            // on as is.
            if (reg["ImageIndexDatabase"] != null)
                dbname = (string)reg["ImageIndexDatabase"];

            string dbtype = "";
            if (reg["ImageIndexType"] != null)
                dbtype = (string)reg["ImageIndexType"];

            string dsn = "";
            if (reg["ImageIndexDSN"] != null)
                dsn = (string)reg["ImageIndexDSN"];

            string username = "";
            if (reg["ImageIndexUsername"] != null)
                username = (string)reg["ImageIndexUsername"];

            string password = "";
            if (reg["ImageIndexPassword"] != null)
                password = (string)reg["ImageIndexPassword"];

            bool directConnection = reg.BooleanValue("ImageIndexDirectConnection");

            string port = reg.RegistryValue("ImageIndexPort");

            if (dbtype == "")
                throw new Exception("Database type is not defined!");
            if (dsn == "")
                throw new Exception("DSN is not defined!");
            OpenSQLConnection(dbname, dbtype, dsn, username, password, false, directConnection, port);
        }

        private static void LoadDictionary(string nameOfTable, Dictionary<string, string> dictionary)
        {
            // A missing or empty row list leaves the dictionary unchanged.
            DynamicArray fields835 = Registry835.GetRegistryWrapper().GetFieldInArray(nameOfTable);
            int dcount = fields835 == null ? 0 : fields835.Count();
            
            if (fields835 == null || dcount == 0)
                return;

            for (int i = 1; i <= dcount; i++)
            {
                // Rows are 1-based, with the name in column 1 and an optional value in column 2.
                // The split happens only at the first backslash and drops empty parts: "CLAIM\AMT"
                // gives two parts, "A\B\C" gives "A" and "B\C", "\AMT" gives one, and an empty
                // name gives none, so that row is skipped.
                string[] dbColumn = fields835.Value(i, 1).StringValue.Split(new char[] { '\\' }, 2, StringSplitOptions.RemoveEmptyEntries);
                // For a two-part name the key is the part after the backslash. The value is column
                // 2 when filled, otherwise the key, and either one goes through Unidata.Field with
                // a space delimiter and position 1.
                if (dbColumn.Length > 1)
                {
                    if (fields835.Value(i, 2).StringValue != "")
                        AddToDict(nameOfTable, dictionary, dbColumn[1], Unidata.Field(fields835.Value(i, 2).StringValue, " ", 1));
                    else
						AddToDict(nameOfTable, dictionary, dbColumn[1], Unidata.Field(dbColumn[1], " ", 1));
				}
                else if (dbColumn.Length == 1)
                {
                    // A one-part name is added only on the last row or when the next row's name
                    // does not contain it plus a backslash. With rows "CLAIM" then "CLAIM\AMT",
                    // only "AMT" becomes a key. The i >= dcount test keeps the next-row read in
                    // range.
                    if (i >= dcount || !fields835.Value(i + 1, 1).StringValue.Contains(dbColumn[0] + "\\"))
                    {
                        if (fields835.Value(i, 2).StringValue != "")
							AddToDict(nameOfTable, dictionary, dbColumn[0], Unidata.Field(fields835.Value(i, 2).StringValue, " ", 1));
                        else
							AddToDict(nameOfTable, dictionary, dbColumn[0], Unidata.Field(dbColumn[0], " ", 1));
					}
				}
			}
        }

        private static void AddToDict(string nameOfTable, Dictionary<string, string> dictionary, string key, string value)
        {
            try
            {
                // On a duplicate key the first value stays and the later one is logged and
                // dropped. Other failures are logged too, so loading goes on with the remaining
                // rows.
                dictionary.Add(key, value);
            }
            catch (ArgumentException)
            {
                Log835.GetLog().ErrorMessage("The same key '" + key + "' already exists in the " + nameOfTable + " dictionary.");
            }
            catch (Exception ex)
            {
                Log835.GetLog().ErrorMessage(ex);
            }
        }

        public static void LoadCollections()
        {
            // Each map is replaced by a new one before loading, so a repeat call rebuilds rather
            // than adds; the two methods below do the same.
            mDictPaymentTable = new Dictionary<string, string>();
            LoadDictionary("PaymentFields", mDictPaymentTable);

            mDictClaimTable = new Dictionary<string, string>();
            LoadDictionary("ClaimFields", mDictClaimTable);

            mDictClaimAdjTable = new Dictionary<string, string>();
            LoadDictionary("ClaimAdjFields", mDictClaimAdjTable);

            mDictClaimLinesTable = new Dictionary<string, string>();
            LoadDictionary("LineFields", mDictClaimLinesTable);

            mDictClaimLineAdjTable = new Dictionary<string, string>();
            LoadDictionary("LineAdjFields", mDictClaimLineAdjTable);

            mDictPLBTable = new Dictionary<string, string>();
            LoadDictionary("PBLFields", mDictPLBTable);
        }

        public static void LoadAdjustmentCollections()
        {
            mDictAdjHeaderTable = new Dictionary<string, string>();
            LoadDictionary("AdjustmentHeaderFields", mDictAdjHeaderTable);

            mDictAdjDetailTable = new Dictionary<string, string>();
            LoadDictionary("AdjustmentDetailFields", mDictAdjDetailTable);

            mDictAdjPaymentTable = new Dictionary<string, string>();
            LoadDictionary("AdjustmentPaymentFields", mDictAdjPaymentTable);
        }

        public static void LoadPayeeCollection()
        {
            mDictPayeeTable = new Dictionary<string, string>();
            LoadDictionary("PayeeFields", mDictPayeeTable);
        }
    }
}
