/*
 * Drives one deer: it dashes forward when the player comes near on foot and walks toward the
 * player when far. It takes damage through Hurted and hurts the player's health bar once a second
 * while its attack animation plays. On death it grants experience once and can be eaten. Update
 * finds the player by tag each frame, and OnCollisionEnter with the player ends the dash for good.
 */
using UnityEngine;
using UnityEngine.UI;

public class Dear : MonoBehaviour
{
    private Animator anm;
    public float fspeed = 0.6f;
    public float Hp = 120;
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
    private int deardieExp;
    private Text expaddtext;
    private bool canAddPlayerExp = true;
    /// <summary>
    /// Becomes false once the player is within 2.5 units, and nothing sets it back.
    /// </summary>
    private bool canRun = true;
    /// <summary>
    /// Set on the first collision with the player and never cleared, so the dash stops after
    /// contact.
    /// </summary>
    private bool canAtk;
    void Start()
    {
        // Integer Random.Range excludes its upper bound, giving 25 to 29.
        deardieExp = 25+ Random.Range(0, 5);
        anm = GetComponent<Animator>();
        it = GameObject.Find("GameManager").GetComponent<Items>();
    }

    void Update()
    {

        player = GameObject.FindGameObjectWithTag("Player");
        float dis = Vector3.Distance(player.transform.position, transform.position);
        if (dis < 2.5f)
        {
            canRun = false;
        }
        // A creeping player (Move.isCreep) does not set off the dash. The deer runs along its
        // current facing at 15 units per second, without turning toward or away from the player.
        if (dis <= 6 && !canAtk && player.GetComponent<Move>().isCreep == false)
        {
            if (canRun == true)
            {
                anm.SetBool("run", true);
                transform.Translate(Vector3.forward * 15 * Time.deltaTime);
            }

        }
        else
        {
            anm.SetBool("run", false);
        }
        AnimatorStateInfo stateInfo = anm.GetCurrentAnimatorStateInfo(0);
        isplayatk = stateInfo.IsName("attack");
        if (dis >= 5)
        {
            anm.SetBool("dearatk", false);
        }

        // Beyond 66 units the deer walks toward the player at fspeed; between 6 and 66 it neither
        // runs nor walks.
        if (!isDie && dis >= 66)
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
            if (canplay == true)
            {

                anm.SetTrigger("die");
                canplay = false;
            }

        }
        if (player.GetComponent<Move>().isEat && canBeEat)
        {
            GameObject.FindGameObjectWithTag("hug").GetComponent<Image>().fillAmount += 1f;
            Destroy(this.gameObject, 0.8f);
        }
        s += Time.deltaTime;
        // This is the same once-a-second tick as the bull's: 0.04 comes off the player's bar per
        // tick in the attack state, and the experience is granted on the first tick after death.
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
                    it.LevelUp(deardieExp);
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
            anm.SetBool("dearatk", true);

        }
    }
    private void OnCollisionEnter(Collision collision)
    {
        if (collision.transform.tag == "Player")
        {

            canAtk = true;
        }
    }
}
