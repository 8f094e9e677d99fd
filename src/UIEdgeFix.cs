/*
 * Insets stretched UI roots on one side from a 0 to 1 value, where 0.5 means no inset; only roots
 * anchored to fill their parent are changed.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIEdgeFix : MonoBehaviour
{
    [SerializeField]
    private List<RectTransform> roots = new List<RectTransform>();
	private void Start()
    {
	}
    public void FixEdge(float value)
    {
        foreach (var _root in roots)
        {
            if(_root.anchorMin == Vector2.zero && _root.anchorMax == Vector2.one)
            {
                // At 0.6 the left edge moves in 20 units; at 0.4 offsetMax becomes -20. The other
                // edge is reset to zero, so repeated calls replace the inset rather than add to
                // it.
                if(value > 0.5f)
                {
                    _root.offsetMin = new Vector2((value-0.5f) * 200f, 0);
                    _root.offsetMax = new Vector2(0, 0);
                }
                else
                {
                    _root.offsetMax = new Vector2(-(0.5f - value) * 200f, 0);
                    _root.offsetMin = new Vector2(0, 0);
                }
            }
        }
    }
}
