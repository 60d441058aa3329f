/*
 * Holds one access event as read from or written to JSON by Newtonsoft.Json, with each property
 * bound to a snake_case key through JsonProperty. Every field is kept as a string, so numbers, ids
 * and times are neither checked nor converted on load. The one derived value is the UTC time,
 * which GetTimeLabelUtc computes on demand from TimeLabel. A separate tag travels with the object
 * but stays outside the JSON.
 */
using Newtonsoft.Json;
using System;

public class AccessEventRecord : AccessEventBase
	{
		/// <summary>
		/// Private and without JsonProperty, so Newtonsoft.Json neither writes nor fills it; it is
		/// reachable only through GetTag and SetTag.
		/// </summary>
		private string _tag;

		/// <summary>
		/// Local time text that GetTimeLabelUtc parses, so its format has to suit
		/// DorraTroDateTimeHelper.ParseLocalToUtc.
		/// </summary>
		[JsonProperty("time_label")]
		public string TimeLabel
		{
			get;
			set;
		}

		[JsonProperty("tabel_number")]
		public string EmployeeNumber
		{
			get;
			set;
		}

		[JsonProperty("fio")]
		public string FullName
		{
			get;
			set;
		}

		[JsonProperty("division_name")]
		public string DivisionName
		{
			get;
			set;
		}

		[JsonProperty("division")]
		public string Division
		{
			get;
			set;
		}

		[JsonProperty("event_name")]
		public string EventName
		{
			get;
			set;
		}

		[JsonProperty("event_name_id")]
		public string EventNameId
		{
			get;
			set;
		}

		[JsonProperty("device_name")]
		public string DeviceName
		{
			get;
			set;
		}

		[JsonProperty("device_id")]
		public string DeviceId
		{
			get;
			set;
		}

		[JsonProperty("device_zone_id")]
		public string DeviceZoneId
		{
			get;
			set;
		}

		[JsonProperty("ip_address")]
		public string IpAddress
		{
			get;
			set;
		}

		[JsonProperty("res_name")]
		public string ResourceName
		{
			get;
			set;
		}

		[JsonProperty("res_id")]
		public string ResourceId
		{
			get;
			set;
		}

		[JsonProperty("rst_name")]
		public string StateName
		{
			get;
			set;
		}

		[JsonProperty("typ_resource_table")]
		public string ResourceTypeTable
		{
			get;
			set;
		}

		[JsonProperty("typ_resource_field")]
		public string ResourceTypeField
		{
			get;
			set;
		}

		[JsonProperty("resource_number")]
		public string ResourceNumber
		{
			get;
			set;
		}

		[JsonProperty("identifier")]
		public string Identifier
		{
			get;
			set;
		}

		[JsonProperty("resource_type")]
		public string ResourceType
		{
			get;
			set;
		}

		[JsonProperty("device_type_id")]
		public string DeviceTypeId
		{
			get;
			set;
		}

		/// <summary>
		/// Exit and enter zones each come as a name plus an id, both kept as text; nothing here
		/// checks that the two in a pair agree.
		/// </summary>
		[JsonProperty("zone_exit")]
		public string ZoneExit
		{
			get;
			set;
		}

		[JsonProperty("zone_exit_id")]
		public string ZoneExitId
		{
			get;
			set;
		}

		[JsonProperty("zone_enter")]
		public string ZoneEnter
		{
			get;
			set;
		}

		[JsonProperty("zone_enter_id")]
		public string ZoneEnterId
		{
			get;
			set;
		}

		[JsonProperty("user_name")]
		public string UserName
		{
			get;
			set;
		}

		[JsonProperty("operator_id")]
		public string OperatorId
		{
			get;
			set;
		}

		[JsonProperty("user_id")]
		public string UserId
		{
			get;
			set;
		}

		[JsonProperty("category")]
		public string Category
		{
			get;
			set;
		}

		[JsonProperty("category_id")]
		public string CategoryId
		{
			get;
			set;
		}

		[JsonProperty("subcategory")]
		public string Subcategory
		{
			get;
			set;
		}

		[JsonProperty("subcategory_id")]
		public string SubcategoryId
		{
			get;
			set;
		}

		[JsonProperty("position_name")]
		public string PositionName
		{
			get;
			set;
		}

		[JsonProperty("position")]
		public string Position
		{
			get;
			set;
		}

		[JsonProperty("description")]
		public string Description
		{
			get;
			set;
		}

		/// <summary>
		/// Methods rather than a property, so the tag never appears in serialized output; it
		/// returns null until SetTag is called.
		/// </summary>
		public string GetTag()
		{
			return _tag;
		}

		public void SetTag(string e)
		{
			_tag = e;
		}

		[JsonProperty("db_time_label")]
		public string DbTimeLabel
		{
			get;
			set;
		}

		[JsonProperty("comment")]
		public string Comment
		{
			get;
			set;
		}

		[JsonProperty("cars")]
		public string Cars
		{
			get;
			set;
		}

		/// <summary>
		/// Only TimeLabel is converted. What happens on null or unparseable text depends on
		/// DorraTroDateTimeHelper.ParseLocalToUtc.
		/// </summary>
		public override DateTime GetTimeLabelUtc()
		{
			return DorraTroDateTimeHelper.ParseLocalToUtc(TimeLabel);
		}
}
