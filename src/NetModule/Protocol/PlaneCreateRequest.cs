/*
 * A user index, a plane id and class, then twelve int values; PlaneSaveRequest repeats those
 * twelve under its own plane index.
 */
namespace NetModule.Protocol
{
	public class PlaneCreateRequest
	{
		public ulong UserIdx;
		public int PlaneID;
		public int Class;
		public int Bullet;
		public int BombGuage;
		public int Engine;
		public int Amor;
		public int Weapon;
		public int Serve;
		public int BonusGold;
		public int Plazma;
		public int Magnetic;
		public int Charge;
		public int Guided;
		public int Laser;
	}
}
