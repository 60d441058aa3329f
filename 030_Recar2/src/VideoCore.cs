#region Usings

using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Dalledor;
using Dalledor.Diagnostics;
using Dalledor.Diagnostics.Logs;
using Dalledor.Setup;
using Dalledor.Video;
using Recar2.Algorithms;
using Recar2.Algorithms.UI;
using Recar2.Core;
using Recar2.Core.UI;
using Recar2.Internals;

#endregion

namespace Recar2
{
    /// <summary> Представляет ядро распознавания потоковой информации. </summary>
    public sealed class VideoCore : BaseCore
    {
        private static readonly ILog Log = LogManager.GetCurrentClassLog();

        #region VideoCore_Events

        /// <summary> Событие возникает при обнаружении движения в канале. </summary>
        public event EventHandler<MotionDetectedEventArgs> MotionDetected
        {
            add { _kernel.MotionDetected += value; }
            remove { _kernel.MotionDetected -= value; }
        }

        /// <summary> Событие возникает при завершении распознавания обрабатываемой цепочки изображений. </summary>
        public event EventHandler<NumberRecognizedEventArgs> NumberRecognized;

        #endregion

        #region VideoCore_Properties

        /// <summary>
        /// Falls back to fresh defaults when the base holds other parameters, so LookupVideoSources
        /// is then true.
        /// </summary>
        private VideoCoreInitializationParameters InitializationParameters =>
            base.InitializationParameters as VideoCoreInitializationParameters ?? new VideoCoreInitializationParameters();

        /// <summary> Выдаёт менеджер видеоинформации, осуществляющий управление объектами,
        /// представляющими конечные устройства видеоинформации, и имеющими доступ
        /// к ресурсам и настройкам этих устройств. </summary>
        public VideoSourceManager VideoManager => _kernel.VideoManager;

        #endregion

        private readonly KernelUIConfiguration _kernelUIConfiguration;

        /// <summary> Инициализирует объект ядра распознавания для <see cref="VideoCore"/>. </summary>
        /// <param name="parameters"> Параметры инициализации экземпляра ядра обработки видео. Если указано <see langword="null"/>,
        /// используются параметры инициализации по умолчанию. </param>
        public VideoCore(VideoCoreInitializationParameters parameters = null)
            : base(parameters ?? new VideoCoreInitializationParameters())
        {
            _kernelUIConfiguration = new KernelUIConfiguration();
            // Unsubscribed in Disposing so the kernel does not keep calling into a disposed core.
            _kernel.NumberRecognized += KernelOnNumberRecognized;
        }

        /// <summary> Выполняет определяемые приложением задачи, связанные с удалением, высвобождением
        /// или сбросом неуправляемых ресурсов. </summary>
        protected override void Disposing()
        {
            _kernel.NumberRecognized -= KernelOnNumberRecognized;
        }

        /// <summary> Инициализирует компоненты ядра распознавания. </summary>
        public override void Initialize()
        {
            // Providers are registered before base initialisation so channels can find their video
            // sources during setup.
            if (InitializationParameters.LookupVideoSources)
            {
                // Поиск поставщиков видеоисточников
                foreach (var provider in LookupVideoSourceProviders())
                {
                    // Регистрация найденного поставщика видеоисточников
                    _kernel.VideoManager.RegisterVideoSourceProvider(provider, null);
                }
            }

            base.Initialize();
        }

        /// <summary> Восстанавливает действие ядра распознавания. Если видеоисточник не назначен,
        /// работа канала приостанавливается. </summary>
        public void Start()
        {
            _kernel.Start();
        }

        /// <summary> Приостанавливает действие ядра распознавания. </summary>
        public void Stop()
        {
            _kernel.Stop();
        }

        /// <summary> Обрабатывает указанный кадр из канала. </summary>
        /// <param name="channelNum"> Номер канала. </param>
        /// <param name="filename"> Имя файла, для сохранения обработанного кадра. Если указано <see langword="null"/>,
        /// сохранение изображения не выполняется. </param>
        /// <param name="imgType"> Тип изображения для сохранения файла. </param>
        /// <param name="quality"> Значение качества сохраняемого изображения (от 0 до 100). </param>
        /// <exception cref="NotSupportedException"> Операция не поддерживается. </exception>
        [Obsolete("Non supported.")]
        public IEnumerable<ExtPlateNumber> ProcessFrame(int channelNum, string filename = null,
            string imgType = @"jpg", int quality = 85)
        {
            throw new NotSupportedException();
        }

        /// <summary> Получает эффективную коллекцию, элементы которой реализуют интерфейсы <see cref="Dalledor.Setup.ISetupControl"/> или
        /// <see cref="Dalledor.Setup.ICompositeSetupControl"/>, для их применения в окне настройки. </summary>
        /// <param name="helpProvider"> Компонент, обеспечивающий ассоциацию элементов управления
        /// с файлами справки. Если указано <see langword="null"/>, файл справки не
        /// ассоциируется ни с одним элементом.</param>
        public IReadOnlyCollection<ISetupControl> GetSetupControls(HelpProvider helpProvider)
        {
            return _kernel.GetSetupControls(_kernelUIConfiguration, helpProvider);
        }

        /// <summary> Создает экранную форму мультиканального окна обработки видеопотоков для указанного канала. </summary>
        /// <param name="channelNum"> Номер канала. </param>
        /// <exception cref="ArgumentException"> Канал с указанным номером не найден. </exception>
        public Form CreateMultiVideoForm(int channelNum)
        {
            return _kernel.CreateMultiVideoForm(_kernelUIConfiguration, channelNum);
        }

        /// <summary> Выдаёт диалоговое окно настройки параметров алгоритмов обработки канала. </summary>
        /// <param name="owner"> Хэндл родительского окна. </param>
        /// <param name="channel"> Видеоканал, для которого выводится форма настройки. </param>
        public DialogResult ShowAlgsSetupForm(IWin32Window owner, IVideoChannel channel)
        {
            Verify.Argument.IsNotNull(channel, "channel");
            return channel.ShowAlgsSetupForm(owner);
        }

        /// <summary> Выдаёт диалоговое окно настройки калибровки видеоканала. </summary>
        /// <param name="channel"> Видеоканал, для которого выводится форма настройки. </param>
        /// <param name="owner"> Хэндл родительского окна. Если указано <see langword="null"/>, родительское окно = <see langword="null"/>. </param>
        /// <exception cref="ArgumentNullException"> Канал не задан. </exception>
        public void SetupTransformation(IVideoChannel channel, IWin32Window owner)
        {
            Verify.Argument.IsNotNull(channel, "channel");
            channel.SetupTransformation(owner);
        }

        #region Приватные методы

        private void KernelOnNumberRecognized(object sender, RecognizedEventArgs args)
        {
            var decision = args.Decision;
            // Blocked decisions are dropped silently, without raising the event or writing a log
            // entry.
            if(decision.IsBlocked) return;
            // Copied to a local so an unsubscription between the null check and the call cannot
            // cause a null invocation.
            var handler = NumberRecognized;
            if (handler != null)
            {
                try
                {
                    handler.Invoke(this, new NumberRecognizedEventArgs(args.Channel, new ExtPlateNumber(decision)));
                    Log.Info(string.Format("{0}: event {1} processed [{2}].", args.Channel.ChannelName,
                        "NumberRecognized", decision));
                }
                catch (Exception ex) when (!ex.IsCritical())
                {
                    Log.Error(string.Format("{0}: event {1} processed fail [{2}].", args.Channel.ChannelName,
                        "NumberRecognized", decision), ex);
                }
            }
            else
            {
                Log.Warn(string.Format("{0}: event {1} not contained subscribers.", args.Channel.ChannelName,
                    "NumberRecognized"));
            }
        }

        private IEnumerable<IVideoSourceProvider> LookupVideoSourceProviders()
        {
            var providers = new LinkedList<IVideoSourceProvider>();

            // Only assemblies next to this one whose names match dalledor.video*.dll are scanned;
            // subdirectories are not.
            var files = Directory.GetFiles(
                DirectoryNameGenerator.FromAssemblyLocation(), @"dalledor.video*.dll", SearchOption.TopDirectoryOnly);

            foreach (var file in files)
            {
                try
                {
                    var assembly = Assembly.LoadFrom(file);

                    // GetTypes throws when some types fail to load, and then the whole assembly is
                    // skipped by the catch below.
                    var providerTypes = assembly.GetTypes();

                    foreach (var providerType in providerTypes)
                    {
                        // Matches the interface by simple name only; any non-abstract type with a
                        // public parameterless constructor that implements it is instantiated.
                        if (providerType.GetInterface(typeof(IVideoSourceProvider).Name) != null
                            && !providerType.IsAbstract)
                        {
                            var provider = (IVideoSourceProvider)Activator.CreateInstance(providerType);

                            Log.DebugFormat("Загружен видеоисточник: {0} ({1}).", provider.Name, provider.Description);

                            providers.AddLast(provider);
                        }
                    }
                }
                catch (Exception ex) when (!ex.IsCritical())
                {
                    Log.Error(string.Format("Не удалось загрузить сборку с видеоисточником ({0}).", file), ex);
                }
            }

            return providers;
        }

        #endregion
    }
}
