using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Dalledor.Setup
{
    /// <summary>A dialog with a tab per setup page; OK applies every page.</summary>
    public sealed class SetupForm : Form
    {
        private readonly ISetupControl[] _controls;

        public SetupForm(IEnumerable<ISetupControl> controls)
        {
            _controls = controls.ToArray();
            Text = "Setup";
            ClientSize = new Size(420, 360);
            var tabs = new TabControl { Dock = DockStyle.Fill };
            foreach (var control in _controls)
            {
                var page = new TabPage(control.Title);
                page.Controls.Add(control.Control);
                tabs.TabPages.Add(page);
            }
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Right };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Dock = DockStyle.Right };
            var buttons = new Panel { Dock = DockStyle.Bottom, Height = 30 };
            buttons.Controls.Add(ok);
            buttons.Controls.Add(cancel);
            Controls.Add(tabs);
            Controls.Add(buttons);
            AcceptButton = ok;
            CancelButton = cancel;
            FormClosing += (s, e) =>
            {
                if (DialogResult == DialogResult.OK)
                    foreach (var control in _controls)
                        control.Apply();
            };
        }
    }
}
