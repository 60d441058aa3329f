using System.Drawing;

namespace Gardalor.ScheduledReports
{
    /// <summary>
    /// One chart of a chart report: the interval it covers, its image size and its back colour.
    /// </summary>
    public class ChartItem
    {
        private readonly string _intervalLabel;
        private readonly Size _size;
        private readonly Color _backColor;

        public ChartItem(string intervalLabel, Size size, Color backColor)
        {
            _intervalLabel = intervalLabel;
            _size = size;
            _backColor = backColor;
        }

        public string GetIntervalLabel()
        {
            return _intervalLabel;
        }

        public Size GetSize()
        {
            return _size;
        }

        public Color GetBackColor()
        {
            return _backColor;
        }
    }
}
