/*
 * Shows queued notices one at a time in a single Text. AddNotify queues a notice and starts the
 * display when nothing is showing. Update counts down each notice's two seconds, then shows the
 * next one or hides the Text.
 */
using gungame;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PopupMessage : IScreen
{
    private const float SHOW_TIME = 2f;

    private Text textMessage;

    private Queue<string> notifies = new Queue<string>();
    private float time;

    public override void Init(GameObject item)
    {
        textMessage = item.getComponent<Text>("Text");
        textMessage.gameObject.SetActive(false);
    }

    public override void InitValue(object data)
    {

    }

    /// <summary>
    /// Shows the notice for SHOW_TIME seconds; notices that come together show in turn.
    /// </summary>
    public void AddNotify(string text)
    {
        notifies.Enqueue(text);
        // Whether the Text is active marks a notice on screen, so a notice added while another
        // shows waits its turn in the queue.
        if (!textMessage.gameObject.activeSelf)
        {
            ShowNext();
        }
    }

    private void ShowNext()
    {
        textMessage.text = notifies.Dequeue();
        textMessage.gameObject.SetActive(true);
        time = SHOW_TIME;
    }

    void Update()
    {
        if (textMessage.gameObject.activeSelf)
        {
            time -= Time.deltaTime;
            if (time <= 0)
            {
                if (notifies.Count > 0)
                    ShowNext();
                else
                    textMessage.gameObject.SetActive(false);
            }
        }
    }

    public override void Show()
    {

    }

    public override void Hide()
    {

    }
}
