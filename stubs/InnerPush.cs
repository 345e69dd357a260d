// Stand-in of the inner-promotion ad module (内推广告): it only keeps the flag that GeneralManager sets.
using UnityEngine;

public class InnerPush : MonoBehaviour
{
    public static InnerPush Instance;
    public bool needShowInnerPush;

    private void Awake()
    {
        Instance = this;
    }
}
