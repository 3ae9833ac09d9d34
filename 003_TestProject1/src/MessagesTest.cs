/*
 * Checks that Util's round trip keeps every field of both message types, including a
 * ComplexMessage's DateTimeOffset and Guid. It also checks that Deserialize throws
 * SerializationException for bytes made from ForeignMessage, a serializable type outside the
 * Messages library.
 */
using System;
using System.Runtime.Serialization;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using Messages;

namespace TestProject1
{
    [Serializable]
    public class ForeignMessage
    {
        public string Message { get; set; }
    }

    [TestClass()]
    public class MessagesTest
    {
        [TestMethod()]
        public void RoundTripTest()
        {
            var time = DateTimeOffset.Now;
            var id = Guid.NewGuid();
            var complex = (ComplexMessage)Util.Deserialize(Util.Serialize(new ComplexMessage { Message = "c", Time = time, UniqueID = id }));
            Assert.AreEqual("c", complex.Message);
            Assert.AreEqual(time, complex.Time);
            Assert.AreEqual(id, complex.UniqueID);
            Assert.AreEqual("s", ((StringMessage)Util.Deserialize(Util.Serialize(new StringMessage { Message = "s" }))).Message);
        }

        [TestMethod()]
        public void DeserializeRefusesForeignTypeTest()
        {
            // Serialize must succeed here; only the Deserialize inside the lambda is expected to
            // throw.
            byte[] foreign = Util.Serialize(new ForeignMessage { Message = "x" });
            Assert.ThrowsException<SerializationException>(() => Util.Deserialize(foreign));
        }
    }
}
