/*
 * Health bar whose value setter clamps negatives to zero, scales the first child's x by value over
 * maxValue and blends a color: with maxValue 100, value 30 gives Lerp(low, med, 0.6).
 */
using UnityEngine;
public class LifeBar : MonoBehaviour 
{
    public float initialValue;
    public float maxValue;

	private float _value;
	public float value 
	{
		get{ return _value; }
		set
		{
			_value = value > 0? value: 0;

            float normalized = _value / maxValue;

            transform.GetChild(0).localScale = new Vector3(normalized, 1, 1);
            color = normalized < 0.5 ? Color.Lerp(low, med, normalized * 2): Color.Lerp(med, high, (normalized - 0.5f) * 2);
		}
	}

    void Awake()
    {
        value = initialValue;
    }

	public Color low;
	public Color med;
	public Color high;

	private Color color;
}
