using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Dalledor.Setup.Settings;

namespace Dalledor.Setup
{
    /// <summary>A setup page listing settings, a row each: the display name and the value as text; Apply sets each changed one.</summary>
    public sealed class SettingsSetupControl : ISetupControl
    {
        private readonly IReadOnlyList<IGeneralSetting> _settings;
        private readonly Action _applied;
        private readonly TableLayoutPanel _table;

        public SettingsSetupControl(string title, IEnumerable<IGeneralSetting> settings, Action applied = null)
        {
            Title = title;
            _settings = settings.ToArray();
            _applied = applied;
            _table = new TableLayoutPanel { ColumnCount = 2, Dock = DockStyle.Fill, AutoScroll = true };
            foreach (var setting in _settings)
            {
                _table.Controls.Add(new Label { Text = setting.DisplayName, AutoSize = true, Anchor = AnchorStyles.Left });
                _table.Controls.Add(new TextBox { Text = Convert.ToString(setting.GetValue(), CultureInfo.InvariantCulture), Width = 160, Tag = setting });
            }
        }

        public string Title { get; }

        public Control Control => _table;

        public void Apply()
        {
            foreach (var box in _table.Controls.OfType<TextBox>())
            {
                var setting = (IGeneralSetting)box.Tag;
                var current = setting.GetValue();
                if (current == null || box.Text == Convert.ToString(current, CultureInfo.InvariantCulture))
                    continue;
                setting.SetValue(TypeDescriptor.GetConverter(current.GetType()).ConvertFromInvariantString(box.Text));
            }
            _applied?.Invoke();
        }
    }
}
