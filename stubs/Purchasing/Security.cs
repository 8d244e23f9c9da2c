// Stand-in for Unity IAP receipt validation (UnityEngine.Purchasing.Security) and its generated obfuscated key
// classes. No key is made: the tangles hold no data, and the validator, having no key to check a signature
// with, accepts no receipt: Validate always throws IAPSecurityException.
using System;

namespace UnityEngine.Purchasing.Security
{
	public class IAPSecurityException : Exception
	{
		public IAPSecurityException(string message) : base(message) { }
	}

	public interface IPurchaseReceipt { }

	public class GooglePlayTangle
	{
		public static byte[] Data() { return new byte[0]; }
	}

	public class AppleTangle
	{
		public static byte[] Data() { return new byte[0]; }
	}

	public class CrossPlatformValidator
	{
		readonly byte[] googlePublicKey;
		readonly byte[] appleRootCert;
		readonly string appBundleId;

		public CrossPlatformValidator(byte[] googlePublicKey, byte[] appleRootCert, string appBundleId)
		{
			this.googlePublicKey = googlePublicKey ?? new byte[0];
			this.appleRootCert = appleRootCert ?? new byte[0];
			this.appBundleId = appBundleId;
		}

		public IPurchaseReceipt[] Validate(string unityIAPReceipt)
		{
			if (string.IsNullOrEmpty(unityIAPReceipt))
				throw new IAPSecurityException("No receipt to validate.");
			if (googlePublicKey.Length == 0 && appleRootCert.Length == 0)
				throw new IAPSecurityException("No key to verify the receipt for " + appBundleId + ": the receipt is refused.");
			// No signature check is built into this stand-in: a receipt it cannot verify is not accepted.
			throw new IAPSecurityException("The receipt's signature cannot be verified: the receipt is refused.");
		}
	}
}
