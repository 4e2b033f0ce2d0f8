/*
 * A protobuf-net contract with four fields tagged 1 to 4: index, id, level id and locked flag.
 */
using ProtoBuf;

[ProtoContract]
public class proSubShipInfo
{
	[ProtoMember(1)] public int Idx;
	[ProtoMember(2)] public int Id;
	[ProtoMember(3)] public int LevelId;
	[ProtoMember(4)] public bool IsLocked;
}
