/*
 * Request body naming a user and the plane to delete.
 */
namespace NetModule.Protocol
{
	public class PlaneDeleteRequest
	{
		public ulong UserIdx;
		public ulong PlaneIdx;
	}
}
