/*
 * Runs an action while a 100 ms UI timer looks for open forms that have a private "msgbox_text"
 * field. It records the text of each visible form with that field and closes it with the given
 * answer, then returns the texts in the order they were seen.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;

namespace LorlaRio.Tests
{
    /// <summary>
    /// Answers the message boxes that the program shows while a test runs, and keeps their texts.
    /// </summary>
    public static class Dialogs
    {
        public static List<string> Answer(DialogResult answer, Action action)
        {
            List<string> texts = new List<string>();
            Timer timer = new Timer();
            timer.Interval = 100;
            // Ticks arrive only while the action pumps messages, as a modal box does.
            timer.Tick += delegate
            {
                List<Form> forms = new List<Form>();
                // The forms are copied first, because answering a box can change
                // Application.OpenForms during the loop.
                foreach (Form form in Application.OpenForms) forms.Add(form);
                foreach (Form form in forms)
                {
                    FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    if (text != null && form.Visible)
                    {
                        texts.Add((string)text.GetValue(form));
                        form.DialogResult = answer;
                    }
                }
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                timer.Dispose();
            }
            return texts;
        }
    }
}
