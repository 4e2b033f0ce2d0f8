/// <summary>
/// Client settings holder; GameOption is a plain int defaulting to zero.
/// </summary>
public class ClientInfo
{
	public int GameOption;
}
