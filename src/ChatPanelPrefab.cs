/*
 * Keeps up to five colored chat lines in a queue and shows them joined in one UI text. The oldest
 * line is dropped when a sixth arrives. Each new message sets the next timed removal five seconds
 * out. After each timed removal in FixedUpdate, the next one is set twelve seconds out.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ChatPanelPrefab : MonoBehaviour
{
    public UnityEngine.UI.Text chatBoxText;
    Queue<string> textLines = new Queue<string>();
    float nextDeleteMsgTime = 10f;

    // Use this for initialization
    void Start()
    {
        chatBoxText = GameObject.Find("ChatText").GetComponent<UnityEngine.UI.Text>();
    }

    public void AddChatMessage(string _msgType, string _msg)
    {
        if (textLines.Count >= 5)
        {
            textLines.Dequeue();
        }
        string _chatMsgColor = GetChatColor(_msgType);
        // The color tag is wrapped around each message, so each line keeps its own color in the
        // joined text.
        textLines.Enqueue("<color=" + _chatMsgColor + ">" + _msg + "</color>");
        chatBoxText.text = string.Join("\n", textLines.ToArray());
        nextDeleteMsgTime = Time.time + 5f;
    }

    string GetChatColor(string _msgType)
    {
        switch(_msgType)
        {
            case "system":
                return "#f4ff89ff";
            case "game":
                return "white";
        }
        // Types with no case of their own fall back to white, the same as "game".
        return "white";
    }

    void FixedUpdate()
    {
        if (textLines.Count > 0)
        {
            if (Time.time > nextDeleteMsgTime)
            {
                textLines.Dequeue();
                chatBoxText.text = string.Join("\n", textLines.ToArray());
                nextDeleteMsgTime = Time.time + 12f;
            }
        }
    }
}
