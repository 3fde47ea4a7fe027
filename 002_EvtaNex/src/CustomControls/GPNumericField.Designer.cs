namespace EvtaNex.CustomControls
{
    partial class GPNumericField
    {
        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Name = "todo";
            this.Size = new System.Drawing.Size(119, 20);
            this.AutoSize = false;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
