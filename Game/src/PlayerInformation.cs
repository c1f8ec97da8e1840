/*
 * Shows the saved player name in an input field and saves edits, trimmed to eight characters.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class PlayerInformation : MonoBehaviour {
    public InputField nameinput;
    private string pname;
    void OnEnable()
    {
        pname = PlayerPrefs.GetString(PrefsString.NAME ,"Plane.io");
        nameinput.text = pname;
        // Paired with the RemoveListener call in OnDisable, so repeated enables do not stack
        // handlers.
        nameinput.onEndEdit.AddListener(NameChange);
    }

    void OnDisable()
    {
        nameinput.onEndEdit.RemoveListener(NameChange);
    }

    void NameChange(string newName)
    {
        string inputtext = newName;
        // An empty entry saves "Plane.io", the same default shown when no name is saved. A longer
        // entry is cut to eight characters, so "SkyPilot99" is saved as "SkyPilot".
        if (newName == string.Empty)
        {
            inputtext = "Plane.io";
        }
        else if (newName.Length > 8)
        {
            inputtext = newName.Substring(0, 8);
        }
            PlayerPrefs.SetString(PrefsString.NAME, inputtext);
            GA_Ctrl.GA_EVENT("HomeScreen","EditNameBtn",1);
    }
}
