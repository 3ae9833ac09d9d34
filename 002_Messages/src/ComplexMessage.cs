/*
 * Serializable message carrying text, a timestamp with offset, and an identifier.
 */
using System;

namespace Messages
{
    [Serializable]
    public class ComplexMessage
    {
        public string Message { get; set; }

        public DateTimeOffset Time { get; set; }

        public Guid UniqueID { get; set; }
    }
}
