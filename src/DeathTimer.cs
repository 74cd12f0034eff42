using UnityEngine;

public class DeathTimer : MonoBehaviour
{
    public float timer;
    public GameObject particle;
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // Counts down in seconds; a starting value of zero or less destroys the object on the
        // first frame.
        timer -= Time.deltaTime;
        if (timer <= 0)
        {
            // The particle is optional; when it is unassigned the object is simply removed.
            if (particle)
            {
                Instantiate(particle, transform.position, transform.rotation);
            }
            Destroy(gameObject);

        }

    }
}
