/*
 * Editor over all stream types of the cameras being configured. It selects the analysis and
 * archive streams and raises an event when either changes. It exposes per-stream editors and
 * settings keyed by StreamTypes, gets and sets the format per stream, and counts cameras with
 * constant receiving active.
 */
using System;
using System.Collections.Generic;
using Gardalor;
using Gardalor.Config;

namespace Configurator.Common
{
    interface ICameraStreamsSettingsEditor
    {
        event Action AnalyseStreamTypeChanged;

        event Action ArchiveStreamTypeChanged;

        StreamTypes? AnalyseStreamType { get; set; }

        StreamTypes? ArchiveStreamType { get; set; }

        bool? IsConstantReceivingStreamsEnabled { get; set; }

        Dictionary<StreamTypes, ICameraStreamSettingsEditor> CameraStreamSettingsEditors { get; }

        Dictionary<StreamTypes, CameraStreamSettings> CameraStreamSettings { get; }

        void SetStreamFormat(VideoStreamFormats videoStreamFormat, StreamTypes streamType);

        VideoStreamFormats GetStreamFormat(StreamTypes streamType);

        void AdjustStreamsSettings();

        int GetCountOfCamerasWithConstantReceivingStreamsIsActive();
    }
}
