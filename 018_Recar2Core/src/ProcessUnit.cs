/*
 * Runs plate recognition for one video channel. It works either synchronously, on a single image
 * or frame, or on a background thread that consumes frames pushed through
 * IFrameLimited.ProcessVideoFrame into a bounded FrameQueue. The worker thread takes copies of
 * queued frames through FrameQueueSource and runs them through a ProcessUnitCalc built on the
 * shared composite algorithm, decision blockers and aggregator. It hands each resulting decision
 * to an event queue that raises NumberRecognized. The expected order is construct, then
 * Initialize, then Start and Stop. Suspension parks the worker on _ewhActivate without discarding
 * its calc, while a new CancellationTokenSource per Start signals stopping.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Dalledor.Diagnostics;
using Dalledor.Diagnostics.Logs;
using Recar2.Algorithms;
using Recar2.Algorithms.Primitives;
using Recar2.DecisionBlocker;
using Recar2.ProcessUnit;
using Argument = Dalledor.Verify.Argument;

namespace Recar2.Core
{
	internal sealed class ProcessUnit : IFrameLimited, IDisposable
	{
		#region Fields

		/// <summary>
		/// Created lazily by ProcessFrame and reused by later ProcessFrame calls. It is separate
		/// from the per-call calcs of ProcessImage and the calc owned by the worker thread.
		/// </summary>
		private ProcessUnitCalc _calc;
		private readonly ILog Log;
		private Thread _thread;
		/// <summary>
		/// Capacity last applied to _frameBuffer. ProcessVideoFrame compares it with the
		/// configuration on every frame, so a changed FrameQueueSize takes effect without a
		/// restart.
		/// </summary>
		private int _frameQueueSize;
		private readonly FrameQueue _frameBuffer;
		/// <summary>
		/// Created in Initialize and null before that, which is why ProcessVideoFrame and
		/// PerformanceData use null-conditional access.
		/// </summary>
		private FrameQueuePerfomanceCounter _frameBufferPerfomanceCounter;
		/// <summary>
		/// Signaled while not suspended. While suspended, the worker waits on it together with the
		/// cancellation handle.
		/// </summary>
		private readonly ManualResetEvent _ewhActivate;
		/// <summary>
		/// Set by the producer after each enqueue and reset by FrameQueueSource when it finds the
		/// queue empty.
		/// </summary>
		private readonly ManualResetEvent _ewhGotFrame;
		private readonly LimitedConcurrencyEventQueue<DecisionEventArgs> _recognizedEventArgsQueue;
		/// <summary>
		/// Replaced in Start and read by Stop, Dispose and the new worker thread, hence volatile.
		/// </summary>
		private volatile CancellationTokenSource _stopCancellationSource;
		private readonly IDecisionBlocker _decisionBlocker;
		private readonly IDecisionAggregator _decisionAggregator;
		private ImageMetadataHelper _metadataHelper;
		private readonly CompositeAlgorithm _compositeAlgorithm;
		private readonly DecisionHelper _decisionHelper;
		private readonly FrozenDecisionBlocker _frozenDecisionBlocker;

		/// <summary>
		/// Written by SetMotionState from any caller and passed to the calc before every frame the
		/// worker processes.
		/// </summary>
		private bool _externalMotionFlag;

		private bool _isSuspended;
		/// <summary>
		/// Every this many processed frames, the worker publishes calc.Stage to BestAverageStage
		/// and resets calc.Stage to Unknown. After frames 1 to 10 the counter is 10, so the stage
		/// is published at the start of the eleventh iteration.
		/// </summary>
		private const int BestStateRefreshInterval = 10;
		private int _bestStateRefreshIntervalFrameCount;

		#endregion

		#region Public Methods

		/// <summary>
		/// Recognize plates on <see cref="Matrix"/>
		/// </summary>
		/// <param name="matrix">input matrix. Plates are searched on this matrix</param>
		/// <param name="cancellationToken">A token that enables the processing to be canceled. Processing will proceed 
		/// to the point until is requested or process completed</param>
		/// <returns>recognized plates</returns>
		public IEnumerable<Decision> ProcessImage(
			Matrix matrix,
			CancellationToken cancellationToken = default(CancellationToken))
		{
			Verify.Argument.IsNotNull(matrix, nameof(matrix));
			MustBeInitialized();

			// An empty matrix returns the shared empty array without creating a calc.
			if(matrix.Width == 0 || matrix.Height == 0)
				return Preallocated<Decision>.EmptyArray;

			// Each call gets its own calc, disposed on exit, so nothing carries over to the frame
			// stream or to later calls.
			using(ProcessUnitCalc calc = CreateCalc())
			{
				if(cancellationToken.IsCancellationRequested)
					return Preallocated<Decision>.EmptyArray;

				return calc.Recognize(matrix, cancellationToken);
			}
		}

		/// <summary>
		/// Recognize plates on <see cref="Matrix"/>
		/// </summary>
		/// <param name="matrix">input matrix. Plates are searched on this matrix</param>
		/// <param name="cancellationToken">A token that enables the processing to be canceled. Processing will proceed 
		/// to the point until is requested or process completed</param>
		/// <returns>plate variants</returns>
		public IEnumerable<PlateVariant> ProcessImageByVariants(Matrix matrix,
			CancellationToken cancellationToken = default(CancellationToken))
		{
			Verify.Argument.IsNotNull(matrix, nameof(matrix));
			MustBeInitialized();

			if(matrix.Width == 0 || matrix.Height == 0)
				return PlateVariant.NoVariants;


			using(ProcessUnitCalc calc = CreateCalc())
			{
				if(cancellationToken.IsCancellationRequested)
					return PlateVariant.NoVariants;

				return calc.RecognizeByVariants(matrix, cancellationToken);
			}
		}

		/// <summary>
		/// Process single frame
		/// </summary>
		/// <param name="frame">frame to process</param>
		/// <param name="hasMotion">out parameter. Whether motion are detected</param>
		/// <param name="cancellationToken">A token that enables the processing to be canceled. Processing will proceed 
		/// to the point until is requested or process completed</param>
		/// <returns></returns>
		public Decision[] ProcessFrame(FrameInfo frame,
		                               out bool hasMotion,
		                               CancellationToken cancellationToken = default(CancellationToken))
		{
			Verify.Argument.IsNotNull(frame, nameof(frame));
			MustBeInitialized();

			// Assigned first so the out value is defined on the early cancellation return.
			hasMotion = false;

			// The cached calc keeps its state between ProcessFrame calls, unlike ProcessImage.
			if(_calc == null)
				_calc = CreateCalc();

			if(cancellationToken.IsCancellationRequested)
				return Preallocated<Decision>.EmptyArray;

			return _calc.Process(frame, out hasMotion, cancellationToken);
		}

		public event EventHandler<MotionDetectedEventArgs> MotionDetected;
		public event EventHandler<DecisionEventArgs> NumberRecognized;

		#endregion

		#region Public Properties

		public ProcessUnitConfiguration Configuration { get; }
		public IVideoChannel VideoChannel { get; }

		/// <summary>
		/// Just pass-trough factory. Provides creation of algorithms
		/// </summary>
		public CorePhasesFactory PhasesFactory { get; private set; }

		public MotionDetectionAlg MotionAlgorithm
		{
			get
			{
				// The as-cast yields null when the motion phase is of another type.
				return _compositeAlgorithm.PhasesProvider.MotionDetectionPhase as MotionDetectionAlg;
			}
		}

		public ConvenientAlgorithm ConvenientAlgorithm
		{
			get { return _compositeAlgorithm.PhasesProvider.ConvenientAlgorithm; }
		}

		public bool IsInitialized { get; private set; }
		public bool IsDisposed { get; private set; }

		/// <summary>
		/// Если поток запущен, то мы его можем заморозить, не поторя состояния (в отличии от Start/Stop).
		/// Перед обнаружением распознавания замороженного потока, он будет разморожен средствами класса
		/// </summary>
		public bool IsSuspended
		{
			get { return _isSuspended; }
			set
			{
				// Assigning the current value does nothing. Suspending marks the stage NotActive
				// for display and resets _ewhActivate so the worker blocks at its next check;
				// resuming sets it again.
				if(value != _isSuspended)
				{
					if(value)
					{
						// need update information about status in UI
						BestAverageStage = ProcessUnitStage.NotActive;
						_ewhActivate.Reset();
					}
					else
					{
						_ewhActivate.Set();
					}

					_isSuspended = value;
				}
			}
		}

		public bool IsStarted { get; private set; }

		public ProcessUnitStage BestAverageStage { get; private set; }

		public string BestAverageStateAsString
		{
			get
			{
				int queueCount = _frameBuffer.Count;
				// When not initialized, NotActive is shown whatever stage is stored. With three
				// buffered frames, the text is the stage name followed by " - 3".
				string stageName = IsInitialized ? BestAverageStage.ToLocalizedString() : ProcessUnitStage.NotActive.ToLocalizedString();

				return string.Format("{0} - {1}", stageName, queueCount);
			}
		}

		public int BufferedFrameCount
		{
			get { return _frameBuffer.Count; }
		}

		public ProcessUnitPerformanceData PerformanceData
		{
			get
			{
				// A new snapshot on every read; all values are zero before Initialize creates the
				// counter.
				return new ProcessUnitPerformanceData()
				{
					TotalFrameCount = _frameBufferPerfomanceCounter?.Added ?? 0,
					LastTotalFrameCount = _frameBufferPerfomanceCounter?.LastAdded ?? 0,
					MissingFrameCount = _frameBufferPerfomanceCounter?.Missing ?? 0,
					LastMissingFrameCount = _frameBufferPerfomanceCounter?.LastMissing ?? 0,
					Fps = _frameBufferPerfomanceCounter?.Fps ?? 0,
				};
			}
		}

		#endregion

		#region Ctor

		internal ProcessUnit(ProcessUnitInitParameters parameters)
		{
			Verify.Argument.IsNotNull(parameters, nameof(parameters));
			Verify.Argument.IsTrue(parameters.VideoChannel != null, nameof(parameters),
			                       $"{nameof(parameters.VideoChannel)} must be specified.");
			Verify.Argument.IsTrue(parameters.DecisionHelper != null, nameof(parameters),
			                       $"{nameof(parameters.DecisionHelper)} must be specified.");
			Verify.Argument.IsTrue(parameters.Configuration != null, nameof(parameters),
			                       $"{nameof(parameters.Configuration)} must be specified.");
			VideoChannel = parameters.VideoChannel;
			_decisionHelper = parameters.DecisionHelper;
			Configuration = parameters.Configuration;
			Log = VideoChannel.Log;

			// Decisions pass through this queue so that NumberRecognized is raised from the
			// queue's tasks rather than from the worker thread. maxConcurrentTasks is set to 1.
			_recognizedEventArgsQueue = new LimitedConcurrencyEventQueue<DecisionEventArgs>(
				OnNumberRecognizedFromQueue,
				taskMaxWorkingTime: 35,
				maxConcurrentTasks: 1);

			// The activate event starts signaled so a freshly started worker is not blocked; the
			// got-frame event starts unsignaled.
			_ewhActivate = new ManualResetEvent(true);
			_ewhGotFrame = new ManualResetEvent(false);

			// Blockers are composed in the order duplicate, frozen, directional. The frozen one is
			// also kept in its own field.
			_decisionBlocker = new CompositeDecisionBlocker(new IDecisionBlocker[] {
				new DuplicateDecisionBlocker(Configuration, parameters.DecisionHelper, parameters.VideoChannel),
				_frozenDecisionBlocker = new FrozenDecisionBlocker(Configuration, parameters.DecisionHelper, parameters.VideoChannel),
				new DirectionalDecisionBlocker(Configuration),
			});

			_decisionAggregator = new CompositeDecisionAggregator(new IDecisionAggregator[]
			{
				parameters.DecisionHelper
			});

			// Must follow the assignments above, because CreateCompositeAlgorithm reads
			// Configuration and _decisionHelper and sets PhasesFactory.
			_compositeAlgorithm = CreateCompositeAlgorithm(parameters);

			_frameQueueSize = Configuration.Parameters.FrameQueueSize;
			_frameBuffer = new FrameQueue(_frameQueueSize);
		}

		#endregion

		#region Dispose

		public void Dispose()
		{
			// Repeated calls are ignored. A running thread is stopped and awaited before its wait
			// handles and the recognition queue are disposed.
			if(IsDisposed) return;

			Stop();
			_thread?.Join();

			_recognizedEventArgsQueue.Dispose();
			_stopCancellationSource?.Dispose();
			_ewhActivate.Dispose();
			_ewhGotFrame.Dispose();
			// Called once the worker has been joined, so the algorithm is no longer in use by
			// ProcThread.
			_compositeAlgorithm.Dispose();

			IsDisposed = true;
		}

		#endregion

		#region Start and Stop

		/// <summary>
		/// Throws if already initialized or disposed. A new performance counter is created here, so
		/// frame counts restart with each Initialize.
		/// </summary>
		public void Initialize()
		{
			Verify.State.IsFalse(IsInitialized, $"{nameof(ProcessUnit)} is already initialized.");
			Verify.State.IsNotDisposed(this, IsDisposed);

			_frameBufferPerfomanceCounter = new FrameQueuePerfomanceCounter();

			_compositeAlgorithm.VideoChannelName = VideoChannel.ChannelName;
			// Paired with the unsubscribe in Deinit.
			VideoChannel.ChannelNameChanged += VideoChannelOnChannelNameChanged;

			IsInitialized = true;
		}

		public void Deinit()
		{
			VideoChannel.ChannelNameChanged -= VideoChannelOnChannelNameChanged;

			// The event queue is kept so the unit can be initialized and started again; it is
			// disposed in Dispose.
			Stop();
			// Frames still queued are dropped.
			_frameBuffer.Clear();
			IsInitialized = false;
		}

		/// <summary>
		/// The stage, got-frame event, frame buffer and decision helper are reset so a new run
		/// starts without leftovers from the previous one.
		/// </summary>
		public void Start()
		{
			Verify.State.IsFalse(IsStarted, "Already started.");
			Verify.State.IsNotDisposed(this, IsDisposed);

			BestAverageStage = ProcessUnitStage.Unknown;
			_ewhGotFrame.Reset();
			_frameBuffer.Clear();

			_decisionHelper.Reset();

			// final join and abort
			try
			{
				// Stop only cancels the token, so a worker from an earlier run may still be alive.
				// It gets 100 ms to finish before it is aborted.
				if(_thread != null)
				{
					try
					{
						if(_thread.IsAlive)
						{
							_thread.Join(100);
							if(_thread.IsAlive)
							{
								_thread.Abort();
							}
						}
					}
					finally
					{
						// The reference is cleared even if Join or Abort throws; such an exception
						// is logged as a warning below.
						_thread = null;
					}
				}
			}
			catch(Exception e) when(!e.IsCritical())
			{
				Log.Warn($"Try to stop bad thread.", e);
			}



			// Each run gets a fresh token source; the old one is disposed only after the old
			// thread has been handled above.
			_stopCancellationSource?.Dispose();
			_stopCancellationSource = new CancellationTokenSource();


			_thread = new Thread(() => ProcThread(_stopCancellationSource.Token))
			{
				IsBackground = true,
				Name = $"ProcessUnitThread [{VideoChannel}]"
			};

			_thread.Start();
			IsStarted = true;
		}

		/// <summary>
		/// Does nothing when not started. Cancelling wakes the worker from any wait, because the
		/// token's WaitHandle is part of every wait set in ProcThread and FrameQueueSource.
		/// </summary>
		public void Stop()
		{
			if(!IsStarted) return;

			if(_thread != null)
			{
				_stopCancellationSource.Cancel();
				_frameBuffer.Clear();
			}

			BestAverageStage = ProcessUnitStage.Unknown;
			IsStarted = false;
			// Clearing suspension sets _ewhActivate, so the next Start does not begin blocked.
			IsSuspended = false;
		}

		public void SetMotionState(bool state)
		{
			_externalMotionFlag = state;
		}


		private CompositeAlgorithm CreateCompositeAlgorithm(ProcessUnitInitParameters parameters)
		{
			IModelProvider modelProvider = parameters.ModelProvider;
			IStencilWeightsProvider stencilWeightsProvider = parameters.StencilWeightsProvider;
			bool denormalizeToCyrillic = parameters.HasFlag(ProcessRfmUnitFlags.DenormalizeToCyrillic);

			CompositeConfiguration compositeConfiguration = Configuration.CompositeConfiguration;

			PhasesFactory = new CorePhasesFactory(compositeConfiguration, denormalizeToCyrillic, modelProvider,
			                                      stencilWeightsProvider, _decisionHelper.KnownPlatesAlgorithm, null);

			var compositeAlgorithmFactory = new CompositeAlgorithmFactory(PhasesFactory);
			return compositeAlgorithmFactory.CreateAlgorithm();
		}

		#endregion


		#region Private Methods

		private void MustBeInitialized()
		{
			Verify.State.IsTrue(IsInitialized, $"{nameof(ProcessUnit)} is not initialized.");
		}


		/// <summary>
		/// Вызов изнутри алгоритма
		/// Событие вызывается не напрямую, а из очереди. Есть вероятность, что на это событие попадет несколько потоков и 
		/// случится коллизия внутри событий
		/// </summary>
		/// <param name="decision"></param>
		private void RaiseNumberRecognized(Decision decision)
		{
			var args = new DecisionEventArgs(decision);

			// When enabled, the best frame is stamped with its time, date and channel name before
			// the event is queued. If rendering fails, the error is logged and the decision is
			// still queued.
			if(Utils.ShowDateWithCam)
			{
				FrameInfo frameInfo = args.Decision.BestFrame as FrameInfo;
				if(frameInfo != null)
				{
					string text = $"{frameInfo.TimeStamp:HH:mm:ss dd.MM.yyyy}_{VideoChannel.ChannelName}";

					// Created lazily on first use and then reused.
					if(_metadataHelper == null)
						_metadataHelper = new ImageMetadataHelper();

					try
					{
						_metadataHelper.RenderMetadata(frameInfo, text);
					}
					catch(Exception e) when(!e.IsCritical())
					{
						Log.Error($"{nameof(ImageMetadataHelper.RenderMetadata)}() failed.", e);
					}
				}
			}

			// Decisions with an undefined plate are queued at low priority, all others at high
			// priority.
			EventArgPriority priority = args.Decision.Plate.IsUndefined ? EventArgPriority.Low : EventArgPriority.High;
			_recognizedEventArgsQueue.TryAddEvent(args, priority);
		}

		private void OnNumberRecognizedFromQueue(DecisionEventArgs args)
		{
			NumberRecognized?.Invoke(this, args);
		}

		/// <summary>
		/// Событие MontiorStateChanged выстреливает только в том ProcUnit, где пришло описание движения
		/// Если было 3 камеры, одна показывает движение, то в остальных событие не выстреливает
		/// 
		/// В новой схеме - все 3 камеры будут расспознавать, значит все 3 выстрелят
		/// </summary>
		private void AlgOnMotionChanged(object sender, MotionDetectedEventArgs args)
		{
			// The delegate is copied so that the null check and the call use the same instance.
			// BeginInvoke runs the handlers asynchronously, so the thread raising motion changes
			// does not wait for them.
			EventHandler<MotionDetectedEventArgs> target = MotionDetected;
			if(target != null)
				target.BeginInvoke(this, args, OnMotionDetectProcessed, target);
		}

		private void OnMotionDetectProcessed(IAsyncResult ar)
		{
			var handler = (EventHandler<MotionDetectedEventArgs>)ar.AsyncState;
			try
			{
				// EndInvoke rethrows any exception from a handler, which is logged here instead of
				// being lost.
				handler.EndInvoke(ar);
			}
			catch(Exception e) when(!e.IsCritical())
			{
				Log.Error("ProcessUnit.OnMotionDetectProcessed failed.", e);
			}
		}

		#endregion

		#region IFrameLimited

		void IFrameLimited.ProcessVideoFrame(Matrix matrix, DateTime created, IFrameMetadata metadata)
		{
			// Runs on the producer's thread. The capacity is re-read on each frame before
			// enqueuing.
			if(Configuration.Parameters.FrameQueueSize != _frameQueueSize)
			{
				_frameQueueSize = Configuration.Parameters.FrameQueueSize;
				_frameBuffer.Capacity = _frameQueueSize;
			}

			var enqueueResult = _frameBuffer.Enqueue(matrix, created, metadata);
			_frameBufferPerfomanceCounter?.Enqueue(enqueueResult, created);
			// Wakes a FetchFrame that is waiting on an empty queue.
			_ewhGotFrame.Set();
		}

		private void VideoChannelOnChannelNameChanged(object sender, EventArgs args)
		{
			// Keeps the algorithm's channel name in sync with the video channel after renames.
			_compositeAlgorithm.VideoChannelName = VideoChannel.ChannelName;
		}

		#endregion

		private enum FetchFrameResult
		{
			Success = 0,
			TaskCanceled = 1,
		}

		private interface IFrameSource
		{
			FetchFrameResult FetchFrame(FrameInfo frame);
		}

		/// <summary>
		/// Blocks the worker until a frame can be copied out of the queue or the run is cancelled.
		/// </summary>
		private sealed class FrameQueueSource : IFrameSource
		{
			private readonly FrameQueue _frameBuffer;
			private readonly EventWaitHandle _evtGotFrame;
			private readonly WaitHandle[] _cancelOrGotFrame;
			private readonly object _syncRoot = new object();

			public FrameQueueSource(FrameQueue frameBuffer, WaitHandle evtCancel, EventWaitHandle evtGotFrame)
			{
				_frameBuffer = frameBuffer;
				_evtGotFrame = evtGotFrame;
				_cancelOrGotFrame = new WaitHandle[] { evtCancel, evtGotFrame };
			}

			/// <summary>
			/// Under the lock, it tries to dequeue and, on success, copies the frame into the
			/// caller's instance. Otherwise it resets the got-frame event and waits outside the
			/// lock. WaitAny returns the lowest signaled index, so when cancellation and a new
			/// frame arrive together, index 0 (cancel) wins and TaskCanceled is returned.
			/// </summary>
			public FetchFrameResult FetchFrame(FrameInfo frame)
			{
				// if frame not fetched, we should repeatly wait and seek a frame
				while(true)
				{
					lock(_syncRoot)
					{
						FrameInfo dequeued = _frameBuffer.TryDequeue();
						if (dequeued != null)
						{
							//work with copy only
							dequeued.CopyTo(frame, true);
							return FetchFrameResult.Success;
						}

						_evtGotFrame.Reset();
					}

					if (WaitHandle.WaitAny(_cancelOrGotFrame) == 0)
						break;
				}

				return FetchFrameResult.TaskCanceled;
			}
		}

		private void ProcThread(CancellationToken cancellation)
		{
			// Index 0 is cancellation, so a result of 0 from WaitAny means stop.
			var waitHandles = new[] { cancellation.WaitHandle, _ewhActivate };

			var frameSource = new FrameQueueSource(_frameBuffer, cancellation.WaitHandle, _ewhGotFrame);

			try
			{
				// One calc serves the whole run, so its state carries from frame to frame; it is
				// disposed when the loop exits.
				using(ProcessUnitCalc calc = CreateCalc())
				{
					calc.MotionChanged += AlgOnMotionChanged;

					while(!cancellation.IsCancellationRequested)
					{
						try
						{
							if(_bestStateRefreshIntervalFrameCount >= BestStateRefreshInterval)
							{
								_bestStateRefreshIntervalFrameCount = 0;
								BestAverageStage = calc.Stage;
								calc.Stage = ProcessUnitStage.Unknown;
							}

							// While suspended, the stage is shown as NotActive and the thread
							// blocks until resumed or cancelled. Suspension is checked again
							// because it may have been set anew before the thread woke.
							if(IsSuspended)
							{
								_bestStateRefreshIntervalFrameCount = 0;
								calc.Stage = ProcessUnitStage.NotActive;
								BestAverageStage = calc.Stage;
								if(WaitHandle.WaitAny(waitHandles) == 0)
									break;

								// need to check suspension once again
								if(IsSuspended)
									continue;
							}


							// A new FrameInfo each iteration receives a copy, so the calc never
							// holds the queue's own frame.
							var frame = new FrameInfo();
							var fetchFrameResult = frameSource.FetchFrame(frame);
							if(fetchFrameResult == FetchFrameResult.TaskCanceled)
								break;


							// The motion flag and detect method are read on every frame, so
							// changes apply without restarting.
							calc.SetMotionState(_externalMotionFlag);
							calc.MotionDetectMethod = Configuration.Parameters.MotionDetectMethod;

							Decision[] decisions;
							bool dummyHasMotion;
							decisions = calc.Process(frame, out dummyHasMotion, cancellation);

							// Decisions from a frame that finished during cancellation are
							// discarded.
							if(cancellation.IsCancellationRequested)
								break;


							foreach(Decision decision in decisions)
								RaiseNumberRecognized(decision);


							_bestStateRefreshIntervalFrameCount++;
						}
						catch(Exception e) when(!e.IsCritical() && !(e is ThreadAbortException) && !(e is OperationCanceledException))
						{
							Log.Error($"{nameof(ProcThread)} fail.", e);
						}
					}
				}
			}
			catch(ThreadAbortException e)
			{
				Log.Warn($"{nameof(ProcessUnit)} Thread: abnormal termination (aborted).", e);
			}
			catch(OperationCanceledException e)
			{
				Log.Warn($"{nameof(ProcessUnit)} Thread: cancellation.", e);
			}

		}

		#region

		private ProcessUnitCalc CreateCalc()
		{
			// Every calc shares the same composite algorithm, blocker and aggregator instances.
			// The settings from the configuration are copied once when the calc is created.
			return new ProcessUnitCalc(VideoChannel,
			                           _compositeAlgorithm,
			                           _decisionBlocker,
			                           _decisionAggregator)
			{
				IsCopyImagesInMotionsFrames = Configuration.Parameters.IsCopyImagesInMotionsFrames,
				MotionDetectMethod = Configuration.Parameters.MotionDetectMethod,
				DecisionKeepTimeout = Configuration.Parameters.DecisionKeepTimeout,
				FrozenCounter = Configuration.Parameters.FrozenCounter,
			};
		}

		#endregion

	}
}
