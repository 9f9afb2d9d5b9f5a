/*
 * Stand-in for ScintillaNET_FindReplaceDialog's FindReplace: a small working replacement written
 * from the project's calls. A tool window over the Scintilla set in its Scintilla property, with
 * find next, replace and replace all; closing it only hides it, so it can be shown again.
 */
using System;
using System.Windows.Forms;
using ScintillaNET;

namespace ScintillaNET_FindReplaceDialog
{
    public class FindReplace : Form
    {
        readonly TextBox findBox = new TextBox { Left = 90, Top = 10, Width = 220 };
        readonly TextBox replaceBox = new TextBox { Left = 90, Top = 40, Width = 220 };
        readonly CheckBox matchCase = new CheckBox { Text = "Match case", Left = 90, Top = 70, Width = 220 };

        /// <summary>The editor searched and changed.</summary>
        public Scintilla Scintilla { get; set; }

        public FindReplace()
        {
            Text = "Find / Replace";
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new System.Drawing.Size(430, 105);
            Controls.Add(new Label { Text = "Find:", Left = 10, Top = 13, Width = 75 });
            Controls.Add(new Label { Text = "Replace:", Left = 10, Top = 43, Width = 75 });
            Controls.AddRange(new Control[] { findBox, replaceBox, matchCase });
            AddButton("Find next", 8, (s, ea) => FindNext());
            AddButton("Replace", 38, (s, ea) => Replace());
            AddButton("Replace all", 68, (s, ea) => ReplaceAll());
        }

        void AddButton(string text, int top, EventHandler click)
        {
            var button = new Button { Text = text, Left = 320, Top = top, Width = 100 };
            button.Click += click;
            Controls.Add(button);
        }

        /// <summary>Shows the dialog with the focus in the find box.</summary>
        public void ShowFind()
        {
            if (!Visible) Show();
            Activate();
            findBox.Focus();
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            if (e.CloseReason != CloseReason.UserClosing) return;
            e.Cancel = true;
            Hide();
        }

        StringComparison Comparison { get { return matchCase.Checked ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase; } }

        /// <summary>Selects the next match after the selection, wrapping to the start.</summary>
        bool FindNext()
        {
            if (Scintilla == null || findBox.Text.Length == 0) return false;
            string text = Scintilla.Text;
            int i = text.IndexOf(findBox.Text, Scintilla.SelectionEnd, Comparison);
            if (i < 0) i = text.IndexOf(findBox.Text, 0, Comparison);
            if (i < 0) { System.Media.SystemSounds.Beep.Play(); return false; }
            Scintilla.SetSel(i, i + findBox.Text.Length, true);
            return true;
        }

        /// <summary>Replaces the selected match, then selects the next one.</summary>
        void Replace()
        {
            if (Scintilla == null) return;
            int start = Scintilla.SelectionStart, end = Scintilla.SelectionEnd;
            if (end > start && string.Equals(Scintilla.Text.Substring(start, end - start), findBox.Text, Comparison))
                Scintilla.ReplaceSelection(replaceBox.Text);
            FindNext();
        }

        /// <summary>Replaces every match in one edit, from the first match to the end of the last.</summary>
        void ReplaceAll()
        {
            if (Scintilla == null || findBox.Text.Length == 0) return;
            string text = Scintilla.Text;
            int first = text.IndexOf(findBox.Text, Comparison), from = first;
            if (first < 0) return;
            var result = new System.Text.StringBuilder();
            for (int i = first; i >= 0; i = text.IndexOf(findBox.Text, from, Comparison))
            {
                result.Append(text, from, i - from).Append(replaceBox.Text);
                from = i + findBox.Text.Length;
            }
            Scintilla.SetSel(first, from, false);
            Scintilla.ReplaceSelection(result.ToString());
        }
    }
}
