using System;
using System.Collections.Generic;
using System.Linq;

namespace Messages
{
    public static class Util
    {
        private static readonly HashSet<Type> AllowedSystemTypes = new HashSet<Type>
        {
            typeof(string),
            typeof(Guid),
            typeof(DateTimeOffset)
        };

        /// <summary>
        /// Binder that only resolves the message types and the system types they contain
        /// </summary>
        private sealed class MessageBinder : System.Runtime.Serialization.SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                var Type = System.Type.GetType(typeName + ", " + assemblyName, false);
                if (Type != null && (Type.Assembly == typeof(Util).Assembly || AllowedSystemTypes.Contains(Type)))
                {
                    return Type;
                }
                throw new System.Runtime.Serialization.SerializationException("Type not allowed: " + typeName);
            }
        }

        /// <summary>
        /// Method serializes the specified object
        /// </summary>
        public static byte[] Serialize(object Object)
        {
            using (var MemoryStream = new System.IO.MemoryStream())
            {   
                var BinaryFormatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                BinaryFormatter.Serialize(MemoryStream, Object);
                return MemoryStream.ToArray();
            }
        }

        /// <summary>
        /// Method creates an object from the specified byte representation
        /// </summary>
        public static object Deserialize(byte[] binaryObject)
        {
            using (var MemoryStream = new System.IO.MemoryStream(binaryObject)) 
            {
                var BinaryFormatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                BinaryFormatter.Binder = new MessageBinder();
                return BinaryFormatter.Deserialize(MemoryStream);
            }
        }
    }
}
