using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Solvator.Controls
{
    /// <summary>
    /// A label whose text can be changed at run time and is kept, per form and label name, in one
    /// plain file beside the program.
    /// </summary>
    public class FlatLabel : Label
    {
        static readonly string TextFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "FlatLabel.txt");

        /// <summary>
        /// When true, a double-click asks for a new text and keeps it.
        /// </summary>
        [Category("Solvator")]
        public bool RuntimeEditable { get; set; } = false;

        string Key => (FindForm()?.Name ?? "") + "." + Name;

        /// <summary>
        /// Takes the text kept for this label, if any.
        /// </summary>
        public void ReadText()
        {
            if (ReadTexts().TryGetValue(Key, out var text))
                Text = text;
        }

        protected override void OnDoubleClick(EventArgs e)
        {
            base.OnDoubleClick(e);
            if (!RuntimeEditable) return;
            var text = AskText(Text);
            if (text == null) return;
            Text = text;
            var texts = ReadTexts();
            texts[Key] = text;
            // One "key=text" line a label; line breaks in the text are kept as \n.
            File.WriteAllLines(TextFile, texts.Select(x => x.Key + "=" + x.Value.Replace("\\", "\\\\").Replace("\n", "\\n")));
        }

        static Dictionary<string, string> ReadTexts()
        {
            var texts = new Dictionary<string, string>();
            if (!File.Exists(TextFile)) return texts;
            foreach (var line in File.ReadAllLines(TextFile))
            {
                int i = line.IndexOf('=');
                if (i < 0) continue;
                texts[line.Substring(0, i)] = Regex.Replace(line.Substring(i + 1), @"\\(.)", m => m.Groups[1].Value == "n" ? "\n" : m.Groups[1].Value);
            }
            return texts;
        }

        /// <summary>
        /// A small prompt; null when cancelled.
        /// </summary>
        string AskText(string text)
        {
            using (var f = new Form { Text = Name, FormBorderStyle = FormBorderStyle.FixedToolWindow, StartPosition = FormStartPosition.CenterParent, ClientSize = new Size(320, 64) })
            {
                var tb = new TextBox { Text = text, Dock = DockStyle.Top };
                var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(160, 32) };
                var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(240, 32) };
                f.Controls.AddRange(new Control[] { tb, ok, cancel });
                f.AcceptButton = ok;
                f.CancelButton = cancel;
                return f.ShowDialog(FindForm()) == DialogResult.OK ? tb.Text : null;
            }
        }
    }
}
