namespace QuasaVia.PAL
{
    partial class Login
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Login));
            this.dravonixLogin1 = new EvtaNex.CustomControls.DravonixLogin();
            this.SuspendLayout();
            // 
            // dravonixLogin1
            // 
            this.dravonixLogin1.Companies = ((System.Collections.Generic.List<EvtaNex.CustomControls.Company>)(resources.GetObject("dravonixLogin1.Companies")));
            this.dravonixLogin1.Connected = false;
            this.dravonixLogin1.ControlHeightTotal = 524;
            this.dravonixLogin1.ControlWidthTotal = 524;
            EvtaNex.CustomControls.MyUserSettings dravonixLogin1_MySettings = new EvtaNex.CustomControls.MyUserSettings();
            dravonixLogin1_MySettings.LastDatasourceName = null;
            dravonixLogin1_MySettings.LastPassword = null;
            dravonixLogin1_MySettings.LastSystemDatabase = "DYNAMICS";
            dravonixLogin1_MySettings.LastUserID = null;
            dravonixLogin1_MySettings.SettingsKey = "";
            this.dravonixLogin1.DataBindings.Add(new System.Windows.Forms.Binding("DefaultDatabase", dravonixLogin1_MySettings, "LastDataSourceName", true));
            this.dravonixLogin1.DefaultDatabase = "DYNAMICS";
            this.dravonixLogin1.DSNList = null;
            this.dravonixLogin1.LastDsn = "Dynamics GP 2016";
            this.dravonixLogin1.LastPassword = "";
            this.dravonixLogin1.LastUserID = "";
            this.dravonixLogin1.Location = new System.Drawing.Point(-4, -1);
            this.dravonixLogin1.Margin = new System.Windows.Forms.Padding(5);
            this.dravonixLogin1.MinimumSize = new System.Drawing.Size(551, 290);
            this.dravonixLogin1.Name = "dravonixLogin1";
            this.dravonixLogin1.Password = null;
            this.dravonixLogin1.SelectedCompany = null;
            this.dravonixLogin1.Size = new System.Drawing.Size(551, 290);
            this.dravonixLogin1.TabIndex = 0;
            this.dravonixLogin1.UserID = null;
            // 
            // Login
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(536, 244);
            this.Controls.Add(this.dravonixLogin1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(554, 254);
            this.Name = "Login";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "Login";
            this.ResumeLayout(false);

        }
        #endregion

        private EvtaNex.CustomControls.DravonixLogin dravonixLogin1;

    }
}
