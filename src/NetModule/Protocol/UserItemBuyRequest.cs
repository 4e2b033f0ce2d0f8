/*
 * Request body for buying items: slot, count and total gold.
 */
namespace NetModule.Protocol
{
	public class UserItemBuyRequest
	{
		public ulong UserIdx;
		public int ItemSlot;
		public int ItemCount;
		public int TotalGold;
	}
}
