using UnityEngine;

public class RotatingObject : MonoBehaviour
{
    public float rotateSpeed;


    // Update is called once per frame
    void Update()
    {
        if(!Common.isPaused)
            transform.eulerAngles = new Vector3(0, 0, transform.eulerAngles.z + rotateSpeed); //keep rotation 0 except z which increases by rotateSpeed
    }    
}
