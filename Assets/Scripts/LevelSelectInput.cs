/*
 * Handles level select input each frame: Escape clicks the home button, and key, pad or controller
 * input with no usable selection gives focus to the default button.
 */
using UnityEngine;

public class LevelSelectInput : MonoBehaviour
{
    public UIButton buttonHome;
    public UIButton defaultButton;

    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            buttonHome.SendMessage("OnClick");
        }

        // A selection is unusable when it is missing, inactive or has no UIButton.
        if (UICamera.selectedObject == null || 
            !UICamera.selectedObject.activeSelf ||
            UICamera.selectedObject.GetComponent<UIButton>() == null)
        {
            if (InputHandler.isMovingWithKeysOrGamepad() || InputHandler.isControllerInputStarted())
            {
                selectDefaultButton();
            }
        }

        // A left mouse click turns off pad mode in UIButtonKeys3D.
        if (Input.GetMouseButtonDown(0))
        {
            UIButtonKeys3D.isUsingPad = false;
        }
    }

    private void selectDefaultButton()
    {
        // Clears the hover on the old selection before moving focus, so two buttons don't both
        // show as hovered.
        if (UICamera.selectedObject && UICamera.selectedObject.activeSelf)
        {
            UICamera.selectedObject.SendMessage("OnHover", false);
        }

        UICamera.selectedObject = defaultButton.gameObject;
        defaultButton.SendMessage("OnHover", true);
    }
}
