using System;
using UnityEngine;

/// <summary>
/// Simple radar drawing blips for tagged objects within maxDist around centerObject.
/// </summary>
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
    public Radar.RComp[] RadaObjects;
    public float mapScale = 0.3f;
    private Vector2 mapCenter;
    public float RadarSize = 150f;
    public float maxDist = 200f;
    public void OnGUI()
    {
        if (centerObject)
        {
            Rect screenRect = new Rect(Screen.width - 50 - RadarSize, 50f, RadarSize, RadarSize);
            GUI.DrawTexture(screenRect, radarBG, ScaleMode.StretchToFill);
            mapCenter = new Vector2(Screen.width - 50 - RadarSize / 2f, 50f + RadarSize / 2f);
            Radar.RComp[] radaObjects = RadaObjects;
            for (int i = 0; i < radaObjects.Length; i++)
            {
                Radar.RComp rComp = radaObjects[i];
                // Tags are searched every GUI event, so cost grows with object count and call
                // frequency.
                GameObject[] array = GameObject.FindGameObjectsWithTag(rComp.TagName);
                GameObject[] array2 = array;
                for (int j = 0; j < array2.Length; j++)
                {
                    GameObject go = array2[j];
                    drawBlip(go, rComp.OnRadar);
                }
            }
        }
    }
    private void drawBlip(GameObject go, Texture aTexture)
    {
        Vector3 position = centerObject.position;
        Vector3 position2 = go.transform.position;
        float num = Vector3.Distance(position, position2);
        float f = position.x - position2.x;
        float f2 = position.z - position2.z;
        // Bearing in degrees, shifted by 270 and by the centre's heading so blips turn with the
        // player.
        float f3 = Mathf.Atan2(f, f2) * 57.29578f - 270f - centerObject.eulerAngles.y;
        float num2 = num * Mathf.Cos(f3 * 0.017453292f);
        float num3 = num * Mathf.Sin(f3 * 0.017453292f);
        num2 *= mapScale;
        num3 *= mapScale;
        // Offsets are computed for every object, but only those within maxDist are drawn.
        if (num <= maxDist)
        {
            GUI.DrawTexture(new Rect(mapCenter.x + num2, mapCenter.y + num3, 10f, 10f), aTexture);
        }
    }
}
