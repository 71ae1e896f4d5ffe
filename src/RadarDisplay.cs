/*
 * Draws the in-game radar with IMGUI. totalTargets is split into near and far lists by their
 * distance from centerObject against maxDifference. The split runs again in Start and at every
 * OnGUI call, but drawing happens only while GameManager._gameState is gamePlaying. Near targets
 * are placed as tag-chosen icons inside radarTexture's area. Far targets show as textureFar over
 * farTextureForWidth, turned to point toward them.
 */
using System.Collections.Generic;
using UnityEngine;

public class RadarDisplay : MonoBehaviour
{
    public Vector2 size = new Vector2(128f, 128f);
    public Texture2D textureNear;
    public Texture2D textureFar;
    public Texture2D starTexture;
    public Texture2D boostTexture;
    public List<GameObject> targetNear;
    public List<GameObject> targetFar;
    public List<GameObject> totalTargets;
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
    private float angle;
    /// <summary>
    /// Set in OnEnable only when empty and cleared in OnDisable.
    /// </summary>
    public static RadarDisplay _instance;
    private void OnEnable()
    {
        if (_instance == null)
        {
            _instance = this;
        }
    }
    private void OnDisable()
    {
        if (_instance != null)
        {
            _instance = null;
        }
    }
    private void Start()
    {
        DivideObjs();
    }
    private void OnGUI()
    {
        DivideObjs();
        if (GameManager._gameState == GameState.gamePlaying)
        {
            FindGameObjectPosition();
        }
    }

    /// <summary>
    /// Moves each live target into the list matching its current 3D distance and adds it only where
    /// it is not already listed, so repeated calls add no duplicates; destroyed entries are skipped
    /// but stay in the lists.
    /// </summary>
    private void DivideObjs()
    {
        foreach (GameObject g in totalTargets)
        {
            if (g != null)
            {
                // Beyond maxDifference a target belongs to targetFar, otherwise to targetNear; one
                // exactly at maxDifference counts as near.
                if (Vector3.Distance(g.transform.position, centerObject.transform.position) > maxDifference)
                {
                    if (targetNear.Contains(g))
                    {
                        targetNear.Remove(g);
                        targetFar.Add(g);
                    }
                    else if (!targetFar.Contains(g))
                    {
                        targetFar.Add(g);
                    }
                }
                else if (targetFar.Contains(g))
                {
                    targetFar.Remove(g);
                    targetNear.Add(g);
                }
                else if (!targetNear.Contains(g))
                {
                    targetNear.Add(g);
                }
            }
        }
    }
    private void FindGameObjectPosition()
    {
        foreach (GameObject go in targetNear)
        {
            if (go != null)
            {
                Vector3 centerPos = centerObject.transform.position;
                Vector3 targetPos = go.transform.position;
                // Heights are zeroed so only the ground-plane distance and bearing count.
                centerPos.y = 0f;
                targetPos.y = 0f;
                float distance = Vector3.Distance(centerPos, targetPos);
                float difX = centerPos.x - targetPos.x;
                float difZ = centerPos.z - targetPos.z;
                // temp offsets the bearing and the center's yaw turns the radar with the heading;
                // cos and sin give the x and y pixel offsets once scaled by mapScaleNear.
                float angle = Mathf.Atan2(difX, difZ) * Mathf.Rad2Deg - temp - centerObject.transform.eulerAngles.y;
                float objX = distance * Mathf.Cos(angle * Mathf.Deg2Rad);
                float objZ = distance * Mathf.Sin(angle * Mathf.Deg2Rad);
                objX *= mapScaleNear;
                objZ *= mapScaleNear;
                Rect rect = radarTexture.GetScreenRect();
                // GUITexture screen rects measure y up from the bottom, while GUI draws down from
                // the top, so Screen.height - y - height is the top edge in GUI space: a 600-pixel
                // screen and a rect at y 20 of height 100 give 480.
                Vector2 corner = new Vector2(rect.position.x, Screen.height - rect.position.y - rect.size.y);
                if (go.tag == "Booster")
                {
                    // Each icon's top-left sits at the corner plus the offset, sized by size.
                    GUI.DrawTexture(new Rect(corner.x + objX, corner.y + objZ, size.x, size.y), boostTexture);
                }
                else if (go.tag == "Star")
                {
                    GUI.DrawTexture(new Rect(corner.x + objX, corner.y + objZ, size.x, size.y), starTexture);
                }
                else
                {
                    GUI.DrawTexture(new Rect(corner.x + objX, corner.y + objZ, size.x, size.y), textureNear);
                }
            }
            else
            {
            }
        }
        foreach (GameObject go in targetFar)
        {
            if (go != null)
            {
                Vector3 centerPos = centerObject.transform.position;
                Vector3 targetPos = go.transform.position;
                centerPos.y = 0f;
                targetPos.y = 0f;
                float distance = Vector3.Distance(centerPos, targetPos);
                float difX = centerPos.x - targetPos.x;
                float difZ = centerPos.z - targetPos.z;
                // Same bearing as the near case but offset by temp1; only the direction is used,
                // not the distance.
                float angle = Mathf.Atan2(difX, difZ) * Mathf.Rad2Deg - temp1 - centerObject.transform.eulerAngles.y;
                Rect rect = farTextureForWidth.GetScreenRect();
                Vector2 corner = new Vector2(rect.position.x, Screen.height - rect.position.y - rect.height);
                // The drawn area takes its size from pixelInset rather than from the screen rect.
                Rect guiRect = new Rect(corner.x, corner.y, farTextureForWidth.pixelInset.width, farTextureForWidth.pixelInset.height);
                Vector2 pivot = new Vector2(guiRect.xMin + guiRect.width * 0.5f, guiRect.yMin + guiRect.height * 0.5f);
                // A negative angle gets 360 added once, so -90 becomes 270.
                if (angle < 0)
                {
                    angle += 360f;
                }
                // The GUI matrix is saved and restored so the rotation about the rect's center
                // affects only this texture.
                Matrix4x4 matrixBackup = GUI.matrix;
                GUIUtility.RotateAroundPivot(angle, pivot);
                GUI.DrawTexture(guiRect, textureFar);
                GUI.matrix = matrixBackup;
            }
            else
            {
            }
        }
    }
}
