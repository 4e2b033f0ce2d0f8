/*
 * Request body asking to load a user's saved data.
 */
namespace NetModule.Protocol
{
	public class UserLoadRequest
	{
		public ulong UserIdx;
	}
}
