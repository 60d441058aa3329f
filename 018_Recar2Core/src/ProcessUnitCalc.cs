/*
 * Runs the per-frame pipeline for one video channel. It detects motion, recognizes plates on a
 * cloned frame when motion is present, and makes decisions over the resulting frame record. Each
 * decision is then blocked or passed and handed to an aggregator. Detection prefers an external
 * motion flag set through SetMotionState and falls back to the composite algorithm, and
 * MotionDetectMethod chooses which of these sources apply. Stage only moves forward as a frame
 * gets further through the pipeline, and MotionChanged fires whenever the motion flag differs from
 * the previous frame's.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Dalledor;
using Dalledor.Diagnostics.Logs;
using Recar2.Algorithms;
using Recar2.Algorithms.Primitives;
using Recar2.Core;
using Recar2.ProcessUnit;
using Recar2.Shared;
using static Dalledor.Diagnostics.Logs.Tracing;
using NFrameInfo = Recar2.Algorithms.FrameInfo;

namespace Recar2.Core {
    sealed class ProcessUnitCalc : IDisposable {
        private static readonly ILog Log = LogManager.GetCurrentClassLog();

        #region e:MotionChanged

        public event EventHandler<MotionDetectedEventArgs> MotionChanged;

        #endregion

        private readonly CompositeAlgorithm _algorithm;

        /// <summary>
        /// Motion flag of the previous processed frame; it starts false, so the first frame with
        /// motion raises MotionChanged.
        /// </summary>
        private bool _prevHasMotion;
        private readonly IDecisionBlocker _decisionBlocker;
        private readonly IDecisionAggregator _decisionAggregator;
        private readonly IVideoChannel _videoChannel;
        /// <summary>
        /// Latest value from SetMotionState, read on each Process call when the external source is
        /// enabled.
        /// </summary>
        private bool _externalHasMotion;
        private readonly ExternalMotionAlg _externalMotionAlg;

        public TimeSpan DecisionKeepTimeout { get; set; }
        public int FrozenCounter { get; set; }
        public ProcessUnitStage Stage { get; set; } = ProcessUnitStage.Unknown;
        public bool IsCopyImagesInMotionsFrames { get; set; }
        public MotionDetectMethod MotionDetectMethod { get; set; }

        public ProcessUnitCalc(
            IVideoChannel videoChannel, CompositeAlgorithm algorithm, IDecisionBlocker decisionBlocker, IDecisionAggregator decisionAggregator)
        {
            Verify.Argument.IsNotNull(videoChannel, nameof(videoChannel));
            Verify.Argument.IsNotNull(algorithm, nameof(algorithm));
            Verify.Argument.IsNotNull(decisionBlocker, nameof(decisionBlocker));
            Verify.Argument.IsNotNull(decisionAggregator, nameof(decisionAggregator));

            _videoChannel = videoChannel;
            _algorithm = algorithm;
            _decisionBlocker = decisionBlocker;
            _decisionAggregator = decisionAggregator;
            _externalMotionAlg = new ExternalMotionAlg();
        }

        public void Dispose() {
        }

        private bool _isFirstFrameWithMotion = true;

        private static readonly Decision[] NoDecisions = new Decision[0];

        public Decision[] Process(NFrameInfo frame, out bool hasMotion, CancellationToken cancellation = default) {
            // AdvanceStageTo never lowers Stage, so a later stage reached on an earlier frame
            // stays in place.
            AdvanceStageTo(ProcessUnitStage.NoMotion);

            var detect = Detect(frame.Matrix);
            // When no detection source applies, the frame yields no decisions, and the motion
            // state is left as it was with no MotionChanged raised.
            if (detect.IsFailed) {
                hasMotion = false;
                return Preallocated<Decision>.EmptyArray;
            }

            hasMotion = detect.Result.Motion.IsPresent;
            if (hasMotion)
                AdvanceStageTo(ProcessUnitStage.Motion);

            if (hasMotion != _prevHasMotion) {
                RaiseMotionChanged(frame, hasMotion);
                _prevHasMotion = hasMotion;
            }

            // Recognition and the stored frame record both use a clone of the frame matrix, not
            // the caller's instance.
            var visual = frame.Matrix?.Clone();
            var variants = PlateVariant.NoVariants;
            if (hasMotion) {
                AdvanceStageTo(ProcessUnitStage.Locate);

                if (visual != null) {
                    variants = RecognizeByVariants(visual, cancellation).ToArray();
                    if (variants.Any())
                        AdvanceStageTo(ProcessUnitStage.Recognition);
                }
            }

            var data = new NFrameInfo(
                visual, frame.TimeStamp, variants, detect.Result.Motion, detect.Result.Vehicle, frame.Metadata?.Clone());
            // Decisions are requested for every frame that passes detection, with or without
            // motion or variants.
            var predecisions = MakeDecision(data).ToArray();

            // ToArray forces the lazy filter to run here, so blocking and aggregation happen once
            // for each decision.
            var decisions = FilterDecision(predecisions).ToArray();
            if (decisions.Any())
                AdvanceStageTo(ProcessUnitStage.Decision);

            if (_isFirstFrameWithMotion && hasMotion)
                _isFirstFrameWithMotion = false;

            return decisions;
        }

        /// <summary>
        /// Recognizes and decides on a single matrix directly, bypassing motion detection, stage
        /// tracking, blocking and aggregation.
        /// </summary>
        public IReadOnlyCollection<Decision> Recognize(Matrix matrix, CancellationToken cancellationToken = default) {
            var algorithm = _algorithm;
            var variants = algorithm.Recognize(matrix, cancellationToken);
            return algorithm.MakeDecisions(matrix, variants);
        }

        public IReadOnlyCollection<PlateVariant> RecognizeByVariants(Matrix matrix, CancellationToken cancellationToken = default) {
            return _algorithm.Recognize(matrix, cancellationToken);
        }

        /// <summary>
        /// Takes effect on the next Process call, and only when MotionDetectMethod includes the
        /// external plugin.
        /// </summary>
        public void SetMotionState(bool state) {
            _externalHasMotion = state;
        }

        /// <summary>
        /// The external result is used only when it reports motion. Otherwise a non-failed
        /// algorithm result is used, and the external result is the last resort, which is itself
        /// Failed when the external source is disabled.
        /// </summary>
        private DetectFrameResult Detect(Matrix matrix) {
            var externalResult = DetectByExternal();
            if (externalResult.IsFailed == false)
                if (externalResult.Result.Motion.IsPresent)
                    return externalResult;

            var result = DetectByAlgorithm(matrix);
            if (result.IsFailed == false)
                return result;

            return externalResult;
        }

        private DetectFrameResult DetectByExternal() {
            if (this.MotionDetectMethod == MotionDetectMethod.ExternalPlugin
                || this.MotionDetectMethod == MotionDetectMethod.VideoProcessingOrExternalPlugin) {
                var detection = _externalMotionAlg.Detect(_externalHasMotion);
                // The external flag supplies both values of the result.
                return new DetectFrameResult(new DetectResult(detection, detection));
            }

            return DetectFrameResult.Failed;
        }

        private DetectFrameResult DetectByAlgorithm(Matrix matrix) {
            // With Never, detection does not fail: it returns a fixed result built from Present
            // and NotPresent instead of running the algorithm.
            if (this.MotionDetectMethod == MotionDetectMethod.Never)
                return new DetectFrameResult(new DetectResult(DetectionResult.Present, DetectionResult.NotPresent));

            var algorithm = _algorithm;
            if ((this.MotionDetectMethod == MotionDetectMethod.VideoProcessing
                || this.MotionDetectMethod == MotionDetectMethod.VideoProcessingOrExternalPlugin) && algorithm != null)
                return new DetectFrameResult(algorithm.Detect(matrix));

            return DetectFrameResult.Failed;
        }

        private void RaiseMotionChanged(NFrameInfo frame, Boolean hasMotion) {
            MotionChanged?.Invoke(this, new MotionDetectedEventArgs(_videoChannel, frame.Matrix, hasMotion));
        }

        /// <summary>
        /// Only raises Stage, comparing by the enum's underlying values.
        /// </summary>
        private void AdvanceStageTo(ProcessUnitStage stage) {
            if (Stage < stage)
                Stage = stage;
        }

        private MotionData ResetCarDetector(ProcessUnitStage stage, DateTime motionStart) {
            return null;
        }

        private IEnumerable<Decision> MakeDecision(IFrameInfo frame) {
            var algorithm = _algorithm;
            if (algorithm != null) {
                return algorithm.MakeDecisions(frame);
            }

            return Preallocated<Decision>.EmptyArray;
        }

        /// <summary>
        /// Lazy iterator: null entries are skipped, and blocked entries are marked with the
        /// blocker's reason but still yielded. Every non-null decision goes to the aggregator with
        /// the keep timeout and frozen counter.
        /// </summary>
        private IEnumerable<Decision> FilterDecision(IReadOnlyCollection<Decision> decisions) {
            foreach (var d in decisions) {
                if (d == null) continue;
                Tracer?.Write($"{_videoChannel}: pre decision: {d.ToShortString()}, frames: {d.Frames?.Count() ?? 0}.");

                string reason;
                if (_decisionBlocker.ShouldBlock(d, out reason)) {
                    d.IsBlocked = true;
                    d.BlockedReason = reason;
                    Log.Info($"{_videoChannel}: blocked decision {d.ToShortString()} ({reason}).");
                }

                _decisionAggregator.AddDecision(_videoChannel, d, DecisionKeepTimeout, FrozenCounter);

                yield return d;
            }
        }
    }
}
