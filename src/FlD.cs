using UnityEngine;

public class FlD : MonoBehaviour {
    public float maxY = 3f;
    public float speed = 10;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        // Rises at speed units per second and is destroyed once above maxY.
        transform.position += Vector3.up * speed * Time.deltaTime;
        if (transform.position.y > maxY)
        {
            Destroy(gameObject);
        }
    }
}
