/// <summary>
/// A message's ID and its numeric type.
/// </summary>
public class MsgData
{
	public string MsgID;
	public int MsgType;
}
