using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using FaceRecognition.Client.Common;
using FaceRecognition.Client.FaceDatabase;
using FaceRecognition.Common;
using FaceRecognition.Events;
using GUISDK.Helpers;

namespace FaceRecognition.Client.Visualizing
{
    /// <summary>
    /// A face event as the face lists show it: the event, its channel and time, the person of the
    /// database it was recognized as (names, note, groups) and the face's photo from the archive.
    /// </summary>
    internal class FaceViewerItemVm : BaseViewModel
    {
        /// <summary>The face's groups of the database record (all of them, however many are shown).</summary>
        protected List<FaceGroup> _databaseFaceGroups = new List<FaceGroup>();

        public FaceViewerItemVm(FaceDetectedNotifyEvent rawEvent, Guid channelId, FaceRecord record, int imageHeight, string channelName, FaceDatabaseClientCache faceDatabaseCache)
        {
            Event = rawEvent;
            ChannelId = channelId;
            ChannelName = channelName;
            Id = rawEvent.FaceId;
            DateTime = rawEvent.EventTime;
            PhotoFaceItemVm = new PhotoFaceItemVm(faceDatabaseCache, channelId, rawEvent.EventTime,
                new UInt32CropRect(rawEvent.FaceLeft, rawEvent.FaceTop, rawEvent.FaceWidth, rawEvent.FaceHeight), imageHeight);
            FaceDatabaseGroupItems = new ObservableCollection<FaceDatabaseGroupItemVm>();
        }

        /// <summary>The emotion the list's picture shows.</summary>
        public enum SelectedEmotion
        {
            Neutral,
            Smile,
            Angry,
            Surprise
        }

        public FaceDetectedNotifyEvent Event { get; }

        /// <summary>The face of the event (its database record's id when it was recognized).</summary>
        public Guid Id { get; }

        /// <summary>The event's time (UTC).</summary>
        public DateTime DateTime { get; }

        public Guid ChannelId { get; }

        public string ChannelName { get; }

        public PhotoFaceItemVm PhotoFaceItemVm { get; }

        public IReadOnlyList<FaceGroup> DatabaseFaceGroups => _databaseFaceGroups;

        public ObservableCollection<FaceDatabaseGroupItemVm> FaceDatabaseGroupItems
        {
            get => NotifyPropertyGet(() => FaceDatabaseGroupItems);
            set => NotifyPropertySet(() => FaceDatabaseGroupItems, value);
        }

        public bool HasInCatalog
        {
            get => NotifyPropertyGet(() => HasInCatalog);
            set => NotifyPropertySet(() => HasInCatalog, value);
        }

        public bool IsAlarm
        {
            get => NotifyPropertyGet(() => IsAlarm);
            set => NotifyPropertySet(() => IsAlarm, value);
        }

        public string FirstName
        {
            get => NotifyPropertyGet(() => FirstName);
            set => NotifyPropertySet(() => FirstName, value);
        }

        public string LastName
        {
            get => NotifyPropertyGet(() => LastName);
            set => NotifyPropertySet(() => LastName, value);
        }

        public string Patronymic
        {
            get => NotifyPropertyGet(() => Patronymic);
            set => NotifyPropertySet(() => Patronymic, value);
        }

        public string AdditionalInfo
        {
            get => NotifyPropertyGet(() => AdditionalInfo);
            set => NotifyPropertySet(() => AdditionalInfo, value);
        }
    }
}
