/*
 * Request body asking for a user's plane list.
 */
namespace NetModule.Protocol
{
	public class PlaneListRequest
	{
		public ulong UserIdx;
	}
}
