using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TaldaRia.Tests
{
    /// <summary>
    /// Plugs a copy of the example sensor in through IMPACT_SENSOR, reaches the windows' controls
    /// and handlers as the program's own events do, and answers the modal windows they open.
    /// </summary>
    public abstract class Harness : IDisposable
    {
        protected readonly string SensorFile = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".sensor");
        private readonly List<Form> opened = new List<Form>();

        protected Harness()
        {
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "sensor.txt"), SensorFile);
            Environment.SetEnvironmentVariable("IMPACT_SENSOR", SensorFile);
        }

        public virtual void Dispose()
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                form.Dispose();
            Environment.SetEnvironmentVariable("IMPACT_SENSOR", null);
            File.Delete(SensorFile);
        }

        protected static T Get<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
        }

        protected static object Call(object owner, string handler)
        {
            return owner.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
                .Invoke(owner, new object[] { owner, EventArgs.Empty });
        }

        protected static string Messages(Main main)
        {
            return Get<TextBox>(main, "messageTextBox").Text;
        }

        /// <summary>Sets a sensor file line key=value, as a sensor that was used elsewhere would hold.</summary>
        protected void SensorHolds(string key, string value)
        {
            File.WriteAllLines(SensorFile, File.ReadAllLines(SensorFile).Select(line => line.StartsWith(key + "=") ? key + "=" + value : line));
        }

        protected static string SensorValue(string file, string key)
        {
            return File.ReadAllLines(file).Single(line => line.StartsWith(key + "=")).Substring(key.Length + 1);
        }

        /// <summary>Runs the window events until the condition holds, as the program's message loop does.</summary>
        protected static void PumpUntil(Func<bool> condition, int milliseconds = 5000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            while (!condition() && DateTime.Now < end)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            Assert.True(condition());
        }

        /// <summary>Types the path into an open or save dialog and clicks its Open or Save button.</summary>
        protected static void ChooseFile(Form dialog, string path)
        {
            var controls = new List<Control>();
            for (var pending = new Queue<Control>(new[] { dialog }); pending.Count > 0;)
                foreach (Control child in pending.Dequeue().Controls)
                {
                    controls.Add(child);
                    pending.Enqueue(child);
                }
            controls.Single(c => c.GetType() == typeof(ComboBox) && ((ComboBox)c).DropDownStyle != ComboBoxStyle.DropDownList).Text = path;
            ((Button)controls.Single(c => c is Button && (c.Text == "Save" || c.Text == "Open"))).PerformClick();
        }

        /// <summary>
        /// Runs call; each message box it opens is recorded and answered with reply, each other modal
        /// window is handed to onWindow (and closed after it). Returns the message boxes' texts.
        /// </summary>
        protected static List<string> Answering(Action call, DialogResult reply = DialogResult.OK, Action<Form> onWindow = null)
        {
            var texts = new List<string>();
            var seen = new HashSet<Form>();
            Exception failure = null;
            using (var timer = new Timer { Interval = 50 })
            {
                timer.Tick += (sender, e) =>
                {
                    foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible && seen.Add(f)).ToList())
                    {
                        FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                        if (text != null)
                        {
                            texts.Add((string)text.GetValue(form));
                            form.DialogResult = reply;
                            continue;
                        }
                        // Posted, so that the message boxes this window opens are answered too
                        form.BeginInvoke(new Action(() =>
                        {
                            try
                            {
                                onWindow?.Invoke(form);
                            }
                            catch (Exception exception)
                            {
                                failure = failure ?? exception;
                            }
                            if (form.Visible)
                                form.Close();
                        }));
                    }
                };
                timer.Start();
                call();
            }
            if (failure != null)
                throw failure;
            return texts;
        }
    }
}
