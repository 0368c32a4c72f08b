/*
 * A pair of float bounds, min and max, with no check that min is not above max.
 */
using JetBrains.Annotations;

namespace LocationManager;

[PublicAPI]
public struct Range
{
	public float min;
	public float max;

	public Range(float min, float max)
	{
		this.min = min;
		this.max = max;
	}
}
