/*
 * Jitters the object's local position randomly within 0.7 units for about one second as shake
 * counts down by elapsed time, then pins it to a fixed position every frame.
 */
using UnityEngine;

public class shakerCS : MonoBehaviour
{
    float shake = 1f;
    float shakeAmount = .7f; 
    float decreaseFactor = 1f;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {


        if (shake > 0)
        {   
            print(Random.insideUnitSphere);
            transform.localPosition = Random.insideUnitSphere * shakeAmount;      
            shake -= Time.deltaTime * decreaseFactor;
        }
        else
        {
            shake = 0;
            transform.localPosition = new Vector3(7.089314f, 1.06163f, -30.49245f);
   
        }   
     


    }
}
