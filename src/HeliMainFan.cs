using UnityEngine;

public class HeliMainFan : MonoBehaviour
{
    public int Speed;
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // Speed is degrees per frame, so spin rate follows frame rate.
        transform.Rotate(0, Speed, 0);
    }
}
