using UnityEngine;

public class justRotate : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

        // Spins only while the object sits under a root named "FireArrow 1(Clone)", which is a
        // spawned copy of that prefab.
        if (this.gameObject.transform.root.name == "FireArrow 1(Clone)")
        {
            this.gameObject.transform.Rotate(0, 6f, 0);
        }
    }
}
