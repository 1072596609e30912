/*
 * stopAnimate posts PartGo_FINISH with its own GameObject as sender and then destroys that object.
 */
using UnityEngine;

public class ClassPartGo : MonoBehaviour
{

    public static string PartGo_FINISH = "PartGo_FINISH";

    public void stopAnimate()
    {
        NotificationCenter.getI.postNotification(PartGo_FINISH, gameObject);
        DestroyObject(gameObject);
    }
}
