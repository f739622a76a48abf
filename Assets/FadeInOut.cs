using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A full-screen image that fades to opaque after fadeOut and to clear after fadeIn.
/// </summary>
[RequireComponent(typeof(Image))]
public class FadeInOut : MonoBehaviour {

	public float fadeSpeed = 1.0f;
	float targetAlpha;

	void Update () {
		Image image = GetComponent<Image>();
		Color c = image.color;
		c.a = Mathf.MoveTowards(c.a, targetAlpha, fadeSpeed * Time.deltaTime);
		image.color = c;
	}

	public void fadeOut () {
		targetAlpha = 1;
	}

	public void fadeIn () {
		targetAlpha = 0;
	}
}
