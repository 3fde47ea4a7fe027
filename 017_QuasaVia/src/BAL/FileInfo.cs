/*
 * Shows a caller-supplied OpenFileDialog set up for choosing a CSV output file, and stores the
 * chosen path in FileName. The dialog opens on the current FileName. Cancelling throws an
 * exception, so callers must catch it to tell a cancel from a choice.
 */
using System;
using System.Windows.Forms;

namespace QuasaVia.BAL
{
    class FileInfo
    {
        #region Properties
        public string FileName { get; set; }
        #endregion

        #region Methods
        public void GetFilename(OpenFileDialog OpenFileDialog)
        {
            try
            {
                string theSuffix = ".CSV";

                OpenFileDialog ofd = OpenFileDialog;

                ofd.FileName = FileName;
                // A file that does not exist yet may be chosen, since it is an output target; only
                // its folder has to exist.
                ofd.CheckFileExists = false;
                ofd.CheckPathExists = true;
                ofd.AddExtension = true;
                ofd.DefaultExt = theSuffix;
                ofd.Filter = "Text Files (*" + theSuffix + ")|*" + theSuffix + "|All Files (*.*)|*.*";
                ofd.Multiselect = false;
                ofd.Title = "Please indicate the output file.";

                if (ofd.ShowDialog() == DialogResult.OK)
                {
                    FileName = ofd.FileName;
                }
                else
                {
                    throw new Exception("Cancelled by user.");
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion
    }
}
