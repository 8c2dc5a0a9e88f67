using System.Windows.Forms;
using System.ComponentModel;

namespace prileno.vCCAPI.Common
{
    /// <summary>
    /// Generic interface for modules to communicate with the hosting application
    /// </summary>
    public interface IDesktop
    {
        /// <summary>
        /// Changes the topic of the dialog
        /// </summary>
        /// <param name="topicType">The new topic type</param>
        void ChangeTopic(TopicTypes topicType);
        /// <summary>
        /// Refresh the tree-view of the application
        /// </summary>
        /// <param name="topicType">The topic type to reresh, please use TopicTypes.None for refresh ALL topics</param>
        void RefreshTreeView(TopicTypes topicType);
        /// <summary>
        /// Refresh the current selected data-item from the module
        /// </summary>
        void RefreshObject();
        /// <summary>
        /// Overload of RefreshTreeView. When withoutUIRefresh is true, the tree is refreshed
        /// without the user interface refresh.
        /// </summary>
        void RefreshTreeView(TopicTypes topicType, bool withoutUIRefresh);
        /// <summary>
        /// No parameters, so every theme is reloaded at once.
        /// </summary>
        void ReloadThemes();
        /// <summary>
        /// Restart the application
        /// </summary>
        void RestartApplication();
        /// <summary>
        /// Exit the application
        /// </summary>
        void ExitApplication();
        /// <summary>
        /// Show hide the progress-bar
        /// </summary>
        /// <param name="visible">True to make the progress-bar visible, false to hide it</param>
        void SetProgressBarVisible(bool visible);
        /// <summary>
        /// Change the text of the text label
        /// </summary>
        /// <param name="text">The new label text</param>
        void SetProgressBarText(string text);
        /// <summary>
        /// Pairs with RestoreProgressBarText. Save the current label text before showing a
        /// temporary one, then restore it afterwards.
        /// </summary>
        void SaveProgressBarText();
        void RestoreProgressBarText();
        /// <summary>
        /// Takes the value as an int. The signature does not limit the range.
        /// </summary>
        void SetProgressBarPercentage(int percentage);
        /// <summary>
        /// The desktop window
        /// </summary>
        Form DesktopWindow { get; }
        /// <summary>
        /// Set the parameter if the foced SaveCurrentConnection flag
        /// </summary>
        bool SaveCurrentConnection { set; }

        /// <summary>
        /// Read-only for modules. Only the host decides whether expert mode is on.
        /// </summary>
        bool ExpertMode { get; }

        /// <summary>
        /// When openDocked is true, the tree view control is shown docked.
        /// </summary>
        void ShowTreeviewControl(bool openDocked);

        /// <summary>
        /// Looks up a tool strip item by name.
        /// </summary>
        ToolStripItem GetAddOnToolStripItem(string name);

        /// <summary>
        /// SandDocks ContainerControl
        /// </summary>

        ContainerControl DockContainerControl { get; }
        /// <summary>
        /// Typed as Component so that API users do not need a reference to the docking library.
        /// Cast it to use it.
        /// </summary>
        Component SandDockManager { get; }
        /// <summary>
        /// Typed as Component for the same reason as SandDockManager.
        /// </summary>
        Component DotNetBarManager { get; }
    }

    /// <summary>
    /// Implemented by a desktop that forwards window messages to modules.
    /// </summary>
    public interface IDesktopWndProc
    {
        /// <summary>
        /// The message is passed by ref, so the implementer can change it in place, for example the
        /// Result field.
        /// </summary>
        void _WndProc(ref System.Windows.Forms.Message m);
    }
}
