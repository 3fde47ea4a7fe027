/*
 * Is found by installation tools through RunInstaller(true), which register the service with a
 * name, a description and automatic start.
 */
using System.Configuration.Install;
using System.ComponentModel;
using System.ServiceProcess;

namespace EvtaNex.TheMissingLink.Service
{
    [RunInstaller(true)]
    public class ProjectInstaller : Installer
    {
        IContainer components = null;

        public ProjectInstaller()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private ServiceProcessInstaller serviceProcessInstaller1;
        private ServiceInstaller serviceInstaller1;
        void InitializeComponent()
        {
            serviceProcessInstaller1 = new ServiceProcessInstaller();
            serviceInstaller1 = new ServiceInstaller();

            serviceProcessInstaller1.Password = null;
            serviceProcessInstaller1.Username = null;
            serviceInstaller1.Description = "Service to consume data from incoming folders and processing to Econnect.";
            serviceInstaller1.DisplayName = "The Missing Link - SE Service Controller";
            serviceInstaller1.ServiceName = "The Missing Link - SE Service Controller";
            serviceInstaller1.StartType = System.ServiceProcess.ServiceStartMode.Automatic;

            this.Installers.AddRange(new System.Configuration.Install.Installer[] {
            this.serviceProcessInstaller1,
            this.serviceInstaller1});
        }
    }
}
