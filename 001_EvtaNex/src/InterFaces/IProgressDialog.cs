namespace EvtaNex.InterFaces
{
    public interface IProgressDialog
    {
        // Properties
        string ApplicationTitle
        {
            set;
        }
        string CopyrightDate
        {
            set;
        }

        // Functions
        void PercentCompleted(string value, int percentComplete);
        void Quit();
        void SetIndeterminate(bool isIndeterminate);
        void ShowDialog();
    }
}
