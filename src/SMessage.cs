/*
 * Wraps an outgoing message id with its payload, given as raw bytes or serialized from a protobuf
 * object after its required properties are checked.
 */
using System.IO;

using ProtoBuf;

public class SMessage
{
    public SMessage(int msgId, byte[] data)
    {
        MsgId = msgId;
        Content = data;
    }

    public SMessage(int msgId, IExtensible proto)
    {
        proto.checkRequiredProperty();

        MemoryStream ms = new MemoryStream();
        Serializer.Serialize(ms, proto);

        MsgId = msgId;
        Content = ms.ToArray();
    }

    public int MsgId { get; private set; }

    public byte[] Content { get; private set; }
}
