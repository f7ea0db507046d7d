using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Walks in from far away and fights back after being hit. Bites the player's health bar once a
/// second while its attack state plays, and can be eaten after dying.
/// </summary>
public class Wolf : MonoBehaviour
{
    private Animator anm;
    public float fspeed = 0.6f;
    public float Hp = 150;
    public bool isDie;
    public bool canBeEat;
    private bool canplay = true;
    GameObject player;
    private bool isplayatk;
    private bool canhit;
    private float s;
    private float e = 1f;
    private Items it;
    private int dieExp;
    private bool canAddPlayerExp = true;
    void Start()
    {
        // Integer Random.Range excludes its max, so the reward is 20 to 24.
        dieExp = 20 + Random.Range(0, 5);
        anm = GetComponent<Animator>();
        it = GameObject.Find("GameManager").GetComponent<Items>();
    }

    void Update()
    {
        player = GameObject.FindGameObjectWithTag("Player");
        float dis = Vector3.Distance(player.transform.position, transform.position);
        AnimatorStateInfo stateInfo = anm.GetCurrentAnimatorStateInfo(0);
        isplayatk = stateInfo.IsName("attack");
        // Moving 5 or more units away ends the fight-back state that Hurted sets.
        if (dis >= 5)
        {
            anm.SetBool("wolfatk", false);
        }

        // Approaches only while 60 or more units away. Nearer, it stands still.
        if (!isDie && dis >= 60)
        {
            transform.Translate(Vector3.forward * fspeed * Time.deltaTime);
            transform.LookAt(player.transform);
            anm.SetBool("walk", true);
        }
        else
        {
            anm.SetBool("walk", false);
        }
        if (transform.position.y < -10)
        {
            Destroy(this.gameObject, 1);
        }
        if (Hp <= 0)
        {
            isDie = true;
            canBeEat = true;
            GetComponent<BoxCollider>().isTrigger = true;
            GetComponent<Rigidbody>().useGravity = false;
            // The death check reruns every frame, so canplay limits the die trigger to once.
            if (canplay == true)
            {
                anm.SetTrigger("die");
                canplay = false;
            }
        }
        // Eating fills the hunger bar to the 0..1 clamp and removes the corpse 0.8 s later.
        if (player.GetComponent<Move>().isEat && canBeEat)
        {
            GameObject.FindGameObjectWithTag("hug").GetComponent<Image>().fillAmount += 1f;
            Destroy(this.gameObject, 0.8f);
        }

        s += Time.deltaTime;
        // One-second tick: a bite removes 0.04 of the bar, and the experience is granted once
        // after death.
        if (s >= e)
        {
            canhit = true;
            s = 0;
            if (isplayatk && canhit)
            {
                GameObject.FindGameObjectWithTag("hp").GetComponent<Image>().fillAmount -= 0.04f;
            }
            if (Hp <= 0)
            {
                if (canAddPlayerExp)
                {
                    it.LevelUp(dieExp);
                }
                canAddPlayerExp = false;
            }
        }
    }
    /// <summary>
    /// Ignored once dead. Otherwise it turns toward the player and starts fighting back.
    /// </summary>
    public void Hurted(float hit)
    {
        if (!isDie)
        {
            Hp = Hp - hit;
            transform.LookAt(player.transform);
            anm.SetBool("wolfatk", true);
        }
    }
}
