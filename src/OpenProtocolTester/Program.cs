/*
 * Starts the Windows Forms tester with its main window, after deciding from the command line
 * whether validations are enabled for the whole run.
 */
namespace OpenProtocolTester
{
    using System;
    using System.Windows.Forms;

    using OpenProtocol;

    static class Program
    {
        public static bool EnableValidations { get; private set; }

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            // Validations are turned on only by "-ev" followed by this machine's exact name,
            // compared case-sensitively; for example, "-ev OTHERPC" run on another machine leaves
            // them off.
            if ((args.Length >= 2) && (args[0].Equals("-ev")) && (args[1].Equals(System.Environment.MachineName)))
            {
                EnableValidations = true;
            }
            else
            {
                EnableValidations = false;
            }

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm());
        }
    }
}
