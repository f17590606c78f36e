/*
 * Starts the claim-payment program either as a windowed application, when there are no arguments,
 * or as a batch tool driven by the command line. Main does the shared setup first: registry
 * migration in windowed mode only, registry initialization, default app settings, a named mutex,
 * the license object and its checker, and the database flags. Windowed mode refuses a second
 * instance, checks the license and updates, and runs the main form. Command-line mode passes the
 * arguments to WorkWithCommandLine, which picks a branch from the first one or two arguments and
 * keeps its Commands835 in the static cmd field, where the license checker's stop callback reads
 * it.
 */
using System.Threading;
using HIPAABase.License;
using System;
using System.Security.Principal;
using System.Windows.Forms;
using EDI_Exchange.Classes;
using HIPAAClaimPaymentMaster.Classes;
using HIPAAUtilities;
using static HIPAABase.Messages.HIPAAMessageBox;

namespace HIPAAClaimPaymentMaster
{
    static class Program
    {
        /// <summary>
        /// Assigned in Main before either mode runs and read by WorkWithCommandLine for revocation
        /// and licensing checks, so it is null until that assignment.
        /// </summary>
        public static ProgramLicense License;
        /// <summary>
        /// The lambda given to the license checker reads this field when it is called, not when it
        /// is built. StopProcess therefore gets whichever command object the command line assigned
        /// last. The soap branch uses a local object that never reaches this field.
        /// </summary>
        private static Commands835 cmd;

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static int Main(string[] args)
        {
            try
            {
                // Registry and key-derivation migrations run only in interactive mode.
                if(args.Length == 0)
                {
                    RegistryMigrationWrapper.CheckIfRegistryUsingTopLevel();
                    HandlingPBKDF2.MigrateIfNecessary();
                }

                // Records the mode for the rest of Main. Negated, it tells the license checker
                // that the run is from the command line.
                LogUtil.FormIsVisible = args.Length == 0;

                try
                {
                    // Touching the wrapper runs its static initializer. If that fails, the
                    // TypeInitializationException is reported through its inner message and Main
                    // returns -1 before any other setup.
                    Registry835.GetRegistryWrapper();
                }
                catch (TypeInitializationException e)
                {
                    ShowError(e.InnerException.Message, e.GetType().ToString());
                    return -1;
                }

                ProgramUtil.SetDefaultAppSettings(Log835.GetLog());

                // The mutex is created in both modes, so a windowed run and a command-line run
                // exclude each other. ok is false when another process already holds the name. The
                // windowed branch checks it below and WorkWithCommandLine checks it at its start.
                Mutex m = new Mutex(true, "HIPAAClaimPaymentMaster", out bool ok);

                License = ProgramLicenseCreator.License835(Log835.GetLog(), RegistryUtil.GetRegistryWrapper());

                ProgramLicenseChecker checker = new ProgramLicenseChecker(License, !LogUtil.FormIsVisible, Log835.GetLog(),  () => EdiExchange.StopProcess(cmd));

                // Both flags are set before the form or any command reads DatabaseSettings.
                DatabaseSettings.OracleIsSupported = true;
                DatabaseSettings.Db2IsSupported = true;

                if (args.Length == 0)
                {
                    if (!ok)
                    {
                        MessageBox.Show("Another instance of HIPAA Claim Payment Master is already running.");
                        return -1;
                    }
                    Frm835Main frm = new Frm835Main();
                    checker.MainForm = frm;
                    // A true result means startup must stop, so the form is never shown.
                    if (checker.ShowLicenseOnStartIfNeeded())
                    {
                        return -1;
                    }

                    if(EdiExchange.CheckMissingUpdates())
                    {
                        return -1;
                    }

                    HDPIWrapper.SetHDPI();

                    Application.Run(frm);
                }
                else
                {
                    Log835 log = Log835.GetLog();
                    log.WithoutMessage = true;
                    // When this returns true the license is wrong for command-line use and no
                    // command runs.
                    if (!License.CheckIncorrectLicenseInCmd(log))
                    {
                        WorkWithCommandLine(args, ok, log);
                        // Validation results are checked only after the command has finished.
                        checker.CheckLicenseValidationResultsForCommandLine();
                    }
                }

                // Keeps the mutex reachable until this point. Otherwise the object could be
                // collected, and the mutex released, while the form or the command is still
                // running.
                GC.KeepAlive(m);
            }
            catch (Exception e)
            {
                // Only the stack trace is shown. The exit code then depends on
                // LogUtil.ErrorsHappened.
                ShowError(e.StackTrace, e.GetType().ToString());
            }

            // Any error logged during the run makes the exit code -1, even if no exception reached
            // Main.
            if (LogUtil.ErrorsHappened)
            {
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// Every failure path writes to the log rather than throwing, so Main's exit code comes
        /// from LogUtil.ErrorsHappened.
        /// </summary>
        private static void WorkWithCommandLine(string[] argsMain, bool ok, Log835 log)
        {
            if (!ok)
            {
                log.ErrorMessage("Another instance of the program is running. Aborting at " + DateTime.Now.ToString());
                log.CloseLogFile();
                return;
            }

            string[] args = CmdUtil.TransformArguments(argsMain);

            // The transformed array can be shorter than the raw one, so its length is checked
            // again.
            if (args.Length < 1)
            {
                log.ErrorMessage("Error while read command line arguments. Aborting at " + DateTime.Now.ToString());
                log.CloseLogFile();
                return;
            }

            string command = args[0].Trim().ToLower();

            // Only "auto" and setcompany may come alone. For example, a lone path such as "C:\in"
            // stops here, because the default file branch needs at least a second flag.
            if (args.Length < 2 && command != "auto" && !command.Contains("setcompany"))
            {
                log.ErrorMessage("Not enough parameters in command. Aborting at " + DateTime.Now.ToString());
                log.CloseLogFile();
                return;
            }

            if (args[0].ToLower().Contains("setcompany"))
            {
                // The company ID is expected inside the first argument itself. "setcompany 12"
                // splits into two parts and sets the ID to "12".
                args = args[0].Split(' ');
                if (args.Length < 2)
                {
                    log.ErrorMessage("Not enough parameters in command. Aborting at " + DateTime.Now.ToString());
                    return;
                }
                log.LogEvent("Set default company with ID " + args[1]);
                CompanySetup.SetID(Registry835.GetRegistryWrapper(), Log835.GetLog(), args[1]);
                log.LogEvent("");
                return;
            }

            try
            {
                // With one argument the inbox is processed using the common database settings.
                // With a second argument only that file is processed. Revocation is checked after
                // the settings load and before the command object exists.
                if (command == "auto")
                {
                    DatabaseSettings db = DatabaseSettings.GetCommonDatabaseSettings("");
                    if (License.MainKeyIsRevoked) { return; }

                    cmd = new Commands835();

                    if (args.Length == 1)
                    {
                        EdiExchange.AutoprocessInbox(db, cmd);
                    }
                    else
                    {
                        EdiExchange.AutoprocessFile(cmd, args[1], "", false);
                    }
                }
                else
                {
                    // This branch needs an empty command or "edi", with a second argument starting
                    // with q. For example, "edi qes out.txt 5 123" gives mode "qes": its second
                    // letter e selects file creation, the s sets the last flag, the company is "5"
                    // and the patient number is "123".
                    if ((command == "" || command.ToLower() == "edi") && args[1].Substring(0, 1).ToLower() == "q")//QRY
                    {
                        log.LogEvent("Processing started at " + DateTime.Now.ToString() + Environment.NewLine +
                      "; User: " + WindowsIdentity.GetCurrent().Name + Environment.NewLine);
                        if (args.Length < 4)
                        {
                            log.ErrorMessage("Not enough parameters in command line for work with Query. Aborting at " + DateTime.Now.ToString());
                            return;
                        }

                        // Substring(1,1) below needs at least two characters.
                        if (args[1].Trim().Length < 2)
                        {
                            log.ErrorMessage("Unrecognized second parameter in command line. Aborting at " + DateTime.Now.ToString());
                            return;
                        }
                        
                        if (args[1].Trim().Substring(1, 1).ToLower() == "e")
                        {
                            if (!License.CreateFilesIsLicensed)
                            {
                                log.ErrorMessage("License for Create files is not valid!");
                                log.CloseLogFile();
                                return;
                            }

                            string fileName = args[2].Trim();
                            string companyID = args[3];
                            // The patient number is optional and defaults to empty.
                            string patientNumber = args.Length > 4? args[4] : "";

                            if (License.MainKeyIsRevoked) { return; }

                            new Create835Service().CreateEdiFromCommandLine(companyID, fileName, patientNumber, args[1].ToLower().Contains("s"));
                        }
                        else
                        {
                            log.ErrorMessage("Unrecognized second parameter in command line. Aborting at " + DateTime.Now.ToString());
                        }
                    }
                    else if (command == "soap")
                    {
                        Commands835 cmd2 = new Commands835();
                        if (args.Length < 3)
                        {
                            log.ErrorMessage("Not enough parameters in command. Aborting at " + DateTime.Now.ToString());
                            return;
                        }

                        // With exactly three arguments the file is treated as a remittance advice
                        // and a response is created. A fourth argument of "270" does the same,
                        // "999" only scans the file as an acknowledgment, and any other value does
                        // nothing.
                        if (args.Length < 4)
                        {
                            log.LogEvent("File identified as Electronic Remittance Advice");

                            cmd2.Path = args[1];

                            cmd2.NeedToCreateResponse = true;

                            EdiExchange.AutoprocessFile(cmd2, args[1], "", false);
                        }
                        else
                        {
                            if (args[3] == "270")
                            {
                                log.LogEvent("File identified as Electronic Remittance Advice");

                                cmd2.Path = args[1];

                                cmd2.NeedToCreateResponse = true;

                                EdiExchange.AutoprocessFile(cmd2, args[1], "", false);
                            }
                            else if (args[3] == "999")
                            {
                                log.LogEvent("File identified as Functional Acknowledgment.");
                                // This returns early, so "Processing ended" is not logged for
                                // acknowledgments.
                                FileProcessor.ScanFile(args[1], out _, "", false);
                                return;
                            }
                        }
                    }
                    #region import to Db
                    else if (args.Length > 1 && args[1].Trim().ToUpper() == "I")
                    {
                        Import835 importing = new Import835();
                        string path = Convert.ToString(args[0]).Trim();
                        bool needToCreateImage = false;
                        // Unlike the default branch's Y flags, these optional flags go through
                        // Convert.ToBoolean and must read "true" or "false". Any other text throws
                        // FormatException, which the catch below logs.
                        if (args.Length > 2)
                        {
                            needToCreateImage = Convert.ToBoolean(args[2]);
                        }

                        bool needToPrint = false;
                        if (args.Length > 3)
                        {
                            needToPrint = Convert.ToBoolean(args[3]);
                        }
                        importing.ImportData(path, needToCreateImage, needToPrint, false, true, out _);
                    }
                    #endregion
                    #region Export to Excel
                    else if (args.Length > 1 && args[1].Trim().ToUpper() == "E")
                    {
                        bool useQueryForExport = false;
                        cmd = new Commands835();
                        cmd.Path = Convert.ToString(args[0]);
                        cmd.NeedToExportToExcel = true;
                        if (args.Length > 2)
                        {
                            // Only "Q" in the third argument sends args[0] to ExecuteQuery.
                            // Anything else runs the usual Initialize and Execute.
                            useQueryForExport = Convert.ToString(args[2]).Trim().ToUpper() == "Q";
                        }
                        if (useQueryForExport)
                        {
                            cmd.ExecuteQuery(Convert.ToString(args[0]), true);
                        }
                        else
                        {
                            cmd.Initialize();
                            cmd.Execute();
                        }
                    }
                    #endregion
                    #region Cycle through all files
                    else
                    {
                        if (License.MainKeyIsRevoked) { return; }

                        log.LogEvent(Environment.NewLine + "Processing of '" + args[0] + "' started at " + DateTime.Now.ToString());
                        cmd = new Commands835();
                        cmd.Path = args[0];

                        // Each optional flag is on only when it is "Y", case-insensitive. For
                        // example, "C:\in Y N Y Printer1" exports to the database, creates no
                        // images and prints to Printer1.
                        if (args.Length > 1)
                        {
                            if (args[1].Trim().ToUpper() == "Y")
                            {
                                // The start time is stamped only when database export is
                                // requested.
                                cmd._StartDateTime = DateTime.Now;
                                cmd.NeedToExportToDb = true;
                            }
                        }

                        if (args.Length > 2)
                        {
                            if (args[2].Trim().ToUpper() == "Y")
                            {
                                cmd.NeedToCreateImage = true;
                            }
                        }
                        if (args.Length > 3)
                        {
                            if (args[3].Trim().ToUpper() == "Y")
                            {
                                cmd.NeedToPrintForm = true;
                            }
                        }

                        // A printer name is used only when printing was enabled. An unknown
                        // printer stops processing before anything is executed.
                        if (args.Length > 4)
                        {
                            if (cmd.NeedToPrintForm)
                            {
                                if (!cmd.SelectPrinter(args[4].Trim()))
                                {
                                    log.ErrorMessage("Printer is not found in system");
                                    log.ErrorMessage("Processing stopped at " + DateTime.Now.ToString() +
                                                     Environment.NewLine);
                                    return;
                                }
                            }
                        }

                        // Revocation is checked again just before work starts, and Execute runs
                        // only if Initialize succeeds.
                        if (License.MainKeyIsRevoked) { return; }

                        if (cmd.Initialize())
                        {
                            cmd.Execute();
                        }
                    }
                    #endregion
                }
                // Logged for every branch that reaches here. Early returns skip it.
                log.LogEvent("Processing ended at " + DateTime.Now.ToString() + Environment.NewLine);
            }
            catch (Exception e)
            {
                // Exceptions from any branch end here and are logged, and the log file is closed,
                // so Main's own catch never sees them.
                log.ErrorMessage(e);
                log.ErrorMessage("Processing stopped at " + DateTime.Now.ToString() + Environment.NewLine);
                log.CloseLogFile();
            }
        }
    }
}
