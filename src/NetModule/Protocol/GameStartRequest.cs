/*
 * A user index and five item slots, all public fields that DataSerializator's IncludeFields option
 * writes to JSON.
 */
namespace NetModule.Protocol
{
	public class GameStartRequest
	{
		public ulong UserIdx;
		public int ItemSlot1;
		public int ItemSlot2;
		public int ItemSlot3;
		public int ItemSlot4;
		public int ItemSlot5;
	}
}
