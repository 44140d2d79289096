// Files import these namespaces but use no type from them. A namespace exists only while it holds
// a type, so each holds an empty one to let those using directives resolve.
namespace Fennetor.Core.ApplicationInternal { internal static class NamespaceDoc { } }
namespace Fennetor.Core.Enumeration { internal static class NamespaceDoc { } }
namespace Fennetor.Core.Extensibility.DataRepresentation { internal static class NamespaceDoc { } }
namespace Fennetor.Core.Extensibility.DataSource { internal static class NamespaceDoc { } }
namespace Fennetor.Core.Extensions { internal static class NamespaceDoc { } }
namespace Fennetor.Base { internal static class NamespaceDoc { } }
namespace Fennetor.Base.Threading { internal static class NamespaceDoc { } }
namespace Fennetor.Exceptions { internal static class NamespaceDoc { } }
namespace Fennetor.Threading { internal static class NamespaceDoc { } }
