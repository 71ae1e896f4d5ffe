/*
 * Draws an IMGUI radar in the top-right corner. Each OnGUI pass paints the background, then for
 * every RComp finds all objects with its tag and places its blip texture by their position
 * relative to centerObject. Nothing is drawn while centerObject is unset.
 */
using System;
using UnityEngine;

public class Radar : MonoBehaviour
{
    [Serializable]
    public class RComp
    {
        public Texture OnRadar;
        public string TagName;
    }
    public Texture radarBG;
    public Transform centerObject;
    public RComp[] RadaObjects;
    public float mapScale = 0.3f;
    private Vector2 mapCenter;
    public float RadarSize = 150f;
    public float maxDist = 200f;
    public void OnGUI()
    {
        if (centerObject)
        {
            // A square of RadarSize pixels, 50 pixels from the right and top edges; on a
            // 1000-pixel-wide screen with size 150 it spans x 800 to 950, and mapCenter is (875,
            // 125).
            Rect screenRect = new Rect(Screen.width - 50 - RadarSize, 50f, RadarSize, RadarSize);
            GUI.DrawTexture(screenRect, radarBG, ScaleMode.StretchToFill);
            mapCenter = new Vector2(Screen.width - 50 - RadarSize / 2f, 50f + RadarSize / 2f);
            for (int i = 0; i < RadaObjects.Length; i++)
            {
                RComp rComp = RadaObjects[i];
                GameObject[] tagged = GameObject.FindGameObjectsWithTag(rComp.TagName);
                for (int j = 0; j < tagged.Length; j++)
                {
                    GameObject go = tagged[j];
                    drawBlip(go, rComp.OnRadar);
                }
            }
        }
    }
    private void drawBlip(GameObject go, Texture aTexture)
    {
        Vector3 centerPos = centerObject.position;
        Vector3 blipPos = go.transform.position;
        float distance = Vector3.Distance(centerPos, blipPos);
        float difX = centerPos.x - blipPos.x;
        float difZ = centerPos.z - blipPos.z;
        // The -270 and the center's yaw turn the bearing with the heading: with yaw 0, a target
        // 100 units ahead on z gives atan2(0, -100) = 180, so angle is -90 and blipY is -100 × 0.3
        // = -30, drawn 30 pixels above center.
        float angle = Mathf.Atan2(difX, difZ) * Mathf.Rad2Deg - 270f - centerObject.eulerAngles.y;
        float blipX = distance * Mathf.Cos(angle * Mathf.Deg2Rad);
        float blipY = distance * Mathf.Sin(angle * Mathf.Deg2Rad);
        blipX *= mapScale;
        blipY *= mapScale;
        // The range cut uses full 3D distance, height included, while the placement above uses the
        // same distance.
        if (distance <= maxDist)
        {
            GUI.DrawTexture(new Rect(mapCenter.x + blipX, mapCenter.y + blipY, 10f, 10f), aTexture);
        }
    }
}
