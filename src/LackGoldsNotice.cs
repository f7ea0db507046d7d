using UnityEngine;

public class LackGoldsNotice : MonoBehaviour {

	// Update is called once per frame
	void Update () {
        // The notice removes itself one second after its first update.
        Destroy(this.gameObject, 1f);
		
	}
}
