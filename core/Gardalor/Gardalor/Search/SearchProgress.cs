using Gardalor.Archiving.InteractiveSearch;

namespace Gardalor.Search
{
    /// <summary>
    /// The paging of a search: each round asks the source for the requested number of objects; while
    /// rounds keep finding nothing that passes the filters, each asks for twice as many (up to
    /// MaxObjectsNum). The search is finished once the source gives fewer objects than were asked for.
    /// </summary>
    public class SearchProgress
    {
        public const int MaxObjectsNum = 1000;

        private readonly int _requested;
        private int _current;

        public SearchProgress(InteractiveSearchParams searchParams)
        {
            _requested = searchParams.objectsNum > 0 ? searchParams.objectsNum : 1;
            _current = _requested;
        }

        public int GetObjectsNumToRequest()
        {
            return _current;
        }

        public bool CheckFinished(int foundCount)
        {
            return foundCount < _current;
        }

        public void OnNothingFound()
        {
            _current = System.Math.Min(_current * 2, System.Math.Max(MaxObjectsNum, _requested));
        }

        public void OnObjectsFound()
        {
            _current = _requested;
        }
    }
}
