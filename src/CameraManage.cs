/*
 * Zooms the main camera with the scroll wheel and pans it with WASD by moving the camera's parent
 * transform, so the main camera must have a parent.
 */
using UnityEngine;

public class CameraManage : MonoBehaviour
{
    
 
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        basicControl();
    }

    private void basicControl()
    {

        if (Input.GetAxis("Mouse ScrollWheel") < 0) //滚轮缩小
        {
            // Both fieldOfView and orthographicSize change on every scroll, so zoom works in
            // either projection mode. Each limit is checked before the step is added, so it can be
            // passed by one step: 100 becomes 102, and 20 becomes 20.5.
            if(Camera.main.fieldOfView <= 100)
                Camera.main.fieldOfView += 2;
            if (Camera.main.orthographicSize <= 20)
                Camera.main.orthographicSize += 0.5f;
        }

        if (Input.GetAxis("Mouse ScrollWheel") > 0) //滚轮放大
        {

            if (Camera.main.fieldOfView > 2)
                Camera.main.fieldOfView -= 2;
            if (Camera.main.orthographicSize >= 1)
                Camera.main.orthographicSize -= 0.5f;
        }
        if (Input.GetKey(KeyCode.W))
        {
            Camera.main.transform.parent.Translate(new Vector3(-10 * Time.deltaTime, 0, 0));
        }
        if (Input.GetKey(KeyCode.S))
        {
            Camera.main.transform.parent.Translate(new Vector3(10 * Time.deltaTime, 0, 0));
        }
        if (Input.GetKey(KeyCode.A))
        {
            Camera.main.transform.parent.Translate(new Vector3(0, 0, -10 * Time.deltaTime));
        }
        if (Input.GetKey(KeyCode.D))
        {
            Camera.main.transform.parent.Translate(new Vector3(0, 0, 10 * Time.deltaTime));
        }
    }
}
