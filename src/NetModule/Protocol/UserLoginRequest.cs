/*
 * Carries only a UUID string, the same field UserCreateRequest holds.
 */
namespace NetModule.Protocol
{
	public class UserLoginRequest
	{
		public string UUID;
	}
}
