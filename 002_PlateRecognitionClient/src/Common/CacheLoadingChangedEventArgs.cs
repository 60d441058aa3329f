/*
 * Holds two read-only cache flags set once at construction: whether loading is in progress and
 * whether it has completed.
 */
namespace PlateRecognition.Client.Common
{
	internal class CacheLoadingChangedEventArgs
	{
		#region Ctor

		public CacheLoadingChangedEventArgs(bool isCacheLoading, bool cacheLoadingCompleted)
		{
			IsCacheLoading = isCacheLoading;
			CacheLoadingCompleted = cacheLoadingCompleted;
		}

		#endregion

		public bool CacheLoadingCompleted { get; }
		public bool IsCacheLoading { get; }
	}
}
