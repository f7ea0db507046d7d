/*
 * Picks the night skybox and dim lights for levels 4, 7, 8 and 9, and the day skybox with brighter
 * lights for every other level, once at scene start.
 */
using UnityEngine;

public class skyboxchanger : MonoBehaviour
{
    public Material nightskybox;
    public Material dayskybox;
    public GameObject[] dlights;

    void Start()
    {
        if (StaticClass.levelIndex == 4 || StaticClass.levelIndex == 7 || StaticClass.levelIndex == 8 || StaticClass.levelIndex == 9)
        {
            RenderSettings.skybox = nightskybox;
            // dlights needs at least two entries; the second light is switched off at night.
            dlights[0].GetComponent<Light>().intensity = 0.5f;
            dlights[1].GetComponent<Light>().intensity = 0f;
        }
        else
        {
            RenderSettings.skybox = dayskybox;
            dlights[0].GetComponent<Light>().intensity = 2f;
            dlights[1].GetComponent<Light>().intensity = 0.5f;
        }
    }
}
