/// <summary>
/// Layers that pieces live on.
/// </summary>
public enum BoardLayerMask
{
	board = 8
}
