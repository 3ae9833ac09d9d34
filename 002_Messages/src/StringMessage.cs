using System;

namespace Messages
{
    /// <summary>
    /// Object that can be used to transmit a Message
    /// </summary>
    [Serializable]
    public class StringMessage
    {
        /// <summary>
        /// Message
        /// </summary>
        public string Message { get; set; }
    }
}
