/*
 * While a collider tagged "Player" is inside this trigger, the pickup button on the scene's
 * UiController is shown and its tempObject points at this object; on exit both are cleared.
 */
using UnityEngine;

public class CustomPickup : MonoBehaviour
{
    UiController uiController;
    void Start()
    {
        // Looked up once at start, so the trigger handlers expect a UiController to exist in the
        // scene by then.
        uiController = FindObjectOfType<UiController>();
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag=="Player")
        {
            uiController.pickupBtn.SetActive(true);
            uiController.tempObject = gameObject;

        }
    }
    private void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            uiController.pickupBtn.SetActive(false);
            uiController.tempObject = null;
        }
    }
}
