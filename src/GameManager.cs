using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class GameManager : MonoBehaviour
{
    public InputField EditorText;
    public TMP_InputField inputField;
    public TextMeshProUGUI uGUI;

    public GameObject outputScrollView;

    // Start is called before the first frame update
    void Start()
    {
        // The output view starts hidden and is shown again only by EditorOutput.
        outputScrollView.SetActive(false);
        // Starts the editor with an empty main function template.
        inputField.text = "void main()\n{\n\t\n}";
    }
    // Update is called once per frame
    void Update()
    {
       
    }       
}
