namespace prileno.vCCAPI.Preferences
{
    /// <summary>
    /// Defines the interface for a preferences tab page
    /// </summary>
    public interface IPreferencesTabPage : System.IDisposable
    {
        /// <summary>
        /// Defines the title of the tab page
        /// </summary>
        string Title { get; }
        /// <summary>
        /// Save the prerences
        /// </summary>
        /// <returns>A boolean value that defines wether the prefrences has been saved or not</returns>
        bool SavePreferences();
        /// <summary>
        /// Load preferences from the registry
        /// </summary>
        /// <returns>A boolean value that defines wether the prefrences has been loaded or not</returns>
        bool LoadPreferences();
        /// <summary>
        /// Checks if something has changed on the tabpage
        /// </summary>
        /// <returns>A boolean value that defines wether the prefrences has been changed or not</returns>
        bool HasChanged();
    }

    /// <summary>
    /// Optional addition to IPreferencesTabPage for pages that have a help topic.
    /// </summary>
    public interface IPreferencesTabPageHelpTopic
    {
        /// <summary>
        /// Defines the help topic for the tab page
        /// </summary>
        int HelpTopicId { get; }
    }
}
