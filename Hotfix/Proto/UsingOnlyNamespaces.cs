// Namespaces that files only name in a `using` and take nothing from.
namespace Proto.Protocol.Conn { internal static class UsingOnlyNamespace { } }
