/*
 * On every frame, submits the terminal when Return is pressed while the parent InputField has
 * focus, through the first SubmitTerminal found.
 */
using UnityEngine;
using UnityEngine.UI;

public class TerminalTextSubmit : MonoBehaviour
{

    public void Submit()
    {
        if (Input.GetKeyDown(KeyCode.Return) && GetComponentInParent<InputField>().isFocused == true)
        {
            FindObjectOfType<SubmitTerminal>().submit();
        }
    }
    void Update()
    {
        Submit();
    }
}
