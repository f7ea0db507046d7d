/*
 * Declares GameDate, a record with Gold and Name, and JsonManager, whose AddType has an empty
 * body.
 */
using LitJson;
using UnityEngine;


public class GameDate
{
    public int Gold;
    public string Name;
}

public class JsonManager
{
    static string TAG = "JsonManager";

    //添加一个类型属性可以被序列化
    private static void AddType(string Key)
    {
    }
}
