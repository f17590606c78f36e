/*
 * Validates a DataSet against a DataSetStructure in three stages on one dedicated thread. The
 * stages are name checks on tables and columns, an in-place rewrite of hour columns, and per-cell
 * checks run by one worker thread per DataTable. Every stage adds to one ConcurrentBag of errors
 * that is handed to OnFinish. The caller blocks until the run ends, and worker exceptions are
 * gathered into an AggregateException that is rethrown on the caller's thread.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.Concurrent;
using System.Runtime.ExceptionServices;
using System.Threading;

namespace SolneVio
{
    public static class ValidationHelper
    {
        /// <summary>
        /// Blocks the caller until validation ends, then passes every error to OnFinish; an
        /// exception inside the run is thrown to the caller instead, and OnFinish is not called.
        /// </summary>
        public static void ValidateOnBackgroundThread(
            System.Data.DataSet ds,
            DataSetStructure structure,
            Action<string, int> ReportProgress,
            Action<List<ValidationError>> OnFinish)
        {
            // Each run gathers its errors in its own bag.
            var errors = new ConcurrentBag<ValidationError>();
            // Written by the validation thread and read only after Join, which orders the write
            // before the read; ExceptionDispatchInfo keeps the original stack trace when rethrown.
            ExceptionDispatchInfo failure = null;
            // The lambda is async but holds no await, so its whole body runs before the thread's
            // start routine returns and Join waits for all of it; an added await would let the
            // thread end before the work does.
            Thread validationThread = new Thread(async () =>
            {
                try
                {
                    // Progress callbacks run on this thread and, later, on the worker threads,
                    // never on the caller's thread.
                    ReportProgress("Validating Tables Relations", 0);
                    var relationErrors = ValidateTableRelations(ds, structure);
                    foreach (var error in relationErrors) errors.Add(error);

                    ReportProgress("Adjusting Data", 0);
                    // Runs single-threaded and finishes before any worker starts, so the cell
                    // checks read the rewritten values and no cell is written while another thread
                    // reads it.
                    NormalizeHourValues(ds);

                    ReportProgress("Validating Data", 0);
                    ThreadedValidateValues(ds, structure,
                        (message, progress) => ReportProgress(message, progress),
                        errors);
                }
                catch(Exception e) { failure = ExceptionDispatchInfo.Capture(e); }
            })
            {
                IsBackground = true
            };

            validationThread.Start();
            // The caller waits here, so the extra thread does not make the call asynchronous.
            validationThread.Join();
            failure?.Throw();
            // ConcurrentBag keeps no order, so the errors are not sorted by table or row.
            OnFinish(errors.ToList());
        }
        /// <summary>
        /// For every column whose name contains Hour (case-sensitive), this cuts a date-time text
        /// down to its time part and rewrites any text that TimeSpan can parse as two-digit hours
        /// and minutes. A DBNull cell reads as an empty string, which does not parse, and is left
        /// unchanged.
        /// </summary>
        private static void NormalizeHourValues(System.Data.DataSet ds)
        {
            foreach (System.Data.DataTable table in ds.Tables)
            {
                for (int i = 0; i < table.Rows.Count; i++)
                {
                    var row = table.Rows[i];
                    for (int colIdx = 0; colIdx < table.Columns.Count; colIdx++)
                    {
                        var colName = table.Columns[colIdx].ColumnName;
                        var cellValue = row[colIdx]?.ToString() ?? string.Empty;

                        // A date without a time part has nothing to take and is left as it is.
                        if (colName.Contains("Hour") && cellValue.Contains("/") && cellValue.Contains(" "))
                        {
                            // The second space-separated token is wrapped in single quotes; the
                            // Trim below removes them for parsing, and if parsing fails the quoted
                            // text stays in the cell. A slash-separated date, a space and 14:30:00
                            // becomes '14:30:00', parses as 14 hours 30 minutes, and is stored as
                            // 14:30.
                            row[colIdx] = cellValue = "'" + cellValue.Split(' ')?[1] + "'";
                        }
                        if (colName.Contains("Hour") && TimeSpan.TryParse(cellValue.Trim('\''), out var result))
                        {
                            // D2 pads to two digits, so 9:05 is stored as 09:05; days and seconds
                            // of the parsed value are dropped.
                            row[colIdx] = string.Format("{0:D2}:{1:D2}", result.Hours, result.Minutes);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Checks names only, not data. Each relation's two tables must be in the DataSet, and
        /// where a table exists its key column must be too; then every DataSet column of a
        /// structured table must match a parsed column name. A missing table gives one error and
        /// skips its key-column check.
        /// </summary>
        private static List<ValidationError> ValidateTableRelations(
            System.Data.DataSet ds,
            DataSetStructure structure)
        {
            var errorsList = new List<ValidationError>();

            foreach (var i in structure.AllRelations)
            {
                if (!ds.Tables.Contains(i.PrimaryTable.TableName))
                    errorsList.Add(new ValidationError { ErrorType = ErrorType.TableRelations, ErrorMessage = $"Primary table {i.PrimaryTable.TableName} not found" });

                if (!ds.Tables.Contains(i.SecondaryTable.TableName))
                    errorsList.Add(new ValidationError { ErrorType = ErrorType.TableRelations, ErrorMessage = $"Secondary table {i.SecondaryTable.TableName} not found" });

                if (ds.Tables.Contains(i.PrimaryTable.TableName) && !ds.Tables[i.PrimaryTable.TableName].Columns.Contains((i.PK.Name)))
                    errorsList.Add(new ValidationError { ErrorType = ErrorType.TableRelations, Column = i.PK, ErrorMessage = $"Primary key {i.PK.Name} not found in {i.PrimaryTable.TableName}" });

                if (ds.Tables.Contains(i.SecondaryTable.TableName) && !ds.Tables[i.SecondaryTable.TableName].Columns.Contains((i.FK.Name)))
                    errorsList.Add(new ValidationError { ErrorType = ErrorType.TableRelations, Column = i.FK, ErrorMessage = $"Foreign key {i.FK.Name} not found in {i.SecondaryTable.TableName}" });
            }
            foreach (var table in structure.Tables.Where(ts=>ds.Tables.Contains(ts.TableName)))
            {
                foreach (var col in ds.Tables[table.TableName].Columns.Cast<System.Data.DataColumn>().Select(s=>s.ColumnName))
                {
                    // The comparison is exact and case-sensitive, so a DataSet column orderid does
                    // not match a parsed OrderId, although the cell stage still finds it through
                    // its lowercase lookup.
                    if (!table.columnStructures.Any(cs => cs.Name == col))
                        errorsList.Add(new ValidationError
                        {
                            table = table,
                            ErrorType = ErrorType.TableRelations,
                            ErrorMessage = $"Column \"{col}\" in table {table.TableName} not found in structure. Case sensitive!"
                        });
                }
            }

            return errorsList;
        }

        /// <summary>
        /// Starts one worker per DataTable, waits for all of them, and throws an AggregateException
        /// if any worker caught an exception. Each cell of a structured column goes through
        /// independent checks: foreign key present in the parent, non-nullable not empty, length
        /// within FixedLength, accepted by its SQL type, and every colon-separated part allowed.
        /// One cell can therefore yield several errors.
        /// </summary>
        private static void ThreadedValidateValues(
            System.Data.DataSet ds,
            DataSetStructure structure,
            Action<string, int> ReportProgress,
            ConcurrentBag<ValidationError> errors)
        {
            // Counts every cell of every DataTable, structured or not: tables of 10×5 and 20×3
            // give 50 + 60 = 110.
            int totalCells = ds.Tables.Cast<System.Data.DataTable>()
                                     .Sum(dt => dt.Rows.Count * dt.Columns.Count);
            // Shared by all workers and changed only through Interlocked.Increment, so no
            // increment is lost.
            int processed = 0;
            var threads = new List<Thread>();

            // Track exceptions from worker threads
            var exceptionQueue = new ConcurrentQueue<Exception>();

            // Build parentKeys dictionary of PK values per parent table
            var parentKeys = new Dictionary<string, HashSet<string>>();
            // Gathers each parent table's key values once per "Table.Column", shared read-only by
            // all worker threads. A relation whose parent table or key column is absent from the
            // DataSet (reported by ValidateTableRelations) gets no entry, so its foreign keys are
            // reported as orphans.
            foreach (var relation in structure.AllRelations)
            {
                // Key text such as Orders.Id; several relations to the same parent key share one
                // set.
                var parentKey = $"{relation.PrimaryTable.TableName}.{relation.PK.Name}";
                if (!parentKeys.ContainsKey(parentKey) && ds.Tables.Contains(relation.PrimaryTable.TableName)
                    && ds.Tables[relation.PrimaryTable.TableName].Columns.Contains(relation.PK.Name))
                {
                    var parentTable = ds.Tables[relation.PrimaryTable.TableName];
                    // Keys are held as text from ToString, so a match is exact: a parent key 7
                    // does not match a child cell 07.
                    parentKeys[parentKey] = new HashSet<string>(
                        parentTable.Rows
                            .Cast<System.Data.DataRow>()
                            .Select(r => r[relation.PK.Name]?.ToString() ?? string.Empty)
                    );
                }
            }

            foreach (System.Data.DataTable dt in ds.Tables)
            {
                // Each foreach iteration has its own dt, so every thread captures its own table.
                var thread = new Thread(() =>
                {
                    try
                    {
                        // Tables are matched by exact name; a DataTable with no structure entry is
                        // skipped without an error.
                        var table = structure.Tables.FirstOrDefault(t => t.TableName == dt.TableName);
                        if (table == null) return;

                        // Keyed by lowercase name so the column lookup below ignores case; two
                        // parsed columns differing only in case, such as Id and ID, make
                        // ToDictionary throw and end this table's checks. The FK map below keeps
                        // only relations where this table is the child, keyed by the exact FK
                        // column name; a null Relations gives an empty map.
                        var colDict = table.columnStructures.ToDictionary(cs => cs.Name.ToLower(), cs => cs);
                        // Dictionary of FK → "Parent.Parent_PK"
                        var fkRelations = table.Relations?
                            .Where(r => r.SecondaryTable.TableName == dt.TableName)
                            .ToDictionary(
                                r => r.FK.Name,
                                r => $"{r.PrimaryTable.TableName}.{r.PK.Name}"
                            ) ?? new Dictionary<string, string>();

                        for (int rowIdx = 0; rowIdx < dt.Rows.Count; rowIdx++)
                        {
                            var row = dt.Rows[rowIdx];
                            for (int colIdx = 0; colIdx < dt.Columns.Count; colIdx++)
                            {
                                try
                                {
                                    var colName = dt.Columns[colIdx].ColumnName;
                                    // A DBNull cell's ToString gives an empty string, so null and
                                    // empty cells are treated alike.
                                    var cellValue = row[colIdx]?.ToString() ?? string.Empty;
                                    var lowerName = colName.ToLower();

                                    // Progress reporting
                                    int doneOfTotal = Interlocked.Increment(ref processed);
                                    // Every 100th cell is reported by whichever worker reaches it,
                                    // so the callback may run on several threads at once; at 300
                                    // of 1200 cells the percent is 25. The count rises before the
                                    // structure lookup, so cells of unmatched columns are counted
                                    // too.
                                    if (doneOfTotal % 100 == 0)
                                    {
                                        int percent = (int)((double)doneOfTotal / totalCells * 100);
                                        ReportProgress($"Validating data {doneOfTotal}/{totalCells}", percent);
                                    }

                                    // A column absent from the structure, already reported by the
                                    // relation stage, gets no cell checks.
                                    if (!colDict.TryGetValue(lowerName, out var colStruct))
                                        continue;

                                    // FK → PK exists check
                                    if (fkRelations.TryGetValue(colStruct.Name, out var parentTable))
                                    {
                                        if (!parentKeys.ContainsKey(parentTable) ||
                                            !parentKeys[parentTable].Contains(cellValue))
                                        {
                                            errors.Add(new ValidationError
                                            {
                                                ErrorType = ErrorType.TableRelations,
                                                CellValue = cellValue,
                                                RowNumber = rowIdx + 1,
                                                Column = colStruct,
                                                table = table,
                                                ErrorMessage = $"Orphan FK {table.TableName}.{colStruct.Name} \"{cellValue}\" not found in PK {parentTable}"
                                            });
                                        }
                                    }
                                    if(!colStruct.Nullable && string.IsNullOrEmpty(cellValue))
                                    {
                                        errors.Add(new ValidationError
                                        {
                                            ErrorType = ErrorType.IncorrectOrMissingValue,
                                            Column = colStruct,
                                            CellValue = cellValue,
                                            RowNumber = rowIdx + 1,
                                            table = table,
                                            ErrorMessage = $"Non-nullable column {colStruct.Name} has empty value"
                                        });

                                    }
                                    // FixedLength is -1 when no length was parsed, which turns
                                    // this check off; length is counted in .NET chars, so a
                                    // 51-character value fails a FixedLength of 50.
                                    if(colStruct.FixedLength > 0 && cellValue.Length>colStruct.FixedLength)
                                    {
                                        errors.Add(new ValidationError
                                        {
                                            ErrorType = ErrorType.IncorrectOrMissingValue,
                                            Column = colStruct,
                                            CellValue = cellValue,
                                            RowNumber = rowIdx + 1,
                                            table = table,
                                            ErrorMessage = $"Value \"{cellValue}\" in {colStruct.Name} exceeds max length {colStruct.FixedLength}"
                                        });
                                    }
                                    // A false Item1 with a non-null Item2 is a failure, and Item2
                                    // supplies its ErrorType; the type check also runs on empty
                                    // cells.
                                    var sqlValidate = colStruct.SqlType.Validate(cellValue, colStruct);
                                    if(!sqlValidate.Item1 && sqlValidate.Item2!=null)
                                    {
                                        errors.Add(new ValidationError
                                        {
                                            ErrorType = sqlValidate.Item2.Value,
                                            Column = colStruct,
                                            CellValue = cellValue,
                                            RowNumber = rowIdx + 1,
                                            table = table,
                                            ErrorMessage = $"{colStruct.Name} format/bound check failed: {colStruct.SqlType.PrintBoundaries()}"
                                        });
                                    }
                                    // A colon splits the cell into parts, and each part must
                                    // appear exactly, case included, in the list: with A and B
                                    // allowed, A:B passes and A:C fails.
                                    if (!string.IsNullOrEmpty(cellValue)
                                        && colStruct.AllowedValues != null
                                        && !cellValue.Split(':').All(v => colStruct.AllowedValues.Contains(v)))
                                    {
                                        errors.Add(new ValidationError
                                        {
                                            ErrorType = ErrorType.ValueNotAllowed,
                                            Column = colStruct,
                                            CellValue = cellValue,
                                            RowNumber = rowIdx + 1,
                                            table = table,
                                            ErrorMessage = $"Value \"{cellValue}\" not allowed for {colStruct.Name}, must be one of: {string.Join(", ", colStruct.AllowedValues)}"
                                        });
                                    }
                                }
                                catch (Exception ex)
                                {
                                    // Catching per cell lets the rest of the table be checked
                                    // after one cell throws; the exception still reaches the
                                    // caller through the queue.
                                    exceptionQueue.Enqueue(ex);
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Catches failures outside the cell loop, such as the dictionary builds,
                        // which end the checks for this table only.
                        exceptionQueue.Enqueue(ex);
                    }
                });

                // Background threads do not keep the process alive on exit; the Join loop below
                // still waits for each one.
                thread.IsBackground = true;
                thread.Start();
                threads.Add(thread);
            }

            // Wait for all validation threads to finish
            foreach (var t in threads) t.Join();

            // If any exceptions were queued, rethrow them
            if (!exceptionQueue.IsEmpty)
            {
                // Worker exceptions surface here and reach the caller of the validation.
                throw new AggregateException(exceptionQueue);
            }
        }
    }
}
