/*
 * Implements a hold-to-drink button. Pressing starts the player's "eat" animation and a timer, and
 * after e seconds of holding, drinkBar fills at speed per second. While drinkBar is full,
 * thrProgress is raised every frame. Releasing resets the timer, the bar, the animation and the
 * flags. An object tagged "Player" with an Animator must exist at Start.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class DrinkListener : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{


    /// <summary>
    /// 进度条
    /// </summary>
    public Image drinkBar;
    /// <summary>
    /// Raised by 1 every frame while drinkBar is full.
    /// </summary>
    public Image thrProgress;


    /// <summary>
    /// 动画
    /// </summary>
    private Animator anm;

    //默认是关闭 =================
    public bool isDrink;

    /// <summary>
    /// 速度
    /// </summary>
    public float speed = 0.2f;

    /// <summary>
    /// 长按时间
    /// </summary>
    public float e = 2;

    /// <summary>
    /// 长按计时器
    /// </summary>
    private float s = 0;


    /// <summary>
    /// 长按开关
    /// </summary>
    private bool isLongStart;

    /// <summary>
    /// 鼠标按下开关
    /// </summary>
    private bool isplayerPreesDown;

    void Start()
    {
        anm = GameObject.FindGameObjectWithTag("Player").GetComponent<Animator>();
        drinkBar.fillAmount = 0;
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        isplayerPreesDown = true;
        isDrink = true;
    }
    /// <summary>
    /// Releasing cancels everything, so a hold shorter than e leaves drinkBar at 0.
    /// </summary>
    public void OnPointerUp(PointerEventData eventData)
    {
        drinkBar.fillAmount = 0;
        isLongStart = false;
        isplayerPreesDown = false;
        s = 0;
        anm.SetBool("eat", false);
        isDrink = false;
    }
    void Update()
    {
        //判断 - 长按时间、进度条
        LongPress();

        // drinkBar is not reset here, so thrProgress keeps increasing until the pointer is
        // released.
        if (drinkBar.fillAmount >= 1)
        {
            thrProgress.fillAmount += 1f;
        }
    }

    /// <summary>
    /// 函数 判断长按
    /// </summary>
    private void LongPress()
    {
        if (isplayerPreesDown)
        {
            // 开启动画播放
            anm.SetBool("eat", true);

            s += Time.deltaTime;
            // With e = 2 and speed = 0.2, filling starts after 2 s and takes another 5 s (1 / 0.2)
            // to reach 1, so a full bar needs about 7 s of holding.
            if (s >= e)
            {

                isLongStart = true;

                drinkBar.fillAmount += speed * Time.deltaTime;
            }
        }
    }
}
