// Stand-in for the GirCore Gio-2.0 bindings: only the members that the library calls.
using System;

namespace Gio {
	[Flags]
	public enum TlsCertificateFlags : uint {
		NoFlags = 0,
		UnknownCa = 1,
		BadIdentity = 2,
		NotActivated = 4,
		Expired = 8,
		Revoked = 16,
		Insecure = 32,
		GenericError = 64,
		ValidateAll = 127,
	}

	public enum TlsProtocolVersion {
		Unknown = 0,
		Ssl30 = 1,
		Tls10 = 2,
		Tls11 = 3,
		Tls12 = 4,
		Tls13 = 5,
		Dtls10 = 201,
		Dtls12 = 202,
	}
}
