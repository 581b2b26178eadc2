/// <summary>
/// Holds a buff string, an integer seed and an add flag, with no behaviour.
/// </summary>
public class LastBuffRsisCheck
{
	public string Lastbuff;

	public int TimeSeed;

	public bool IsAdd;
}
