namespace Veldetro.MessageSystem {
	/// <summary>
	/// CANCEL is value zero, so an unset result reads as CANCEL.
	/// </summary>
	public enum VeldetroMessageResult {
		CANCEL,
		OK,
		IGNORE,
		USERGUIDE,
		DISABLED,
		// Names the other parts use, each standing for the result of the button it names.
		ButtonCancel = CANCEL,
		Cancel = CANCEL,
		ButtonRetry = OK,
		RETRY = OK,
		ButtonContinue = OK,
		YES = OK,
		Yes = OK,
		No = IGNORE,
		NO = IGNORE,
		ButtonHelp = USERGUIDE
	}
}
