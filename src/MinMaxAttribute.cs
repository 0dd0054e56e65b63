using UnityEngine;

/// <summary>
/// Marks a MinMaxPair field with the bounds that its two values are meant to keep within.
/// </summary>
public class MinMaxAttribute : PropertyAttribute {
	public float min;
	public float max;

	public MinMaxAttribute (float min, float max) {
		this.min = min;
		this.max = max;
	}
}
