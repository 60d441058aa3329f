using System;
using System.Collections.ObjectModel;
using System.Windows;

namespace GUISDK.Controls.ZoneEditor
{
    /// <summary>
    /// Paints one zone's cells (the brush of <see cref="ZoneEditorBrush"/>) and marks or clears the
    /// whole zone at once.
    /// </summary>
    public class ZoneEditor : ZoneEditorBrush
    {
        public static readonly DependencyProperty ZoneProperty = DependencyProperty.Register(
            nameof(Zone), typeof(ZoneBase), typeof(ZoneEditor),
            new PropertyMetadata(null, (d, e) => ((ZoneEditor)d).Show()));

        public ZoneBase Zone
        {
            get { return (ZoneBase)GetValue(ZoneProperty); }
            set { SetValue(ZoneProperty, value); }
        }

        public void ClearAll()
        {
            SetAll(0);
        }

        public void FillAll()
        {
            SetAll(1);
        }

        private void SetAll(byte value)
        {
            if (Zone == null)
            {
                return;
            }

            for (int row = 0; row < Zone.MapHeight; row++)
            {
                for (int column = 0; column < Zone.MapWidth; column++)
                {
                    Zone.Map[row, column] = value;
                }
            }

            Show();
        }

        private void Show()
        {
            var zones = new ObservableCollection<ZoneBase>();
            if (Zone != null)
            {
                zones.Add(Zone);
            }

            Initialize(Guid.Empty, zones);
        }
    }
}
