/*
 * Provides an on-screen switch between three snow effect objects. Start turns all three off. Each
 * IMGUI button in OnGUI activates its effect with all children and deactivates the other two, and
 * Close turns all off, so at most one effect is active after any press.
 */
using UnityEngine;

public class Snow : MonoBehaviour
{
    public GameObject Blizzard;
    public GameObject FastSnow;
    public GameObject FluffySnow;

    void Start()
    {
        Blizzard.SetActiveRecursively(false);
        FastSnow.SetActiveRecursively(false);
        FluffySnow.SetActiveRecursively(false);
    }

    void OnGUI()
    {
        // OnGUI runs several times per frame, but GUILayout.Button returns true only during the
        // event that completes the click.
        if (GUILayout.Button("Blizzard"))
        {
            Blizzard.SetActiveRecursively(true);
            FastSnow.SetActiveRecursively(false);
            FluffySnow.SetActiveRecursively(false);
        }
        if (GUILayout.Button("FastSnow"))
        {
            FastSnow.SetActiveRecursively(true);
            Blizzard.SetActiveRecursively(false);
            FluffySnow.SetActiveRecursively(false);
        }
        if (GUILayout.Button("FluffySnow"))
        {
            FluffySnow.SetActiveRecursively(true);
            Blizzard.SetActiveRecursively(false);
            FastSnow.SetActiveRecursively(false);
        }
        if (GUILayout.Button("Close"))
        {
            Blizzard.SetActiveRecursively(false);
            FastSnow.SetActiveRecursively(false);
            FluffySnow.SetActiveRecursively(false);
        }
    }
}
