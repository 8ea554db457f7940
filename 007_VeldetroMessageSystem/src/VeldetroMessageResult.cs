namespace Veldetro.MessageSystem {
	/// <summary>
	/// CANCEL is value zero, so an unset result reads as CANCEL.
	/// </summary>
	public enum VeldetroMessageResult {
		CANCEL,
		OK,
		IGNORE,
		USERGUIDE,
		DISABLED
	}
}
