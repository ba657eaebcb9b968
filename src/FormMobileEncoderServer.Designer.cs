namespace StreamingServerServiceConfigurationToolWCF
{
    partial class FormMobileEncoderServer
    {
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // labelName
            // 
            this.labelName.Text = "Encoder ID";
            // 
            // FormMobileEncoderServer
            // 
            this.Name = "FormMobileEncoderServer";
            this.Text = "Encoder Server";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
