/*
 * Drives one bull: it walks toward the player when far away, takes damage through Hurted, and
 * hurts the player's health bar once a second while its attack animation plays. On death it counts
 * itself for every Task4, grants experience once and can be eaten. Battle calls Hurted and Update
 * does the rest, finding the player by tag each frame, so a "Player"-tagged object must exist.
 */
using UnityEngine;
using UnityEngine.UI;

public class Bull : MonoBehaviour
{
    private Animator anm;
    public float fspeed = 0.6f;
    public float Hp = 250;
    public bool isDie;
    public bool canBeEat;
    private bool canplay = true;
    public float distance = 5f;
    GameObject player;
    private bool isplayatk;
    private bool canhit;
    private float s;
    private float e = 1f;
    private Items it;
    private int bulldieExp;
    private Text expaddtext;
    private bool canAddPlayerExp = true;
    void Start()
    {
        // Random.Range with ints excludes the upper bound, so the reward is 25 to 30.
        bulldieExp = 25+Random.Range(0,6);
        anm = GetComponent<Animator>();
        it = GameObject.Find("GameManager").GetComponent<Items>();
        expaddtext = GameObject.Find("expaddtext").GetComponent<Text>();
    }

    void Update()
    {
        player = GameObject.FindGameObjectWithTag("Player");
        float dis = Vector3.Distance(player.transform.position, transform.position);
        AnimatorStateInfo stateInfo = anm.GetCurrentAnimatorStateInfo(0);
        isplayatk = stateInfo.IsName("attack");
        if (dis >= 5)
        {
            anm.SetBool("bullatk", false);
        }

        if (!isDie && dis >= 74)
        {
            transform.Translate(Vector3.forward * fspeed * Time.deltaTime);
            transform.LookAt(player.transform);
            anm.SetBool("walk", true);

        }
        else
        {
            anm.SetBool("walk", false);
        }
        if (transform.position.y < -30)
        {
            Destroy(this.gameObject, 1);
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
            // canplay makes the death trigger and the Task4 count happen on the first dead frame
            // only.
            if (canplay == true)
            {
                foreach (Task4 bull in FindObjectsOfType<Task4>())
                {

                    bull.killBullsAmount++;
                }
                anm.SetTrigger("die");
                canplay = false;
            }


        }
        if (player.GetComponent<Move>().isEat && canBeEat)
        {
            // fillAmount is kept between 0 and 1, so adding 1 fills the bar whatever its level.
            GameObject.FindGameObjectWithTag("hug").GetComponent<Image>().fillAmount += 1f;
            Destroy(this.gameObject, 0.8f);
        }

        //地方打我
        s += Time.deltaTime;
        // With e at 1 this runs about once a second. Each tick in the attack state takes 0.04 off
        // the player's bar, so a full bar lasts 25 ticks.
        if (s >= e)
        {
            canhit = true;
            s = 0;
            if (isplayatk && canhit)
            {
                float hurt = 0.04f;
                GameObject.FindGameObjectWithTag("hp").GetComponent<Image>().fillAmount -= hurt;// 减少的速度除以最大生命
            }
            if (Hp <= 0)
            {
                if (canAddPlayerExp)
                {
                    // canAddPlayerExp limits the reward to a single grant, given on the first tick
                    // after death rather than at the moment Hp drops.
                    it.LevelUp(bulldieExp);
                }
                canAddPlayerExp = false;
            }
        }

    }
    public void Hurted(float hit)
    {
        if (!isDie)
        {
            Hp = Hp - hit;
            transform.LookAt(player.transform);
            anm.SetBool("bullatk", true);
        }
    }
}
