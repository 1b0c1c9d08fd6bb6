using UnityEngine;
using UnityEngine.SceneManagement;

public class CollisionRestartScript : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnCollisionEnter(Collision collision)
    {
        // The restart needs both a hit from the object named exactly "Car" and some key held at
        // that moment.
        if (collision.collider.gameObject.name == "Car" && Input.anyKey)
        {
            SceneManager.LoadScene("SampleScene");
        }
    }
}
