using UnityEngine;
public class SensorScript : MonoBehaviour
{
    public GameObject devilObject;
    public int dir;

    // Use this for initialization
    public void Start()
    {
    }

    // Update is called once per frame
    public void Update()
    {
    }

    // This function is called when another collider starts touching this one
    public void OnCollisionEnter(Collision collision)
    {
        if(collision.transform.tag == "Monkey")
            {
                // Only a collider tagged Monkey triggers this; dir goes to Turn unchanged, so the
                // devil object decides what each value means.
                devilObject.SendMessage("Turn",dir);
                print("To the Right!");
            }
    }
}
