/*
 * Runs the goat's behaviour every frame. It finds the player and walks toward them while far away,
 * handles death once Hp reaches 0, and lets the player eat the corpse. On a one-second tick it
 * damages the player's hp bar during its attack animation and awards experience once after death.
 * Hurted is the damage entry point and turns the goat to attack.
 */
using UnityEngine;
using UnityEngine.UI;

public class Goat : MonoBehaviour
{
    //速度值
    public float fspeed = 0.6f;
    //生命值
    public float Hp = 150f;
    private Animator anm;
    
    public bool isDie;
    //是否能吃
    public bool canBeEat;

    //玩家
    private GameObject player;
    //是否开始攻击玩家
    private bool isplayatk;
    //能否击中玩家
    private bool canhit;
    /// <summary>
    /// Guards the one-time death work: kill counting and the die trigger.
    /// </summary>
    bool canplay = true;
    //范围值
    public float distance=5f;
    //击中时间
    private float e=1; 
    
    private float s;

    private Items it;
    int goatdieExp;
    Text expaddtext;
    /// <summary>
    /// Makes sure experience reaches Items only once, even though the tick keeps firing after
    /// death.
    /// </summary>
    bool canAddPlayerExp = true;
    void Start()
    {
        // Random.Range with ints excludes the maximum, so experience is 15 to 19.
        goatdieExp = 15 + Random.Range(0, 5);
        anm = GetComponent<Animator>();
        it = GameObject.Find("GameManager").GetComponent<Items>();
        expaddtext= GameObject.Find("expaddtext").GetComponent<Text>();
    }
    void Update()
    {
        // Looked up every frame, so a replaced player object is picked up.
        player = GameObject.FindGameObjectWithTag("Player");
        float dis = Vector3.Distance(player.transform.position, this.transform.position);
        //---------------------------------------------
        AnimatorStateInfo animatorState = anm.GetCurrentAnimatorStateInfo(0);
        isplayatk = animatorState.IsName("attack");
        // Moving 5 or more units away ends the attack state that Hurted set.
        if (dis >= 5)
        {
            anm.SetBool("goatatk", false);
        }
        //-----------------------------------------
        if (!isDie && dis >= 34 )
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
            Destroy(gameObject, 1f);
        }
        if (transform.position.y < -10)
        {
            Destroy(gameObject, 1f);
        }
        if (Hp <= 0)
        {
            isDie = true;
            canBeEat = true;
            // Turning the collider into a trigger and disabling gravity stops the dead goat acting
            // as a solid obstacle.
            GetComponent<BoxCollider>().isTrigger = true;
            GetComponent<Rigidbody>().useGravity = false;
            if (canplay)
            {
                // Every Task7 in the scene gets the kill, not just one.
                Task7[] ts = FindObjectsOfType<Task7>();
                foreach (var item in ts)
                {
                    item.killgoatsAmount += 1;
                }
                anm.SetTrigger("die");
                canplay = false;
            }
        }
        //羊死亡（可食用）
        if (player.GetComponent<Move>().isEat == true)
        {
            if (canBeEat)
            {
                GameObject.FindGameObjectWithTag("hug").GetComponent<Image>().fillAmount += 1;
                Destroy(gameObject,0.8f);
            }
        }

        s += Time.deltaTime;
        if (s >= e)
        {
            //以下是执行攻击玩家，击中玩家的方法-----------
            canhit = true;
            s = 0;
            // Each tick takes 0.04 of the hp bar while the attack animation plays, so 25 ticks
            // (about 25 s) empty a full bar.
            if (isplayatk == true && canhit)
            {
                //羊攻击玩家
                GameObject.FindGameObjectWithTag("hp").GetComponent<Image>().fillAmount  -= 0.04f;
            }
            // Experience is given on the first tick after death, up to a second after Hp reaches
            // 0.
            if (Hp <= 0)
            {
                if (canAddPlayerExp)
                {
                    it.LevelUp(goatdieExp);
                }
                canAddPlayerExp = false;
            }
        }
    }

    //射击命中动物执行的动画
    public void Hurted(float hit)
    {
        if (!isDie)
        {
            Hp -= hit;
            transform.LookAt(player.transform);
            anm.SetBool("goatatk", true);
        }
    }

   


}
