// Test helper: starts the add-in as the host does, runs a capsule's job behind the licence check, and closes the
// modal dialogs a job shows (recording their text) so nothing blocks.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SpaceClaim.Api.V22;
using SpaceClaim.Api.V22.Extensibility;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tube_v25r1.Tests
{
    static class AddIn
    {
        public static SpaceClaim.Api.V22.Examples.Tube_v25r1 Current { get; private set; }

        /// <summary>What the dialogs shown by the last job said, in order.</summary>
        public static List<string> Dialogs { get; } = new List<string>();

        /// <summary>Answers a dialog before it is closed (e.g. types into it); returns false to cancel it.</summary>
        public static Func<Form, bool> Answer;

        /// <summary>Starts the add-in once for the test run, as the host loads it once.</summary>
        public static SpaceClaim.Api.V22.Examples.Tube_v25r1 Start()
        {
            if (Current != null) return Current;
            Current = new SpaceClaim.Api.V22.Examples.Tube_v25r1();
            Current.Connect();
            Current.Initialize();
            return Current;
        }

        public static CommandCapsule Capsule(string commandName)
        {
            Start();
            var capsules = (CommandCapsule[])typeof(SpaceClaim.Api.V22.Examples.Tube_v25r1).GetField("capsules", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Current);
            return capsules.First(c => c.Name == commandName);
        }

        /// <summary>Runs a job as the host would once its licence check passed: its capsule's OnExecute.</summary>
        public static void Run(string commandName)
        {
            var capsule = Capsule("Tube_v25r1." + commandName);
            var onExecute = capsule.GetType().GetMethod("OnExecute", BindingFlags.NonPublic | BindingFlags.Instance);
            WithDialogs(() => onExecute.Invoke(capsule, new object[] { capsule.Command, new ExecutionContext(), Rectangle.Empty }));
        }

        public static void WithDialogs(Action action)
        {
            Dialogs.Clear();
            var timer = new Timer { Interval = 30 };
            timer.Tick += (s, e) =>
            {
                foreach (var form in System.Windows.Forms.Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                {
                    Dialogs.Add(string.Join(" ", new[] { form.Text }.Concat(Texts(form))));
                    bool ok = Answer == null || Answer(form);
                    form.DialogResult = ok ? DialogResult.OK : DialogResult.Cancel;
                    form.Close();
                }
            };
            timer.Start();
            try { action(); }
            catch (TargetInvocationException ex) { throw ex.InnerException; }
            finally { timer.Stop(); timer.Dispose(); Answer = null; }
        }

        /// <summary>The add-in's settings, as its options page and jobs read them.</summary>
        public static ApplicationSettingsBase Settings
        {
            get { return (ApplicationSettingsBase)typeof(SpaceClaim.Api.V22.Examples.Tube_v25r1).Assembly.GetType("SpaceClaim.Api.V22.Examples.Properties.Settings").GetProperty("Default").GetValue(null); }
        }

        /// <summary>Runs an action with some settings changed (name, value, name, value, ...), then puts them back.</summary>
        public static void WithSettings(Action action, params object[] nameValues)
        {
            var old = new Dictionary<string, object>();
            for (int i = 0; i < nameValues.Length; i += 2)
            {
                old[(string)nameValues[i]] = Settings[(string)nameValues[i]];
                Settings[(string)nameValues[i]] = nameValues[i + 1];
            }
            try { action(); }
            finally { foreach (var p in old) Settings[p.Key] = p.Value; }
        }

        /// <summary>The commands (short names) the action runs by name, in order: licensed ones do nothing behind the
        /// refusing licence, but the host asks each for its state.</summary>
        public static List<string> Asked(Action action, params string[] names)
        {
            var asked = new List<string>();
            var handlers = names.Select(n => new EventHandler((s, e) => asked.Add(n))).ToList();
            for (int i = 0; i < names.Length; i++) Command.GetCommand("Tube_v25r1." + names[i]).Updating += handlers[i];
            try { action(); }
            finally { for (int i = 0; i < names.Length; i++) Command.GetCommand("Tube_v25r1." + names[i]).Updating -= handlers[i]; }
            return asked;
        }

        static IEnumerable<string> Texts(Form form)
        {
            foreach (var f in form.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance).Where(f => f.FieldType == typeof(string)))
                yield return (string)f.GetValue(form);
            foreach (Control c in form.Controls) yield return c.Text;
        }
    }
}
