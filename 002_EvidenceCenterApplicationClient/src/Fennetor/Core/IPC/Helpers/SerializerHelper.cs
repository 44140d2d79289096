namespace Fennetor.Core.IPC.Helpers
{
    using System;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using ProtoBuf;

    /// <summary>
    /// Finds the protobuf-net length-prefixed serializer and de-serializer closed over a type known
    /// only at run time.
    /// </summary>
    public static class SerializerHelper
    {
        /// <summary>
        /// Serializer.SerializeWithLengthPrefix&lt;T&gt;(Stream, T, PrefixStyle) for the given type.
        /// </summary>
        public static bool GetSerializerForType(Type type, out MethodInfo method)
        {
            method = Find("SerializeWithLengthPrefix", type, 3);
            return method != null;
        }

        /// <summary>
        /// Serializer.DeserializeWithLengthPrefix&lt;T&gt;(Stream, PrefixStyle) for the given type.
        /// </summary>
        public static bool GetDeSerializerForType(Type type, out MethodInfo method)
        {
            method = Find("DeserializeWithLengthPrefix", type, 2);
            return method != null;
        }

        private static MethodInfo Find(string name, Type type, int parameterCount)
        {
            if (type == null)
            {
                return null;
            }
            var generic = typeof(Serializer).GetMethods(BindingFlags.Public | BindingFlags.Static)
                .FirstOrDefault(m => m.Name == name && m.IsGenericMethodDefinition &&
                                     m.GetParameters().Length == parameterCount &&
                                     m.GetParameters()[0].ParameterType == typeof(Stream) &&
                                     m.GetParameters()[parameterCount - 1].ParameterType == typeof(PrefixStyle));
            try
            {
                return generic == null ? null : generic.MakeGenericMethod(type);
            }
            catch (ArgumentException)
            {
                return null;
            }
        }
    }
}
