/*
 * Moves a chat line up by 60 units on each MoveUpLine call. The line fades out and destroys its
 * GameObject once it rises past y 450, or 15 seconds after Start.
 */
using UnityEngine;

public class ChatTextLine : MonoBehaviour
{
    RectTransform _transform;

    public bool startDying = false;

    float lastHeight;
    float alpha;
    float timeToDie;
    public float timeToDieTimeAmount;
    UnityEngine.UI.Text _text;

    // Use this for initialization
    void Start()
    {
        _transform = GetComponent<RectTransform>();
        _text = GetComponent<UnityEngine.UI.Text>();
        alpha = 1f;
        timeToDie = Time.time + 15f;
    }

    public void MoveUpLine()
    {
        lastHeight = _transform.anchoredPosition.y;
        // The x is reset to 35 on every move. From y 300, three moves reach 480, which is above
        // 450 and starts the fade.
        _transform.anchoredPosition = new Vector3(35f, _transform.anchoredPosition.y + 60, 0f);
        if (_transform.anchoredPosition.y > 450f)
        {
            StartDie();
        }
    }

    public void StartDie()
    {
        alpha = 1f;
        startDying = true;
    }

    // Update is called once per frame
    void Update()
    {

        if (startDying)
        {
            // Each frame removes a share of the remaining alpha (3 × deltaTime), so the fade
            // starts fast and then slows. The object is destroyed once alpha is under 0.1.
            alpha = Mathf.Lerp(alpha, 0f, 3f * Time.deltaTime);
            _text.color = new Color(_text.color.r, _text.color.g, _text.color.b, alpha);
            if (alpha < 0.1)
            {
                Destroy(gameObject);
            }
        }

        if (Time.time > timeToDie && startDying == false)
        {
            StartDie();
        }

    }
}
