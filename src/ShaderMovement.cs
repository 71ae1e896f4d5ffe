/*
 * Scrolls the object's main texture by moving its offset in step with elapsed time along the
 * chosen axis.
 */
using UnityEngine;

public class ShaderMovement : MonoBehaviour
{
	public bool xAxis;
	public bool yAxis;
	public float offset;
	public float scrollSpeed;
	Material _mat;
	GameObject _obj;

	void Start () 
	{
		_obj = gameObject;
		_mat = _obj.GetComponent<Renderer>().material;
	}

	void Update () 
	{
		if (_mat != null)
		{
            offset = Time.time * scrollSpeed;

			if (xAxis)
            {
                _mat.mainTextureOffset = new Vector2(offset, 0);
            }
            // With both flags set, this second assignment wins, so only y scrolls.
            if (yAxis)
            {
                _mat.mainTextureOffset = new Vector2(0, offset);
            }
		}
	}
}
