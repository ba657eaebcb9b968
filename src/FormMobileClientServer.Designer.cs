namespace StreamingServerServiceConfigurationToolWCF
{
    partial class FormMobileClientServer
    {
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // labelName
            // 
            this.labelName.Text = "Description";
            // 
            // FormMobileClientServer
            // 
            this.Name = "FormMobileClientServer";
            this.Text = "Client Server";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
