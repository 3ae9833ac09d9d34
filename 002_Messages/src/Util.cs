/*
 * Converts message objects to and from byte arrays with BinaryFormatter. Serialize writes any
 * object graph into a memory stream and returns its bytes. Deserialize reads them back through a
 * binder that resolves only types from this assembly or the listed system types, and it throws a
 * SerializationException for any other type.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Messages
{
    public static class Util
    {
        /// <summary>
        /// System types a message may contain besides this assembly's own; a message field of any
        /// other type needs an entry here.
        /// </summary>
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
                var type = Type.GetType(typeName + ", " + assemblyName, false);
                // A type that cannot be found yields null and falls through to the exception, as
                // does any type outside this assembly and the allowed set.
                if (type != null && (type.Assembly == typeof(Util).Assembly || AllowedSystemTypes.Contains(type)))
                {
                    return type;
                }
                throw new System.Runtime.Serialization.SerializationException("Type not allowed: " + typeName);
            }
        }

        /// <summary>
        /// Method serializes the specified object
        /// </summary>
        public static byte[] Serialize(object Object)
        {
            using (var memoryStream = new System.IO.MemoryStream())
            {   
                var binaryFormatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                binaryFormatter.Serialize(memoryStream, Object);
                return memoryStream.ToArray();
            }
        }

        /// <summary>
        /// Method creates an object from the specified byte representation
        /// </summary>
        public static object Deserialize(byte[] binaryObject)
        {
            using (var memoryStream = new System.IO.MemoryStream(binaryObject)) 
            {
                var binaryFormatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                // Serialize sets no binder, so only reading back checks the types.
                binaryFormatter.Binder = new MessageBinder();
                return binaryFormatter.Deserialize(memoryStream);
            }
        }
    }
}
