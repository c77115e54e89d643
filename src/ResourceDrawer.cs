/*
 * Shows a resource count as a row of prefab copies under this object, each tinted with the current
 * color; setting count destroys every existing copy and builds that many anew.
 */
using SDFrame;
using UnityEngine;
using System.Collections.Generic;

public class ResourceDrawer : SDSystem 
{
	public GameObject resourceUnitPrefab;
	public float alpha = 0.5f;

	private int _count;
	public int count 
	{
		get{ return _count; }
		set 
		{
			_count = value;
			resourceGOList.ForEach(delegate(GameObject go) {
				Destroy(go);
			});
			resourceGOList.Clear();
			createPrefabs(value);
		}
	}

	private Color _color = new Color(0.96f, 1, 0.64f, 0.9f);

	public Color color 
	{
		get
		{
			return _color;
		}
		set
		{
			// Alpha always comes from the alpha field, and existing copies keep their old tint
			// until count is set again.
			_color = value;
			_color.a = alpha;
		}
	}

	private List<GameObject> resourceGOList = new List<GameObject>();

	private const float ITEMOFFSET = 0.5f;


	private void createPrefabs(int num)
	{
		// A count of zero or less builds nothing.
		for (int it = 0; it < num; it++) 
		{
		    GameObject go = Instantiate(resourceUnitPrefab) as GameObject;

			go.transform.parent = transform;
			go.transform.localScale = transform.localScale;
			// Example: with x scale 2, the copy at it = 3 sits 3 * 0.5 * 2 = 3 units to the right.
			go.transform.localPosition = Vector3.right * it * ITEMOFFSET * transform.localScale.x;

			foreach(SpriteRenderer item in go.GetComponentsInChildren<SpriteRenderer>())
			{
				item.color = _color;
			}

			resourceGOList.Add(go);
		}
	}


}
