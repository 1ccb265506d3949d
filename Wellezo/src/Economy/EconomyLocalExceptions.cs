/*
 * Two parameterless exception types for the economy code, each deriving directly from Exception
 * and carrying no message of its own.
 */
using System;

namespace Economy {
	public class FeatureNotSupportedException : Exception {
		public FeatureNotSupportedException() : base() {}
	}

	public class AccountDataNotAvailableException : Exception {
		public AccountDataNotAvailableException() : base() {}
	}
}
