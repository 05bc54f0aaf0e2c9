/*
 * Declares the raw P/Invoke entry points of libsoup's SoupMessage as static methods on an empty
 * class. Every member except the constructors takes the native message as a bare IntPtr, so
 * callers must keep the owning object alive for the call. Getters whose result libsoup keeps
 * return "Unowned" handles or a plain IntPtr, which must not be freed. Setters take managed
 * string, URI or bytes handles that the marshaller passes as native pointers.
 */
using System;
using System.Runtime.InteropServices;
using GLib;

namespace Soup.Internal {
    [System.Runtime.Versioning.UnsupportedOSPlatform("OSX")]
    [System.Runtime.Versioning.UnsupportedOSPlatform("Windows")]
    public class Message {
        /// <summary>
        /// GType is pointer-sized in GLib, which is why the result is nuint rather than a
        /// fixed-width integer.
        /// </summary>
        [DllImport ("Soup", EntryPoint = "soup_message_get_type")]
        public static extern nuint GetGType();

        /// <summary>
        /// AddFlags ORs bits into the current flags, RemoveFlags clears them, SetFlags replaces the
        /// whole set, and QueryFlags reports whether the given bits are set.
        /// </summary>
        [DllImport ("Soup", EntryPoint = "soup_message_add_flags")]
        public static extern void AddFlags(IntPtr msg, Soup.MessageFlags flags);
        /// <summary>
        /// Returns a signal handler id. The native side keeps the callback's function pointer, so
        /// the caller must keep the delegate referenced for as long as the handler can fire, or the
        /// garbage collector may reclaim it.
        /// </summary>
        [DllImport ("Soup", EntryPoint = "soup_message_add_header_handler")]
        public static extern uint AddHeaderHandler(IntPtr msg, GLib.Internal.NonNullableUtf8StringHandle signal, GLib.Internal.NonNullableUtf8StringHandle header, GObject.Internal.Callback callback, IntPtr userData);
        [DllImport ("Soup", EntryPoint = "soup_message_add_status_code_handler")]
        public static extern uint AddStatusCodeHandler(IntPtr msg, GLib.Internal.NonNullableUtf8StringHandle signal, uint statusCode, GObject.Internal.Callback callback, IntPtr userData);
        /// <summary>
        /// DisableFeature and IsFeatureDisabled both identify the session feature by its GType,
        /// passed by value as GObject.Type.
        /// </summary>
        [DllImport ("Soup", EntryPoint = "soup_message_disable_feature")]
        public static extern void DisableFeature(IntPtr msg, GObject.Type featureType);
        [DllImport ("Soup", EntryPoint = "soup_message_get_connection_id")]
        public static extern ulong GetConnectionId(IntPtr msg);
        [DllImport ("Soup", EntryPoint = "soup_message_get_first_party")]
        public static extern GLib.Internal.UriUnownedHandle GetFirstParty(IntPtr msg);
        [DllImport ("Soup", EntryPoint = "soup_message_get_flags")]
        public static extern Soup.MessageFlags GetFlags(IntPtr msg);
        /// <summary>
        /// bool crosses P/Invoke as a 4-byte integer by default, which matches gboolean; the same
        /// holds for every bool parameter and return value here.
        /// </summary>
        [DllImport ("Soup", EntryPoint = "soup_message_get_force_http1")]
        [VersionAttribute("3.4")]
        public static extern bool GetForceHttp1(IntPtr msg);
        [DllImport ("Soup", EntryPoint = "soup_message_get_http_version")]
        public static extern Soup.HTTPVersion GetHttpVersion(IntPtr msg);
        [DllImport ("Soup", EntryPoint = "soup_message_get_is_options_ping")]
        public static extern bool GetIsOptionsPing(IntPtr msg);
        [DllImport ("Soup", EntryPoint = "soup_message_get_is_top_level_navigation")]
        public static extern bool GetIsTopLevelNavigation(IntPtr msg);
        /// <summary>
        /// The method string is always present, so a non-nullable unowned handle is used. The
        /// reason phrase can be absent, so GetReasonPhrase uses the nullable variant.
        /// </summary>
        [DllImport ("Soup", EntryPoint = "soup_message_get_method")]
        public static extern GLib.Internal.NonNullableUtf8StringUnownedHandle GetMethod(IntPtr msg);
        [DllImport ("Soup", EntryPoint = "soup_message_get_metrics")]
        public static extern MessageMetricsUnownedHandle GetMetrics(IntPtr msg);
        [DllImport ("Soup", EntryPoint = "soup_message_get_priority")]
        public static extern Soup.MessagePriority GetPriority(IntPtr msg);
        [DllImport ("Soup", EntryPoint = "soup_message_get_reason_phrase")]
        public static extern GLib.Internal.NullableUtf8StringUnownedHandle GetReasonPhrase(IntPtr msg);
        /// <summary>
        /// Returns a borrowed GObject pointer with no wrapper or ownership change;
        /// GetTlsPeerCertificate below does the same.
        /// </summary>
        [DllImport ("Soup", EntryPoint = "soup_message_get_remote_address")]
        public static extern IntPtr GetRemoteAddress(IntPtr msg);
        /// <summary>
        /// Request and response headers come back unowned, so the handle must not outlive the
        /// message that owns them.
        /// </summary>
        [DllImport ("Soup", EntryPoint = "soup_message_get_request_headers")]
        public static extern MessageHeadersUnownedHandle GetRequestHeaders(IntPtr msg);
        [DllImport ("Soup", EntryPoint = "soup_message_get_response_headers")]
        public static extern MessageHeadersUnownedHandle GetResponseHeaders(IntPtr msg);
        [DllImport ("Soup", EntryPoint = "soup_message_get_site_for_cookies")]
        public static extern GLib.Internal.UriUnownedHandle GetSiteForCookies(IntPtr msg);
        /// <summary>
        /// The status code is returned as the Soup.Status enum; a code with no named member still
        /// round-trips because C# enums hold any value of their underlying type.
        /// </summary>
        [DllImport ("Soup", EntryPoint = "soup_message_get_status")]
        public static extern Soup.Status GetStatus(IntPtr msg);
        [DllImport ("Soup", EntryPoint = "soup_message_get_tls_ciphersuite_name")]
        public static extern GLib.Internal.NonNullableUtf8StringUnownedHandle GetTlsCiphersuiteName(IntPtr msg);
        [DllImport ("Soup", EntryPoint = "soup_message_get_tls_peer_certificate")]
        public static extern IntPtr GetTlsPeerCertificate(IntPtr msg);
        [DllImport ("Soup", EntryPoint = "soup_message_get_tls_peer_certificate_errors")]
        public static extern Gio.TlsCertificateFlags GetTlsPeerCertificateErrors(IntPtr msg);
        [DllImport ("Soup", EntryPoint = "soup_message_get_tls_protocol_version")]
        public static extern Gio.TlsProtocolVersion GetTlsProtocolVersion(IntPtr msg);
        [DllImport ("Soup", EntryPoint = "soup_message_get_uri")]
        public static extern GLib.Internal.UriUnownedHandle GetUri(IntPtr msg);
        [DllImport ("Soup", EntryPoint = "soup_message_is_feature_disabled")]
        public static extern bool IsFeatureDisabled(IntPtr msg, GObject.Type featureType);
        [DllImport ("Soup", EntryPoint = "soup_message_is_keepalive")]
        public static extern bool IsKeepalive(IntPtr msg);
        [DllImport ("Soup", EntryPoint = "soup_message_query_flags")]
        public static extern bool QueryFlags(IntPtr msg, Soup.MessageFlags flags);
        [DllImport ("Soup", EntryPoint = "soup_message_remove_flags")]
        public static extern void RemoveFlags(IntPtr msg, Soup.MessageFlags flags);
        [DllImport ("Soup", EntryPoint = "soup_message_set_first_party")]
        public static extern void SetFirstParty(IntPtr msg, GLib.Internal.UriHandle firstParty);
        [DllImport ("Soup", EntryPoint = "soup_message_set_flags")]
        public static extern void SetFlags(IntPtr msg, Soup.MessageFlags flags);
        [DllImport ("Soup", EntryPoint = "soup_message_set_force_http1")]
        [VersionAttribute("3.4")]
        public static extern void SetForceHttp1(IntPtr msg, bool value);
        [DllImport ("Soup", EntryPoint = "soup_message_set_is_options_ping")]
        public static extern void SetIsOptionsPing(IntPtr msg, bool isOptionsPing);
        [DllImport ("Soup", EntryPoint = "soup_message_set_is_top_level_navigation")]
        public static extern void SetIsTopLevelNavigation(IntPtr msg, bool isTopLevelNavigation);
        [DllImport ("Soup", EntryPoint = "soup_message_set_method")]
        public static extern void SetMethod(IntPtr msg, GLib.Internal.NonNullableUtf8StringHandle method);
        [DllImport ("Soup", EntryPoint = "soup_message_set_priority")]
        public static extern void SetPriority(IntPtr msg, Soup.MessagePriority priority);
        /// <summary>
        /// contentLength is a signed 64-bit length matching libsoup's gssize, where -1 means the
        /// length is unknown.
        /// </summary>
        [DllImport ("Soup", EntryPoint = "soup_message_set_request_body")]
        public static extern void SetRequestBody(IntPtr msg, GLib.Internal.NullableUtf8StringHandle contentType, IntPtr stream, long contentLength);
        /// <summary>
        /// Body from a GBytes: the bytes handle is marshalled as a pointer to the native buffer for
        /// the duration of the call.
        /// </summary>
        [DllImport ("Soup", EntryPoint = "soup_message_set_request_body_from_bytes")]
        public static extern void SetRequestBodyFromBytes(IntPtr msg, GLib.Internal.NullableUtf8StringHandle contentType, GLib.Internal.BytesHandle bytes);
        [DllImport ("Soup", EntryPoint = "soup_message_set_site_for_cookies")]
        public static extern void SetSiteForCookies(IntPtr msg, GLib.Internal.UriHandle siteForCookies);
        [DllImport ("Soup", EntryPoint = "soup_message_set_tls_client_certificate")]
        public static extern void SetTlsClientCertificate(IntPtr msg, IntPtr certificate);
        [DllImport ("Soup", EntryPoint = "soup_message_set_uri")]
        public static extern void SetUri(IntPtr msg, GLib.Internal.UriHandle uri);
        [DllImport ("Soup", EntryPoint = "soup_message_tls_client_certificate_password_request_complete")]
        public static extern void TlsClientCertificatePasswordRequestComplete(IntPtr msg);
        /// <summary>
        /// Every New* constructor returns the raw pointer of a newly created message. libsoup
        /// returns NULL when the URI string cannot be parsed, so callers may see IntPtr.Zero.
        /// </summary>
        [DllImport ("Soup", EntryPoint = "soup_message_new")]
        public static extern IntPtr New(GLib.Internal.NonNullableUtf8StringHandle method, GLib.Internal.NonNullableUtf8StringHandle uriString);
        [DllImport ("Soup", EntryPoint = "soup_message_new_from_encoded_form")]
        public static extern IntPtr NewFromEncodedForm(GLib.Internal.NonNullableUtf8StringHandle method, GLib.Internal.NonNullableUtf8StringHandle uriString, GLib.Internal.NonNullableUtf8StringHandle encodedForm);
        /// <summary>
        /// No method parameter: a multipart message is always built from the URI and the multipart
        /// handle alone.
        /// </summary>
        [DllImport ("Soup", EntryPoint = "soup_message_new_from_multipart")]
        public static extern IntPtr NewFromMultipart(GLib.Internal.NonNullableUtf8StringHandle uriString, MultipartHandle multipart);
        [DllImport ("Soup", EntryPoint = "soup_message_new_from_uri")]
        public static extern IntPtr NewFromUri(GLib.Internal.NonNullableUtf8StringHandle method, GLib.Internal.UriHandle uri);
        [DllImport ("Soup", EntryPoint = "soup_message_new_options_ping")]
        public static extern IntPtr NewOptionsPing(GLib.Internal.UriHandle baseUri);
    }
}
