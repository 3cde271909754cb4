using System;
using System.Collections.Generic;
using System.Windows.Forms;
using UltimateVK;

namespace UltimateVK.Tests
{
    /// <summary>
    /// Answers every modal dialog that opens on the test thread, so no test waits on a click, and
    /// keeps the messages of the UVKMessage boxes it closed.
    /// </summary>
    public sealed class DialogAnswerer : IDisposable
    {
        public readonly List<string> Messages = new List<string>();
        public readonly List<string> Titles = new List<string>();
        private readonly Timer m_timer = new Timer();
        private readonly HashSet<Form> m_answered = new HashSet<Form>();

        public DialogAnswerer(Func<Form, DialogResult> answer)
        {
            m_timer.Interval = 50;
            m_timer.Tick += delegate
            {
                foreach (Form f in new List<Form>(Application.OpenForms.Cast()))
                {
                    if (!f.Modal || f.IsDisposed || !m_answered.Add(f))
                        continue;
                    UVKMessage m = f as UVKMessage;
                    if (m != null)
                        Messages.Add(m.MyMessage);
                    Titles.Add(f.GetType().Name);
                    // None: the answer acts on the dialog itself, which closes it.
                    DialogResult result = answer(f);
                    if (result != DialogResult.None)
                        f.DialogResult = result;
                }
            };
            m_timer.Start();
        }

        public DialogAnswerer(DialogResult result) : this(f => result) { }

        public void Dispose()
        {
            m_timer.Stop();
            m_timer.Dispose();
        }
    }

    static class FormCollectionExtensions
    {
        public static IEnumerable<Form> Cast(this FormCollection forms)
        {
            foreach (Form f in forms)
                yield return f;
        }
    }
}
