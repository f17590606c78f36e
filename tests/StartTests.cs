/*
 * Tests the program's start in two ways. The built executable is run under mono with a fresh HOME
 * and is expected to exit with code 255 after its licence refusal, both from the window start and
 * from the command line. Behind that check, the main form is created in this process, its menus
 * are walked, and a file is processed through it. The nested X11 class finds a top-level window by
 * title and closes it the way a window manager would, so the window test can answer the licence
 * box.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using HIPAABase.License;
using HIPAAClaimPaymentMaster;
using HIPAAClaimPaymentMaster.Classes;
using HIPAAUtilities;
using Xunit;
using static Tests.Samples;

namespace Tests
{
    /// <summary>
    /// The start: Program refuses the window and the command line for want of a licence (the built
    /// program run as a process with a registry of its own); behind that check, the main form the way
    /// Program creates it, its menu, and a file processed from it.
    /// </summary>
    public class StartTests
    {
        private static readonly string Bin = AppDomain.CurrentDomain.BaseDirectory;
        private static readonly string Dir = Path.Combine(Bin, "Start");

        /// <summary>
        /// The Start folder is emptied and recreated before each test, so files, images and the
        /// child process's HOME never carry over from an earlier test.
        /// </summary>
        public StartTests()
        {
            if (Directory.Exists(Dir)) Directory.Delete(Dir, true);
            Directory.CreateDirectory(Dir);
            // Set as Program sets it after the start's checks: the tests begin behind them.
            Program.License = ProgramLicenseCreator.License835(Log835.GetLog(), Registry835.GetRegistryWrapper());
            LogUtil.NewLogItem();
        }

        /// <summary>Starts the program with a new HOME, so that its settings are new too; the command line without a display.</summary>
        private static Process Start(string arguments)
        {
            // The executable path is quoted so that paths with spaces survive; UseShellExecute
            // must be false for the EnvironmentVariables changes to reach the child process.
            var info = new ProcessStartInfo("mono", "\"" + Path.Combine(Bin, "HIPAAClaimPaymentMaster.exe") + "\" " + arguments) { UseShellExecute = false };
            info.EnvironmentVariables["HOME"] = Directory.CreateDirectory(Path.Combine(Dir, "home")).FullName;
            // Any arguments mean a command-line run, so DISPLAY is removed to keep that run from
            // reaching the X display; with no arguments it is kept so the licence box can appear.
            if (arguments != "") info.EnvironmentVariables.Remove("DISPLAY");
            return Process.Start(info);
        }

        [Fact]
        public void TheWindowStartShowsTheLicenceRefusalAndEnds()
        {
            using (Process program = Start(""))
            {
                // Gives Zero if the program exits first or 30 s pass, and the next assert fails in
                // either case; a program that has not exited is still waiting on the box.
                IntPtr box = X11.WaitForWindow("License", program);
                Assert.NotEqual(IntPtr.Zero, box);
                Assert.False(program.HasExited);
                X11.Close(box);
                Assert.True(program.WaitForExit(30000));
                Assert.Equal(255, program.ExitCode);
            }
        }

        [Fact]
        public void ACommandLineRunLogsTheRefusalAndEndsBeforeAnyFile()
        {
            string log = Path.Combine(Bin, "HIPAAClaimPaymentMaster.log");
            // Only text written after this offset belongs to this run, because the log file may
            // already hold earlier runs; the read at the Seek below starts there.
            long logged = File.Exists(log) ? new FileInfo(log).Length : 0;
            string file = Copy("sample.835", Path.Combine(Dir, "in"));
            using (Process program = Start("\"" + file + "\" Y Y"))
            {
                Assert.True(program.WaitForExit(60000));
                Assert.Equal(255, program.ExitCode);
            }
            string lines;
            using (var reader = new StreamReader(log))
            {
                reader.BaseStream.Seek(logged, SeekOrigin.Begin);
                lines = reader.ReadToEnd();
            }
            Assert.Contains("Error: There is no valid license for HIPAA Claim Payment Master", lines);
            Assert.DoesNotContain("Processing of", lines);
            // The input copy is still in place, so the run ended before the file was handled.
            Assert.True(File.Exists(file));
        }

        [Fact]
        public void TheMainFormsMenuOpensEachForm()
        {
            var opened = new List<string>();
            using (var main = new Frm835Main())
            using (var timer = new System.Windows.Forms.Timer { Interval = 50 })
            {
                main.Show();
                // PerformClick blocks inside a modal dialog's message loop. This timer keeps
                // ticking there every 50 ms, records the dialog's type name and closes it, which
                // lets the click return and the walk go on.
                timer.Tick += (s, e) =>
                {
                    foreach (Form window in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                    {
                        opened.Add(window.GetType().Name);
                        window.Close();
                    }
                };
                timer.Start();
                var items = main.MainMenuStrip.Items.OfType<ToolStripMenuItem>().ToList();
                // The list grows while it is walked by index, so every submenu's items are
                // appended and visited in turn, level by level; a foreach would throw on the
                // change.
                for (int i = 0; i < items.Count; i++)
                    items.AddRange(items[i].DropDownItems.OfType<ToolStripMenuItem>());
                // Only leaf items are clicked: submenu parents, disabled items, check toggles and
                // Exit are skipped, and Exit would close the form under test.
                foreach (ToolStripMenuItem item in items.Where(m => !m.HasDropDownItems && m.Enabled && !m.CheckOnClick && m.Text != "E&xit"))
                {
                    opened.Add(item.Text);
                    item.PerformClick();
                }
            }
            // Each item, then the window it opened (DialogForm: Mono's file and folder dialogs).
            string walk = string.Join(",", opened);
            Assert.StartsWith("&Open File...,DialogForm,Open &Folder...,DialogForm,&Edit EDI File...,DialogForm,SpreadSheet from &Query," +
                "SpreadSheet File Setup...,Frm835ExportSetup,835 File from Database &Query...,835 Files per &Payer and Payee from Database Query...," +
                "Import from &Excel or CSV File...,Frm835ExcelImport," +
                "Import &Setup...,Frm835ExcelImportSetup,&Claims for Adjudication...,frmClaimsList,&Pay Adjudicated Claims...,frmPayAdjudicatedClaims," +
                "Pa&yees...,FrmPayee,&Options...,FrmOptions,SpreadSheet File Setup...,Frm835ExportSetup," +
                "Create &Tables...,Frm835CreateTables,Adjustment Reason,FrmProcedureCodes,", walk);
            // Every code set opens its codes.
            Assert.Equal(33, opened.Count(n => n == "FrmProcedureCodes"));
            Assert.EndsWith("Procedure Codes,FrmProcedureCodes,&Contents", walk);
            // Creating a file needs its licence, as on the command line.
            Assert.Contains("Error: License for Create files is not valid!", Log835.GetLog().ItemLogStringValue());
        }

        [Fact]
        public void AFileProcessedFromTheMainFormIsImagedAndTheDatabaseLicenceRefusesTheExport()
        {
            Registry835 reg = Registry835.GetRegistryWrapper();
            UseImages(Path.Combine(Dir, "images"));
            reg["ProcessedFiles"] = null;
            // The menu choices are cleared, so the Image and Database clicks below start from an
            // unset state.
            reg["Screen"] = reg["Print"] = reg["Image"] = null;
            string file = Copy("sample.835", Path.Combine(Dir, "in"));
            using (var main = new Frm835Main())
            {
                var process = main.MainMenuStrip.Items.OfType<ToolStripMenuItem>().Single(m => m.Text == "&Process");
                foreach (string choice in new[] { "&Image", "&Database" })
                    process.DropDownItems.OfType<ToolStripMenuItem>().Single(m => m.Text == choice).PerformClick();
                main.ProcessPath(file);

                Assert.Equal(new[] { "PCN1001.png", "PCN2001.png" }, Directory.GetFiles(Path.Combine(Dir, "images")).Select(Path.GetFileName).OrderBy(n => n));
                // The run's messages are read from the form's txtLog text box rather than from the
                // log file.
                string shown = main.Controls.Find("txtLog", false).Single().Text;
                Assert.Contains("Error: License for work with database is not valid! Records will not be exported to database.", shown);
                Assert.Contains("Payment Record Images will be created", shown);
                Assert.DoesNotContain("Payment Records will be exported", shown);
            }
            // The Image choice is kept for the next start.
            Assert.Equal("True", reg["Image"]);
        }

        /// <summary>Finds a window of the display by its title and asks it to close, as a window manager does.</summary>
        private static class X11
        {
            [DllImport("libX11.so.6")] private static extern IntPtr XOpenDisplay(IntPtr name);
            [DllImport("libX11.so.6")] private static extern IntPtr XDefaultRootWindow(IntPtr display);
            [DllImport("libX11.so.6")] private static extern int XQueryTree(IntPtr display, IntPtr window, out IntPtr root, out IntPtr parent, out IntPtr children, out int count);
            [DllImport("libX11.so.6")] private static extern int XFetchName(IntPtr display, IntPtr window, out IntPtr name);
            [DllImport("libX11.so.6")] private static extern IntPtr XInternAtom(IntPtr display, string name, bool onlyIfExists);
            [DllImport("libX11.so.6")] private static extern int XSendEvent(IntPtr display, IntPtr window, bool propagate, IntPtr mask, ref ClientMessage e);
            [DllImport("libX11.so.6")] private static extern int XFree(IntPtr data);
            [DllImport("libX11.so.6")] private static extern int XCloseDisplay(IntPtr display);

            /// <summary>
            /// Sequential layout matches libX11's client message event field by field; IntPtr
            /// stands for C long, so the five data slots match on 64-bit Linux.
            /// </summary>
            [StructLayout(LayoutKind.Sequential)]
            private struct ClientMessage
            {
                public int Type;
                public IntPtr Serial;
                public int SendEvent;
                public IntPtr Display;
                public IntPtr Window;
                public IntPtr MessageType;
                public int Format;
                public IntPtr Data0, Data1, Data2, Data3, Data4;
            }

            /// <summary>
            /// Depth-first search from the given window. A window whose name equals the title is
            /// returned at once, and its name string is freed either way. Otherwise the children
            /// are searched in order until the first match, and the result is Zero when none
            /// matches.
            /// </summary>
            private static IntPtr Find(IntPtr display, IntPtr window, string title)
            {
                if (XFetchName(display, window, out IntPtr name) != 0 && name != IntPtr.Zero)
                {
                    bool found = Marshal.PtrToStringAnsi(name) == title;
                    XFree(name);
                    if (found) return window;
                }
                XQueryTree(display, window, out _, out _, out IntPtr children, out int count);
                IntPtr result = IntPtr.Zero;
                for (int i = 0; i < count && result == IntPtr.Zero; i++)
                    result = Find(display, Marshal.ReadIntPtr(children, i * IntPtr.Size), title);
                if (children != IntPtr.Zero) XFree(children);
                return result;
            }

            /// <summary>The window, looked for until the program ends or 30 s pass.</summary>
            public static IntPtr WaitForWindow(string title, Process program)
            {
                IntPtr display = XOpenDisplay(IntPtr.Zero);
                try
                {
                    // 150 tries with 200 ms between them give the 30 s limit.
                    for (int i = 0; i < 150; i++)
                    {
                        IntPtr window = Find(display, XDefaultRootWindow(display), title);
                        if (window != IntPtr.Zero || program.HasExited) return window;
                        Thread.Sleep(200);
                    }
                    return IntPtr.Zero;
                }
                finally
                {
                    // The display connection is closed on every path, including an exception in
                    // Find.
                    XCloseDisplay(display);
                }
            }

            public static void Close(IntPtr window)
            {
                IntPtr display = XOpenDisplay(IntPtr.Zero);
                // WM_PROTOCOLS with WM_DELETE_WINDOW in the first data slot and format 32 is the
                // standard request that asks a client to close its window.
                var message = new ClientMessage
                {
                    Type = 33, // ClientMessage
                    Display = display,
                    Window = window,
                    MessageType = XInternAtom(display, "WM_PROTOCOLS", false),
                    Format = 32,
                    Data0 = XInternAtom(display, "WM_DELETE_WINDOW", false)
                };
                XSendEvent(display, window, false, IntPtr.Zero, ref message);
                // Closing the display flushes the queued event to the X server, so no separate
                // flush is needed.
                XCloseDisplay(display);
            }
        }
    }
}
