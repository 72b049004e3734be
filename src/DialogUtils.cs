using System;
using System.Windows.Forms;

namespace Solvator.Controls
{
    public static class DialogUtils
    {
        /// <summary>
        /// True while a SplashWindow is building a form.
        /// </summary>
        public static bool LoadingTime { get; set; } = false;

        /// <summary>
        /// A Yes/No box; true on Yes.
        /// </summary>
        public static bool AskForConfirmation(string msg)
        {
            return MessageBox.Show(msg, "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
        }

        /// <summary>
        /// The chosen json file, or "" when cancelled.
        /// </summary>
        public static string ShowOpenJsonFileDialog(string title)
        {
            using (var d = new OpenFileDialog { Title = title, Filter = "Json files (*.json)|*.json|All files (*.*)|*.*" })
                return d.ShowDialog() == DialogResult.OK ? d.FileName : "";
        }

        /// <summary>
        /// The json file to save to, or "" when cancelled.
        /// </summary>
        public static string ShowSaveJsonFileDialog(string title)
        {
            using (var d = new SaveFileDialog { Title = title, Filter = "Json files (*.json)|*.json|All files (*.*)|*.*", DefaultExt = "json" })
                return d.ShowDialog() == DialogResult.OK ? d.FileName : "";
        }

        public static void ShowInfoMsg(string msg)
        {
            MessageBox.Show(msg, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// An error box with the exception's message, and its stack trace when detailed.
        /// </summary>
        public static void ShowErr(Exception ex, bool detailed)
        {
            MessageBox.Show(detailed ? ex.Message + "\n" + ex.StackTrace : ex.Message, "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
