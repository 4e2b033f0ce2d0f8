/*
 * Request body telling that a user logs out.
 */
namespace NetModule.Protocol
{
	public class UserLogoutRequest
	{
		public ulong UserIdx;
	}
}
