/*
 * A protobuf-net contract for a ship entry; the ProtoMember numbers 1 to 6 are the wire tags, so
 * renumbering them changes how stored or sent data is read.
 */
using ProtoBuf;

[ProtoContract]
public class proShipInfo
{
	[ProtoMember(1)] public int Idx;
	[ProtoMember(2)] public int Id;
	[ProtoMember(3)] public bool IsLocked;
	[ProtoMember(4)] public int WeaponId;
	[ProtoMember(5)] public int AbilityId;
	[ProtoMember(6)] public int BombId;
}
