/*
 * Fetches the archived video frame nearest to a given time and returns a cropped part of it, as
 * one shared instance for all callers. Each call starts its frame search at once, stores the
 * pending task under a new id and pushes that id onto a shared stack. Callers then take turns
 * under a four-slot semaphore and retry every 100 ms until their own id is popped. Only then does
 * a caller await its search. A frame more than two seconds from the requested time gives null.
 */
namespace FaceRecognition.Client.Common
{
    using System;
    using System.Collections.Concurrent;
    using System.Runtime.ExceptionServices;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;

    using Gardalor;
    using Gardalor.Archiving;

    using FaceRecognition.Common;

    internal class CroppedPhotoDownloader
    {
        /// <summary>
        /// Number of semaphore slots, which is how many callers can pop the stack and await their
        /// frame searches at the same time.
        /// </summary>
        private const int MaxConcurrentTaskCount = 4;
        /// <summary>
        /// Pause after a pass that did not pop the caller's own id, and before an exception from
        /// such a pass is rethrown.
        /// </summary>
        private const int ErrorDelayMs = 100;
        /// <summary>
        /// Largest gap, in seconds either way, between requested and found frame time: with the
        /// frame 3 s after the request, the diff is 3, which is over 2, so the result is null.
        /// </summary>
        private const int EventTimeWindowSec = 2;

        private readonly ConcurrentStack<Guid> _taskIdStack;
        private readonly ConcurrentDictionary<Guid, Task<ArchiveFoundVideoFrame>> _tasks;
        private readonly SemaphoreSlim _semaphoreSlim;

        /// <summary>
        /// Declared before Instance, so it is already set when Instance reads Value during static
        /// initialization; the object is therefore created together with the type.
        /// </summary>
        private static readonly Lazy<CroppedPhotoDownloader> LazyInstance = new Lazy<CroppedPhotoDownloader>(() => new CroppedPhotoDownloader());

        public static readonly CroppedPhotoDownloader Instance = LazyInstance.Value;

        private CroppedPhotoDownloader()
        {
            _taskIdStack = new ConcurrentStack<Guid>();
            _tasks = new ConcurrentDictionary<Guid, Task<ArchiveFoundVideoFrame>>();
            _semaphoreSlim = new SemaphoreSlim(MaxConcurrentTaskCount);
        }

        /// <summary>
        /// cropRect holds fractions of the frame size. The result is null when the found frame has
        /// no time or lies outside the time window; cancelling the token throws
        /// OperationCanceledException.
        /// </summary>
        public async Task<ImageData> FindCroppedPhotoAsync(IPluginClientToolSet pluginToolSet, Guid srcId, DateTime time, NormalizedRect cropRect, CancellationToken token)
        {
            var selfId = Guid.NewGuid();
            try
            {
                // The search starts before this caller waits for a turn, so it runs while the
                // caller is queued; only awaiting it is ordered by the stack.
                var newTask = pluginToolSet.ArchiveEventsReader.FindNearestVideoFrameAsync(srcId, time, ArchiveFrameSearchDirection.Forward);
                // selfId is a new Guid, so this add fails only if two Guids collide.
                if (!_tasks.TryAdd(selfId, newTask))
                {
                    throw new ArgumentException($"Task with id {selfId} already exists");
                }

                _taskIdStack.Push(selfId);

                // Stays true until this caller pops its own id; while it is true, each pass ends
                // with a delay.
                var needRepeat = true;
                while (!token.IsCancellationRequested)
                {
                    Exception exception = null;
                    ImageData result = null;
                    // 0 means the pass threw, 1 means retry, 2 means return result.
                    var stage = 0;
                    var acquired = false;
                    try
                    {
                        await _semaphoreSlim.WaitAsync(token);
                        // Set only after WaitAsync succeeds, so a cancelled wait does not release
                        // a slot it never took.
                        acquired = true;
                        // Only the caller whose id is on top proceeds, so later requests overtake
                        // older ones. Any other id popped here is pushed straight back unless its
                        // request was cancelled.
                        if (_taskIdStack.TryPop(out var idOnTop))
                        {
                            if (idOnTop == selfId)
                            {
                                needRepeat = false;

                                if (_tasks.TryRemove(idOnTop, out var task))
                                {
                                    // The semaphore slot stays held while the search is awaited,
                                    // so no more than four searches are awaited at once.
                                    var frame = await task;
                                    if (frame.FrameTime.HasValue)
                                    {
                                        var diff = frame.FrameTime.Value - time;
                                        if (Math.Abs(diff.TotalSeconds) <= EventTimeWindowSec)
                                        {
                                            result = CreateCroppedImage(
                                                frame.Width,
                                                frame.Height,
                                                frame.Bytes,
                                                frame.Stride,
                                                cropRect);
                                        }
                                    }
                                }

                                stage = 2;
                            }
                            else
                            {
                                if (_tasks.ContainsKey(idOnTop))
                                {
                                    _taskIdStack.Push(idOnTop);
                                }

                                stage = 1;
                            }
                        }
                        else
                        {
                            // An empty stack can mean another caller has just popped this id and
                            // not yet pushed it back, so the pass is retried.
                            stage = 1;
                        }
                    }
                    catch (Exception e)
                    {
                        exception = e;
                    }

                    // The slot is released before the delay, so a waiting caller does not hold it
                    // while idle.
                    if (acquired)
                    {
                        _semaphoreSlim.Release();
                    }

                    if (needRepeat)
                    {
                        // When the token is cancelled, the delay throws
                        // OperationCanceledException, which the outer catch handles.
                        await Task.Delay(ErrorDelayMs, token);
                    }

                    if (exception != null)
                    {
                        // Rethrows with the original stack trace, but only after the slot is
                        // released and the delay has run.
                        ExceptionDispatchInfo.Capture(exception).Throw();
                    }

                    switch (stage)
                    {
                        case 1:
                            continue;
                        case 2:
                            return result;
                    }
                }

                // The loop only ends on cancellation, so this throws.
                token.ThrowIfCancellationRequested();
            }
            catch (OperationCanceledException)
            {
                // On cancel the pending task is removed, but the id can still sit on the stack.
                // Another caller who pops it drops it.
                _tasks.TryRemove(selfId, out _);
                throw;
            }

            return null;
        }

        private static ImageData CreateCroppedImage(int width, int height, byte[] bytes, int stride, NormalizedRect rect)
        {
            // The frame is wrapped as 24 bits per pixel with the given stride; its timestamp is
            // set to DateTime.MinValue.
            var image = new ImageData(width, height, bytes, DateTime.MinValue, 24, stride);
            // Fractions are scaled to pixels and truncated by the casts: X 0.25 of width 640 gives
            // 160, and Width 0.333 of 640 gives 213.
            var cropRect = new System.Drawing.Rectangle(
                (int)(rect.X * width),
                (int)(rect.Y * height),
                (int)(rect.Width * width),
                (int)(rect.Height * height));
            return ImageCropper.Crop(image, cropRect);
        }
    }
}
