using System;
using System.Windows.Forms;
namespace Lending2
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // This is called before any window is created, so controls default to GDI-based text
            // rendering.
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Form2());
        }
    }
}
