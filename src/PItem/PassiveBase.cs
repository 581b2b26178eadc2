namespace PItem
{
	/// <summary>
	/// Base of the relic scripts. Item_Passive builds them by the name "PItem." + passive_script
	/// and keeps them as the global PassiveBase, so this adds nothing to it.
	/// </summary>
	public class PassiveBase : global::PassiveBase
	{
	}
}
