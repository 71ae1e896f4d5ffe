/*
 * Draws a radar. Targets within maxDifference of centerObject get a textureNear icon placed around
 * the radar texture, and farther ones get a textureFar arrow rotated around the middle of
 * farTextureForWidth. Each GUI event first re-sorts totalTargets into the near and far lists, then
 * draws both lists, so the drawing depends on being called from OnGUI.
 */
using UnityEngine;
using System.Collections.Generic;

public class TextureRotation  : MonoBehaviour 
{

	public Vector2 size = new Vector2(128, 128);
	public Texture2D textureNear;
	public Texture2D textureFar;
	public List<GameObject> targetNear;
	public List<GameObject> targetFar;
	public List<GameObject> totalTargets;
	float angle;
	public float mapScaleNear;
	public float mapScaleFar;
	public float temp;
	public float temp1;
	public GUITexture radarTexture;
	public GUITexture radar1Texture;
	public GameObject centerObject;
	public float maxDifference;
	public float offsetY;
	public float offsetX;
	public GUITexture farTextureForWidth;


	void Start () 
	{
		DivideObjs();	
	}
	void OnGUI()
	{
		DivideObjs();
		FindGameObjectPosition();

	}

	/// <summary>
	/// Moves each target to the list that matches its current distance and adds new ones, so any
	/// target it handles ends up in only one of the two lists. A target at exactly maxDifference
	/// counts as near.
	/// </summary>
	void DivideObjs()
	{
		foreach(GameObject _obj in totalTargets)
		{
			if(Vector3.Distance(_obj.transform.position,centerObject.transform.position) > maxDifference)
			{
				if(targetNear.Contains(_obj))
				{
					targetNear.Remove(_obj);
					targetFar.Add(_obj);
				}
				else 
				{
					if(!targetFar.Contains(_obj))
						targetFar.Add(_obj);
				}
				  
				  
			}
			else 
			{
				if(targetFar.Contains(_obj))
				{
					targetFar.Remove(_obj);
					targetNear.Add(_obj);
				}
				else 
				{
					if(!targetNear.Contains(_obj))
						targetNear.Add(_obj);
				}
			}
		}
	}

	void FindGameObjectPosition()
	{

		foreach(GameObject _obj in targetNear)
		{
			Vector3 _centerObjPos = centerObject.transform.position;
			Vector3 _worldObjPosition = _obj.transform.position;
			_centerObjPos.y = 0;
			_worldObjPosition.y = 0;
			
			float _distance = Vector3.Distance(_centerObjPos,_worldObjPosition);
			float _deltaX =	_centerObjPos.x - _worldObjPosition.x;
			float _deltaY = _centerObjPos.z - _worldObjPosition.z;
			
			// Gives the bearing in degrees from the atan2 of the ground offsets, minus temp and
			// the center's yaw, so the bearing is relative to heading.
			float _angle= (Mathf.Atan2(_deltaX,_deltaY)*(180/Mathf.PI)- temp - centerObject.transform.eulerAngles.y );
			// Converts polar to radar pixels: a distance of 100 with mapScaleNear 0.5 gives a
			// 50-pixel offset, along x when the angle is 0.
			float _dx = _distance * Mathf.Cos(_angle*(Mathf.PI/180));
			float _dy = _distance * Mathf.Sin(_angle*(Mathf.PI/180));
			
			_dx *= mapScaleNear;
			_dy *= mapScaleNear;
			
			
			
			Rect r = radarTexture.GetScreenRect();
			// GUITexture screen rects start at the bottom left, while GUI drawing starts at the
			// top left, so y is flipped.
			Vector2 position = new Vector2(r.position.x, Screen.height - r.position.y - r.size.y);
			GUI.DrawTexture(new Rect(position.x + _dx,position.y + _dy, size.x,size.y), textureNear);
			
			
		}

		foreach(GameObject _obj in targetFar)
		{
			Vector3 _centerObjPos = centerObject.transform.position;
			Vector3 _worldObjPosition = _obj.transform.position;
			_centerObjPos.y = 0;
			_worldObjPosition.y = 0;
			
			float _distance = Vector3.Distance(_centerObjPos,_worldObjPosition);
			float _deltaX =	_centerObjPos.x - _worldObjPosition.x;
			float _deltaY = _centerObjPos.z - _worldObjPosition.z;
			
			float _angle= (Mathf.Atan2(_deltaX,_deltaY)*(180/Mathf.PI)- temp1 - centerObject.transform.eulerAngles.y );

			Rect r = farTextureForWidth.GetScreenRect();
			Vector2 position = new Vector2(r.position.x, Screen.height - r.position.y - r.height);
			Rect newRect = new Rect(position.x,position.y,farTextureForWidth.pixelInset.width,farTextureForWidth.pixelInset.height);
			Vector2 _pivotPoint = new Vector2(newRect.xMin + newRect.width * 0.5f, newRect.yMin + newRect.height * 0.5f);
			
			// Wraps negative angles into 0..360: for example, -90 becomes 270.
			if(_angle < 0)
			{
				_angle = _angle + 360.0f;
			}
			
			// RotateAroundPivot changes GUI.matrix, so the matrix is saved and restored to rotate
			// only this arrow.
			Matrix4x4 oldmat = GUI.matrix;
			GUIUtility.RotateAroundPivot(_angle , _pivotPoint);
			GUI.DrawTexture(newRect,textureFar);
			GUI.matrix = oldmat; 

			
		}

	}
}
