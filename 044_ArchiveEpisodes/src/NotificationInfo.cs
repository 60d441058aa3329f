/*
 * Holds one notification: its type, its initiator type, its initiator name and a description. Only
 * the description can change after construction.
 */
using Gardalor.ClientServer.Config;

public class NotificationInfo {
	private readonly NotificationType _type;
	private readonly NotificationInitiatorType _initiatorType;
	private readonly string _initiatorName;
	private string _description;

	/// <summary>
	/// Without an initiator name, the name is string.Empty.
	/// </summary>
	public NotificationInfo(NotificationType type, NotificationInitiatorType initiatorType, string description)
		: this(type, initiatorType, string.Empty, description) {
	}

	public NotificationInfo(NotificationType type, NotificationInitiatorType initiatorType, string initiatorName, string description) {
		_type = type;
		_initiatorType = initiatorType;
		// Set through the Description property, the same path later updates use.
		Description = description;
		_initiatorName = initiatorName;
	}

	public NotificationType NotificationType {
		get { return _type; }
	}

	public NotificationInitiatorType InitiatorType {
		get { return _initiatorType; }
	}

	public string InitiatorName {
		get { return _initiatorName; }
	}

	public string Description {
		get { return _description; }
		set { _description = value; }
	}
}
