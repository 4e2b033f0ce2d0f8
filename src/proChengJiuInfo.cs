/*
 * A protobuf-net contract with one int field, CurrentTotalCore, serialized under tag 1.
 */
using ProtoBuf;

[ProtoContract]
public class proChengJiuInfo
{
	[ProtoMember(1)] public int CurrentTotalCore;
}
