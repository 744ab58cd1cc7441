/*
 * Opens the map: turns scene fog off and records that in ScriptMap.Fogs, activates Map with its
 * children, hands ScriptMap the controller camera and canvas, calls Poisk, then disables that
 * camera and hides the canvas.
 */
using UnityEngine;

public class VkljuchenieKarty : MonoBehaviour {

    public GameObject Map;
    public GameObject Controller, CanvasController;

    public void Act()
    {
        if (RenderSettings.fog == true)
        {
            Map.GetComponent<ScriptMap>().Fogs = true;
            RenderSettings.fog = false;
        }

        Map.SetActiveRecursively(true);
        Map.GetComponent<ScriptMap>().Controller = Controller;
        Map.GetComponent<ScriptMap>().CanvasController = CanvasController;
        Map.GetComponent<ScriptMap>().Poisk();
        Controller.GetComponent<Camera>().enabled = false;
        CanvasController.SetActive(false);
    }
}
