/*
 * Immutable pair of flags sent with a cache loading change: whether loading is in progress and
 * whether it has completed.
 */
namespace FaceRecognition.Client.Common
{
  class CacheLoadingChangedEventArgs
  {
    public CacheLoadingChangedEventArgs(bool isCacheLoading, bool cacheLoadingCompleted)
    {
      IsCacheLoading = isCacheLoading;
      CacheLoadingCompleted = cacheLoadingCompleted;
    }

    public bool CacheLoadingCompleted { get; }

    public bool IsCacheLoading { get; }
  }
}
