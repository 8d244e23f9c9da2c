/*
 * Animates a window's scale. Start begins opening, which grows the scale by shrinkSpeed per second
 * until x passes targetScale. SlideClose shrinks it at the same rate until x drops below
 * startScale, then destroys the object.
 */
using UnityEngine;

public class WindowSlider : MonoBehaviour
{
    public float SlideSpeed = 0.75f;
    Transform cachedTransform;
    bool isClosing = false;
    bool isSliding = false;

    float startScale = 0.5f;
    public float targetScale = 1f;
    public float shrinkSpeed = 2f;

    void Start()
    {
        cachedTransform = transform;

        // Opening grows from the current scale, not from startScale. At shrinkSpeed 2, a window at
        // scale 0 reaches 1 in half a second.
        SlideOpen();
    }

    void Update()
    {
        if (isSliding)
        {
            if (isClosing)
            {
                transform.localScale -= Vector3.one * Time.deltaTime * shrinkSpeed;
                // Closing ends once x is under 0.5. From scale 1 at speed 2, that takes a quarter
                // of a second.
                if (transform.localScale.x < startScale)
                {
                    transform.localScale = Vector3.one;
                    isSliding = false;
                    isClosing = false;
                    Destroy(gameObject);
                }
            }
            else
            {
                transform.localScale += Vector3.one * Time.deltaTime * shrinkSpeed;
                // Once past targetScale, opening snaps to targetScale.
                if (transform.localScale.x > targetScale)
                {
                    transform.localScale = Vector3.one * targetScale;
                    isSliding = false;
                }
            }
        }
    }

    public void SlideOpen()
    {
        isSliding = true;
        isClosing = false;
    }

    public void SlideClose()
    {
        isClosing = true;
        isSliding = true;
    }

}
