/// <summary>
/// An id with two int fields and a bool; DataCopy overwrites all four with another instance's
/// values.
/// </summary>
public class ScoreData
{
	public string Id;
	public int NextSendSecond;
	public int NextGroupInvite;
	public bool SendGroup;

	public void DataCopy(ScoreData data)
	{
		Id = data.Id;
		NextSendSecond = data.NextSendSecond;
		NextGroupInvite = data.NextGroupInvite;
		SendGroup = data.SendGroup;
	}
}
