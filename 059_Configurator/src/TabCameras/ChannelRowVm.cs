/*
 * Holds one row of the camera list: display strings for name, path, address, model, format and
 * server, the server's operating system, and the Md, Fd and Indexator columns. Each of these is
 * kept in the base class property store. The channel id, sound flag and stream map are plain
 * auto-properties.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using Gardalor;
using Gardalor.PlatformDependent;
using GUISDK.Helpers;

namespace Configurator.TabCameras
{
	internal class ChannelRowVm : BaseViewModel
	{
        #region Properties

        public string Name
        {
            get { return NotifyPropertyGet(() => Name); }
            set { NotifyPropertySet(() => Name, value); }
        }

        public string FullPath
        {
            get { return NotifyPropertyGet(() => FullPath); }
            set { NotifyPropertySet(() => FullPath, value); }
        }

        public string Address
        {
            get { return NotifyPropertyGet(() => Address); }
            set { NotifyPropertySet(() => Address, value); }
        }

        public string Camera
        {
            get { return NotifyPropertyGet(() => Camera); }
            set { NotifyPropertySet(() => Camera, value); }
        }

        public string Format
        {
            get { return NotifyPropertyGet(() => Format); }
            set { NotifyPropertySet(() => Format, value); }
        }

        public string Server
        {
            get { return NotifyPropertyGet(() => Server); }
            set { NotifyPropertySet(() => Server, value); }
        }

        public PlatformInfo.PlatformOperatingSystem ServerOperatingSystem
        {
            get { return NotifyPropertyGet(() => ServerOperatingSystem); }
            set { NotifyPropertySet(() => ServerOperatingSystem, value); }
        }

        public string Md
        {
            get { return NotifyPropertyGet(() => Md); }
            set { NotifyPropertySet(() => Md, value); }
        }

        public string Fd
        {
            get { return NotifyPropertyGet(() => Fd); }
            set { NotifyPropertySet(() => Fd, value); }
        }

        public string Indexator
        {
            get { return NotifyPropertyGet(() => Indexator); }
            set { NotifyPropertySet(() => Indexator, value); }
        }

        /// <summary>
        /// Plain auto-property, not kept in the base property store like the display fields above,
        /// so setting it goes through no NotifyPropertySet call.
        /// </summary>
        public Guid ChannelId { get; set; }

        public bool IsSoundOn { get; set; }

        /// <summary>
        /// Maps each stream type to whether it is enabled. It stays null until assigned.
        /// </summary>
        public Dictionary<StreamTypes, bool> StreamsEnabledMap { get; set; }


        #endregion
	}
}
