namespace Mimenia.SDK.GUI
{
	/// <summary>
	/// Offers to bring the port's ship back at once.
	/// </summary>
	public class UISpeedUpShip : WindowBase
	{
	}
}
