/*
 * The economy library's kinds: social networks, transaction states, adjustment kinds, item
 * stereotypes, message and event kinds, how purchases are processed and which server a test
 * build talks to.
 */
namespace Economy {
	public enum Snid {
		UNKNOWN = 0,
		FACEBOOK = 1,
		GUEST = 24
	}

	public enum TransactionStatus {
		Intermediate,
		Pending,
		Committed,
		Failed
	}

	public enum AccountAdjustmentRecordType {
		Currency,
		Good,
		GoodDuration
	}

	public enum Stereotype {
		Consumable,
		NonConsumable
	}

	public enum PlayerMessageType {
		Gift,
		Grant
	}

	public enum EventType {
		Purchase
	}

	public enum EventClassification {
		Normal
	}

	public enum PurchaseProcessingMode {
		AUTO,
		MANUAL
	}

	public enum TestEnvironment {
		PRODUCTION,
		STAGING
	}
}
