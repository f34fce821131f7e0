/*
 * Cycles a sprite's color around the hue wheel: red, magenta, blue, cyan, green, yellow, then back
 * to red. It changes one channel at a time. The cycle starts from red each time the object is
 * enabled.
 */
using UnityEngine;
using System.Collections;

public class UiColorChange : MonoBehaviour
{
    public UISprite uiSprite;

    void OnEnable()
    {
        StartCoroutine(ColorChange());
    }

    IEnumerator ColorChange()
    {
        // At 12 units per second, each channel change takes about a twelfth of a second.
        float speed = 12f;
        Color color = Color.red;

        while (true)
        {
            while (color.b < 1f)
            {
                // There is no clamp, so a channel can end slightly past 1 or 0, and the next phase
                // starts from that value.
                color.b += Time.deltaTime * speed;
                uiSprite.color = color;

                yield return new WaitForEndOfFrame();
            }

            while (color.r > 0f)
            {
                color.r -= Time.deltaTime * speed;
                uiSprite.color = color;
                yield return new WaitForEndOfFrame();
            }

            while (color.g < 1f)
            {
                color.g += Time.deltaTime * speed;
                uiSprite.color = color;
                yield return new WaitForEndOfFrame();
            }

            while (color.b > 0f)
            {
                color.b -= Time.deltaTime * speed;
                uiSprite.color = color;
                yield return new WaitForEndOfFrame();
            }

            while (color.r < 1f)
            {
                color.r += Time.deltaTime * speed;
                uiSprite.color = color;
                yield return new WaitForEndOfFrame();
            }

            while (color.g > 0f)
            {
                color.g -= Time.deltaTime * speed;
                uiSprite.color = color;
                yield return new WaitForEndOfFrame();
            }
        }
    }
}
