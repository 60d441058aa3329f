using System.ComponentModel;
using System.Windows;

namespace GUISDK
{
    /// <summary>
    /// A point whose coordinates report their changes, for editors that bind or watch them.
    /// </summary>
    public class ObservablePoint : INotifyPropertyChanged
    {
        private double _x;
        private double _y;

        public ObservablePoint()
        {
        }

        public ObservablePoint(Point point)
        {
            _x = point.X;
            _y = point.Y;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public double X
        {
            get => _x;
            set
            {
                _x = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(X)));
            }
        }

        public double Y
        {
            get => _y;
            set
            {
                _y = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Y)));
            }
        }

        public Point GetPoint()
        {
            return new Point(_x, _y);
        }
    }
}
