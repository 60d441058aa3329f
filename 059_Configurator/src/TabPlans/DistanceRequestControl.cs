using System;
using System.Windows;
using System.Windows.Controls;

namespace Configurator.TabPlans
{
    /// <summary>Asks the distance between two linked places of plans; OK raises DistanceChanging.</summary>
    internal class DistanceRequestControl : UserControl
    {
        private readonly TextBox _distance = new TextBox { MinWidth = 120, Margin = new Thickness(0, 0, 0, 8) };

        public DistanceRequestControl()
        {
            var ok = new Button { Content = Localization.Strings.GUISDK.WindowPresenter.Ok, IsDefault = true, MinWidth = 80, HorizontalAlignment = HorizontalAlignment.Right };
            ok.Click += (sender, args) => DistanceChanging?.Invoke();
            var panel = new StackPanel { Margin = new Thickness(8) };
            panel.Children.Add(_distance);
            panel.Children.Add(ok);
            Content = panel;
        }

        public event Action DistanceChanging;

        public string DistanceString
        {
            get => _distance.Text;
            set => _distance.Text = value;
        }
    }
}
