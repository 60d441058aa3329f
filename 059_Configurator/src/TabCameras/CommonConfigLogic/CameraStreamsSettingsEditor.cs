/*
 * Wraps one camera's stream configuration. It makes an editor for every StreamTypes value, and it
 * passes formats, stream settings and the constant-receiving flag straight to the SecChannel. The
 * analyse and archive stream choices raise their events only when a non-null value differs from
 * the stored one. AdjustStreamsSettings resets either choice to Absent when the chosen stream is
 * disabled, so it belongs after any change to a stream's IsEnabled.
 */
using System;
using System.Collections.Generic;
using Gardalor.Config;
using Gardalor;
using Configurator.Common;

namespace Configurator.TabCameras.CommonConfigLogic
{
	internal partial class CameraStreamsSettingsEditor : ICameraStreamsSettingsEditor
	{
		private readonly SecChannel _camera;

		public CameraStreamsSettingsEditor(SecChannel camera)
		{
			_camera = camera;
			CameraStreamSettingsEditors = new Dictionary<StreamTypes, ICameraStreamSettingsEditor>();
			// Enum.GetValues yields every member, Absent included, so the map has a key for each
			// value; an editor for a type missing from StreamsSettings is still created and fails
			// only when it is used.
			foreach (StreamTypes streamType in Enum.GetValues(typeof(StreamTypes)))
			{
				var editor = new CameraStreamSettingsEditor(camera, streamType);
				CameraStreamSettingsEditors[streamType] = editor;
			}
		}

		public event Action AnalyseStreamTypeChanged;

		public event Action ArchiveStreamTypeChanged;

		public StreamTypes? AnalyseStreamType
		{
			get => _camera.AnalyseStreamType;
            set
            {
				if (!value.HasValue) return;

				// An equal value returns early, so listeners hear only of real changes, not of a
				// re-set of the same choice.
				if (_camera.AnalyseStreamType == value.Value) return;
				_camera.AnalyseStreamType = value.Value;
				AnalyseStreamTypeChanged?.Invoke();
            }
        }

		public StreamTypes? ArchiveStreamType
        {
			get => _camera.ArchiveStreamType;
            set
            {
				if (!value.HasValue) return;
				if (_camera.ArchiveStreamType == value.Value) return;

				_camera.ArchiveStreamType = value.Value;
				ArchiveStreamTypeChanged?.Invoke();
            }
        }

        public Dictionary<StreamTypes, ICameraStreamSettingsEditor> CameraStreamSettingsEditors { get; }

        public Dictionary<StreamTypes, CameraStreamSettings> CameraStreamSettings
		{
			get => _camera.StreamsSettings;
			set => _camera.StreamsSettings = value;
		}

        public bool? IsConstantReceivingStreamsEnabled
        {
			get => _camera.IsConstantReceivingStreamsEnabled;
			// Null stores false, so reading back after a null set gives false.
			set => _camera.IsConstantReceivingStreamsEnabled = value ?? false;
        }

		public void SetStreamFormat(VideoStreamFormats videoStreamFormat, StreamTypes streamType) => _camera.StreamsSettings[streamType].Parameters.StreamFormat = videoStreamFormat;

        public VideoStreamFormats GetStreamFormat(StreamTypes streamType)
        {
            return _camera.StreamsSettings[streamType].Parameters.StreamFormat;
        }

        public void AdjustStreamsSettings()
        {
			var archiveStream = _camera.ArchiveStreamType;
			// An Absent choice is looked up too, so StreamsSettings needs an Absent entry or this
			// throws; these resets raise no change event, unlike the setters.
			if (!_camera.StreamsSettings[archiveStream].IsEnabled)
			{
				_camera.ArchiveStreamType = StreamTypes.Absent;
			}

			var analyseStream = _camera.AnalyseStreamType;
			if (!_camera.StreamsSettings[analyseStream].IsEnabled)
			{
				_camera.AnalyseStreamType = StreamTypes.Absent;
			}
		}
    

        /// <summary>
        /// One camera, so the count is 1 when the flag is set and 0 otherwise.
        /// </summary>
        public int GetCountOfCamerasWithConstantReceivingStreamsIsActive() => _camera.IsConstantReceivingStreamsEnabled ? 1 : 0;
}
}
