using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The in-game notice panel. Notify shows a title, a message and a button label; the button acts
/// on the kind of notice shown and hides the panel.
/// </summary>
public class GameNotifications : MonoBehaviour {

    public GameObject NotifyPanel;
    public Text Title;
    public Text Message;
    public Text ButtonText;
    private string kind;

    public void Notify(string title, string message, string type, string button)
    {
        Title.text = title;
        Message.text = message;
        ButtonText.text = button;
        kind = type;
        NotifyPanel.SetActive(true);
    }
    public void NotifyButton()
    {
        // A health notice uses one bought medic kit, when there is one, and lets the alert come
        // again on a later fall in health.
        if (kind == "health" && PlayerPrefs.GetInt("CurrentMedic") > 0)
        {
            PlayerPrefs.SetInt("CurrentMedic", PlayerPrefs.GetInt("CurrentMedic") - 1);
            GetComponent<GameUI>().setHealthRecoverUseMedic();
            GetComponent<GameUI>().isAlert = false;
        }
        NotifyPanel.SetActive(false);
    }
}
