using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using HIPAAClaimPaymentMaster.Classes;

namespace Tests
{
    /// <summary>Drives the program's forms as a user does: finds controls, clicks them and answers the modal windows they open.</summary>
    internal static class Forms
    {
        private static readonly MethodInfo OnClick = typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic);
        private static readonly MethodInfo OnKeyDown = typeof(Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic);

        internal static T Find<T>(Control parent, string name) where T : Control => (T)parent.Controls.Find(name, true).Single();

        /// <summary>The control and every control inside it.</summary>
        internal static List<Control> AllControls(Control root)
        {
            var controls = new List<Control> { root };
            for (int i = 0; i < controls.Count; i++)
                controls.AddRange(controls[i].Controls.Cast<Control>());
            return controls;
        }

        internal static void Click(Control control) => OnClick.Invoke(control, new object[] { EventArgs.Empty });

        internal static void Click(Control parent, string name) => Click(Find<Control>(parent, name));

        internal static void KeyDown(Control control, Keys key) => OnKeyDown.Invoke(control, new object[] { new KeyEventArgs(key) });

        /// <summary>
        /// Runs open, which shows a modal window, and lets answer work that window once it is up. A
        /// failure of answer closes the window and is thrown when open returns.
        /// </summary>
        internal static void Modal(Action open, Action<Form> answer)
        {
            Exception failure = null;
            using (var timer = new Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    Form window = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal);
                    if (window == null) return;
                    timer.Stop();
                    try
                    {
                        answer(window);
                    }
                    catch (Exception ex)
                    {
                        failure = ex;
                        window.Close();
                    }
                };
                timer.Start();
                open();
            }
            if (failure != null) System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(failure).Throw();
        }
    }

    /// <summary>The sample 835 files of Data/835 and the image settings that the jobs on them use.</summary>
    internal static class Samples
    {
        internal static string Sample(string file) => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "835", file);

        /// <summary>Copies the sample into the folder, which is made if need be, under name if given; returns the copy.</summary>
        internal static string Copy(string file, string folder, string name = null)
        {
            string path = Path.Combine(Directory.CreateDirectory(folder).FullName, name ?? file);
            File.Copy(Sample(file), path);
            return path;
        }

        /// <summary>PNG images in folder named after their first claim, one per payment, with no index.</summary>
        internal static void UseImages(string folder)
        {
            Registry835 reg = Registry835.GetRegistryWrapper();
            foreach (string name in new[] { "DisplayMode", "FormStyle", "ImageFolder", "CreateImageInfoFile", "WriteImageInfoRecord" })
                reg[name] = null;
            reg["ImageFormat"] = "PNG";
            reg["ImageFilesDir"] = folder;
            reg["ImageFilename"] = "ClaimID";
        }
    }
}
