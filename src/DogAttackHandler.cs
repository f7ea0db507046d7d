/*
 * Handles trigger contacts for the attacking character. Pedestrians it touches while
 * MoveBehaviour.pantherattack is set are killed. In some levels, cars are destroyed or counted,
 * and trees get a Rigidbody so they can fall. Car handling is gated by once, which a delayed call
 * resets.
 */
using UnityEngine;

public class DogAttackHandler : MonoBehaviour
{

    private GameObject car;
    bool once;
    private void OnTriggerEnter(Collider other)
    {
        //  另外一种   撞人玩法            
        if (other.gameObject.tag == "Pedestrians" && MoveBehaviour.pantherattack)
        {
            other.gameObject.GetComponent<PadestrianHandler>().Death();
            //撞死buwei
            other.gameObject.transform.GetChild(0).gameObject.SetActive(true);
        }
        // once blocks further car hits until activateonce runs 5 seconds later.
        if (other.gameObject.tag == "car" && once == false)
        {
            once = true;
            // Only levels 4, 7, 8 and 10 react to car contact.
            if (StaticClass.levelIndex == 4 || StaticClass.levelIndex == 7 || StaticClass.levelIndex == 8 || StaticClass.levelIndex == 10)
            {
                if (other.gameObject.GetComponent<ObjectDestruction>() != null)
                {
                    Debug.Log("cars destroyed" + StaticClass.carsdestroyed);
                    car = other.gameObject;
                    // A car with ObjectDestruction is kept in car and blown up two seconds later
                    // by firebumb. Other cars are counted right away.
                    Invoke("firebumb", 2f);
                }
                else { StaticClass.carsdestroyed += 1; }
                Invoke("activateonce", 5f);
            }
        }
        if (other.gameObject.tag == "tree")
        {
            GameObject car = other.gameObject;
            // Only the first contact adds a Rigidbody, with mass 1.
            if (other.gameObject.GetComponent<Rigidbody>() == null)
            {
                car.AddComponent<Rigidbody>();
                car.GetComponent<Rigidbody>().mass = 1f;
            }
        }
    }
    private void firebumb()
    {
        // Sends Destruction to the car most recently accepted through the once gate in
        // OnTriggerEnter.
        car.SendMessage("Destruction");
    }
    void activateonce()
    {
        once = false;
    }
}
