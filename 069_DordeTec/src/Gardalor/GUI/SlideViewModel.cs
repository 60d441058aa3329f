using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Input;
using GUISDK.Helpers;

namespace Gardalor.GUI
{
    /// <summary>
    /// The slides shown at the first start: the pictures of the Slides folder beside the program, in
    /// name order; Next goes on, and after the last one (or on Close) Closed is raised.
    /// </summary>
    public class SlideViewModel : BaseViewModel
    {
        private readonly IReadOnlyList<string> _slides;
        private int _index;

        public SlideViewModel()
            : this(Path.Combine(AppEnvironment.GetBaseDirectory(), "Slides"))
        {
        }

        public SlideViewModel(string folder)
        {
            _slides = Directory.Exists(folder)
                ? Directory.GetFiles(folder).Where(IsPicture).OrderBy(f => f, StringComparer.OrdinalIgnoreCase).ToList()
                : new List<string>();
            NextCommand = new RelayCommand(_ => Next());
            CloseCommand = new RelayCommand(_ => Closed?.Invoke());
        }

        public event Action Closed;

        public ICommand NextCommand { get; }

        public ICommand CloseCommand { get; }

        /// <summary>The picture shown now; null when there are none.</summary>
        public string CurrentSlide => _index < _slides.Count ? _slides[_index] : null;

        public void Next()
        {
            _index++;
            if (_index >= _slides.Count)
            {
                Closed?.Invoke();
                return;
            }
            OnPropertyChanged(nameof(CurrentSlide));
        }

        private static bool IsPicture(string file)
        {
            string extension = Path.GetExtension(file).ToLowerInvariant();
            return extension == ".png" || extension == ".jpg" || extension == ".jpeg" || extension == ".bmp";
        }
    }
}
