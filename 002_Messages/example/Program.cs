/*
 * Sends a StringMessage and a ComplexMessage through Util's serialize and deserialize round trip
 * and prints the fields that come back. It then sends a local type through the same round trip and
 * prints the refusal.
 */
using System;
using System.Runtime.Serialization;
using Messages;

namespace MessagesExample
{
    /// <summary>
    /// Example of the Messages library: a round trip of both message types, and a refused foreign type
    /// </summary>
    static class Program
    {
        /// <summary>
        /// Marked serializable so the round trip reaches Deserialize, which the catch below expects
        /// to throw.
        /// </summary>
        [Serializable]
        class ForeignMessage
        {
            public string Message { get; set; }
        }

        static void Main()
        {
            var stringMessage = (StringMessage)Util.Deserialize(Util.Serialize(new StringMessage { Message = "Hello" }));
            Console.WriteLine("StringMessage: " + stringMessage.Message);

            var complexMessage = (ComplexMessage)Util.Deserialize(Util.Serialize(
                new ComplexMessage { Message = "Hello again", Time = DateTimeOffset.Now, UniqueID = Guid.NewGuid() }));
            Console.WriteLine("ComplexMessage: " + complexMessage.Message + ", " + complexMessage.Time + ", " + complexMessage.UniqueID);

            // Only SerializationException is caught; any other exception ends the program.
            try
            {
                Util.Deserialize(Util.Serialize(new ForeignMessage { Message = "Not allowed" }));
            }
            catch (SerializationException e)
            {
                Console.WriteLine("Refused: " + e.Message);
            }
        }
    }
}
