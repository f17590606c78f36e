/*
 * Builds the table model the validator checks against, reading embedded CREATE TABLE scripts,
 * allowed-value lists and a relation list. Columns, types, nullability and primary keys are pulled
 * out of each script with regular expressions, and the tables are then linked by one-to-many
 * relations. The allowed-value files are parsed first because each column looks its list up as it
 * is created; relations come last because they find tables by their parsed names.
 */
using EmbeddedResourcesHandler;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;

namespace SolneVio
{
    public class TableStructure
    {
        //1-1 Schema.Columns to CSV Columns
        public string TableName { get; set; }
        /// <summary>
        /// Columns in parse order: IDENTITY columns first, then those found by the general column
        /// pattern.
        /// </summary>
        public List<ColumnStructure> columnStructures { get; set; }
        public ColumnStructure PrimaryKey { get; set; }
        public List<TableRelation> Relations { get; set; }
        /// <summary>
        /// Private, so instances come only from GetSqlTableStructure.
        /// </summary>
        private TableStructure()
        {
        }
        public static DataSetStructure GetSqlTableStructure(List<string> SQLScripts, List<string> AllowedValuesFiles, string relationFile)
        {
            var embeddedObj = new EmbeddedResourcesServices(Assembly.GetExecutingAssembly());

            Dictionary<string, Dictionary<string, List<string>>> allowedValuesByTable = new Dictionary<string, Dictionary<string, List<string>>>();

            foreach (var avf in AllowedValuesFiles)
            {
                var avFile = embeddedObj.GetFileLines(avf).Where(f => !string.IsNullOrEmpty(f));
                var colValues = new Dictionary<string, List<string>>();
                foreach (var av in avFile)
                {
                    // Each line is a column name, a space, then comma-separated values: Status,
                    // "A","B" gives key Status with values A and B. A line with no space makes
                    // Substring throw, and a column listed twice in one file makes Add throw.
                    colValues.Add(av.Substring(0, av.IndexOf(" ")).Trim(','), av.Substring(av.IndexOf(" ")).Trim().Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(s => s.Trim('"').Trim()).ToList());
                }
                // The table key is the text after the last dot of the file name without extension,
                // so a resource X.AllowedValues.Orders.csv applies to table Orders.
                allowedValuesByTable.Add(Path.GetFileNameWithoutExtension(avf).Substring(Path.GetFileNameWithoutExtension(avf).LastIndexOf('.') + 1), colValues);
            }

            List<TableStructure> tables = new List<TableStructure>();
            foreach (var i in SQLScripts)
            {
                TableStructure t = new TableStructure() { TableName = Path.GetFileNameWithoutExtension(i), columnStructures = new List<ColumnStructure>() };
                // A script that is not found gives null here, and Regex.Match then throws.
                var scriptContent = embeddedObj.GetFileString(Path.GetFileName(i));
                // The name in CREATE TABLE [dbo].[Orders] is Orders and replaces the file-name
                // default; with no such line the name becomes an empty string.
                t.TableName = Regex.Match(scriptContent, @"CREATE TABLE (\[dbo]\.)?\[(.*?)]").Groups[2].Value;

                //IDENTITY columns
                foreach (Match identityMatch in Regex.Matches(scriptContent, @"^\s*\[(\w+)\]\s+\[?(\w+)\]?(\(\d+(,\s*\d+)?\))?\s+IDENTITY\s*\(\s*(\d+,\s*\d+)\s*\)\s+(\w+\s+\w+|\w+)\s*(?:,|\r?\n|$)", RegexOptions.Multiline))
                {
                    // For a line like [Id] [int] IDENTITY(1,1) NOT NULL, group 1 is Id and group 2
                    // is int; such columns are always non-nullable.
                    var idCol = new ColumnStructure
                    {
                        Name = identityMatch.Groups[1].Value,
                        SqlType = SQLType.GetType(identityMatch.Groups[2].Value.ToLower(), identityMatch?.Groups?[5]?.Value?.ToLower()?.Replace(" ", "")?.Split(',').ToArray()),
                        Nullable = false
                    };

                    t.columnStructures.Add(idCol);

                    // Every match of this pattern contains IDENTITY, so the last IDENTITY column
                    // in the script becomes the primary key.
                    if (identityMatch.Groups[0].Value.Contains("IDENTITY"))
                    {
                        t.PrimaryKey = idCol;
                    }
                }

                foreach (Match m in Regex.Matches(scriptContent, @"^[^-#C]{0,5}\[(.*?)] \[(.*?)]( )?(\((.*?)\))?( default)? (NULL|NOT NULL)((,)|(, )|(,\t)|$)?", RegexOptions.Multiline))
                {
                    // A line such as [Name] [nvarchar](50) NULL, gives Name, nvarchar, "50" in
                    // group 5 and NULL in group 7; a type without parentheses passes a one-element
                    // array holding an empty string. The start of the pattern forbids -, # and C
                    // before the first bracket, so lines beginning with --, # or CONSTRAINT do not
                    // match.
                    var col = new ColumnStructure
                    {
                        Name = m.Groups[1].Value,
                        SqlType = SQLType.GetType(m.Groups[2].Value.ToLower(), m?.Groups?[5]?.Value?.ToLower()?.Replace(" ", "")?.Split(',').ToArray()),
                        Nullable = m.Groups[7].Value.ToLower() == "null"
                    };
                    // Only a string type's single number is a length; datetime2(7) or float(53) is not.
                    col.FixedLength = col.SqlType is SQLStringType && int.TryParse(m.Groups[5].Value, out var parsedInt) ? parsedInt : -1;
                    // The lookup uses the CREATE TABLE name and the exact-case column name.
                    if(allowedValuesByTable.ContainsKey(t.TableName) && allowedValuesByTable[t.TableName].ContainsKey(col.Name))
                    {
                        col.AllowedValues = allowedValuesByTable[t.TableName][col.Name];
                    }
                    t.columnStructures.Add(col);
                }

                //This might not find all
                if (t.PrimaryKey == null)
                {
                    // From CONSTRAINT [PK_Orders] PRIMARY KEY CLUSTERED ([OrderId] ASC), group 3
                    // is OrderId; only the first such constraint and its first listed column are
                    // used, and a name with no parsed column leaves PrimaryKey null.
                    var pkCol = Regex.Match(scriptContent, @"CONSTRAINT \[(.*?)] PRIMARY KEY (.*?) \(\[(.*?)](.*?)\)").Groups[3].Value;
                    if (!string.IsNullOrEmpty(pkCol))
                    {
                        t.PrimaryKey = t.columnStructures.FirstOrDefault(c => c.Name == pkCol);
                    }
                }

                tables.Add(t);
            }
            List<TableRelation> allRelations = new List<TableRelation>();
            // Each line reads child.column, parent.column: OrderLines.OrderId, Orders.Id makes
            // Orders the primary table with key Id and OrderLines the secondary table with foreign
            // key OrderId. A line without a comma, or one naming a table not parsed above, throws.
            foreach (var i in embeddedObj.GetFileLines(relationFile).Where(l => !string.IsNullOrEmpty(l)))
            {
                var fk = i.Substring(0, i.IndexOf(',')).Trim();
                var pk = i.Split(',')[1].Trim();
                TableRelation relation = new TableRelation(tables.First(t => t.TableName == pk.Split('.')[0]), tables.First(t => t.TableName == fk.Split('.')[0]), TableRelation.RelationType.OneToMany, pk.Split('.')[1], fk.Split('.')[1]);
                allRelations.Add(relation);
            }

            foreach (var table in tables)
            {
                // Each table keeps the relations in which it is either parent or child; a relation
                // from a table to itself appears once.
                table.Relations = allRelations.Where(r => r.SecondaryTable == table || r.PrimaryTable == table)?.ToList();
            }
            return new DataSetStructure { Tables = tables, AllRelations = allRelations };
        }

        public override string ToString()
        {
            return $"{TableName} : {columnStructures.Count} Columns";
        }
    }
}
