using System;
using System.Windows.Forms;

namespace QuasaVia
{
    static class Program
    {
        /// <summary>
        /// Form1 shows the login window itself before it opens.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Form1());
        }
    }
}
