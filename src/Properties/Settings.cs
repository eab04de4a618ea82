namespace TelviMex.Properties
{
    internal sealed partial class Settings
    {
        public Settings()
        {
            this.SettingsSaving += this.SettingsSavingEventHandler;
        }

        /// <summary>
        /// Mono saves a colour that was read but never set as an empty value, which reads back as
        /// Color.Empty; setting it again before the save keeps its value.
        /// </summary>
        private void SettingsSavingEventHandler(object sender, System.ComponentModel.CancelEventArgs e)
        {
            this.CorFundo = this.CorFundo;
        }
    }
}
