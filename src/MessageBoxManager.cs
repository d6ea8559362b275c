/*
 * Shows a text message in a panel for a set number of seconds, then hides it. ShowMessage sets the
 * text and timer, FixedUpdate counts the timer down and hides the box at zero, and Update resizes
 * the panel to fit the text on two frames after each show.
 */
using UnityEngine;
using UnityEngine.UI;

public class MessageBoxManager : MonoBehaviour
{
    private readonly float messageBoxPadding = 50f;

    int timesResized = 0;

    int messageBoxDisplayTimer = 0;

    void FixedUpdate()
    {
        if (gameObject.activeSelf && messageBoxDisplayTimer > 0)
        {
            messageBoxDisplayTimer--;
        }
        else if (gameObject.activeSelf && messageBoxDisplayTimer <= 0)
        {
            HideMessage();
        }
    }

    void Update()
    {
        if (gameObject.activeSelf && timesResized < 2)
        {
            ResizeMessageBox();
        }
    }

    public void ShowMessage(string message, int displayTimeInSeconds)
    {
        timesResized = 0;

        // e.g. 3 s / 0.02 = 150 fixed steps.
        messageBoxDisplayTimer = (int)(displayTimeInSeconds / Time.fixedDeltaTime);

        gameObject.GetComponentInChildren<Text>(true).text = message;

        gameObject.SetActive(true);
    }

    void HideMessage()
    {
        gameObject.SetActive(false);
    }

    void ResizeMessageBox()
    {
        Text messageBoxText = gameObject.GetComponentInChildren<Text>();

        // The panel is the text's size plus 50 units on each axis.
        transform.Find("Panel").GetComponent<RectTransform>().sizeDelta = new Vector2(messageBoxText.rectTransform.rect.width + messageBoxPadding, messageBoxText.rectTransform.rect.height + messageBoxPadding);

        timesResized++;
    }
}
