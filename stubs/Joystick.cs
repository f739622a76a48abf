// Stand-in for the engine's on-screen joystick asset. position follows the touch held on its
// GUITexture: the offset from the texture's centre over its half size, clamped to -1..1 per axis,
// and zero when no touch holds it.
using UnityEngine;

[RequireComponent(typeof(GUITexture))]
public class Joystick : MonoBehaviour
{
    public Vector2 position;
    int finger = -1;

    void Update()
    {
        Rect r = GetComponent<GUITexture>().pixelInset;
        bool held = false;
        foreach (Touch t in Input.touches)
        {
            if (t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled) continue;
            if (finger < 0 && r.Contains(t.position)) finger = t.fingerId;
            if (t.fingerId != finger) continue;
            held = true;
            position = new Vector2(Mathf.Clamp((t.position.x - r.x) / (r.width / 2) - 1, -1, 1),
                                   Mathf.Clamp((t.position.y - r.y) / (r.height / 2) - 1, -1, 1));
        }
        if (!held) Release();
    }

    void Release()
    {
        finger = -1;
        position = Vector2.zero;
    }

    public void Disable()
    {
        enabled = false;
        Release();
    }
}
