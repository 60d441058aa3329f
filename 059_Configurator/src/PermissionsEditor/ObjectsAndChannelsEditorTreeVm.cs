/*
 * Keeps a tree of user-group items consistent, each item having three tri-state boxes for the
 * realtime, archive and configure rights. A user change to one box goes through SetIsChecked. That
 * call pushes a definite value down to every descendant, then asks the parent to recompute its own
 * box from its children in VerifyCheckedState, which climbs on up to the root. The
 * _disableSetIsChecked flag lets these internal writes store and notify a value without starting a
 * second round of propagation from the setter.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using GUISDK.Helpers;

using Configurator.TabPermissions.ObjectAndCamerasTree;

namespace Configurator.TabPermissions
{
	public class UserGroupItemVm : BaseViewModel
	{
		/// <summary>
		/// While true, the three checkbox setters only store and notify. It is set around each
		/// internal write and reset to false right after, not restored to an earlier value.
		/// </summary>
		bool _disableSetIsChecked;
		readonly UserGroupItemVm _parent;

		public ObservableCollection<UserGroupItemVm> Items
		{
			get => NotifyPropertyGet(() => Items);
			private set => NotifyPropertySet(() => Items, value);
		}

		public bool? IsRealTimeChecked
		{
			get => NotifyPropertyGet(() => IsRealTimeChecked);
			set
			{
				// Returning on an equal value ends propagation, so setting a box to what it
				// already holds never reaches SetIsChecked.
				if (IsRealTimeChecked == value)
					return;
				NotifyPropertySet(() => IsRealTimeChecked, value);
				if (!_disableSetIsChecked)
					SetIsChecked(value, true, true, false, ChannelPermission.Realtime);
			}
		}

		public bool? IsArchiveTimeChecked
		{
			get => NotifyPropertyGet(() => IsArchiveTimeChecked);
			set
			{
				if (IsArchiveTimeChecked == value)
					return;
				NotifyPropertySet(() => IsArchiveTimeChecked, value);
				if (!_disableSetIsChecked)
					SetIsChecked(value, true, true, false, ChannelPermission.Archive);
			}
		}

		public bool? IsConfigureChecked
		{
			get => NotifyPropertyGet(() => IsConfigureChecked);
			set
			{
				if (IsConfigureChecked == value)
					return;

				NotifyPropertySet(() => IsConfigureChecked, value);
				if (!_disableSetIsChecked)
					SetIsChecked(value, true, true, false, ChannelPermission.Configure);
			}
		}

		public bool IsSelected
		{
			get => NotifyPropertyGet(() => IsSelected);
			set => NotifyPropertySet(() => IsSelected, value);
		}

		public bool IsExpanded
		{
			get => NotifyPropertyGet(() => IsExpanded);
			set => NotifyPropertySet(() => IsExpanded, value);
		}

		public string Name
		{
			get => NotifyPropertyGet(() => Name);
			private set => NotifyPropertySet(() => Name, value);
		}

		public bool IsObject
		{
			get => NotifyPropertyGet(() => IsObject);
			private set => NotifyPropertySet(() => IsObject, value);
		}

		public bool IsCurrent
		{
			get => NotifyPropertyGet(() => IsCurrent);
			private set => NotifyPropertySet(() => IsCurrent, value);
		}

		public Guid Id { get; }

		public bool IsConfigureEnabled
		{
			get => NotifyPropertyGet(() => IsConfigureEnabled);
			set => NotifyPropertySet(() => IsConfigureEnabled, value);
		}

		public bool IsConfigureVisible
		{
			get => NotifyPropertyGet(() => IsConfigureVisible);
			set => NotifyPropertySet(() => IsConfigureVisible, value);
		}

        public bool AllowedToChangePermissions { get; }

        protected UserGroupItemVm(string name, Guid id, bool isObject, bool isCurrent, bool allowedToChangePermissions)
		{
			Items = new ObservableCollection<UserGroupItemVm>();
			Name = name;
			Id = id;
			IsObject = isObject;
			IsCurrent = isCurrent;
            AllowedToChangePermissions = allowedToChangePermissions;
		}

        public UserGroupItemVm(string name, Guid id, UserGroupItemVm parent, bool isObject, bool isCurrent, bool allowedToChangePermissions = true) 
            : this(name, id, isObject, isCurrent, allowedToChangePermissions)
        {
            _parent = parent;
		}

		/// <summary>
		/// needCurUpdate is true only for descendants reached from above, and each writes its own
		/// box under the flag. The write happens only when the item allows it:
		/// AllowedToChangePermissions for realtime and archive, IsConfigureEnabled for configure. A
		/// refused item keeps its value, but its own children are still updated.
		/// </summary>
		void SetIsChecked(bool? value, bool updateChildren, bool updateParent, bool needCurUpdate, ChannelPermission changedPermision)
		{
			if (needCurUpdate)
			{
				_disableSetIsChecked = true;
				if (changedPermision == ChannelPermission.Realtime && AllowedToChangePermissions)
					IsRealTimeChecked = value;
				else if (changedPermision == ChannelPermission.Archive && AllowedToChangePermissions)
					IsArchiveTimeChecked = value;
				else if (changedPermision == ChannelPermission.Configure && IsConfigureEnabled)
					IsConfigureChecked = value;

				_disableSetIsChecked = false;
			}

			// A null (mixed) value is never pushed down, so children keep their individual states;
			// ToList iterates a copy of Items.
			if (updateChildren && value.HasValue)
				Items.ToList().ForEach(c => c.SetIsChecked(value, true, false, true, changedPermision));

			if (updateParent)
				_parent?.VerifyCheckedState(changedPermision);
		}
		
		/// <summary>
		/// Folds the children's box for one permission into one value: all equal gives that value,
		/// any difference gives null, and no children gives null. For example, children true, true
		/// give true, while true, false give null.
		/// </summary>
		void VerifyCheckedState(ChannelPermission channelPermission)
		{
			bool? state = null;
			for (int i = 0; i < Items.Count; i++)
			{
				bool? curState = null;
				if (channelPermission == ChannelPermission.Realtime)
					curState = Items[i].IsRealTimeChecked;
				else if (channelPermission == ChannelPermission.Archive)
					curState = Items[i].IsArchiveTimeChecked;
				else if (channelPermission == ChannelPermission.Configure)
					curState = Items[i].IsConfigureChecked;

				if (i == 0)
				{
					state = curState;
					continue;
				}

				if (state == curState)
					continue;

				state = null;
				break;
			}

			// Written under the flag so the setter does not push this aggregate back down onto the
			// children. The SetIsChecked call below then continues only upward, to the parent.
			_disableSetIsChecked = true;
			if (channelPermission == ChannelPermission.Realtime)
				IsRealTimeChecked = state;
			else if (channelPermission == ChannelPermission.Archive)
				IsArchiveTimeChecked = state;
			else if (channelPermission == ChannelPermission.Configure)
				IsConfigureChecked = state;

			_disableSetIsChecked = false;

			SetIsChecked(state, false, true, false, channelPermission);
		}
	}
}
