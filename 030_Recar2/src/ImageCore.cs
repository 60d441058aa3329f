using System.Drawing;
using Dalledor;
using Dalledor.Imaging;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Security.Permissions;
using System.Threading;
using System.Threading.Tasks;
using Recar2.Algorithms;
using Recar2.Algorithms.UI;
using Recar2.Core;
using Recar2.Internals;

namespace Recar2
{
    /// <summary> Представляет ядро распознавания изображений. </summary>
    public sealed class ImageCore : BaseCore
    {
        /// <summary>Каналы, которые заняты обработкой приоритетного изображения.</summary>
        private readonly ConcurrentDictionary<int, bool> _isBusyProcessImageChannel = new ConcurrentDictionary<int, bool>();

        /// <summary>
        /// Per-channel pause gate: each call waits on the sync left by the previous call, then
        /// installs a fresh one, so consecutive calls on a channel are spaced by at least
        /// ImageProcessMinDuration.
        /// </summary>
        private readonly ConcurrentDictionary<int, DurationSync> _channelsDuration =
            new ConcurrentDictionary<int, DurationSync>();

        /// <summary>
        /// One limiter per channel, created on first use with TimeInterval and ImageCountLimit and
        /// then kept for the life of the core.
        /// </summary>
        private readonly ConcurrentDictionary<int, ImageProcessLimiter> _isLimitProcessImageChannel =
            new ConcurrentDictionary<int, ImageProcessLimiter>();

        /// <summary> Инициализирует объект ядра распознавания для <see cref="ImageCore"/>. </summary>
        /// <param name="parameters"> Параметры инициализации экземпляра ядра обработки видео. Если указано <see langword="null"/>,
        /// используются параметры инициализации по умолчанию. </param>
        public ImageCore(ImageCoreInitializationParameters parameters = null)
            : base(parameters ?? new ImageCoreInitializationParameters())
        {
        }
        /// <summary> Выполняет определяемые приложением задачи, связанные с удалением, высвобождением
        /// или сбросом неуправляемых ресурсов. </summary>
        protected override void Disposing()
        {
            // Snapshot with ToArray so disposal does not iterate the live dictionary while other
            // threads may still be replacing entries.
            foreach (var sync in _channelsDuration.Values.ToArray())
            {
                sync.Dispose();
            }
        }
        /// <summary> Обрабатывает изображения, без фреймового контекста. </summary>
        /// <param name="matrix"> Изображение в формате <see cref="ImageFormat.Color"/> или <see cref="ImageFormat.Byte"/>. </param>
        /// <param name="channelNum"> Номер канала, которому присваивается задача обработки изображения. </param>
        /// <param name="cancellationToken"> Маркер отмены задачи. </param>
        public IReadOnlyCollection<PlateNumber> ProcessImage(IImageMatrix matrix, int channelNum = 0,
            CancellationToken cancellationToken = default)
        {
            // The check claims the channel with a single TryAdd, so of two threads entering
            // together only one proceeds; the other is rejected as busy. The stored bool is never
            // read; only the presence of the key marks the channel as busy.
            Verify.Argument.IsFalse(!_isBusyProcessImageChannel.TryAdd(channelNum, false), nameof(channelNum),
                "Канал занят обработкой изображения.");

            try
            {
                var limiter = GetLimiter(channelNum);
                // The pause comes before the rate check, so a call that waits still counts against
                // the limit at the moment it resumes.
                WaitDuration(channelNum, cancellationToken);

                // When the limit is exceeded the call throws rather than waits; the finally block
                // still frees the channel.
                if (!limiter.CanProcessed(DateTime.Now))
                {
                    throw new InvalidOperationException("Превышен лимит количества распознаваемых изображений.");
                }

                return _kernel.ProcessImage(matrix.ToMatrix(), channelNum, cancellationToken)
                    .Select(decision => new PlateNumber(decision))
                    .ToArray();
            }
            finally
            {
                // Always removed, including on cancellation or a limit exception, so a failed call
                // does not leave the channel permanently busy.
                _isBusyProcessImageChannel.TryRemove(channelNum, out _);
            }
        }
        public Task<IReadOnlyCollection<PlateNumber>> ProcessImageAsync(IImageMatrix matrix, int channelNum = 0,
           CancellationToken cancellationToken = default)
        {
            // The token only prevents starting the task; once running, cancellation reaches the
            // pause wait and the kernel call.
            return Task.Run(() => ProcessImage(matrix, channelNum, cancellationToken), cancellationToken);
        }
        public IReadOnlyCollection<PlateVariant> ProcessImageByVariants(IImageMatrix matrix, int channelNum = 0,
         CancellationToken cancellationToken = default)
        {
            // Same busy, pause and limit sequence as ProcessImage; both methods share the busy
            // flag, so they cannot run at once on one channel.
            Verify.Argument.IsFalse(!_isBusyProcessImageChannel.TryAdd(channelNum, false), nameof(channelNum),
              "Канал занят обработкой изображения.");

            try
            {
                var limiter = GetLimiter(channelNum);
                WaitDuration(channelNum, cancellationToken);

                if (!limiter.CanProcessed(DateTime.Now))
                {
                    throw new InvalidOperationException("Превышен лимит количества распознаваемых изображений.");
                }

                var decisions = _kernel.ProcessImageByVariants(matrix.ToMatrix(), channelNum, cancellationToken);

                return decisions.ToArray();
            }
            finally
            {
                _isBusyProcessImageChannel.TryRemove(channelNum, out _);
            }
        }
        public IReadOnlyCollection<PlateNumber> ProcessImage(Bitmap image, int channelNum = 0, CancellationToken cancellationToken = default)
        {
            return ProcessImage(new Matrix(image), channelNum, cancellationToken);
        }
        public Task<IReadOnlyCollection<PlateNumber>> ProcessImageAsync(Bitmap image, int channelNum = 0, CancellationToken cancellationToken = default)
        {
            return Task.Run(() => ProcessImage(image, channelNum, cancellationToken), cancellationToken);
        }
        public IReadOnlyCollection<PlateNumber> ProcessImage(string filename, int channelNum = 0, CancellationToken cancellationToken = default)
        {
            // The bitmap is disposed after recognition returns, so results must not depend on it
            // afterwards; the Matrix built from it is passed on synchronously.
            using (Bitmap image = new Bitmap(filename))
            {
                return ProcessImage(image, channelNum, cancellationToken);
            }
        }
        public Task<IReadOnlyCollection<PlateNumber>> ProcessImageAsync(string filename, int channelNum = 0,
            CancellationToken cancellationToken = default)
        {
            return Task.Run(() => ProcessImage(filename, channelNum, cancellationToken), cancellationToken);
        }
        private ImageProcessLimiter GetLimiter(int channelNum)
        {
            // The factory instance is constructed on every call even when an existing limiter is
            // returned; the existing one always wins.
            return _isLimitProcessImageChannel.AddOrUpdate(channelNum, new ImageProcessLimiter(TimeInterval, ImageCountLimit), (i, l) => l);
        }
        private void WaitDuration(int channelNum, CancellationToken cancellation)
        {
            // On the first call for a channel there is no sync, so the first image is processed
            // without delay.
            if (_channelsDuration.TryGetValue(channelNum, out var sync))
            {
                sync.Wait(cancellation);
            }

            // The new timer starts now, before processing, so the minimum spacing is measured from
            // call start to call start, not from end of processing.
            var newSync = new DurationSync(ImageProcessMinDuration);
            _channelsDuration.AddOrUpdate(channelNum, _ => newSync, (i, s) =>
            {
                // Captures the sync actually replaced, which may differ from the one waited on if
                // another thread swapped it meanwhile, so the replaced one is the one disposed.
                sync = s;
                return newSync;
            });
            sync?.Dispose();
        }

        /// <summary>
        /// Реализует механизм задержки между последовательными вызовами <see cref="ImageCore.DurationSync.Wait"/> указанное время.
        /// </summary>
        sealed class DurationSync : IDisposable
        {
            private readonly Timer _timer;
            private readonly ManualResetEventSlim _slim;

            /// <summary> Инициализирует новый объект этого класса. </summary>
            /// <param name="duration"> Продолжительность задержки. </param>
            public DurationSync(long duration)
            {
                _slim = new ManualResetEventSlim(false);
                // One-shot timer: fires once after duration milliseconds and sets the event; later
                // Waits return at once.
                _timer = new Timer(_ => _slim.Set(), null, duration, Timeout.Infinite);
            }

            /// <summary> Выполняет определяемые приложением задачи, связанные с удалением, высвобождением
            /// или сбросом неуправляемых ресурсов. </summary>
            public void Dispose()
            {
                _timer.Dispose();
                _slim.Dispose();
            }

            /// <summary> Указывает, что необходима пауза перед дальнейшим выполнением потока. </summary>
            /// <param name="cancellationToken"> Маркер отмены задачи. </param>
            public void Wait(CancellationToken cancellationToken)
            {
                _slim.Wait(cancellationToken);
            }
        }
    }
}
