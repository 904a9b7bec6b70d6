/*
 * Declares three named modes with explicit integer values zero to two.
 */
namespace ELREFEN
{
	public enum ZoomDemoMode
	{
		Bubbling = 0,
		Shimmering = 1,
		Marching = 2,
	}
}
