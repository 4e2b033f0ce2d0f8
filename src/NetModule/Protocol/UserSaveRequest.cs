/*
 * Request body carrying a user's Lv, Exp, Score, Gold and Cristal.
 */
namespace NetModule.Protocol
{
	public class UserSaveRequest
	{
		public ulong UserIdx;
		public int Lv;
		public int Exp;
		public int Score;
		public int Gold;
		public int Cristal;
	}
}
