/*
 * Carries only the UUID string; UserLoginRequest has the identical single field.
 */
namespace NetModule.Protocol
{
	public class UserCreateRequest
	{
		public string UUID;
	}
}
