// Stand-ins for the outside services the game calls, which no registry serves and which are not
// rebuilt: the ad service's bridge (ADManager), the billing service (MiliPay, Callback) and the
// promotion notice (CN_Manager). Each records the calls it receives.
using System.Collections.Generic;

/// <summary>The ad service's bridge: records each full-screen video asked for.</summary>
public class ADManager
{
    public static ADManager instacne = new ADManager();
    public static int VideoNum;
    public int FullScreenVideos { get; private set; }
    public void ShowFullScreanVideo() => FullScreenVideos++;
}

public delegate void Callback();

/// <summary>
/// The billing service: records each code asked for and answers unpaid (it never calls success,
/// and calls fail when one is given), unless a test's own call has set it to answer paid.
/// </summary>
public class MiliPay
{
    public static MiliPay Instance = new MiliPay();
    public string isShowShop = "1";
    public string isHeiBao = "0";
    bool paid;
    public List<string> Codes { get; } = new List<string>();
    public int ExitRequests { get; private set; }

    public void AnswerPaidForTest() => paid = true;

    public void u3dToJava_msg(string code, Callback success, Callback fail)
    {
        Codes.Add(code);
        if (paid) success?.Invoke();
        else fail?.Invoke();
    }

    public void u3dToJava_exit() => ExitRequests++;
}

/// <summary>The promotion notice: records each notice asked for.</summary>
public static class CN_Manager
{
    public static List<int> Notices { get; } = new List<int>();
    public static void ShowNotice(int id) => Notices.Add(id);
}
