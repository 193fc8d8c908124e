using System.Drawing;

namespace BelsaRio.StatsAnalyzer.Components
{
    /// <summary>
    /// A control the dashboard shows in a tab of its own (projects list, project analysis).
    /// </summary>
    public interface IManagedControl
    {
        string DisplayCaption { get; }
        Image DisplayImage { get; }
        TabControlDisplayManager DisplayManager { get; set; }
        bool Visible { get; set; }
        void SetDashboardActiveState(bool isActive);
        void DeactivateOverlay();
        void RemoveEventRegistrations();
        void Command(MenuCommands theCommand);
    }
}
