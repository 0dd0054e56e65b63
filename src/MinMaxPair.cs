/// <summary>
/// A lower and an upper value, such as a speed range that maps to a pitch range.
/// </summary>
[System.Serializable]
public struct MinMaxPair {
	public float Min;
	public float Max;
}
