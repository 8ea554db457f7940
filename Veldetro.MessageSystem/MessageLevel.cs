/*
 * Two severity levels a message can carry: informational or warning.
 */
namespace Veldetro.MessageSystem {
	enum MessageLevel {
		INFO,
		WARNING
	}
}
