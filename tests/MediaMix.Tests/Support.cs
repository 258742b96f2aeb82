using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MediaMix;
using Xunit;

// The windows share one display and their modal loops, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MediaMix.Tests
{
    /// <summary>
    /// A survey of 40 respondents: a plain numeric field, two dotted groups of binary fields, and
    /// TV and radio reach and time-slot fields.
    /// </summary>
    static class Survey
    {
        public static void write(string path)
        {
            var lines = new List<string> { "age,gender.female,gender.male,income,region.north,region.south,tv.reach,tv.stdev,tv.morning,tv.evening,radio.reach" };
            for (int i = 0; i < 40; i++)
                lines.Add(string.Join(",", 18 + i * 7 % 45, 1 - i % 2, i % 2, 1000 + 37 * i, i % 3 == 0 ? 1 : 0, i % 3 == 1 ? 1 : 0,
                    1 + i % 5, 0.5, i % 3, 3 - i % 3, i % 4));
            File.WriteAllLines(path, lines);
        }

        public static string folder()
        {
            var dir = Path.Combine(Path.GetTempPath(), "mmix-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>
        /// A project on the survey, as Project > New builds it, with the named mixes; the first
        /// one is active.
        /// </summary>
        public static Project project(params string[] mixes)
        {
            var dir = folder();
            write(Path.Combine(dir, "survey.csv"));
            var project = new Project(Path.Combine(dir, "test.mmix"), null);
            project.loadProjectData(Path.Combine(dir, "survey.csv"));
            foreach (var mix in mixes)
                project.addNewMix(mix);
            if (mixes.Length > 0)
                project.ActiveMixName = mixes[0];
            return project;
        }

        public static int count(Project project, Func<Func<string, float>, bool> where)
        {
            return project.RawData.Rows.Cast<System.Data.DataRow>().Count(r => where(c => Convert.ToSingle(r[c])));
        }
    }

    static class Priv
    {
        private const BindingFlags all = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance;

        public static T get<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, all).GetValue(o);
        }

        public static object call(object o, string name, params object[] args)
        {
            return o.GetType().GetMethod(name, all).Invoke(o, args);
        }

        /// <summary>
        /// The main window with the project loaded, as Project > New leaves it.
        /// </summary>
        public static MediaMixGUI window(Project project)
        {
            var gui = new MediaMixGUI();
            gui.Show();
            set(gui, "project", project);
            call(gui, "initStuff");
            call(gui, "reloadData");
            return gui;
        }

        public static void set(object target, string name, object value)
        {
            target.GetType().GetField(name, all).SetValue(target, value);
        }
    }

    static class Modal
    {
        /// <summary>
        /// Runs act on the next modal form of type T once it shows.
        /// </summary>
        public static void answer<T>(Action<T> act) where T : Form
        {
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                var form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                if (form == null)
                    return;
                timer.Stop();
                act(form);
            };
            timer.Start();
        }

        public static void ok(Form form)
        {
            ((Button)form.AcceptButton).PerformClick();
        }

        public static T find<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true)[0];
        }

        /// <summary>
        /// Closes the next notice and hands its text over.
        /// </summary>
        public static List<string> notices()
        {
            var texts = new List<string>();
            answer<NoticeBox>(f =>
            {
                texts.Add(f.Controls.OfType<Label>().First().Text);
                ok(f);
            });
            return texts;
        }
    }
}
