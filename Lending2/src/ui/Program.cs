using System;
using System.Windows.Forms;

namespace ui {
    internal static class Program {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        private static void Main() {
            // This must be called before any window is created, or it throws
            // InvalidOperationException.
            Application.SetCompatibleTextRenderingDefault(false);
            // Form2 is the start window.
            Application.Run(new Form2());
        }
    }
}
