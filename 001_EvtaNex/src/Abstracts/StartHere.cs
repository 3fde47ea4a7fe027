namespace EvtaNex.Abstracts
{
    using System;
    using System.Windows;
    using System.Windows.Forms;
    using System.Threading.Tasks;
    using EvtaNex.InterFaces;
    // The forms are kept separate from the library so the library cand be used for when there is no UI.  On projects without a UI, 
    //   you should be testing for if(System.Environment.UserInteractive) and bypass the progress windows or no.
    public class StartHere
    {
        /// <summary>
        /// Starts the job, blocks on the modal dialog until the job calls Quit, then waits on the
        /// job so its exceptions reach this thread.
        /// </summary>
        public void ThisIsHowYouShouldImplementInYourCode()
        {
            IProgressDialog progress = new ProgressForm(System.Reflection.Assembly.GetExecutingAssembly());
            // This is a really bad example because the background task should be defined in a method someplace else.  This action goes off in
            // parallel to the ProgressForm, which is blocked to the inquisitive by ShowDialog() (that's my only reason to use modal form dialog).  
            Task taskProgress = new Task(new Action(() =>
            {
                int i = 100000;
                for (int n = 0; n < i; n++)
                {
                    // Integer math, so the loop gives 0 to 99 and never 100: n = 50000 gives 50, n
                    // = 99999 gives 99. The largest product, 9999900, fits in an int.
                    int perc = n * 100 / i;
                    progress.PercentCompleted(n.ToString(), perc);
                }
                // Only this call closes the dialog, so ShowDialog returns and Wait can run.
                progress.Quit();    // Calls close on the subscribed form which is otherwise blocked by ShowDialog (modal)

            }));
            try
            {
                // The task is started before ShowDialog because ShowDialog blocks this thread
                // until the form closes.
                taskProgress.Start();
                progress.ShowDialog();
                // Exceptions thrown by the job come out here wrapped in an AggregateException.
                taskProgress.Wait(); // Note that progress.Close will hang if the for loop never terminates.  that's the only reason I used a secondary Task
            }
            catch (AggregateException ae)
            {
                // Because I used Task.Wait, I can collect and have this bubble up the stack should it occurr.  Otherwise, AggregateExceptions frequently go unseen, and can hide many crashed inside.
                throw ae.Flatten().InnerException; // you lose the stack trace using the Flatten command,  Could use ExceptionDispatchInfo.Capture(ae) to get around this
            }
            finally { progress.Quit(); }
        }

        public void ThisIsaNeatExampleOfUIInteraction()
        {
            // Note that when you change the progress to indeterminate, even though the progress bars are in a different thread, the DataBound grid
            // on the main form sees the change.  This exposes a bug in the bound grid that does not exist with unbound grids.  
            // because it is not an issue in this example, I don't handle the error here, but you should in the real world.  bind it in the try catch, and on error, just clear the databindings and try again
            DataGridView grid = new DataGridView();
            grid.DataBindings.Clear();
            ((IProgressDialog)(new StartHere.ProgressForm(System.Reflection.Assembly.GetExecutingAssembly()))).SetIndeterminate(true);
        }

        /// <summary>
        /// The assembly goes to the base dialog unchanged, and null is allowed by default.
        /// </summary>
        public class ProgressForm : ProgressDialog
        {
            // In Sharing our UI set with the executable, we save ourselves a lot of maintenance effort.
            public ProgressForm(System.Reflection.Assembly assm = null) : base(assm)
            {
            }
        }
    }
}
