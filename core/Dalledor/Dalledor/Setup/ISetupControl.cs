using System.Windows.Forms;

namespace Dalledor.Setup
{
    /// <summary>A page of a setup form: its title, its control, and applying what was edited.</summary>
    public interface ISetupControl
    {
        string Title { get; }

        Control Control { get; }

        void Apply();
    }
}
